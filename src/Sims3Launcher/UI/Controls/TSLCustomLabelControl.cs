using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Sims3Launcher.UI.Controls;

namespace Sims3Launcher.UI.Controls
{
	/// <summary>
	/// A label that draws its own text with an end ellipsis and shows the full text in a tooltip
	/// when it does not fit.
	/// </summary>
	public class TSLCustomLabelControl : System.Windows.Forms.Label
	{
		private System.ComponentModel.IContainer components = null;

		//Tooltip for content name, when there's too much text
		private System.Windows.Forms.ToolTip mContentNameToolTip = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		public TSLCustomLabelControl()
		{
			InitializeComponent();
			this.DoubleBuffered = AppManager.UseDoubleBuffering;

			//To avoid ambiguity with ampersands
			AutoEllipsis = false;	//We'll do our own version
			// With mnemonics off, & is drawn as-is. NoPrefix in OnPaint and StripAmpersands =
			// false on the tooltip keep that consistent.
			UseMnemonic = false;
		}

		protected override void OnPaint(PaintEventArgs pevent)
		{
			pevent.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			TextRenderer.DrawText(pevent.Graphics, Text, Font,
				new System.Drawing.Rectangle(0, 0, Width, Height),
				ForeColor, BackColor,
				TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
		}

		//mouser over - show content name tooltip, if there's too much text to fit in the label
		protected override void OnMouseEnter(System.EventArgs e)
		{
			// The tooltip is made once per hover and disposed on leave, so a changed Text shows on
			// the next hover.
			if (ShowContentNameToolTip() && (mContentNameToolTip == null))
			{
				mContentNameToolTip = new ToolTip();
				mContentNameToolTip.StripAmpersands = false;
				mContentNameToolTip.SetToolTip(this, Text);
			}

			base.OnMouseEnter(e);
		}

		//mouse out - hide content name tooltip
		protected override void OnMouseLeave(System.EventArgs e)
		{
			if (null != mContentNameToolTip)
			{
				mContentNameToolTip.Dispose();
				mContentNameToolTip = null;
			}

			base.OnMouseLeave(e);
		}


		//Show content name tool tip on a content item, if the text doesn't fit
		private bool ShowContentNameToolTip()
		{
			// An auto-sized label grows to fit its text, so it never needs the tooltip. Text
			// exactly as wide as the label still gets one.
			if (AutoSize)
			{
				return false;
			}

			bool bShowToolTip;

			using (Graphics g = this.CreateGraphics())
			{
				// Measure content name label string in current font in pixels.
				Size contentNameStrSize = g.MeasureString(Text, Font).ToSize();

				// Compare actual pixel width of content name in current font to width of control.
				bShowToolTip = (contentNameStrSize.Width >= Size.Width);
			}

			return bShowToolTip;
		}
	}
}
