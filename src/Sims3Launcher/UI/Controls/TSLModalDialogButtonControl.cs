/*
 * Modal dialog button skin that sets its region and only the default, pressed and highlighted
 * images. The disabled image and text colours stay at whatever the base class supplies.
 */
using Sims3Launcher.UI.Controls;
using System.Windows.Forms;
using r = Sims3Launcher.Properties.Resources;

namespace Sims3Launcher.UI.Controls
{
    public class TSLModalDialogButtonControl : TSLBaseButtonControl
    {
        #region Constructors

        public TSLModalDialogButtonControl()
        {
            Utils.SetRegion(this, AppManager.RegionId.kRegion_ButtonModal);

            mDefaultImage = r.launcher_modal_btn;
            mPressedImage = r.launcher_modal_btn_down;
            mHighlightedImage = r.launcher_modal_btn_over;
        }

        #endregion
    }
}
