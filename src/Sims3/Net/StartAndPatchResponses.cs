/*
 * Each enum starts at an explicit 0 and counts up by order, so kDCR_Error is 10 and kIR_Waiting is
 * 3. A zeroed PatchInstallResponse reads as kIR_Error, while a zeroed download response reads as
 * kDCR_Unknown.
 */
namespace Sims3.Net
{
    public enum RTPResult : int
    {
        kStartNormally = 0,
        kExitRestarting = 1,
        kOriginRequired = 2
    }

    public enum PatchDownloadCommandResponse : int
    {
        kDCR_Unknown = 0
        , kDCR_Ready
        , kDCR_Downloading
        , kDCR_Started
        , kDCR_Paused
        , kDCR_Resumed
        , kDCR_Canceled
        , kDCR_DiskFullError
        , kDCR_FileWriteError
        , kDCR_NetworkError
        , kDCR_Error
    };

    public enum PatchInstallResponse : int
    {
        kIR_Error = 0
        , kIR_Ready
        , kIR_Started
        , kIR_Waiting
    }
}
