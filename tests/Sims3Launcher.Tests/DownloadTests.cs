/*
 * Drives the Downloads panel of the one running launcher that the "Launcher" collection shares:
 * each test first shows the panel, then checks rows through the panel's own click handlers called
 * by reflection, and polls on the UI thread until rows appear, change state or go away. Requests
 * come in through the command file and sims3 links, and the fixture's timer answers the
 * confirmations. Other tests build bare list and scrollbar controls on the UI thread to check
 * scrolling, and count handlers after the panel is shown again.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Sims3Launcher.Localization;
using Sims3Launcher.UI;
using Sims3Launcher.UI.Controls;
using Xunit;

namespace Sims3Launcher.Tests
{
    /// <summary>
    /// The fixture and its files are shared with the other classes of the collection, so rows and
    /// installs made by one test can still be there in the next.
    /// </summary>
    [Collection("Launcher")]
    public class DownloadTests
    {
        private readonly Launcher mLauncher;
        private readonly DownloadPanelView mPanel;

        /// <summary>
        /// xUnit passes in the collection's Launcher; showing the panel here means every test
        /// starts on the Downloads panel.
        /// </summary>
        public DownloadTests(Launcher launcher)
        {
            mLauncher = launcher;
            mPanel = Launcher.Field<DownloadPanelView>(launcher.Form, "mDownloadPanelView");
            launcher.Run(() => launcher.Form.OnPanelDisplay(S3L_PanelType.S3L_PT_Downloads));
        }

        [Fact]
        public void FilesAndLinksBecomeDownloadsThatInstallAndDelete()
        {
            // The -file: argument of the start arrives through the command file.
            mLauncher.WaitFor(() => mLauncher.Item<DownloadItem>(mPanel, "Start") != null, "the -file: package");

            // One link names the Dress package the fixture placed in Exchange, and the other names
            // nothing, which must end as a failed row that has a status text.
            Utility.SendDownloadRequest("sims3://download/Dress");
            Utility.SendDownloadRequest("sims3://download/Nothing");
            // Waits for the Success state and not just the row, because the delete further down
            // needs a finished download.
            mLauncher.WaitFor(() => mLauncher.Item<DownloadItem>(mPanel, "Dress") != null &&
                mLauncher.Item<DownloadItem>(mPanel, "Dress").XferState == S3L_DLItemXferState.S3L_DLXS_Success, "the linked package");
            mLauncher.WaitFor(() => mLauncher.Item<DownloadItem>(mPanel, "Nothing") != null, "the link to nothing");
            DownloadItem nothing = mLauncher.Item<DownloadItem>(mPanel, "Nothing");
            Assert.Equal(S3L_DLItemXferState.S3L_DLXS_Failure, nothing.XferState);
            Assert.False(String.IsNullOrEmpty(nothing.StatusText));

            // The installed state is polled after the click, since the install can finish after
            // the handler returns.
            mLauncher.CheckAndClick(mPanel, mLauncher.Item<DownloadItem>(mPanel, "Start"), "mBtnInstall_Click");
            mLauncher.WaitFor(() => mLauncher.Item<DownloadItem>(mPanel, "Start").IsInstalled, "the installed row");
            Assert.True(File.Exists(Path.Combine(mLauncher.UserData, "Installed", "Start.Sims3Pack")));
            // If Find by the download's key returns null, the test falls back to looking the entry
            // up in the install list by its name.
            Assert.NotNull(InstallList.Instance.Find(mLauncher.Item<DownloadItem>(mPanel, "Start").Key) ?? InstallListItem("Start"));

            // Clears every check first, so that only Dress is checked when delete runs and Start
            // is left in place, as the last assert requires.
            mLauncher.Run(() => Launcher.Call(mPanel, "mSelectNoneBtn_Click", mPanel, EventArgs.Empty));
            mLauncher.CheckAndClick(mPanel, mLauncher.Item<DownloadItem>(mPanel, "Dress"), "mDeleteBtn_Click");
            // The fixture's timer answered the prompt with OK and recorded its text, which is why
            // the delete goes ahead.
            Assert.True(mLauncher.Shown(Strings.kPrompt_ConfirmDelete));
            mLauncher.WaitFor(() => mLauncher.Item<DownloadItem>(mPanel, "Dress") == null, "the deleted row");
            Assert.False(File.Exists(Path.Combine(mLauncher.UserData, "Downloads", "Dress.Sims3Pack")));
            Assert.NotNull(mLauncher.Item<DownloadItem>(mPanel, "Start"));
        }

        [Fact]
        public void PackageFilesWaitForAQuietGapOfMoreThanFiveSeconds()
        {
            string path = Launcher.Package(mLauncher.Root, "Batched", "Pattern");
            Utility.SendInstallRequest(path);
            // Polled off the UI thread: the command file is gone once the launcher has read it, so
            // the five-second gap is timed from that moment.
            mLauncher.WaitFor(() => !Utility.HasLauncherCommands, "the command file to be read", false);
            DateTime read = DateTime.Now;

            mLauncher.WaitFor(() => mLauncher.Item<DownloadItem>(mPanel, "Batched") != null, "the batched package");
            // The row must not appear within five seconds of the read, so the launcher is shown to
            // wait before it picks up the package.
            Assert.True(DateTime.Now - read > TimeSpan.FromSeconds(5));
        }

        [Fact]
        public void TheLastRowStaysInViewAfterARemoveAtTheBottom()
        {
            // A separate list with its own scrollbar, so the panel's real rows cannot affect
            // positions or keys.
            TSLFlowLayoutPanel view = mLauncher.Run(() => new TSLFlowLayoutPanel());
            DownloadFlowLayoutControl rows = mLauncher.Run(() => new DownloadFlowLayoutControl(view, new CustomScrollbar()));
            for (uint key = 1; key <= 6; ++key)
            {
                // Six object items with keys 90001 to 90006.
                DownloadItem item = Launcher.Download(S3L_ContentType.S3L_CCT_Object, 0, 0, 90000 + key);
                mLauncher.Run(() => rows.AddItem(item, false));
            }
            // A scroll value of 6 * 67 = 402 puts the view at the end of the six rows before the
            // remove.
            mLauncher.Run(() => rows.ScrollValue = 6 * 67);

            mLauncher.Run(() => rows.RemoveItem(90003));

            // With 90003 removed, five items remain, and the control at index 3 must show 90006,
            // the last key, so the bottom row is still in view.
            Assert.Equal(90006u, mLauncher.Run(() => ((BaseGenericControl)view.Controls[3]).Item.Key));
        }

        [Fact]
        public void ShowingThePanelAgainKeepsOneSelectionHandlerAnItem()
        {
            mLauncher.WaitFor(() => mLauncher.Item<DownloadItem>(mPanel, "Start") != null, "the -file: package");
            // Goes to Welcome and back twice; each showing of the panel must leave the Start item
            // with exactly one selection handler that points to the panel.
            for (int i = 0; i < 2; ++i)
            {
                mLauncher.Run(() => mLauncher.Form.OnPanelDisplay(S3L_PanelType.S3L_PT_Welcome));
                mLauncher.Run(() => mLauncher.Form.OnPanelDisplay(S3L_PanelType.S3L_PT_Downloads));
            }

            // Reads the private delegate field by reflection and counts only the entries whose
            // target is this panel, so handlers from other subscribers do not change the count.
            Delegate listeners = (Delegate)typeof(ContentItemBase).GetField("updateListeners_SelectedChange",
                BindingFlags.Instance | BindingFlags.NonPublic).GetValue(mLauncher.Item<DownloadItem>(mPanel, "Start"));
            Assert.Equal(1, listeners.GetInvocationList().Count(d => d.Target == mPanel));
        }

        [Fact]
        public void AHeldArrowScrollsOnTheUiThreadAndAWheelWithNothingToScrollIsIgnored()
        {
            Form window = null;
            CustomScrollbar bar = null;
            int steps = 0;
            bool offUiThread = false;
            // Near the bottom of the 300-pixel bar, the point the press uses for the down arrow.
            Point arrow = new Point(5, 295);
            mLauncher.Run(() =>
            {
                window = new Form();
                bar = new CustomScrollbar();
                bar.Height = 300;
                bar.Maximum = 1000;
                // With a range of 1000 and a page of 268 there is room for many steps, so the held
                // arrow is not stopped at once by the limit.
                bar.LargeChange = 268;
                bar.Scroll += (s, e) =>
                {
                    ++steps;
                    // InvokeRequired is true only when Scroll was raised off the thread that
                    // created the bar, and the flag keeps any such step.
                    offUiThread |= bar.InvokeRequired;
                };
                window.Controls.Add(bar);
                window.Show();
                Cursor.Position = bar.PointToScreen(arrow);
                Launcher.Call(bar, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, arrow.X, arrow.Y, 0));
            });
            // Holding the arrow for 600 ms must give more than two steps, which shows that the
            // press repeats.
            Thread.Sleep(600);
            mLauncher.Run(() => Launcher.Call(bar, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, arrow.X, arrow.Y, 0)));
            Assert.True(steps > 2, "the arrow repeated " + steps + " times");
            Assert.False(offUiThread);

            // A range that is exactly one page scrolls nothing, though the thumb has room to move.
            mLauncher.Run(() =>
            {
                // The range 67 to 335 is 268 wide, equal to LargeChange, so a wheel step of -120
                // must leave Value at 67.
                bar.Minimum = 67;
                bar.Maximum = 335;
                bar.Value = 67;
                bar.CustomScrollbar_MouseWheel(bar, new MouseEventArgs(MouseButtons.None, 0, 0, 0, -120));
                window.Dispose();
            });
            Assert.Equal(67, bar.Value);
        }

        /// <summary>
        /// The install list is only read inside ListOperation, so the lambda captures the first
        /// entry with that name, or null when there is none.
        /// </summary>
        private InstalledItem InstallListItem(string name)
        {
            InstalledItem found = null;
            InstallList.Instance.ListOperation(roc => found = roc.FirstOrDefault(i => i.ContentName == name));
            return found;
        }
    }
}
