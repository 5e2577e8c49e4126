/*
 * A label that shows one of two images depending on its own Enabled flag. That flag hides
 * Control.Enabled rather than overriding it, so code that holds a Control reference still reaches
 * the base property. Setting Enabled copies DefaultImage or DisabledImage into Image.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Sims3Launcher.UI.Controls
{
    public sealed class TSLMarkControl : TSLLabelControl
    {
        public bool Enabled
        {
            get { return mbEnabled; }
            set
            {
                mbEnabled = value;
                HandleEnableChanged();
            }
        }
        /// <summary>
        /// Starts true, but Image stays unset until Enabled is first assigned.
        /// </summary>
        private bool mbEnabled = true;

        private Image mDefaultImage;
        public Image DefaultImage
        {
            get { return mDefaultImage; }
            set { mDefaultImage = value; }
        }

        private Image mDisabledImage;
        public Image DisabledImage
        {
            get { return mDisabledImage; }
            set { mDisabledImage = value; }
        }

        /// <summary>
        /// Copies the image only at this moment, so assigning DefaultImage or DisabledImage later
        /// has no visible effect until Enabled is set again.
        /// </summary>
        private void HandleEnableChanged()
        {
            if (mbEnabled)
            {
                Image = mDefaultImage;
            }
            else
            {
                Image = mDisabledImage;
            }
        }


        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TSLMarkControl
            // 
            this.ResumeLayout(false);
        }
    }
}
