namespace Sims3Launcher.Localization {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Sims3Launcher.Localization.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string EP0 {
            get {
                return ResourceManager.GetString("EP0", resourceCulture);
            }
        }
        
        internal static string EP1 {
            get {
                return ResourceManager.GetString("EP1", resourceCulture);
            }
        }
        
        internal static string EP10 {
            get {
                return ResourceManager.GetString("EP10", resourceCulture);
            }
        }
        
        internal static string EP2 {
            get {
                return ResourceManager.GetString("EP2", resourceCulture);
            }
        }
        
        internal static string EP3 {
            get {
                return ResourceManager.GetString("EP3", resourceCulture);
            }
        }
        
        internal static string EP4 {
            get {
                return ResourceManager.GetString("EP4", resourceCulture);
            }
        }
        
        internal static string EP5 {
            get {
                return ResourceManager.GetString("EP5", resourceCulture);
            }
        }
        
        internal static string EP6 {
            get {
                return ResourceManager.GetString("EP6", resourceCulture);
            }
        }
        
        internal static string EP7 {
            get {
                return ResourceManager.GetString("EP7", resourceCulture);
            }
        }
        
        internal static string EP8 {
            get {
                return ResourceManager.GetString("EP8", resourceCulture);
            }
        }
        
        internal static string EP9 {
            get {
                return ResourceManager.GetString("EP9", resourceCulture);
            }
        }
        
        internal static string EP11 {
            get {
                return ResourceManager.GetString("EP11", resourceCulture);
            }
        }
        
        internal static string ErrorMessages_Attention {
            get {
                return ResourceManager.GetString("ErrorMessages:Attention", resourceCulture);
            }
        }
        
        internal static string ErrorMessages_Download {
            get {
                return ResourceManager.GetString("ErrorMessages:Download", resourceCulture);
            }
        }
        
        internal static string ErrorMessages_DownloadFail {
            get {
                return ResourceManager.GetString("ErrorMessages:DownloadFail", resourceCulture);
            }
        }
        
        internal static string ErrorMessages_DownloadFailItem {
            get {
                return ResourceManager.GetString("ErrorMessages:DownloadFailItem", resourceCulture);
            }
        }
        
        internal static string ErrorMessages_DownloadFailProdReg {
            get {
                return ResourceManager.GetString("ErrorMessages:DownloadFailProdReg", resourceCulture);
            }
        }
        
        internal static string ErrorMessages_DownloadFailReg {
            get {
                return ResourceManager.GetString("ErrorMessages:DownloadFailReg", resourceCulture);
            }
        }
        
        internal static string ErrorMessages_Error {
            get {
                return ResourceManager.GetString("ErrorMessages:Error", resourceCulture);
            }
        }
        
        internal static string ErrorMessages_ExceedsLimitStill {
            get {
                return ResourceManager.GetString("ErrorMessages:ExceedsLimitStill", resourceCulture);
            }
        }
        
        internal static string ErrorMessages_ExceedsLimitVideo {
            get {
                return ResourceManager.GetString("ErrorMessages:ExceedsLimitVideo", resourceCulture);
            }
        }
        
        internal static string ErrorMessages_InvalidAccount {
            get {
                return ResourceManager.GetString("ErrorMessages:InvalidAccount", resourceCulture);
            }
        }
        
        internal static string ErrorMessages_InvalidFormatStill {
            get {
                return ResourceManager.GetString("ErrorMessages:InvalidFormatStill", resourceCulture);
            }
        }
        
        internal static string ErrorMessages_InvalidFormatVideo {
            get {
                return ResourceManager.GetString("ErrorMessages:InvalidFormatVideo", resourceCulture);
            }
        }
        
        internal static string ErrorMessages_Language {
            get {
                return ResourceManager.GetString("ErrorMessages:Language", resourceCulture);
            }
        }
        
        internal static string ErrorMessages_Mac_ExceedsLimitStill {
            get {
                return ResourceManager.GetString("ErrorMessages_Mac:ExceedsLimitStill", resourceCulture);
            }
        }
        
        internal static string ErrorMessages_Mac_ExceedsLimitVideo {
            get {
                return ResourceManager.GetString("ErrorMessages_Mac:ExceedsLimitVideo", resourceCulture);
            }
        }
        
        internal static string ErrorMessages_OKWeb {
            get {
                return ResourceManager.GetString("ErrorMessages:OKWeb", resourceCulture);
            }
        }
        
        internal static string ErrorMessages_Quota {
            get {
                return ResourceManager.GetString("ErrorMessages:Quota", resourceCulture);
            }
        }
        
        internal static string ErrorMessages_UploadFail {
            get {
                return ResourceManager.GetString("ErrorMessages:UploadFail", resourceCulture);
            }
        }
        
        internal static string ErrorMessages_UploadFailReg {
            get {
                return ResourceManager.GetString("ErrorMessages:UploadFailReg", resourceCulture);
            }
        }
        
        internal static string kBodyType_Beard {
            get {
                return ResourceManager.GetString("kBodyType_Beard", resourceCulture);
            }
        }
        
        internal static string kBodyType_Blush {
            get {
                return ResourceManager.GetString("kBodyType_Blush", resourceCulture);
            }
        }
        
        internal static string kBodyType_Bottom {
            get {
                return ResourceManager.GetString("kBodyType_Bottom", resourceCulture);
            }
        }
        
        internal static string kBodyType_Bracelet {
            get {
                return ResourceManager.GetString("kBodyType_Bracelet", resourceCulture);
            }
        }
        
        internal static string kBodyType_CostumeMakeup {
            get {
                return ResourceManager.GetString("kBodyType_CostumeMakeup", resourceCulture);
            }
        }
        
        internal static string kBodyType_Earrings {
            get {
                return ResourceManager.GetString("kBodyType_Earrings", resourceCulture);
            }
        }
        
        internal static string kBodyType_Eyebrows {
            get {
                return ResourceManager.GetString("kBodyType_Eyebrows", resourceCulture);
            }
        }
        
        internal static string kBodyType_Eyecolor {
            get {
                return ResourceManager.GetString("kBodyType_Eyecolor", resourceCulture);
            }
        }
        
        internal static string kBodyType_Eyeliner {
            get {
                return ResourceManager.GetString("kBodyType_Eyeliner", resourceCulture);
            }
        }
        
        internal static string kBodyType_EyeShadow {
            get {
                return ResourceManager.GetString("kBodyType_EyeShadow", resourceCulture);
            }
        }
        
        internal static string kBodyType_Freckles {
            get {
                return ResourceManager.GetString("kBodyType_Freckles", resourceCulture);
            }
        }
        
        internal static string kBodyType_FullOutfit {
            get {
                return ResourceManager.GetString("kBodyType_FullOutfit", resourceCulture);
            }
        }
        
        internal static string kBodyType_Glasses {
            get {
                return ResourceManager.GetString("kBodyType_Glasses", resourceCulture);
            }
        }
        
        internal static string kBodyType_Gloves {
            get {
                return ResourceManager.GetString("kBodyType_Gloves", resourceCulture);
            }
        }
        
        internal static string kBodyType_Hair {
            get {
                return ResourceManager.GetString("kBodyType_Hair", resourceCulture);
            }
        }
        
        internal static string kBodyType_Lipstick {
            get {
                return ResourceManager.GetString("kBodyType_Lipstick", resourceCulture);
            }
        }
        
        internal static string kBodyType_Mascara {
            get {
                return ResourceManager.GetString("kBodyType_Mascara", resourceCulture);
            }
        }
        
        internal static string kBodyType_Necklace {
            get {
                return ResourceManager.GetString("kBodyType_Necklace", resourceCulture);
            }
        }
        
        internal static string kBodyType_NoseRing {
            get {
                return ResourceManager.GetString("kBodyType_NoseRing", resourceCulture);
            }
        }
        
        internal static string kBodyType_Ring {
            get {
                return ResourceManager.GetString("kBodyType_Ring", resourceCulture);
            }
        }
        
        internal static string kBodyType_Scalp {
            get {
                return ResourceManager.GetString("kBodyType_Scalp", resourceCulture);
            }
        }
        
        internal static string kBodyType_Shoes {
            get {
                return ResourceManager.GetString("kBodyType_Shoes", resourceCulture);
            }
        }
        
        internal static string kBodyType_Socks {
            get {
                return ResourceManager.GetString("kBodyType_Socks", resourceCulture);
            }
        }
        
        internal static string kBodyType_Top {
            get {
                return ResourceManager.GetString("kBodyType_Top", resourceCulture);
            }
        }
        
        internal static string kBodyType_WeddingRing {
            get {
                return ResourceManager.GetString("kBodyType_WeddingRing", resourceCulture);
            }
        }
        
        internal static string kButton_Login {
            get {
                return ResourceManager.GetString("kButton_Login", resourceCulture);
            }
        }
        
        internal static string kButton_Logout {
            get {
                return ResourceManager.GetString("kButton_Logout", resourceCulture);
            }
        }
        
        internal static string kButton_OK {
            get {
                return ResourceManager.GetString("kButton_OK", resourceCulture);
            }
        }
        
        internal static string kButton_Retry {
            get {
                return ResourceManager.GetString("kButton_Retry", resourceCulture);
            }
        }
        
        internal static string kCaption_MediaConversionError {
            get {
                return ResourceManager.GetString("kCaption_MediaConversionError", resourceCulture);
            }
        }
        
        internal static string kCaption_OverwriteFile {
            get {
                return ResourceManager.GetString("kCaption_OverwriteFile", resourceCulture);
            }
        }
        
        internal static string kCaption_Reinstall {
            get {
                return ResourceManager.GetString("kCaption_Reinstall", resourceCulture);
            }
        }
        
        internal static string kCaption_TelemetryData {
            get {
                return ResourceManager.GetString("kCaption_TelemetryData", resourceCulture);
            }
        }
        
        internal static string kCaption_Warning {
            get {
                return ResourceManager.GetString("kCaption_Warning", resourceCulture);
            }
        }
        
        internal static string kContentPatchComplete_Body {
            get {
                return ResourceManager.GetString("kContentPatchComplete_Body", resourceCulture);
            }
        }
        
        internal static string kContentPatchComplete_Title {
            get {
                return ResourceManager.GetString("kContentPatchComplete_Title", resourceCulture);
            }
        }
        
        internal static string kContentPatchRequiresUpdate_Body {
            get {
                return ResourceManager.GetString("kContentPatchRequiresUpdate_Body", resourceCulture);
            }
        }
        
        internal static string kContentPatchRequiresUpdate_Title {
            get {
                return ResourceManager.GetString("kContentPatchRequiresUpdate_Title", resourceCulture);
            }
        }
        
        internal static string kContentType_CASColorInfo {
            get {
                return ResourceManager.GetString("kContentType_CASColorInfo", resourceCulture);
            }
        }
        
        internal static string kContentType_CASPart {
            get {
                return ResourceManager.GetString("kContentType_CASPart", resourceCulture);
            }
        }
        
        internal static string kContentType_CoatSet {
            get {
                return ResourceManager.GetString("kContentType_CoatSet", resourceCulture);
            }
        }
        
        internal static string kContentType_HairColorInfo {
            get {
                return ResourceManager.GetString("kContentType_HairColorInfo", resourceCulture);
            }
        }
        
        internal static string kContentType_Household {
            get {
                return ResourceManager.GetString("kContentType_Household", resourceCulture);
            }
        }
        
        internal static string kContentType_Lot {
            get {
                return ResourceManager.GetString("kContentType_Lot", resourceCulture);
            }
        }
        
        internal static string kContentType_Object {
            get {
                return ResourceManager.GetString("kContentType_Object", resourceCulture);
            }
        }
        
        internal static string kContentType_ObjectColorInfo {
            get {
                return ResourceManager.GetString("kContentType_ObjectColorInfo", resourceCulture);
            }
        }
        
        internal static string kContentType_Pattern {
            get {
                return ResourceManager.GetString("kContentType_Pattern", resourceCulture);
            }
        }
        
        internal static string kContentType_Pet {
            get {
                return ResourceManager.GetString("kContentType_Pet", resourceCulture);
            }
        }
        
        internal static string kContentType_PetHairColorInfo {
            get {
                return ResourceManager.GetString("kContentType_PetHairColorInfo", resourceCulture);
            }
        }
        
        internal static string kContentType_Preset {
            get {
                return ResourceManager.GetString("kContentType_Preset", resourceCulture);
            }
        }
        
        internal static string kContentType_Screenshot {
            get {
                return ResourceManager.GetString("kContentType_Screenshot", resourceCulture);
            }
        }
        
        internal static string kContentType_Sim {
            get {
                return ResourceManager.GetString("kContentType_Sim", resourceCulture);
            }
        }
        
        internal static string kContentType_Skin {
            get {
                return ResourceManager.GetString("kContentType_Skin", resourceCulture);
            }
        }
        
        internal static string kContentType_Video {
            get {
                return ResourceManager.GetString("kContentType_Video", resourceCulture);
            }
        }
        
        internal static string kContentType_World {
            get {
                return ResourceManager.GetString("kContentType_World", resourceCulture);
            }
        }
        
        internal static string kDrmButtonText1 {
            get {
                return ResourceManager.GetString("kDrmButtonText1", resourceCulture);
            }
        }
        
        internal static string kDrmButtonText2 {
            get {
                return ResourceManager.GetString("kDrmButtonText2", resourceCulture);
            }
        }
        
        internal static string kDrmDialog1Button1 {
            get {
                return ResourceManager.GetString("kDrmDialog1Button1", resourceCulture);
            }
        }
        
        internal static string kDrmDialog2Button1 {
            get {
                return ResourceManager.GetString("kDrmDialog2Button1", resourceCulture);
            }
        }
        
        internal static string kDrmDialogsButtonCancel {
            get {
                return ResourceManager.GetString("kDrmDialogsButtonCancel", resourceCulture);
            }
        }
        
        internal static string kDrmDialogText1 {
            get {
                return ResourceManager.GetString("kDrmDialogText1", resourceCulture);
            }
        }
        
        internal static string kDrmDialogText2 {
            get {
                return ResourceManager.GetString("kDrmDialogText2", resourceCulture);
            }
        }
        
        internal static string kDrmLabelText1 {
            get {
                return ResourceManager.GetString("kDrmLabelText1", resourceCulture);
            }
        }
        
        internal static string kDrmLabelText2 {
            get {
                return ResourceManager.GetString("kDrmLabelText2", resourceCulture);
            }
        }
        
        internal static string kDrmPermError {
            get {
                return ResourceManager.GetString("kDrmPermError", resourceCulture);
            }
        }
        
        internal static string kError_AdditionalDetails {
            get {
                return ResourceManager.GetString("kError_AdditionalDetails", resourceCulture);
            }
        }
        
        internal static string kError_AlreadyUploaded {
            get {
                return ResourceManager.GetString("kError_AlreadyUploaded", resourceCulture);
            }
        }
        
        internal static string kError_AlreadyUploaded_Mac {
            get {
                return ResourceManager.GetString("kError_AlreadyUploaded_Mac", resourceCulture);
            }
        }
        
        internal static string kError_AskToLogin {
            get {
                return ResourceManager.GetString("kError_AskToLogin", resourceCulture);
            }
        }
        
        internal static string kError_Caption {
            get {
                return ResourceManager.GetString("kError_Caption", resourceCulture);
            }
        }
        
        internal static string kError_CompatibilityMode_Download {
            get {
                return ResourceManager.GetString("kError_CompatibilityMode_Download", resourceCulture);
            }
        }
        
        internal static string kError_CompatibilityMode_Install {
            get {
                return ResourceManager.GetString("kError_CompatibilityMode_Install", resourceCulture);
            }
        }
        
        internal static string kError_Connection {
            get {
                return ResourceManager.GetString("kError_Connection", resourceCulture);
            }
        }
        
        internal static string kError_ContentDownload {
            get {
                return ResourceManager.GetString("kError_ContentDownload", resourceCulture);
            }
        }
        
        internal static string kError_ContentInstall {
            get {
                return ResourceManager.GetString("kError_ContentInstall", resourceCulture);
            }
        }
        
        internal static string kError_ContentUninstall {
            get {
                return ResourceManager.GetString("kError_ContentUninstall", resourceCulture);
            }
        }
        
        internal static string kError_ContentUpload {
            get {
                return ResourceManager.GetString("kError_ContentUpload", resourceCulture);
            }
        }
        
        internal static string kError_CorruptCustomScript {
            get {
                return ResourceManager.GetString("kError_CorruptCustomScript", resourceCulture);
            }
        }
        
        internal static string kError_CorruptCustomScript_Mac {
            get {
                return ResourceManager.GetString("kError_CorruptCustomScript_Mac", resourceCulture);
            }
        }
        
        internal static string kError_DiscAuthenticationFailureNoDisc {
            get {
                return ResourceManager.GetString("kError_DiscAuthenticationFailureNoDisc", resourceCulture);
            }
        }
        
        internal static string kError_DiscAuthenticationFailureNoDisc_Generic {
            get {
                return ResourceManager.GetString("kError_DiscAuthenticationFailureNoDisc_Generic", resourceCulture);
            }
        }
        
        internal static string kError_DiscAuthenticationFailureNoDisc_Generic_MAC {
            get {
                return ResourceManager.GetString("kError_DiscAuthenticationFailureNoDisc_Generic_MAC", resourceCulture);
            }
        }
        
        internal static string kError_DiscAuthenticationFailureTitle {
            get {
                return ResourceManager.GetString("kError_DiscAuthenticationFailureTitle", resourceCulture);
            }
        }
        
        internal static string kError_DownloadFailed {
            get {
                return ResourceManager.GetString("kError_DownloadFailed", resourceCulture);
            }
        }
        
        internal static string kError_DownloadFailed_AlreadyInstalled {
            get {
                return ResourceManager.GetString("kError_DownloadFailed_AlreadyInstalled", resourceCulture);
            }
        }
        
        internal static string kError_DownloadFailed_AlreadyInstalled_Mac {
            get {
                return ResourceManager.GetString("kError_DownloadFailed_AlreadyInstalled_Mac", resourceCulture);
            }
        }
        
        internal static string kError_DownloadFailed_Mac {
            get {
                return ResourceManager.GetString("kError_DownloadFailed_Mac", resourceCulture);
            }
        }
        
        internal static string kError_DownloadFailed_NoDownloadsFileInfo {
            get {
                return ResourceManager.GetString("kError_DownloadFailed_NoDownloadsFileInfo", resourceCulture);
            }
        }
        
        internal static string kError_EADM_NoInternet {
            get {
                return ResourceManager.GetString("kError_EADM_NoInternet", resourceCulture);
            }
        }
        
        internal static string kError_EADM_NotInstalled {
            get {
                return ResourceManager.GetString("kError_EADM_NotInstalled", resourceCulture);
            }
        }
        
        internal static string kError_EP01DiscAuthenticationFailureNoDisc {
            get {
                return ResourceManager.GetString("kError_EP01DiscAuthenticationFailureNoDisc", resourceCulture);
            }
        }
        
        internal static string kError_EP02DiscAuthenticationFailureNoDisc {
            get {
                return ResourceManager.GetString("kError_EP02DiscAuthenticationFailureNoDisc", resourceCulture);
            }
        }
        
        internal static string kError_EP03DiscAuthenticationFailureNoDisc {
            get {
                return ResourceManager.GetString("kError_EP03DiscAuthenticationFailureNoDisc", resourceCulture);
            }
        }
        
        internal static string kError_EP04DiscAuthenticationFailureNoDisc {
            get {
                return ResourceManager.GetString("kError_EP04DiscAuthenticationFailureNoDisc", resourceCulture);
            }
        }
        
        internal static string kError_EP05DiscAuthenticationFailureNoDisc {
            get {
                return ResourceManager.GetString("kError_EP05DiscAuthenticationFailureNoDisc", resourceCulture);
            }
        }
        
        internal static string kError_EP06DiscAuthenticationFailureNoDisc {
            get {
                return ResourceManager.GetString("kError_EP06DiscAuthenticationFailureNoDisc", resourceCulture);
            }
        }
        
        internal static string kError_EP07DiscAuthenticationFailureNoDisc {
            get {
                return ResourceManager.GetString("kError_EP07DiscAuthenticationFailureNoDisc", resourceCulture);
            }
        }
        
        internal static string kError_EP08DiscAuthenticationFailureNoDisc {
            get {
                return ResourceManager.GetString("kError_EP08DiscAuthenticationFailureNoDisc", resourceCulture);
            }
        }
        
        internal static string kError_EP09DiscAuthenticationFailureNoDisc {
            get {
                return ResourceManager.GetString("kError_EP09DiscAuthenticationFailureNoDisc", resourceCulture);
            }
        }
        
        internal static string kError_EP10DiscAuthenticationFailureNoDisc {
            get {
                return ResourceManager.GetString("kError_EP10DiscAuthenticationFailureNoDisc", resourceCulture);
            }
        }
        
        internal static string kError_EP11DiscAuthenticationFailureNoDisc {
            get {
                return ResourceManager.GetString("kError_EP11DiscAuthenticationFailureNoDisc", resourceCulture);
            }
        }
        
        internal static string kError_ExtractMedia {
            get {
                return ResourceManager.GetString("kError_ExtractMedia", resourceCulture);
            }
        }
        
        internal static string kError_ExtractMedia_Mac {
            get {
                return ResourceManager.GetString("kError_ExtractMedia_Mac", resourceCulture);
            }
        }
        
        internal static string kError_FileExists {
            get {
                return ResourceManager.GetString("kError_FileExists", resourceCulture);
            }
        }
        
        internal static string kError_ForwardExe {
            get {
                return ResourceManager.GetString("kError_ForwardExe", resourceCulture);
            }
        }
        
        internal static string kError_ForwardExe_AccessDenied {
            get {
                return ResourceManager.GetString("kError_ForwardExe_AccessDenied", resourceCulture);
            }
        }
        
        internal static string kError_ForwardExe_FileNotFound {
            get {
                return ResourceManager.GetString("kError_ForwardExe_FileNotFound", resourceCulture);
            }
        }
        
        internal static string kError_GameExeNotFound {
            get {
                return ResourceManager.GetString("kError_GameExeNotFound", resourceCulture);
            }
        }
        
        internal static string kError_GameIsRunning {
            get {
                return ResourceManager.GetString("kError_GameIsRunning", resourceCulture);
            }
        }
        
        internal static string kError_GameLaunch_PatchingInProgress {
            get {
                return ResourceManager.GetString("kError_GameLaunch_PatchingInProgress", resourceCulture);
            }
        }
        
        internal static string kError_GameLaunchUnknown {
            get {
                return ResourceManager.GetString("kError_GameLaunchUnknown", resourceCulture);
            }
        }
        
        internal static string kError_GameProcessStart {
            get {
                return ResourceManager.GetString("kError_GameProcessStart", resourceCulture);
            }
        }
        
        internal static string kError_Initialization {
            get {
                return ResourceManager.GetString("kError_Initialization", resourceCulture);
            }
        }
        
        internal static string kError_InstallOutOfDiskSpace {
            get {
                return ResourceManager.GetString("kError_InstallOutOfDiskSpace", resourceCulture);
            }
        }
        
        internal static string kError_InvalidInstallation {
            get {
                return ResourceManager.GetString("kError_InvalidInstallation", resourceCulture);
            }
        }
        
        internal static string kError_InvalidLanguage {
            get {
                return ResourceManager.GetString("kError_InvalidLanguage", resourceCulture);
            }
        }
        
        internal static string kError_InvalidLanguage_Mac {
            get {
                return ResourceManager.GetString("kError_InvalidLanguage_Mac", resourceCulture);
            }
        }
        
        internal static string kError_InvalidNameChar {
            get {
                return ResourceManager.GetString("kError_InvalidNameChar", resourceCulture);
            }
        }
        
        internal static string kError_MediaConversionFailed {
            get {
                return ResourceManager.GetString("kError_MediaConversionFailed", resourceCulture);
            }
        }
        
        internal static string kError_MediaFileExists {
            get {
                return ResourceManager.GetString("kError_MediaFileExists", resourceCulture);
            }
        }
        
        internal static string kError_MediaFileExists_Mac {
            get {
                return ResourceManager.GetString("kError_MediaFileExists_Mac", resourceCulture);
            }
        }
        
        internal static string kError_MediaManagerInit {
            get {
                return ResourceManager.GetString("kError_MediaManagerInit", resourceCulture);
            }
        }
        
        internal static string kError_MediaRemovalFailed {
            get {
                return ResourceManager.GetString("kError_MediaRemovalFailed", resourceCulture);
            }
        }
        
        internal static string kError_Messages_Download {
            get {
                return ResourceManager.GetString("kError_Messages:Download", resourceCulture);
            }
        }
        
        internal static string kError_Messages_DownloadFailItem {
            get {
                return ResourceManager.GetString("kError_Messages:DownloadFailItem", resourceCulture);
            }
        }
        
        internal static string kError_MissingBaseGame {
            get {
                return ResourceManager.GetString("kError_MissingBaseGame", resourceCulture);
            }
        }
        
        internal static string kError_NoBaseGame {
            get {
                return ResourceManager.GetString("kError_NoBaseGame", resourceCulture);
            }
        }
        
        internal static string kError_NoConnectionEstablished {
            get {
                return ResourceManager.GetString("kError_NoConnectionEstablished", resourceCulture);
            }
        }
        
        internal static string kError_NotLoggedIn {
            get {
                return ResourceManager.GetString("kError_NotLoggedIn", resourceCulture);
            }
        }
        
        internal static string kError_OldVersion {
            get {
                return ResourceManager.GetString("kError_OldVersion", resourceCulture);
            }
        }
        
        internal static string kError_Origin_NoInternet {
            get {
                return ResourceManager.GetString("kError_Origin_NoInternet", resourceCulture);
            }
        }
        
        internal static string kError_Origin_NotInstalled {
            get {
                return ResourceManager.GetString("kError_Origin_NotInstalled", resourceCulture);
            }
        }
        
        internal static string kError_OriginRequired {
            get {
                return ResourceManager.GetString("kError_OriginRequired", resourceCulture);
            }
        }
        
        internal static string kError_OverwriteFailed {
            get {
                return ResourceManager.GetString("kError_OverwriteFailed", resourceCulture);
            }
        }
        
        internal static string kError_PatchDownloadError {
            get {
                return ResourceManager.GetString("kError_PatchDownloadError", resourceCulture);
            }
        }
        
        internal static string kError_PatchDownloadStart {
            get {
                return ResourceManager.GetString("kError_PatchDownloadStart", resourceCulture);
            }
        }
        
        internal static string kError_PatchInstallStartError {
            get {
                return ResourceManager.GetString("kError_PatchInstallStartError", resourceCulture);
            }
        }
        
        internal static string kError_ProcessCanNotStart {
            get {
                return ResourceManager.GetString("kError_ProcessCanNotStart", resourceCulture);
            }
        }
        
        internal static string kError_SP01DiscAuthenticationFailureNoDisc {
            get {
                return ResourceManager.GetString("kError_SP01DiscAuthenticationFailureNoDisc", resourceCulture);
            }
        }
        
        internal static string kError_SP02DiscAuthenticationFailureNoDisc {
            get {
                return ResourceManager.GetString("kError_SP02DiscAuthenticationFailureNoDisc", resourceCulture);
            }
        }
        
        internal static string kError_SP03DiscAuthenticationFailureNoDisc {
            get {
                return ResourceManager.GetString("kError_SP03DiscAuthenticationFailureNoDisc", resourceCulture);
            }
        }
        
        internal static string kError_SP04DiscAuthenticationFailureNoDisc {
            get {
                return ResourceManager.GetString("kError_SP04DiscAuthenticationFailureNoDisc", resourceCulture);
            }
        }
        
        internal static string kError_SP05DiscAuthenticationFailureNoDisc {
            get {
                return ResourceManager.GetString("kError_SP05DiscAuthenticationFailureNoDisc", resourceCulture);
            }
        }
        
        internal static string kError_SP06DiscAuthenticationFailureNoDisc {
            get {
                return ResourceManager.GetString("kError_SP06DiscAuthenticationFailureNoDisc", resourceCulture);
            }
        }
        
        internal static string kError_SP07DiscAuthenticationFailureNoDisc {
            get {
                return ResourceManager.GetString("kError_SP07DiscAuthenticationFailureNoDisc", resourceCulture);
            }
        }
        
        internal static string kError_SP08DiscAuthenticationFailureNoDisc {
            get {
                return ResourceManager.GetString("kError_SP08DiscAuthenticationFailureNoDisc", resourceCulture);
            }
        }
        
        internal static string kError_SP09DiscAuthenticationFailureNoDisc {
            get {
                return ResourceManager.GetString("kError_SP09DiscAuthenticationFailureNoDisc", resourceCulture);
            }
        }
        
        internal static string kError_Start_PatchingInProgress {
            get {
                return ResourceManager.GetString("kError_Start_PatchingInProgress", resourceCulture);
            }
        }
        
        internal static string kError_Title_DownloadFailed {
            get {
                return ResourceManager.GetString("kError_Title_DownloadFailed", resourceCulture);
            }
        }
        
        internal static string kError_Title_UploadFailed {
            get {
                return ResourceManager.GetString("kError_Title_UploadFailed", resourceCulture);
            }
        }
        
        internal static string kError_UnableToConnectToEADM {
            get {
                return ResourceManager.GetString("kError_UnableToConnectToEADM", resourceCulture);
            }
        }
        
        internal static string kError_UnableToConnectToOrigin {
            get {
                return ResourceManager.GetString("kError_UnableToConnectToOrigin", resourceCulture);
            }
        }
        
        internal static string kError_UnableToDeleteSomeFiles {
            get {
                return ResourceManager.GetString("kError_UnableToDeleteSomeFiles", resourceCulture);
            }
        }
        
        internal static string kError_UnableToUnInstall {
            get {
                return ResourceManager.GetString("kError_UnableToUnInstall", resourceCulture);
            }
        }
        
        internal static string kError_Unknown {
            get {
                return ResourceManager.GetString("kError_Unknown", resourceCulture);
            }
        }
        
        internal static string kError_UnsupportedTypeDownload {
            get {
                return ResourceManager.GetString("kError_UnsupportedTypeDownload", resourceCulture);
            }
        }
        
        internal static string kError_UnsupportedTypeDownload_Mac {
            get {
                return ResourceManager.GetString("kError_UnsupportedTypeDownload_Mac", resourceCulture);
            }
        }
        
        internal static string kError_UploadNetworkError {
            get {
                return ResourceManager.GetString("kError_UploadNetworkError", resourceCulture);
            }
        }
        
        internal static string kError_UploadServerError {
            get {
                return ResourceManager.GetString("kError_UploadServerError", resourceCulture);
            }
        }
        
        internal static string kError_UploadUnknownError {
            get {
                return ResourceManager.GetString("kError_UploadUnknownError", resourceCulture);
            }
        }
        
        internal static string kError_VerifyEPModeFail {
            get {
                return ResourceManager.GetString("kError_VerifyEPModeFail", resourceCulture);
            }
        }
        
        internal static string kError_VerifyEPModeFail_EP1 {
            get {
                return ResourceManager.GetString("kError_VerifyEPModeFail_EP1", resourceCulture);
            }
        }
        
        internal static string kError_VerifyEPModeFail_Generic {
            get {
                return ResourceManager.GetString("kError_VerifyEPModeFail_Generic", resourceCulture);
            }
        }
        
        internal static string kError_VerifyEPModeFail_Generic_MAC {
            get {
                return ResourceManager.GetString("kError_VerifyEPModeFail_Generic_MAC", resourceCulture);
            }
        }
        
        internal static string kError_VersionOutOfDate {
            get {
                return ResourceManager.GetString("kError_VersionOutOfDate", resourceCulture);
            }
        }
        
        internal static string kError_VideoContainerNotSupported {
            get {
                return ResourceManager.GetString("kError_VideoContainerNotSupported", resourceCulture);
            }
        }
        
        internal static string kError_VideoInputCodec {
            get {
                return ResourceManager.GetString("kError_VideoInputCodec", resourceCulture);
            }
        }
        
        internal static string kError_VideoOutputEncoding {
            get {
                return ResourceManager.GetString("kError_VideoOutputEncoding", resourceCulture);
            }
        }
        
        internal static string kError_VideoOutputSize {
            get {
                return ResourceManager.GetString("kError_VideoOutputSize", resourceCulture);
            }
        }
        
        internal static string kError_VideoOutputWrite {
            get {
                return ResourceManager.GetString("kError_VideoOutputWrite", resourceCulture);
            }
        }
        
        internal static string kError_VideoParse {
            get {
                return ResourceManager.GetString("kError_VideoParse", resourceCulture);
            }
        }
        
        internal static string kError_VideoSystemError {
            get {
                return ResourceManager.GetString("kError_VideoSystemError", resourceCulture);
            }
        }
        
        internal static string kESRB_Online_Disclaimer {
            get {
                return ResourceManager.GetString("kESRB_Online_Disclaimer", resourceCulture);
            }
        }
        
        internal static string kFileSizeUnit_Gigabyte {
            get {
                return ResourceManager.GetString("kFileSizeUnit_Gigabyte", resourceCulture);
            }
        }
        
        internal static string kFileSizeUnit_Kilobyte {
            get {
                return ResourceManager.GetString("kFileSizeUnit_Kilobyte", resourceCulture);
            }
        }
        
        internal static string kFileSizeUnit_Megabyte {
            get {
                return ResourceManager.GetString("kFileSizeUnit_Megabyte", resourceCulture);
            }
        }
        
        internal static string kInfo_NotifyExport {
            get {
                return ResourceManager.GetString("kInfo_NotifyExport", resourceCulture);
            }
        }
        
        internal static string kInfo_TelemetryQuery {
            get {
                return ResourceManager.GetString("kInfo_TelemetryQuery", resourceCulture);
            }
        }
        
        internal static string kInfo_UninstallationOfWorldsSucceeded {
            get {
                return ResourceManager.GetString("kInfo_UninstallationOfWorldsSucceeded", resourceCulture);
            }
        }
        
        internal static string kMenu_Close {
            get {
                return ResourceManager.GetString("kMenu_Close", resourceCulture);
            }
        }
        
        internal static string kMenu_LogClear {
            get {
                return ResourceManager.GetString("kMenu_LogClear", resourceCulture);
            }
        }
        
        internal static string kMenu_LogSave {
            get {
                return ResourceManager.GetString("kMenu_LogSave", resourceCulture);
            }
        }
        
        internal static string kMenu_Minimize {
            get {
                return ResourceManager.GetString("kMenu_Minimize", resourceCulture);
            }
        }
        
        internal static string kMenu_Restore {
            get {
                return ResourceManager.GetString("kMenu_Restore", resourceCulture);
            }
        }
        
        internal static string kNotify_RunningInTray {
            get {
                return ResourceManager.GetString("kNotify_RunningInTray", resourceCulture);
            }
        }
        
        internal static string kObjectType_BuildMode {
            get {
                return ResourceManager.GetString("kObjectType_BuildMode", resourceCulture);
            }
        }
        
        internal static string kObjectType_BuyMode {
            get {
                return ResourceManager.GetString("kObjectType_BuyMode", resourceCulture);
            }
        }
        
        internal static string kObjectType_Deck {
            get {
                return ResourceManager.GetString("kObjectType_Deck", resourceCulture);
            }
        }
        
        internal static string kObjectType_Fence {
            get {
                return ResourceManager.GetString("kObjectType_Fence", resourceCulture);
            }
        }
        
        internal static string kObjectType_Object {
            get {
                return ResourceManager.GetString("kObjectType_Object", resourceCulture);
            }
        }
        
        internal static string kObjectType_Pattern {
            get {
                return ResourceManager.GetString("kObjectType_Pattern", resourceCulture);
            }
        }
        
        internal static string kObjectType_Railings {
            get {
                return ResourceManager.GetString("kObjectType_Railings", resourceCulture);
            }
        }
        
        internal static string kObjectType_Roof {
            get {
                return ResourceManager.GetString("kObjectType_Roof", resourceCulture);
            }
        }
        
        internal static string kObjectType_Stairs {
            get {
                return ResourceManager.GetString("kObjectType_Stairs", resourceCulture);
            }
        }
        
        internal static string kObjectType_Wall {
            get {
                return ResourceManager.GetString("kObjectType_Wall", resourceCulture);
            }
        }
        
        internal static string kPrompt_ConfirmDelete {
            get {
                return ResourceManager.GetString("kPrompt_ConfirmDelete", resourceCulture);
            }
        }
        
        internal static string kPrompt_ConfirmDeleteSavedGames {
            get {
                return ResourceManager.GetString("kPrompt_ConfirmDeleteSavedGames", resourceCulture);
            }
        }
        
        internal static string kPrompt_ConfirmRestore {
            get {
                return ResourceManager.GetString("kPrompt_ConfirmRestore", resourceCulture);
            }
        }
        
        internal static string kPrompt_ConfirmUninstall {
            get {
                return ResourceManager.GetString("kPrompt_ConfirmUninstall", resourceCulture);
            }
        }
        
        internal static string kPrompt_ExitWithDownloadingWarning {
            get {
                return ResourceManager.GetString("kPrompt_ExitWithDownloadingWarning", resourceCulture);
            }
        }
        
        internal static string kPrompt_ExitWithUploadingWarning {
            get {
                return ResourceManager.GetString("kPrompt_ExitWithUploadingWarning", resourceCulture);
            }
        }
        
        internal static string kPrompt_InstallEADM {
            get {
                return ResourceManager.GetString("kPrompt_InstallEADM", resourceCulture);
            }
        }
        
        internal static string kPrompt_InstallOrigin {
            get {
                return ResourceManager.GetString("kPrompt_InstallOrigin", resourceCulture);
            }
        }
        
        internal static string kPrompt_OverwriteFile {
            get {
                return ResourceManager.GetString("kPrompt_OverwriteFile", resourceCulture);
            }
        }
        
        internal static string kPrompt_OverwriteFile_Mac {
            get {
                return ResourceManager.GetString("kPrompt_OverwriteFile_Mac", resourceCulture);
            }
        }
        
        internal static string kPrompt_PromptToUpdate {
            get {
                return ResourceManager.GetString("kPrompt_PromptToUpdate", resourceCulture);
            }
        }
        
        internal static string kPrompt_UpdateAvailable {
            get {
                return ResourceManager.GetString("kPrompt_UpdateAvailable", resourceCulture);
            }
        }
        
        internal static string kQuestion_Reinstall {
            get {
                return ResourceManager.GetString("kQuestion_Reinstall", resourceCulture);
            }
        }
        
        internal static string kTransferState_Downloading {
            get {
                return ResourceManager.GetString("kTransferState_Downloading", resourceCulture);
            }
        }
        
        internal static string kTransferState_Installed {
            get {
                return ResourceManager.GetString("kTransferState_Installed", resourceCulture);
            }
        }
        
        internal static string kTransferState_QueuedForDownload {
            get {
                return ResourceManager.GetString("kTransferState_QueuedForDownload", resourceCulture);
            }
        }
        
        internal static string kTransferState_QueuedForProcessing {
            get {
                return ResourceManager.GetString("kTransferState_QueuedForProcessing", resourceCulture);
            }
        }
        
        internal static string kTransferState_Uploaded {
            get {
                return ResourceManager.GetString("kTransferState_Uploaded", resourceCulture);
            }
        }
        
        internal static string kTransferState_Uploading {
            get {
                return ResourceManager.GetString("kTransferState_Uploading", resourceCulture);
            }
        }
        
        internal static string kUpdatesLabel_GameUpToDate {
            get {
                return ResourceManager.GetString("kUpdatesLabel_GameUpToDate", resourceCulture);
            }
        }
        
        internal static string kUpdatesLabel_NewVersionAvailable {
            get {
                return ResourceManager.GetString("kUpdatesLabel_NewVersionAvailable", resourceCulture);
            }
        }
        
        internal static string kUpdatesOption_AutomaticUpdate {
            get {
                return ResourceManager.GetString("kUpdatesOption_AutomaticUpdate", resourceCulture);
            }
        }
        
        internal static string kUpdatesOption_UpdateManually {
            get {
                return ResourceManager.GetString("kUpdatesOption_UpdateManually", resourceCulture);
            }
        }
        
        internal static string kWarn_LauncherRunning {
            get {
                return ResourceManager.GetString("kWarn_LauncherRunning", resourceCulture);
            }
        }
        
        internal static string kWarn_SaveGame_RunWithoutCC {
            get {
                return ResourceManager.GetString("kWarn_SaveGame_RunWithoutCC", resourceCulture);
            }
        }
        
        internal static string kWarn_UninstallationOfWorldsCancelledByUser {
            get {
                return ResourceManager.GetString("kWarn_UninstallationOfWorldsCancelledByUser", resourceCulture);
            }
        }
        
        internal static string kWarn_VerifyEPDependenciesFail {
            get {
                return ResourceManager.GetString("kWarn_VerifyEPDependenciesFail", resourceCulture);
            }
        }
        
        internal static string RequiresEP_Generic {
            get {
                return ResourceManager.GetString("RequiresEP_Generic", resourceCulture);
            }
        }
        
        internal static string RequiresEP_Generic_MAC {
            get {
                return ResourceManager.GetString("RequiresEP_Generic_MAC", resourceCulture);
            }
        }
        
        internal static string RequiresEP1 {
            get {
                return ResourceManager.GetString("RequiresEP1", resourceCulture);
            }
        }
        
        internal static string RequiresEP10 {
            get {
                return ResourceManager.GetString("RequiresEP10", resourceCulture);
            }
        }
        
        internal static string RequiresEP2 {
            get {
                return ResourceManager.GetString("RequiresEP2", resourceCulture);
            }
        }
        
        internal static string RequiresEP3 {
            get {
                return ResourceManager.GetString("RequiresEP3", resourceCulture);
            }
        }
        
        internal static string RequiresEP4 {
            get {
                return ResourceManager.GetString("RequiresEP4", resourceCulture);
            }
        }
        
        internal static string RequiresEP5 {
            get {
                return ResourceManager.GetString("RequiresEP5", resourceCulture);
            }
        }
        
        internal static string RequiresEP6 {
            get {
                return ResourceManager.GetString("RequiresEP6", resourceCulture);
            }
        }
        
        internal static string RequiresEP7 {
            get {
                return ResourceManager.GetString("RequiresEP7", resourceCulture);
            }
        }
        
        internal static string RequiresEP8 {
            get {
                return ResourceManager.GetString("RequiresEP8", resourceCulture);
            }
        }
        
        internal static string RequiresEP9 {
            get {
                return ResourceManager.GetString("RequiresEP9", resourceCulture);
            }
        }
        
        internal static string RequiresEP11 {
            get {
                return ResourceManager.GetString("RequiresEP11", resourceCulture);
            }
        }
        
        internal static string RequiresSP1 {
            get {
                return ResourceManager.GetString("RequiresSP1", resourceCulture);
            }
        }
        
        internal static string RequiresSP2 {
            get {
                return ResourceManager.GetString("RequiresSP2", resourceCulture);
            }
        }
        
        internal static string RequiresSP3 {
            get {
                return ResourceManager.GetString("RequiresSP3", resourceCulture);
            }
        }
        
        internal static string RequiresSP4 {
            get {
                return ResourceManager.GetString("RequiresSP4", resourceCulture);
            }
        }
        
        internal static string RequiresSP5 {
            get {
                return ResourceManager.GetString("RequiresSP5", resourceCulture);
            }
        }
        
        internal static string RequiresSP6 {
            get {
                return ResourceManager.GetString("RequiresSP6", resourceCulture);
            }
        }
        
        internal static string RequiresSP7 {
            get {
                return ResourceManager.GetString("RequiresSP7", resourceCulture);
            }
        }
        
        internal static string RequiresSP8 {
            get {
                return ResourceManager.GetString("RequiresSP8", resourceCulture);
            }
        }
        
        internal static string SP1 {
            get {
                return ResourceManager.GetString("SP1", resourceCulture);
            }
        }
        
        internal static string SP2 {
            get {
                return ResourceManager.GetString("SP2", resourceCulture);
            }
        }
        
        internal static string SP3 {
            get {
                return ResourceManager.GetString("SP3", resourceCulture);
            }
        }
        
        internal static string SP4 {
            get {
                return ResourceManager.GetString("SP4", resourceCulture);
            }
        }
        
        internal static string SP5 {
            get {
                return ResourceManager.GetString("SP5", resourceCulture);
            }
        }
        
        internal static string SP6 {
            get {
                return ResourceManager.GetString("SP6", resourceCulture);
            }
        }
        
        internal static string SP7 {
            get {
                return ResourceManager.GetString("SP7", resourceCulture);
            }
        }
        
        internal static string SP8 {
            get {
                return ResourceManager.GetString("SP8", resourceCulture);
            }
        }
        
        internal static string SP9 {
            get {
                return ResourceManager.GetString("SP9", resourceCulture);
            }
        }
    }
}
