/*
 * Enumerations shared by the launcher: fonts, content types and sub-types, cookie keys, transfer
 * and launch states, error and startup codes, named-pipe messages and delimiters, and request
 * kinds. Most take default numbering from zero in declaration order, so inserting a member shifts
 * every later value. Several fix explicit values instead, and those numbers must stay as they are
 * wherever they are compared or sent, as the delimiter note says.
 */
namespace Sims3Launcher
{
    public enum Fonts
    {
        HelveticaRoundedBold,
        HelveticaRoundedBlack,
        HelveticaNeueMedium,
        TChinese,
        SChinese,
        Korean,
        Thai,
        Japanese,
        Trebuchet,
    }

    public enum S3L_BusinesLogicRequest
    {
        S3L_BLR_DisableAutoCloseTimer,
    }

    public enum S3L_ChangeType
    {
	    S3L_CT_Add,
	    S3L_CT_Remove,
	    S3L_CT_Modify
    }

    /// <summary>
    /// Explicit 32-bit identifiers with Unknown at 0, so an unset value reads as Unknown. Video and
    /// CoatSet are larger than int.MaxValue, so the underlying type has to stay uint.
    /// </summary>
    public enum S3L_ContentType : uint
    {
	    S3L_CCT_Unknown = 0,
	    S3L_CCT_Sim = 83396964,
	    S3L_CCT_Household = 188367198,
	    S3L_CCT_Lot = 1131408972,
	    S3L_CCT_Inventory = 203281819,
	    S3L_CCT_Object = 100201945,
	    S3L_CCT_CASPart = 55242443,
	    S3L_CCT_Pattern = 54635721,
	    S3L_CCT_HairColor = 103965146,
	    S3L_CCT_PetHairColor = 979742505,
	    S3L_CCT_ObjectColor = 103965203,
        S3L_CCT_CASColor = 103965168,
	    S3L_CCT_Preset = 72016144,
	    S3L_CCT_Video = 2982943478,
	    S3L_CCT_Screenshot = 796721156,
        S3L_CCT_World = 112992146,
        S3L_CCT_Skin = 55867754,
        S3L_CCT_Outfit = 39769844,
        S3L_CCT_CoatSet = 3735196956,
        S3L_CCT_Challenge = 206550257,
        S3L_CCT_PassportChallenge = 206550265
    }

    /// <summary>
    /// Preset sub-types, compared with ContentItemBase.SubType. 0 means no sub-type.
    /// </summary>
    public enum S3L_ContentSubType : uint
    {
        S3L_Sim_Preset = 1,
        S3L_Pet_PetPreset = 2,
        S3L_Pet_HorsePreset = 3,
        S3L_Color_OutfitPreset = 4
    }

    public enum S3L_CookieKeys
    {
	    S3L_CK_DomainKey,
	    S3L_CK_AuthToken,
        S3L_CK_SecureAuthToken,
        S3L_CK_LocaleToken,
        S3L_CK_LAUNCHER_LOCALE,
        S3L_CK_LAUNCHER_COUNTRY,
        S3L_CK_LAUNCHER_GAME_VERSION,
        S3L_CK_LAUNCHER_PRODUCT_CODE,

        S3L_CK_DB_Sims3Web_UserId,
        S3L_CK_DB_Sims3Web_UserPassword,
        S3L_CK_DB_EncryptedAuthToken,
        S3L_CK_DB_LauncherShowPatchNotesOnStartup,
        S3L_CK_DB_RememberUserID,
        S3L_CK_DB_RememberPassword,

	    /// <summary>
	    /// Equals 14, the number of keys above it, so a new key has to go before it to be counted.
	    /// </summary>
	    S3L_CK_CookieKeyCount
    }

    /// <summary>
    /// Values run 0 to 6 in declaration order, so Queued (4) and Cancelled (5) come after Success
    /// (2) and Failure (3); numeric order does not follow the order in which a transfer moves
    /// through these states.
    /// </summary>
    public enum S3L_DLItemXferState
    {
	    S3L_DLXS_Uploading,
	    S3L_DLXS_Downloading,
	    S3L_DLXS_Success,
	    S3L_DLXS_Failure,
	    S3L_DLXS_Queued,
	    S3L_DLXS_Cancelled,
	    S3L_DLXS_Uploaded
    }

    /// <summary>
    /// Success is 0 and Cancelled is 1. The other codes run without gaps from 16 to 45, so 2 to 15
    /// name no member.
    /// </summary>
    public enum S3L_ErrorResultCode
    {
	    S3L_E_Success                   = 0,
	    S3L_E_Cancelled                 = 1,
	    S3L_E_Unknown                   = 16,
	    S3L_E_NetworkError              = 17,
	    S3L_E_ServerError               = 18,
	    S3L_E_QuotaExceeded             = 19,
	    S3L_E_AlreadyUploaded           = 20,
	    S3L_E_NotLoggedIn               = 21,
	    S3L_E_AuthFailed                = 22,
	    S3L_E_IOFailure                 = 23,
	    S3L_E_MediaConvertFailed        = 24,
	    S3L_E_AlreadyInstalled          = 25,
        S3L_E_AssetNotFound             = 26,
        S3L_E_Offline                   = 27,
        S3L_E_UploadUnknownError        = 28,
        S3L_E_UploadNetworkError        = 29,
        S3L_E_UploadServerError         = 30,
        S3L_E_DownloadUnknownError      = 31,
        S3L_E_DownloadNetworkError      = 32,
        S3L_E_DownloadServerError       = 33,
        S3L_E_GameProcessExecFailed     = 34,
        S3L_E_GameProcessAlreadyRunning = 35,
        S3L_E_InstallExecFailed         = 36,
        S3L_E_UninstallExecFailed       = 37,
        S3L_E_PatchManager_NotInitialized    = 38,
        S3L_E_PatchManager_ClientNotFound    = 39,
        S3L_E_PatchManager_ConnectionFailed  = 40,
        S3L_E_PatchManager_GetPatchFailed    = 41,
        S3L_E_PatchManager_InstallPatchFailed    = 42,
        S3L_E_NoShareServiceCredentialsError = 43,
        S3L_E_ShowUrl   = 44,
        S3L_E_ShowMessage = 45
    }

    public enum S3L_FunctionProxyKey
    {
	    S3L_FN_GetCurrentPersonaName,
        S3L_FN_DoContentPatchNow,
        S3L_FN_DoContentPatchUpdate,
        S3L_FN_DoContentPatchNever,
        S3L_FN_DoRegisterSuccess,
        S3L_FN_DoUiReady
    }

    public enum S3L_GameLaunchState
    {
        S3L_GS_GameLaunched,
        S3L_GS_GameShutdown,
        S3L_GS_InstallStarted,
	    S3L_GS_InstallCompleted,
	    S3L_GS_UninstallStarted,
	    S3L_GS_UninstallCompleted,
        S3L_GS_AutoCloseEnabled,
        S3L_GS_AutoCloseDisabled,
        S3L_GS_AutoCloseCompleted,
        S3L_GS_Login,
        S3L_GS_Logout,
        S3L_GS_ContentPatchAvailable,
        S3L_GS_ContentPatchCompleted,
        S3L_GS_ContentPatchRequiresUpdate,
    }

    /// <summary>
    /// Byte values set to the ASCII characters '0' and '1', so they are 48 and 49, not 0 and 1. A
    /// zeroed byte matches neither member.
    /// </summary>
    public enum S3L_InstallResult : byte
    {
	    S3L_IR_InstallFailure	= (byte)'0',
	    S3L_IR_InstallSuccess	= (byte)'1'
    }

    public enum S3L_ItemStatus
    {
	    S3L_IS_Enabled,
	    S3L_IS_Disabled,
	    S3L_IS_Success,
	    S3L_IS_Failure,
	    S3L_IS_Installed,
        S3L_IS_AttentionRequired
    }

    public enum S3L_NamedPipeMessage
    {
	    S3L_NPM_LowLevel_Ready,
	    S3L_NPM_LowLevel_NotReady,
	    S3L_NPM_LowLevel_Ping,
	    S3L_NPM_AutoCloseEnable,
	    S3L_NPM_AutoCloseDisable,
	    S3L_NPM_DownloadRequest,
	    S3L_NPM_DownloadProgress,
	    S3L_NPM_LauncherIdle,
	    S3L_NPM_InstallRequest,
	    S3L_NPM_InstallResponse,
        S3L_NPM_Login,
        S3L_NPM_Logout,

	    /// <summary>
	    /// Set explicitly to -1, outside the 0 to 11 that the members above take by position.
	    /// </summary>
	    S3L_NPM_Invalid = -1
    }

    public enum S3L_PackageType
    {
        S3L_Unknown = 0,
        S3L_EPData = 1,
        S3L_SPData = 2
    }

    public enum S3L_PanelType
    {
        S3L_PT_Welcome,
	    S3L_PT_Downloads,
	    S3L_PT_Uploads,
	    S3L_PT_Installs,
        S3L_PT_Media,
        S3L_PT_Updates
    }

    /// <summary>
    /// Starts at 1, so a default value of 0 names no preset type.
    /// </summary>
    public enum S3L_PresetType : uint
    {
	    S3L_PresetType_Object = 1,
	    S3L_PresetType_Pattern = 2,
	    S3L_PresetType_CAS = 3
    }

    public enum S3L_ServerName
    {
	    S3L_SN_Game,
	    S3L_SN_Launcher,

	    /// <summary>
	    /// Count is 2, the number of names above it; InvalidName is -1, so it falls outside the
	    /// range 0 to Count-1.
	    /// </summary>
	    S3L_SN_Count,
	    S3L_SN_InvalidName= -1	
    }

    public enum S3L_SKU
    {
        S3L_SKU_Windows_EA,
        S3L_SKU_Mac_AMBER
    }

    /// <summary>
    /// Success takes 0 and the other codes take 1 to 14 by position, so reordering members changes
    /// their numbers.
    /// </summary>
    public enum S3L_StartupErrorCode
    {
	    S3L_Startup_Success,
	    S3L_Startup_InvalidExePath,
	    S3L_Startup_InvalidUserDataPath,
	    S3L_Startup_InitSims3ServicesFail,
	    S3L_Startup_ResolveDataPathsFail,
	    S3L_Startup_IncompatibleVersion,
	    S3L_Startup_InitManagersError,
        S3L_ForwardExeError,
        S3L_ForwardExe_Permission,
        S3L_ForwardExe_FileNotFound ,
        S3L_InitFail_Patching,
        S3L_InvalidInstallation,
        S3L_GameProcessNotFound,
        S3L_BaseGameNotInstalled,
        S3L_OriginRequired
    }

    public enum S3L_URLReqType
    {
	    S3L_URT_Login,
        S3L_URT_FirstRun,
	    S3L_URT_Content,
        S3L_URT_Logout,
        S3L_URT_ContentPatchNotes
    }

    internal enum SoftwareUpdateMode
    { 
        kManual,
        kPrompt
    }

    // Note: do not change these values, as the launcher will post a message to the game
    // with these values
    public enum eNamedPipeDelimiter
    {
	    /// <summary>
	    /// The values are the character codes 44 and 59, so casting one back to char gives the
	    /// separator character itself.
	    /// </summary>
	    kNPDelimiter_Message = (int)',',
	    kNPDelimiter_Files = (int)';'
    }
}
