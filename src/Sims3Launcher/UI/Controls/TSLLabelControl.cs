/*
 * A label that truncates long text with an ellipsis and shows ampersands literally. It paints
 * through the base Label after setting a ClearType grid-fit hint on the Graphics.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Text;
using System.Drawing.Drawing2D;

namespace Sims3Launcher.UI.Controls
{
	public class TSLLabelControl : Label
	{
		private System.ComponentModel.IContainer components;					
		#region Dispose
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion
		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.ResumeLayout(false);
		}
		#endregion
		public TSLLabelControl()
			: base()
		{
			InitializeComponent();

			DoubleBuffered = AppManager.UseDoubleBuffering;

			this.AutoEllipsis = true;
			// With mnemonics off, an ampersand in the text is shown as-is instead of underlining
			// the next character.
			this.UseMnemonic = false;
		}

		protected override void OnPaint(PaintEventArgs pevent)
		{
			// The hint is set before base.OnPaint, so any GDI+ text drawn by the base paint uses
			// it.
			pevent.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;			
			base.OnPaint(pevent);
		}
	}
}
