/*
 * Exercises the patch manager: listing patches from a patches.xml manifest, writing an install
 * batch under a lock file, parsing a manifest, turning a thrown load into an error code, and the
 * refused copy-protection conversion. The manifest and the lock are removed in finally so later
 * tests in the shared collection are not blocked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Sims3Launcher.Localization;
using Sims3Launcher.UI;
using Xunit;

namespace Sims3Launcher.Tests
{
    [Collection("Launcher")]
    public class UpdatesTests
    {
        /// <summary>
        /// Placeholders: {0} is the first patch's content id, {1} its Required value and {2} its
        /// description; a second, always-required patch follows in the same target.
        /// </summary>
        private const string kManifest = "<patchTargets><patchTarget><patch PatchContentId=\"{0}\" Version=\"1.2\" Required=\"{1}\" Description=\"{2}\"/>" +
            "<patch PatchContentId=\"Second\" Version=\"1.3\" Required=\"1\" Description=\"later\"/></patchTarget></patchTargets>";
        private readonly Launcher mLauncher;

        public UpdatesTests(Launcher launcher)
        {
            mLauncher = launcher;
        }

        [Fact]
        public void APatchIsListedThenInstalledInABatchUnderALock()
        {
            File.WriteAllText(Path.Combine(mLauncher.UserData, "patches.xml"), string.Format(kManifest, "P1", "1", "Fixes"));
            BusinessLogic.S3LPatchManager patches = BusinessLogic.Instance.PatchManager;
            mLauncher.Run(() => patches.StartLoad(true));
            mLauncher.WaitFor(() => patches.PatchAvailable, "the patch");
            // Only one patch is listed although the manifest holds two.
            Assert.Equal("P1", patches.Patches.Single().contentId);

            try
            {
                Assert.Equal(S3L_ErrorResultCode.S3L_E_Success, patches.InstallPatches(patches.Patches.ToList()));
                Assert.Contains("ContentId=\"P1\"", File.ReadAllText(Path.Combine(mLauncher.UserData, "PatchBatch.xml")));
                // After a successful batch the lock file exists until it is removed in finally.
                Assert.True(BusinessLogic.S3LPatchManager.IsPatchingInProgress());
                // A second batch is refused while the lock is there.
                Assert.Equal(S3L_ErrorResultCode.S3L_E_PatchManager_InstallPatchFailed, patches.InstallPatches(patches.Patches.ToList()));
            }
            finally
            {
                File.Delete(Launcher.PatchLockFile);
                File.Delete(Path.Combine(mLauncher.UserData, "patches.xml"));
            }
            // With the lock file gone, patching is no longer reported in progress.
            Assert.False(BusinessLogic.S3LPatchManager.IsPatchingInProgress());
        }

        [Fact]
        public void OnlyTheFirstPatchIsReadRequiredMeansOneAndBareAmpersandsAreEscaped()
        {
            BusinessLogic.PatchData first = new BusinessLogic.PatchData("game");
            // The bare & in the description would be invalid XML; it must come back unchanged.
            Assert.True(GetPatchInfo(string.Format(kManifest, "P1", "1", "Fixes & more"), ref first));
            Assert.Equal("P1", first.contentId);
            Assert.True(first.required);
            Assert.Equal("Fixes & more", first.description);

            BusinessLogic.PatchData optional = new BusinessLogic.PatchData("game");
            // Only "1" counts as required; "true" does not.
            Assert.True(GetPatchInfo(string.Format(kManifest, "P2", "true", "x"), ref optional));
            Assert.False(optional.required);

            BusinessLogic.PatchData none = new BusinessLogic.PatchData("game");
            Assert.False(GetPatchInfo("<patchTargets/>", ref none));
        }

        [Fact]
        public void APatchLoadThatThrowsEndsAsAFailedLoad()
        {
            BusinessLogic.S3LPatchManager patches = BusinessLogic.Instance.PatchManager;
            // RunWorkerCompletedEventArgs takes result, error and cancelled; passing an error
            // simulates a load whose work threw.
            mLauncher.Run(() => Launcher.Call(patches, "OnLoadCompleted", patches,
                new RunWorkerCompletedEventArgs(null, new InvalidOperationException("the load failed"), false)));

            Assert.Equal(S3L_ErrorResultCode.S3L_E_PatchManager_GetPatchFailed, patches.LastError);
        }

        [Fact]
        public void TheCopyProtectionConversionIsRefused()
        {
            UpdatesPanelView panel = Launcher.Field<UpdatesPanelView>(mLauncher.Form, "mUpdatesPanelView");
            mLauncher.Run(() => Launcher.Call(panel, "mBtnConvert_Click", panel, System.EventArgs.Empty));

            Assert.True(mLauncher.Shown(Strings.kDrmDialogText1));
            Assert.True(mLauncher.Shown(Strings.kDrmPermError));
        }

        private bool GetPatchInfo(string manifest, ref BusinessLogic.PatchData data)
        {
            // The ref argument travels in the args array and is read back from args[1] after the
            // call, which is how the PatchData filled by GetPatchInfo reaches the caller.
            object[] args = new object[] { manifest, data };
            bool found = (bool)Launcher.Call(BusinessLogic.Instance.PatchManager, "GetPatchInfo", args);
            data = (BusinessLogic.PatchData)args[1];
            return found;
        }
    }
}
