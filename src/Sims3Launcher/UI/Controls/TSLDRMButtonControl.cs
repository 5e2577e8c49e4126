/*
 * A TSLBaseButtonControl skin that fills the base class's four state images from the DRM button
 * resources and sets enabled and disabled text colours. The region is applied first, through
 * Utils.SetRegion with kRegion_ButtonDRM.
 */
using System.Drawing;
using System.Windows.Forms;

using r = Sims3Launcher.Properties.Resources;
using Sims3Launcher.UI.Controls;

namespace Sims3Launcher.UI.Controls
{
    public class TSLDRMButtonControl : TSLBaseButtonControl
    {
        #region Constructors

        public TSLDRMButtonControl()
        {
            Utils.SetRegion(this, AppManager.RegionId.kRegion_ButtonDRM);

            mDefaultImage = r.launcher_content_btn_drm;
            mDisabledImage = r.launcher_content_btn_drm_disable;
            mPressedImage = r.launcher_content_btn_drm_down;
            mHighlightedImage = r.launcher_content_btn_drm_over;

            mEnabledTextColor = Color.FromArgb(0, 34, 102);
            mDisabledTextColor = Color.FromArgb(122, 150, 168);
        }

        #endregion
    }
}
