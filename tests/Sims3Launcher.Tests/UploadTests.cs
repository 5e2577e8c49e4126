/*
 * Checks uploading a screenshot from the Uploads panel: the description dialog names and describes
 * it, and the upload fails without a login and succeeds after one. The constructor runs before
 * each test, switching to the Uploads panel and waiting until the row named Shot is listed.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Sims3Launcher.Localization;
using Sims3Launcher.UI;
using Sims3Launcher.UI.Controls;
using Xunit;

namespace Sims3Launcher.Tests
{
    [Collection("Launcher")]
    public class UploadTests
    {
        private readonly Launcher mLauncher;
        private readonly UploadPanelView mPanel;

        public UploadTests(Launcher launcher)
        {
            mLauncher = launcher;
            mPanel = Launcher.Field<UploadPanelView>(launcher.Form, "mUploadPanelView");
            launcher.Run(() => launcher.Form.OnPanelDisplay(S3L_PanelType.S3L_PT_Uploads));
            launcher.WaitFor(() => launcher.Item<MediaItem>(mPanel, "Shot") != null, "the screenshot");
        }

        [Fact]
        public void UploadTakesANameAndDescriptionAndNeedsALogin()
        {
            BusinessLogic.Instance.Online.Logout();
            DialogResult login = DialogResult.Cancel;
            mLauncher.Answer = dialog =>
            {
                if (dialog is MediaDescriptionDialog)
                {
                    TSLTextBoxControl name = Launcher.Field<TSLTextBoxControl>(dialog, "txtName");
                    // Typing '?' into the name box must be marked handled, that is rejected, and
                    // the user told why.
                    KeyPressEventArgs refused = new KeyPressEventArgs('?');
                    Launcher.Call(name, "OnKeyPress", refused);
                    Assert.True(refused.Handled);
                    name.Text = "Beach";
                    Launcher.Field<TSLTextBoxControl>(dialog, "txtDescription").Text = "Sunset";
                }
                else if (dialog is LoginDialog)
                {
                    Launcher.Field<TextBox>(dialog, "txtUsername").Text = "sim";
                    Launcher.Field<TextBox>(dialog, "txtPassword").Text = "secret";
                    // login is captured by the closure, so setting it below changes the answer for
                    // later LoginDialogs.
                    return login;
                }
                return DialogResult.OK;
            };

            mLauncher.CheckAndClick(mPanel, mLauncher.Item<MediaItem>(mPanel, "Shot"), "mBtnUploadSelected_Click");
            Assert.True(mLauncher.Shown(Strings.kError_InvalidNameChar));
            // With the login cancelled, the row, now named Beach, gets an error status instead of
            // being uploaded.
            mLauncher.WaitFor(() => !String.IsNullOrEmpty(mLauncher.Item<MediaItem>(mPanel, "Beach").StatusText), "the not-logged-in error");
            Assert.False(mLauncher.Item<MediaItem>(mPanel, "Beach").IsUploaded);

            login = DialogResult.OK;
            mLauncher.CheckAndClick(mPanel, mLauncher.Item<MediaItem>(mPanel, "Beach"), "mBtnUploadSelected_Click");
            mLauncher.WaitFor(() => mLauncher.Item<MediaItem>(mPanel, "Beach").IsUploaded, "the uploaded row");
            string held = null;
            // The description typed into the dialog must reach the matching media item in
            // BusinessLogic.Instance.Media.
            foreach (BusinessLogic.S3L_MediaItem media in BusinessLogic.Instance.Media)
            {
                held = (media.ContentName == "Beach") ? media.Description : held;
            }
            Assert.Equal("Sunset", held);
            Assert.False(String.IsNullOrEmpty(BusinessLogic.Instance.Interprocess.AuthToken));
            // Restores the plain answer for later tests.
            mLauncher.Answer = dialog => DialogResult.OK;
        }
    }
}
