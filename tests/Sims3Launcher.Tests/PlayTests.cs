/*
 * Drives play, login, content-patch, help and registry behaviour through the shared Launcher
 * fixture, so each test starts from the form and BusinessLogic.Instance state that earlier tests
 * left. Dialogs are answered by the delegate in mLauncher.Answer. Outcomes that arrive later are
 * awaited with mLauncher.WaitFor rather than checked at once.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Sims3Launcher.Localization;
using Sims3Launcher.UI;
using Sims3Launcher.UI.Controls;
using Xunit;

namespace Sims3Launcher.Tests
{
    /// <summary>
    /// Classes in one xUnit collection run one after another, not in parallel, which these tests
    /// need because they share one form and the BusinessLogic singletons.
    /// </summary>
    [Collection("Launcher")]
    public class PlayTests
    {
        private readonly Launcher mLauncher;

        public PlayTests(Launcher launcher)
        {
            mLauncher = launcher;
        }

        [Fact]
        public void PlayHidesTheWindowUntilTheGameEnds()
        {
            TSLPlayButtonControl play = Launcher.Field<TSLPlayButtonControl>(mLauncher.Form, "mPlayButton");
            mLauncher.Run(() => Launcher.Call(mLauncher.Form, "OnPlayClick", play, EventArgs.Empty));

            // Both conditions must hold together, and the second wait only starts after the first
            // succeeds, so the window has to hide before it comes back.
            mLauncher.WaitFor(() => !mLauncher.Form.Visible && !play.Enabled, "the window to hide");
            mLauncher.WaitFor(() => mLauncher.Form.Visible && play.Enabled, "the window to come back");
            Assert.False(BusinessLogic.Instance.GameController.IsGameRunning);
        }

        [Fact]
        public void LoginAsksAgainAfterARefusalAndCancelLeavesTheUserOut()
        {
            BusinessLogic.Instance.Online.Logout();
            // The first LoginDialog gets this empty password, which is expected to be refused; the
            // handler then switches to "secret", so the second dialog succeeds.
            string password = "";
            mLauncher.Answer = dialog =>
            {
                if (!(dialog is LoginDialog))
                {
                    return DialogResult.OK;
                }
                Launcher.Field<TextBox>(dialog, "txtUsername").Text = "sim";
                Launcher.Field<TextBox>(dialog, "txtPassword").Text = password;
                password = "secret";
                return DialogResult.OK;
            };
            Assert.True(mLauncher.Run(() => Sims3LauncherForm.PromptForCredentials("")));
            Assert.True(mLauncher.Shown(Strings.ErrorMessages_InvalidAccount));
            Assert.False(String.IsNullOrEmpty(BusinessLogic.Instance.Interprocess.AuthToken));

            BusinessLogic.Instance.Online.Logout();
            // Cancelling every dialog, the login included, must make the prompt return false and
            // leave no token.
            mLauncher.Answer = dialog => DialogResult.Cancel;
            Assert.False(mLauncher.Run(() => Sims3LauncherForm.PromptForCredentials("sim")));
            Assert.True(String.IsNullOrEmpty(BusinessLogic.Instance.Interprocess.AuthToken));
            // Restores the plain answer, since later tests share this fixture.
            mLauncher.Answer = dialog => DialogResult.OK;
        }

        [Fact]
        public void AContentPatchFromTheGameIsOfferedAndApplied()
        {
            // Only the event line is written here; nothing in the test calls the launcher, so
            // picking up the file is left to the launcher itself.
            File.WriteAllText(Path.Combine(mLauncher.UserData, "GameEvents.txt"), "ContentPatchAvailable\n");
            mLauncher.Answer = dialog =>
            {
                if (dialog is ContentPatchDialog)
                {
                    Launcher.Call(dialog, "btnPatchNow_Click", dialog, EventArgs.Empty);
                }
                return DialogResult.OK;
            };

            mLauncher.WaitFor(() => mLauncher.Shown(Strings.kContentPatchComplete_Body), "the content patch message");
        }

        [Fact]
        public void HelpAndShowFileHandTheirTargetsToTheShell()
        {
            // Quoted program path followed by "%1", the placeholder the shell replaces with the
            // target.
            string command = "\"" + Path.Combine(Launcher.Repo, "stubs", "Shell", "browser") + "\" \"%1\"";
            Registry.ClassesRoot.CreateSubKey(@"http\shell\open\command").SetValue("", command);

            Sims3Launcher.UI.HelpProvider.ShowHelp(S3L_PanelType.S3L_PT_Downloads);
            Assert.True(Utility.ShowFile(Path.Combine(mLauncher.UserData, "Installed", "Town.Sims3Pack")));

            mLauncher.WaitFor(() => File.Exists(mLauncher.ShellLog) && File.ReadAllText(mLauncher.ShellLog).Contains("browser: file:///help/downloads.html")
                && File.ReadAllText(mLauncher.ShellLog).Contains("file Town.Sims3Pack"), "the shell stand-ins", false);
        }

        [Fact]
        public void UpdateRegistryRegistersTheFileTypeAndTheLinkHandler()
        {
            Assert.Equal("Sims3Pack", Registry.ClassesRoot.OpenSubKey(".Sims3Pack").GetValue(""));
            Assert.Contains("-file:", (string)Registry.ClassesRoot.OpenSubKey(@"Sims3Pack\shell\open\command").GetValue(""));
            // Nothing in this test writes these keys, so it checks what registration already put
            // there; an empty "URL Protocol" value is what marks sims3 as a link scheme.
            Assert.Equal("", Registry.ClassesRoot.OpenSubKey("sims3").GetValue("URL Protocol"));
        }
    }
}
