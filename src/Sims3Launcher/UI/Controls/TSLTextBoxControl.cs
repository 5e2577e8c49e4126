using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Sims3Launcher.Localization;

namespace Sims3Launcher.UI.Controls
{
    /// <summary>
    /// Text box that rejects characters listed in InvalidChars and any typed or pasted text that
    /// would not fit the visible client area at the current font.
    /// </summary>
    public class TSLTextBoxControl : TextBox
    {
        #region Private Member Fields
        private System.ComponentModel.IContainer components;
        #endregion

        #region Protected Member Fields
        /// <summary>
        /// Characters refused on key press; callers fill this through InvalidChars, and an empty
        /// list rejects none.
        /// </summary>
        protected List<char> mInvalidChars = new List<char>();
        #endregion

        #region Constructors
        public TSLTextBoxControl()
        {
            Init();
        }
        #endregion

        #region Public Properties
        [Browsable(false)]
        public List<char> InvalidChars
        {
            get { return mInvalidChars; }
        }
        #endregion

        #region Protected Methods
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

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Ctrl+V and Shift+Insert are both paste shortcuts. The whole clipboard text is
            // measured, and the paste is suppressed if it would not fit.
            bool isPaste = (e.Control && (e.KeyCode == Keys.V)) ||  
                           (e.Shift && (e.KeyCode == Keys.Insert)); 
            if (isPaste)
            {
                if (Clipboard.ContainsData(DataFormats.Text) && IsTooWide(Clipboard.GetText()))
                {
                    e.Handled = true;
                }
            }
            
            base.OnKeyDown(e);
        }
        
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // These two characters, the period (VK_OEM_PERIOD) and backspace, are let through
            // without the width check, so they are accepted even when the box is full.
            char dotChar = Convert.ToChar(Win32.MapVirtualKey((uint)Keys.OemPeriod, Win32.VirutalKeyMapType.MAPVK_VK_TO_CHAR));
            char backspaceChar = Convert.ToChar(Win32.MapVirtualKey((uint)Keys.Back, Win32.VirutalKeyMapType.MAPVK_VK_TO_CHAR));
            if (mInvalidChars.Contains(e.KeyChar))
            {
                AppManager.Instance.MainForm.DisplayError(Strings.kError_InvalidNameChar);
                // Handled is set before base.OnKeyPress, so KeyPress subscribers still run but see
                // the key as rejected.
                e.Handled = true;
            }
            else if ((e.KeyChar != dotChar) && (e.KeyChar != backspaceChar) && IsTooWide(e.KeyChar))
            {
                e.Handled = true;
            }
            
            base.OnKeyPress(e);
        }

        protected override void WndProc(ref Message m)
        {
            const int WM_RBUTTONDOWN = 0x0204;
            // A right-button press is answered here and never reaches the base text box handling.
            if (m.Msg == WM_RBUTTONDOWN)
            {
                m.Result = IntPtr.Zero;
            }
            else
            {
                base.WndProc(ref m);
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Sizes the font so a line fills the given control height. The height is clamped to at
        /// least 8, less 7 pixels of padding, then scaled from line spacing to em size. Example:
        /// height 27, em 2048, line spacing 2560 gives (27 - 7) * 0.8 = 16 px.
        /// </summary>
        public void SetActualHeight(int height)
        {
            float actualHeight = height;
            Font oldFont = new Font(Font.FontFamily, Font.Size, Font.Style, GraphicsUnit.Pixel);
            if (actualHeight < 8.0f)
            {
                actualHeight = 8.0f;
            }

            float em_height = oldFont.FontFamily.GetEmHeight(oldFont.Style);
            float line_spacing = oldFont.FontFamily.GetLineSpacing(oldFont.Style);
            float pixels = ((actualHeight - 7) * em_height / line_spacing);
            
            Font = new Font(oldFont.FontFamily, pixels, oldFont.Style, GraphicsUnit.Pixel);
            oldFont.Dispose();
        }
        #endregion

        #region Private Methods
        protected virtual void Init()
        {
            InitializeComponent();

            // The flag is read once at construction; later changes to
            // AppManager.UseDoubleBuffering do not affect this control.
            DoubleBuffered = AppManager.UseDoubleBuffering;
        }

        private bool IsTooWide(char newChar)
        {
            return IsTooWide(new string(new char[] { newChar }));
        }

        /// <summary>
        /// Measures the current text with newStr in place of the selection and reports true when
        /// the result would reach the usable client size.
        /// </summary>
        private bool IsTooWide(string newStr)
        {
            using (Graphics g = this.CreateGraphics())
            {
                // This matches the ClearType hint the buttons use when painting, so the measured
                // size follows the rendered text.
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

                StringBuilder allText = new StringBuilder(this.Text);
                allText.Remove(this.SelectionStart, this.SelectionLength);
                allText.Insert(this.SelectionStart, newStr);

                StringFormat format = StringFormat.GenericDefault;
                float lineHeight = this.Font.GetHeight(g);
                if (this.Multiline == false)
                {
                    // If it's single-line, disable wrapping in the string format, 
                    // and use a really large width
                    format.FormatFlags |= StringFormatFlags.NoWrap;

                    // The 1000-pixel layout width is only a ceiling for measuring; the real limit
                    // is the client width below.
                    RectangleF layoutRect = new RectangleF(0, 0, 1000, lineHeight);
                    SizeF strSize = g.MeasureString(allText.ToString(), this.Font, layoutRect.Size, format);

                    // Is the string is larger than the client area, then it's too wide 
                    // to fit, and further input should be ignored
                    if (strSize.Width >= this.ClientRectangle.Width - this.Margin.Horizontal)
                    {
                        return true;
                    }
                }
                else
                {
                    // When it's a multiline textbox, don't disable wrapping, but 
                    // use an actual (small) width and a really large height
                    RectangleF layoutRect = new RectangleF(0, 0,
                        (this.ClientRectangle.Width - this.Margin.Horizontal), 1000);
                    SizeF strSize = g.MeasureString(allText.ToString(), this.Font, layoutRect.Size, format);

                    // Is the string is larger than the client area, then it's too wide 
                    // to fit, and further input should be ignored
                    if (strSize.Height >= this.ClientRectangle.Height - this.Margin.Vertical)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TSLTextBoxControl
            // 
            this.ResumeLayout(false);
        }
        #endregion
    }
}
