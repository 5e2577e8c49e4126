/*
 * Login button skin that sets all four state images and both text colours. Unlike the other button
 * skins here, it makes no Utils.SetRegion call, so it sets no region of its own.
 */
using System.Drawing;
using System.Windows.Forms;
using r = Sims3Launcher.Properties.Resources;

namespace Sims3Launcher.UI.Controls
{
    public class TSLLoginButtonControl : TSLBaseButtonControl
    {
        #region Constructors

        public TSLLoginButtonControl()        
        {
            mDefaultImage = r.launcher_content_btn_login;
            mPressedImage = r.launcher_content_btn_login_down;
            mHighlightedImage = r.launcher_content_btn_login_over;
            mDisabledImage = r.launcher_content_btn_login_disable;

            mEnabledTextColor = Color.FromArgb(0, 34, 102);
            mDisabledTextColor = Color.FromArgb(122, 150, 168);
        }

        #endregion
    }
}
