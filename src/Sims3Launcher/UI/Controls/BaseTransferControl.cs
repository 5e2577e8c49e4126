/*
 * Shows one transfer item as a table row with a name, size, type, progress bar, thumbnail, status
 * icon and checkbox. Assigning Item detaches the row from the previous item's events, attaches it
 * to the new item's events and fills every field through RefreshUI. After that, each item event
 * updates only the parts it affects. Item events may arrive on any thread, so every handler first
 * checks that the event is for the current item and then reposts itself to the UI thread with
 * BeginInvoke. RefreshStatus works out the colours, left shadow, thumbnail region and checkbox
 * image from the item's state, and mouse enter and leave briefly recolour rows that are neither
 * selected nor checked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Sims3Launcher.Localization;

namespace Sims3Launcher.UI.Controls
{
    internal partial class BaseTransferControl : BaseGenericControl
    {
        // Delegates
        private delegate void SetSizeLabelDelegate(string s);

        // Fields
        private TransferItemBase mTransferItem;
        /// <summary>
        /// Created when the status icon is hovered and the item has status text, then disposed and
        /// cleared on leave, so each hover builds a fresh tooltip from the current text.
        /// </summary>
        private ToolTip mStatusToolTip;

        // Methods
        internal BaseTransferControl()
        {
            // Initialize the form
            InitializeComponent();

            // Double buffering follows the application-wide setting instead of a fixed value.
            this.DoubleBuffered = AppManager.UseDoubleBuffering;

            // Change the fonts to the ambient font
            AppManager.Instance.SetAmbientFont(this);

            // Fix up the checkboxes
            CheckBoxUtil.SetMask(mCheckBox);
        }

        /// <summary>
        /// Returning true for Tab and the arrow keys makes WinForms deliver them to this control as
        /// input instead of using them to move focus to another control.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Tab:
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        /// <summary>
        /// Rebuilds every displayed field from the current item and ends with RefreshStatus so the
        /// colours match the new data. When no item is set it does nothing.
        /// </summary>
        private void RefreshUI()
        {
            if (mTransferItem != null)
            {
                // The row's Name becomes the item's key string.
                Name = mTransferItem.Key.ToString();
                // This goes through the checkbox, so it raises CheckedChanged, and with it the
                // item-checked event, only when the value actually differs.
                Checked = mTransferItem.Checked;

                mContentNameLabel.Text = mTransferItem.ContentName;
                mSizeLabel.Text = LocaleUtils.GenerateSizeString(mTransferItem.FileSize);
                mXferProgress.Visible = mTransferItem.DisplayProgressBar;
                mStatusThumbnail.Image = mTransferItem.StatusThumbnail;

                // CAS parts and objects with a non-zero SubType show the subtype string. Every
                // other case shows the type string built with AGSFlags; for example, an Object
                // with SubType 0 uses GetContentTypeString(Object, AGSFlags).
                if (mTransferItem.Type == S3L_ContentType.S3L_CCT_CASPart ||
                    mTransferItem.Type == S3L_ContentType.S3L_CCT_Object)
                {
                    if (mTransferItem.SubType == 0)
                        mTypeLabel.Text = LocaleUtils.GetContentTypeString(mTransferItem.Type, mTransferItem.AGSFlags);
                    else
                        mTypeLabel.Text = LocaleUtils.GetContentSubTypeString(mTransferItem.Type, mTransferItem.SubType);
                }
                else
                {
                    mTypeLabel.Text = LocaleUtils.GetContentTypeString(mTransferItem.Type, mTransferItem.AGSFlags);
                }

                RefreshStatus();
            }
        }

        private void SetBackColor(Color newBackColor)
        {
            BackColor = newBackColor;
            mCheckBox.BackColor = newBackColor;
            mThumbnail.BackColor = newBackColor;
            mStatusThumbnail.BackColor = newBackColor;
            mContentNameLabel.BackColor = newBackColor;
            mTypeLabel.BackColor = newBackColor;
            mSizeLabel.BackColor = newBackColor;
        }

        private void SetForeColor(Color newForeColor)
        {
            mContentNameLabel.ForeColor = newForeColor;
            mTypeLabel.ForeColor = newForeColor;
            mSizeLabel.ForeColor = newForeColor;
        }

        /// <summary>
        /// Reads mTransferItem without a null check, so callers must make sure an item is set;
        /// RefreshUI and every event handler check this first. Selection sets the starting colour
        /// and shadow, and the install and transfer state can then override them.
        /// </summary>
        private void RefreshStatus()
        {
            bool isSelected = mTransferItem.Selected;
            Color backColor = (isSelected ? kSelectedBackColor : kDefaultBackColor);
            Color textColor = kDefaultTextColor;
            Image checkImage = Properties.Resources.launcher_check_on;
            Image noCheckImage = Properties.Resources.launcher_check_off;
            Image leftShadow = (isSelected ? mDownLeftShadow : mDefaultLeftShadow);

            // Installed or uploaded takes precedence over a failed transfer state. Example: an
            // installed row that is not selected gets kSuccessBackColor, success text and the
            // default shadow; if it is selected it keeps kSelectedBackColor but still uses success
            // text.
            if (mTransferItem.IsInstalled || mTransferItem.IsUploaded)
            {
                backColor = (isSelected ? kSelectedBackColor : kSuccessBackColor);
                textColor = kSuccessTextColor;

                // The thumbnail region is set only once, while it is null. Any state other than
                // success or failure clears it again below.
                if (mThumbnail.Region == null)
                    Utils.SetRegion(mThumbnail, AppManager.RegionId.kRegion_TableRowScreen);
            }
            else if ((mTransferItem.XferState == S3L_DLItemXferState.S3L_DLXS_Failure) ||
                (mTransferItem.XferState == S3L_DLItemXferState.S3L_DLXS_Cancelled))
            {
                // A failed or cancelled row shows the failure background only while selected;
                // unselected, it keeps the default background and only the text turns to the
                // failure colour.
                backColor = (isSelected ? kFailureBackColor : kDefaultBackColor);
                textColor = kFailureTextColor;
                leftShadow = (isSelected ? mDownErrorLeftShadow : mDefaultLeftShadow);

                if (mThumbnail.Region == null)
                    Utils.SetRegion(mThumbnail, AppManager.RegionId.kRegion_TableRowScreen);
            }
            else if (mThumbnail.Region != null)
            {
                // In every state other than success or failure, the thumbnail region is removed,
                // so the whole thumbnail rectangle is drawn again.
                mThumbnail.Region = null;
            }

            mLeftShadow.BackgroundImage = leftShadow;
            SetBackColor(backColor);
            SetForeColor(textColor);
            // The image follows the checkbox's current Checked value, not the item's, so Checked
            // must be updated before this runs, as RefreshUI and mItem_OnCheckedChange do.
            mCheckBox.Image = (mCheckBox.Checked ? checkImage : noCheckImage);
        }

        /// <summary>
        /// False when no item is set or when the item is disabled or has already succeeded. The
        /// result is passed on to CheckBoxUtil on every checkbox event.
        /// </summary>
        private bool IsUserInputEnabled()
        {
            return ((mTransferItem != null) && 
                (mTransferItem.CurStatus != S3L_ItemStatus.S3L_IS_Disabled && mTransferItem.CurStatus != S3L_ItemStatus.S3L_IS_Success));
        }

        /// <summary>
        /// Uses Invoke, which blocks the calling thread until the label is set, unlike the item
        /// handlers, which use BeginInvoke and return immediately.
        /// </summary>
        private void SetSizeLabel(string sizeString)
        {
            if (InvokeRequired)
            {
                this.Invoke(new SetSizeLabelDelegate(this.SetSizeLabel), new object[] { sizeString });
            }
            else
            {
                mSizeLabel.Text = sizeString;
            }
        }

        // Properties
        internal bool Checked
        {
            get
            {
                return mCheckBox.Checked;
            }
            // Setting Checked, even from code, raises the checkbox's CheckedChanged event, which
            // then reports the new state through InvokeOnItemCheckedEvent.
            set
            {
                mCheckBox.Checked = value;
            }
        }

        internal override ContentItemBase Item
        {
            get
            {
                return mTransferItem;
            }
            set
            {
                // Assigning the same item again returns early, so handlers are never attached
                // twice and no refresh takes place.
                if (mTransferItem == value)
                    return;

                // Handlers are removed from the old item before it is replaced. Removing with a
                // new delegate works because .NET delegates compare equal when they share the same
                // target and method.
                if (mTransferItem != null)
                {
                    mTransferItem.TransferStateChangeEvent -= new ContentItemBase.ContentItemUpdateDelegate(mItem_OnTransferStateChange);
                    mTransferItem.ThumbnailAssignEvent -= new ContentItemBase.ContentItemUpdateDelegate(mItem_OnThumbnailAssign);
                    mTransferItem.CheckedChangeEvent -= new ContentItemBase.ContentItemUpdateDelegate(mItem_OnCheckedChange);
                    mTransferItem.DisplayProgressBarEvent -= new ContentItemBase.ContentItemUpdateDelegate(mItem_OnDisplayProgressBar);
                    mTransferItem.XferProgressUpdateEvent -= new ContentItemBase.ContentItemUpdateDelegate(mItem_OnXferProgressUpdate);
                    mTransferItem.StatusChangeEvent -= new ContentItemBase.ContentItemUpdateDelegate(mItem_OnStatusChange);
                    mTransferItem.FileSizeUpdateEvent -= new ContentItemBase.ContentItemUpdateDelegate(mItem_OnFileSizeUpdated);
                    mTransferItem.SelectedChangeEvent -= new ContentItemBase.ContentItemUpdateDelegate(mItem_OnSelectedChange);
                    mTransferItem.DataChangedEvent -= new ContentItemBase.ContentItemUpdateDelegate(mItem_OnDataChanged);

                    // Only DownloadItem has the two EP check events, so they are attached and
                    // detached only when the item is of that type.
                    DownloadItem epDownloadItem = mTransferItem as DownloadItem;
                    if (epDownloadItem != null)
                    {
                        epDownloadItem.EPExportModeCheckEvent -= new ContentItemBase.ContentItemUpdateDelegate(mItem_OnEPExportModeCheckUpdate);
                        epDownloadItem.EPDependencyCheckEvent -= new ContentItemBase.ContentItemUpdateDelegate(mItem_OnEPDependenciesCheckUpdate);
                    }
                }

                // The as cast gives null for an item that is not a TransferItemBase, and the row
                // then behaves as if it had no item.
                mTransferItem = value as TransferItemBase;

                if (mTransferItem != null)
                {
                    mTransferItem.TransferStateChangeEvent += new ContentItemBase.ContentItemUpdateDelegate(mItem_OnTransferStateChange);
                    mTransferItem.ThumbnailAssignEvent += new ContentItemBase.ContentItemUpdateDelegate(mItem_OnThumbnailAssign);
                    mTransferItem.CheckedChangeEvent += new ContentItemBase.ContentItemUpdateDelegate(mItem_OnCheckedChange);
                    mTransferItem.DisplayProgressBarEvent += new ContentItemBase.ContentItemUpdateDelegate(mItem_OnDisplayProgressBar);
                    mTransferItem.XferProgressUpdateEvent += new ContentItemBase.ContentItemUpdateDelegate(mItem_OnXferProgressUpdate);
                    mTransferItem.StatusChangeEvent += new ContentItemBase.ContentItemUpdateDelegate(mItem_OnStatusChange);
                    mTransferItem.FileSizeUpdateEvent += new ContentItemBase.ContentItemUpdateDelegate(mItem_OnFileSizeUpdated);
                    mTransferItem.SelectedChangeEvent += new ContentItemBase.ContentItemUpdateDelegate(mItem_OnSelectedChange);
                    mTransferItem.DataChangedEvent += new ContentItemBase.ContentItemUpdateDelegate(mItem_OnDataChanged);

                    DownloadItem epDownloadItem = mTransferItem as DownloadItem;
                    if (epDownloadItem != null)
                    {
                        epDownloadItem.EPExportModeCheckEvent += new ContentItemBase.ContentItemUpdateDelegate(mItem_OnEPExportModeCheckUpdate);
                        epDownloadItem.EPDependencyCheckEvent += new ContentItemBase.ContentItemUpdateDelegate(mItem_OnEPDependenciesCheckUpdate);
                    }

                    // Brings the progress bar in line with the item at once, without waiting for
                    // the next event. When DisplayProgressBar is false, RefreshUI hides the bar
                    // instead.
                    if (mTransferItem.DisplayProgressBar)
                    {
                        mItem_OnDisplayProgressBar(mTransferItem);
                        mItem_OnXferProgressUpdate(mTransferItem);
                    }
                }

                // Runs for a null item too, where it has no effect.
                RefreshUI();
            }
        }

        // Event methods
        private void mItem_OnEPDependenciesCheckUpdate(ContentItemBase item)
        {
            // Events from any item other than the current one are ignored. The check runs again
            // after BeginInvoke reposts the call, so an event queued for an item that has since
            // been replaced does nothing.
            if ((mTransferItem != null) && mTransferItem.Equals(item))
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new ContentItemBase.ContentItemUpdateDelegate(this.mItem_OnEPDependenciesCheckUpdate), new object[] { item });
                }
                else
                {
                    RefreshUI();
                }
            }
        }

        private void mItem_OnEPExportModeCheckUpdate(ContentItemBase item)
        {
            if ((mTransferItem != null) && mTransferItem.Equals(item))
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new ContentItemBase.ContentItemUpdateDelegate(this.mItem_OnEPExportModeCheckUpdate), new object[] { item });
                }
                else
                {
                    RefreshUI();
                }
            }
        }

        private void mItem_OnDataChanged(ContentItemBase item)
        {
            if ((mTransferItem != null) && mTransferItem.Equals(item))
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new ContentItemBase.ContentItemUpdateDelegate(this.mItem_OnDataChanged), new object[] { item });
                }
                else
                {
                    RefreshUI();
                }
            }
        }

        private void mItem_OnSelectedChange(ContentItemBase item)
        {
            if ((mTransferItem != null) && mTransferItem.Equals(item))
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new ContentItemBase.ContentItemUpdateDelegate(this.mItem_OnSelectedChange), new object[] { item });
                }
                else
                {
                    // A change of selection affects only colours, the shadow and the checkbox
                    // image, so RefreshStatus is enough and the labels are left alone.
                    RefreshStatus();
                }
            }
        }

        private void mItem_OnThumbnailAssign(ContentItemBase item)
        {
            if ((mTransferItem != null) && mTransferItem.Equals(item))
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new ContentItemBase.ContentItemUpdateDelegate(this.mItem_OnThumbnailAssign), new object[] { item });
                }
                else
                {
                    // Suspending layout around the image change keeps the row from laying itself
                    // out in the middle of the update.
                    SuspendLayout();
                    mThumbnail.Image = mTransferItem.Thumbnail;
                    ResumeLayout();
                }
            }
        }

        private void mItem_OnCheckedChange(ContentItemBase item)
        {
            if ((mTransferItem != null) && mTransferItem.Equals(item))
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new ContentItemBase.ContentItemUpdateDelegate(this.mItem_OnCheckedChange), new object[] { item });
                }
                else
                {
                    SuspendLayout();
                    // Checked is set before RefreshStatus because RefreshStatus picks the checkbox
                    // image from the checkbox's own Checked value.
                    Checked = mTransferItem.Checked;
                    RefreshStatus();
                    ResumeLayout();
                }
            }
        }

        private void mItem_OnDisplayProgressBar(ContentItemBase item)
        {
            if ((mTransferItem != null) && mTransferItem.Equals(item))
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new ContentItemBase.ContentItemUpdateDelegate(this.mItem_OnDisplayProgressBar), new object[] { item });
                }
                else
                {
                    mXferProgress.Visible = mTransferItem.DisplayProgressBar;
                }
            }
        }

        private void mItem_OnXferProgressUpdate(ContentItemBase item)
        {
            if ((mTransferItem != null) && mTransferItem.Equals(item))
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new ContentItemBase.ContentItemUpdateDelegate(this.mItem_OnXferProgressUpdate), new object[] { item });
                }
                else
                {
                    SuspendLayout();
                    // The bar's range is 0 to 100, set in the designer, so PercentXferProgress is
                    // assigned to it directly; the status icon is refreshed here as well because
                    // it can change as the transfer goes on.
                    mXferProgress.Value = mTransferItem.PercentXferProgress;
                    mStatusThumbnail.Image = mTransferItem.StatusThumbnail;
                    ResumeLayout();
                }
            }
        }

        private void mItem_OnTransferStateChange(ContentItemBase item)
        {
            if ((mTransferItem != null) && mTransferItem.Equals(item))
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new ContentItemBase.ContentItemUpdateDelegate(this.mItem_OnTransferStateChange), new object[] { item });
                }
                else
                {
                    if (item.Equals(mTransferItem))
                    {
                        SuspendLayout();
                        mStatusThumbnail.Image = mTransferItem.StatusThumbnail;
                        ResumeLayout();
                    }
                }
            }
        }

        private void mItem_OnFileSizeUpdated(ContentItemBase item)
        {
            if ((mTransferItem != null) && mTransferItem.Equals(item))
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new ContentItemBase.ContentItemUpdateDelegate(this.mItem_OnFileSizeUpdated), new object[] { item });
                }
                else
                {
                    // This already runs on the UI thread, so SetSizeLabel takes its direct branch
                    // and sets the text without calling Invoke.
                    SetSizeLabel(LocaleUtils.GenerateSizeString(mTransferItem.FileSize));
                }
            }
        }

        private void mItem_OnStatusChange(ContentItemBase item)
        {
            if ((mTransferItem != null) && mTransferItem.Equals(item))
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new ContentItemBase.ContentItemUpdateDelegate(this.mItem_OnStatusChange), new object[] { item });
                }
                else
                {
                    SuspendLayout();
                    // RefreshStatus covers colours, the shadow, the region and the checkbox image;
                    // the status icon is set separately because RefreshStatus does not change it.
                    RefreshStatus();
                    mStatusThumbnail.Image = mTransferItem.StatusThumbnail;
                    ResumeLayout();
                }
            }
        }

        /// <summary>
        /// Every paint brings the checkbox and thumbnail back in line with the item. CheckBox
        /// raises CheckedChanged only when the value really changes, so repeated paints do not
        /// report the same state again. The thumbnail is set only when it changed: setting it
        /// repaints the thumbnail, and a thumbnail with a region repaints this row again.
        /// </summary>
        private void BaseTransferControl_Paint(object sender, PaintEventArgs e)
        {
            if (mTransferItem != null)
            {
                Checked = mTransferItem.Checked;
                if (mThumbnail.Image != mTransferItem.Thumbnail)
                {
                    mThumbnail.Image = mTransferItem.Thumbnail;
                }
            }
            else
            {
                // With no item, the row is reset; setting Checked to false raises no item event
                // because mCheckBox_CheckedChanged does nothing when there is no item.
                Checked = false;
                mThumbnail.Image = null;
            }
        }

        /// <summary>
        /// The checkbox has its own enter and leave handlers so it can pass the input-enabled flag
        /// to CheckBoxUtil; they then apply the same row hover colouring as the other child
        /// controls.
        /// </summary>
        private void mCheckBox_MouseEnter(object sender, EventArgs e)
        {
            CheckBoxUtil.MouseEnter(sender, e, IsUserInputEnabled());
            BaseTransferControl_MouseEnter(sender, e);
        }

        private void mCheckBox_MouseLeave(object sender, EventArgs e)
        {
            CheckBoxUtil.MouseLeave(sender, e, IsUserInputEnabled());
            BaseTransferControl_MouseLeave(sender, e);
        }

        /// <summary>
        /// Nothing is reported when no item is set, which covers the Checked changes made during
        /// construction and by Paint when the row is empty.
        /// </summary>
        private void mCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (mTransferItem != null)
            {
                CheckBoxUtil.CheckChanged(sender, e, IsUserInputEnabled());
                this.InvokeOnItemCheckedEvent(mTransferItem, this.Checked);
            }
        }

        private void mStatusThumbnail_MouseEnter(object sender, EventArgs e)
        {
            // If we have a game data object, see if we can retrieve a status
            // message and display it in a tooltip on demand
            if (mTransferItem != null)
            {
                string statusMessage = mTransferItem.StatusText;
                if (string.IsNullOrEmpty(statusMessage) == false)
                {
                    // A tooltip is created only when none exists yet, using the status text read
                    // at that moment; it is not rebuilt until the next mouse leave disposes it.
                    if (mStatusToolTip == null)
                    {
                        mStatusToolTip = new ToolTip();
                        mStatusToolTip.SetToolTip(mStatusThumbnail, statusMessage);
                    }
                }
            }

            BaseTransferControl_MouseEnter(sender, e);
        }

        private void mStatusThumbnail_MouseLeave(object sender, EventArgs e)
        {
            // Disposing the tooltip on leave lets the next hover build a new one with whatever the
            // status text is by then.
            if (mStatusToolTip != null)
            {
                mStatusToolTip.Dispose();
                mStatusToolTip = null;
            }

            BaseTransferControl_MouseLeave(sender, e);
        }

        private void BaseTransferControl_MouseClick(object sender, MouseEventArgs e)
        {
            // Only left clicks are handled; all other buttons are ignored.
            if (e.Button == MouseButtons.Left)
            {
                // Only a click on the row's own surface, not on a child control, to the left of
                // the vertical divider toggles the check. For example, a click at X = 5 with the
                // divider at 30 asks for !Checked and returns; the checkbox itself is not changed
                // here.
                if (sender.Equals(this))
                {
                    if (e.X < mVerticalDivider1.Bounds.Left)
                    {
                        InvokeOnItemCheckedEvent(mTransferItem, !Checked);
                        return;
                    }
                }

                // The modifier tests are exact matches, so Shift held together with Ctrl makes
                // both flags false.
                InvokeOnItemClickedEvent(mTransferItem,
                    (Control.ModifierKeys == Keys.Shift),
                    (Control.ModifierKeys == Keys.Control));
            }
        }

        private void BaseTransferControl_MouseEnter(object sender, EventArgs e)
        {
            // Don't apply mouseover effects on selected/checked items
            if (mTransferItem != null && 
                mTransferItem.Selected == false &&
                mTransferItem.Checked == false)
            {
                // A hovered row whose status is failure gets the failure colour and the error
                // shadow; every other status gets the highlight colour with the default shadow.
                if (mTransferItem.CurStatus == S3L_ItemStatus.S3L_IS_Failure)
                {
                    SetBackColor(kFailureBackColor);
                    mLeftShadow.BackgroundImage = mDownErrorLeftShadow;
                }
                else
                {
                    SetBackColor(kHighlightedBackColor);
                    mLeftShadow.BackgroundImage = mDefaultLeftShadow;
                }
            }
        }

        private void BaseTransferControl_MouseLeave(object sender, EventArgs e)
        {
            // Don't apply mouseover effects on selected/checked items
            if (mTransferItem != null && 
                mTransferItem.Selected == false && 
                mTransferItem.Checked == false)
            {
                // Restores the default colour and shadow directly, without calling RefreshStatus,
                // whatever the item's install or failure state.
                SetBackColor(kDefaultBackColor);
                mLeftShadow.BackgroundImage = mDefaultLeftShadow;
            }
        }
    }
}
