namespace Sims3Launcher.UI
{
	partial class MessageDialog
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageDialog));
			this.mButtonYes = new Sims3Launcher.UI.Controls.TSLModalDialogButtonControl();
			this.mTextMsg = new Sims3Launcher.UI.Controls.TSLLabelControl();
			this.mTitle = new Sims3Launcher.UI.Controls.TSLLabelControl();
			this.SuspendLayout();
			// 
			// mButtonYes
			// 
			this.mButtonYes.AutoEllipsis = true;
			resources.ApplyResources(this.mButtonYes, "mButtonYes");
			this.mButtonYes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.mButtonYes.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(34)))), ((int)(((byte)(102)))));
			this.mButtonYes.Image = global::Sims3Launcher.Properties.Resources.launcher_modal_btn;
			this.mButtonYes.Name = "mButtonYes";
			this.mButtonYes.Click += new System.EventHandler(this.mButtonOK_Click);
			// 
			// mTextMsg
			// 
			this.mTextMsg.AutoEllipsis = true;
			this.mTextMsg.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.mTextMsg, "mTextMsg");
			this.mTextMsg.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(66)))), ((int)(((byte)(84)))));
			this.mTextMsg.Name = "mTextMsg";
			this.mTextMsg.UseMnemonic = false;
			this.mTextMsg.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnClientPanelMouseDown);
			// 
			// mTitle
			// 
			this.mTitle.AutoEllipsis = true;
			this.mTitle.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.mTitle, "mTitle");
			this.mTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(47)))), ((int)(((byte)(117)))));
			this.mTitle.Name = "mTitle";
			this.mTitle.UseMnemonic = false;
			this.mTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnClientPanelMouseDown);
			// 
			// MessageDialog
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.BackgroundImage = global::Sims3Launcher.Properties.Resources.launcher_modal_bk_small;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.mButtonYes);
			this.Controls.Add(this.mTextMsg);
			this.Controls.Add(this.mTitle);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "MessageDialog";
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnClientPanelMouseDown);
			this.ResumeLayout(false);
		}

		#endregion

		private Sims3Launcher.UI.Controls.TSLModalDialogButtonControl mButtonYes;
		private Sims3Launcher.UI.Controls.TSLLabelControl mTitle;
		private Sims3Launcher.UI.Controls.TSLLabelControl mTextMsg;
	}
}
