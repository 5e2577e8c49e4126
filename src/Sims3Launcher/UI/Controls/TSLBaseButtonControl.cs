/*
 * Makes a Label act as an image button: it holds one image per state (default, highlighted,
 * pressed and disabled) and swaps the Image property from its mouse and key handlers. Its own
 * enabled flag, not the control's, gates every handler. HandleEnableChanged is the virtual point
 * that picks the resting image and text color, so subclasses change the look by overriding it.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Sims3Launcher.UI.Controls
{
    public abstract class TSLBaseButtonControl : Label
    {
        #region Protected Member Fields
        protected Image mDefaultImage;
        protected Image mHighlightedImage;
        protected Image mPressedImage;
        protected Image mDisabledImage;

        /// <summary>
        /// Starts true; read through the Enabled property and checked directly by the input
        /// handlers.
        /// </summary>
        protected bool mbEnabled = true;
        /// <summary>
        /// Color.Empty means ForeColor is left unchanged for that state.
        /// </summary>
        protected Color mEnabledTextColor = Color.Empty;
        protected Color mDisabledTextColor = Color.Empty;
        #endregion

        #region Private Member Fields
        private System.ComponentModel.IContainer components;
        #endregion

        #region Constructors
        public TSLBaseButtonControl()
        {
            InitializeComponent();

            DoubleBuffered = AppManager.UseDoubleBuffering;
            // Text too long for the label is cut off with an ellipsis.
            AutoEllipsis = true;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Hides Control.Enabled rather than overriding it, so the underlying control stays enabled
        /// and keeps receiving input; callers holding a Control reference see the other property.
        /// Setting it redraws through the virtual HandleEnableChanged.
        /// </summary>
        public new bool Enabled
        {
            get { return mbEnabled; }
            set
            {
                mbEnabled = value;
                HandleEnableChanged();
            }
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
        
        protected virtual void HandleEnableChanged()
        {
            if (mbEnabled)
            {
                Image = mDefaultImage;
                
                if (mEnabledTextColor != Color.Empty)
                {
                    ForeColor = mEnabledTextColor;
                }
            }
            else
            {
                Image = mDisabledImage;

                if (mDisabledTextColor != Color.Empty)
                {
                    ForeColor = mDisabledTextColor;
                }
            }
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            // Set before the base paint so the label text is drawn with ClearType grid fitting.
            pevent.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;

            base.OnPaint(pevent);
        }

        protected override void OnClick(System.EventArgs e)
        {
            // Click is raised only for an enabled left mouse click; a click that arrives with
            // plain EventArgs rather than MouseEventArgs is dropped.
            if (mbEnabled && (e is MouseEventArgs) && ((e as MouseEventArgs).Button == MouseButtons.Left))
            {
                base.OnClick(e);
            }
        }

        protected override void OnMouseEnter(System.EventArgs e)
        {
            // While disabled, the image does not change and the MouseEnter event is not raised.
            if (mbEnabled)
            {
                Image = mHighlightedImage;
                base.OnMouseEnter(e);
            }
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            if (mbEnabled)
            {
                // Virtual call, so a subclass restores its own resting image, such as a checked
                // one.
                HandleEnableChanged();
                base.OnMouseLeave(e);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (mbEnabled && (e.Button == MouseButtons.Left))
            {
                Image = mPressedImage;
                base.OnMouseDown(e);
            }
        }

        /// <summary>
        /// Any key while enabled shows the pressed image; OnKeyUp puts back mDefaultImage.
        /// </summary>
        protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            if (mbEnabled)
            {
                Image = mPressedImage;

                base.OnKeyDown(e);
            }
        }

        /// <summary>
        /// Resets to mDefaultImage directly rather than through HandleEnableChanged.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (mbEnabled && (e.Button == MouseButtons.Left))
            {
                Image = mDefaultImage;
                base.OnMouseUp(e);
            }
        }

        protected override void OnKeyUp(System.Windows.Forms.KeyEventArgs e)
        {
            if (mbEnabled)
            {
                Image = mDefaultImage;

                base.OnKeyUp(e);
            }
        }
        #endregion

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
