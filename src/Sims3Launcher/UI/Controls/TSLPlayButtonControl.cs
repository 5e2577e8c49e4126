/*
 * Play button skin that applies the kRegion_ButtonPlay region and then the four state images,
 * using the off image as the disabled state. Text colours are left to the base class.
 */
using System.Windows.Forms;
using r = Sims3Launcher.Properties.Resources;

namespace Sims3Launcher.UI.Controls
{
    public class TSLPlayButtonControl : TSLBaseButtonControl
    {
        #region Constructors

        public TSLPlayButtonControl()
        {
            Utils.SetRegion(this, AppManager.RegionId.kRegion_ButtonPlay);

            mDefaultImage = r.launcher_leftpanel_btn_play;
            mPressedImage = r.launcher_leftpanel_btn_play_down;
            mHighlightedImage = r.launcher_leftpanel_btn_play_over;
            mDisabledImage = r.launcher_leftpanel_btn_play_off;
        }

        #endregion
    }
}
