/*
 * A fixed-layout form with a property grid above OK and Cancel buttons. Each button closes the
 * dialog with its own DialogResult, and AcceptButton and CancelButton map Enter and Escape to
 * those buttons.
 */
namespace Sims3Launcher.UI.DebugUI {
    
    public class MediaSettingsForm : System.Windows.Forms.Form {
        
        private System.ComponentModel.IContainer components;
        
        private System.Windows.Forms.PropertyGrid mPropertyGrid;
        
        private System.Windows.Forms.Button mOkBtn;
        
        private System.Windows.Forms.Button mCancelBtn;

        protected override void Dispose(bool disposing) {
            if ((disposing && (this.components != null))) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
                
        private void InitializeComponent() {
            this.mPropertyGrid = new System.Windows.Forms.PropertyGrid();
            this.mOkBtn = new System.Windows.Forms.Button();
            this.mCancelBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // mPropertyGrid
            // 
            this.mPropertyGrid.Dock = System.Windows.Forms.DockStyle.Top;
            this.mPropertyGrid.Location = new System.Drawing.Point(0, 0);
            this.mPropertyGrid.Name = "mPropertyGrid";
            this.mPropertyGrid.Size = new System.Drawing.Size(292, 369);
            this.mPropertyGrid.TabIndex = 0;
            // 
            // mOkBtn
            // 
            this.mOkBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.mOkBtn.Location = new System.Drawing.Point(47, 401);
            this.mOkBtn.Name = "mOkBtn";
            this.mOkBtn.Size = new System.Drawing.Size(75, 23);
            this.mOkBtn.TabIndex = 1;
            this.mOkBtn.Text = "Ok";
            this.mOkBtn.UseVisualStyleBackColor = true;
            // 
            // mCancelBtn
            // 
            this.mCancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mCancelBtn.Location = new System.Drawing.Point(169, 401);
            this.mCancelBtn.Name = "mCancelBtn";
            this.mCancelBtn.Size = new System.Drawing.Size(75, 23);
            this.mCancelBtn.TabIndex = 2;
            this.mCancelBtn.Text = "Cancel";
            this.mCancelBtn.UseVisualStyleBackColor = true;
            // 
            // MediaSettingsForm
            // 
            this.AcceptButton = this.mOkBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.mCancelBtn;
            this.ClientSize = new System.Drawing.Size(292, 436);
            this.Controls.Add(this.mCancelBtn);
            this.Controls.Add(this.mOkBtn);
            this.Controls.Add(this.mPropertyGrid);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MediaSettingsForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Media Settings";
            this.ResumeLayout(false);

        }
    }
}
