namespace Sims3Launcher.UI.Controls {
    public partial class BaseUpdateControl {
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
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Sims3Launcher.UI.Controls.BaseUpdateControl));
            this.mCheckBox = new System.Windows.Forms.CheckBox();
            this.mPatchNameLabel = new Sims3Launcher.UI.Controls.TSLLabelControl();
            this.SuspendLayout();
            // 
            // mCheckBox
            // 
            resources.ApplyResources(this.mCheckBox, "mCheckBox");
            this.mCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.mCheckBox.BackgroundImage = global::Sims3Launcher.Properties.Resources.launcher_smallcheck_off;
            this.mCheckBox.FlatAppearance.BorderSize = 0;
            this.mCheckBox.Name = "mCheckBox";
            this.mCheckBox.TabStop = false;
            this.mCheckBox.UseVisualStyleBackColor = false;
            this.mCheckBox.MouseLeave += new System.EventHandler(this.mCheckBox_MouseLeave);
            this.mCheckBox.MouseEnter += new System.EventHandler(this.mCheckBox_MouseEnter);
            this.mCheckBox.CheckedChanged += new System.EventHandler(this.mCheckBox_CheckedChanged);
            // 
            // mPatchNameLabel
            // 
            this.mPatchNameLabel.AutoEllipsis = true;
            this.mPatchNameLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mPatchNameLabel, "mPatchNameLabel");
            this.mPatchNameLabel.ForeColor = System.Drawing.Color.Black;
            this.mPatchNameLabel.Name = "mPatchNameLabel";
            this.mPatchNameLabel.UseMnemonic = false;
            this.mPatchNameLabel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.mPatchNameLabel_MouseClick);
            // 
            // BaseUpdateControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.mPatchNameLabel);
            this.Controls.Add(this.mCheckBox);
            this.Name = "BaseUpdateControl";
            this.ResumeLayout(false);

		}

        #endregion

        private System.Windows.Forms.CheckBox mCheckBox;
        private TSLLabelControl mPatchNameLabel;
    }
}
