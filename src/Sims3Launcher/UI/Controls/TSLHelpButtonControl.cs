/*
 * Help button skin that sets the default, pressed and highlighted images and reuses the default
 * image as the disabled one, so a disabled button looks unchanged. Text colours are left to the
 * base class.
 */
using System.Windows.Forms;
using r = Sims3Launcher.Properties.Resources;

namespace Sims3Launcher.UI.Controls
{
    public class TSLHelpButtonControl : TSLBaseButtonControl
    {
        #region Constructors
        public TSLHelpButtonControl()
        {
            Utils.SetRegion(this, AppManager.RegionId.kRegion_ButtonHelp);

            mDefaultImage = r.launcher_btn_help;
            mPressedImage = r.launcher_btn_help_down;
            mHighlightedImage = r.launcher_btn_help_over;
            mDisabledImage = mDefaultImage;
        }

        #endregion
    }
}
