/*
 * Adds a checked state to the image button; setting Checked to true clears it on sibling
 * NavButtonControl instances under the same parent.
 */
using System;
using System.Windows.Forms;
using Sims3Launcher.Properties;

namespace Sims3Launcher.UI.Controls
{
    public abstract class TSLBaseRadioButtonControl : TSLBaseButtonControl
    {
        #region Protected Member Fields
        protected bool mbChecked;
        /// <summary>
        /// Image shown while the button is checked and enabled.
        /// </summary>
        protected System.Drawing.Image mCheckedImage;
        #endregion

        #region Events

        public event EventHandler CheckedChanged;

        #endregion

        #region Properties
        public bool Checked
        {
            get { return mbChecked; }
            set 
            {
                // Writes are ignored while disabled; while enabled, CheckedChanged fires on every
                // write, even if the value is unchanged.
                if (Enabled)
                {
                    mbChecked = value;
                    if (CheckedChanged != null)
                        CheckedChanged(this, new EventArgs());

                    if (value == true)
                    {
                        Control parent = Parent;
                        if (parent != null)
                        {
                            foreach (Control c in parent.Controls)
                            {
                                // Only NavButtonControl siblings are cleared, and a disabled one
                                // keeps its state because its own setter ignores the write.
                                if ((c != null) && (c is NavButtonControl) && (c != this))
                                {
                                    (c as NavButtonControl).Checked = false;
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Does not call the base, so text colors and the disabled image are not applied at this
        /// level; while disabled nothing changes.
        /// </summary>
        protected override void HandleEnableChanged()
        {
            if (Enabled)
            {
                if (Checked)
                {
                    Image = mCheckedImage;
                }
                else
                {
                    Image = base.mDefaultImage;
                }
            }
        }
        #endregion
    }

}
