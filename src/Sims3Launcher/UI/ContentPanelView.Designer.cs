namespace Sims3Launcher.UI
{
   partial class ContentPanelView
   {
      private System.ComponentModel.IContainer components = null;

      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContentPanelView));
         this.mPanelContainer = new System.Windows.Forms.Panel();
         this.mContentView = new Sims3Launcher.UI.Controls.TSLFlowLayoutPanel();
         this.panel4 = new System.Windows.Forms.Panel();
         this.mRunwithoutCustomContent = new System.Windows.Forms.CheckBox();
         this.pictureBox2 = new System.Windows.Forms.PictureBox();
         this.pictureBox3 = new System.Windows.Forms.PictureBox();
         this.label1 = new Sims3Launcher.UI.Controls.TSLLabelControl();
         this.label2 = new Sims3Launcher.UI.Controls.TSLLabelControl();
         this.mLotsTabRadioButton = new Sims3Launcher.UI.Controls.TSLTabLots();
         this.mTableBottom = new Sims3Launcher.UI.Controls.TSLLabelControl();
         this.pictureBox1 = new Sims3Launcher.UI.Controls.TSLLabelControl();
         this.mContentPanelLabel = new Sims3Launcher.UI.Controls.TSLLabelControl();
         this.mContentLabel = new Sims3Launcher.UI.Controls.TSLLabelControl();
         this.mBtnSelectAll = new Sims3Launcher.UI.Controls.TSLSelectButtonControl();
         this.mBtnSelectNone = new Sims3Launcher.UI.Controls.TSLSelectButtonControl();
         this.mHelpButton = new Sims3Launcher.UI.Controls.TSLHelpButtonControl();
         this.mTypeAll = new Sims3Launcher.UI.Controls.TSLTabAll();
         this.mTypeSim = new Sims3Launcher.UI.Controls.TSLTabSims();
         this.mCustomScrollbar = new Sims3Launcher.UI.Controls.CustomScrollbar();
         this.mTypePattern = new Sims3Launcher.UI.Controls.TSLTabPatterns();
         this.label3 = new Sims3Launcher.UI.Controls.TSLLabelControl();
         this.mTypeObject = new Sims3Launcher.UI.Controls.TSLTabObjects();
         this.mBtnUninstall = new Sims3Launcher.UI.Controls.TSLVerbButtonControl();
         this.mContentManagerLabel = new Sims3Launcher.UI.Controls.TSLLabelControl();
         this.mToolTip = new Sims3Launcher.UI.Controls.CustomToolTip(this.components);
         this.mTypePet = new Sims3Launcher.UI.Controls.TSLTabPets();
         this.mPanelContainer.SuspendLayout();
         this.panel4.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
         this.SuspendLayout();
         // 
         // mPanelContainer
         // 
         this.mPanelContainer.BackColor = System.Drawing.Color.Transparent;
         this.mPanelContainer.Controls.Add(this.mContentView);
         resources.ApplyResources(this.mPanelContainer, "mPanelContainer");
         this.mPanelContainer.Name = "mPanelContainer";
         // 
         // mContentView
         // 
         resources.ApplyResources(this.mContentView, "mContentView");
         this.mContentView.BackColor = System.Drawing.Color.FromArgb(217, 242, 255);
         this.mContentView.BackgroundImage = global::Sims3Launcher.Properties.Resources.launcher_content_bk_listbox;
         this.mContentView.Name = "mContentView";
         // 
         // panel4
         // 
         this.panel4.Controls.Add(this.mPanelContainer);
         resources.ApplyResources(this.panel4, "panel4");
         this.panel4.Name = "panel4";
         // 
         // mRunwithoutCustomContent
         // 
         resources.ApplyResources(this.mRunwithoutCustomContent, "mRunwithoutCustomContent");
         this.mRunwithoutCustomContent.BackColor = System.Drawing.Color.Transparent;
         this.mRunwithoutCustomContent.BackgroundImage = global::Sims3Launcher.Properties.Resources.launcher_check_off;
         this.mRunwithoutCustomContent.FlatAppearance.BorderSize = 0;
         this.mRunwithoutCustomContent.Name = "mRunwithoutCustomContent";
         this.mRunwithoutCustomContent.UseVisualStyleBackColor = false;
         this.mRunwithoutCustomContent.MouseLeave += new System.EventHandler(this.mRunWithoutCustomContent_MouseLeave);
         this.mRunwithoutCustomContent.MouseEnter += new System.EventHandler(this.mRunWithoutCustomContent_MouseEnter);
         this.mRunwithoutCustomContent.CheckedChanged += new System.EventHandler(this.mRunwithoutCustomContent_CheckChanged);
         // 
         // pictureBox2
         // 
         this.pictureBox2.BackColor = System.Drawing.Color.FromArgb(61, 89, 153);
         resources.ApplyResources(this.pictureBox2, "pictureBox2");
         this.pictureBox2.Name = "pictureBox2";
         this.pictureBox2.TabStop = false;
         // 
         // pictureBox3
         // 
         this.pictureBox3.BackColor = System.Drawing.Color.FromArgb(61, 89, 153);
         resources.ApplyResources(this.pictureBox3, "pictureBox3");
         this.pictureBox3.Name = "pictureBox3";
         this.pictureBox3.TabStop = false;
         // 
         // label1
         // 
         this.label1.AutoEllipsis = true;
         this.label1.BackColor = System.Drawing.Color.Transparent;
         resources.ApplyResources(this.label1, "label1");
         this.label1.ForeColor = System.Drawing.Color.FromArgb(22, 39, 89);
         this.label1.Name = "label1";
         this.label1.UseMnemonic = false;
         // 
         // label2
         // 
         this.label2.AutoEllipsis = true;
         this.label2.BackColor = System.Drawing.Color.Transparent;
         resources.ApplyResources(this.label2, "label2");
         this.label2.ForeColor = System.Drawing.Color.FromArgb(22, 39, 89);
         this.label2.Name = "label2";
         this.label2.UseMnemonic = false;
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
         // mTableBottom
         // 
         this.mTableBottom.AutoEllipsis = true;
         this.mTableBottom.BackColor = System.Drawing.Color.Transparent;
         this.mTableBottom.Image = global::Sims3Launcher.Properties.Resources.launcher_table_bottombevel;
         resources.ApplyResources(this.mTableBottom, "mTableBottom");
         this.mTableBottom.Name = "mTableBottom";
         this.mTableBottom.UseMnemonic = false;
         // 
         // pictureBox1
         // 
         this.pictureBox1.AutoEllipsis = true;
         this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
         this.pictureBox1.Image = global::Sims3Launcher.Properties.Resources.launcher_title_icn_installed;
         resources.ApplyResources(this.pictureBox1, "pictureBox1");
         this.pictureBox1.Name = "pictureBox1";
         this.pictureBox1.UseMnemonic = false;
         // 
         // mContentPanelLabel
         // 
         this.mContentPanelLabel.AutoEllipsis = true;
         this.mContentPanelLabel.BackColor = System.Drawing.Color.Transparent;
         resources.ApplyResources(this.mContentPanelLabel, "mContentPanelLabel");
         this.mContentPanelLabel.ForeColor = System.Drawing.Color.FromArgb(0, 47, 117);
         this.mContentPanelLabel.Name = "mContentPanelLabel";
         this.mContentPanelLabel.UseMnemonic = false;
         // 
         // mContentLabel
         // 
         this.mContentLabel.AutoEllipsis = true;
         this.mContentLabel.BackColor = System.Drawing.Color.Transparent;
         resources.ApplyResources(this.mContentLabel, "mContentLabel");
         this.mContentLabel.ForeColor = System.Drawing.Color.FromArgb(52, 66, 84);
         this.mContentLabel.Name = "mContentLabel";
         this.mContentLabel.UseMnemonic = false;
         // 
         // mBtnSelectAll
         // 
         this.mBtnSelectAll.AutoEllipsis = true;
         this.mBtnSelectAll.BackColor = System.Drawing.Color.Transparent;
         resources.ApplyResources(this.mBtnSelectAll, "mBtnSelectAll");
         this.mBtnSelectAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.mBtnSelectAll.ForeColor = System.Drawing.Color.FromArgb(0, 34, 102);
         this.mBtnSelectAll.Image = global::Sims3Launcher.Properties.Resources.launcher_content_btn_select;
         this.mBtnSelectAll.Name = "mBtnSelectAll";
         this.mToolTip.SetToolTip(this.mBtnSelectAll, resources.GetString("mBtnSelectAll.ToolTip"));
         this.mBtnSelectAll.MouseClick += new System.Windows.Forms.MouseEventHandler(this.mBtnSelectAll_MouseClick);
         // 
         // mBtnSelectNone
         // 
         this.mBtnSelectNone.AutoEllipsis = true;
         this.mBtnSelectNone.BackColor = System.Drawing.Color.Transparent;
         resources.ApplyResources(this.mBtnSelectNone, "mBtnSelectNone");
         this.mBtnSelectNone.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.mBtnSelectNone.ForeColor = System.Drawing.Color.FromArgb(0, 34, 102);
         this.mBtnSelectNone.Image = global::Sims3Launcher.Properties.Resources.launcher_content_btn_select;
         this.mBtnSelectNone.Name = "mBtnSelectNone";
         this.mToolTip.SetToolTip(this.mBtnSelectNone, resources.GetString("mBtnSelectNone.ToolTip"));
         this.mBtnSelectNone.MouseClick += new System.Windows.Forms.MouseEventHandler(this.mBtnSelectNone_MouseClick);
         // 
         // mHelpButton
         // 
         this.mHelpButton.AutoEllipsis = true;
         this.mHelpButton.BackColor = System.Drawing.Color.Transparent;
         resources.ApplyResources(this.mHelpButton, "mHelpButton");
         this.mHelpButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.mHelpButton.ForeColor = System.Drawing.Color.FromArgb(0, 75, 112);
         this.mHelpButton.Image = global::Sims3Launcher.Properties.Resources.launcher_btn_help;
         this.mHelpButton.Name = "mHelpButton";
         this.mToolTip.SetToolTip(this.mHelpButton, resources.GetString("mHelpButton.ToolTip"));
         this.mHelpButton.Click += new System.EventHandler(this.mHelpButton_Click);
         // 
         // mTypeAll
         // 
         resources.ApplyResources(this.mTypeAll, "mTypeAll");
         this.mTypeAll.AutoEllipsis = true;
         this.mTypeAll.BackColor = System.Drawing.Color.Transparent;
         this.mTypeAll.Checked = true;
         this.mTypeAll.FlatAppearance.BorderSize = 0;
         this.mTypeAll.Name = "mTypeAll";
         this.mTypeAll.TabStop = true;
         this.mToolTip.SetToolTip(this.mTypeAll, resources.GetString("mTypeAll.ToolTip"));
         this.mTypeAll.UseVisualStyleBackColor = false;
         this.mTypeAll.CheckedChanged += new System.EventHandler(this.OnTabButtonChanged);
         // 
         // mTypeSim
         // 
         resources.ApplyResources(this.mTypeSim, "mTypeSim");
         this.mTypeSim.AutoEllipsis = true;
         this.mTypeSim.BackColor = System.Drawing.Color.Transparent;
         this.mTypeSim.FlatAppearance.BorderSize = 0;
         this.mTypeSim.Name = "mTypeSim";
         this.mToolTip.SetToolTip(this.mTypeSim, resources.GetString("mTypeSim.ToolTip"));
         this.mTypeSim.UseVisualStyleBackColor = false;
         this.mTypeSim.CheckedChanged += new System.EventHandler(this.OnTabButtonChanged);
         // 
         // mCustomScrollbar
         // 
         this.mCustomScrollbar.BackColor = System.Drawing.Color.Transparent;
         this.mCustomScrollbar.DownArrowImage = global::Sims3Launcher.Properties.Resources.launcher_scrollbar_btn_dwn;
         this.mCustomScrollbar.LargeChange = 10;
         resources.ApplyResources(this.mCustomScrollbar, "mCustomScrollbar");
         this.mCustomScrollbar.Maximum = 100;
         this.mCustomScrollbar.Minimum = 0;
         this.mCustomScrollbar.MinimumSize = new System.Drawing.Size(14, 78);
         this.mCustomScrollbar.Name = "mCustomScrollbar";
         this.mCustomScrollbar.ScrollbarBackgroundImage = global::Sims3Launcher.Properties.Resources.launcher_scrollbar_bk;
         this.mCustomScrollbar.SmallChange = 1;
         this.mCustomScrollbar.ThumbMiddleImage = global::Sims3Launcher.Properties.Resources.launcher_scrollbar_thumb;
         this.mCustomScrollbar.UpArrowImage = global::Sims3Launcher.Properties.Resources.launcher_scrollbar_btn_up;
         this.mCustomScrollbar.Value = 0;
         this.mCustomScrollbar.Scroll += new System.EventHandler(this.mCustomScrollbar_Scroll);
         // 
         // mTypePattern
         // 
         resources.ApplyResources(this.mTypePattern, "mTypePattern");
         this.mTypePattern.AutoEllipsis = true;
         this.mTypePattern.BackColor = System.Drawing.Color.Transparent;
         this.mTypePattern.FlatAppearance.BorderSize = 0;
         this.mTypePattern.Name = "mTypePattern";
         this.mToolTip.SetToolTip(this.mTypePattern, resources.GetString("mTypePattern.ToolTip"));
         this.mTypePattern.UseVisualStyleBackColor = false;
         this.mTypePattern.CheckedChanged += new System.EventHandler(this.OnTabButtonChanged);
         // 
         // label3
         // 
         this.label3.AutoEllipsis = true;
         this.label3.BackColor = System.Drawing.Color.Transparent;
         resources.ApplyResources(this.label3, "label3");
         this.label3.ForeColor = System.Drawing.Color.FromArgb(52, 66, 84);
         this.label3.Name = "label3";
         this.mToolTip.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
         this.label3.UseMnemonic = false;
         // 
         // mTypeObject
         // 
         resources.ApplyResources(this.mTypeObject, "mTypeObject");
         this.mTypeObject.AutoEllipsis = true;
         this.mTypeObject.BackColor = System.Drawing.Color.Transparent;
         this.mTypeObject.FlatAppearance.BorderSize = 0;
         this.mTypeObject.Name = "mTypeObject";
         this.mToolTip.SetToolTip(this.mTypeObject, resources.GetString("mTypeObject.ToolTip"));
         this.mTypeObject.UseVisualStyleBackColor = false;
         this.mTypeObject.CheckedChanged += new System.EventHandler(this.OnTabButtonChanged);
         // 
         // mBtnUninstall
         // 
         resources.ApplyResources(this.mBtnUninstall, "mBtnUninstall");
         this.mBtnUninstall.AutoEllipsis = true;
         this.mBtnUninstall.BackColor = System.Drawing.Color.Transparent;
         this.mBtnUninstall.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.mBtnUninstall.ForeColor = System.Drawing.Color.FromArgb(0, 34, 102);
         this.mBtnUninstall.Image = global::Sims3Launcher.Properties.Resources.launcher_content_btn_verb;
         this.mBtnUninstall.Name = "mBtnUninstall";
         this.mToolTip.SetToolTip(this.mBtnUninstall, resources.GetString("mBtnUninstall.ToolTip"));
         this.mBtnUninstall.Click += new System.EventHandler(this.mBtnUninstall_Click);
         // 
         // mContentManagerLabel
         // 
         this.mContentManagerLabel.AutoEllipsis = true;
         resources.ApplyResources(this.mContentManagerLabel, "mContentManagerLabel");
         this.mContentManagerLabel.BackColor = System.Drawing.Color.Transparent;
         this.mContentManagerLabel.Name = "mContentManagerLabel";
         this.mContentManagerLabel.UseMnemonic = false;
         // 
         // mTypePet
         // 
         resources.ApplyResources(this.mTypePet, "mTypePet");
         this.mTypePet.AutoEllipsis = true;
         this.mTypePet.BackColor = System.Drawing.Color.Transparent;
         this.mTypePet.BackgroundImage = global::Sims3Launcher.Properties.Resources.launcher_content_tab_icn_pets_off;
         this.mTypePet.FlatAppearance.BorderSize = 0;
         this.mTypePet.Name = "mTypePet";
         this.mToolTip.SetToolTip(this.mTypePet, resources.GetString("mTypePet.ToolTip"));
         this.mTypePet.UseVisualStyleBackColor = false;
         this.mTypePet.CheckedChanged += new System.EventHandler(this.OnTabButtonChanged);
         // 
         // ContentPanelView
         // 
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
         this.BackColor = System.Drawing.Color.Transparent;
         this.BackgroundImage = global::Sims3Launcher.Properties.Resources.launcher_content_bk_3col;
         resources.ApplyResources(this, "$this");
         this.Controls.Add(this.mTypePet);
         this.Controls.Add(this.label1);
         this.Controls.Add(this.label2);
         this.Controls.Add(this.mLotsTabRadioButton);
         this.Controls.Add(this.mTableBottom);
         this.Controls.Add(this.pictureBox3);
         this.Controls.Add(this.pictureBox2);
         this.Controls.Add(this.pictureBox1);
         this.Controls.Add(this.mContentPanelLabel);
         this.Controls.Add(this.panel4);
         this.Controls.Add(this.mContentLabel);
         this.Controls.Add(this.mBtnSelectAll);
         this.Controls.Add(this.mBtnSelectNone);
         this.Controls.Add(this.mHelpButton);
         this.Controls.Add(this.mTypeAll);
         this.Controls.Add(this.mTypeSim);
         this.Controls.Add(this.mCustomScrollbar);
         this.Controls.Add(this.mRunwithoutCustomContent);
         this.Controls.Add(this.mTypePattern);
         this.Controls.Add(this.label3);
         this.Controls.Add(this.mTypeObject);
         this.Controls.Add(this.mBtnUninstall);
         this.Controls.Add(this.mContentManagerLabel);
         this.DoubleBuffered = true;
         this.MinimumSize = new System.Drawing.Size(560, 450);
         this.Name = "ContentPanelView";
         this.Load += new System.EventHandler(this.OnLoad);
         this.VisibleChanged += new System.EventHandler(this.OnVisibleChanged);
         this.mPanelContainer.ResumeLayout(false);
         this.panel4.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
         this.ResumeLayout(false);
         this.PerformLayout();
      }

      private Sims3Launcher.UI.Controls.TSLLabelControl mContentManagerLabel;
      private Sims3Launcher.UI.Controls.TSLSelectButtonControl mBtnSelectAll;
      private Sims3Launcher.UI.Controls.TSLSelectButtonControl mBtnSelectNone;
      private Sims3Launcher.UI.Controls.TSLLabelControl mContentPanelLabel;
      private Sims3Launcher.UI.Controls.TSLFlowLayoutPanel mContentView;
      private System.Windows.Forms.Panel mPanelContainer;
      private Sims3Launcher.UI.Controls.TSLLabelControl label3;
      private Sims3Launcher.UI.Controls.TSLTabAll mTypeAll;
      private Sims3Launcher.UI.Controls.TSLTabSims mTypeSim;
      private Sims3Launcher.UI.Controls.TSLTabPets mTypePet;
      private Sims3Launcher.UI.Controls.TSLTabObjects mTypeObject;
      private Sims3Launcher.UI.Controls.TSLTabPatterns mTypePattern;
      private Sims3Launcher.UI.Controls.CustomToolTip mToolTip;
      private Sims3Launcher.UI.Controls.TSLHelpButtonControl mHelpButton;
      private System.Windows.Forms.Panel panel4;
      private Sims3Launcher.UI.Controls.CustomScrollbar mCustomScrollbar;
      private System.Windows.Forms.CheckBox mRunwithoutCustomContent;
      private Sims3Launcher.UI.Controls.TSLLabelControl mContentLabel;
      private Sims3Launcher.UI.Controls.TSLVerbButtonControl mBtnUninstall;
      private Sims3Launcher.UI.Controls.TSLLabelControl pictureBox1;
      private Sims3Launcher.UI.Controls.TSLLabelControl label2;
      private Sims3Launcher.UI.Controls.TSLLabelControl label1;
      private System.Windows.Forms.PictureBox pictureBox2;
      private System.Windows.Forms.PictureBox pictureBox3;
      private Sims3Launcher.UI.Controls.TSLLabelControl mTableBottom;
      private Sims3Launcher.UI.Controls.TSLTabLots mLotsTabRadioButton;
   }
}
