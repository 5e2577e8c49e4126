/*
 * Runs the launcher process: a named mutex picks the one process that shows the UI, the command
 * line is parsed, startup checks yield one error code, and the main form either shows an error or
 * enters the WinForms message loop. The error code moves through a fixed order of stages: the
 * play-requirement check, executable forwarding, the patching check, business-logic init and the
 * installation check. Each stage runs only while the earlier ones left the code at success. Once
 * started, idle processing runs on both Application.Idle and a 50 ms timer, under one shared lock.
 * That loop batches install requests and queues download URLs. The manager also registers file and
 * URL shell handlers and builds window-shape paths from mask bitmaps.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.Reflection;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Threading;
using System.Timers;
using System.Text;
using Microsoft.Win32;

using Sims3Launcher.Localization;
using Sims3Launcher.UI;
using Sims3Launcher.Properties;


namespace Sims3Launcher
{
    /// <summary>
    /// Process-wide launcher controller, created lazily through Instance. Startup and shutdown
    /// state lives partly in static fields, which Main sets before the instance exists, and partly
    /// in instance fields.
    /// </summary>
    public class AppManager : IDisposable
    {
        #region AppManager Members

        // Text rendering modes: as of .NET 2.0, we have two choices between four:
        //  - ClearTypeGridFit: most legible for really small text and really large text 
        //  - AntiAliasGridFit: Similar to ClearType.
        // Both of these modes produce hard egdes for text, like WinForm buttons would have
        internal const TextRenderingHint kDefaultTextRenderingHint = TextRenderingHint.ClearTypeGridFit;

        const string kDoubleBufferedPropertyName = "DoubleBuffered";
        const string kDisclaimer = "The Sims 3: Copyright 2005-2010 Contoso Interactive Inc. All rights reserved. \n";
        const string kPackageFileExt = ".package";

        // Application globals
        private System.Timers.Timer mIdleTimer;
        /// <summary>
        /// Receives user-log messages only. Main writes it to a file only when the config entry
        /// "Logging" equals "1".
        /// </summary>
        private AppLogger mUserLogger;
        /// <summary>
        /// Receives both user-log and debug-log messages, as wired in the constructor.
        /// </summary>
        private AppLogger mDebugLogger;
        /// <summary>
        /// Set to true only by Init on a usable startup and cleared by Shutdown. Main runs
        /// Application.Run only while this is true, and IdleProcessing does nothing while it is
        /// false.
        /// </summary>
        private bool mbIsRunning = false;
        /// <summary>
        /// Set by Main when Init reports an incompatible version. The launcher then keeps running,
        /// but IdleProcessing skips all work.
        /// </summary>
        private bool mbIsCompatibilityMode = false;

        // Settings
        private AppSettings mAppSettings;

        /// <summary>
        /// Created in Main before Init runs, so Init and the error switch can call DisplayError on
        /// it. It stays null in a process that does not hold the launcher mutex.
        /// </summary>
        private static Sims3LauncherForm sMainForm = null;
        /// <summary>
        /// Static lock shared by Init, Shutdown, Start_IdleProcessing, Stop_IdleProcessing,
        /// Is_IdleProcessing and IdleProcessing. Monitor locks are re-entrant, so Shutdown can call
        /// Stop_IdleProcessing while it already holds this lock.
        /// </summary>
        private static object mIdleSyncObj = new object();


        // Registry related constants
        private static readonly string sFileExtension = ".Sims3Pack";
        private static readonly string sFileKey = "Sims3Pack";
        private static readonly string sFileDescription = "Sims 3 Custom Content";
        private static readonly string sDefaultIconKey = "DefaultIcon";
        /// <summary>
        /// Relative to the file-type key. The open verb's command is stored as the default value of
        /// this subkey.
        /// </summary>
        private static readonly string sCommandKey = "shell\\open\\command";
        /// <summary>
        /// Path of the running executable, used for the .Sims3Pack icon and open command.
        /// RegisterUrlProtocolHandler uses the assembly location instead.
        /// </summary>
        private static readonly string sExePath = Application.ExecutablePath;
        /// <summary>
        /// Backing field for Instance; null until the first access of Instance.
        /// </summary>
        private static AppManager sAppManager = null;
        private static bool mbUseCompatibleTextRendering = false;
        private static bool mbUseDoubleBuffering = true;
        /// <summary>
        /// Set by the "-game" argument; nothing in this class reads it.
        /// </summary>
        internal static bool mbLaunchedFromGame = false;

        /// <summary>
        /// Starts at success, and each startup stage in Main may overwrite it. After Main converts
        /// the incompatible-version code, any value other than success selects an error message and
        /// skips the message loop.
        /// </summary>
        private static S3L_StartupErrorCode mStartupErrorCode = S3L_StartupErrorCode.S3L_Startup_Success;

        /// <summary>
        /// True only in the process that acquired the launcher mutex in CheckIsVisualLaucher.
        /// </summary>
        private static bool mbIsVisualLaucher = false;
        /// <summary>
        /// Kept in a static field so the mutex object stays reachable for the life of the process.
        /// Otherwise a later process could acquire it too.
        /// </summary>
        private static EaAutoMutex sVisualLaucherMutex = null;

        // Events
        public delegate void InitCompletedDelegate(S3L_StartupErrorCode code);
        /// <summary>
        /// Raised once in Main after the main form is initialized, with the final startup code,
        /// including error codes.
        /// </summary>
        public static InitCompletedDelegate InitCompletedEvent;
        public delegate void ReadyForUserDelegate();
        /// <summary>
        /// Raised inside Start_IdleProcessing, just before the UI-ready function proxy is called.
        /// </summary>
        public static ReadyForUserDelegate ReadyForUserEvent;

        // Public Properties

        public Sims3Launcher.UI.Sims3LauncherForm MainForm
        {
            get
            {
                return sMainForm;
            }
        }

        internal static bool UseCompatibleTextRendering
        {
            get
            {
                return mbUseCompatibleTextRendering;
            }
        }

        /// <summary>
        /// Read live from business-logic state on each access. PullAppToFront checks it to decide
        /// whether auto-close must be cancelled first.
        /// </summary>
        public static bool AutoCloseApp
        {
            get
            {
                return BusinessLogic.Instance.Global.IsAutoCloseEnabled;
            }
        }

        internal static bool UseDoubleBuffering
        {
            get
            {
                return mbUseDoubleBuffering;
            }
        }

        public static bool IsStartupSuccess
        {
            get
            {
                // Reflects the code after each stage has run. An incompatible version counts as
                // success once Main has converted it.
                return (mStartupErrorCode == S3L_StartupErrorCode.S3L_Startup_Success);
            }
        }

        public static bool IsVisualLaucher
        {
            get
            {
                return mbIsVisualLaucher;
            }
        }


        /// <summary>
        /// Decides whether this process owns the UI by trying to take a named mutex. Only when
        /// HasMutex is true does the process become the visual launcher. Any exception leaves the
        /// flag false, and the process then takes the second-instance path.
        /// </summary>
        private static void CheckIsVisualLaucher()
        {
            try
            {
                sVisualLaucherMutex = new EaAutoMutex("0245C82B-EB81-4cb7-93B9-63FD94736297", false, TimeSpan.Zero);
                if (sVisualLaucherMutex.HasMutex == true)
                {
                    // Also keeps the object reachable here, in addition to the static reference.
                    GC.KeepAlive(sVisualLaucherMutex);
                    mbIsVisualLaucher = true;
                }
            }
            catch (Exception)
            {
            }
        }


        // Main entry point
        [STAThread]
        public static void Main(String[] cmdArgs)
        {
            Thread.CurrentThread.Name = "MainThread";

            // Must run first, because every later branch in Main depends on IsVisualLaucher.
            CheckIsVisualLaucher();

            if (IsVisualLaucher == true)
            {
                // Business logic must exist before the play-requirement check, forwarding and
                // locale lookups below. A second instance never constructs it.
                BusinessLogic.ConstructSingleton();

                // Check if Origin needed
                string[] cmdArgsPlus = new string[cmdArgs.Length + 2];
                cmdArgsPlus[0] = "launcher";
                Array.Copy(cmdArgs, 0, cmdArgsPlus, 1, cmdArgs.Length);
                cmdArgsPlus[cmdArgsPlus.Length-1] = null;

                switch (BusinessLogic.Instance.Global.OriginRequiredToPlay(cmdArgsPlus))
                {
                    case Sims3.Net.RTPResult.kOriginRequired:
                        mStartupErrorCode = S3L_StartupErrorCode.S3L_OriginRequired;
                        break;
                    // Returning here ends Main before any UI is created or settings are saved.
                    case Sims3.Net.RTPResult.kExitRestarting:
                        return;
                    // Any other result, including an unlisted one, leaves the startup code
                    // unchanged.
                    case Sims3.Net.RTPResult.kStartNormally:
                        break;
                }

                // Forwarding
                string forwardExe = BusinessLogic.Instance.Global.ForwardExecutable;
                
                // Operation specific things / and startup error codes set depending on success of these things

                if ((forwardExe != null) && (forwardExe != String.Empty) && File.Exists(forwardExe))
                {
                    try
                    {
                        // Slot 0 is replaced with the target path, so the spawned process receives
                        // its own path followed by the original arguments.
                        cmdArgsPlus[0] = forwardExe;
                        if (BusinessLogic.Instance.Global.SpawnExecutable(forwardExe, cmdArgsPlus) == false)
                        {
                            mStartupErrorCode = S3L_StartupErrorCode.S3L_ForwardExeError;
                        }
                        else
                        {
                            // A successful spawn ends Main right away, so this process never shows
                            // UI. On failure or an exception, startup continues with a forwarding
                            // error code, which is shown later.
                            return; // NOTE NOTE NOTE terminate launcher process
                        }
                    }
                    catch (Exception)
                    {
                        mStartupErrorCode = S3L_StartupErrorCode.S3L_ForwardExeError;
                    }
                }

                // need to do locale set after all initialization
                Locale.Instance.LocaleName = BusinessLogic.Instance.Global.Locale;
            }


            // parse cmd line for args
            bool bUpdateShellRegistry = false;
            // Set by "-file:" and URL arguments but not read later in Main.
            bool obNeedToStartDownloadOrInstall = false;

            // Arguments are matched by prefix in this order, so the first matching branch wins.
            // For example, "-firstrunX" still counts as "-firstrun". Arguments that match nothing
            // are ignored.
            for (int i = 0; i < cmdArgs.Length; ++i)
            {
                string cmdArg = cmdArgs[i];
                // Only the visual launcher applies a locale. In a second instance this argument is
                // parsed but dropped.
                if (cmdArg.StartsWith("-l:", StringComparison.CurrentCultureIgnoreCase))
                {
                    if (AppManager.IsVisualLaucher == true)
                    {
                        // The value is everything after the first colon. "-l:" alone yields an
                        // empty string, which shows the invalid-language message with an empty
                        // name.
                        string locale = cmdArg.Substring(cmdArg.IndexOf(':') + 1);
                        try
                        {
                            if (String.IsNullOrEmpty(locale) == true)
                            {
                                string caption = Sims3Launcher.Localization.Strings.kError_Caption;

                                string errormsg = String.Format(Sims3Launcher.Localization.Strings.kError_InvalidLanguage, locale);
                                MessageBox.Show(errormsg, caption);
                            }
                            else
                            {
                                // The value is stored in business-logic settings and also applied
                                // to the live Locale. An ArgumentException from either shows the
                                // same message as an empty value.
                                BusinessLogic.Instance.Global.Locale = locale;
                                Locale.Instance.LocaleName = locale;
                            }
                        }
                        catch (ArgumentException)
                        {
                            string caption = Sims3Launcher.Localization.Strings.kError_Caption;
                            string errormsg = String.Format(Sims3Launcher.Localization.Strings.kError_InvalidLanguage, locale);
                            MessageBox.Show(errormsg, caption);
                        }
                    }
                }
                else if (cmdArg.StartsWith("-file:", StringComparison.CurrentCultureIgnoreCase))
                {
                    // Handled in both visual and second instances. The path after the first colon
                    // goes to Utility.SendInstallRequest, and in the visual launcher
                    // ProcessLauncherCommands later batches install paths.
                    string fileName = cmdArg.Substring(cmdArg.IndexOf(':') + 1);
                    Utility.SendInstallRequest(fileName);
                    obNeedToStartDownloadOrInstall = true;
                }
                else if (cmdArg.StartsWith("-telemetry:", StringComparison.CurrentCultureIgnoreCase))
                {
                    if (AppManager.IsVisualLaucher == true)
                    {
                        try
                        {
                            // A value of 0 turns telemetry off, and any other integer turns it on.
                            // A non-numeric value leaves the setting unchanged, and any exception
                            // is swallowed.
                            string telemetryPrefValue = cmdArg.Substring(cmdArg.IndexOf(":") + 1);
                            int intTelemetryPrefValue = 1;
                            if (Int32.TryParse(telemetryPrefValue, out intTelemetryPrefValue) == true)
                            {
                                BusinessLogic.Instance.Global.TelemetryOptIn = ((intTelemetryPrefValue == 0) ? false : true);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                else if (cmdArg.StartsWith("sims3://"))
                {
                    Utility.SendDownloadRequest(cmdArg);
                    obNeedToStartDownloadOrInstall = true;
                }
                else if (cmdArg.StartsWith("-doublebuffered:", StringComparison.CurrentCultureIgnoreCase))
                {
                    // Only the exact lowercase values "true" or "on" enable double buffering.
                    // "TRUE", "yes" or an empty value after the colon disable it.
                    string value = cmdArg.Substring(cmdArg.IndexOf(":") + 1);
                    if (String.IsNullOrEmpty(value) == false)
                    {
                        if (value.CompareTo("true") == 0 || value.CompareTo("on") == 0)
                        {
                            mbUseDoubleBuffering = true;
                        }
                        else
                        {
                            mbUseDoubleBuffering = false;
                        }
                    }
                    else
                    {
                        mbUseDoubleBuffering = false;
                    }
                }
                else if (cmdArg.StartsWith("-firstrun", StringComparison.CurrentCultureIgnoreCase))
                {
                    AppSettings.Instance.IsFirstRun = true;
                }
                else if (cmdArg.StartsWith("-updateregistry", StringComparison.CurrentCultureIgnoreCase))
                {
                    bUpdateShellRegistry = true;
                }
                else if (cmdArg.StartsWith("-game", StringComparison.CurrentCultureIgnoreCase))
                {
                    mbLaunchedFromGame = true;
                }
                else if (cmdArg.StartsWith("-noeadm", StringComparison.CurrentCultureIgnoreCase))
                {
                    // This runs in second instances too, since it is not guarded by
                    // IsVisualLaucher.
                    BusinessLogic.S3LPatchManager.DisableEADM();
                }
                else if (cmdArg.StartsWith("-nointernet", StringComparison.CurrentCultureIgnoreCase))
                {
                    // Disables all internet code inside S3L
                    Utility.DisableInternet();
                }
            }

            if (AppManager.IsVisualLaucher == true)
            {
                // The finally block below saves settings through Dispose on every exit from this
                // try, including the early returns in the error switch.
                try
                {
                    // Use the new unhandled exception mode on 2.0. This will allow exceptions that are
                    // thrown in main even handler methods (e.g., Control.Paint, Control.OnClick) to be
                    // handled by my global exception handler instead of Windows Forms
                    Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
                    // Set before the first form is created. Windows Forms only accepts the
                    // exception mode and the text-rendering default before any window exists,
                    // which is why sMainForm is built after these calls.
                    Application.ThreadException += OnThreadException;

                    // Set up the WinForm application defaults
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(UseCompatibleTextRendering);

                    sMainForm = new Sims3LauncherForm();

                    // A patching check that fails overwrites earlier codes, such as a forwarding
                    // or play-requirement error.
                    if (BusinessLogic.S3LPatchManager.IsPatchingInProgress() == true)
                    {
                        mStartupErrorCode = S3L_StartupErrorCode.S3L_InitFail_Patching;
                    }

                    if (mStartupErrorCode == S3L_StartupErrorCode.S3L_Startup_Success)
                    {
                        // This call creates the singleton if nothing has accessed Instance yet,
                        // and its constructor hooks up logging and builds the region cache. Init
                        // runs only when every earlier stage left success.
                        mStartupErrorCode = Instance.Init(cmdArgs);
                    }

                    UserLog.LogMessage("AppManager initialized with result: " + mStartupErrorCode.ToString());
                    // An incompatible version is not fatal. It is turned into success plus
                    // compatibility mode, so the form opens with an old-version notice and idle
                    // processing stays inert.
                    if (mStartupErrorCode == S3L_StartupErrorCode.S3L_Startup_IncompatibleVersion)
                    {
                        Instance.mbIsCompatibilityMode = true;
                        mStartupErrorCode = S3L_StartupErrorCode.S3L_Startup_Success;
                    }

                    if (mStartupErrorCode == S3L_StartupErrorCode.S3L_Startup_Success)
                    {
                        // Runs only after a successful or converted init, so any earlier error
                        // keeps its own message.
                        if (!BusinessLogic.Instance.Global.IsValidInstallation)
                        {
                            mStartupErrorCode = S3L_StartupErrorCode.S3L_InvalidInstallation;
                        }
                    }

                    UserLog.LogMessage("Initializing main form");
                    sMainForm.Init();
                    UserLog.LogMessage("Main form initialized");

                    // Subscribers get the final code before any error is displayed.
                    if (InitCompletedEvent != null)
                    {
                        InitCompletedEvent(mStartupErrorCode);
                    }

                    if (mStartupErrorCode != S3L_StartupErrorCode.S3L_Startup_Success)
                    {
                        sMainForm.ShowMainForm();
                        switch (mStartupErrorCode)
                        {
                            // This case breaks instead of returning. Init never sets IsRunning
                            // together with this code, so the run check below still skips
                            // Application.Run.
                            case S3L_StartupErrorCode.S3L_GameProcessNotFound:
                                Instance.MainForm.DisplayError(Sims3Launcher.Localization.Strings.kError_GameExeNotFound);
                                break;
                            case S3L_StartupErrorCode.S3L_InvalidInstallation:
                                Instance.MainForm.DisplayError(Sims3Launcher.Localization.Strings.kError_InvalidInstallation);
                                return;
                            case S3L_StartupErrorCode.S3L_Startup_InvalidExePath:
                            case S3L_StartupErrorCode.S3L_ForwardExe_FileNotFound:
                                Instance.MainForm.DisplayError(Sims3Launcher.Localization.Strings.kError_ForwardExe_FileNotFound);
                                return;
                            case S3L_StartupErrorCode.S3L_ForwardExe_Permission:
                                Instance.MainForm.DisplayError(Sims3Launcher.Localization.Strings.kError_ForwardExe_AccessDenied);
                                return;
                            case S3L_StartupErrorCode.S3L_ForwardExeError:
                                Instance.MainForm.DisplayError(Sims3Launcher.Localization.Strings.kError_ForwardExe);
                                return;
                            case S3L_StartupErrorCode.S3L_InitFail_Patching:
                                Instance.MainForm.DisplayError(Sims3Launcher.Localization.Strings.kError_Start_PatchingInProgress);
                                return;
                            case S3L_StartupErrorCode.S3L_BaseGameNotInstalled:
                                Instance.MainForm.DisplayError(Sims3Launcher.Localization.Strings.kError_NoBaseGame);
                                return;
                            case S3L_StartupErrorCode.S3L_OriginRequired:
                                Instance.MainForm.DisplayError(Sims3Launcher.Localization.Strings.kError_OriginRequired);
                                return;
                            // Any code without its own case, such as the empty user-data-path
                            // failure from Init, gets the generic initialization message.
                            default:
                                Instance.MainForm.DisplayError(Sims3Launcher.Localization.Strings.kError_Initialization);
                                return;
                        }
                    }
                    else
                    {
                        if (AppManager.Instance.IsCompatibilityMode == true)
                        {
                            sMainForm.ShowMainForm();
                            Instance.MainForm.DisplayError(Sims3Launcher.Localization.Strings.kError_OldVersion);
                        }
                    }

                    // IsRunning is true only when Init succeeded or reported an incompatible
                    // version. Otherwise Main falls through to the finally without starting the
                    // message loop.
                    if (Instance != null && Instance.IsRunning)
                    {
                        // The registry is rewritten only when "-updateregistry" was passed, and
                        // only in a launcher that started successfully.
                        if (bUpdateShellRegistry)
                        {
                            SetFileAssocations();
                            RegisterUrlProtocolHandler();
                        }

                        // Patch loading starts before the message loop.
                        BusinessLogic.Instance.PatchManager.StartLoad(false);

                        try
                        {
                            UserLog.LogMessage("Application.Run startup");
                            // Blocks until the main form closes. Exceptions that escape the loop
                            // are swallowed so that the finally block still saves settings.
                            Application.Run(sMainForm);
                            UserLog.LogMessage("Application.Run returned");
                        }
                        catch (Exception)
                        {
                        }

                    }
                }
                finally
                {
                    // Accessing Instance here creates the manager if it does not exist yet, so
                    // Dispose, and with it the settings save, runs on each exit from the visual
                    // branch.
                    if (Instance != null)
                    {
                        Instance.Dispose();
                    }
                }
            }
            else
            {
                // A process that does not hold the mutex reaches this point after the argument
                // loop and then leaves Main without any UI.
                SecondLauncherInstance();
            }
        }



        private static void SecondLauncherInstance()
        {
        }

        public static string GetLocalizedMainWindowName()
        {
            //get localized application name
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(Sims3LauncherForm));
            // "$this.Text" is the resource key the Windows Forms designer uses for a form's own
            // Text property, so this returns the localized title of the main form.
            return componentResourceManager.GetString("$this.Text");
        }


        private static void OnThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // Catches UI-thread exceptions after SetUnhandledExceptionMode(CatchException). It
            // only logs them, so the message loop keeps running.
            UserLog.LogMessage("Unhandled exception on the UI thread", e.Exception);
        }

        /// <summary>
        /// Called both on the UI thread through Application.Idle and on thread-pool threads through
        /// the System.Timers.Timer. TryEnter with a zero timeout skips a tick instead of waiting
        /// when another caller, Init or Shutdown holds the lock, so ticks never queue up.
        /// </summary>
        private void IdleProcessing()
        {
            if (Monitor.TryEnter(mIdleSyncObj, 0) == false)
            {
                return;
            }

            try
            {
                // In compatibility mode, or before Init or after Shutdown, a tick does nothing.
                if (IsCompatibilityMode)
                {
                    return;
                }

                if (!IsRunning)
                {
                    return;
                }

                ProcessLauncherCommands();
                BusinessLogic.Instance.Global.Update();
            }
            catch (Exception)
            {
            }
            finally
            {
                Monitor.Exit(mIdleSyncObj);
            }
        }

        private void OnAppIdle(object sender, EventArgs e)
        {
            IdleProcessing();
        }

        private void OnIdleTimer(object sender, EventArgs e)
        {
            // Timer ticks that arrive before the main form exists are ignored.
            if (sMainForm == null)
            {
                return;
            }

            IdleProcessing();
        }

        object mLauncherCommandSync = new object();
        /// <summary>
        /// Newline-separated batch of install file paths collected from launcher commands. It is
        /// handed over as one string once requests stop arriving.
        /// </summary>
        StringBuilder mInstallCommands = new StringBuilder();
        /// <summary>
        /// Time the last path was added, used to decide when the batch is complete.
        /// </summary>
        DateTime mInstallCommandsLastUpdate = DateTime.Now;
        string mCodeVersion = string.Empty;

        /// <summary>
        /// Keyed by the RegionId value cast to uint. It is filled once in the constructor and read
        /// through GetRegion.
        /// </summary>
        Dictionary<uint, GraphicsPath> mRegionsCache = new Dictionary<uint, GraphicsPath>();

        

        /// <summary>
        /// Reads pending launcher commands. Download URLs are queued right away and bring the
        /// window forward. File paths are batched and handed to the support handler only when no
        /// commands are pending and more than five whole seconds have passed since the last path
        /// arrived.
        /// </summary>
        private void ProcessLauncherCommands()
        {
            bool bReadLauncherCommands = false;
            
            if (Utility.HasLauncherCommands)
            {
                List<string> launcherCommands = Utility.ReceiveLauncherCommands();
                if (launcherCommands == null)
                {
                    return;
                }

                // In compatibility mode, commands already received are dropped after the message
                // is shown.
                if (AppManager.Instance.IsCompatibilityMode)
                {
                    AppManager.Instance.MainForm.DisplayError(Sims3Launcher.Localization.Strings.kError_CompatibilityMode_Download);
                    return;
                }

                lock (mLauncherCommandSync)
                {
                    foreach (string launcherCommand in launcherCommands)
                    {
                        if (String.IsNullOrEmpty(launcherCommand) == false)
                        {
                            if (launcherCommand.StartsWith("sims3://"))
                            {
                                // verify and add this to our downloads
                                BusinessLogic.Instance.Download.QueueForDownload(launcherCommand);
                                bReadLauncherCommands = true;
                            }
                            else if (File.Exists(launcherCommand))
                            {
                                mInstallCommands.Append(launcherCommand);
                                mInstallCommands.Append("\n");
                                // Each new path restarts the quiet-period clock, so a burst of
                                // files becomes one batch.
                                mInstallCommandsLastUpdate = DateTime.Now;
                            }
                        }
                    }
                }
            }
            else
            {
                lock (mLauncherCommandSync)
                {
                    if (mInstallCommands.Length > 0)
                    {
                        TimeSpan sinceLastUpdate = DateTime.Now - mInstallCommandsLastUpdate;
                        // The seconds are truncated to an int. A batch last updated 5.9 s ago
                        // gives 5 and waits, while 6.0 s gives 6 and is flushed.
                        if ((int)sinceLastUpdate.TotalSeconds > 5)
                        {
                            BusinessLogic.Instance.Support.HandleS3PackFile(mInstallCommands.ToString());
                            // A new builder starts the next batch. The string already handed over
                            // is not affected.
                            mInstallCommands = new StringBuilder();
                        }
                    }
                }
            }

            // Only URL commands bring the launcher to the front. Batched install files do not.
            if (bReadLauncherCommands)
            {
                PullAppToFront();
            }
        }

        /// <summary>
        /// Writes the shell association under HKEY_CLASSES_ROOT: the extension points to the
        /// file-type key, which holds a description, an icon at index 0 of the executable, and an
        /// open command. That command passes the file as -file:"%1", which Main parses. Any
        /// failure, such as missing write access, is swallowed, and the keys written up to that
        /// point stay.
        /// </summary>
        private static void SetFileAssocations()
        {
            try
            {
                RegistryKey openInfoKey = Registry.ClassesRoot.CreateSubKey(sFileExtension);
                openInfoKey.SetValue(string.Empty, sFileKey, RegistryValueKind.String);
                RegistryKey fileKey = Registry.ClassesRoot.CreateSubKey(sFileKey);
                fileKey.SetValue(string.Empty, sFileDescription, RegistryValueKind.String);
                fileKey.SetValue(sDefaultIconKey, sExePath + ", 0", RegistryValueKind.String);
                RegistryKey commandKey = fileKey.CreateSubKey(sCommandKey);
                commandKey.SetValue(string.Empty, sExePath + " -file:\"%1\"", RegistryValueKind.String);
                commandKey.Close();
                fileKey.Close();
                openInfoKey.Close();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// True after Init reported an incompatible version. It disables idle processing and
        /// launcher-command handling.
        /// </summary>
        internal bool IsCompatibilityMode
        {
            get
            {
                return mbIsCompatibilityMode;
            }
        }

        public bool IsRunning
        {
            get
            {
                return mbIsRunning;
            }
        }

        /// <summary>
        /// Private, so the only way to get an instance is Instance. The constructor routes both log
        /// channels to EaDebug and the debug logger, and only the user channel to the user logger.
        /// It then builds every window-region path before any form asks for one.
        /// </summary>
        private AppManager()
        {
            mAppSettings = AppSettings.Instance;
            mUserLogger = new AppLogger();
            mDebugLogger = new AppLogger();

            UserLog.mLog.mLogMessageEvent += new BaseLog.LogMessageDelegate(EaDebug.LogMessage);
            DebugLog.mLog.mLogMessageEvent += new BaseLog.LogMessageDelegate(EaDebug.LogMessage);
            UserLog.mLog.mLogMessageEvent += new BaseLog.LogMessageDelegate(mDebugLogger.LogMessage);
            DebugLog.mLog.mLogMessageEvent += new BaseLog.LogMessageDelegate(mDebugLogger.LogMessage);
            UserLog.mLog.mLogMessageEvent += new BaseLog.LogMessageDelegate(mUserLogger.LogMessage);

            CacheRegions();
        }

        /// <summary>
        /// Runs business-logic init while holding the idle lock, so no idle tick can run against
        /// half-initialized state. For success or incompatible version, a non-empty user data path
        /// is still required. Only then is mbIsRunning set, with the original code returned.
        /// </summary>
        private S3L_StartupErrorCode Init(string[] cmdArgs)
        {
            S3L_StartupErrorCode result;
            lock (mIdleSyncObj)
            {
                result = BusinessLogic.Instance.Global.Init(cmdArgs);
                switch (result)
                {
                    case S3L_StartupErrorCode.S3L_Startup_Success:
                    case S3L_StartupErrorCode.S3L_Startup_IncompatibleVersion:
                        string strUserDataDir = BusinessLogic.Instance.Global.UserDataPath;
                        if (String.IsNullOrEmpty(strUserDataDir) == true)
                        {
                            // sMainForm already exists at this point because Main creates it
                            // before calling Init.
                            Instance.MainForm.DisplayError(Sims3Launcher.Localization.Strings.kError_Initialization);
                            return S3L_StartupErrorCode.S3L_Startup_InitSims3ServicesFail;
                        }
                        else
                        {
                            if (Config.GetEntry("Sims3Launcher", "Logging", String.Empty) == "1")
                            {
                                mUserLogger.LogFilePath = Path.Combine(strUserDataDir, "Sims3Launcher.log");
                            }
                            mbIsRunning = true;
                            return result;
                        }
                }
                // Any other init code is returned unchanged, and IsRunning stays false.
                return result;
            }
        }

        /// <summary>
        /// Starts idle work at most once, since a second call returns because the timer already
        /// exists. The steps are: hook Application.Idle, start a 50 ms System.Timers.Timer, raise
        /// ReadyForUserEvent, then call the UI-ready proxy. All of this happens under the idle
        /// lock, so no tick can run in between.
        /// </summary>
        public void Start_IdleProcessing()
        {
            lock (mIdleSyncObj)
            {
                if (this.Is_IdleProcessing == true)
                {
                    return;
                }

                Application.Idle += new EventHandler(OnAppIdle);

                // Without a SynchronizingObject, Elapsed runs on thread-pool threads. This is why
                // IdleProcessing guards itself with TryEnter.
                mIdleTimer = new System.Timers.Timer();
                mIdleTimer.Interval = 50;
                mIdleTimer.Elapsed += new ElapsedEventHandler(OnIdleTimer);
                mIdleTimer.Enabled = true;

                if (ReadyForUserEvent != null)
                {
                    ReadyForUserEvent();
                }


                BusinessLogic.Instance.FunctionProxy(S3L_FunctionProxyKey.S3L_FN_DoUiReady);
            }
        }

        /// <summary>
        /// Called only from Shutdown, which already holds the same lock. Setting mIdleTimer to null
        /// is what makes Is_IdleProcessing report false.
        /// </summary>
        private void Stop_IdleProcessing()
        {
            lock (mIdleSyncObj)
            {
                if (this.Is_IdleProcessing == false)
                {
                    return;
                }

                mIdleTimer.Enabled = false;
                mIdleTimer = null;
                // Removal works with a new delegate instance because delegates to the same method
                // on the same target compare as equal.
                Application.Idle -= new EventHandler(OnAppIdle);
            }
        }

        public bool Is_IdleProcessing
        {
            get
            {
                bool bIdleProcessingStarted;
                lock (mIdleSyncObj)
                {
                    // Idle processing counts as started exactly when a timer object exists.
                    bIdleProcessingStarted = (mIdleTimer != null) ? (true) : (false);
                }
                return bIdleProcessingStarted;

            }
        }

        /// <summary>
        /// Created on first access, with no locking. Main makes the first access on the UI thread,
        /// either in Init or in the finally block.
        /// </summary>
        public static AppManager Instance
        {
            get
            {
                if (sAppManager == null)
                {
                    sAppManager = new AppManager();
                }
                return sAppManager;
            }
        }


        void OnGameProcessExited()
        {
            // Shows the launcher window again when the game process exits.
            sMainForm.DoDisplay();
        }

        void OnInstallProcessExited()
        {
        }

        void OnUnInstallProcessExited()
        {
        }

        void OnUpdateProcessExited()
        {
        }
        
        /// <summary>
        /// Shutdown is delegated to the main form and assumes sMainForm exists.
        /// </summary>
        public static void ExitApp()
        {
            sMainForm.OnShutdown();
        }

        public void SetAmbientFont(Control control)
        {
            Locale.Instance.SetAmbientFont(control);
        }

        private static void RegisterUrlProtocolHandler()
        {
            string filePath = Assembly.GetExecutingAssembly().Location;
            // The command quotes the assembly path and passes the clicked URL as %1, which Main
            // sees as an argument starting with the URL prefix.
            string commandStr = ('\"' + filePath + '\"' + " %1");
            try
            {
                Registry.SetValue(@"HKEY_CLASSES_ROOT\sims3", "", "URL:Sims3 Protocol");
                // The empty "URL Protocol" value is what makes Windows treat this key as a URL
                // scheme handler. Failures are swallowed like in SetFileAssocations.
                Registry.SetValue(@"HKEY_CLASSES_ROOT\sims3", "URL Protocol", "");
                Registry.SetValue(@"HKEY_CLASSES_ROOT\sims3\DefaultIcon", "", filePath + ",0");
                Registry.SetValue(@"HKEY_CLASSES_ROOT\sims3\shell\open\command", "", commandStr);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Builds each region path only once, because a non-empty cache returns early. Mask
        /// resources that are null are skipped by AddRegionGraphicsPathToCache, so their ids later
        /// return null from GetRegion.
        /// </summary>
        void CacheRegions()
        {
            if (mRegionsCache.Count > 0)
            {
                return;
            }
            AddRegionGraphicsPathToCache(RegionId.kRegion_MainForm, global::Sims3Launcher.Properties.Resources.launcher_bk_outer);
            AddRegionGraphicsPathToCache(RegionId.kRegion_ModalDialogSmall, global::Sims3Launcher.Properties.Resources.launcher_modal_bk_small);
            AddRegionGraphicsPathToCache(RegionId.kRegion_ModalDialogMedium, global::Sims3Launcher.Properties.Resources.launcher_modal_bk_med);

            AddRegionGraphicsPathToCache(RegionId.kRegion_NavButtonDefault, global::Sims3Launcher.Properties.Resources.launcher_leftpanel_btn_section);
            AddRegionGraphicsPathToCache(RegionId.kRegion_NavButtonChecked, global::Sims3Launcher.Properties.Resources.launcher_leftpanel_btn_section_outline);
            AddRegionGraphicsPathToCache(RegionId.kRegion_ButtonSelect, global::Sims3Launcher.Properties.Resources.launcher_content_btn_select);
            AddRegionGraphicsPathToCache(RegionId.kRegion_ButtonVerb, global::Sims3Launcher.Properties.Resources.launcher_content_btn_verb);
            AddRegionGraphicsPathToCache(RegionId.kRegion_ButtonModal, global::Sims3Launcher.Properties.Resources.launcher_modal_btn);
            AddRegionGraphicsPathToCache(RegionId.kRegion_ButtonHelp, global::Sims3Launcher.Properties.Resources.launcher_btn_help);
            AddRegionGraphicsPathToCache(RegionId.kRegion_ButtonLogin, global::Sims3Launcher.Properties.Resources.launcher_content_btn_login);
            AddRegionGraphicsPathToCache(RegionId.kRegion_ButtonPlay, global::Sims3Launcher.Properties.Resources.launcher_leftpanel_btn_play);
            AddRegionGraphicsPathToCache(RegionId.kRegion_ButtonDRM, global::Sims3Launcher.Properties.Resources.launcher_content_btn_drm);
            AddRegionGraphicsPathToCache(RegionId.kRegion_TableBottomBevel, global::Sims3Launcher.Properties.Resources.launcher_table_bottombevel);
            AddRegionGraphicsPathToCache(RegionId.kRegion_TableRowScreen, global::Sims3Launcher.Properties.Resources.launcher_screen_tablerow);
            AddRegionGraphicsPathToCache(RegionId.kRegion_CheckBoxOn, global::Sims3Launcher.Properties.Resources.launcher_check_on);
            AddRegionGraphicsPathToCache(RegionId.kRegion_CheckBoxOff, global::Sims3Launcher.Properties.Resources.launcher_check_off);
            AddRegionGraphicsPathToCache(RegionId.kRegion_CheckBoxOver, global::Sims3Launcher.Properties.Resources.launcher_check_over);
            AddRegionGraphicsPathToCache(RegionId.kRegion_SmallCheckBoxOn, global::Sims3Launcher.Properties.Resources.launcher_smallcheck_on);
            AddRegionGraphicsPathToCache(RegionId.kRegion_SmallCheckBoxOff, global::Sims3Launcher.Properties.Resources.launcher_smallcheck_off);
            AddRegionGraphicsPathToCache(RegionId.kRegion_SmallCheckBoxOver, global::Sims3Launcher.Properties.Resources.launcher_smallcheck_over);
            AddRegionGraphicsPathToCache(RegionId.kRegion_TabButtonDefault, global::Sims3Launcher.Properties.Resources.launcher_content_tab_icn_all_off);
            AddRegionGraphicsPathToCache(RegionId.kRegion_TabButtonChecked, global::Sims3Launcher.Properties.Resources.launcher_content_tab_icn_all_on);
        }

        /// <summary>
        /// Turns a mask bitmap into a GraphicsPath. The top-left pixel is taken as the background
        /// color, and every horizontal run of other pixels becomes a one-pixel-high rectangle. It
        /// returns false for a null mask or an id that is already cached.
        /// </summary>
        private bool AddRegionGraphicsPathToCache(RegionId regionId, Bitmap regionMask)
        {
            if (regionMask == null)
            {
                return false;
            }

            if (mRegionsCache.ContainsKey((uint)regionId))
            {
                return false;
            }

            Color clr = regionMask.GetPixel(0, 0);
            int iStart = 0;
            GraphicsPath gp = new GraphicsPath();
            int iShapeHeight = regionMask.Height;
            int iShapeWidth = regionMask.Width;

            for (int y = 0; y < iShapeHeight; ++y)
            {
                iStart = 0;

                for (int x = 0; x < iShapeWidth; ++x)
                {
                    // For example, if row y holds background, background, A, A, A, background, the
                    // run starts at x = 2 and ends at x = 5, which adds Rectangle(2, y, 3, 1).
                    if (regionMask.GetPixel(x, y) != clr)
                    {
                        iStart = x;
                        // This shares x with the outer loop. After a run, the outer ++x skips the
                        // background pixel that ended it, and a run that reaches the right edge
                        // ends with x equal to the width.
                        for (x = iStart; x < iShapeWidth; ++x)
                        {
                            if (regionMask.GetPixel(x, y) == clr)
                            {
                                break;
                            }
                        }

                        gp.AddRectangle(new Rectangle(iStart, y, x - iStart, 1));
                    }
                }
            }

            mRegionsCache.Add((uint)regionId, gp);
            return true;
        }

        /// <summary>
        /// Stops idle processing and business logic once. Later calls, or a call before Init
        /// succeeded, only log and return. mbIsRunning is cleared first, so a tick that is still in
        /// flight sees it stopped.
        /// </summary>
        public void Shutdown()
        {
            lock (mIdleSyncObj)
            {
                UserLog.LogMessage("Shutting down services");

                if (!mbIsRunning)
                {
                    return;
                }

                mbIsRunning = false;

                Stop_IdleProcessing();
                BusinessLogic.Instance.Global.Shutdown();
            }
        }

        /// <summary>
        /// Only saves settings, without stopping services. Shutdown must be called separately.
        /// </summary>
        public void Dispose()
        {
            if (mAppSettings != null)
            {
                UserLog.LogMessage("Saving app settings");
                mAppSettings.Save();
            }
        }

        /// <summary>
        /// Returns the cached path object itself, so every caller asking for the same id gets the
        /// same GraphicsPath. A missing id gives null.
        /// </summary>
        public GraphicsPath GetRegion(RegionId regionId)
        {
            if (mRegionsCache.ContainsKey((uint)regionId))
            {
                return mRegionsCache[(uint)regionId];
            }
            else
            {
                return null;
            }
        }

        internal IntPtr GetMainWindowHandle()
        {
            // Returns IntPtr.Zero before the main form exists, or in a second instance.
            if(sMainForm == null)
            {
                return IntPtr.Zero;
            }
            else
            {
                return sMainForm.Handle;
            }
        }

        /// <summary>
        /// Brings the launcher forward after a download request. If auto-close is on, it is
        /// cancelled, the install list is cleared and the downloads panel is shown. The window is
        /// then restored in the taskbar by handle and displayed.
        /// </summary>
        public static void PullAppToFront()
        {
            if (AutoCloseApp)
            {
                DisableAutoClose();
                InstallList.Instance.Clear();
                AppManager.sMainForm.OnPanelDisplay(S3L_PanelType.S3L_PT_Downloads);
            }

            System.Diagnostics.Process process = System.Diagnostics.Process.GetCurrentProcess();
            if (process != null)
            {
                // The handle is zero when the process has no visible main window, so the taskbar
                // restore is skipped.
                if (IntPtr.Zero != process.MainWindowHandle)
                {
                    Sims3LauncherForm.UnHideInTaskBar_ShowWindow(process.MainWindowHandle);
                }
            }
            sMainForm.ShowMainForm();
            sMainForm.DoDisplay();
        }

        private static void DisableAutoClose()
        {
            BusinessLogic.Instance.Global.SendBusinesLogicRequest(S3L_BusinesLogicRequest.S3L_BLR_DisableAutoCloseTimer);
        }

        bool mIsHiddenInTaskbar = false;

        public bool IsHiddenInTaskbar
        {
            get
            {
                return mIsHiddenInTaskbar;
            }
        }

        public event HideInTaskBarDelegate HideInTaskBarEvent;
        public event UnhideInTaskBarDelegate UnhideInTaskBarEvent;

        /// <summary>
        /// The flag is set before the hide handlers run, so they already see IsHiddenInTaskbar as
        /// true. A full garbage collection and finalizer wait then run after the handlers.
        /// </summary>
        public void DoHideInTaskBar()
        {
            mIsHiddenInTaskbar = true;
            if (HideInTaskBarEvent != null)
            {
                HideInTaskBarEvent();
            }
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        public void DoUnhideInTaskBar()
        {
            // The flag is cleared before the unhide handlers run, so they see the visible state.
            mIsHiddenInTaskbar = false;
            if (UnhideInTaskBarEvent != null)
            {
                UnhideInTaskBarEvent();
            }
        }
        #endregion

        /// <summary>
        /// The values start at 0 and increase by one. Cast to uint, they are the keys of the region
        /// cache.
        /// </summary>
        public enum RegionId : int
        {
            kRegion_MainForm = 0,
            kRegion_ModalDialogSmall,
            kRegion_ModalDialogMedium,
            kRegion_NavButtonDefault,
            kRegion_NavButtonChecked,
            kRegion_ButtonSelect,
            kRegion_ButtonVerb,
            kRegion_ButtonModal,
            kRegion_ButtonHelp,
            kRegion_ButtonLogin,
            kRegion_ButtonPlay,
            kRegion_ButtonDRM,
            kRegion_TableBottomBevel,
            kRegion_TableRowScreen,
            kRegion_CheckBoxOn,
            kRegion_CheckBoxOff,
            kRegion_CheckBoxOver,
            kRegion_SmallCheckBoxOn,
            kRegion_SmallCheckBoxOff,
            kRegion_SmallCheckBoxOver,
            kRegion_TabButtonDefault,
            kRegion_TabButtonChecked,
        };

        /// <summary>
        /// Signature for HideInTaskBarEvent, raised by DoHideInTaskBar.
        /// </summary>
        public delegate void HideInTaskBarDelegate();
        /// <summary>
        /// Signature for UnhideInTaskBarEvent, raised by DoUnhideInTaskBar.
        /// </summary>
        public delegate void UnhideInTaskBarDelegate();
    }

}
