/*
 * Plain enumerations for file chunk kinds, patch download and install replies, and telemetry
 * permission choices; only the telemetry setting gives an explicit value.
 */
namespace TSLHost
{
    public enum HttpGetFileChunkType
    {
        HeaderChunk,
        BodyChunk,
        HeaderAndBody,
        EndChunk
    }

    public enum PatchDownloadCommandResponse
    {
        kDCR_Unknown,
        kDCR_Ready,
        kDCR_Downloading,
        kDCR_Started,
        kDCR_Paused,
        kDCR_Resumed,
        kDCR_Canceled,
        kDCR_DiskFullError,
        kDCR_FileWriteError,
        kDCR_NetworkError,
        kDCR_Error
    }

    public enum PatchInstallResponse
    {
        kIR_Error,
        kIR_Ready,
        kIR_Started,
        kIR_Waiting,
    }

    public enum TelemetryPermissionSetting
    {
        /// <summary>
        /// Starting at -1 makes Never 0, Always 1 and OptOut 2.
        /// </summary>
        kTelemetryPermission_Undetermined = -1,
        kTelemetryPermission_Never,
        kTelemetryPermission_Always,
        kTelemetryPermission_OptOut
    }
}
