namespace Sims3Launcher.UI
{
    partial class Sims3LauncherForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Sims3LauncherForm));
            this.mWelcomeButton = new Sims3Launcher.UI.Controls.NavButtonControl();
            this.mDownloadsButton = new Sims3Launcher.UI.Controls.NavButtonControl();
            this.mInstalledButton = new Sims3Launcher.UI.Controls.NavButtonControl();
            this.mUploadsButton = new Sims3Launcher.UI.Controls.NavButtonControl();
            this.mUpdatesButton = new Sims3Launcher.UI.Controls.NavButtonControl();
            this.mPlayButton = new Sims3Launcher.UI.Controls.TSLPlayButtonControl();
            this.mMainPanelView = new Sims3Launcher.UI.MainPanelView();
            this.mDownloadPanelView = new Sims3Launcher.UI.DownloadPanelView();
            this.mContentPanelView = new Sims3Launcher.UI.ContentPanelView();
            this.mUploadPanelView = new Sims3Launcher.UI.UploadPanelView();
            this.mUpdatesPanelView = new Sims3Launcher.UI.UpdatesPanelView();
            this.mContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mMenuMinimize = new System.Windows.Forms.ToolStripMenuItem();
            this.mMenuClose = new System.Windows.Forms.ToolStripMenuItem();
            this.mContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // mWelcomeButton
            // 
            this.mWelcomeButton.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mWelcomeButton, "mWelcomeButton");
            this.mWelcomeButton.Name = "mWelcomeButton";
            this.mWelcomeButton.CheckedChanged += new System.EventHandler(this.OnNavButtonCheckedChanged);
            // 
            // mDownloadsButton
            // 
            this.mDownloadsButton.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mDownloadsButton, "mDownloadsButton");
            this.mDownloadsButton.Name = "mDownloadsButton";
            this.mDownloadsButton.CheckedChanged += new System.EventHandler(this.OnNavButtonCheckedChanged);
            // 
            // mInstalledButton
            // 
            this.mInstalledButton.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mInstalledButton, "mInstalledButton");
            this.mInstalledButton.Name = "mInstalledButton";
            this.mInstalledButton.CheckedChanged += new System.EventHandler(this.OnNavButtonCheckedChanged);
            // 
            // mUploadsButton
            // 
            this.mUploadsButton.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mUploadsButton, "mUploadsButton");
            this.mUploadsButton.Name = "mUploadsButton";
            this.mUploadsButton.CheckedChanged += new System.EventHandler(this.OnNavButtonCheckedChanged);
            // 
            // mUpdatesButton
            // 
            this.mUpdatesButton.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mUpdatesButton, "mUpdatesButton");
            this.mUpdatesButton.Name = "mUpdatesButton";
            this.mUpdatesButton.CheckedChanged += new System.EventHandler(this.OnNavButtonCheckedChanged);
            // 
            // mPlayButton
            // 
            this.mPlayButton.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mPlayButton, "mPlayButton");
            this.mPlayButton.Name = "mPlayButton";
            this.mPlayButton.Click += new System.EventHandler(this.OnPlayClick);
            // 
            // mMainPanelView
            // 
            resources.ApplyResources(this.mMainPanelView, "mMainPanelView");
            this.mMainPanelView.Name = "mMainPanelView";
            // 
            // mDownloadPanelView
            // 
            resources.ApplyResources(this.mDownloadPanelView, "mDownloadPanelView");
            this.mDownloadPanelView.Name = "mDownloadPanelView";
            this.mDownloadPanelView.Visible = false;
            // 
            // mContentPanelView
            // 
            resources.ApplyResources(this.mContentPanelView, "mContentPanelView");
            this.mContentPanelView.Name = "mContentPanelView";
            this.mContentPanelView.Visible = false;
            // 
            // mUploadPanelView
            // 
            resources.ApplyResources(this.mUploadPanelView, "mUploadPanelView");
            this.mUploadPanelView.Name = "mUploadPanelView";
            this.mUploadPanelView.Visible = false;
            // 
            // mUpdatesPanelView
            // 
            resources.ApplyResources(this.mUpdatesPanelView, "mUpdatesPanelView");
            this.mUpdatesPanelView.Name = "mUpdatesPanelView";
            this.mUpdatesPanelView.Visible = false;
            // 
            // mContextMenu
            // 
            this.mContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mMenuMinimize,
            this.mMenuClose});
            this.mContextMenu.Name = "mContextMenu";
            // 
            // mMenuMinimize
            // 
            this.mMenuMinimize.Name = "mMenuMinimize";
            this.mMenuMinimize.Click += new System.EventHandler(this.OnMenuMinimizeClick);
            // 
            // mMenuClose
            // 
            this.mMenuClose.Name = "mMenuClose";
            this.mMenuClose.Click += new System.EventHandler(this.OnMenuCloseClick);
            // 
            // Sims3LauncherForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImage = global::Sims3Launcher.Properties.Resources.launcher_bk_outer;
            resources.ApplyResources(this, "$this");
            this.ContextMenuStrip = this.mContextMenu;
            this.Controls.Add(this.mWelcomeButton);
            this.Controls.Add(this.mDownloadsButton);
            this.Controls.Add(this.mInstalledButton);
            this.Controls.Add(this.mUploadsButton);
            this.Controls.Add(this.mUpdatesButton);
            this.Controls.Add(this.mPlayButton);
            this.Controls.Add(this.mMainPanelView);
            this.Controls.Add(this.mDownloadPanelView);
            this.Controls.Add(this.mContentPanelView);
            this.Controls.Add(this.mUploadPanelView);
            this.Controls.Add(this.mUpdatesPanelView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Sims3LauncherForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnBackgroundMouseDown);
            this.mContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private Sims3Launcher.UI.Controls.NavButtonControl mWelcomeButton;
        private Sims3Launcher.UI.Controls.NavButtonControl mDownloadsButton;
        private Sims3Launcher.UI.Controls.NavButtonControl mInstalledButton;
        private Sims3Launcher.UI.Controls.NavButtonControl mUploadsButton;
        private Sims3Launcher.UI.Controls.NavButtonControl mUpdatesButton;
        private Sims3Launcher.UI.Controls.TSLPlayButtonControl mPlayButton;
        private Sims3Launcher.UI.MainPanelView mMainPanelView;
        private Sims3Launcher.UI.DownloadPanelView mDownloadPanelView;
        private Sims3Launcher.UI.ContentPanelView mContentPanelView;
        private Sims3Launcher.UI.UploadPanelView mUploadPanelView;
        private Sims3Launcher.UI.UpdatesPanelView mUpdatesPanelView;
        private System.Windows.Forms.ContextMenuStrip mContextMenu;
        private System.Windows.Forms.ToolStripMenuItem mMenuMinimize;
        private System.Windows.Forms.ToolStripMenuItem mMenuClose;
    }
}
