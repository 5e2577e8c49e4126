/*
 * Shows one InstalledItem as a table row, with its name, type label, thumbnail and checkbox,
 * colored by the item's status and selection. Assigning Item unhooks four update events from the
 * previous item, hooks them on the new one and refreshes the row; from then on those events call
 * RefreshStatus so the row follows the item. User actions go out through InvokeOnItemCheckedEvent
 * and InvokeOnItemClickedEvent instead of changing the item directly. The paint handler copies the
 * item's checked state and thumbnail back into the controls, and the hover handlers recolor rows
 * that are neither selected nor checked.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Sims3.SimIFace.CAS;
using System.Drawing.Imaging;
using Sims3Launcher.Localization;

namespace Sims3Launcher.UI.Controls
{
	public class BaseContentControl : BaseGenericControl
	{
		/// <summary>
		/// Holds only an InstalledItem. Assigning any other ContentItemBase leaves this null.
		/// </summary>
		private InstalledItem mContentItem = null;

		private System.ComponentModel.IContainer components = null;
		private TSLLabelControl mTypeLabel;
		private TSLCustomLabelControl mContentNameLabel;
		private System.Windows.Forms.PictureBox mThumbnail;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.PictureBox mHorizontalDivider;
		private System.Windows.Forms.PictureBox mVerticalDivider1;
		private System.Windows.Forms.CheckBox mCheckBox;
		private System.Windows.Forms.PictureBox mLeftShadow;
		
		internal override ContentItemBase Item
		{
			get { return mContentItem; }
			// Unhooking first stops the old item from raising updates into this row. Removing with
			// a new delegate works because delegate equality compares target and method. A value
			// that is not an InstalledItem leaves no item and skips RefreshUI, so the labels keep
			// their old text.
			set
			{
				if (mContentItem != null)
				{
					mContentItem.ThumbnailAssignEvent -= new ContentItemBase.ContentItemUpdateDelegate(mItem_OnThumbnailAssign);
					mContentItem.StatusChangeEvent -= new ContentItemBase.ContentItemUpdateDelegate(mItem_OnStatusChange);
					mContentItem.CheckedChangeEvent -= new ContentItemBase.ContentItemUpdateDelegate(mItem_OnCheckedChange);
					mContentItem.SelectedChangeEvent -= new ContentItemBase.ContentItemUpdateDelegate(mItem_OnSelectedChange);
				}
				mContentItem = value as InstalledItem;
				if (mContentItem != null)
				{
					mContentItem.ThumbnailAssignEvent += new ContentItemBase.ContentItemUpdateDelegate(mItem_OnThumbnailAssign);
					mContentItem.StatusChangeEvent += new ContentItemBase.ContentItemUpdateDelegate(mItem_OnStatusChange);
					mContentItem.CheckedChangeEvent += new ContentItemBase.ContentItemUpdateDelegate(mItem_OnCheckedChange);
					mContentItem.SelectedChangeEvent += new ContentItemBase.ContentItemUpdateDelegate(mItem_OnSelectedChange);

					RefreshUI();
				}
			}
		}

		/// <summary>
		/// Setting a different value raises mCheckBox.CheckedChanged, which forwards the new state
		/// through InvokeOnItemCheckedEvent.
		/// </summary>
		internal bool Checked
		{
			get { return mCheckBox.Checked; }
			set { mCheckBox.Checked = value; }
		}

		public BaseContentControl()
		{
			// Runs first, because the following calls act on the child controls it creates.
			InitializeComponent();
			this.DoubleBuffered = AppManager.UseDoubleBuffering;
			AppManager.Instance.SetAmbientFont(this);
			CheckBoxUtil.SetMask(mCheckBox);
		}

		/// <summary>
		/// Necessary for KeyDown events to fire, which is necessary for Tab/Enter to work
		/// </summary>
		protected override bool IsInputKey(Keys keyData)
		{
			switch (keyData)
			{
			case Keys.Tab:
			case Keys.Left:
			case Keys.Up:
			case Keys.Right:
			case Keys.Down:
				return true;
			default:
				return base.IsInputKey(keyData);
			}
		}

		/// <summary>
		/// Copies the name, checked state and type text from the item, then ends with RefreshStatus
		/// to apply colors.
		/// </summary>
		private void RefreshUI()
		{
			if (mContentItem == null)
			{
				return;
			}

			this.Name = mContentItem.ContentName;
			Checked = mContentItem.Checked;

			// An unnamed pattern would otherwise show an empty label, so it shows the generic
			// pattern string instead.
			if (String.IsNullOrEmpty(mContentItem.ContentName) && mContentItem.Type == S3L_ContentType.S3L_CCT_Pattern)
			{
				mContentNameLabel.Text = Strings.kContentType_Pattern;
			}
			else
			{
				mContentNameLabel.Text = mContentItem.ContentName;
			}

			// CAS parts and objects with a nonzero subtype show the subtype string. Every other
			// case, including a subtype of 0, shows the type string with the AGS flags.
			if ((mContentItem.Type == S3L_ContentType.S3L_CCT_CASPart || mContentItem.Type == S3L_ContentType.S3L_CCT_Object) &&
				mContentItem.SubType != 0)
			{
				mTypeLabel.Text = LocaleUtils.GetContentSubTypeString(mContentItem.Type, mContentItem.SubType);
			}
			else
			{
				mTypeLabel.Text = LocaleUtils.GetContentTypeString(mContentItem.Type, mContentItem.AGSFlags);
			}

			RefreshStatus();
		}

		private void SetBackColor(Color newBackColor)
		{
			this.BackColor = newBackColor;
			mCheckBox.BackColor = newBackColor;
			mThumbnail.BackColor = newBackColor;
			mContentNameLabel.BackColor = newBackColor;
			mTypeLabel.BackColor = newBackColor;
		}

		private void SetForeColor(Color newForeColor)
		{
			mContentNameLabel.ForeColor = newForeColor;
			mTypeLabel.ForeColor = newForeColor;
		}

		/// <summary>
		/// Requires a non-null item, which it reads without checking; every caller checks first.
		/// Starts from the default colors, then overrides them by status. A Success row uses the
		/// success color unless selected. A Failure row uses the failure color and error shadow
		/// only while selected. Any other status removes the thumbnail's region.
		/// </summary>
		private void RefreshStatus()
		{
			bool selected = mContentItem.Selected;

			Color backColor = selected ? kSelectedBackColor : kDefaultBackColor;
			Color textColor = kDefaultTextColor;
			Image checkImage = Properties.Resources.launcher_check_on;
			Image noCheckImage = Properties.Resources.launcher_check_off;
			Image leftShadow = selected ? mDownLeftShadow : mDefaultLeftShadow;

			switch (mContentItem.CurStatus)
			{
			case S3L_ItemStatus.S3L_IS_Success:
				backColor = selected ? kSelectedBackColor : kSuccessBackColor;
				textColor = kSuccessTextColor;
				// Sets the region only when none is set, so repeated refreshes do not rebuild it.
				if (mThumbnail.Region == null)
				{
					Utils.SetRegion(mThumbnail, AppManager.RegionId.kRegion_TableRowScreen);
				}
				break;
			case S3L_ItemStatus.S3L_IS_Failure:
				backColor = selected ? kFailureBackColor : kDefaultBackColor;
				textColor = kFailureTextColor;
				leftShadow = selected ? mDownErrorLeftShadow : mDefaultLeftShadow;
				if (mThumbnail.Region == null)
				{
					Utils.SetRegion(mThumbnail, AppManager.RegionId.kRegion_TableRowScreen);
				}
				break;
			default:
				if (mThumbnail.Region != null)
				{
					mThumbnail.Region = null;
				}
				break;
			}

			mLeftShadow.BackgroundImage = leftShadow;
			SetBackColor(backColor);
			SetForeColor(textColor);
			// Reads the checkbox's current state, so Checked must be updated before this call, as
			// RefreshUI and mItem_OnCheckedChange do.
			mCheckBox.Image = mCheckBox.Checked ? checkImage : noCheckImage;
		}

		private bool IsUserInputEnabled()
		{
			// Input is enabled only when an item is present and its status is neither Disabled nor
			// Success.
			return (mContentItem != null &&
					(mContentItem.CurStatus != S3L_ItemStatus.S3L_IS_Disabled &&
					mContentItem.CurStatus != S3L_ItemStatus.S3L_IS_Success));
		}

		private void mItem_OnSelectedChange(object sender)
		{
			// This is the only handler that checks that the sender is this row's item.
			if (mContentItem != null && mContentItem.Equals(sender))
			{
				RefreshStatus();
			}
		}

		private void mItem_OnThumbnailAssign(object sender)
		{
			if (mContentItem != null)
			{
				// Suspends layout so the image swap is applied as one update.
				this.SuspendLayout();
				mThumbnail.Image = mContentItem.Thumbnail;
				this.ResumeLayout();
			}
		}

		private void mItem_OnCheckedChange(object sender)
		{
			if (mContentItem != null)
			{
				this.SuspendLayout();
				Checked = mContentItem.Checked;
				RefreshStatus();
				this.ResumeLayout();
			}
		}

		private void mItem_OnStatusChange(object sender)
		{
			if (mContentItem != null)
			{
				this.SuspendLayout();
				RefreshStatus();
				this.ResumeLayout();
			}
		}

		/// <summary>
		/// Each paint copies the item's checked state and thumbnail back into the controls. Setting
		/// Checked raises CheckedChanged only when the value actually changes. The thumbnail is set
		/// only when it changed: setting it repaints the thumbnail, and a thumbnail with a region
		/// repaints this row again.
		/// </summary>
		private void BaseContentControl_Paint(object sender, PaintEventArgs e)
		{
			// Because Checked is set on every paint, a change in the item's checked state can
			// raise CheckedChanged from here.
			if (mContentItem != null)
			{
				Checked = mContentItem.Checked;
				if (mThumbnail.Image != mContentItem.Thumbnail)
				{
					mThumbnail.Image = mContentItem.Thumbnail;
				}
			}
			else
			{
				Checked = false;
				mThumbnail.Image = null;
			}
		}

		private void mCheckBox_MouseEnter(object sender, EventArgs e)
		{
			CheckBoxUtil.MouseEnter(sender, e, IsUserInputEnabled());
			BaseContentControl_MouseEnter(sender, e);
		}

		private void mCheckBox_MouseLeave(object sender, EventArgs e)
		{
			CheckBoxUtil.MouseLeave(sender, e, IsUserInputEnabled());
			BaseContentControl_MouseLeave(sender, e);
		}

		private void mCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			if (mContentItem != null)
			{
				// Runs for every change of Checked, including the copies made in RefreshUI, in
				// paint and in item event handlers, not only for user clicks.
				CheckBoxUtil.CheckChanged(sender, e, IsUserInputEnabled());
				InvokeOnItemCheckedEvent(mContentItem, Checked);
			}
		}

		private void BaseContentControl_MouseClick(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// A click on the row itself to the left of the divider toggles the check. Clicks
				// on child controls, or to the right, become item clicks.
				if (sender.Equals(this))
				{
					// Both values are in this control's coordinates, because the divider is a
					// direct child.
					if (e.X < mVerticalDivider1.Bounds.Left)
					{
						InvokeOnItemCheckedEvent(mContentItem, !Checked);
						return;
					}
				}
				// The tests compare ModifierKeys for equality, so Shift+Control passes false for
				// both flags.
				InvokeOnItemClickedEvent(mContentItem, (ModifierKeys == Keys.Shift), (ModifierKeys == Keys.Control));
			}
		}

		private void BaseContentControl_MouseEnter(object sender, EventArgs e)
		{
			// Selected or checked rows keep the colors set by RefreshStatus.
			if (mContentItem != null && !mContentItem.Selected && !mContentItem.Checked)
			{
				if (mContentItem.CurStatus == S3L_ItemStatus.S3L_IS_Failure)
				{
					SetBackColor(kFailureBackColor);
					mLeftShadow.BackgroundImage = mDownErrorLeftShadow;
					return;
				}

				SetBackColor(kHighlightedBackColor);
				mLeftShadow.BackgroundImage = mDefaultLeftShadow;
			}
		}

		private void BaseContentControl_MouseLeave(object sender, EventArgs e)
		{
			// Restores the default color and shadow rather than the status color.
			if (mContentItem != null && !mContentItem.Selected && !mContentItem.Checked)
			{
				SetBackColor(kDefaultBackColor);
				mLeftShadow.BackgroundImage = mDefaultLeftShadow;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Every child except the checkbox gets the row's enter, leave and click handlers, so
		/// hovering or clicking anywhere on the row acts on the row. The checkbox's own enter and
		/// leave handlers also forward to the row's handlers.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseContentControl));
			this.mTypeLabel = new TSLLabelControl();
			this.mContentNameLabel = new TSLCustomLabelControl();
			this.mHorizontalDivider = new System.Windows.Forms.PictureBox();
			this.mThumbnail = new System.Windows.Forms.PictureBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.mVerticalDivider1 = new System.Windows.Forms.PictureBox();
			this.mCheckBox = new System.Windows.Forms.CheckBox();
			this.mLeftShadow = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.mHorizontalDivider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mThumbnail)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mVerticalDivider1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mLeftShadow)).BeginInit();
			this.SuspendLayout();
			// 
			// mTypeLabel
			// 
			resources.ApplyResources(this.mTypeLabel, "mTypeLabel");
			this.mTypeLabel.AutoEllipsis = true;
			this.mTypeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(235)))), ((int)(((byte)(247)))));
			this.mTypeLabel.ForeColor = System.Drawing.Color.Black;
			this.mTypeLabel.Name = "mTypeLabel";
			this.mTypeLabel.UseMnemonic = false;
			this.mTypeLabel.MouseLeave += new System.EventHandler(this.BaseContentControl_MouseLeave);
			this.mTypeLabel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.BaseContentControl_MouseClick);
			this.mTypeLabel.MouseEnter += new System.EventHandler(this.BaseContentControl_MouseEnter);
			// 
			// mContentNameLabel
			// 
			this.mContentNameLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(235)))), ((int)(((byte)(247)))));
			resources.ApplyResources(this.mContentNameLabel, "mContentNameLabel");
			this.mContentNameLabel.ForeColor = System.Drawing.Color.Black;
			this.mContentNameLabel.Name = "mContentNameLabel";
			this.mContentNameLabel.UseMnemonic = false;
			this.mContentNameLabel.MouseLeave += new System.EventHandler(this.BaseContentControl_MouseLeave);
			this.mContentNameLabel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.BaseContentControl_MouseClick);
			this.mContentNameLabel.MouseEnter += new System.EventHandler(this.BaseContentControl_MouseEnter);
			// 
			// mHorizontalDivider
			// 
			this.mHorizontalDivider.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(200)))), ((int)(((byte)(210)))));
			resources.ApplyResources(this.mHorizontalDivider, "mHorizontalDivider");
			this.mHorizontalDivider.InitialImage = null;
			this.mHorizontalDivider.Name = "mHorizontalDivider";
			this.mHorizontalDivider.TabStop = false;
			this.mHorizontalDivider.MouseLeave += new System.EventHandler(this.BaseContentControl_MouseLeave);
			this.mHorizontalDivider.MouseClick += new System.Windows.Forms.MouseEventHandler(this.BaseContentControl_MouseClick);
			this.mHorizontalDivider.MouseEnter += new System.EventHandler(this.BaseContentControl_MouseEnter);
			// 
			// mThumbnail
			// 
			this.mThumbnail.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(235)))), ((int)(((byte)(247)))));
			this.mThumbnail.ErrorImage = global::Sims3Launcher.Properties.Resources.placeholder_thumbnail;
			resources.ApplyResources(this.mThumbnail, "mThumbnail");
			this.mThumbnail.InitialImage = global::Sims3Launcher.Properties.Resources.placeholder_thumbnail;
			this.mThumbnail.Name = "mThumbnail";
			this.mThumbnail.TabStop = false;
			this.mThumbnail.MouseLeave += new System.EventHandler(this.BaseContentControl_MouseLeave);
			this.mThumbnail.MouseClick += new System.Windows.Forms.MouseEventHandler(this.BaseContentControl_MouseClick);
			this.mThumbnail.MouseEnter += new System.EventHandler(this.BaseContentControl_MouseEnter);
			// 
			// pictureBox2
			// 
			this.pictureBox2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(200)))), ((int)(((byte)(210)))));
			resources.ApplyResources(this.pictureBox2, "pictureBox2");
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.TabStop = false;
			this.pictureBox2.MouseLeave += new System.EventHandler(this.BaseContentControl_MouseLeave);
			this.pictureBox2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.BaseContentControl_MouseClick);
			this.pictureBox2.MouseEnter += new System.EventHandler(this.BaseContentControl_MouseEnter);
			// 
			// mVerticalDivider1
			// 
			this.mVerticalDivider1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(200)))), ((int)(((byte)(210)))));
			resources.ApplyResources(this.mVerticalDivider1, "mVerticalDivider1");
			this.mVerticalDivider1.Name = "mVerticalDivider1";
			this.mVerticalDivider1.TabStop = false;
			this.mVerticalDivider1.MouseLeave += new System.EventHandler(this.BaseContentControl_MouseLeave);
			this.mVerticalDivider1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.BaseContentControl_MouseClick);
			this.mVerticalDivider1.MouseEnter += new System.EventHandler(this.BaseContentControl_MouseEnter);
			// 
			// mCheckBox
			// 
			resources.ApplyResources(this.mCheckBox, "mCheckBox");
			this.mCheckBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(235)))), ((int)(((byte)(247)))));
			this.mCheckBox.BackgroundImage = global::Sims3Launcher.Properties.Resources.launcher_check_off;
			this.mCheckBox.FlatAppearance.BorderSize = 0;
			this.mCheckBox.Name = "mCheckBox";
			this.mCheckBox.TabStop = false;
			this.mCheckBox.UseVisualStyleBackColor = false;
			this.mCheckBox.MouseLeave += new System.EventHandler(this.mCheckBox_MouseLeave);
			this.mCheckBox.MouseEnter += new System.EventHandler(this.mCheckBox_MouseEnter);
			this.mCheckBox.CheckedChanged += new System.EventHandler(this.mCheckBox_CheckedChanged);
			// 
			// mLeftShadow
			// 
			this.mLeftShadow.BackColor = System.Drawing.Color.Transparent;
			this.mLeftShadow.BackgroundImage = global::Sims3Launcher.Properties.Resources.launcher_table_row_leftshadow1;
			resources.ApplyResources(this.mLeftShadow, "mLeftShadow");
			this.mLeftShadow.Name = "mLeftShadow";
			this.mLeftShadow.TabStop = false;
			this.mLeftShadow.MouseLeave += new System.EventHandler(this.BaseContentControl_MouseLeave);
			this.mLeftShadow.MouseClick += new System.Windows.Forms.MouseEventHandler(this.BaseContentControl_MouseClick);
			this.mLeftShadow.MouseEnter += new System.EventHandler(this.BaseContentControl_MouseEnter);
			// 
			// BaseContentControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(235)))), ((int)(((byte)(247)))));
			this.Controls.Add(this.mHorizontalDivider);
			this.Controls.Add(this.mTypeLabel);
			this.Controls.Add(this.mContentNameLabel);
			this.Controls.Add(this.mThumbnail);
			this.Controls.Add(this.pictureBox2);
			this.Controls.Add(this.mVerticalDivider1);
			this.Controls.Add(this.mCheckBox);
			this.Controls.Add(this.mLeftShadow);
			resources.ApplyResources(this, "$this");
			this.Name = "BaseContentControl";
			this.MouseLeave += new System.EventHandler(this.BaseContentControl_MouseLeave);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.BaseContentControl_Paint);
			this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.BaseContentControl_MouseClick);
			this.MouseEnter += new System.EventHandler(this.BaseContentControl_MouseEnter);
			((System.ComponentModel.ISupportInitialize)(this.mHorizontalDivider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mThumbnail)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mVerticalDivider1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mLeftShadow)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
