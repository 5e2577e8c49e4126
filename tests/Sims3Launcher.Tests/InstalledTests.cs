/*
 * Checks the Installed panel of the shared launcher: the constructor shows the panel and waits for
 * the content the fixture installed, and the tests then click handlers by reflection and check the
 * rows, the files in the Installed folder and InstallList. Uninstalling is checked with the prompt
 * answered and again while the game runs. Other tests cover changing the list while it is being
 * read and keeping a row's image the same when it is painted again.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Sims3Launcher.Localization;
using Sims3Launcher.UI;
using Sims3Launcher.UI.Controls;
using Xunit;

namespace Sims3Launcher.Tests
{
    /// <summary>
    /// Shares the fixture with DownloadTests, so the installed files and rows it changes stay
    /// changed for later tests.
    /// </summary>
    [Collection("Launcher")]
    public class InstalledTests
    {
        private readonly Launcher mLauncher;
        private readonly ContentPanelView mPanel;

        public InstalledTests(Launcher launcher)
        {
            mLauncher = launcher;
            mPanel = Launcher.Field<ContentPanelView>(launcher.Form, "mContentPanelView");
            launcher.Run(() => launcher.Form.OnPanelDisplay(S3L_PanelType.S3L_PT_Installs));
            // Town is one of the packages the fixture writes to Installed; once its row appears,
            // the panel has loaded the installed content.
            launcher.WaitFor(() => launcher.Item<InstalledItem>(mPanel, "Town") != null, "the installed content");
        }

        [Fact]
        public void UninstallAsksFirstThenRemovesTheRowAndItsFile()
        {
            mLauncher.WaitFor(() => mLauncher.Item<InstalledItem>(mPanel, "Lamp") != null, "the lamp");
            InstalledItem lamp = mLauncher.Item<InstalledItem>(mPanel, "Lamp");
            mLauncher.CheckAndClick(mPanel, lamp, "mBtnUninstall_Click");

            // The prompt is answered with OK by the fixture, so the uninstall continues.
            Assert.True(mLauncher.Shown(Strings.kPrompt_ConfirmUninstall));
            mLauncher.WaitFor(() => mLauncher.Item<InstalledItem>(mPanel, "Lamp") == null, "the uninstalled row");
            Assert.False(File.Exists(Path.Combine(mLauncher.UserData, "Installed", "Lamp.Sims3Pack")));
            // Checks that the entry is also gone from InstallList, looked up by the key of the
            // removed row.
            Assert.Null(InstallList.Instance.Find(lamp.Key));
        }

        [Fact]
        public void NothingIsUninstalledWhileTheGameRuns()
        {
            InstalledItem town = mLauncher.Item<InstalledItem>(mPanel, "Town");
            // The fixture's ini shortens the game command to sleep 2, so the game runs for about
            // two seconds.
            Assert.True(BusinessLogic.Instance.GameController.LaunchGame());
            mLauncher.CheckAndClick(mPanel, town, "mBtnUninstall_Click");

            // The error is shown in place of the uninstall confirmation.
            Assert.True(mLauncher.Shown(Strings.kError_GameIsRunning));
            // Waits for the window to be visible again with Town still listed, so the running game
            // does not carry over into the next test.
            mLauncher.WaitFor(() => mLauncher.Form.Visible && mLauncher.Item<InstalledItem>(mPanel, "Town") != null, "the game to end");
            Assert.True(File.Exists(Path.Combine(mLauncher.UserData, "Installed", "Town.Sims3Pack")));
        }

        [Fact]
        public void AListOperationReadsTheListAsItWasWhenItStarted()
        {
            // The test passes only if the foreach finishes without throwing, while Modify changes
            // the list during the enumeration.
            InstallList.Instance.ListOperation(roc =>
            {
                foreach (InstalledItem item in roc)
                {
                    // A change made meanwhile, as the engine's thread makes them, moves the item
                    // to the end of the list.
                    InstallList.Instance.Modify(item);
                }
            });
        }

        [Fact]
        public void ARowWithoutAThumbnailOfItsOwnKeepsItsImageOverPaints()
        {
            InstalledItem town = mLauncher.Item<InstalledItem>(mPanel, "Town");
            mLauncher.Run(() =>
            {
                TSLFlowLayoutPanel rows = Launcher.Field<TSLFlowLayoutPanel>(mPanel, "mContentView");
                BaseContentControl row = rows.Controls.OfType<BaseContentControl>().First(c => c.Item == town);
                PictureBox thumbnail = Launcher.Field<PictureBox>(row, "mThumbnail");
                // Repaints twice; the thumbnail must have an image, and the second paint must keep
                // the same image object and not replace or drop it.
                row.Refresh();
                Image shown = thumbnail.Image;
                row.Refresh();

                Assert.NotNull(shown);
                Assert.Same(shown, thumbnail.Image);
            });
        }
    }
}
