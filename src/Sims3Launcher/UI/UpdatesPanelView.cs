/*
 * Runs the updates panel: it lists the available patches, installs the ones the user checks,
 * switches the auto-update preference and offers a DRM conversion button. The constructor wires
 * the browser events and subscribes to the AppManager init and ready-for-user events.
 * OnInitCompleted moves to the UI thread and runs Init once. Init subscribes to the patch
 * manager's load-completed event, refreshes the controls and starts LoadPatches unless a load is
 * already running. LoadPatches rebuilds the patch list with one control per patch, tagged with its
 * PatchData, and clicking a control shows its description. Update Now is enabled only when an item
 * is checked and bReadyForUser is set; it collects the checked patches, starts the install, stores
 * a cookie and exits the app.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Sims3Launcher;
using Sims3Launcher.Localization;
using Sims3Launcher.Properties;
using Sims3Launcher.UI.Controls;
using System.Collections.ObjectModel;

namespace Sims3Launcher.UI
{
	public partial class UpdatesPanelView : UserControl
	{
		#region Fields
		/// <summary>
		/// Guards Init so that its event subscription and first patch load happen only once.
		/// </summary>
		bool mbInitialized = false;
		/// <summary>
		/// Set only by OnReadyForUser; until then, checking a patch never enables Update Now.
		/// </summary>
		bool bReadyForUser = false;
		private IContainer components;
		private TSLVerbButtonControl mBtnRefreshUpdates;
		private TSLVerbButtonControl mBtnUpdateNow;
		private TSLLabelControl label1;
        private CustomToolTip mToolTip;
        private TSLHelpButtonControl mHelpButton;
        private TSLLabelControl mUpdatesLabel;
        private TSLDRMButtonControl mBtnConvert;
        /// <summary>
        /// Shows a patch description, either by navigating to it as a URL or as inline HTML, or
        /// shows the default static page.
        /// </summary>
        internal WebBrowser mPatchDescBrowser = null;
        private TSLLabelControl pictureBox1;
		CheckBox mAutoUpdatesCheckBox;
		private TSLLabelControl mAutoUpdatesLabel;
		private FlowLayoutPanel mPatchLayoutPanel;
		#endregion

		override protected void Dispose(bool disposing){
			if(disposing && components != null){
				components.Dispose();
			}
			base.Dispose (disposing);
		}
				
		/// <summary>
		/// The tooltip is created with the components container, so Dispose releases it along with
		/// the other components.
		/// </summary>
		private void InitializeComponent(){
			this.components = new Container();
			System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(UpdatesPanelView));
			this.mPatchDescBrowser = new WebBrowser();
			this.mAutoUpdatesCheckBox = new CheckBox();
			this.mPatchLayoutPanel = new FlowLayoutPanel();
			this.mAutoUpdatesLabel = new TSLLabelControl();
            this.pictureBox1 = new TSLLabelControl();
            this.label1 = new TSLLabelControl();
            this.mHelpButton = new TSLHelpButtonControl();
            this.mBtnConvert = new TSLDRMButtonControl();
            this.mUpdatesLabel = new TSLLabelControl();
            this.mBtnRefreshUpdates = new TSLVerbButtonControl();
            this.mBtnUpdateNow = new TSLVerbButtonControl();
            this.mToolTip = new CustomToolTip(this.components);
            this.SuspendLayout();
            // 
            // mPatchDescBrowser
            // 
            this.mPatchDescBrowser.IsWebBrowserContextMenuEnabled = false;
            resources.ApplyResources(this.mPatchDescBrowser, "mPatchDescBrowser");
            this.mPatchDescBrowser.MinimumSize = new Size(20, 20);
            this.mPatchDescBrowser.Name = "mPatchDescBrowser";
            this.mPatchDescBrowser.WebBrowserShortcutsEnabled = false;
            // 
            // mAutoUpdatesCheckBox
            // 
            resources.ApplyResources(this.mAutoUpdatesCheckBox, "mAutoUpdatesCheckBox");
            this.mAutoUpdatesCheckBox.BackColor = Color.Transparent;
            this.mAutoUpdatesCheckBox.BackgroundImage = global::Sims3Launcher.Properties.Resources.launcher_check_off;
            this.mAutoUpdatesCheckBox.FlatAppearance.BorderSize = 0;
            this.mAutoUpdatesCheckBox.Name = "mAutoUpdatesCheckBox";
            this.mAutoUpdatesCheckBox.UseVisualStyleBackColor = false;
            this.mAutoUpdatesCheckBox.MouseLeave += new EventHandler(this.mAutoUpdatesCheckBox_MouseLeave);
            this.mAutoUpdatesCheckBox.MouseEnter += new EventHandler(this.mAutoUpdatesCheckBox_MouseEnter);
            this.mAutoUpdatesCheckBox.CheckedChanged += new EventHandler(this.mAutoUpdatesCheckBox_CheckChanged);
            // 
            // mPatchLayoutPanel
            // 
            resources.ApplyResources(this.mPatchLayoutPanel, "mPatchLayoutPanel");
            this.mPatchLayoutPanel.BackColor = Color.Transparent;
            this.mPatchLayoutPanel.Name = "mPatchLayoutPanel";
            // 
            // mAutoUpdatesLabel
            // 
            this.mAutoUpdatesLabel.AutoEllipsis = true;
            this.mAutoUpdatesLabel.BackColor = Color.Transparent;
            resources.ApplyResources(this.mAutoUpdatesLabel, "mAutoUpdatesLabel");
            this.mAutoUpdatesLabel.ForeColor = Color.Black;
            this.mAutoUpdatesLabel.Name = "mAutoUpdatesLabel";
            this.mToolTip.SetToolTip(this.mAutoUpdatesLabel, resources.GetString("mAutoUpdatesLabel.ToolTip"));
            this.mAutoUpdatesLabel.UseMnemonic = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.AutoEllipsis = true;
            this.pictureBox1.BackColor = Color.Transparent;
            this.pictureBox1.Image = global::Sims3Launcher.Properties.Resources.launcher_title_icn_updates;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.UseMnemonic = false;
            // 
            // label1
            // 
            this.label1.AutoEllipsis = true;
            this.label1.BackColor = Color.Transparent;
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (47)))), ((int) (((byte) (117)))));
            this.label1.Name = "label1";
            this.label1.UseMnemonic = false;
            // 
            // mHelpButton
            // 
            this.mHelpButton.AutoEllipsis = true;
            this.mHelpButton.BackColor = Color.Transparent;
            resources.ApplyResources(this.mHelpButton, "mHelpButton");
            this.mHelpButton.FlatStyle = FlatStyle.Flat;
            this.mHelpButton.ForeColor = Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (75)))), ((int) (((byte) (112)))));
            this.mHelpButton.Image = global::Sims3Launcher.Properties.Resources.launcher_btn_help;
            this.mHelpButton.Name = "mHelpButton";
            this.mToolTip.SetToolTip(this.mHelpButton, resources.GetString("mHelpButton.ToolTip"));
            this.mHelpButton.Click += new EventHandler(this.mHelpButton_Click);
            // 
            // mBtnConvert
            // 
            this.mBtnConvert.AutoEllipsis = true;
            this.mBtnConvert.BackColor = SystemColors.Control;
            resources.ApplyResources(this.mBtnConvert, "mBtnConvert");
            this.mBtnConvert.FlatStyle = FlatStyle.Flat;
            this.mBtnConvert.ForeColor = Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (34)))), ((int) (((byte) (102)))));
            this.mBtnConvert.Image = global::Sims3Launcher.Properties.Resources.launcher_content_btn_drm;
            this.mBtnConvert.Name = "mBtnConvert";
            this.mBtnConvert.Click += new EventHandler(this.mBtnConvert_Click);
            // 
            // mUpdatesLabel
            // 
            this.mUpdatesLabel.AutoEllipsis = true;
            this.mUpdatesLabel.BackColor = Color.Transparent;
            resources.ApplyResources(this.mUpdatesLabel, "mUpdatesLabel");
            this.mUpdatesLabel.ForeColor = Color.FromArgb(((int) (((byte) (52)))), ((int) (((byte) (66)))), ((int) (((byte) (84)))));
            this.mUpdatesLabel.Name = "mUpdatesLabel";
            this.mUpdatesLabel.UseMnemonic = false;
            // 
            // mBtnRefreshUpdates
            // 
            this.mBtnRefreshUpdates.AutoEllipsis = true;
            this.mBtnRefreshUpdates.BackColor = Color.Transparent;
            resources.ApplyResources(this.mBtnRefreshUpdates, "mBtnRefreshUpdates");
            this.mBtnRefreshUpdates.FlatStyle = FlatStyle.Flat;
            this.mBtnRefreshUpdates.ForeColor = Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (34)))), ((int) (((byte) (102)))));
            this.mBtnRefreshUpdates.Image = global::Sims3Launcher.Properties.Resources.launcher_content_btn_verb;
            this.mBtnRefreshUpdates.Name = "mBtnRefreshUpdates";
            this.mToolTip.SetToolTip(this.mBtnRefreshUpdates, resources.GetString("mBtnRefreshUpdates.ToolTip"));
            this.mBtnRefreshUpdates.Click += new EventHandler(this.mBtnRefreshUpdates_Click);
            // 
            // mBtnUpdateNow
            // 
            this.mBtnUpdateNow.AutoEllipsis = true;
            this.mBtnUpdateNow.BackColor = Color.Transparent;
            resources.ApplyResources(this.mBtnUpdateNow, "mBtnUpdateNow");
            this.mBtnUpdateNow.FlatStyle = FlatStyle.Flat;
            this.mBtnUpdateNow.ForeColor = Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (34)))), ((int) (((byte) (102)))));
            this.mBtnUpdateNow.Image = global::Sims3Launcher.Properties.Resources.launcher_content_btn_verb;
            this.mBtnUpdateNow.Name = "mBtnUpdateNow";
            this.mToolTip.SetToolTip(this.mBtnUpdateNow, resources.GetString("mBtnUpdateNow.ToolTip"));
            this.mBtnUpdateNow.Click += new EventHandler(this.mBtnUpdateNow_Click);
            // 
            // UpdatesPanelView
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            this.BackgroundImage = global::Sims3Launcher.Properties.Resources.launcher_content_bk;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.mPatchLayoutPanel);
            this.Controls.Add(this.mAutoUpdatesCheckBox);
            this.Controls.Add(this.mAutoUpdatesLabel);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.mHelpButton);
            this.Controls.Add(this.mBtnConvert);
            this.Controls.Add(this.mPatchDescBrowser);
            this.Controls.Add(this.mUpdatesLabel);
            this.Controls.Add(this.mBtnRefreshUpdates);
            this.Controls.Add(this.mBtnUpdateNow);
            this.Name = "UpdatesPanelView";
            this.ResumeLayout(false);

		}

		//Shown when no patch is available
 		private TSLLabelControl mDefaultPatchInfo = new TSLLabelControl();

		public UpdatesPanelView()
		{
			// Runs before the handlers below are attached, so they can use the designer-created
			// controls.
			this.InitializeComponent();

			this.DoubleBuffered = AppManager.UseDoubleBuffering;

 			mPatchDescBrowser.Navigating += new WebBrowserNavigatingEventHandler(this.OnNavigating);
 			mPatchDescBrowser.Navigated += new WebBrowserNavigatedEventHandler(this.OnNavigated);

			AppManager.InitCompletedEvent += new AppManager.InitCompletedDelegate(OnInitCompleted);
			AppManager.ReadyForUserEvent += new AppManager.ReadyForUserDelegate(OnReadyForUser);

			CheckBoxUtil.SetMask(mAutoUpdatesCheckBox);
		}

		//Handler for InitCompletedEvent
		void OnInitCompleted(S3L_StartupErrorCode code){
			if(InvokeRequired){
				//This callback is asynchronous to the UI. We need to invoke on the UI thread in order to be able to access any UI control
				BeginInvoke(new AppManager.InitCompletedDelegate(OnInitCompleted), new object[]{ code });
				// Returning here stops the worker thread from running Init; the queued call
				// repeats this method on the UI thread with the same code.
				return;
			}
			Init();
			// LoadPatches has already shown the first patch's description when there is one.
			if(!BusinessLogic.Instance.PatchManager.PatchAvailable)
				ShowDefaultPage();
		}

		//Handler for ReadyForUserEvent
		void OnReadyForUser(){
			if(InvokeRequired){
				//This callback is asynchronous to the UI. We need to invoke on the UI thread in order to be able to access any UI control
				BeginInvoke(new AppManager.ReadyForUserDelegate(OnReadyForUser));
				return;
			}
			// Only written on the UI thread, which is also where OnUpdateCtrlCheckedChanged reads
			// it.
			bReadyForUser = true;
		}

 		void OnNavigating(object sender, WebBrowserNavigatingEventArgs e){
 		}

 		void OnNavigated(object sender, WebBrowserNavigatedEventArgs e){
 			// Runs after every completed navigation, so dropping files on the browser stays
 			// disabled whichever page was loaded.
 			mPatchDescBrowser.AllowWebBrowserDrop = false;
 		}		

 		private void Init(){
			if(!mbInitialized){
                if (BusinessLogic.S3LPatchManager.IsEADMDisabled)
                {
                    //Refreshing updates is unavailable when VELVAREN is disabled
                    mBtnRefreshUpdates.Enabled = false;
                }

				// Subscribed once, because the whole block is guarded, so each later load,
				// including one started by the refresh button, rebuilds the list through
				// LoadPatches.
				BusinessLogic.Instance.PatchManager.LoadCompletedEvent += new BusinessLogic.S3LPatchManager.LoadCompleteDelegate(OnPatchManagerLoadComplete);

				UpdateUIControls();

				// Shows the up-to-date label first; LoadPatches replaces it when patches are
				// available.
				ShowDefaultLabel();
                // If a load is already running, the list is filled later by
                // OnPatchManagerLoadComplete instead of here.
                if (!BusinessLogic.Instance.PatchManager.IsLoadInProgress && !BusinessLogic.S3LPatchManager.IsEADMDisabled)
                {
                    LoadPatches();
                }
 				AppManager.Instance.SetAmbientFont(this);

				mbInitialized = true;
			}
 		}		

 		private void LoadPatches(){
			ReadOnlyCollection<BusinessLogic.PatchData> patches = null;
			if (BusinessLogic.Instance.PatchManager.PatchAvailable){
				mPatchLayoutPanel.SuspendLayout();
				// Removes the previous patch controls or the default label before the list is
				// rebuilt.
				mPatchLayoutPanel.Controls.Clear();
				patches = BusinessLogic.Instance.PatchManager.Patches;
				foreach(BusinessLogic.PatchData data in patches){
					Sims3Launcher.UI.Controls.BaseUpdateControl temp = new Sims3Launcher.UI.Controls.BaseUpdateControl(data.displayName);
					// The Tag carries the PatchData that the click handler and Update Now read
					// back.
					temp.Tag = data;
					temp.MouseClick += new MouseEventHandler(this.OnUpdateCtrlMouseClick);
					temp.OnCheckedChanged += new Sims3Launcher.UI.Controls.BaseUpdateControl.CheckedChangedHandler(this.OnUpdateCtrlCheckedChanged);
					mPatchLayoutPanel.Controls.Add(temp);
				}
				mPatchLayoutPanel.ResumeLayout();
				// Shows the first patch's description straight away so the browser is not left on
				// the previous page.
				ShowPatchInfo(patches[0]);

				// Disabled after every rebuild; OnUpdateCtrlCheckedChanged enables it again once
				// an item is checked and the user is ready.
				mBtnUpdateNow.Enabled = false;
			}else{	//no patches presently available
                S3L_ErrorResultCode errCode = BusinessLogic.Instance.PatchManager.LastError;
                // A failed load is reported before the up-to-date label and the default page are
                // shown.
                if (errCode != S3L_ErrorResultCode.S3L_E_Success){
                    BusinessLogic.PatchUtil.HandlePatchManagerError(errCode);
                }
				ShowDefaultLabel();
				ShowDefaultPage();
			}
 		}		

 		private void UpdateUIControls(){
			try{
				// A checked box means kPrompt; the CheckedChanged handler maps the box back to
				// kPrompt or kManual, so the two stay consistent.
				mAutoUpdatesCheckBox.Checked = (AppSettings.Instance.UpdateMode == SoftwareUpdateMode.kPrompt );

 				// Refreshes the DRM state before AuthenticationType and IsBusy are read below.
 				DrmController.Instance.UpdateStatus();
 				switch(DrmController.Instance.AuthenticationType){
					case DrmController.AuthType.kDiscBased:
						SetDRMButtonAndLabel(Sims3Launcher.Localization.Strings.kDrmButtonText1, Sims3Launcher.Localization.Strings.kDrmLabelText1);
						// SetDRMButtonAndLabel always enables the button, so this line has to come
						// after it to keep the button disabled while the controller is busy.
						mBtnConvert.Enabled = !DrmController.Instance.IsBusy;
						break;
					case DrmController.AuthType.kOnlineBased:
						SetDRMButtonAndLabel(Sims3Launcher.Localization.Strings.kDrmButtonText2, Sims3Launcher.Localization.Strings.kDrmLabelText2);
						mBtnConvert.Enabled = !DrmController.Instance.IsBusy;
 						break;
 					default:
						mBtnConvert.Enabled = false;
						break;
 				}
                mBtnConvert.Visible = DrmController.Instance.IsDrmPresent;
			}catch(Exception){
			}

 			// Outside the try block, so Update Now is recalculated even when a settings or DRM
 			// call throws.
 			mBtnUpdateNow.Enabled = IsAnyPatchItemChecked();
 		}		

 		private bool IsAnyPatchItemChecked(){
			// Without available patches the panel only holds the default label, so there is
			// nothing to scan.
			if(BusinessLogic.Instance.PatchManager.PatchAvailable == false)
				return false;

			foreach(Control ctrl in mPatchLayoutPanel.Controls){
				// Controls that are not BaseUpdateControl, such as the default label, are skipped.
				Sims3Launcher.UI.Controls.BaseUpdateControl temp = ctrl as Sims3Launcher.UI.Controls.BaseUpdateControl;
				if(null != temp){
					if(true == temp.Checked)
						return true;
				}
			}
			return false;
 		}		

 		private void ShowDefaultPage(){
 			try{
				string htmlBasePath = System.IO.Path.Combine(Application.StartupPath, "StaticPages");
				// Builds the path StartupPath\StaticPages\<language folder>\AvailableUpdates.html,
				// where the folder name comes from ToHALCode applied to the current UI culture's
				// IETF tag.
				string langPath = System.IO.Path.Combine(htmlBasePath,  SharedDotNet.LanguageCodes.ToHALCode(System.Globalization.CultureInfo.CurrentUICulture.IetfLanguageTag));
				string filePath = System.IO.Path.Combine(langPath, "AvailableUpdates.html");

 				mPatchDescBrowser.Url = new Uri(filePath);
 			}catch(ArgumentException){  // If Url is invalid, display a blank page
 			}
 		}		

 		private void ShowDefaultLabel(){
			//**************************************************************************
			//  Step 1: clear layout panel
			//**************************************************************************
			mPatchLayoutPanel.SuspendLayout();
			// mDefaultPatchInfo is a single instance that is reused, so clearing and re-adding it
			// never creates duplicates.
			mPatchLayoutPanel.Controls.Clear();

			//**************************************************************************
			//  Step 2: set up the default label and add it to panel
			//**************************************************************************
			mDefaultPatchInfo.Size = new Size(575, 32);
			mDefaultPatchInfo.BackColor = System.Drawing.Color.Transparent;
			mDefaultPatchInfo.ForeColor = System.Drawing.Color.FromArgb(32, 64, 128);
			mDefaultPatchInfo.Image = global::Sims3Launcher.Properties.Resources.launcher_content_bk_updateversion;
			mDefaultPatchInfo.UseMnemonic = false;
			mDefaultPatchInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			mDefaultPatchInfo.Text = Sims3Launcher.Localization.Strings.kUpdatesLabel_GameUpToDate;
			mPatchLayoutPanel.Controls.Add(mDefaultPatchInfo);
			mPatchLayoutPanel.ResumeLayout();
 		}		

 		private void ShowPatchInfo(BusinessLogic.PatchData patchData){
			// An empty or null description leaves the browser showing whatever it showed before.
			if(!string.IsNullOrEmpty(patchData.description)){
				if(Utility.IsValidUrl(patchData.description)){
					mPatchDescBrowser.Url = new Uri(patchData.description);
				}else{
					// Text that is not a valid URL is wrapped in a minimal HTML page with a fixed
					// font colour and shown through DocumentText.
					string sHtmlString = "<html><body><font color='#004B70'>"
						+ patchData.description
						+ "</font></body></html>";
					mPatchDescBrowser.DocumentText = sHtmlString;
				}
			}
		}

		private void SetDRMButtonAndLabel(String buttonText, String labelText){
			// The tooltip and the caption both use buttonText, and the button is enabled here;
			// callers then set Enabled from the busy state.
			mToolTip.SetToolTip(mBtnConvert, buttonText);
			mBtnConvert.Text = buttonText;
			mBtnConvert.Enabled = true;
		}		

		private void mBtnRefreshUpdates_Click (object sender, EventArgs e)
		{
			// The new list arrives through OnPatchManagerLoadComplete, which calls LoadPatches.
			BusinessLogic.Instance.PatchManager.StartLoad(true);
		}

		private void mBtnUpdateNow_Click (object sender, EventArgs e)
		{
			// An error left by the last load is reported and nothing is installed.
			if(S3L_ErrorResultCode.S3L_E_Success != BusinessLogic.Instance.PatchManager.LastError){
				BusinessLogic.PatchUtil.HandlePatchManagerError(BusinessLogic.Instance.PatchManager.LastError);
				return;			//bail out
			}

			if(BusinessLogic.Instance.PatchManager.PatchAvailable == false)
				return;

 			try{
				List<BusinessLogic.PatchData> checkedUpdates = new List<BusinessLogic.PatchData>();
				foreach(Control ctrl in mPatchLayoutPanel.Controls){
					Sims3Launcher.UI.Controls.BaseUpdateControl temp = ctrl as Sims3Launcher.UI.Controls.BaseUpdateControl;
					// Only checked controls that carry a Tag are collected, in the order they
					// appear in the panel.
					if(null != temp && temp.Checked && temp.Tag != null){
						BusinessLogic.PatchData data = temp.Tag as BusinessLogic.PatchData;
						checkedUpdates.Add(data);
					}
				}

				// With nothing checked, the click does nothing.
				if(checkedUpdates.Count == 0)
					return;

				S3L_ErrorResultCode errCodeLaunch = BusinessLogic.Instance.PatchManager.InstallPatches(checkedUpdates);
					
				if(S3L_ErrorResultCode.S3L_E_Success != errCodeLaunch){
					BusinessLogic.PatchUtil.HandlePatchManagerError(errCodeLaunch);
					return;
				}

				//Set this cookie, so that after patch is installed, launcher will
				//show "What's new" page in content panel
				BusinessLogic.Instance.Interprocess.SetValueByKey(S3L_CookieKeys.S3L_CK_DB_LauncherShowPatchNotesOnStartup, "true"); 
				// The app exits only after the install started with no error and the cookie was
				// stored.
				AppManager.ExitApp();
 			}catch(Exception){
				// Any exception while collecting or installing patches shows one generic
				// install-start error.
				AppManager.Instance.MainForm.DisplayError(Sims3Launcher.Localization.Strings.kError_PatchInstallStartError);
 			}
 		}		

		private void mHelpButton_Click (object sender, EventArgs e)
		{
			HelpProvider.ShowHelp(S3L_PanelType.S3L_PT_Updates);
		}

		private void mAutoUpdatesCheckBox_CheckChanged(object sender, EventArgs e)
		{
			CheckBox cb = sender as CheckBox;
			if(null != cb){
				// The final argument true is passed the same way to the MouseEnter and MouseLeave
				// helpers below.
				CheckBoxUtil.CheckChanged(sender, e,true);
				try{
					// Exceptions from saving the setting are ignored, so the box can end up out of
					// step with the stored mode.
					AppSettings.Instance.UpdateMode = cb.Checked ? SoftwareUpdateMode.kPrompt : SoftwareUpdateMode.kManual;
				}catch(Exception){
				}
			}
		}

		private void mAutoUpdatesCheckBox_MouseEnter(object sender, EventArgs e)
		{
			CheckBoxUtil.MouseEnter(sender, e, true);
		}

		private void mAutoUpdatesCheckBox_MouseLeave(object sender, EventArgs e)
		{
			CheckBoxUtil.MouseLeave(sender, e, true);
		}

		void OnUpdateCtrlMouseClick(object sender, MouseEventArgs e)
		{
			Sims3Launcher.UI.Controls.BaseUpdateControl temp = sender as Sims3Launcher.UI.Controls.BaseUpdateControl;
			if(null != temp && temp.Tag != null){
				BusinessLogic.PatchData data = temp.Tag as BusinessLogic.PatchData;
				ShowPatchInfo(data);
			}
		}

		void OnUpdateCtrlCheckedChanged(object sender, bool bChecked)
		{
			Sims3Launcher.UI.Controls.BaseUpdateControl temp = sender as Sims3Launcher.UI.Controls.BaseUpdateControl;
			// A newly checked item is enough, so the panel is not scanned; an uncheck rescans the
			// rest. For example, with two items checked, unchecking one still finds the other, so
			// Update Now stays enabled if the user is ready.
			if(null != temp && temp.Checked){
				mBtnUpdateNow.Enabled = bReadyForUser;
			}else{
				mBtnUpdateNow.Enabled = (IsAnyPatchItemChecked() && bReadyForUser);
			}
		}

		void mBtnConvert_Click(object sender, EventArgs e){
			DialogResult dr = DialogResult.Abort;
			String caption = mBtnConvert.Text;
			// Starting at kSuccess means that a cancelled dialog, or an auth type that is neither
			// disc nor online, simply refreshes the controls through the kSuccess case.
			DrmController.Error error = DrmController.Error.kSuccess;

			if(DrmController.Instance.AuthenticationType == DrmController.AuthType.kDiscBased){
				dr = AppManager.Instance.MainForm.DisplayMessageDialog(Sims3Launcher.Localization.Strings.kDrmDialogText1, caption);
				if(DialogResult.OK == dr){
					error = DrmController.Instance.ConvertToOnlineAuth();
				}
			}
			else if(DrmController.Instance.AuthenticationType == DrmController.AuthType.kOnlineBased){
 				dr = AppManager.Instance.MainForm.DisplayMessageDialog(Sims3Launcher.Localization.Strings.kDrmDialogText2, caption);
				if(DialogResult.OK == dr){
					error = DrmController.Instance.DeAuthenticate();
				}
			}

			switch(error){
				case DrmController.Error.kSuccess:
					UpdateUIControls();
					break;
				case DrmController.Error.kGameAlreadyRunning:
					AppManager.Instance.MainForm.DisplayError(Sims3Launcher.Localization.Strings.kError_GameIsRunning);
					break;
				case DrmController.Error.kGameLaunchFailed:
					AppManager.Instance.MainForm.DisplayError(Sims3Launcher.Localization.Strings.kError_GameLaunchUnknown);
					break;
				case DrmController.Error.kPermissionError:
 				default:
					// kPermissionError and every unlisted error share the same permission message.
					AppManager.Instance.MainForm.DisplayError(Sims3Launcher.Localization.Strings.kDrmPermError);
					break;
			}
		}

		void OnPatchManagerLoadComplete(S3L_ErrorResultCode errCode, bool bHasPatches, bool bHasGamePatch){
			if(InvokeRequired){
				//This callback is asynchronous to the UI. We need to invoke on the UI thread in order to be able to access any UI control
				BeginInvoke(new BusinessLogic.S3LPatchManager.LoadCompleteDelegate(OnPatchManagerLoadComplete), new object[]{ errCode, bHasPatches, bHasGamePatch });
				return;
			}

			// Rebuilds the list on the UI thread whether the load succeeded or failed; LoadPatches
			// reports the error itself.
			LoadPatches();
		}
	}
}
