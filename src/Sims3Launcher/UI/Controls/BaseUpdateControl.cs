/*
 * Shows one named entry beside a small check box and passes user actions upward: check changes
 * raise OnCheckedChanged with the new state, and clicks on the name label are re-raised as clicks
 * on the whole control.
 */
using System;
using System.Windows.Forms;

namespace Sims3Launcher.UI.Controls {
    public partial class BaseUpdateControl : UserControl {
        public BaseUpdateControl() {
            InitializeComponent();

            DoubleBuffered = AppManager.UseDoubleBuffering;

            AppManager.Instance.SetAmbientFont(this);
            CheckBoxUtil.SetMask(mCheckBox);
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the label exists before its text is
        /// set.
        /// </summary>
        internal BaseUpdateControl(string patchName)
            : this() {
            mPatchNameLabel.Text = patchName;
        }

        #region Events

        internal delegate void CheckedChangedHandler(object sender, bool bChecked);

        internal event CheckedChangedHandler OnCheckedChanged;
        #endregion

        #region Public Methods

        internal bool Checked {
            get { return (mCheckBox.Checked); }
        }
        #endregion

        #region Control Events

        private void mCheckBox_MouseEnter(object sender, EventArgs e) {
            SmallCheckBoxUtil.MouseEnter(sender, e);
        }

        private void mCheckBox_MouseLeave(object sender, EventArgs e) {
            SmallCheckBoxUtil.MouseLeave(sender, e);
        }

        private void mCheckBox_CheckedChanged(object sender, EventArgs e) {
            SmallCheckBoxUtil.CheckedChanged(sender, e);

            // Subscribers receive this control, not the inner check box, as sender.
            if (OnCheckedChanged != null) {
                OnCheckedChanged(this, mCheckBox.Checked);
            }
        }
        #endregion

        private void mPatchNameLabel_MouseClick(object sender, MouseEventArgs e) {
            OnMouseClick(e);
        }
    }
}
