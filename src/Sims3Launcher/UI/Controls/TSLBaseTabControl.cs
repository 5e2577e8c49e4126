/*
 * Abstract radio-button base for image-backed tab buttons. Subclasses supply the three images. The
 * control swaps its background image and window region (via Utils.SetRegion) when it is created,
 * when the mouse enters or leaves, and when it becomes checked or unchecked. A checked tab keeps
 * its checked image while hovered. Tab and the arrow keys count as input keys, so the control
 * receives them instead of the form handling them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Sims3Launcher.UI.Controls
{
	public abstract class TSLBaseTabControl : RadioButton
	{
		// Fields
		private IContainer components = null;  // Required designer variable.
		/// <summary>
		/// The handlers only read these fields when state changes. An image assigned after creation
		/// first shows at the next hover or check change.
		/// </summary>
		protected Image mDefaultImage = null;
		protected Image mCheckedImage = null;
		protected Image mHighlightedImage = null;

		// Methods
		protected override void Dispose(bool disposing)
		{
			// Clean up any resources being used.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion


		// Methods
		public TSLBaseTabControl()
		{
			InitializeComponent();
			this.DoubleBuffered = AppManager.UseDoubleBuffering;
			this.AutoEllipsis = true;
		}

		/// <summary>
		/// Applies the same region and image choice as OnCheckedChanged, so the first display
		/// matches the initial Checked value.
		/// </summary>
		protected override void OnCreateControl()
		{
			if (this.Checked)
			{
				Utils.SetRegion(this, AppManager.RegionId.kRegion_TabButtonChecked);
				this.BackgroundImage = mCheckedImage;
			}
			else
			{
				Utils.SetRegion(this, AppManager.RegionId.kRegion_TabButtonDefault);
				this.BackgroundImage = mDefaultImage;
			}
			base.OnCreateControl();
		}

		protected override void OnPaint(PaintEventArgs pevent)
		{
			// Use the ClearType anti-aliasing settings.
			pevent.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			base.OnPaint(pevent);
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			if (!this.Checked)
			{
				this.BackgroundImage = mHighlightedImage;
			}
			base.OnMouseEnter(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			if (!this.Checked)
			{
				this.BackgroundImage = mDefaultImage;
			}
			base.OnMouseLeave(e);
		}

		/// <summary>
		/// Unchecking always restores the default image, even while the mouse is still over the
		/// control.
		/// </summary>
		protected override void OnCheckedChanged(EventArgs e)
		{
			if (this.Checked)
			{
				Utils.SetRegion(this, AppManager.RegionId.kRegion_TabButtonChecked);
				this.BackgroundImage = mCheckedImage;
			}
			else
			{
				Utils.SetRegion(this, AppManager.RegionId.kRegion_TabButtonDefault);
				this.BackgroundImage = mDefaultImage;
			}
			base.OnCheckedChanged(e);
		}

		protected override bool IsInputKey(Keys keyData)
		{
			switch (keyData)
			{
				case Keys.Tab:
				case Keys.Left:
				case Keys.Right:
				case Keys.Up:
				case Keys.Down:
				{
					return true;
				}
			}
			return base.IsInputKey(keyData);
		}
	}
}
