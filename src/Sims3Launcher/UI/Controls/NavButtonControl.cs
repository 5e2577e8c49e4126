/*
 * Draws a navigation button that acts as one of a group of radio-style choices and can show that
 * its section has new data. Every visual refresh goes through HandleEnableChanged, which picks the
 * window region and image from the checked state and the new-data flag. The NewDatafound setter,
 * the CheckedChanged handler and mouse leave all call it. A left click checks the button, which
 * unchecks sibling buttons through the base class, and then clears the new-data flag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Sims3Launcher.Properties;

namespace Sims3Launcher.UI.Controls
{
    public class NavButtonControl : TSLBaseRadioButtonControl
    {
        /// <summary>
        /// Region ids passed to Utils.SetRegion: an unchecked button gets kDefaultRegion and a
        /// checked one gets kCheckedRegion.
        /// </summary>
        private const AppManager.RegionId kDefaultRegion = AppManager.RegionId.kRegion_NavButtonDefault;
        private const AppManager.RegionId kCheckedRegion = AppManager.RegionId.kRegion_NavButtonChecked;

        /// <summary>
        /// When true, every image choice in this class uses the mNewData variants instead of the
        /// base-class images; a left click clears it.
        /// </summary>
        private bool mbNewDatafound;
        private Image mNewDataDefaultImage;
        private Image mNewDataHighlightedImage;
        private Image mNewDataCheckedImage;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Write-only; setting it redraws at once through HandleEnableChanged, so the new-data look
        /// changes without waiting for a mouse event.
        /// </summary>
        public bool NewDatafound
        {
            set 
            {
                mbNewDatafound = value;
                HandleEnableChanged();
            }
        }

        public NavButtonControl()
        {
            mDefaultImage = Resources.launcher_leftpanel_btn_section;
            mHighlightedImage = Resources.launcher_leftpanel_btn_section_over;
            mCheckedImage = Resources.launcher_leftpanel_btn_section_outline;
            // The pressed image starts as the checked outline; OnMouseDown swaps in the new-data
            // version when the flag is set.
            mPressedImage = mCheckedImage;
            mNewDataDefaultImage = Resources.launcher_leftpanel_btn_section_new;
            mNewDataHighlightedImage = Resources.launcher_leftpanel_btn_section_new_over;
            mNewDataCheckedImage = Resources.launcher_leftpanel_btn_section_new_outline;

            mEnabledTextColor = Color.FromArgb(0, 34, 102);
            mDisabledTextColor = Color.FromArgb(122, 150, 168);

            // Every Checked write re-runs HandleEnableChanged, including the false sent when a
            // sibling is checked, so region and image follow the state.
            CheckedChanged += new EventHandler(OnCheckedChanged);
        }

        /// <summary>
        /// Replaces the base logic without calling it, so while disabled the image and region stay
        /// as they were and only the text color changes. Example: enabled, checked and new data
        /// found gives kCheckedRegion and mNewDataCheckedImage.
        /// </summary>
        protected override void HandleEnableChanged()
        {
            if (Enabled)
            {
                if (Checked)
                {
                    Utils.SetRegion(this, kCheckedRegion);
                    Image = mbNewDatafound ? mNewDataCheckedImage : mCheckedImage;
                }
                else
                {
                    Utils.SetRegion(this, kDefaultRegion);
                    Image = mbNewDatafound ? mNewDataDefaultImage : mDefaultImage;
                }
            }

            if (Enabled)
            {
                if (mEnabledTextColor != Color.Empty)
                {
                    ForeColor = mEnabledTextColor;
                }
            }
            else
            {
                if (mDisabledTextColor != Color.Empty)
                {
                    ForeColor = mDisabledTextColor;
                }
            }
        }

        /// <summary>
        /// Highlights only enabled, unchecked buttons, so a checked button keeps its outline; the
        /// base handler is not called.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            if (Enabled && !Checked)
            {
                Image = mbNewDatafound ? mNewDataHighlightedImage : mHighlightedImage;
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            HandleEnableChanged();
        }

        /// <summary>
        /// Picks the pressed image before the base handler, which shows mPressedImage on an enabled
        /// left press.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (Enabled && (e.Button == MouseButtons.Left))
            {
                mPressedImage = mbNewDatafound ? mNewDataCheckedImage : mCheckedImage;
            }

            base.OnMouseDown(e);
        }

        /// <summary>
        /// Restores by checked state instead of calling the base, which would reset to
        /// mDefaultImage and make a checked button look unchecked.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (Enabled && (e.Button == MouseButtons.Left))
            {
				if (Checked)
				{
					Utils.SetRegion(this, kCheckedRegion);
					Image = mbNewDatafound ? mNewDataCheckedImage : mCheckedImage;
				}
				else
				{
					Utils.SetRegion(this, kDefaultRegion);
					Image = mbNewDatafound ? mNewDataDefaultImage : mDefaultImage;
				}
            }
        }

        /// <summary>
        /// Trace: Checked = true raises CheckedChanged and redraws with mNewDataCheckedImage if the
        /// flag was set, then unchecks sibling NavButtonControls. NewDatafound = false then redraws
        /// once more with mCheckedImage. The base call raises Click under the same left-button
        /// test.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            if (Enabled && (e is MouseEventArgs) && ((e as MouseEventArgs).Button == MouseButtons.Left))
            {
                Checked = true;
                NewDatafound = false;
            }

            base.OnClick(e);
        }

        protected void OnCheckedChanged(object sender, EventArgs e)
        {
            HandleEnableChanged();
        }

        /// <summary>
        /// Disposes the designer container only on explicit disposal, then always chains to the
        /// base.
        /// </summary>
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

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // NavButtonControl
            // 
            this.ResumeLayout(false);
        }
        #endregion

    }

}
