/*
 * Verb button skin that applies kRegion_ButtonVerb and all four state images. Its enabled and
 * disabled text colours differ from the single pair shared by the select, DRM and login skins.
 */
using System.Drawing;
using System.Windows.Forms;
using r = Sims3Launcher.Properties.Resources;

namespace Sims3Launcher.UI.Controls
{
    public class TSLVerbButtonControl : TSLBaseButtonControl
    {
        #region Constructors

        public TSLVerbButtonControl()
        {
            Utils.SetRegion(this, AppManager.RegionId.kRegion_ButtonVerb);

            mDefaultImage = r.launcher_content_btn_verb;
            mDisabledImage = r.launcher_content_btn_verb_disable;
            mPressedImage = r.launcher_content_btn_verb_down;
            mHighlightedImage = r.launcher_content_btn_verb_over;

            mEnabledTextColor = Color.FromArgb(31, 38, 51);
            mDisabledTextColor = Color.FromArgb(121, 147, 160);
        }

        #endregion
    }
}
