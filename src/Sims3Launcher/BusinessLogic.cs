using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using System.Drawing;
using System.Diagnostics;
using System.Security.Permissions;
using System.Threading;
using System.Security;
using System.Timers;
using System.ComponentModel;
using System.Xml;
using System.Xml.XPath;
using System.Text.RegularExpressions;
using System.Collections.ObjectModel;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Collections;
using Sims3Launcher.Localization;
using Sims3Launcher.UI;
using Sims3Launcher;
using System.Xml.Serialization;
using System.Globalization;
using SharedDotNet;
using System.Security.Cryptography;
using Sims3;
using Sims3.Net;

namespace Sims3Launcher
{
	/// <summary>
	/// Sealed holder for the launcher's native-engine wrappers. Its facet fields belong to the
	/// instance and are fixed at construction, while the ready/not-ready/stopped state is static,
	/// so that state is shared by every instance and survives ConstructSingleton being called
	/// again.
	/// </summary>
	public sealed class BusinessLogic
	{
        #region API Version

        // This Business Logic Interface version number. The launcher must be able to
        // support this version number exactly.
        private const int S3LAUNCHER_API_VERSION = 1;

        #endregion

        #region Constants

        /// <summary>
        /// Byte size of the inline content-name buffer in S3L_GenericItem and the scan limit of its
        /// UTF-8 decoder; it has to equal the native structure's field size, or every field after
        /// the name would be read at the wrong offset.
        /// </summary>
        private const int S3L_MAX_NAME_SIZE = 512;
        /// <summary>
        /// Byte size used for the fixed text fields of the media item layouts, for the unmanaged
        /// buffers lent to the version, file-path and package-id calls, and as the cap when
        /// decoding native error messages.
        /// </summary>
        private const int S3L_MAX_TEXT_SIZE = 512;
        /// <summary>
        /// Number of 64-bit friend IDs laid out inline in S3L_HolidayGreetingCardItem, which adds
        /// 100 × 8 = 800 bytes to that structure.
        /// </summary>
        private const int MAX_NUM_FRIENDS = 100;

		#endregion

        #region Class Variables

        /// <summary>
        /// The one shared instance; it is null until ConstructSingleton runs, so Instance read
        /// before then returns null and any member access through it throws.
        /// </summary>
        static BusinessLogic sInstance = null;
        /// <summary>
        /// Lock guarding only mbBusinessLogicState; the reads in IsReady and IsStopped and the
        /// writes in S3LGlobal.Init and Shutdown all take it, so a native callback thread and the
        /// UI thread see a consistent value.
        /// </summary>
        static object mBusinessLogicSyncObj = new object();
        /// <summary>
        /// Lifecycle of the native engine: eNotReady until Init succeeds, eReady while it can be
        /// driven, and eStopped once Shutdown begins; only another successful Init moves the state
        /// back to eReady.
        /// </summary>
        enum BusinessLogicState { eNotReady, eReady, eStopped };
        static BusinessLogicState mbBusinessLogicState = BusinessLogicState.eNotReady;

        #endregion

        #region Instance Variables

        /// <summary>
        /// Each facet is created once in the private constructor and exposed through a read-only
        /// property below, and none is replaced later, so a reference to one, such as Online, stays
        /// tied to this instance.
        /// </summary>
        private S3LEvents       mEvents;
        private S3LGlobal       mGlobal;
        private S3LThumbnail    mThumbnail;
        private S3LGameController    mGameController;
        private S3LInterprocess mInterprocess;
		private S3LTesting      mTesting;
        private S3LOnline       mOnline;
        private S3LPatchManager mPatchManager;
		private S3LSupport      mSupport;
		private S3LInstall		mInstall;
        private S3LMedia        mMedia;
        private S3LUpload       mUpload;
        private S3LDownload     mDownload;

        #endregion
        

        /// <summary>
        /// Placeholder version used when the engine cannot report one: Version returns it when the
        /// native call fails or throws, GetProductVersion for a null pointer, and GameVersion on an
        /// exception.
        /// </summary>
        private static readonly string kZeroVersion = "0.0.0.0";

        #region Functions

        /// <summary>
        /// Generic native entry that runs a function chosen by key and returns a pointer to an ANSI
        /// string; FunctionProxy below is its managed wrapper.
        /// </summary>
        [DllImport("TSLHost.dll")]
        private static extern IntPtr S3L_FunctionProxy(S3L_FunctionProxyKey fnKey);

        /// <summary>
        /// Creates the instance and all its facets and has to run before Instance is read. Calling
        /// it again replaces the instance but not the static state, so IsReady afterwards still
        /// reflects the earlier Init.
        /// </summary>
        public static void ConstructSingleton()
        {
            sInstance = new BusinessLogic();
        }

        public static BusinessLogic Instance
        {
            get
            {
                return sInstance;
            }
        }

        public S3LEvents Events { get { return mEvents; } }

        public S3LGlobal Global { get { return mGlobal; } }

        public S3LThumbnail Thumbnail { get { return mThumbnail; } }

        public S3LGameController GameController { get { return mGameController; } }

        public S3LInterprocess Interprocess { get { return mInterprocess; } }

		public S3LTesting Testing { get { return mTesting; } }

        public S3LOnline Online { get { return mOnline; } }

        public S3LPatchManager PatchManager { get { return mPatchManager; } }

		public S3LSupport Support { get { return mSupport; } }

		public S3LInstall Install { get { return mInstall; } }

        public S3LMedia Media { get { return mMedia; } }

        public S3LUpload Upload { get { return mUpload; } }

        public S3LDownload Download { get { return mDownload; } }

        /// <summary>
        /// Builds every facet up front; none of these constructors calls into the DLL, the patch
        /// manager's only wiring its background worker, so the native engine does not need to be
        /// initialized yet.
        /// </summary>
        private BusinessLogic()
        {
            mEvents = new S3LEvents();
            mGlobal = new S3LGlobal();
            mThumbnail = new S3LThumbnail();
            mGameController = new S3LGameController();
            mInterprocess = new S3LInterprocess();
			mTesting = new S3LTesting();
            mOnline = new S3LOnline();
            mPatchManager = new S3LPatchManager();
            mSupport = new S3LSupport();
			mInstall = new S3LInstall();
            mMedia = new S3LMedia();
            mUpload = new S3LUpload();
            mDownload = new S3LDownload();
        }

        /// <summary>
        /// True only in eReady, so it is false both before Init succeeds and after Shutdown;
        /// Update, ParseCookies and StartLoad use it as their gate.
        /// </summary>
        public bool IsReady
        {
            get
            {
                bool retVal;
                lock (mBusinessLogicSyncObj) { retVal = (mbBusinessLogicState == BusinessLogicState.eReady); };
                return retVal;
            }
        }

        /// <summary>
        /// True only once Shutdown has begun; the event proxies use it to drop callbacks, while
        /// eNotReady still lets them through, which matters because Init registers the callbacks
        /// before the native engine is initialized.
        /// </summary>
        public bool IsStopped
        {
            get
            {
                bool retVal;
                lock (mBusinessLogicSyncObj) { retVal = (mbBusinessLogicState == BusinessLogicState.eStopped); };
                return retVal;
            }
        }

        /// <summary>
        /// Copies the native ANSI result into a managed string, a null pointer giving null; any
        /// exception from the call, such as a missing DLL or entry point, also gives null, so
        /// callers cannot tell the two cases apart.
        /// </summary>
        public string FunctionProxy(S3L_FunctionProxyKey fnKey)
        {
            try
            {
                return Marshal.PtrToStringAnsi(S3L_FunctionProxy(fnKey));
            }
            catch (Exception)
            {
                return null;
            }
        }

        #endregion


		#region S3LTesting

		/// <summary>
		/// Test hooks; the members marked Conditional("EA_DEBUG") have their call sites removed by
		/// the compiler when that symbol is not defined, so calls to them compile to nothing in
		/// such builds.
		/// </summary>
		public sealed class S3LTesting
		{
			[DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
			[Conditional("EA_DEBUG")]
			private static extern void S3L_RunTest([In, MarshalAs(UnmanagedType.U4)] UInt32 testNumber);

			[DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
			[return: MarshalAs(UnmanagedType.I1)]
			private static extern bool S3L_PostPipeMessage(S3L_ServerName pipename, S3L_NamedPipeMessage message, [MarshalAs(UnmanagedType.LPWStr)] string messageData);

			[Conditional("EA_DEBUG")]
			private void RunTest(UInt32 testNumber)
			{
			}

			/// <summary>
			/// Returns false and makes no native call, so callers get false for every server,
			/// message and text.
			/// </summary>
			public bool PostPipeMessage(S3L_ServerName sever, S3L_NamedPipeMessage message, string msgText)
			{
				return false;
			}

			[Conditional("EA_DEBUG")]
			public void RunLogoutFromGameSide()
			{
			}

			[Conditional("EA_DEBUG")]
			public void RunLoginFromGameSide()
			{
			}

		}

		#endregion

        #region S3LInterprocess

        /// <summary>
        /// Interprocess marshals parsed calls for ease of processing, from JS calls and
        /// other less-static inputs to the viral launcher.
        /// </summary>
        public sealed class S3LInterprocess
        {
            /// <summary>
            /// The cookie functions return pointers to ANSI strings held by the native side; the
            /// wrappers below copy them with PtrToStringAnsi and do not free them.
            /// </summary>
            [DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
            private static extern IntPtr S3L_Cookie_GetKeyString(S3L_CookieKeys key);
            [DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
            private static extern IntPtr S3L_Cookie_GetValueByKey(S3L_CookieKeys key);
            [DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
            private static extern IntPtr S3L_Cookie_SearchForValue(S3L_CookieKeys key);
            [DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I1)]
            private static extern bool S3L_Cookie_SetValueByKey(S3L_CookieKeys key, [MarshalAs(UnmanagedType.LPStr), In] string valStr);
            [DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I1)]
            private static extern bool S3L_IESetCookie([MarshalAs(UnmanagedType.LPWStr), In] string urlStr, [MarshalAs(UnmanagedType.LPWStr), In] string nameStr, [MarshalAs(UnmanagedType.LPWStr), In] string valStr);

            /// <summary>
            /// Maps a cookie key to its name string; an exception gives null, and a null pointer
            /// from the DLL also becomes null through PtrToStringAnsi.
            /// </summary>
            public string GetKeyString(S3L_CookieKeys key)
            {
                try
                {
                    return Marshal.PtrToStringAnsi(S3L_Cookie_GetKeyString(key));
                }
                catch (Exception)
                {
                    return null;
                }
            }

            public string GetValueByKey(S3L_CookieKeys key)
            {
                try
                {
                    return Marshal.PtrToStringAnsi(S3L_Cookie_GetValueByKey(key));
                }
                catch (Exception)
                {
                    return null;
                }
            }

            public string SearchForValue(S3L_CookieKeys key)
            {
                try
                {
                    return Marshal.PtrToStringAnsi(S3L_Cookie_SearchForValue(key));
                }
                catch (Exception)
                {
                    return null;
                }
            }

            /// <summary>
            /// Null and empty both send an empty string, so the native side never receives a null
            /// pointer; the native success flag and any exception are both discarded, so a caller
            /// cannot learn whether the value was stored.
            /// </summary>
            public void SetValueByKey(S3L_CookieKeys key, string val)
            {
                try
                {
                    if (String.IsNullOrEmpty(val))
                    {
                        S3L_Cookie_SetValueByKey(key, String.Empty);
                    }
                    else
                    {
                        S3L_Cookie_SetValueByKey(key, val);
                    }
                }
                catch (Exception)
                {
                }
            }

            /// <summary>
            /// Private and written only by ParseCookies from the page's document domain; the value
            /// lives in the native cookie table, not in this object.
            /// </summary>
            private string Domain
            {
                get
                {
                    return GetValueByKey(S3L_CookieKeys.S3L_CK_DomainKey);
                }
                set
                {
                    SetValueByKey(S3L_CookieKeys.S3L_CK_DomainKey, value);
                }
            }

            /// <summary>
            /// Reads and writes the auth-token slot of the native cookie table; setting null stores
            /// an empty string through SetValueByKey, and a failed read returns null.
            /// </summary>
            public string AuthToken 
            {
                get
                {
                    return GetValueByKey(S3L_CookieKeys.S3L_CK_AuthToken);
                }
                set
                {
                    SetValueByKey(S3L_CookieKeys.S3L_CK_AuthToken, value);
                }
            }

            /// <summary>
            /// Returns false only when the engine is not ready; otherwise it records the page
            /// domain, logs in with the whole cookie header when it mentions authTok, logs out when
            /// that login fails or no token is present, and returns true whatever the login
            /// outcome. Example: "a=1; authTok=xyz" leads to Login("a=1; authTok=xyz"), and a false
            /// result from it is followed by Logout.
            /// </summary>
            public bool ParseCookies(HtmlDocument doc)
            {
                // double checking, as this may suddenly be called again during
                // WB launch. It can happen. WB is great!

                // If the main turnstile business logic isn't up or has crashed,
                // there's nothing that can be done.
                if (!BusinessLogic.Instance.IsReady) // If things ain't initialized, don't bother..
                    return false;

                // doc has to be non-null: a null document throws here, and ParseCookies has no try
                // block to catch it, unlike the native wrappers around it.
                BusinessLogic.Instance.Interprocess.Domain = doc.Domain;
                string cookies = doc.Cookie;
                bool loginSuccess = false;
                // A plain case-sensitive substring test, so any cookie header with authTok in a
                // name or value qualifies; the native login receives the full header string, not
                // just the token.
                if (!String.IsNullOrEmpty(cookies) && cookies.Contains("authTok"))
                {
                    loginSuccess = BusinessLogic.Instance.Online.Login(cookies);
                }

                if (!loginSuccess)
                    BusinessLogic.Instance.Online.Logout();

                return true;
            }

            /// <summary>
            /// Sends URL, name and data to native code as UTF-16 strings; an exception gives false,
            /// the same as a native failure.
            /// </summary>
            public bool IESetCookie(string ieCookieUrl, string lbszCookieName, string lpszCookieData)
            {
                try
                {
                    return S3L_IESetCookie(ieCookieUrl, lbszCookieName, lpszCookieData);
                }
                catch (Exception)
                {
                    return false;
                }
            }

        } // end class S3LInterprocess

        #endregion // S3LInterprocess
		
	    #region S3LGlobal

        /// <summary>
        /// Engine lifecycle and application-level queries: Init, Update and Shutdown drive the
        /// native engine and the shared state flag, while the properties are thin wrappers that
        /// turn exceptions into null, false, zero or a fixed value.
        /// </summary>
        public sealed class S3LGlobal
        {
            [DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
            private static extern void S3L_g_SetTelemetryOptIn([MarshalAs(UnmanagedType.I1)] bool bOptIn);
            [DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
            private static extern void S3L_SetLocale([MarshalAs(UnmanagedType.LPStr), In] string vpLocaleString);
            [DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
            private static extern IntPtr S3L_g_GetLocaleName();
            [DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
            private static extern void S3L_g_SetDataBuildArgs([MarshalAs(UnmanagedType.LPStr), In] string pDataBuildArgs);
            [DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
            private static extern S3L_StartupErrorCode S3L_g_InitBusinessLogicEngine();
            [DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
            private static extern void S3L_g_UpdateBusinessLogicEngine();
            [DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
            private static extern void S3L_g_SendBusinesLogicRequest(S3L_BusinesLogicRequest req);
            [DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
            private static extern void S3L_g_DestroyBusinessLogicEngine();
            /// <summary>
            /// Fills a caller-owned buffer of nBufferSize bytes and reports success; Version
            /// allocates and frees that buffer.
            /// </summary>
            [DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I1)]
            private static extern bool S3L_g_getVersion(IntPtr pVersionBuf, uint nBufferSize);
            [DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
            private static extern int S3L_g_getBLCVersion();
            [DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
            private static extern IntPtr S3L_g_GetGameExeName();
            [DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I1)]
            private static extern bool S3L_g_IsUploadInProgress();
            [DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I1)]
            private static extern bool S3L_g_IsDownloadInProgress();
            [DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I1)]
            private static extern bool S3L_g_IsAutoCloseEnabled();
            /// <summary>
            /// With a BStr return, the marshaller copies the native BSTR into a managed string and
            /// frees it, unlike the IntPtr imports above whose strings stay with the DLL.
            /// </summary>
            [DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.BStr)]
            private static extern string AppManager_GetUserDataPath();
            [DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I1)]
            private static extern bool AppManager_IsValidInstallation();
            [DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.BStr)]
            private static extern string AppManager_ForwardExecutable();
            /// <summary>
            /// Arguments travel as an array of UTF-16 string pointers, and the DLL computes the
            /// RTPResult from them.
            /// </summary>
            [DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
            private static extern RTPResult AppManager_OriginRequiredToPlay([MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPWStr)] string[] cmdLineArgs);
            [DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I1)]
            private static extern bool AppManager_SpawnExecutable([MarshalAs(UnmanagedType.LPWStr)] string exePath, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPWStr)] string[] cmdLineArgs);

            /// <summary>
            /// Neither accessor catches exceptions, unlike most properties here, so a missing DLL
            /// or entry point surfaces to the caller; the setter passes the locale as an ANSI
            /// string.
            /// </summary>
            public string Locale
            {
                get
                {
                    return Marshal.PtrToStringAnsi(S3L_g_GetLocaleName());
                }
                set
                {
                    S3L_SetLocale(value);
                }
            }

            /// <summary>
            /// Write-only: the choice is pushed straight to the engine, and nothing here stores it
            /// or reads it back.
            /// </summary>
            public bool TelemetryOptIn
            {
                set
                {
                    S3L_g_SetTelemetryOptIn(value);
                }
            }

            /// <summary>
            /// Collects the command-line arguments meant for the engine's data build into one
            /// space-separated string, keeping each argument's original case. Data arguments are
            /// matched on the lowercased text, while -l: is matched case-sensitively. Example:
            /// {"-Data2:US", "-l:en", "-w"} yields "-Data2:US -l:en " with a trailing space; no
            /// match gives an empty string.
            /// </summary>
            private string GetDataBuildArgs(string[] cmdArgs)
            {
                // Not anchored at the start, so any argument that ends in data, optional digits,
                // ':' or '=', then word characters or hyphens matches, for example "-data:1",
                // "-data2:us" and "/data=abc".
                Regex dataCmdMatch = new Regex(@"data([0-9]+)?(:|=)([\w-]+)$"); // "-data:1", "-data2:US"
                StringBuilder dataArgs = new StringBuilder();
                foreach (string cmd in cmdArgs)
                {
                    string lowerCmd = cmd.ToLowerInvariant();
                    if (dataCmdMatch.IsMatch(lowerCmd))
                    {
                        dataArgs.AppendFormat("{0} ", cmd);
                        continue;
                    }
                    else if (cmd.StartsWith("-l:"))
                    {
                        dataArgs.AppendFormat("{0} ", cmd);
                        continue;
                    }
                }

                return dataArgs.ToString();
            }

            /// <summary>
            /// Returns the native startup code; only Success and IncompatibleVersion switch the
            /// shared state to ready, so after any other code Update, ParseCookies and StartLoad
            /// stay inert. A managed exception anywhere in the sequence yields InitManagersError
            /// and leaves the state as it was.
            /// </summary>
            public S3L_StartupErrorCode Init(string[] cmdArgs)
            {
                try
                {
                    UserLog.LogMessage("Starting business logic");

                    // InitCallbacks before S3L_g_InitBusinessLogicEngine if callbacks are needed from
                    //   within the DLL init codepath.
                    BusinessLogic.Instance.Events.InitCallbacks();

                    // Threads used to be started in S3L_g_InitBusinessLogicEngine but initialization of statics
                    //   inside the DLL wasn't always completed before threads were started. Instead of needing to
                    //   re-architecture all of the threads, they are now started here. Initialization of statics
                    //   can and should probably continue to occur in S3L_g_InitBusinessLogicEngine
                    DownloadList downloadList = DownloadList.Instance;
                    UploadList uploadList = UploadList.Instance;
                    InstallList installList = InstallList.Instance;

                    // The data-build arguments are sent before the engine is initialized; when
                    // none are found, the native setter is not called at all.
                    string datacmds = GetDataBuildArgs(cmdArgs);
                    if (!String.IsNullOrEmpty(datacmds))
                    {
                        S3L_g_SetDataBuildArgs(datacmds);
                    }

                    S3L_StartupErrorCode InitError = S3L_g_InitBusinessLogicEngine();
                    // IncompatibleVersion still counts as usable, so the caller gets that code
                    // back with the engine already marked ready and decides what to show.
                    if (InitError == S3L_StartupErrorCode.S3L_Startup_Success || 
                        InitError == S3L_StartupErrorCode.S3L_Startup_IncompatibleVersion)
                    {
                        // If InitError is S3L_Startup_OnlyContentMigration, the WM will be set to
                        // S3L_Startup_NoError
                        lock (mBusinessLogicSyncObj)
                        {
                            mbBusinessLogicState = BusinessLogicState.eReady;
                        };
                    }

                    return InitError;
                }
                catch (Exception)
                {
                    return S3L_StartupErrorCode.S3L_Startup_InitManagersError;
                }
            }

            /// <summary>
            /// Marks the state stopped before tearing anything down, so event proxies that fire
            /// during S3L_g_DestroyBusinessLogicEngine return at once instead of raising events;
            /// exceptions are swallowed, so the call always returns normally.
            /// </summary>
            public void Shutdown()
            {
                try
                {
                    UserLog.LogMessage("Shutting down business logic");

                    lock (mBusinessLogicSyncObj)
                    {
                        mbBusinessLogicState = BusinessLogicState.eStopped;
                    };

                    bool bIsLoading;
                    bIsLoading = DownloadList.Instance.IsLoadInProgress;
                    bIsLoading = UploadList.Instance.IsLoadInProgress;
                    bIsLoading = InstallList.Instance.IsLoadInProgress;

                    // Callbacks are handled before the engine is destroyed; the static delegate
                    // fields set by InitCallbacks are not cleared here, so pointers the DLL still
                    // holds keep referring to live delegates during destruction.
                    BusinessLogic.Instance.Events.DestroyCallbacks();
                    S3L_g_DestroyBusinessLogicEngine();
                }
                catch (Exception)
                {
                }
            }

            /// <summary>
            /// Advances the native engine by one step when ready and otherwise does nothing, so it
            /// can be called from a recurring tick before Init and after Shutdown without reaching
            /// native code.
            /// </summary>
            public void Update()
            {
                try
                {
                    if (BusinessLogic.Instance.IsReady)
                        S3L_g_UpdateBusinessLogicEngine();
                }
                catch (Exception)
                {
                }
            }

            /// <summary>
            /// Fire-and-forget: no result comes back and exceptions are dropped, so a failed
            /// request goes unnoticed by the caller.
            /// </summary>
            public void SendBusinesLogicRequest(S3L_BusinesLogicRequest req)
            {
                try
                {
                    S3L_g_SendBusinesLogicRequest(req);
                }
                catch (Exception)
                {
                }
            }
 
            public string Version
            {
                get
                {
                    IntPtr vInfo = IntPtr.Zero;
                    try
                    {
                        vInfo = Marshal.AllocHGlobal(S3L_MAX_TEXT_SIZE);
                        bool rc = S3L_g_getVersion(vInfo, S3L_MAX_TEXT_SIZE);
                        if (rc)
                            return Marshal.PtrToStringAnsi(vInfo);

                        return BusinessLogic.kZeroVersion;
                    }
                    catch (Exception)
                    {
                        return BusinessLogic.kZeroVersion;
                    }
                    finally
                    {
                        // deallocate memory
                        if (vInfo != IntPtr.Zero)
                            Marshal.FreeHGlobal(vInfo);
                    }
                }
            }

            /// <summary>
            /// The engine's interface version as an integer; an exception gives 0.
            /// </summary>
            public int BLCVersion
            {
                get
                {
                    try
                    {
                        return S3L_g_getBLCVersion();
                    }
                    catch (Exception)
                    {
                        return 0;
                    }
                }
            }

            public string GameExeName
            {
                get
                {
                    try
                    {
                        return Marshal.PtrToStringAnsi(S3L_g_GetGameExeName());
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                }
            }

            public bool IsUploadInProgress
            {
                get
                {
                    try
                    {
                        return S3L_g_IsUploadInProgress();
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                }
            }

            public bool IsDownloadInProgress
            {
                get
                {
                    try
                    {
                        return S3L_g_IsDownloadInProgress();
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                }
            }

            /// <summary>
            /// Checks downloads first and skips the upload query when one is running; each part
            /// already maps failures to false, so a failing DLL reads as no transfer.
            /// </summary>
            public bool IsTransferInProgress
            {
                get
                {
                    return IsDownloadInProgress || IsUploadInProgress;
                }
            }

            public bool IsAutoCloseEnabled
            {
                get
                {
                    try
                    {
                        return S3L_g_IsAutoCloseEnabled();
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                }
            }

            /// <summary>
            /// The marshalled BSTR copy of the user data path, or null when the call throws.
            /// </summary>
            public string UserDataPath
            {
                get
                {
                    try
                    {
                        return AppManager_GetUserDataPath();
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                }
            }

            public string ForwardExecutable
            {
                get
                {
                    try
                    {
                        return AppManager_ForwardExecutable();
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                }
            }

            public bool IsValidInstallation
            {
                get
                {
                    try
                    {
                        return AppManager_IsValidInstallation();
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                }
            }

            /// <summary>
            /// When the native check throws, the result is kStartNormally, so a failing call yields
            /// the normal-start value rather than an error.
            /// </summary>
            public RTPResult OriginRequiredToPlay(string[] cmdLineArgs)
            {
                try
                {
                    return AppManager_OriginRequiredToPlay(cmdLineArgs);
                }
                catch (Exception)
                {
                    return RTPResult.kStartNormally;
                }
            }
            /// <summary>
            /// Path and arguments go to native code as UTF-16 and the process is started there; an
            /// exception counts as a failed spawn.
            /// </summary>
            public bool SpawnExecutable(string exePath, string[] cmdLineArgs)
            {
                try
                {
                    return AppManager_SpawnExecutable(exePath, cmdLineArgs);
                }
                catch (Exception)
                {
                    return false;
                }
            }
        };

        #endregion // S3LGlobal

		#region S3LEvents

        /// <summary>
        /// Bridges native callbacks to .NET events. InitCallbacks wraps each private proxy in an
        /// unmanaged-callable delegate and gives its pointer to the DLL; when the engine calls
        /// back, the proxy drops calls in the stopped state and malformed batches, converts native
        /// strings and raises the matching public event synchronously on whichever thread the DLL
        /// called from, so a handler touching WinForms controls has to marshal to the UI thread
        /// itself.
        /// </summary>
        public sealed class S3LEvents
        {
            #region Events
            public delegate void DLStatusChangedDelegate(S3L_DownloadItem item, S3L_ChangeType change);
            public delegate void ULStatusChangedDelegate(S3L_UploadItem item, S3L_ChangeType change);
            public delegate void MediaStatusChangedDelegate(S3L_MediaItem item, S3L_ChangeType change);
            /// <summary>
            /// The handler's int goes back to the engine through StatusErrorProxy; with no handler,
            /// in the stopped state or after an exception, the engine receives 0.
            /// </summary>
            public delegate int StatusErrorDelegate(S3L_ErrorResultCode code, string strMessage, string strItemName);
            public delegate void StatusErrorForItemDelegate(S3L_PanelType ePanel, UInt32 key, S3L_ErrorResultCode code, string strMessage);
            public delegate void PlumbobDisplayDelegate(S3L_PanelType ePanel);
            public delegate void GameStateChangedDelegate(S3L_GameLaunchState eGameState);
            public delegate void InstallStatusChangedDelegate(S3L_InstallItem item, S3L_ChangeType change);
            public delegate void PanelDisplayDelegate(S3L_PanelType ePanel);
            public delegate void UploadsCompleteDelegate();

            public event DLStatusChangedDelegate DLStatusChangedEvent;
            public event ULStatusChangedDelegate ULStatusChangedEvent;
            public event MediaStatusChangedDelegate MediaStatusChangedEvent;
            public event StatusErrorDelegate StatusErrorEvent;
            public event StatusErrorForItemDelegate StatusErrorForItemEvent;
            public event PlumbobDisplayDelegate PlumbobDisplayEvent;
            public event GameStateChangedDelegate GameStateChangedEvent;
            public event InstallStatusChangedDelegate InstallStatusChangedEvent;
            public event PanelDisplayDelegate PanelDisplayEvent;
            public event UploadsCompleteDelegate UploadsCompleteEvent;

            [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
            private delegate void PlumbobDisplayFunction(S3L_PanelType ePanel);
            /// <summary>
            /// Static fields hold each delegate for the life of the process; a function pointer
            /// handed to the DLL stays valid only while its delegate remains reachable.
            /// </summary>
            private static PlumbobDisplayFunction pPlumbobDisplayFn = null;
            /// <summary>
            /// Cdecl signatures that match what the DLL calls; in the list callbacks the first
            /// argument is marshalled as one item structure, and SizeParamIndex = 2 sizes the
            /// change array from nItems.
            /// </summary>
            [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
            private delegate void MediaStatusChangedFunction([MarshalAs(UnmanagedType.LPStruct)] S3L_MediaItem pItems, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)] S3L_ChangeType[] pChanges, uint nItems);
            private static MediaStatusChangedFunction pMediaStatusFn = null;
            [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
            private delegate void ULStatusChangedFunction([MarshalAs(UnmanagedType.LPStruct)] S3L_UploadItem pItems, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)] S3L_ChangeType[] pChanges, uint nItems);
            private static ULStatusChangedFunction pULStatusFn = null;
            [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
            private delegate void DLStatusChangedFunction([MarshalAs(UnmanagedType.LPStruct)] S3L_DownloadItem pItems, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)] S3L_ChangeType[] pChanges, uint nItems);
            private static DLStatusChangedFunction pDLStatusFn = null;
            /// <summary>
            /// Message and item name arrive as raw pointers so the proxy can decode them as UTF-8
            /// instead of through the default ANSI string marshalling.
            /// </summary>
            [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
            private delegate int StatusErrorFunction(S3L_ErrorResultCode code, IntPtr strMessage, IntPtr strItemName);
            private static StatusErrorFunction pStatusErrorFn = null;
            [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
            private delegate void StatusErrorForItemFunction(S3L_PanelType ePanel, UInt32 key, S3L_ErrorResultCode code, IntPtr strMessage);
            private static StatusErrorForItemFunction pStatusErrorForItemFn = null;
            [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
            private delegate void GameStateChangedFunction(S3L_GameLaunchState eGameState);
            private static GameStateChangedFunction pGameStateChangeFn = null;
            [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
            private delegate void InstallStatusChangedFunction([MarshalAs(UnmanagedType.LPStruct)] S3L_InstallItem pItems, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)] S3L_ChangeType[] pChanges, uint nItems);
            private static InstallStatusChangedFunction pInstallResizeFn = null;
            [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
            private delegate void PanelDisplayFunction(S3L_PanelType ePanel);
            private static PanelDisplayFunction pPanelDisplayFn = null;
            [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
            private delegate void UploadsCompleteFunction();
            private static UploadsCompleteFunction pUploadsCompleteFn = null;
            /// <summary>
            /// The username is marshalled as an ANSI string, and the handler's bool goes back to
            /// native code as a one-byte value.
            /// </summary>
            [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I1)]
            private delegate bool PromptForCredentialsFunction([MarshalAs(UnmanagedType.LPStr)] string username);
            private static PromptForCredentialsFunction pPromptForCredentialsFn = null;
            [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I1)]
            private delegate bool PromptForShareCredentialsFunction([MarshalAs(UnmanagedType.LPStr)] string url);

            #endregion // Events

            #region DLLIMPORTS
            /// <summary>
            /// The registration functions take a raw pointer from
            /// Marshal.GetFunctionPointerForDelegate and, with no CallingConvention given, use the
            /// platform default convention.
            /// </summary>
            [DllImport("TSLHost.dll")]
            private static extern void S3L_g_setStatusErrorCallback(IntPtr pStatusErrorFn); // Sets important error callback
            [DllImport("TSLHost.dll")]
            private static extern void S3L_g_setStatusErrorForItemCallback(IntPtr pStatusErrorFn); // Sets important error callback
            [DllImport("TSLHost.dll")]
            private static extern void S3L_g_setPlumbobDisplayCallback(IntPtr pPlumbobDisplayFn); // Sets plumbob display callback
            [DllImport("TSLHost.dll")]
            private static extern void S3L_g_setPanelDisplayCallback(IntPtr pPanelDisplayFn); // Sets force display attention to app needed
            [DllImport("TSLHost.dll")]
            private static extern void S3L_g_setGameStateChangedCallback(IntPtr pGameStateChangeFn); // sets callback for when the game state changes

            [DllImport("TSLHost.dll")]
            private static extern void S3L_u_SetUploadsCompleteCallback(IntPtr pUploadsCompleteFn);

            [DllImport("TSLHost.dll")]
            private static extern void S3L_md_SetPromptForCredentialsCallback(IntPtr pUploadsCompleteFn);

            [DllImport("TSLHost.dll")]
            private static extern void S3L_mm_SetMediaStatusChangedCallback(IntPtr pMediaStatusFn); // sets callback for media item status changes
            [DllImport("TSLHost.dll")]
            private static extern void S3L_mu_SetUploadsStatusChangedCallback(IntPtr pULStatusFn); // sets callback for upload status changes
            [DllImport("TSLHost.dll")]
            private static extern void S3L_md_SetDownloadsStatusChangedCallback(IntPtr pDLStatusFn); // sets callback for download status changes
            [DllImport("TSLHost.dll")]
            private static extern void S3L_mi_SetInstallItemsSizeChangedCallback(IntPtr pInstallResizeFn); // sets callback for install items size changed
            #endregion // DLLIMPORTS

            #region Methods
            /// <summary>
            /// Forwards a change only when exactly one item arrives: a batch with nItems of 0 or of
            /// 2 and more, or a null item or change array, is dropped, and only pChanges[0] is
            /// passed on. Exceptions from handlers are swallowed so they do not unwind into native
            /// code.
            /// </summary>
            private void MediaStatusChangedProxy(S3L_MediaItem pItems, S3L_ChangeType[] pChanges, uint nItems)
            {
                try {
                    if (BusinessLogic.Instance.IsStopped)
                        return;
                    if (pItems == null || pChanges == null || nItems != 1)
                        return;
                    // Cannot return from a finally block, call them back where they used to be
                    if (MediaStatusChangedEvent != null) { MediaStatusChangedEvent(pItems, pChanges[0]); }
                }
                catch (Exception)
                {
                }
            }
            /// <summary>
            /// Same single-item and stopped-state rules as MediaStatusChangedProxy, for upload
            /// changes.
            /// </summary>
            private void ULStatusChangedProxy(S3L_UploadItem pItems, S3L_ChangeType[] pChanges, uint nItems)
            {
                try
                {
                    if (BusinessLogic.Instance.IsStopped)
                        return;
                    if (pItems == null || pChanges == null || nItems != 1)
                        return;
                    // Cannot return from a finally block, call them back where they used to be
                    if (ULStatusChangedEvent != null) { ULStatusChangedEvent(pItems, pChanges[0]); }
                }
                catch (Exception)
                {
                }
            }
            /// <summary>
            /// Same single-item and stopped-state rules as MediaStatusChangedProxy, for download
            /// changes.
            /// </summary>
            private void DLStatusChangedProxy(S3L_DownloadItem pItems, S3L_ChangeType[] pChanges, uint nItems)
            {
                try
                {
                    if (BusinessLogic.Instance.IsStopped)
                        return;
                    if (pItems == null || pChanges == null || nItems != 1)
                        return;
                    // Cannot return from a finally block, call them back where they used to be
                    if (DLStatusChangedEvent != null) { DLStatusChangedEvent(pItems, pChanges[0]); }
                }
                catch (Exception)
                {
                }
            }

            /// <summary>
            /// Same single-item and stopped-state rules as MediaStatusChangedProxy, for changes to
            /// items waiting to be installed.
            /// </summary>
            private void InstallStatusChangedProxy(S3L_InstallItem pItems, S3L_ChangeType[] pChanges, uint nItems)
            {
                try
                {
                    if (BusinessLogic.Instance.IsStopped)
                        return;
                    if (pItems == null || pChanges == null || nItems != 1)
                        return;

                    // Cannot return from a finally block, call them back where they used to be
                    if (InstallStatusChangedEvent != null) { InstallStatusChangedEvent(pItems, pChanges[0]); }
                }
                catch (Exception)
                {
                }
            }

            /// <summary>
            /// Decodes both strings with Utf8BytesToString, which copies a fixed 512-byte window
            /// from each pointer and stops at the first zero byte; a null pointer becomes an empty
            /// string. With several subscribers the value returned is the last handler's, by
            /// multicast delegate rules; the stopped state, no subscriber or an exception give 0.
            /// </summary>
            private int StatusErrorProxy(S3L_ErrorResultCode code, IntPtr strMessage, IntPtr strItemName)
            {
                try
                {
                    if (BusinessLogic.Instance.IsStopped)
                        return 0;

                    string message = String.Empty;
                    if (strMessage != IntPtr.Zero)
                    {
                        message = S3LSupport.Utf8BytesToString(strMessage, S3L_MAX_TEXT_SIZE);
                    }

                    string itemName = String.Empty;
                    if (strItemName != IntPtr.Zero)
                    {
                        itemName = S3LSupport.Utf8BytesToString(strItemName, S3L_MAX_TEXT_SIZE);
                    }

                    // Cannot return from a finally block, call them back where they used to be
                    if (StatusErrorEvent != null)
                    {
                        return StatusErrorEvent(code, message, itemName);
                    }
                }
                catch (Exception)
                {
                }
                return 0;
            }

            /// <summary>
            /// Like StatusErrorProxy but tied to a panel and an item key, decoding only the message
            /// and returning nothing to the engine.
            /// </summary>
            private void StatusErrorForItemProxy(S3L_PanelType ePanel, UInt32 key, S3L_ErrorResultCode code, IntPtr strMessage)
            {
                
                try
                {
                    if (BusinessLogic.Instance.IsStopped)
                        return;

                    string message = String.Empty;
                    if (strMessage != IntPtr.Zero)
                    {
                        message = S3LSupport.Utf8BytesToString(strMessage, S3L_MAX_TEXT_SIZE);
                    }

                    // Cannot return from a finally block, call them back where they used to be
                    if (StatusErrorForItemEvent != null) 
                    {
                        StatusErrorForItemEvent(ePanel, key, code, message);
                    }
                }
                catch (Exception)
                {
                }
            }

            /// <summary>
            /// Raises GameStateChangedEvent with the launch state unchanged unless the engine has
            /// been stopped; handler exceptions are swallowed.
            /// </summary>
            private void GameStateChangedProxy(S3L_GameLaunchState eGameState)
            {
                try {
                    if (BusinessLogic.Instance.IsStopped)
                        return;

                    // Cannot return from a finally block, call them back where they used to be
                    if (GameStateChangedEvent != null) { GameStateChangedEvent(eGameState); } }
                catch (Exception)
                {
                }
            }

            private void PanelDisplayProxy(S3L_PanelType ePanel)
            {
                try
                {
                    // note : this guy can run regardless of whether BusinessLogic is in the stopped or ready state
                    // because it's mainly used to force panel focus from the business logic

                    // Cannot return from a finally block, call them back where they used to be
                    if (PanelDisplayEvent != null) { PanelDisplayEvent(ePanel); }
                }
                catch (Exception)
                {
                }
            }

            private void PlumbobDisplayProxy(S3L_PanelType ePanel)
            {
                try
                {
                    if (BusinessLogic.Instance.IsStopped)
                        return;

                    // Cannot return from a finally block, call them back where they used to be
                    if (PlumbobDisplayEvent != null) { PlumbobDisplayEvent(ePanel); }
                }
                catch (Exception)
                {
                }
            }

            /// <summary>
            /// Raises UploadsCompleteEvent unless stopped; native code passes no arguments.
            /// </summary>
            private void UploadsCompleteProxy()
            {
                if (BusinessLogic.Instance.IsStopped)
                    return;

                if (UploadsCompleteEvent != null) { UploadsCompleteEvent(); }
            }
            /// <summary>
            /// Creates each proxy delegate, stores it in its static field and registers its
            /// function pointer with the DLL in a fixed order; Init calls this before
            /// S3L_g_InitBusinessLogicEngine. If any step throws, the catch ends the sequence
            /// silently and the callbacks after that step stay unregistered.
            /// </summary>
            internal void InitCallbacks()
            {
                try
                {
                    // Keep-alive callbacks so they don't get finalized
                    pPlumbobDisplayFn = new PlumbobDisplayFunction(PlumbobDisplayProxy);
                    GC.KeepAlive(pPlumbobDisplayFn);
                    S3L_g_setPlumbobDisplayCallback(Marshal.GetFunctionPointerForDelegate(pPlumbobDisplayFn));
                    pMediaStatusFn = new MediaStatusChangedFunction(MediaStatusChangedProxy);
                    GC.KeepAlive(pMediaStatusFn);
                    S3L_mm_SetMediaStatusChangedCallback(Marshal.GetFunctionPointerForDelegate(pMediaStatusFn));
                    pULStatusFn = new ULStatusChangedFunction(ULStatusChangedProxy);
                    GC.KeepAlive(pULStatusFn);
                    S3L_mu_SetUploadsStatusChangedCallback(Marshal.GetFunctionPointerForDelegate(pULStatusFn));
                    pDLStatusFn = new DLStatusChangedFunction(DLStatusChangedProxy);
                    GC.KeepAlive(pULStatusFn);
                    S3L_md_SetDownloadsStatusChangedCallback(Marshal.GetFunctionPointerForDelegate(pDLStatusFn));
                    pStatusErrorFn = new StatusErrorFunction(StatusErrorProxy);
                    GC.KeepAlive(pStatusErrorFn);
                    S3L_g_setStatusErrorCallback(Marshal.GetFunctionPointerForDelegate(pStatusErrorFn));
                    pStatusErrorForItemFn = new StatusErrorForItemFunction(StatusErrorForItemProxy);
                    GC.KeepAlive(pStatusErrorForItemFn);
                    S3L_g_setStatusErrorForItemCallback(Marshal.GetFunctionPointerForDelegate(pStatusErrorForItemFn));
                    pGameStateChangeFn = new GameStateChangedFunction(GameStateChangedProxy);
                    GC.KeepAlive(pGameStateChangeFn);
                    S3L_g_setGameStateChangedCallback(Marshal.GetFunctionPointerForDelegate(pGameStateChangeFn));
                    pInstallResizeFn = new InstallStatusChangedFunction(InstallStatusChangedProxy);
                    GC.KeepAlive(pInstallResizeFn);
                    S3L_mi_SetInstallItemsSizeChangedCallback(Marshal.GetFunctionPointerForDelegate(pInstallResizeFn));
                    pPanelDisplayFn = new PanelDisplayFunction(PanelDisplayProxy);
                    GC.KeepAlive(pPanelDisplayFn);
                    S3L_g_setPanelDisplayCallback(Marshal.GetFunctionPointerForDelegate(pPanelDisplayFn));
                    pUploadsCompleteFn = new UploadsCompleteFunction(UploadsCompleteProxy);
                    GC.KeepAlive(pUploadsCompleteFn);
                    S3L_u_SetUploadsCompleteCallback(Marshal.GetFunctionPointerForDelegate(pUploadsCompleteFn));
                    // Bound directly to a static form method, so credential prompts skip the proxy
                    // layer and its IsStopped check.
                    pPromptForCredentialsFn = new PromptForCredentialsFunction(Sims3LauncherForm.PromptForCredentials);
                    GC.KeepAlive(pPromptForCredentialsFn);
                    S3L_md_SetPromptForCredentialsCallback(Marshal.GetFunctionPointerForDelegate(pPromptForCredentialsFn));
                }
                catch (Exception)
                {
                }

            }
            internal void DestroyCallbacks()
            {

            }
            #endregion // Methods
        };

		#endregion // S3LEvents

		#region S3L_Collection, Enumerator

		/// <summary>
		/// Base Wrapper class for collection classes. Provides enumerator methods for use with foreach.
		/// </summary>
		/// <typeparam name="S3LT"></typeparam>
		public abstract class S3L_Collection<S3LT> where S3LT : S3L_GenericItem, new()
		{
			/// <summary>
			/// Delegate shapes for the native list functions: a getter returning a pointer to the
			/// current item, and key-list calls taking a pointer to UInt32 keys plus a count;
			/// derived classes pass their extern methods as these delegates to the helpers below.
			/// </summary>
			[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
			protected delegate IntPtr CppGetItemMethod();
			[UnmanagedFunctionPointer(CallingConvention.StdCall)]
			[return: MarshalAs(UnmanagedType.I1)]
			protected delegate bool CppItemKeysMethod(IntPtr pItemIDList, UInt32 nItems);
			[UnmanagedFunctionPointer(CallingConvention.StdCall)]
			[return: MarshalAs(UnmanagedType.I1)]
			protected delegate void CppItemKeysVoidMethod(IntPtr pItemIDList, UInt32 nItems);

			/// <summary>
			/// Each derived class maps these to a native first/next pair that takes no handle, so
			/// the cursor lives in the DLL: First restarts it, Next advances it, and every walk
			/// over the same list moves that one position.
			/// </summary>
			protected abstract S3LT First { get; }
			protected abstract S3LT Next { get; }

			/// <summary>
			/// Builds a new managed object from the native item with PtrToStructure using the
			/// layout of S3LT, so only that type's fields are read even when the native item is a
			/// larger structure. A null pointer or any exception yields null, which the enumerator
			/// treats as the end of the list.
			/// </summary>
			protected static S3LT CallCppGetItemMethod(CppGetItemMethod fn)
			{
				try
				{
					IntPtr itemPtr = fn();
					if (itemPtr == IntPtr.Zero)
					{
						return default(S3LT);
					}

					return (S3LT)Marshal.PtrToStructure(itemPtr, typeof(S3LT));
				}
				catch (Exception)
				{
					return default(S3LT);
				}
			}

			/// <summary>
			/// Copies the keys into unmanaged memory, passes pointer and count to the native
			/// function and returns its result; a null key array or a throwing call yields false.
			/// </summary>
			protected static bool CallCppItemKeysMethod(CppItemKeysMethod fn, int[] itemKeys)
			{
				try
				{
					UmnanagedStore store = new UmnanagedStore(itemKeys);
					bool bResult = fn(store.mData, store.nCount);
					// Keeps the store, whose finalizer frees the keys, alive until the call returns.
					GC.KeepAlive(store);
					return bResult;
				}
				catch (Exception)
				{
					return false;
				}
			}

			/// <summary>
			/// Counterpart for native calls with no result, used for uninstall; failures are
			/// swallowed with no signal to the caller.
			/// </summary>
			protected static void CallCppItemKeysVoidMethod(CppItemKeysVoidMethod fn, int[] itemKeys)
			{
				try
				{
					UmnanagedStore store = new UmnanagedStore(itemKeys);
					fn(store.mData, store.nCount);
					GC.KeepAlive(store);
				}
				catch (Exception)
				{
				}
			}

			/// <summary>
			/// Forward Iterator enumerator.
			/// </summary>
			class Enumerator : IEnumerator<S3LT>
			{
				/// <summary>
				/// mCursor counts MoveNext calls: -1 before the first, 0 after the call that
				/// fetched First, and higher after each Next.
				/// </summary>
				private S3L_Collection<S3LT> mCollection = null;
				private S3LT mCurrent = default(S3LT);
				private int mCursor = -1;

				public Enumerator(S3L_Collection<S3LT> e)
				{
					mCollection = e;
					mCursor = -1;
				}

				#region IEnumerator<T_Item> Members

				/// <summary>
				/// Drops the collection reference, so a MoveNext after Dispose throws a
				/// NullReferenceException when it reaches First or Next.
				/// </summary>
				public void Dispose()
				{
					mCollection = null;
					mCurrent = default(S3LT);
					mCursor = -1;
				}

				/// <summary>
				/// Calls First on the first move and Next afterwards, and once either has returned
				/// null it stops without calling Next again. Example: with two native items, First
				/// gives A (true), Next gives B (true), Next gives null (false), and every later
				/// call returns false with no native call.
				/// </summary>
				public bool MoveNext()
				{
					mCursor++;
					if (mCursor == 0)
					{
						// First iteration
						mCurrent = mCollection.First;
						return mCurrent != null;
					}

					if (mCurrent == null)
					{
						return false;
					}

					mCurrent = mCollection.Next;
					return mCurrent != null;
				}

				/// <summary>
				/// Rewinds only the local cursor; the next MoveNext calls First again, which
				/// restarts the native cursor.
				/// </summary>
				public void Reset()
				{
					mCursor = -1;
				}

				/// <summary>
				/// Throws before the first MoveNext; after the end it returns null rather than
				/// throwing.
				/// </summary>
				public S3LT Current
				{
					get 
					{ 
						if (mCursor == -1)
						{
							throw new InvalidOperationException("Enumeration not started");
						}
						return mCurrent; 
					}
				}

				object IEnumerator.Current
				{
					get { return this.Current; }
				}
				#endregion IEnumerator<T_Item> Members
			}
			/// <summary>
			/// Calls First, so it marshals a full copy of the first item and moves the native
			/// cursor back to the start of the list.
			/// </summary>
			public bool IsEmpty
			{
				get
				{
					return this.First == null;
				}
			}

			/// <summary>
			/// Public pattern method that lets foreach work on the collection although the class
			/// implements no collection interface; each call creates a fresh enumerator.
			/// </summary>
			public IEnumerator<S3LT> GetEnumerator()
			{
				return new Enumerator(this);
			}

            #region UnmanagedMemoryRAII

            /// <summary>
            /// Owns a CoTaskMem copy of a key array; the memory is released only by the finalizer,
            /// after the store has become unreachable.
            /// </summary>
            sealed class UmnanagedStore
            {
                public uint nCount;
                public IntPtr mData = IntPtr.Zero;

                public UmnanagedStore(int[] itemKeys)
                {
                    // A null key array throws here. The helpers that create the store catch it, so
                    // CallCppItemKeysMethod returns false and CallCppItemKeysVoidMethod does nothing.
                    this.nCount = (uint)itemKeys.Length;
                    // Allocates 4 bytes per key, then copies the int values bit for bit into the
                    // UInt32 slots native code reads. Example: keys {5, 9, 12} give a 12-byte
                    // block and nCount 3.
                    this.mData = Marshal.AllocCoTaskMem((int)(Marshal.SizeOf(typeof(UInt32)) * this.nCount));
                    Marshal.Copy(itemKeys, 0, this.mData, (int)this.nCount);
                }
                /// <summary>
                /// Runs on the finalizer thread once the store is unreachable, which can be long
                /// after the native call returned; the zero check covers a store whose constructor
                /// threw before allocating.
                /// </summary>
                ~UmnanagedStore()
                {
                    if (this.mData != IntPtr.Zero)
                    {
                        Marshal.FreeCoTaskMem(this.mData);
                        this.mData = IntPtr.Zero;
                    }
                }
            };

            #endregion
		}
		#endregion // S3L_Collection enumerator

		#region S3LMedia

        /// <summary>
        /// Do not analyze this seemingly sealed class for race conditions as a
        /// property of the sealed class itself, it is and should be a non-static
        /// object instance of that class (not of BusinessLogic). Analyze at the
        /// contained-within static class instantiation level.
        /// </summary>
		public sealed class S3LMedia : S3L_Collection<S3L_MediaItem>
		{
			/// <summary>
			/// The media list is walked through the native mm first/next cursor and edited by key
			/// through the calls below.
			/// </summary>
			[DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
			private static extern IntPtr S3L_mm_GetFirstMediaItem();
			[DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
			private static extern IntPtr S3L_mm_GetNextMediaItem();
			[DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
			[return: MarshalAs(UnmanagedType.I1)]
			private static extern bool S3L_mm_RemoveItems(IntPtr pItemIDList, UInt32 nItems);
			[DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
			[return: MarshalAs(UnmanagedType.I1)]
			private static extern bool S3L_mm_SetDescription(int key, [MarshalAs(UnmanagedType.LPStr), In] string name, [MarshalAs(UnmanagedType.LPStr), In] string desc);

			internal S3LMedia() : base() {}

			/// <summary>
			/// Items come back as S3L_MediaItem copies, so the extra fields of the shareable,
			/// memory and greeting-card layouts are not read through this collection.
			/// </summary>
			protected override S3L_MediaItem First { get { return CallCppGetItemMethod(S3L_mm_GetFirstMediaItem); } }
			protected override S3L_MediaItem Next { get { return CallCppGetItemMethod(S3L_mm_GetNextMediaItem); } }
 
			/// <summary>
			/// Removes by native key; a null key array returns false without any native call.
			/// </summary>
			public bool RemoveItems(int[] itemKeys)
			{
				return CallCppItemKeysMethod(S3L_mm_RemoveItems, itemKeys);
			}

			/// <summary>
			/// Name and description go to native code as ANSI strings; the native result is
			/// returned, and an exception gives false.
			/// </summary>
			public bool SetDescription(int key, string name, string desc)
			{
                try
                {
                    return S3L_mm_SetDescription(key, name, desc);
                }
                catch (Exception)
                {
                    return false;
                }
			}

		} // end class S3LMedia 

		#endregion // S3LMedia

        #region S3LUpload

        /// <summary>
        /// Do not analyze this seemingly sealed class for race conditions as a
        /// property of the sealed class itself, it is and should be a non-static
        /// object instance of that class (not of BusinessLogic). Analyze at the
        /// contained-within static class instantiation level.
        /// </summary>
        public sealed class S3LUpload : S3L_Collection<S3L_UploadItem>
        {
            [DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
            private static extern IntPtr S3L_mu_GetFirstUploadItem();
            [DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
            private static extern IntPtr S3L_mu_GetNextUploadItem();
            [DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I1)]
            private static extern bool S3L_mu_UploadItems(IntPtr pItemIDList, UInt32 nItems);
            [DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I1)]
            private static extern bool S3L_mu_RemoveItems(IntPtr pItemIDList, UInt32 nItems);


            internal S3LUpload() : base() { }

            protected override S3L_UploadItem First { get { return CallCppGetItemMethod(S3L_mu_GetFirstUploadItem); } }
            protected override S3L_UploadItem Next { get { return CallCppGetItemMethod(S3L_mu_GetNextUploadItem); } }

            public bool RemoveItems(int[] itemKeys)
            {
                return CallCppItemKeysMethod(S3L_mu_RemoveItems, itemKeys);
            }

            /// <summary>
            /// Sends the keyed items for upload; false covers a native failure, a null key array
            /// and an exception alike.
            /// </summary>
            public bool UploadItems(int[] itemKeys)
            {
                return CallCppItemKeysMethod(S3L_mu_UploadItems, itemKeys);
            }

        } // end class S3LUpload 

        #endregion // S3LUpload

        #region S3LDownload

        /// <summary>
        /// Do not analyze this seemingly sealed class for race conditions as a
        /// property of the sealed class itself, it is and should be a non-static
        /// object instance of that class (not of BusinessLogic). Analyze at the
        /// contained-within static class instantiation level.
        /// </summary>
        public sealed class S3LDownload : S3L_Collection<S3L_DownloadItem>
        {
            [DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
            private static extern IntPtr S3L_md_GetFirstDownloadItem();
            [DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
            private static extern IntPtr S3L_md_GetNextDownloadItem();
            [DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I1)]
            private static extern bool S3L_md_InstallItems(IntPtr pItemIDList, UInt32 nItems);
            [DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I1)]
            private static extern bool S3L_md_IsAnyInstallableItems(IntPtr pItemIDList, UInt32 nItems);
            [DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I1)]
            private static extern bool S3L_md_RemoveItems(IntPtr pItemIDList, UInt32 nItems);
            #region S3L_g_HandleS3URL
            [DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
            private static extern void S3L_g_HandleS3URL([MarshalAs(UnmanagedType.LPStr), In] string strURL);
            #endregion

            internal S3LDownload() : base() { }

            protected override S3L_DownloadItem First { get { return CallCppGetItemMethod(S3L_md_GetFirstDownloadItem); } }
            protected override S3L_DownloadItem Next { get { return CallCppGetItemMethod(S3L_md_GetNextDownloadItem); } }

            /// <summary>
            /// Hands the URL to the engine as an ANSI string; queuing happens natively and failures
            /// are silent.
            /// </summary>
            public void QueueForDownload(string strURL)
            {
                try
                {
                    S3L_g_HandleS3URL(strURL);
                }
                catch (Exception)
                {
                }
            }

            /// <summary>
            /// ItemList.GetKeysAndMark first turns the managed download items into native keys,
            /// with false as its last argument, and those keys then go to the native install call.
            /// </summary>
            public bool InstallItems(ICollection<DownloadItem> items)
            {
                int[] itemKeys = ItemList<DownloadItem>.GetKeysAndMark(items, typeof(DownloadItem), false);
                return CallCppItemKeysMethod(S3L_md_InstallItems, itemKeys);
            }

            /// <summary>
            /// Same key conversion as InstallItems, but only asks the engine whether any of the
            /// items can be installed.
            /// </summary>
            public bool IsAnyInstallableItems(ICollection<DownloadItem> items)
            {
                int[] itemKeys = ItemList<DownloadItem>.GetKeysAndMark(items, typeof(DownloadItem), false);
                return CallCppItemKeysMethod(S3L_md_IsAnyInstallableItems, itemKeys);
            }

            public bool RemoveItems(int[] itemKeys)
            {
                return CallCppItemKeysMethod(S3L_md_RemoveItems, itemKeys);
            }

        } // end class S3LDownload 

        #endregion // S3LDownload

        #region S3LInstall

        /// <summary>
        /// Do not analyze this seemingly sealed class for race conditions as a
        /// property of the sealed class itself, it is and should be a non-static
        /// object instance of that class (not of BusinessLogic). Analyze at the
        /// contained-within static class instantiation level.
        /// </summary>
        public sealed class S3LInstall : S3L_Collection<S3L_InstallItem>
		{

			#region DLLIMPORTS
			[DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
			private static extern IntPtr S3L_mi_GetFirstInstallItem();
			[DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
			private static extern IntPtr S3L_mi_GetNextInstallItem();
			[DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
			private static extern void S3L_mi_UninstallItems(IntPtr pItemIDList, UInt32 nItems);
			/// <summary>
			/// With no MarshalAs attribute, the bool is passed as a 4-byte Win32 BOOL.
			/// </summary>
			[DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
			private static extern void S3L_mi_SetCustomContentFlag(bool bRunWithCustomContent);
			#endregion

			internal S3LInstall() : base() { }

			protected override S3L_InstallItem First { get { return CallCppGetItemMethod(S3L_mi_GetFirstInstallItem); } }
			protected override S3L_InstallItem Next { get { return CallCppGetItemMethod(S3L_mi_GetNextInstallItem); } }

			#region Methods
            public void SetCustomContentFlag(bool bRunWithCustomContent)
            {
                try
                {
                    S3L_mi_SetCustomContentFlag(bRunWithCustomContent);
                }
                catch (Exception)
                {
                }
            }

            /// <summary>
            /// Uninstalls by key with no result; failures, including a null key array, are silent.
            /// </summary>
            public void UninstallItems(int[] itemKeys)
			{
				CallCppItemKeysVoidMethod(S3L_mi_UninstallItems, itemKeys);
			}
			#endregion
		} // end class S3LInstall

        #endregion // S3LInstall

        #region S3LThumbnail

        /// <summary>
        /// Thumbnail requests and decoding: RequestLoad only asks the engine to load an item's
        /// image, while GetThumbnail decodes whatever bytes an item structure's pThumbnailData and
        /// nThumbnailSize describe.
        /// </summary>
        public sealed class S3LThumbnail
        {
            /// <summary>
            /// Edge length in pixels that GetThumbnail resizes every thumbnail to.
            /// </summary>
            public const int kThumbnailSize = 64;
            public const int kPresetThumbnailSize = 54;

            #region DLLIMPORTS
            [DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I1)]
            private static extern bool S3L_g_loadThumbnail(UInt32 nItemID);
            #endregion

            #region Methods
            /// <summary>
            /// The native success flag is discarded, and a null item throws on item.Key inside the
            /// try and is ignored, so the caller learns nothing about the request.
            /// </summary>
            public void RequestLoad(ContentItemBase item)
            {
                try
                {
                    S3L_g_loadThumbnail(item.Key);
                }
                catch (Exception)
                {
                }
            }

            /// <summary>
            /// Returns null for a null item, a zero size or a null data pointer; otherwise copies
            /// nThumbnailSize bytes out of native memory and decodes them, so the pointer has to be
            /// valid when this runs. A negative size makes the array allocation throw, and neither
            /// that nor an undecodable image is caught here.
            /// </summary>
            public Image GetThumbnail(S3L_GenericItem gi)
            {
                Image thumbnailImage = null;
                if (gi == null)
                    return null;

                if (gi.nThumbnailSize == 0 || gi.pThumbnailData == IntPtr.Zero)
                {
                    return thumbnailImage; // returns a null Image
                }

                thumbnailImage = null;

                byte[] data = new byte[gi.nThumbnailSize];
                Marshal.Copy(gi.pThumbnailData, data, 0, gi.nThumbnailSize);

                return GenerateResizedThumbnail(data, S3LThumbnail.kThumbnailSize, S3LThumbnail.kThumbnailSize);
            }

            /// <summary>
            /// Decodes the bytes with GDI+ and scales them to exactly the requested size with
            /// GetThumbnailImage, ignoring aspect ratio; the full-size bitmap is disposed and the
            /// returned image belongs to the caller. Example: a 256×128 image asked for at 64×64
            /// comes back 64×64, squeezed horizontally.
            /// </summary>
            public Image GenerateResizedThumbnail(byte[] imgData, int imageWidth, int imageHeight)
            {
                MemoryStream stream = new MemoryStream(imgData);
                Image origImage = new Bitmap(stream);
                Image resizedImage = origImage.GetThumbnailImage(imageWidth, imageHeight, null, IntPtr.Zero);
                origImage.Dispose();

                return resizedImage;
            }

            #endregion // Methods
        }
        #endregion // S3LThumbnail

        #region S3LOnline

        /// <summary>
        /// Account and product queries: Login and Logout drive the engine's web session, and the
        /// other members copy native ANSI strings, or UTF-16 for help URLs, and numbers into
        /// managed values.
        /// </summary>
        public sealed class S3LOnline
        {
            #region DLLIMPORTS
            [DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I1)]
            private static extern bool S3L_wp_LoginUser([MarshalAs(UnmanagedType.LPStr), In] string username, [MarshalAs(UnmanagedType.LPStr), In] string pswd);
            [DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I1)]
            private static extern bool S3L_wp_DoLogin([MarshalAs(UnmanagedType.LPStr), In] string strAuthCookie);
            [DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
            private static extern void S3L_wp_DoLogout();
            [DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
            private static extern IntPtr S3L_wp_GetLocale();
            [DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
            private static extern IntPtr S3L_wp_GetCountry();
            [DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
            private static extern IntPtr S3L_wp_GetSKUs();
            [DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
            private static extern int S3L_g_GetSKU();
            [DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
            private static extern IntPtr S3L_g_GetProductVersion(uint productId);
            [DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
            private static extern IntPtr S3L_wp_GetProductCodes();
            [DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
            private static extern IntPtr S3L_wp_GetGameVersion();
            [DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
            private static extern UInt32 S3L_wp_GetInstalledProducts();
            [DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
            private static extern UInt32 S3L_wp_GetCurrentProduct();
            [DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
            private static extern UInt32 S3L_wp_GetCurrentProductId();
            [DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I1)]
            private static extern bool S3L_wp_isFirstRun();
            #region S3L_URLReqType
            [DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
            private static extern IntPtr S3L_wp_getURL(S3L_URLReqType eURLType);
            #endregion
            [DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
            private static extern IntPtr S3L_up_getHelpURL(S3L_PanelType panel);
            #endregion

            #region Methods
            /// <summary>
            /// Credentials cross to native code as ANSI strings; an exception reads as a failed
            /// login.
            /// </summary>
            public bool Login(string username, string pswd)
            {
                try
                {
                    return S3L_wp_LoginUser(username, pswd);
                }
                catch (Exception)
                {
                    return false;
                }
            }

            /// <summary>
            /// Logs in from a raw cookie string, as ParseCookies passes it; false covers both
            /// native rejection and exceptions.
            /// </summary>
            public bool Login(string strAuthCookie)
            {
                try
                {
                    return S3L_wp_DoLogin(strAuthCookie);
                }
                catch (Exception)
                {
                    return false;
                }
            }

            public void Logout()
            {
                try
                {
                    S3L_wp_DoLogout();
                }
                catch (Exception)
                {
                }
            }
            #region S3L_URLReqType
            public string GetURL(S3L_URLReqType eURLType)
            {
                try
                {
                    return Marshal.PtrToStringAnsi(S3L_wp_getURL(eURLType));
                }
                catch (Exception)
                {
                    return null;
                }
            }
            #endregion

            /// <summary>
            /// Unlike the other string getters here, the native help URL is read as UTF-16 with
            /// PtrToStringUni.
            /// </summary>
            public string GetHelpURL(S3L_PanelType panel)
            {
                try
                {
                    return Marshal.PtrToStringUni(S3L_up_getHelpURL(panel));
                }
                catch (Exception)
                {
                    return null;
                }
            }

            public string GetProductVersion(ProductID_CS productId)
            {
                try
                {
                    IntPtr strPtr = S3L_g_GetProductVersion((UInt32)productId);
                    if (strPtr != IntPtr.Zero)
                        return Marshal.PtrToStringAnsi(strPtr);
                    else
                        return BusinessLogic.kZeroVersion;
                }
                catch (Exception)
                {
                    return null;
                }
            }

            public string GameVersion
            {
                get
                {
                    try
                    {
                        return Marshal.PtrToStringAnsi(S3L_wp_GetGameVersion());
                    }
                    catch (Exception)
                    {
                        return BusinessLogic.kZeroVersion;
                    }
                }
            }

            public bool IsFirstRun
            {
                get
                {
                    try
                    {
                        return S3L_wp_isFirstRun();
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                }
            }

            public string Locale
            {
                get
                {
                    try
                    {
                        return Marshal.PtrToStringAnsi(S3L_wp_GetLocale());
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                }
            }

            public string Country
            {
                get
                {
                    try
                    {
                        return Marshal.PtrToStringAnsi(S3L_wp_GetCountry());
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                }
            }

            public string SKUs
            {
                get
                {
                    try
                    {
                        return Marshal.PtrToStringAnsi(S3L_wp_GetSKUs());
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                }
            }

            public int SKU
            {
                get
                {
                    try
                    {
                        return S3L_g_GetSKU();
                    }
                    catch (Exception)
                    {
                        return 0;
                    }
                }
            }

            public string ProductCodes
            {
                get
                {
                    try
                    {
                        return Marshal.PtrToStringAnsi(S3L_wp_GetProductCodes());
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                }
            }

            /// <summary>
            /// Returned as a raw UInt32, while CurrentProduct casts its value to ProductFlag_CS; an
            /// exception gives 0.
            /// </summary>
            public UInt32 InstalledProducts
            {
                get
                {
                    try
                    {
                        return S3L_wp_GetInstalledProducts();
                    }
                    catch (Exception)
                    {
                        return 0;
                    }
                }
            }

            /// <summary>
            /// Casts the native value to ProductFlag_CS; an exception gives the zero flag value.
            /// </summary>
            public ProductFlag_CS CurrentProduct
            {
                get
                {
                    try
                    {
                        return (ProductFlag_CS)S3L_wp_GetCurrentProduct();
                    }
                    catch (Exception)
                    {
                        return (ProductFlag_CS)0;
                    }
                }
            }

            /// <summary>
            /// Has no try block, so an exception from the native call reaches the caller; when
            /// GetGamePatches reads it on the worker thread, such an exception becomes the worker's
            /// Error and OnLoadCompleted records GetPatchFailed.
            /// </summary>
            public ProductID_CS CurrentProductId
            {
                get
                {
                    return (ProductID_CS)S3L_wp_GetCurrentProductId();
                }
            }
            #endregion // Methods
        }
        #endregion // S3LOnline

        #region S3LSupport
        public sealed class S3LSupport
        {
            /// <summary>
            /// Folder under the launcher's startup directory that holds static HTML pages; both
            /// path properties build on it and end with a directory separator.
            /// </summary>
            private const string kStaticPagesDirName = "StaticPages";

            #region DLLIMPORTS
            [DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I1)]
            private static extern bool S3L_g_GetFilePathForItem(UInt32 key, IntPtr name, UInt32 len);
            [DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
            private static extern bool S3L_g_GetPackageIdForItem(UInt32 key, IntPtr packageID, UInt32 len);
            [DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
            private static extern void S3L_g_HandleS3PackFile([MarshalAs(UnmanagedType.LPStr), In] string strFilePath);
            #endregion
            #region Methods
            /// <summary>
            /// Example: with startup path D:\App this yields D:\App\StaticPages\Common\ on Windows.
            /// </summary>
            public string CommonStaticHtmlPath
            {
                get
                {
                    return Application.StartupPath + Path.DirectorySeparatorChar +
                           kStaticPagesDirName + Path.DirectorySeparatorChar + 
                           "Common" + Path.DirectorySeparatorChar; 
                }
            }
            /// <summary>
            /// Same shape as CommonStaticHtmlPath, with the folder named by LanguageCodes.ToHALCode
            /// for the current UI culture's IETF tag, so the path follows any change to
            /// CurrentUICulture.
            /// </summary>
            public string LocalizedStaticHtmlPath
            {
                get 
                {
                    return Application.StartupPath + Path.DirectorySeparatorChar +
                           kStaticPagesDirName + Path.DirectorySeparatorChar +  
                           LanguageCodes.ToHALCode(CultureInfo.CurrentUICulture.IetfLanguageTag) + 
                           Path.DirectorySeparatorChar; 
                }
            }
			/// <summary>
			/// Copies exactly size bytes from the pointer, then decodes up to the first zero byte
			/// and never more than 512 bytes. Example: "Café" in UTF-8 followed by a zero byte
			/// decodes 5 bytes to "Café"; a buffer with no zero byte decodes min(size, 512) bytes.
			/// </summary>
			public static string Utf8BytesToString(IntPtr unmanagedStore, int size)
			{
				byte[] utf8Chars = new byte[size];
				Marshal.Copy(unmanagedStore, utf8Chars, 0, size);
                int validLength = 0;
                while (validLength < S3L_MAX_TEXT_SIZE && validLength < size && utf8Chars[validLength] != 0)
                {
                    validLength++;
                }
                return Encoding.UTF8.GetString(utf8Chars, 0, validLength);
			}

			/// <summary>
			/// Lends the engine a 512-byte unmanaged buffer and decodes the result as UTF-8 when
			/// the engine reports success; the finally block frees the buffer on every path, and
			/// false or an exception gives null.
			/// </summary>
			public string GetFilePathForItem(UInt32 nKey)
			{
				IntPtr pBuf = IntPtr.Zero;

				try
				{
					pBuf = Marshal.AllocHGlobal(S3L_MAX_TEXT_SIZE);
					bool rc = S3L_g_GetFilePathForItem(nKey, pBuf, S3L_MAX_TEXT_SIZE);
					if (rc)
					{
						return S3LSupport.Utf8BytesToString(pBuf, S3L_MAX_TEXT_SIZE); 
					}
				}
				catch (Exception)
				{
				}
				finally
				{
					// Free native memory as soon as possible
					if (pBuf != IntPtr.Zero)
						Marshal.FreeHGlobal(pBuf);
				}
				return null;
			}

			/// <summary>
			/// Same buffer handling as GetFilePathForItem, but the text is read as ANSI, not UTF-8;
			/// the import has no return MarshalAs, so its bool is read as a 4-byte Win32 BOOL.
			/// </summary>
			public string GetPackageId(UInt32 nKey)
			{
				IntPtr pBuf = IntPtr.Zero;

				try
				{
					pBuf = Marshal.AllocHGlobal(S3L_MAX_TEXT_SIZE);
					bool rc = S3L_g_GetPackageIdForItem(nKey, pBuf, S3L_MAX_TEXT_SIZE);
					if (rc)
					{
						return Marshal.PtrToStringAnsi(pBuf);
					}
				}
				catch (Exception)
				{
				}
				finally
				{
					// Free native memory as soon as possible
					if (pBuf != IntPtr.Zero)
						Marshal.FreeHGlobal(pBuf);
				}
				return null;
			}

			/// <summary>
			/// Passes the file path to the engine as an ANSI string; failures are silent.
			/// </summary>
			public void HandleS3PackFile(string strFilePath)
			{
				try
				{
					S3L_g_HandleS3PackFile(strFilePath);
				}
				catch (Exception)
				{
				}
			}
            #endregion // Methods
		}
		#endregion // S3LSupport

        #region S3Timer

        /// <summary>
        /// Wraps a System.Timers.Timer that is created on the first Start and raises TimerEvent on
        /// a thread-pool thread. A multi-shot timer repeats every interval until Stop; a one-shot
        /// timer discards itself after firing, so the next Start builds a fresh one and Restart
        /// does nothing until then.
        /// </summary>
        public class S3Timer
        {
            public delegate void TimerHandler();
            public event TimerHandler TimerEvent;

            private readonly double mnMilliseconds;
            private readonly bool mbMultiShot;
            private System.Timers.Timer mTimer;
            private object mSyncObj = new object();

            public S3Timer(double nMilliseconds, bool bMultiShot)
            {
                mnMilliseconds = nMilliseconds;
                mbMultiShot = bMultiShot;
            }

            /// <summary>
            /// Disables and drops the inner timer when the wrapper is finalized.
            /// </summary>
            ~S3Timer()
            {
                Shutdown();
            }

            /// <summary>
            /// False when no timer exists yet, after a one-shot timer has fired, or after Stop.
            /// </summary>
            public bool IsEnabled
            {
                get
                {
                    lock (mSyncObj)
                    {
                        if (mTimer != null)
                            return mTimer.Enabled;

                        return false;
                    }
                }
            }

            /// <summary>
            /// Reuses an existing timer, so a stopped multi-shot timer resumes with the same
            /// interval; interval and mode are readonly, so every timer this wrapper creates
            /// behaves the same way.
            /// </summary>
            public void Start()
            {
                lock (mSyncObj)
                {
                    if (mTimer == null)
                    {
                        mTimer = new System.Timers.Timer();
                        mTimer.Interval = mnMilliseconds;
                        mTimer.Elapsed += new ElapsedEventHandler(TimerFunc);
                        mTimer.AutoReset = mbMultiShot;
                    }
                    mTimer.Enabled = true;
                }
            }

            /// <summary>
            /// Called only by the finalizer and by a firing one-shot timer; clearing mTimer is what
            /// lets Start create a new timer later.
            /// </summary>
            private void Shutdown()
            {
                lock (mSyncObj)
                {
                    if (mTimer != null)
                    {
                        mTimer.Enabled = false;
                        mTimer = null;
                    }
                }
            }

            /// <summary>
            /// Keeps the timer object, so Restart or Start can enable it again.
            /// </summary>
            public void Stop()
            {
                lock (mSyncObj)
                {
                    if (mTimer != null)
                        mTimer.Enabled = false;
                }
            }

            /// <summary>
            /// Differs from Start only in never creating a timer; before the first Start, or after
            /// a one-shot timer has fired, it has no effect.
            /// </summary>
            public void Restart()
            {
                lock (mSyncObj)
                {
                    if (mTimer != null)
                        mTimer.Enabled = true;
                }
            }

            /// <summary>
            /// For a one-shot timer Shutdown runs inside this lock, and the nested lock on the same
            /// object is allowed because Monitor locks are reentrant. The event is raised after the
            /// lock is released, so other threads calling Start, Stop or IsEnabled are not held up
            /// while handlers run.
            /// </summary>
            private void TimerFunc(object sender, EventArgs e)
            {
                lock (mSyncObj)
                {
                    if (!mbMultiShot)
                        Shutdown();
                }

                if (TimerEvent != null) { TimerEvent(); }
            }
        }

        #endregion // S3Timer

		#region S3LGameController

        /// <summary>
        /// Game launch and status checks; both members treat an exception as false, so a failing
        /// DLL reads as the game not running and the launch not started.
        /// </summary>
        public sealed class S3LGameController
        {
            #region DLLIMPORTS
            [DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I1)]
            private static extern bool S3L_g_launchGame();
            [DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I1)]
            private static extern bool S3L_g_IsGameRunning();
            #endregion // DLLIMPORTS

            #region Methods

            public bool IsGameRunning
            {
                get
                {
                    try
                    {
                        return S3L_g_IsGameRunning();
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                }
            }

            public bool LaunchGame()
            {
                try
                {
                    return S3L_g_launchGame();
                }
                catch (Exception)
                {
                    return false;
                }
            }
            #endregion // methods
        }
        #endregion // S3LGameController

        #region S3L_GenericItem

        /// <summary>
        /// Structure for Content Items, like Downloads, Uploads and Media Items
        /// </summary>
        /// <remarks>
        /// This is the head of one of the following structures
        ///     S3L_MediaItem
        ///        S3L_HolidayGreetingCardItem
        ///        S3L_MemoryItem
        ///     S3L_UploadItem
        ///     S3L_DownloadItem
        ///     S3L_InstallItem
        /// </remarks>
        /// <see>S3L_MediaItem</see>
        /// <see>S3L_UploadItem</see>
        /// <see>S3L_DownloadItem</see> 
        /// <see>S3L_MemoryItem</see> 
        [StructLayout(LayoutKind.Sequential)]
        public abstract class S3L_GenericItem
        {
            #region fields
            ///<summary>The NProducts where this piece of content is supported or available for.</summary>
            public S3L_ContentType nType; 
			/// <summary>
			/// Field order and sizes here have to mirror the native item structure exactly, because
			/// items are copied with PtrToStructure; with sequential layout, each subclass appends
			/// its fields after these in declaration order.
			/// </summary>
			public UInt32 /*ProductFlag*/ nSubType;
            public UInt32 /*ProductFlag*/ nAGSFlags;

			/// <summary>
			/// 512 bytes of UTF-8 stored inline in the structure; ContentName reads them and stops
			/// at the first zero byte.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = S3L_MAX_NAME_SIZE, ArraySubType = System.Runtime.InteropServices.UnmanagedType.U1)]
			private byte[] szContentName;
			public UInt32 nKey;

			/// <summary>
			/// Pointer into native memory holding nThumbnailSize bytes of encoded image data;
			/// GetThumbnail treats a zero pointer or a zero size as no thumbnail.
			/// </summary>
			public IntPtr pThumbnailData;

			public Int32 nThumbnailSize;
			// Consider this a bool for interop, MUST BE 4 bytes. 
			// You like burning cpu cycles? bool, to int, to bool? bite me!
			public bool bChecked;
			public S3L_ItemStatus Status;
            #endregion

			/// <summary>
			/// Decodes up to the first zero byte and never past 512 bytes, which matches both the
			/// name and text buffer sizes; subclasses reuse it for descriptions, titles and actor
			/// names. Example: the UTF-8 bytes of "Sofa" followed by a zero give "Sofa", and a
			/// buffer with no zero decodes all its bytes.
			/// </summary>
			protected static String Utf8BytesToString(byte[] bytes)
			{
                Int32 validLength = 0;
                while (validLength < S3L_MAX_NAME_SIZE && validLength < bytes.Length && bytes[validLength] != 0)
                {
                    validLength++;
                }
				return Encoding.UTF8.GetString(bytes, 0, validLength);
			}
            #region properties

			// Use this to get the Utf8 byte array to a normal ASCII string conversion here in C#
			public string ContentName { get { return Utf8BytesToString(szContentName); } }

            #endregion properties

        } // end class S3L_GenericItem

        #endregion // S3L_GenericItem

        #region S3L_XferItem

        [StructLayout(LayoutKind.Sequential)]
        public abstract class S3L_XferItem : S3L_GenericItem
        {
            #region fields
            /// <summary>
            /// Transfer state and progress shared by uploads and downloads, laid out directly after
            /// the generic item fields; bDisplayProgress is a 4-byte BOOL under default struct
            /// marshalling.
            /// </summary>
            public S3L_DLItemXferState xferState;
            public float fCurrentProgress;
            public bool bDisplayProgress;
            public UInt32 nFileSize;

            #endregion fields

            // nothing of use here

        } // end class S3L_XferItem

        #endregion // S3L_XferItem

        #region S3L_DownloadItem

        /// <summary>
        /// Structure for Download Items aka the items in the "downloads & packs", there isn't really
        /// alot to talk about here, as the descriptor data (thanks to C++!) is handled elsewhere.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class S3L_DownloadItem : S3L_XferItem
        {
            #region fields
            /// <summary>
            /// Download-specific fields follow the transfer fields; both bools are 4-byte BOOLs
            /// under default struct marshalling.
            /// </summary>
            public bool bVerifyEPExportModePassed;
            public bool bVerifyEPDependenciesPassed;
            public S3L_PackageType missingPkgType;
            public Int32 missingPkgIndex;
            #endregion fields

			// nothing of use here

        } // end class S3L_DownloadItem

        #endregion // S3L_DownloadItem

        #region S3L_UploadItem

        /// <summary>
        /// Structure for upload items aka the S3 items in my documents reachable from the gamble calls.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class S3L_UploadItem : S3L_XferItem
        {
            // nothing of use here

        } // end class S3L_UploadItem

        #endregion // S3L_UploadItem

        #region S3L_MediaItem

        /// <summary>
        /// Structure for upload related items (screenshots and personal items) aka items in screenshots, camera bin
        /// and personal uploads.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class S3L_MediaItem : S3L_UploadItem
        {
            #region fields
            /// <summary>
            /// 512 inline bytes of UTF-8, decoded by Description with the shared zero-terminated
            /// reader.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = S3L_MAX_TEXT_SIZE, ArraySubType = UnmanagedType.U1)]
            private byte[] czDescription;
            #endregion fields

            #region properties
			public string Description { get { return S3L_GenericItem.Utf8BytesToString(czDescription); } }
            #endregion properties

        } // end class S3L_MediaItem

        #endregion // S3L_MediaItem

        #region S3L_GameSharableItem

        [StructLayout(LayoutKind.Sequential)]
        public class S3L_GameSharableItem : S3L_MediaItem
        {
            #region fields
            /// <summary>
            /// Title buffer, then share service and memory id, appended after the media description
            /// in that order.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = S3L_MAX_TEXT_SIZE, ArraySubType = UnmanagedType.U1)]
            private byte[] czTitle;
            public UInt32 nShareService;
            public UInt32 nMemoryId;
            #endregion fields

            #region properties
			public string Title { get { return S3L_GenericItem.Utf8BytesToString(czTitle); } }
            #endregion properties

        } // end class S3L_GameSharableItem

        #endregion // S3L_GameSharableItem

        #region S3L_MemoryItem

        /// <summary>
        /// Structure for Memory Items from TS3 turnstile (basically, Legacy Funken, aka my memories).
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class S3L_MemoryItem : S3L_GameSharableItem
        {
            #region fields
			/// <summary>
			/// Actor name buffer followed by the custom-memory flag, a 4-byte BOOL, and the
			/// identifier, appended after the shareable-item fields.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = S3L_MAX_TEXT_SIZE, ArraySubType = UnmanagedType.U1)]
            private byte[] czActorName;
            public bool mbIsCustomMemory;
            public UInt32 mIdentifier;

            #endregion fields

            #region properties
			public string ActorName { get { return S3L_GenericItem.Utf8BytesToString(czActorName); } }
            #endregion properties

        } // end class S3L_MemoryItem

        #endregion // S3L_MemoryItem

        #region S3L_HolidayGreetingCardItem

        /// <summary>
        /// Adds 100 inline UInt64 friend IDs after the shareable-item fields; the marshalled array
        /// always has 100 entries.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class S3L_HolidayGreetingCardItem : S3L_GameSharableItem
        {
            #region fields
            /// <summary>List of friend IDs sent this card</summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_NUM_FRIENDS, ArraySubType = UnmanagedType.U8)]
            public UInt64[] mFriends;

            #endregion fields
        } // end class S3L_HolidayGreetingCardItem

        #endregion // S3L_HolidayGreetingCardItem

        #region S3L_InstallItem

        /// <summary>
        /// Structure for item waiting to be installed.  Same as S3L_GenericItem, but custom objects/CAS items
        /// will have extra information in C++ -- unlike the New Objects tab in 2008.1.03/2, where all items are
        /// same as S3L_GenericItem.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class S3L_InstallItem : S3L_GenericItem
        {
            // empty
        }
        #endregion // S3L_InstallItem

		#region Patching

        /// <summary>
        /// One patch found in a manifest: contentId and displayName both take the patch's
        /// PatchContentId, and child links a further patch that InstallPatches installs together
        /// with this one. Key names the product or tool the patch was found for and is what Equals
        /// compares.
        /// </summary>
        public class PatchData
        {
            public string contentId;
            public string version;
            public string description;
            public string displayName;
            public bool required;
            public PatchData child;
            private string key;

            public PatchData(string k)
            {
                key = k;
            }

            public string Key
            {
                get
                {
                    return key;
                }
            }

            /// <summary>
            /// Two PatchData of exactly the same runtime type are equal when their keys match under
            /// String.Compare, which is case-sensitive and culture-aware; an object of any other
            /// type falls through to reference equality, which is false for it.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null)
                    return false;

                if (obj.GetType() != GetType())
                    return base.Equals(obj);

                PatchData other = (PatchData)obj;
                return (String.Compare(Key, other.Key) == 0);
            }
            public override int GetHashCode()
            {
                // This class can not be used as a key in a hashtable/dictionary without underrides
                return base.GetHashCode();
            }
        }

        /// <summary>
        /// The Synchronization attribute on this ContextBoundObject places instances in a
        /// synchronized context, so calls coming from outside that context are serialized.
        /// </summary>
        [System.Runtime.Remoting.Contexts.Synchronization]
        public sealed class S3LPatchManager : ContextBoundObject
        {
            /// <summary>
            /// Age limit for a lock file: IsPatchingInProgress treats a younger file as an active
            /// patch and deletes an older one. Example: a file created 4 minutes ago blocks, while
            /// one created 6 minutes ago is removed.
            /// </summary>
            private static readonly TimeSpan kPatchLockFileSpan = new TimeSpan(0, 5, 0); // 5 min
            /// <summary>
            /// Name of the system-wide mutex whose existence IsPatchingInProgress tests; every
            /// process that signals patching through it has to use the same name.
            /// </summary>
            private const string kPatchMutexGUID = "TS3Patch_956BF9F2-CD47-4b95-919E-02FD9A1F5B3D";
            /// <summary>
            /// Lock file name, placed in the roaming application-data folder by PatchLockFile.
            /// </summary>
            private const string kPatchLockFileName = "TS3Patch.lck";
            /// <summary>
            /// Switch appended to the restart command; IsPatchingInProgress looks for its trimmed
            /// form, "-patchUnlock:", to skip the age check and delete an existing lock file at
            /// once.
            /// </summary>
            private const string kPatchUnlockCmd = " -patchUnlock: ";

            #region DLLIMPORTS
            /// <summary>
            /// Returns the manifest XML through an out UTF-16 string; the marshaller copies it into
            /// a managed string and frees the native buffer with CoTaskMemFree.
            /// </summary>
            [DllImport("TSLHost.dll", CallingConvention = CallingConvention.Cdecl)]
            private static extern S3L_ErrorResultCode S3L_Patch_EnumGamePatches(UInt32 productid, [MarshalAs(UnmanagedType.LPWStr)] out string availablePatchesXML);

            [DllImport("TSLHost.dll")]
            private static extern S3L_ErrorResultCode S3L_Patch_EnumPatches([MarshalAs(UnmanagedType.LPWStr), In] string contentId, [MarshalAs(UnmanagedType.LPWStr), In] string version, [MarshalAs(UnmanagedType.LPWStr)] out string availablePatchesXML);

            /// <summary>
            /// Receives the install-list XML, this process's id and the command line to relaunch
            /// with, all strings as UTF-16, and returns an error code.
            /// </summary>
            [DllImport("TSLHost.dll")]
            private static extern S3L_ErrorResultCode S3L_Patch_StartInstallBatch([MarshalAs(UnmanagedType.LPWStr), In] string patchesXML, int processId, [MarshalAs(UnmanagedType.LPWStr), In] string restartCommandLine);

            [DllImport("TSLHost.dll")]
            private static extern IntPtr S3L_Patch_GetClientInstallerPath();

            [DllImport("TSLHost.dll")]
            [return: MarshalAs(UnmanagedType.I1)]
            private static extern bool S3L_Patch_IsOriginInstallerAvailable();
            #endregion // DLLIMPORTS

            // returns the lock file full path
            private static string PatchLockFile
            {
                get
                {
                    string baseDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                    return Path.Combine(baseDir, kPatchLockFileName);
                }
            }

            #region UI Updater
            /// <summary>
            /// Raised from OnLoadCompleted with the final error code, whether any patch was found,
            /// and whether one was found for the game rather than only for tools.
            /// </summary>
            public delegate void LoadCompleteDelegate(S3L_ErrorResultCode errCode, bool bHasPatches, bool bHasGamePatch);
            public event LoadCompleteDelegate LoadCompletedEvent;
            #endregion // UI Updater

            #region Instance Variables

            /// <summary>
            /// Runs OnLoadStart off the calling thread; RunWorkerCompleted is raised through the
            /// synchronization context captured at RunWorkerAsync, which is the UI thread when the
            /// load is started from it.
            /// </summary>
            private BackgroundWorker mWorker = new BackgroundWorker();
            /// <summary>
            /// Patches found by the last load, filled on the worker thread; PatchAvailable and
            /// Patches hide it while a load runs.
            /// </summary>
            private List<PatchData> mCodePatches = new List<PatchData>();
            /// <summary>
            /// Set when the game-patch step added at least one entry, and cleared only by
            /// ClearItems.
            /// </summary>
            private bool mbHasGamePatch = false;
            /// <summary>
            /// Set by every StartLoad call, even one that starts no load, and read by
            /// OnLoadCompleted to decide on the follow-up content update.
            /// </summary>
            private bool mbManualRefresh = false;
            /// <summary>
            /// Error of the last completed, non-cancelled load; Success until the first load
            /// finishes.
            /// </summary>
            private S3L_ErrorResultCode mLastErrorCode = S3L_ErrorResultCode.S3L_E_Success;

            #endregion // Instance Variables

            public S3LPatchManager()
            {
                mWorker.WorkerReportsProgress = false;
                mWorker.WorkerSupportsCancellation = true;
                mWorker.DoWork += new DoWorkEventHandler(this.OnLoadStart);
                mWorker.RunWorkerCompleted +=
                    new RunWorkerCompletedEventHandler(OnLoadCompleted);
            }

            /// <summary>
            /// Starts a fresh load only when none is running and the engine is ready, clearing the
            /// previous results first; otherwise the call only updates the manual-refresh flag,
            /// which then applies to the running load's completion.
            /// </summary>
            public void StartLoad(bool bManualRefresh)
            {
                // must be set before we start the thread, or else thread says we're still not busy.
                mbManualRefresh = bManualRefresh;

                if (!IsLoadInProgress && BusinessLogic.Instance.IsReady)
                {
                    ClearItems();
                    mWorker.RunWorkerAsync();
                }
            }

            /// <summary>
            /// An empty list returns Success without touching the lock file. Otherwise it creates
            /// the lock file exclusively, builds an InstallItems XML document with one InstallItem
            /// per patch and per chained child, and starts the native install batch with this
            /// process id and the restart command. The lock file is closed either way but deleted
            /// only when the result is not Success, so a started batch leaves it for
            /// IsPatchingInProgress to find.
            /// </summary>
            public S3L_ErrorResultCode InstallPatches(List<PatchData> installList)
            {
                if (installList.Count == 0)
                    return S3L_ErrorResultCode.S3L_E_Success;

                // FileMode.CreateNew throws when the file already exists; that exception reaches
                // the outer catch as InstallPatchFailed while lockFile is still null, so the
                // existing file is left in place.
                FileStream lockFile = null;
                S3L_ErrorResultCode rc = S3L_ErrorResultCode.S3L_E_Success;
                try
                {
                    // Create a lock file to inform ourself when patching is running
                    lockFile = new FileStream(PatchLockFile, FileMode.CreateNew, FileAccess.Write, FileShare.None);

                    Process currenProcess = Process.GetCurrentProcess();

                    XmlDocument xmlDoc = new XmlDocument();
                    XmlElement root = xmlDoc.CreateElement("InstallItems");
                    // Example: a game patch whose child is a base-game patch, plus a tools patch,
                    // give three InstallItem elements in the order game, base game, tools;
                    // children are flattened, not nested.
                    foreach (PatchData pd in installList)
                    {
                        XmlElement tmp = xmlDoc.CreateElement("InstallItem");
                        tmp.SetAttribute("ContentId", pd.contentId);
                        root.AppendChild(tmp);
                        PatchData child = pd.child;
                        while (child != null)
                        {
                            tmp = xmlDoc.CreateElement("InstallItem");
                            tmp.SetAttribute("ContentId", child.contentId);
                            root.AppendChild(tmp);
                            child = child.child;
                        }
                    }
                    xmlDoc.AppendChild(root);

                    String cmdline = RestartCmdLine;
                    // A native exception here maps to Unknown, while anything thrown earlier, such
                    // as in building the XML or reading the process, maps to InstallPatchFailed in
                    // the outer catch.
                    try
                    {
                        rc = S3L_Patch_StartInstallBatch(xmlDoc.OuterXml, currenProcess.Id, cmdline);
                    }
                    catch (Exception)
                    {
                        rc = S3L_ErrorResultCode.S3L_E_Unknown;
                    }
                    return rc;
                }
                catch (Exception)
                {
                    rc = S3L_ErrorResultCode.S3L_E_PatchManager_InstallPatchFailed;
                    return rc;
                }
                finally
                {
                    if (lockFile != null)
                    {
                        lockFile.Close();
                        lockFile.Dispose();
                        if (rc != S3L_ErrorResultCode.S3L_E_Success)
                            File.Delete(PatchLockFile);
                    }
                }
            }

            /// <summary>
            /// Installs every patch from the last load, together with their chained children.
            /// </summary>
            public S3L_ErrorResultCode InstallAllPatches()
            {
                return InstallPatches(mCodePatches);
            }

            // is patching running?
            // which system commandline forwarding isn't hosing it (could be filtered out in c++?)
            // cmdline -- patchUnlock           base behavior if patching is done without issue
            // cmdline -- no arg, lockfile=true patching is probably still going (timestamped!)
            // cmdline -- no arg, lockfile=false patching is definitely still going
            internal static bool IsPatchingInProgress()
            {
                // Reports patching as running when a lock file younger than five minutes exists
                // and the unlock switch is absent, or when another process already holds the named
                // mutex. An older lock file, or any lock file when the switch is present, is
                // deleted before the mutex check, and any exception, including a failed delete,
                // counts as patching in progress.
                try
                {
                    string lockFile = PatchLockFile;

                    // If a patch lock file exists delete it if is old enough
                    if (File.Exists(lockFile))
                    {
                        // Check optional patch lock bypass commandline argument
                        if (!Environment.CommandLine.Contains(kPatchUnlockCmd.Trim()))
                        {
                            // Work around for orphan lock files
                            DateTime now = DateTime.Now;
                            DateTime lockTime = File.GetCreationTime(lockFile);
                            // Creation time is compared in local time; a future timestamp gives a
                            // negative span, which also counts as recent.
                            if (now - lockTime <= kPatchLockFileSpan)
                            {
                                return true;
                            }
                        }
                        // Delete the (possibly) orphan file
                        File.Delete(lockFile);
                    }

                    bool createdNew;
                    // Requests initial ownership: createdNew true means no other process had the
                    // mutex, so this one releases it at once and reports false; false means
                    // another process created it, and the result is true. The using block closes
                    // the handle either way.
                    Mutex mutex = new Mutex(true, kPatchMutexGUID, out createdNew);
                    using (mutex)
                    {
                        if (createdNew && mutex != null)
                            mutex.ReleaseMutex();
                        return !createdNew;
                    }
                }
                catch (Exception)
                {
                    return true; // If we can't get to the global mutex assume we are still patching
                }
            }
            /// <summary>
            /// Mirrors the worker's IsBusy flag and is the guard that StartLoad, ClearItems,
            /// PatchAvailable and Patches all use.
            /// </summary>
            public bool IsLoadInProgress
            {
                get
                {
                    return mWorker.IsBusy;
                }
            }

            public bool PatchAvailable
            {
                get
                {
                    if (IsLoadInProgress)
                        return false;

                    return mCodePatches.Count > 0;
                }
            }

            /// <summary>
            /// Null both while loading and when there are no patches, so callers never get an empty
            /// collection; the read-only wrapper reflects later changes to the underlying list.
            /// </summary>
            public ReadOnlyCollection<PatchData> Patches
            {
                get
                {
                    if (IsLoadInProgress || !PatchAvailable)
                        return null;

                    return mCodePatches.AsReadOnly();
                }
            }

            public S3L_ErrorResultCode LastError
            {
                get
                {
                    return mLastErrorCode;
                }
            }

            /// <summary>
            /// Client installer path read as UTF-16 from native code; PatchUtil opens it when the
            /// user agrees to install the client.
            /// </summary>
            public string EADMExePath
            {
                get
                {
                    try
                    {
                        return Marshal.PtrToStringUni(S3L_Patch_GetClientInstallerPath());
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                }
            }

            /// <summary>
            /// Example: for C:\Games\Launcher.exe this yields "C:\Games\Launcher.exe"
            /// -patchUnlock: with two spaces before the switch and one after, since the constant
            /// starts and ends with a space.
            /// </summary>
            private static string RestartCmdLine
            {
                get
                {
                    // Note: if a change is made here other apps will need to be updated
                    return String.Format("\"{0}\" {1}", Application.ExecutablePath, kPatchUnlockCmd);
                }
            }

            /// <summary>
            /// Runs on the worker thread: game patches first, then tools patches only when the game
            /// step succeeded, and the resulting code becomes e.Result for OnLoadCompleted;
            /// e.Cancel is false at entry unless an earlier DoWork handler set it.
            /// </summary>
            private void OnLoadStart(object sender, DoWorkEventArgs e)
            {
                // listen to cancellation requests
                if (e.Cancel)
                    return;

                // name the thread so we can spot it while debugging, and
                // print meaningful messages in breakpoints
                if (Thread.CurrentThread.Name == null)
                {
                    Thread.CurrentThread.Name = "UpdatesListThread";
                }
                S3L_ErrorResultCode result = GetGamePatches();
                if (result == S3L_ErrorResultCode.S3L_E_Success)
                {
					// Only game patches are in the list at this point, so a non-empty list means a
					// game patch was found.
					if (mCodePatches.Count > 0)
					{
						mbHasGamePatch = true;
					}
					result = GetToolsPatches();
                }
                e.Result = result;
            }

            /// <summary>
            /// When we are done loading this person, notify the UI so that 
            /// it updates itself.
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void OnLoadCompleted(object sender, RunWorkerCompletedEventArgs e)
            {
                if (!e.Cancelled)
                {

                    // The worker's result is the error code set by OnLoadStart; a worker that threw
                    // counts as a failed load. A cancelled run leaves the last error unchanged.
                    mLastErrorCode = (e.Error == null) ? (S3L_ErrorResultCode)e.Result : S3L_ErrorResultCode.S3L_E_PatchManager_GetPatchFailed;
                    // With no subscriber, the error is still recorded above, but neither the
                    // notification nor the follow-up content update happens.
                    if (LoadCompletedEvent != null)
                    {
                        bool bHasPatches = (mCodePatches.Count > 0);
                        LoadCompletedEvent(mLastErrorCode, bHasPatches, mbHasGamePatch);
                                                
                        // Auto check for content catalog updates
                        if (!bHasPatches && mbManualRefresh)
                        {
                            BusinessLogic.Instance.FunctionProxy(S3L_FunctionProxyKey.S3L_FN_DoContentPatchUpdate);
                        }
                    }
                }
            }

            /// <summary>
            /// Queries patches for the current product and, for an expansion, for the base game
            /// too. When both have a patch, the base-game patch becomes the child of the current
            /// product's entry so both install together; when only the base game has one, it is
            /// added on its own. A disabled client returns GetPatchFailed, and a non-success native
            /// code is returned as is.
            /// </summary>
            private S3L_ErrorResultCode GetGamePatches()
            {
                if (IsEADMDisabled)
                    return S3L_ErrorResultCode.S3L_E_PatchManager_GetPatchFailed;

                // Load base game patches
                string availablePatchesXML = null;
                ProductID_CS currentProduct = BusinessLogic.Instance.Online.CurrentProductId;
				bool bBaseGame = ProductID_CS.kProductID_BaseGame == currentProduct;
				try
                {
                    // If this first query throws, the exception is ignored and availablePatchesXML
                    // stays null, so GetPatchInfo returns false and no primary patch is recorded,
                    // while the expansion branch below still runs.
                    S3L_ErrorResultCode rc = S3L_Patch_EnumGamePatches((uint)currentProduct, out availablePatchesXML);
                    if (rc != S3L_ErrorResultCode.S3L_E_Success)
                        return rc;
                }
                catch (Exception)
                {
                }

                // The key is the product enum's name, so PatchData.Equals matches entries found
                // for the same product.
                PatchData patchData = new PatchData(currentProduct.ToString());
                bool bHasPrimaryPatch = false;
                if (GetPatchInfo(availablePatchesXML, ref patchData))
                {
                    bHasPrimaryPatch = true;
					mCodePatches.Add(patchData);
                }
		
				// Load expansion patches
				if (!bBaseGame)
				{
                    try
                    {
                        S3L_ErrorResultCode rc = S3L_Patch_EnumGamePatches((uint)ProductID_CS.kProductID_BaseGame, out availablePatchesXML);
                        if (rc != S3L_ErrorResultCode.S3L_E_Success)
                            return rc;
                    }
                    catch (Exception)
                    {
                        return S3L_ErrorResultCode.S3L_E_Unknown;
                    }

					PatchData sibling = new PatchData(ProductID_CS.kProductID_BaseGame.ToString());
					if (GetPatchInfo(availablePatchesXML, ref sibling))
					{
						if (bHasPrimaryPatch)
						{
							patchData.child = sibling;
						}
						else
						{
							mCodePatches.Add(sibling);
						}
					}
				}

                return S3L_ErrorResultCode.S3L_E_Success; ;
            }

            /// <summary>
            /// A disabled client or a missing tools registry key both give Success with nothing
            /// added, unlike GetGamePatches, so neither fails the load; exceptions from registry or
            /// file access give GetPatchFailed.
            /// </summary>
            private S3L_ErrorResultCode GetToolsPatches()
            {
                if (IsEADMDisabled)
                    return S3L_ErrorResultCode.S3L_E_Success;

                try
                {
                    // CAW uses number 4096 as product code but there is no associated flag
                    String productCode = "sims3_worldbuilder";
                    RegistryKey toolsSettings = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Sims\\The Sims 3 Create a World");
                    if (toolsSettings == null)
                        return S3L_ErrorResultCode.S3L_E_Success;
                    String installDir = Convert.ToString(toolsSettings.GetValue("Install Dir", String.Empty));
                    String iniFile = Path.Combine(installDir, "WorldBuilder.ini");
                    String version = Config.GetEntry(iniFile, "Version", "WBVersion", "0.0.0.0");
                    toolsSettings.Close();

                    // Load base game patches
                    string availablePatchesXML = null;
                    try
                    {
                        S3L_ErrorResultCode rc = S3L_Patch_EnumPatches(productCode, version, out availablePatchesXML);
                        if (rc != S3L_ErrorResultCode.S3L_E_Success)
                            return rc;
                    }
                    catch (Exception)
                    {
                        return S3L_ErrorResultCode.S3L_E_Unknown;
                    }

                    PatchData patchData = new PatchData("CAW");
                    if (GetPatchInfo(availablePatchesXML, ref patchData))
					{
						mCodePatches.Add(patchData);
					}

                    return S3L_ErrorResultCode.S3L_E_Success;
                }
                catch (Exception)
                {
                    return S3L_ErrorResultCode.S3L_E_PatchManager_GetPatchFailed;
                }
            }

            /// <summary>
            /// Fills pdata from the first patch element under /patchTargets/patchTarget and returns
            /// true, or returns false for a disabled client, empty input, no patch element or any
            /// parse error; later patch elements in the manifest are not read.
            /// </summary>
            private bool GetPatchInfo(String patchesManifest, ref PatchData pdata)
            {
                if (IsEADMDisabled)
                    return false;

                try
                {
                    if (String.IsNullOrEmpty(patchesManifest))
                        return false;

                    // Only a manifest that fails the well-formedness check is rewritten, and then
                    // every & is escaped, including one that already began an entity, so &amp;
                    // becomes &amp;amp;.
                    if (!Utility.VerifyWellFormedXml(patchesManifest))
                    {
                        StringBuilder strBuilder = new StringBuilder(patchesManifest);
                        strBuilder.Replace("&", "&amp;");
                        patchesManifest = strBuilder.ToString();
                    }
                    XmlDocument doc = new XmlDocument();
                    // A null XmlResolver keeps LoadXml from fetching external DTDs or entities.
                    doc.XmlResolver = null;
                    doc.LoadXml(patchesManifest);

                    XPathNavigator fileNav = doc.CreateNavigator();
                    XPathNavigator currentPatchNav = fileNav.SelectSingleNode("/patchTargets/patchTarget/patch");
                    if (currentPatchNav == null)
                        return false;

                    pdata.displayName = pdata.contentId = currentPatchNav.GetAttribute("PatchContentId", String.Empty);
                    // Required is true only when the attribute equals "1" under culture-aware
                    // comparison; a missing attribute reads as an empty string, so the patch
                    // counts as optional.
                    pdata.required = (0 == "1".CompareTo(currentPatchNav.GetAttribute("Required", String.Empty)));
                    pdata.version = currentPatchNav.GetAttribute("Version", String.Empty);
                    pdata.description = currentPatchNav.GetAttribute("Description", String.Empty);


                    return true;
                }
                catch (Exception) { }

                return false;
            }

            /// <summary>
            /// Does nothing while a load runs, so the worker's list is not cleared under it;
            /// StartLoad calls it just before starting the worker.
            /// </summary>
            private void ClearItems()
            {
                if (!IsLoadInProgress)
                {
                    mCodePatches.Clear();
                    mbHasGamePatch = false;
                }
            }
            /// <summary>
            /// Process-wide switch set by DisableEADM; nothing here resets it.
            /// </summary>
            private static bool mbDisableEADM = false;
            public static void DisableEADM()
            {
                mbDisableEADM = true;
            }
            /// <summary>
            /// True when there is no internet connection or after DisableEADM, re-checking
            /// connectivity on every read; GetGamePatches, GetToolsPatches and GetPatchInfo all
            /// test it first.
            /// </summary>
            public static bool IsEADMDisabled
            {
                get
                {
                    if (!Utility.IsConnectedToInternet())
                        return true;
                    return mbDisableEADM;
                }
            }
            /// <summary>
            /// No try block, so an exception from the native call reaches the caller, including the
            /// string choosers in PatchUtil.
            /// </summary>
            public static bool IsOriginAvailable
            {
                get 
                {
                    return S3L_Patch_IsOriginInstallerAvailable();
                }
            }
        } // End class S3LPatchManager
        /// Utility calls to help catch all possible calls back to the UI from the BLSDK
        public class PatchUtil
        {
            /// <summary>
            /// Each chooser below picks the Origin wording when the native installer check reports
            /// Origin available, and the EADM wording otherwise.
            /// </summary>
            private static String StringPromptInstall()
            {
                if (BusinessLogic.S3LPatchManager.IsOriginAvailable)
                {
                    return Strings.kPrompt_InstallOrigin;
                }
                else
                {
                    return Strings.kPrompt_InstallEADM;
                }
            }

            private static String StringErrorUnableToConnect()
            {
                if (BusinessLogic.S3LPatchManager.IsOriginAvailable)
                {
                    return Strings.kError_UnableToConnectToOrigin;
                }
                else
                {
                    return Strings.kError_UnableToConnectToEADM;
                }
            }

            private static String StringErrorNotInstalled()
            {
                if (BusinessLogic.S3LPatchManager.IsOriginAvailable)
                {
                    return Strings.kError_Origin_NotInstalled;
                }
                else
                {
                    return Strings.kError_EADM_NotInstalled;
                }
            }

            private static String StringErrorNoInternet()
            {
                if (BusinessLogic.S3LPatchManager.IsOriginAvailable)
                {
                    return Strings.kError_Origin_NoInternet;
                }
                else
                {
                    return Strings.kError_EADM_NoInternet;
                }
            }
            /// <summary>
            /// Asks whether to install the client; on OK it opens the installer path from
            /// PatchManager and shows the not-installed error when Utility.ShowFile reports that
            /// nothing launched, and any other button does nothing.
            /// </summary>
            private static void ShowEADMNotInstalledMssg()
            {
                DialogResult rc;
                rc = AppManager.Instance.MainForm.DisplayMessageDialog(StringPromptInstall(), Strings.kError_Caption);
                if (rc == DialogResult.OK)
                {
                    // Download and install EADM
                    bool launched = Utility.ShowFile(BusinessLogic.Instance.PatchManager.EADMExePath);
                    if (!launched)
                        AppManager.Instance.MainForm.DisplayError(StringErrorNotInstalled());
                }
            }
            /// <summary>
            /// Maps a patch error code to the message shown on the main form. NotInitialized and
            /// ConnectionFailed share one branch that re-tests connectivity to choose between
            /// no-internet and cannot-connect wording, ClientNotFound offers the installer, and
            /// InstallPatchFailed reports that the install could not start; Success, GetPatchFailed
            /// and every other code show nothing.
            /// </summary>
            public static void HandlePatchManagerError(S3L_ErrorResultCode errCode)
            {

                switch (errCode)
                {
                    case S3L_ErrorResultCode.S3L_E_PatchManager_NotInitialized:
                    case S3L_ErrorResultCode.S3L_E_PatchManager_ConnectionFailed:
                        if (!Utility.IsConnectedToInternet())
                        {
                            AppManager.Instance.MainForm.DisplayError(StringErrorNoInternet());
                        }
                        else
                        {
                            AppManager.Instance.MainForm.DisplayError(StringErrorUnableToConnect());
                        }
                        break;

                    case S3L_ErrorResultCode.S3L_E_PatchManager_ClientNotFound:
                        ShowEADMNotInstalledMssg();
                        break;

                    case S3L_ErrorResultCode.S3L_E_PatchManager_InstallPatchFailed:
                        AppManager.Instance.MainForm.DisplayError(Strings.kError_PatchInstallStartError);
                        break;

                    case S3L_ErrorResultCode.S3L_E_Success:
                    case S3L_ErrorResultCode.S3L_E_PatchManager_GetPatchFailed:
                    default:
                        // GetPatchFailed, error codepath is hidden from user to minimize false positive UI issues 
                        break;
                }
            }

        }// End class PatchUtil
        #endregion Patching


    } // end class BusinessLogic


} // end namespace Sims3Launcher
