/*
 * A combo box that draws its own items. The constructor sets OwnerDrawFixed, so WinForms calls
 * OnDrawItem once per visible item. Each item is drawn as its string text, with either GDI+
 * DrawString or GDI TextRenderer depending on AppManager.UseCompatibleTextRendering. Double
 * buffering likewise follows an AppManager flag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Sims3Launcher.UI.Controls
{
	public class TSLComboBoxControl : ComboBox
	{
		private System.ComponentModel.IContainer components;
		#region Constructor
		public TSLComboBoxControl()
			: base()
		{
			InitializeComponent();
			DoubleBuffered = AppManager.UseDoubleBuffering;
			DrawMode = DrawMode.OwnerDrawFixed;
		}
		#endregion
		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			if (!Visible)
			{ 
				// some weird bug calls DrawItem() a lot when we are not visible
				return;
			}

			// Index is -1 when there is no item to paint, such as an empty list. Returning here
			// keeps the Items indexer from throwing.
			if (e.Index < 0 || e.Index >= Items.Count)
			{
				return;
			}

			e.DrawBackground();
			e.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;

			// The cast uses "as", so an item that is not a string gives null text rather than its
			// ToString value.
			string text = Items[e.Index] as string;
			if (AppManager.UseCompatibleTextRendering)
			{
				// A new brush is made for each item and disposed right after drawing, so the brush
				// follows the selection-dependent ForeColor of each item.
				using (Brush brush = new SolidBrush(e.ForeColor))
				{
					e.Graphics.DrawString(text, this.Font, brush, e.Bounds);
				}
			}
			else
			{
				TextRenderer.DrawText(e.Graphics, text, this.Font, e.Bounds, e.ForeColor, TextFormatFlags.Default);
			}
			e.DrawFocusRectangle();
		}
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
	}
}
