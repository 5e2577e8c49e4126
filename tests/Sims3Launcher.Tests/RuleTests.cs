/*
 * Checks launcher rules that need no shared form: how sizes are worded, which downloads each tab's
 * filter admits, how the launcher command queue and its named mutex behave, and that an unknown
 * locale is refused.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using Sims3Launcher.Localization;
using Xunit;

namespace Sims3Launcher.Tests
{
    public class RuleTests
    {
        [Fact]
        public void SizesUseBinaryUnitsAndWholeKilobytes()
        {
            // Sizes are whole kilobytes rounded down: 1023 bytes gives 0 and 2047 gives 1, not 2.
            Assert.Equal("0 " + Strings.kFileSizeUnit_Kilobyte, LocaleUtils.GenerateSizeString(1023));
            Assert.Equal("1 " + Strings.kFileSizeUnit_Kilobyte, LocaleUtils.GenerateSizeString(2047));
            // 3 * 512 * 1024 = 1,572,864 bytes, which is 1.5 times 1024 * 1024, shown in the
            // current culture's fixed-point format.
            Assert.Equal(1.5f.ToString("F") + " " + Strings.kFileSizeUnit_Megabyte, LocaleUtils.GenerateSizeString(3 * 512 * 1024));
            // The 2L keeps the product a long: 2 * 1024^3 = 2,147,483,648 is one more than
            // int.MaxValue.
            Assert.Equal(2f.ToString("F") + " " + Strings.kFileSizeUnit_Gigabyte, LocaleUtils.GenerateSizeString(2L * 1024 * 1024 * 1024));
        }

        [Fact]
        public void EachTabShowsItsOwnTypes()
        {
            DownloadItem human = Launcher.Download(S3L_ContentType.S3L_CCT_CASPart, 0, 0);
            // Differs from human only in the last argument; the Sim tab admits it, and coat, only
            // when the second DoesFilterMatch argument is true.
            DownloadItem pet = Launcher.Download(S3L_ContentType.S3L_CCT_CASPart, 0, 0x0200);
            DownloadItem coat = Launcher.Download(S3L_ContentType.S3L_CCT_CoatSet, 0, 0);
            DownloadItem world = Launcher.Download(S3L_ContentType.S3L_CCT_World, 0, 0);
            DownloadItem horse = Launcher.Download(S3L_ContentType.S3L_CCT_Preset, (uint)S3L_ContentSubType.S3L_Pet_HorsePreset, 0);
            DownloadItem outfit = Launcher.Download(S3L_ContentType.S3L_CCT_Preset, (uint)S3L_ContentSubType.S3L_Color_OutfitPreset, 0);
            DownloadItem shot = Launcher.Download(S3L_ContentType.S3L_CCT_Screenshot, 0, 0);

            // The Unknown filter admits a screenshot.
            Assert.True(Utility.DoesFilterMatch(S3L_ContentType.S3L_CCT_Unknown, false, shot));
            Assert.True(Utility.DoesFilterMatch(S3L_ContentType.S3L_CCT_Sim, false, human));
            Assert.False(Utility.DoesFilterMatch(S3L_ContentType.S3L_CCT_Sim, false, pet));
            Assert.True(Utility.DoesFilterMatch(S3L_ContentType.S3L_CCT_Sim, true, pet));
            Assert.True(Utility.DoesFilterMatch(S3L_ContentType.S3L_CCT_Sim, true, coat));
            Assert.False(Utility.DoesFilterMatch(S3L_ContentType.S3L_CCT_Sim, false, coat));
            Assert.True(Utility.DoesFilterMatch(S3L_ContentType.S3L_CCT_Lot, false, world));
            // Presets are sorted by subtype: the horse preset lands under Object, the outfit
            // preset under Pattern.
            Assert.True(Utility.DoesFilterMatch(S3L_ContentType.S3L_CCT_Object, false, horse));
            Assert.True(Utility.DoesFilterMatch(S3L_ContentType.S3L_CCT_Pattern, false, outfit));
            Assert.False(Utility.DoesFilterMatch(S3L_ContentType.S3L_CCT_Object, false, outfit));
            Assert.True(Utility.DoesFilterMatch(S3L_ContentType.S3L_CCT_Screenshot, false, shot));
            Assert.False(Utility.DoesFilterMatch(S3L_ContentType.S3L_CCT_Video, false, shot));
        }

        [Fact]
        public void LauncherCommandsAreReadOnceEachAndMissingFilesAreNotSent()
        {
            // GetTempFileName creates a real empty file, so requests for it pass the existence
            // check that the .missing path fails.
            string file = Path.GetTempFileName();
            File.Delete(Utility.LauncherCommandFile);
            Utility.SendInstallRequest(file);
            Utility.SendInstallRequest(file + ".missing");
            Utility.SendDownloadRequest("sims3://download/A");
            // A repeat of a path already queued is dropped, so the expected list holds file once,
            // in send order.
            Utility.SendInstallRequest(file);

            Assert.Equal(new List<string> { file, "sims3://download/A" }, Utility.ReceiveLauncherCommands());
            // Receiving also empties the queue.
            Assert.False(Utility.HasLauncherCommands);

            // A thread that ends while holding the commands' lock leaves it abandoned: the next
            // reader takes it over and lets it go, so a later sender still gets through.
            string lockName = (string)typeof(Utility).GetField("kCmdFileMutexGUID", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            // The thread takes the named mutex and ends without releasing it, which .NET reports
            // to the next waiter as an abandoned mutex.
            Thread holder = new Thread(() => new Mutex(false, lockName).WaitOne());
            holder.Start();
            holder.Join();
            Assert.Null(Utility.ReceiveLauncherCommands());
            Thread sender = new Thread(() => Utility.SendInstallRequest(file));
            // A background thread cannot keep the test process alive if the sender never gets the
            // lock; the 15-second Join bounds the wait.
            sender.IsBackground = true;
            sender.Start();
            Assert.True(sender.Join(15000), "the sender waited for the lock");
            Assert.Equal(new List<string> { file }, Utility.ReceiveLauncherCommands());
            File.Delete(file);
        }

        [Fact]
        public void AnUnknownLocaleIsRefusedAndKeepsTheCurrentOne()
        {
            string current = Locale.Instance.LocaleName;
            // The setter must throw for a name it does not know and leave LocaleName as it was.
            Assert.ThrowsAny<ArgumentException>(() => Locale.Instance.LocaleName = "xx-YY");
            Assert.Equal(current, Locale.Instance.LocaleName);
        }

    }
}
