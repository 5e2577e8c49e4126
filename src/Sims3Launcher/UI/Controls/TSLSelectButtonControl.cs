/*
 * Select button skin that applies kRegion_ButtonSelect, then fills all four state images and sets
 * enabled and disabled text colours. These colours match the DRM and login skins.
 */
using System.Drawing;
using System.Windows.Forms;
using r = Sims3Launcher.Properties.Resources;

namespace Sims3Launcher.UI.Controls
{
    public class TSLSelectButtonControl : TSLBaseButtonControl
    {
        #region Constructors

        public TSLSelectButtonControl()
        {
            Utils.SetRegion(this, AppManager.RegionId.kRegion_ButtonSelect);

            mDefaultImage = r.launcher_content_btn_select;
            mDisabledImage = r.launcher_content_btn_select_disable;
            mPressedImage = r.launcher_content_btn_select_down;
            mHighlightedImage = r.launcher_content_btn_select_over;

            mEnabledTextColor = Color.FromArgb(0, 34, 102);
            mDisabledTextColor = Color.FromArgb(122, 150, 168);
        }

        #endregion
    }
}
