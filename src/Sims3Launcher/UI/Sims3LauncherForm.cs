using System;
using System.Windows.Forms;

using Sims3Launcher.Localization;
using Sims3Launcher.UI.Controls;

namespace Sims3Launcher.UI
{
    /// <summary>
    /// The launcher's main window: a column of navigation buttons that shows one panel at a time,
    /// the Play button, and the dialogs the rest of the program shows through it. Engine events
    /// can arrive on any thread; they are passed on to the UI thread here.
    /// </summary>
    public partial class Sims3LauncherForm : Form
    {
        #region Fields

        private static Sims3LauncherForm sInstance = null;

        private int mDisableCount = 0;
        private bool mbInstallingOrUninstalling = false;
        private bool mbGameRunning = false;

        #endregion

        #region Delegates and Events

        public delegate void UpdateUIControlsDelegate();
        private delegate bool PromptForCredentialsDelegate(string username);
        private delegate void PanelDelegate(S3L_PanelType panel);
        private delegate void PlumbobDelegate(S3L_PanelType panel, bool bNewData);
        private delegate void MessageDelegate(string msg);

        public event UpdateUIControlsDelegate UpdateUIControlsEvent;

        #endregion

        #region Constructors

        /// <summary>
        /// Builds the panels here, before Main raises InitCompletedEvent, so the panels that listen
        /// for it are there to hear it.
        /// </summary>
        public Sims3LauncherForm()
        {
            InitializeComponent();
            sInstance = this;
            DoubleBuffered = AppManager.UseDoubleBuffering;
            Utils.SetRegion(this, AppManager.RegionId.kRegion_MainForm);

            mMenuMinimize.Text = Strings.kMenu_Minimize;
            mMenuClose.Text = Strings.kMenu_Close;
        }

        #endregion

        #region Properties

        public static Sims3LauncherForm Instance
        {
            get { return sInstance; }
        }

        public bool IsInstallingOrUinstalling
        {
            get { return mbInstallingOrUninstalling; }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Runs after the engine's start, failed or not: joins the engine's events and selects
        /// the Welcome panel.
        /// </summary>
        public void Init()
        {
            BusinessLogic.S3LEvents events = BusinessLogic.Instance.Events;
            events.PanelDisplayEvent += OnPanelDisplay;
            events.PlumbobDisplayEvent += OnPlumbobDisplay;
            events.StatusErrorEvent += OnStatusError;
            events.GameStateChangedEvent += OnGameStateChanged;

            mMainPanelView.PageUpdateEvent += RaiseUpdateUIControls;
            ScriptMethods.Instance.DoLoginEvent += mMainPanelView.HandleDoLoginEvent;
            ScriptMethods.Instance.DoLogoutEvent += mMainPanelView.HandleDoLogoutEvent;
            ScriptMethods.Instance.DisplayHomepageEvent += mMainPanelView.HandleDisplayHomePageEvent;
            ScriptMethods.Instance.DoRegisterSuccessEvent += OnRegisterSuccess;

            mPlayButton.Enabled = true;
            OnPanelDisplay(S3L_PanelType.S3L_PT_Welcome);
        }

        public void ShowMainForm()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(ShowMainForm));
                return;
            }

            Show();
        }

        /// <summary>
        /// Brings the window back, out of the task bar if the game had hidden it, and to the front.
        /// </summary>
        public void DoDisplay()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(DoDisplay));
                return;
            }

            if (AppManager.Instance.IsHiddenInTaskbar)
            {
                AppManager.Instance.DoUnhideInTaskBar();
            }
            Show();
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
            }
            Activate();
        }

        /// <summary>
        /// Closes the window; closing stops the services (OnFormClosed).
        /// </summary>
        public void OnShutdown()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(OnShutdown));
                return;
            }

            Close();
        }

        /// <summary>
        /// Selects the panel's button and shows the panel. Media items live in the Uploads panel.
        /// </summary>
        public void OnPanelDisplay(S3L_PanelType panel)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new PanelDelegate(OnPanelDisplay), panel);
                return;
            }

            NavButtonControl button = GetNavButton(panel);
            if (button.Enabled)
            {
                button.Checked = true;
            }
            else
            {
                // Checked ignores a disabled button, so the panel is switched here directly.
                ShowPanel(button);
            }
        }

        /// <summary>
        /// Shows the message in a modal error dialog.
        /// </summary>
        public void DisplayError(string msg)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MessageDelegate(DisplayError), msg);
                return;
            }

            ShowMessage(msg, Strings.kError_Caption);
        }

        /// <summary>
        /// Asks with OK and Cancel; anything but OK comes back as Cancel.
        /// </summary>
        public DialogResult DisplayMessageDialog(string msg, string caption)
        {
            using (ModalDialog dialog = new ModalDialog(msg, caption, ModalDialog.ModalDialogButtons.kOKCancel, ModalDialog.kDefAlignment))
            {
                return (dialog.ShowDialog(this) == DialogResult.OK) ? DialogResult.OK : DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Disables the navigation and Play until the matching DoEnableAllControls; calls nest.
        /// </summary>
        public void DoDisableAllControls()
        {
            if (++mDisableCount == 1)
            {
                EnableControls(false);
            }
        }

        public void DoEnableAllControls()
        {
            if (mDisableCount > 0 && --mDisableCount == 0)
            {
                EnableControls(true);
            }
        }

        /// <summary>
        /// Marks the panel's button as having new content, or clears the mark.
        /// </summary>
        public void UpdatePlumbobDisplay(S3L_PanelType panel, bool bNewData)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new PlumbobDelegate(UpdatePlumbobDisplay), panel, bNewData);
                return;
            }

            GetNavButton(panel).NewDatafound = bNewData;
        }

        public void ShowForgotPasswordPanel()
        {
            OnPanelDisplay(S3L_PanelType.S3L_PT_Welcome);
            mMainPanelView.ShowForgotPasswordPanel();
        }

        /// <summary>
        /// Asks for the user's credentials and logs in with them; a refused login asks again with
        /// the error shown. Also the engine's credentials callback, so it may arrive off the UI
        /// thread.
        /// </summary>
        public static bool PromptForCredentials(string username)
        {
            if (sInstance.InvokeRequired)
            {
                return (bool)sInstance.Invoke(new PromptForCredentialsDelegate(PromptForCredentials), username);
            }

            BusinessLogic.S3LInterprocess cookies = BusinessLogic.Instance.Interprocess;
            using (LoginDialog dialog = new LoginDialog())
            {
                dialog.Username = String.IsNullOrEmpty(username) ? cookies.SearchForValue(S3L_CookieKeys.S3L_CK_DB_Sims3Web_UserId) : username;
                dialog.RememberUserID = (cookies.SearchForValue(S3L_CookieKeys.S3L_CK_DB_RememberUserID) == "true");
                dialog.RememberPassword = (cookies.SearchForValue(S3L_CookieKeys.S3L_CK_DB_RememberPassword) == "true");

                while (dialog.ShowModalDialog() == DialogResult.OK)
                {
                    cookies.SetValueByKey(S3L_CookieKeys.S3L_CK_DB_RememberUserID, dialog.RememberUserID ? "true" : "false");
                    cookies.SetValueByKey(S3L_CookieKeys.S3L_CK_DB_RememberPassword, dialog.RememberPassword ? "true" : "false");
                    if (BusinessLogic.Instance.Online.Login(dialog.Username, dialog.Password))
                    {
                        if (dialog.RememberUserID == false)
                        {
                            cookies.SetValueByKey(S3L_CookieKeys.S3L_CK_DB_Sims3Web_UserId, String.Empty);
                        }
                        return true;
                    }
                    dialog.ErrorMessage = Strings.ErrorMessages_InvalidAccount;
                }
            }
            return false;
        }

        public static void UnHideInTaskBar_ShowWindow(IntPtr hwnd)
        {
            Win32.ShowWindow(hwnd, Win32.SW_SHOW);
            Win32.SetForegroundWindow(hwnd);
        }

        #endregion

        #region Private methods

        private NavButtonControl GetNavButton(S3L_PanelType panel)
        {
            switch (panel)
            {
                case S3L_PanelType.S3L_PT_Downloads:
                    return mDownloadsButton;
                case S3L_PanelType.S3L_PT_Installs:
                    return mInstalledButton;
                case S3L_PanelType.S3L_PT_Uploads:
                case S3L_PanelType.S3L_PT_Media:
                    return mUploadsButton;
                case S3L_PanelType.S3L_PT_Updates:
                    return mUpdatesButton;
                default:
                    return mWelcomeButton;
            }
        }

        /// <summary>
        /// Shows the panel of the given button and hides the others, through their Visible.
        /// </summary>
        private void ShowPanel(NavButtonControl button)
        {
            mDownloadPanelView.Visible = (button == mDownloadsButton);
            mContentPanelView.Visible = (button == mInstalledButton);
            mUploadPanelView.Visible = (button == mUploadsButton);
            mUpdatesPanelView.Visible = (button == mUpdatesButton);
            mMainPanelView.Visible = (button == mWelcomeButton);
        }

        private void EnableControls(bool bEnable)
        {
            mWelcomeButton.Enabled = bEnable;
            mDownloadsButton.Enabled = bEnable;
            mInstalledButton.Enabled = bEnable;
            mUploadsButton.Enabled = bEnable;
            mUpdatesButton.Enabled = bEnable;
            mPlayButton.Enabled = bEnable && !mbGameRunning;
        }

        private void RaiseUpdateUIControls()
        {
            if (UpdateUIControlsEvent != null)
            {
                UpdateUIControlsEvent();
            }
        }

        private void OnNavButtonCheckedChanged(object sender, EventArgs e)
        {
            NavButtonControl button = sender as NavButtonControl;
            if (button != null && button.Checked)
            {
                ShowPanel(button);
            }
        }

        private void OnPlayClick(object sender, EventArgs e)
        {
            if (BusinessLogic.Instance.GameController.IsGameRunning)
            {
                DisplayError(Strings.kError_GameIsRunning);
            }
            else if (BusinessLogic.Instance.GameController.LaunchGame() == false)
            {
                DisplayError(Strings.kError_GameProcessStart);
            }
        }

        private void OnPlumbobDisplay(S3L_PanelType panel)
        {
            UpdatePlumbobDisplay(panel, true);
        }

        private int OnStatusError(S3L_ErrorResultCode code, string strMessage, string strItemName)
        {
            DisplayError(strMessage);
            return 0;
        }

        private void OnRegisterSuccess()
        {
            BusinessLogic.Instance.FunctionProxy(S3L_FunctionProxyKey.S3L_FN_DoRegisterSuccess);
        }

        private void OnGameStateChanged(S3L_GameLaunchState state)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new BusinessLogic.S3LEvents.GameStateChangedDelegate(OnGameStateChanged), state);
                return;
            }

            switch (state)
            {
                case S3L_GameLaunchState.S3L_GS_GameLaunched:
                    mbGameRunning = true;
                    mPlayButton.Enabled = false;
                    AppManager.Instance.DoHideInTaskBar();
                    Hide();
                    break;
                case S3L_GameLaunchState.S3L_GS_GameShutdown:
                    mbGameRunning = false;
                    mPlayButton.Enabled = (mDisableCount == 0);
                    DoDisplay();
                    break;
                case S3L_GameLaunchState.S3L_GS_InstallStarted:
                case S3L_GameLaunchState.S3L_GS_UninstallStarted:
                    mbInstallingOrUninstalling = true;
                    RaiseUpdateUIControls();
                    break;
                case S3L_GameLaunchState.S3L_GS_InstallCompleted:
                case S3L_GameLaunchState.S3L_GS_UninstallCompleted:
                    mbInstallingOrUninstalling = false;
                    RaiseUpdateUIControls();
                    break;
                case S3L_GameLaunchState.S3L_GS_AutoCloseCompleted:
                    OnShutdown();
                    break;
                case S3L_GameLaunchState.S3L_GS_Login:
                    mMainPanelView.LoginFromGame();
                    break;
                case S3L_GameLaunchState.S3L_GS_Logout:
                    mMainPanelView.LogoutFromGame();
                    break;
                case S3L_GameLaunchState.S3L_GS_ContentPatchAvailable:
                    using (ContentPatchDialog dialog = new ContentPatchDialog())
                    {
                        if (dialog.ShowModalDialog() == DialogResult.OK)
                        {
                            BusinessLogic.Instance.FunctionProxy((dialog.PatchAction == ContentPatchDialog.ContentPatchAction.kPatchNow) ?
                                S3L_FunctionProxyKey.S3L_FN_DoContentPatchNow : S3L_FunctionProxyKey.S3L_FN_DoContentPatchNever);
                        }
                    }
                    break;
                case S3L_GameLaunchState.S3L_GS_ContentPatchCompleted:
                    ShowMessage(Strings.kContentPatchComplete_Body, Strings.kContentPatchComplete_Title);
                    break;
                case S3L_GameLaunchState.S3L_GS_ContentPatchRequiresUpdate:
                    ShowMessage(Strings.kContentPatchRequiresUpdate_Body, Strings.kContentPatchRequiresUpdate_Title);
                    OnPanelDisplay(S3L_PanelType.S3L_PT_Updates);
                    break;
            }
        }

        private void ShowMessage(string msg, string title)
        {
            using (MessageDialog dialog = new MessageDialog(msg, title, MessageDialog.kDefAlignment))
            {
                dialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// The wheel scrolls the list of the panel on show.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (mDownloadPanelView.Visible)
            {
                mDownloadPanelView.DoMouseWheelEvent(this, e);
            }
            else if (mContentPanelView.Visible)
            {
                mContentPanelView.DoMouseWheelEvent(this, e);
            }
            else if (mUploadPanelView.Visible)
            {
                mUploadPanelView.DoMouseWheelEvent(this, e);
            }
            base.OnMouseWheel(e);
        }

        /// <summary>
        /// Idle processing drives the engine and the launcher's commands once the start succeeded.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (AppManager.Instance.IsRunning)
            {
                AppManager.Instance.Start_IdleProcessing();
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            AppManager.Instance.Shutdown();
            base.OnFormClosed(e);
        }

        private void OnBackgroundMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Utils.OnMainWindowMouseDown(sender, e);
            }
        }

        private void OnMenuMinimizeClick(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        private void OnMenuCloseClick(object sender, EventArgs e)
        {
            OnShutdown();
        }

        #endregion
    }
}
