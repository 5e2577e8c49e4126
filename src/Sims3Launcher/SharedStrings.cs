namespace Sims3Launcher
{
	/// <summary>
	/// This class holds common strings used across the launcher.
	/// </summary>
	public class SharedStrings
	{
		/// <summary>
		/// The URI used to get the default manifest for Windows. 
		/// It will be suffixed by the manifest version number. 
		/// </summary>
		public const string kDefaultUserManifest = "defaultUserManifest:";

		/// <summary>
		/// GUID used to identify this app in registry keys.
		/// </summary>
		public const string kLauncherGUID = "0245C82B-EB81-4cb7-93B9-63FD94736297";

		/// <summary>LCM Protocol Prefix </summary>
		public const string kLCMProtocolPrefix = "sims3";
		/// <summary>Command that triggers LCM Download </summary>
		public const string kLCMDownloadProtocolCommandPrefix = kLCMProtocolPrefix+"://";
		/// <summary>LCM download prefix </summary>
		public const string kLCMDownloadPrefix = "sims3://download/";
		/// <summary>LCM Download Asset ID Parameter Prefix</summary>
		public const string kLCMAssetIdParamPrefix = "assetId=";
		/// <summary>LCM Download Asset ID Prefix</summary>
		public const string kLCMAssetIdPrefix = "assetId";
		/// <summary>LCM Download OFB ID Prefix</summary>
		public const string kLCMOfbIdParamPrefix = "ofbId=";
		/// <summary>LCM download OFB ID</summary>
		public const string kLCMOfbIdParam = "ofbId";
		/// <summary>Parameter used to pass in the store auth token.</summary>
		public const string kLCMStoreAuthTokenParam = "encryptedAuthToken";
		/// <summary>
		/// These are cookie names for the plain and secure auth tokens. kLCMStoreAuthTokenParam is
		/// the query-parameter name instead.
		/// </summary>
		public const string kLCMCookie_AuthToken = "authTok";
		public const string kLCMCookie_SecureAuthToken = "secureTok";
		/// <summary>
		/// This is a standalone literal. kLCMDownloadPrefix also repeats "sims3" by hand, so
		/// neither follows a change to kLCMProtocolPrefix.
		/// </summary>
		public const string kLCMOFBItemPrefix = "OFB-SIM3:";
		public const string kLCMContentName = "name";
	}
}
