/*
 * Checks start-up behaviour on the shared form: that one panel shows at a time with its nav button
 * checked, that the list and patch loaders can start on an already named thread, and that launcher
 * settings are readable.
 */
using System;
using System.ComponentModel;
using System.Threading;
using Sims3Launcher.UI;
using Sims3Launcher.UI.Controls;
using Xunit;

namespace Sims3Launcher.Tests
{
    [Collection("Launcher")]
    public class StartTests
    {
        private readonly Launcher mLauncher;

        public StartTests(Launcher launcher)
        {
            mLauncher = launcher;
        }

        [Fact]
        public void TheWindowShowsOnePanelAtATime()
        {
            Sims3LauncherForm form = mLauncher.Form;
            mLauncher.Run(() => form.OnPanelDisplay(S3L_PanelType.S3L_PT_Welcome));
            // Reads of control state also go through mLauncher.Run, like the panel switches.
            Assert.True(mLauncher.Run(() => Launcher.Field<NavButtonControl>(form, "mWelcomeButton").Checked));
            Assert.False(mLauncher.Run(() => Launcher.Field<DownloadPanelView>(form, "mDownloadPanelView").Visible));

            mLauncher.Run(() => form.OnPanelDisplay(S3L_PanelType.S3L_PT_Downloads));
            Assert.True(mLauncher.Run(() => Launcher.Field<DownloadPanelView>(form, "mDownloadPanelView").Visible));
            Assert.False(mLauncher.Run(() => Launcher.Field<UploadPanelView>(form, "mUploadPanelView").Visible));

            // Media items live in the Uploads panel.
            mLauncher.Run(() => form.OnPanelDisplay(S3L_PanelType.S3L_PT_Media));
            Assert.True(mLauncher.Run(() => Launcher.Field<UploadPanelView>(form, "mUploadPanelView").Visible));
            Assert.False(mLauncher.Run(() => Launcher.Field<DownloadPanelView>(form, "mDownloadPanelView").Visible));
            // For Media it is the Uploads nav button that is checked.
            Assert.True(mLauncher.Run(() => Launcher.Field<NavButtonControl>(form, "mUploadsButton").Checked));
        }

        [Fact]
        public void ListsAndPatchesLoadAgainOnAThreadThatIsAlreadyNamed()
        {
            // An exception on a plain Thread would not reach xUnit and would end the process, so
            // it is caught and asserted after Join.
            Exception failure = null;
            Thread pooled = new Thread(() =>
            {
                try
                {
                    foreach (object loader in new object[] { DownloadList.Instance, InstallList.Instance, BusinessLogic.Instance.PatchManager })
                    {
                        // Cancelled before it starts, so a list stops at its first item.
                        BackgroundWorker worker = new BackgroundWorker();
                        // CancelAsync throws unless cancellation support is switched on first.
                        worker.WorkerSupportsCancellation = true;
                        worker.CancelAsync();
                        Launcher.Call(loader, "OnLoadStart", worker, new DoWorkEventArgs(null));
                    }
                }
                catch (Exception e)
                {
                    failure = e;
                }
            });
            // A thread's Name can be set only once, so a loader that tried to name this thread
            // again would throw and fail the test.
            pooled.Name = "an earlier load";
            pooled.Start();
            pooled.Join();

            Assert.Null(failure);
        }

        [Fact]
        public void TheEngineReadsTheLaunchersSettings()
        {
            // GetEntry takes section, key and default; Logging is expected to read "0", while a
            // missing key returns the default as given.
            Assert.Equal("0", Config.GetEntry("Sims3Launcher", "Logging", "x"));
            Assert.Equal("none", Config.GetEntry("Sims3Launcher", "NoSuchKey", "none"));
        }
    }
}
