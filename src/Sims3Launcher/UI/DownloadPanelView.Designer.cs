namespace Sims3Launcher.UI
{
    partial class DownloadPanelView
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(DownloadPanelView));
            this.mLblDownloadManager = new Sims3Launcher.UI.Controls.TSLLabelControl();
            this.mLotsTabRadioButton = new Sims3Launcher.UI.Controls.TSLTabLots();
            this.mSelectAllBtn = new Sims3Launcher.UI.Controls.TSLSelectButtonControl();
            this.mPatternsTabRadioButton = new Sims3Launcher.UI.Controls.TSLTabPatterns();
            this.mSelectNoneBtn = new Sims3Launcher.UI.Controls.TSLSelectButtonControl();
            this.mSimsTabRadioButton = new Sims3Launcher.UI.Controls.TSLTabSims();
            this.mAllTabRadioButton = new Sims3Launcher.UI.Controls.TSLTabAll();
            this.mObjectsTabRadioButton = new Sims3Launcher.UI.Controls.TSLTabObjects();
            this.label3 = new Sims3Launcher.UI.Controls.TSLLabelControl();
            this.label2 = new Sims3Launcher.UI.Controls.TSLLabelControl();
            this.label1 = new Sims3Launcher.UI.Controls.TSLLabelControl();
            this.label5 = new Sims3Launcher.UI.Controls.TSLLabelControl();
            this.panel5 = new System.Windows.Forms.Panel();
            this.flowLayoutPanel1 = new Sims3Launcher.UI.Controls.TSLFlowLayoutPanel();
            this.mDownloadsView = new Sims3Launcher.UI.Controls.TSLFlowLayoutPanel();
            this.mCustomScrollBar = new Sims3Launcher.UI.Controls.CustomScrollbar();
            this.mDownloadLabel = new Sims3Launcher.UI.Controls.TSLLabelControl();
            this.mBtnDelete = new Sims3Launcher.UI.Controls.TSLVerbButtonControl();
            this.mBtnInstall = new Sims3Launcher.UI.Controls.TSLVerbButtonControl();
            this.mHelpButton = new Sims3Launcher.UI.Controls.TSLHelpButtonControl();
            this.mToolTip = new Sims3Launcher.UI.Controls.CustomToolTip(this.components);
            this.mPetsTabRadioButton = new Sims3Launcher.UI.Controls.TSLTabPets();
            this.mShowFileButton = new Sims3Launcher.UI.Controls.TSLVerbButtonControl();
            this.pictureBox1 = new Sims3Launcher.UI.Controls.TSLLabelControl();
            this.mTableBottom = new Sims3Launcher.UI.Controls.TSLLabelControl();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.mESRBLabel = new Sims3Launcher.UI.Controls.TSLLabelControl();
            this.mShowIntalledContent = new Sims3Launcher.UI.Controls.TSLCheckButton();
            this.mShowInstalledItemsIcon = new Sims3Launcher.UI.Controls.TSLLabelControl();
            this.panel5.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.SuspendLayout();
            // 
            // mLblDownloadManager
            // 
            this.mLblDownloadManager.AutoEllipsis = true;
            this.mLblDownloadManager.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mLblDownloadManager, "mLblDownloadManager");
            this.mLblDownloadManager.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(47)))), ((int)(((byte)(117)))));
            this.mLblDownloadManager.Name = "mLblDownloadManager";
            this.mLblDownloadManager.UseMnemonic = false;
            // 
            // mLotsTabRadioButton
            // 
            resources.ApplyResources(this.mLotsTabRadioButton, "mLotsTabRadioButton");
            this.mLotsTabRadioButton.AutoEllipsis = true;
            this.mLotsTabRadioButton.BackColor = System.Drawing.Color.Transparent;
            this.mLotsTabRadioButton.FlatAppearance.BorderSize = 0;
            this.mLotsTabRadioButton.Name = "mLotsTabRadioButton";
            this.mToolTip.SetToolTip(this.mLotsTabRadioButton, resources.GetString("mLotsTabRadioButton.ToolTip"));
            this.mLotsTabRadioButton.UseVisualStyleBackColor = false;
            this.mLotsTabRadioButton.CheckedChanged += new System.EventHandler(this.OnTabButtonChanged);
            // 
            // mSelectAllBtn
            // 
            this.mSelectAllBtn.AutoEllipsis = true;
            this.mSelectAllBtn.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mSelectAllBtn, "mSelectAllBtn");
            this.mSelectAllBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.mSelectAllBtn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(34)))), ((int)(((byte)(102)))));
            this.mSelectAllBtn.Image = global::Sims3Launcher.Properties.Resources.launcher_content_btn_select;
            this.mSelectAllBtn.Name = "mSelectAllBtn";
            this.mToolTip.SetToolTip(this.mSelectAllBtn, resources.GetString("mSelectAllBtn.ToolTip"));
            this.mSelectAllBtn.Click += new System.EventHandler(this.mSelectAllBtn_Click);
            // 
            // mPatternsTabRadioButton
            // 
            resources.ApplyResources(this.mPatternsTabRadioButton, "mPatternsTabRadioButton");
            this.mPatternsTabRadioButton.AutoEllipsis = true;
            this.mPatternsTabRadioButton.BackColor = System.Drawing.Color.Transparent;
            this.mPatternsTabRadioButton.FlatAppearance.BorderSize = 0;
            this.mPatternsTabRadioButton.Name = "mPatternsTabRadioButton";
            this.mToolTip.SetToolTip(this.mPatternsTabRadioButton, resources.GetString("mPatternsTabRadioButton.ToolTip"));
            this.mPatternsTabRadioButton.UseVisualStyleBackColor = false;
            this.mPatternsTabRadioButton.CheckedChanged += new System.EventHandler(this.OnTabButtonChanged);
            // 
            // mSelectNoneBtn
            // 
            this.mSelectNoneBtn.AutoEllipsis = true;
            this.mSelectNoneBtn.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mSelectNoneBtn, "mSelectNoneBtn");
            this.mSelectNoneBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.mSelectNoneBtn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(34)))), ((int)(((byte)(102)))));
            this.mSelectNoneBtn.Image = global::Sims3Launcher.Properties.Resources.launcher_content_btn_select;
            this.mSelectNoneBtn.Name = "mSelectNoneBtn";
            this.mToolTip.SetToolTip(this.mSelectNoneBtn, resources.GetString("mSelectNoneBtn.ToolTip"));
            this.mSelectNoneBtn.Click += new System.EventHandler(this.mSelectNoneBtn_Click);
            // 
            // mSimsTabRadioButton
            // 
            resources.ApplyResources(this.mSimsTabRadioButton, "mSimsTabRadioButton");
            this.mSimsTabRadioButton.AutoEllipsis = true;
            this.mSimsTabRadioButton.BackColor = System.Drawing.Color.Transparent;
            this.mSimsTabRadioButton.FlatAppearance.BorderSize = 0;
            this.mSimsTabRadioButton.Name = "mSimsTabRadioButton";
            this.mToolTip.SetToolTip(this.mSimsTabRadioButton, resources.GetString("mSimsTabRadioButton.ToolTip"));
            this.mSimsTabRadioButton.UseVisualStyleBackColor = false;
            this.mSimsTabRadioButton.CheckedChanged += new System.EventHandler(this.OnTabButtonChanged);
            // 
            // mAllTabRadioButton
            // 
            resources.ApplyResources(this.mAllTabRadioButton, "mAllTabRadioButton");
            this.mAllTabRadioButton.AutoEllipsis = true;
            this.mAllTabRadioButton.BackColor = System.Drawing.Color.Transparent;
            this.mAllTabRadioButton.Checked = true;
            this.mAllTabRadioButton.FlatAppearance.BorderSize = 0;
            this.mAllTabRadioButton.Name = "mAllTabRadioButton";
            this.mAllTabRadioButton.TabStop = true;
            this.mToolTip.SetToolTip(this.mAllTabRadioButton, resources.GetString("mAllTabRadioButton.ToolTip"));
            this.mAllTabRadioButton.UseVisualStyleBackColor = false;
            this.mAllTabRadioButton.CheckedChanged += new System.EventHandler(this.OnTabButtonChanged);
            // 
            // mObjectsTabRadioButton
            // 
            resources.ApplyResources(this.mObjectsTabRadioButton, "mObjectsTabRadioButton");
            this.mObjectsTabRadioButton.AutoEllipsis = true;
            this.mObjectsTabRadioButton.BackColor = System.Drawing.Color.Transparent;
            this.mObjectsTabRadioButton.FlatAppearance.BorderSize = 0;
            this.mObjectsTabRadioButton.Name = "mObjectsTabRadioButton";
            this.mToolTip.SetToolTip(this.mObjectsTabRadioButton, resources.GetString("mObjectsTabRadioButton.ToolTip"));
            this.mObjectsTabRadioButton.UseVisualStyleBackColor = false;
            this.mObjectsTabRadioButton.CheckedChanged += new System.EventHandler(this.OnTabButtonChanged);
            // 
            // label3
            // 
            this.label3.AutoEllipsis = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(39)))), ((int)(((byte)(89)))));
            this.label3.Name = "label3";
            this.label3.UseMnemonic = false;
            // 
            // label2
            // 
            this.label2.AutoEllipsis = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(39)))), ((int)(((byte)(89)))));
            this.label2.Name = "label2";
            this.label2.UseMnemonic = false;
            // 
            // label1
            // 
            this.label1.AutoEllipsis = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(39)))), ((int)(((byte)(89)))));
            this.label1.Name = "label1";
            this.label1.UseMnemonic = false;
            // 
            // label5
            // 
            this.label5.AutoEllipsis = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label5, "label5");
            this.label5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(39)))), ((int)(((byte)(89)))));
            this.label5.Name = "label5";
            this.label5.UseMnemonic = false;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.flowLayoutPanel1);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.mDownloadsView);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // mDownloadsView
            // 
            resources.ApplyResources(this.mDownloadsView, "mDownloadsView");
            this.mDownloadsView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(242)))), ((int)(((byte)(255)))));
            this.mDownloadsView.BackgroundImage = global::Sims3Launcher.Properties.Resources.launcher_content_bk_listbox;
            this.mDownloadsView.Name = "mDownloadsView";
            // 
            // mCustomScrollBar
            // 
            this.mCustomScrollBar.BackColor = System.Drawing.Color.Transparent;
            this.mCustomScrollBar.DownArrowImage = global::Sims3Launcher.Properties.Resources.launcher_scrollbar_btn_dwn;
            this.mCustomScrollBar.LargeChange = 10;
            resources.ApplyResources(this.mCustomScrollBar, "mCustomScrollBar");
            this.mCustomScrollBar.Maximum = 100;
            this.mCustomScrollBar.Minimum = 0;
            this.mCustomScrollBar.MinimumSize = new System.Drawing.Size(14, 78);
            this.mCustomScrollBar.Name = "mCustomScrollBar";
            this.mCustomScrollBar.ScrollbarBackgroundImage = global::Sims3Launcher.Properties.Resources.launcher_scrollbar_bk;
            this.mCustomScrollBar.SmallChange = 1;
            this.mCustomScrollBar.ThumbMiddleImage = global::Sims3Launcher.Properties.Resources.launcher_scrollbar_thumb;
            this.mCustomScrollBar.UpArrowImage = global::Sims3Launcher.Properties.Resources.launcher_scrollbar_btn_up;
            this.mCustomScrollBar.Value = 0;
            this.mCustomScrollBar.Scroll += new System.EventHandler(this.mCustomScrollBar_Scroll);
            // 
            // mDownloadLabel
            // 
            this.mDownloadLabel.AutoEllipsis = true;
            this.mDownloadLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mDownloadLabel, "mDownloadLabel");
            this.mDownloadLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(66)))), ((int)(((byte)(84)))));
            this.mDownloadLabel.Name = "mDownloadLabel";
            this.mDownloadLabel.UseMnemonic = false;
            // 
            // mBtnDelete
            // 
            this.mBtnDelete.AutoEllipsis = true;
            this.mBtnDelete.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mBtnDelete, "mBtnDelete");
            this.mBtnDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.mBtnDelete.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(34)))), ((int)(((byte)(102)))));
            this.mBtnDelete.Image = global::Sims3Launcher.Properties.Resources.launcher_content_btn_verb;
            this.mBtnDelete.Name = "mBtnDelete";
            this.mToolTip.SetToolTip(this.mBtnDelete, resources.GetString("mBtnDelete.ToolTip"));
            this.mBtnDelete.Click += new System.EventHandler(this.mDeleteBtn_Click);
            // 
            // mBtnInstall
            // 
            this.mBtnInstall.AutoEllipsis = true;
            this.mBtnInstall.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mBtnInstall, "mBtnInstall");
            this.mBtnInstall.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.mBtnInstall.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(34)))), ((int)(((byte)(102)))));
            this.mBtnInstall.Image = global::Sims3Launcher.Properties.Resources.launcher_content_btn_verb;
            this.mBtnInstall.Name = "mBtnInstall";
            this.mToolTip.SetToolTip(this.mBtnInstall, resources.GetString("mBtnInstall.ToolTip"));
            this.mBtnInstall.Click += new System.EventHandler(this.mBtnInstall_Click);
            // 
            // mHelpButton
            // 
            this.mHelpButton.AutoEllipsis = true;
            this.mHelpButton.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mHelpButton, "mHelpButton");
            this.mHelpButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.mHelpButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(75)))), ((int)(((byte)(112)))));
            this.mHelpButton.Image = global::Sims3Launcher.Properties.Resources.launcher_btn_help;
            this.mHelpButton.Name = "mHelpButton";
            this.mToolTip.SetToolTip(this.mHelpButton, resources.GetString("mHelpButton.ToolTip"));
            this.mHelpButton.Click += new System.EventHandler(this.mHelpButton_Click);
            // 
            // mPetsTabRadioButton
            // 
            resources.ApplyResources(this.mPetsTabRadioButton, "mPetsTabRadioButton");
            this.mPetsTabRadioButton.AutoEllipsis = true;
            this.mPetsTabRadioButton.BackColor = System.Drawing.Color.Transparent;
            this.mPetsTabRadioButton.BackgroundImage = global::Sims3Launcher.Properties.Resources.launcher_content_tab_icn_pets_off;
            this.mPetsTabRadioButton.FlatAppearance.BorderSize = 0;
            this.mPetsTabRadioButton.Name = "mPetsTabRadioButton";
            this.mToolTip.SetToolTip(this.mPetsTabRadioButton, resources.GetString("mPetsTabRadioButton.ToolTip"));
            this.mPetsTabRadioButton.UseVisualStyleBackColor = false;
            this.mPetsTabRadioButton.CheckedChanged += new System.EventHandler(this.OnTabButtonChanged);
            // 
            // mShowFileButton
            // 
            this.mShowFileButton.AutoEllipsis = true;
            this.mShowFileButton.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mShowFileButton, "mShowFileButton");
            this.mShowFileButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.mShowFileButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(34)))), ((int)(((byte)(102)))));
            this.mShowFileButton.Image = global::Sims3Launcher.Properties.Resources.launcher_content_btn_verb;
            this.mShowFileButton.Name = "mShowFileButton";
            this.mToolTip.SetToolTip(this.mShowFileButton, resources.GetString("mShowFileButton.ToolTip"));
            this.mShowFileButton.Click += new System.EventHandler(this.mShowFileButton_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.AutoEllipsis = true;
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = global::Sims3Launcher.Properties.Resources.launcher_title_icn_downloads;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.UseMnemonic = false;
            // 
            // mTableBottom
            // 
            this.mTableBottom.AutoEllipsis = true;
            this.mTableBottom.BackColor = System.Drawing.Color.Transparent;
            this.mTableBottom.Image = global::Sims3Launcher.Properties.Resources.launcher_table_bottombevel;
            resources.ApplyResources(this.mTableBottom, "mTableBottom");
            this.mTableBottom.Name = "mTableBottom";
            this.mTableBottom.UseMnemonic = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(89)))), ((int)(((byte)(153)))));
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(89)))), ((int)(((byte)(153)))));
            resources.ApplyResources(this.pictureBox3, "pictureBox3");
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.TabStop = false;
            // 
            // mESRBLabel
            // 
            this.mESRBLabel.AutoEllipsis = true;
            this.mESRBLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mESRBLabel, "mESRBLabel");
            this.mESRBLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(66)))), ((int)(((byte)(84)))));
            this.mESRBLabel.Name = "mESRBLabel";
            this.mESRBLabel.UseMnemonic = false;
            // 
            // mShowIntalledContent
            // 
            this.mShowIntalledContent.BackColor = System.Drawing.Color.Transparent;
            this.mShowIntalledContent.BackgroundImage = global::Sims3Launcher.Properties.Resources.launcher_check_off;
            this.mShowIntalledContent.Checked = true;
            this.mShowIntalledContent.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mShowIntalledContent.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.mShowIntalledContent, "mShowIntalledContent");
            this.mShowIntalledContent.Name = "mShowIntalledContent";
            this.mShowIntalledContent.UseVisualStyleBackColor = false;
            this.mShowIntalledContent.CheckedChanged += new System.EventHandler(this.OnCheckedChangedShowInstalledContent);
            // 
            // mShowInstalledItemsIcon
            // 
            this.mShowInstalledItemsIcon.AutoEllipsis = true;
            this.mShowInstalledItemsIcon.BackColor = System.Drawing.Color.Transparent;
            this.mShowInstalledItemsIcon.Image = global::Sims3Launcher.Properties.Resources.launcher_title_icn_installed;
            resources.ApplyResources(this.mShowInstalledItemsIcon, "mShowInstalledItemsIcon");
            this.mShowInstalledItemsIcon.Name = "mShowInstalledItemsIcon";
            this.mShowInstalledItemsIcon.UseMnemonic = false;
            // 
            // DownloadPanelView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = global::Sims3Launcher.Properties.Resources.launcher_content_bk_4col;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.mPetsTabRadioButton);
            this.Controls.Add(this.mShowInstalledItemsIcon);
            this.Controls.Add(this.mShowIntalledContent);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.mESRBLabel);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.mShowFileButton);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.mTableBottom);
            this.Controls.Add(this.mCustomScrollBar);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.mHelpButton);
            this.Controls.Add(this.mLotsTabRadioButton);
            this.Controls.Add(this.mLblDownloadManager);
            this.Controls.Add(this.mDownloadLabel);
            this.Controls.Add(this.mSelectAllBtn);
            this.Controls.Add(this.mPatternsTabRadioButton);
            this.Controls.Add(this.mBtnDelete);
            this.Controls.Add(this.mSelectNoneBtn);
            this.Controls.Add(this.mBtnInstall);
            this.Controls.Add(this.mSimsTabRadioButton);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.mAllTabRadioButton);
            this.Controls.Add(this.mObjectsTabRadioButton);
            this.DoubleBuffered = true;
            this.Name = "DownloadPanelView";
            this.Load += new System.EventHandler(this.OnLoad);
            this.VisibleChanged += new System.EventHandler(this.OnVisibleChanged);
            this.panel5.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private bool mUpdateContolsEnabled = true;

        private Sims3Launcher.UI.Controls.TSLFlowLayoutPanel mDownloadsView;
        private Sims3Launcher.UI.Controls.TSLLabelControl mLblDownloadManager;
        private Sims3Launcher.UI.Controls.TSLSelectButtonControl mSelectAllBtn;
        private Sims3Launcher.UI.Controls.TSLSelectButtonControl mSelectNoneBtn;
        private Sims3Launcher.UI.Controls.TSLVerbButtonControl mBtnDelete;
        private Sims3Launcher.UI.Controls.TSLVerbButtonControl mBtnInstall;
        private Sims3Launcher.UI.Controls.TSLFlowLayoutPanel flowLayoutPanel1;
        private Sims3Launcher.UI.Controls.CustomToolTip mToolTip;
        private Sims3Launcher.UI.Controls.TSLHelpButtonControl mHelpButton;
        private System.Windows.Forms.Panel panel5;
        private Sims3Launcher.UI.Controls.TSLLabelControl label3;
        private Sims3Launcher.UI.Controls.TSLLabelControl label2;
        private Sims3Launcher.UI.Controls.TSLLabelControl label1;
        private Sims3Launcher.UI.Controls.TSLLabelControl label5;
        private Sims3Launcher.UI.Controls.CustomScrollbar mCustomScrollBar;
        private Sims3Launcher.UI.Controls.TSLTabLots mLotsTabRadioButton;
        private Sims3Launcher.UI.Controls.TSLTabPatterns mPatternsTabRadioButton;
        private Sims3Launcher.UI.Controls.TSLTabSims mSimsTabRadioButton;
        private Sims3Launcher.UI.Controls.TSLTabAll mAllTabRadioButton;
        private Sims3Launcher.UI.Controls.TSLTabObjects mObjectsTabRadioButton;
        private Sims3Launcher.UI.Controls.TSLLabelControl mDownloadLabel;
        private Sims3Launcher.UI.Controls.TSLLabelControl pictureBox1;
        private Sims3Launcher.UI.Controls.TSLLabelControl mTableBottom;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox3;
        private Sims3Launcher.UI.Controls.TSLVerbButtonControl mShowFileButton;
        private Sims3Launcher.UI.Controls.TSLLabelControl mESRBLabel;
        private Sims3Launcher.UI.Controls.TSLCheckButton mShowIntalledContent;
        private Sims3Launcher.UI.Controls.TSLLabelControl mShowInstalledItemsIcon;
        private Sims3Launcher.UI.Controls.TSLTabPets mPetsTabRadioButton;
    }
}
