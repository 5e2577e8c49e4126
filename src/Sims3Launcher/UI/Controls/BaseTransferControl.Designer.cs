namespace Sims3Launcher.UI.Controls
{
    partial class BaseTransferControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseTransferControl));
            this.mCheckBox = new System.Windows.Forms.CheckBox();
            this.mVerticalDivider1 = new System.Windows.Forms.PictureBox();
            this.mHorizontalDivider = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.mThumbnail = new System.Windows.Forms.PictureBox();
            this.mXferProgress = new Sims3Launcher.UI.Controls.CustomProgressBar();
            this.mContentNameLabel = new Sims3Launcher.UI.Controls.TSLCustomLabelControl();
            this.mSizeLabel = new Sims3Launcher.UI.Controls.TSLLabelControl();
            this.mTypeLabel = new Sims3Launcher.UI.Controls.TSLLabelControl();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.mLeftShadow = new System.Windows.Forms.PictureBox();
            this.mStatusThumbnail = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.mVerticalDivider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mHorizontalDivider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mThumbnail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLeftShadow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mStatusThumbnail)).BeginInit();
            this.SuspendLayout();
            // 
            // mContentNameLabel
            // 
            this.mContentNameLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(235)))), ((int)(((byte)(247)))));
            resources.ApplyResources(this.mContentNameLabel, "mContentNameLabel");
            this.mContentNameLabel.ForeColor = System.Drawing.Color.Black;
            this.mContentNameLabel.Name = "mContentNameLabel";
            this.mContentNameLabel.UseMnemonic = false;
            this.mContentNameLabel.MouseLeave += new System.EventHandler(this.BaseTransferControl_MouseLeave);
            this.mContentNameLabel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.BaseTransferControl_MouseClick);
            this.mContentNameLabel.MouseEnter += new System.EventHandler(this.BaseTransferControl_MouseEnter);
            // 
            // mSizeLabel
            // 
            resources.ApplyResources(this.mSizeLabel, "mSizeLabel");
            this.mSizeLabel.AutoEllipsis = true;
            this.mSizeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(235)))), ((int)(((byte)(247)))));
            this.mSizeLabel.ForeColor = System.Drawing.Color.Black;
            this.mSizeLabel.Name = "mSizeLabel";
            this.mSizeLabel.UseMnemonic = false;
            this.mSizeLabel.MouseLeave += new System.EventHandler(this.BaseTransferControl_MouseLeave);
            this.mSizeLabel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.BaseTransferControl_MouseClick);
            this.mSizeLabel.MouseEnter += new System.EventHandler(this.BaseTransferControl_MouseEnter);
            // 
            // mTypeLabel
            // 
            resources.ApplyResources(this.mTypeLabel, "mTypeLabel");
            this.mTypeLabel.AutoEllipsis = true;
            this.mTypeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(235)))), ((int)(((byte)(247)))));
            this.mTypeLabel.ForeColor = System.Drawing.Color.Black;
            this.mTypeLabel.Name = "mTypeLabel";
            this.mTypeLabel.UseMnemonic = false;
            this.mTypeLabel.MouseLeave += new System.EventHandler(this.BaseTransferControl_MouseLeave);
            this.mTypeLabel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.BaseTransferControl_MouseClick);
            this.mTypeLabel.MouseEnter += new System.EventHandler(this.BaseTransferControl_MouseEnter);
            // 
            // mXferProgress
            // 
            this.mXferProgress.BackColor = System.Drawing.SystemColors.Window;
            this.mXferProgress.BorderColor = System.Drawing.Color.Black;
            this.mXferProgress.BorderRoundness = 2;
            this.mXferProgress.ForeColor = System.Drawing.Color.Green;
            resources.ApplyResources(this.mXferProgress, "mXferProgress");
            this.mXferProgress.Maximum = 100;
            this.mXferProgress.Minimum = 0;
            this.mXferProgress.Name = "mXferProgress";
            this.mXferProgress.Value = 0;
            this.mXferProgress.MouseLeave += new System.EventHandler(this.BaseTransferControl_MouseLeave);
            this.mXferProgress.MouseClick += new System.Windows.Forms.MouseEventHandler(this.BaseTransferControl_MouseClick);
            this.mXferProgress.MouseEnter += new System.EventHandler(this.BaseTransferControl_MouseEnter);
            // 
            // mThumbnail
            // 
            this.mThumbnail.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(235)))), ((int)(((byte)(247)))));
            this.mThumbnail.ErrorImage = global::Sims3Launcher.Properties.Resources.placeholder_thumbnail;
            resources.ApplyResources(this.mThumbnail, "mThumbnail");
            this.mThumbnail.InitialImage = global::Sims3Launcher.Properties.Resources.placeholder_thumbnail;
            this.mThumbnail.Name = "mThumbnail";
            this.mThumbnail.TabStop = false;
            this.mThumbnail.MouseLeave += new System.EventHandler(this.BaseTransferControl_MouseLeave);
            this.mThumbnail.MouseClick += new System.Windows.Forms.MouseEventHandler(this.BaseTransferControl_MouseClick);
            this.mThumbnail.MouseEnter += new System.EventHandler(this.BaseTransferControl_MouseEnter);
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(200)))), ((int)(((byte)(210)))));
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            this.pictureBox2.MouseLeave += new System.EventHandler(this.BaseTransferControl_MouseLeave);
            this.pictureBox2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.BaseTransferControl_MouseClick);
            this.pictureBox2.MouseEnter += new System.EventHandler(this.BaseTransferControl_MouseEnter);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(200)))), ((int)(((byte)(210)))));
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseLeave += new System.EventHandler(this.BaseTransferControl_MouseLeave);
            this.pictureBox1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.BaseTransferControl_MouseClick);
            this.pictureBox1.MouseEnter += new System.EventHandler(this.BaseTransferControl_MouseEnter);
            // 
            // mHorizontalDivider
            // 
            this.mHorizontalDivider.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(200)))), ((int)(((byte)(210)))));
            resources.ApplyResources(this.mHorizontalDivider, "mHorizontalDivider");
            this.mHorizontalDivider.InitialImage = null;
            this.mHorizontalDivider.Name = "mHorizontalDivider";
            this.mHorizontalDivider.TabStop = false;
            this.mHorizontalDivider.MouseLeave += new System.EventHandler(this.BaseTransferControl_MouseLeave);
            this.mHorizontalDivider.MouseClick += new System.Windows.Forms.MouseEventHandler(this.BaseTransferControl_MouseClick);
            this.mHorizontalDivider.MouseEnter += new System.EventHandler(this.BaseTransferControl_MouseEnter);
            // 
            // mVerticalDivider1
            // 
            this.mVerticalDivider1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(200)))), ((int)(((byte)(210)))));
            resources.ApplyResources(this.mVerticalDivider1, "mVerticalDivider1");
            this.mVerticalDivider1.Name = "mVerticalDivider1";
            this.mVerticalDivider1.TabStop = false;
            this.mVerticalDivider1.MouseLeave += new System.EventHandler(this.BaseTransferControl_MouseLeave);
            this.mVerticalDivider1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.BaseTransferControl_MouseClick);
            this.mVerticalDivider1.MouseEnter += new System.EventHandler(this.BaseTransferControl_MouseEnter);
            // 
            // mCheckBox
            // 
            resources.ApplyResources(this.mCheckBox, "mCheckBox");
            this.mCheckBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(235)))), ((int)(((byte)(247)))));
            this.mCheckBox.BackgroundImage = global::Sims3Launcher.Properties.Resources.launcher_check_off;
            this.mCheckBox.FlatAppearance.BorderSize = 0;
            this.mCheckBox.Name = "mCheckBox";
            this.mCheckBox.TabStop = false;
            this.mCheckBox.UseVisualStyleBackColor = false;
            this.mCheckBox.MouseLeave += new System.EventHandler(this.mCheckBox_MouseLeave);
            this.mCheckBox.MouseEnter += new System.EventHandler(this.mCheckBox_MouseEnter);
            this.mCheckBox.CheckedChanged += new System.EventHandler(this.mCheckBox_CheckedChanged);
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(200)))), ((int)(((byte)(210)))));
            resources.ApplyResources(this.pictureBox3, "pictureBox3");
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.TabStop = false;
            this.pictureBox3.MouseLeave += new System.EventHandler(this.BaseTransferControl_MouseLeave);
            this.pictureBox3.MouseClick += new System.Windows.Forms.MouseEventHandler(this.BaseTransferControl_MouseClick);
            this.pictureBox3.MouseEnter += new System.EventHandler(this.BaseTransferControl_MouseEnter);
            // 
            // mLeftShadow
            // 
            this.mLeftShadow.BackColor = System.Drawing.Color.Transparent;
            this.mLeftShadow.BackgroundImage = global::Sims3Launcher.Properties.Resources.launcher_table_row_leftshadow1;
            resources.ApplyResources(this.mLeftShadow, "mLeftShadow");
            this.mLeftShadow.Name = "mLeftShadow";
            this.mLeftShadow.TabStop = false;
            this.mLeftShadow.MouseLeave += new System.EventHandler(this.BaseTransferControl_MouseLeave);
            this.mLeftShadow.MouseClick += new System.Windows.Forms.MouseEventHandler(this.BaseTransferControl_MouseClick);
            this.mLeftShadow.MouseEnter += new System.EventHandler(this.BaseTransferControl_MouseEnter);
            // 
            // mStatusThumbnail
            // 
            this.mStatusThumbnail.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(235)))), ((int)(((byte)(247)))));
            this.mStatusThumbnail.ErrorImage = global::Sims3Launcher.Properties.Resources.placeholder_thumbnail;
            resources.ApplyResources(this.mStatusThumbnail, "mStatusThumbnail");
            this.mStatusThumbnail.InitialImage = global::Sims3Launcher.Properties.Resources.placeholder_thumbnail;
            this.mStatusThumbnail.Name = "mStatusThumbnail";
            this.mStatusThumbnail.TabStop = false;
            this.mStatusThumbnail.MouseLeave += new System.EventHandler(this.mStatusThumbnail_MouseLeave);
            this.mStatusThumbnail.MouseClick += new System.Windows.Forms.MouseEventHandler(this.BaseTransferControl_MouseClick);
            this.mStatusThumbnail.MouseEnter += new System.EventHandler(this.mStatusThumbnail_MouseEnter);
            // 
            // BaseTransferControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(235)))), ((int)(((byte)(247)))));
            this.Controls.Add(this.mStatusThumbnail);
            this.Controls.Add(this.mHorizontalDivider);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.mTypeLabel);
            this.Controls.Add(this.mSizeLabel);
            this.Controls.Add(this.mXferProgress);
            this.Controls.Add(this.mContentNameLabel);
            this.Controls.Add(this.mThumbnail);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.mVerticalDivider1);
            this.Controls.Add(this.mCheckBox);
            this.Controls.Add(this.mLeftShadow);
            resources.ApplyResources(this, "$this");
            this.Name = "BaseTransferControl";
            this.MouseLeave += new System.EventHandler(this.BaseTransferControl_MouseLeave);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.BaseTransferControl_Paint);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.BaseTransferControl_MouseClick);
            this.MouseEnter += new System.EventHandler(this.BaseTransferControl_MouseEnter);
            ((System.ComponentModel.ISupportInitialize)(this.mVerticalDivider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mHorizontalDivider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mThumbnail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLeftShadow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mStatusThumbnail)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox mCheckBox;
        private System.Windows.Forms.PictureBox mVerticalDivider1;
        private System.Windows.Forms.PictureBox mHorizontalDivider;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox mThumbnail;
        private CustomProgressBar mXferProgress;
        private TSLCustomLabelControl mContentNameLabel;
        private TSLLabelControl mSizeLabel;
        private TSLLabelControl mTypeLabel;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox mLeftShadow;
        private System.Windows.Forms.PictureBox mStatusThumbnail;
    }
}
