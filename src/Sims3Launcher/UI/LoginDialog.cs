/*
 * A borderless modal login form. Before showing it, callers may set the Username, ReadOnly,
 * remember flags and error text. They then call ShowModalDialog and, on OK, read back Username,
 * Password and the two remember flags. The OK button and the Enter key in the password box both
 * close the form with OK. The register and forgot-password links close it with Cancel before doing
 * their own work. Both checkboxes send hover and check events to SmallCheckBoxUtil.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Threading;
using Sims3Launcher.UI.Controls;

namespace Sims3Launcher.UI
{
	public class LoginDialog : Form
	{
		private System.ComponentModel.IContainer components;
		private TSLLabelControl lblUsername;
		private TSLLabelControl lblPassword;
		private TextBox txtUsername;
		private TextBox txtPassword;
		private TSLLabelControl lblLoginPrompt;
		private TSLModalDialogButtonControl btnOK;
		private TSLModalDialogButtonControl btnCancel;
		private TSLLabelControl lblNotMember;
		private TSLLabelControl lblForgotPassword;
		private System.Windows.Forms.CheckBox mRememberUserIDCheckBox;
		private TSLLabelControl lblRememberEmail;
		private System.Windows.Forms.CheckBox mRememberPasswordCheckBox;
		private TSLLabelControl lblKeepLoggedIn;
		private TSLLabelControl mLoginErrorMessage;
		private TSLLabelControl lblJoinNow;
		#region Form work
		#region Constructor
		public LoginDialog()
		{
			// Required for designer support
			InitializeComponent();

			DoubleBuffered = AppManager.UseDoubleBuffering;
			ShowInTaskbar = false;
			AppManager.Instance.SetAmbientFont(this);

			// Set region
			Utils.SetRegion(this, AppManager.RegionId.kRegion_ModalDialogMedium);

			SmallCheckBoxUtil.SetMask(mRememberUserIDCheckBox);
			SmallCheckBoxUtil.SetMask(mRememberPasswordCheckBox);
			// Clears any text the designer resources gave the error label, so it shows only what
			// ErrorMessage sets.
			mLoginErrorMessage.Text = "";
		}
		/// <summary>
		/// Write-only; there is no getter for reading the shown error back.
		/// </summary>
		public string ErrorMessage
		{
			set { mLoginErrorMessage.Text = value; }
		}

		private System.Windows.Forms.Timer mTimer = new System.Windows.Forms.Timer();

		public string Username
		{
			get { return txtUsername.Text; }
			set { txtUsername.Text = value; }
		}

		public bool UsernameReadonly
		{
			get { return txtUsername.ReadOnly; }
			set { txtUsername.ReadOnly = value; }
		}

		/// <summary>
		/// Read-only; the password box can't be prefilled through this class.
		/// </summary>
		public string Password
		{
			get { return txtPassword.Text; }
		}

		public DialogResult ShowModalDialog()
		{
			try
			{
				// ShowDialog does not return until the form closes, so this lock on the dialog is
				// held for the whole modal session.
				lock (this)
				{
					DialogResult result = ShowDialog(AppManager.Instance.MainForm);
					// These calls run only after the dialog has already closed.
					this.BringToFront();
					this.Owner = Sims3LauncherForm.Instance;
					this.Focus();
					return result;
				}
			}
			catch (Exception)
			{
				// This error brings up a crash dialog, dont show it, dont report it
				return DialogResult.Abort;
			}
		}

		#region Event handlers
		private void OnClientPanelMouseDown(object sender, MouseEventArgs e)
		{
			// move the window to the top for this window
			Utils.OnForegroundWindowMouseDown(sender, e);
		}

		private void mButtonOK_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}

		private void mButtonCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void mPassword_KeyDown(object sender, KeyEventArgs e)
		{
			// Enter in the password box submits the same way the OK button does.
			if (e.KeyCode == Keys.Enter)
			{
				DialogResult = DialogResult.OK;
				Close();
			}
		}

		private void mLabelRegister_Click(object sender, System.EventArgs e)
		{
			// Launch the registration page
			try
			{
				MainPanelView.OpenDefaultBrowser(MainPanelView.RegistrationUrl);
			}
			finally
			{
				// The finally block cancels the dialog even if opening the browser throws.
				mButtonCancel_Click(sender, e);
			}
		}

		private void mLabelForgotPassword_Click(object sender, EventArgs e)
		{
			// Cancel this request first
			mButtonCancel_Click(sender, e);

			AppManager.Instance.MainForm.ShowForgotPasswordPanel();
		}
		#endregion
		#endregion
		#endregion

		#region Properties
		public bool RememberPassword
		{
			get { return mRememberPasswordCheckBox.Checked; }
			set { mRememberPasswordCheckBox.Checked = value; }
		}

		public bool RememberUserID
		{
			get { return mRememberUserIDCheckBox.Checked; }
			set { mRememberUserIDCheckBox.Checked = value; }
		}
		#endregion

		private void MouseEnter(object sender, EventArgs e)
		{
			SmallCheckBoxUtil.MouseEnter(sender, e);
		}

		private void MouseLeave(object sender, EventArgs e)
		{
			SmallCheckBoxUtil.MouseLeave(sender, e);
		}

		/// <summary>
		/// Wired to both CheckStateChanged and CheckedChanged on each checkbox, so a single click
		/// can reach SmallCheckBoxUtil twice.
		/// </summary>
		private void CheckedChanged(object sender, EventArgs e)
		{
			SmallCheckBoxUtil.CheckedChanged(sender, e);
		}

		#region Dispose
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginDialog));
			this.txtUsername = new System.Windows.Forms.TextBox();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.mRememberUserIDCheckBox = new System.Windows.Forms.CheckBox();
			this.mRememberPasswordCheckBox = new System.Windows.Forms.CheckBox();
			this.mLoginErrorMessage = new Sims3Launcher.UI.Controls.TSLLabelControl();
			this.lblKeepLoggedIn = new Sims3Launcher.UI.Controls.TSLLabelControl();
			this.lblRememberEmail = new Sims3Launcher.UI.Controls.TSLLabelControl();
			this.lblForgotPassword = new Sims3Launcher.UI.Controls.TSLLabelControl();
			this.lblNotMember = new Sims3Launcher.UI.Controls.TSLLabelControl();
			this.btnCancel = new Sims3Launcher.UI.Controls.TSLModalDialogButtonControl();
			this.btnOK = new Sims3Launcher.UI.Controls.TSLModalDialogButtonControl();
			this.lblLoginPrompt = new Sims3Launcher.UI.Controls.TSLLabelControl();
			this.lblPassword = new Sims3Launcher.UI.Controls.TSLLabelControl();
			this.lblUsername = new Sims3Launcher.UI.Controls.TSLLabelControl();
			this.lblJoinNow = new Sims3Launcher.UI.Controls.TSLLabelControl();
			this.SuspendLayout();
			// 
			// txtUsername
			// 
			resources.ApplyResources(this.txtUsername, "txtUsername");
			this.txtUsername.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(62)))), ((int)(((byte)(129)))));
			this.txtUsername.Name = "txtUsername";
			// 
			// txtPassword
			// 
			resources.ApplyResources(this.txtPassword, "txtPassword");
			this.txtPassword.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(62)))), ((int)(((byte)(129)))));
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mPassword_KeyDown);
			// 
			// mRememberUserIDCheckBox
			// 
			resources.ApplyResources(this.mRememberUserIDCheckBox, "mRememberUserIDCheckBox");
			this.mRememberUserIDCheckBox.BackColor = System.Drawing.Color.Transparent;
			this.mRememberUserIDCheckBox.BackgroundImage = global::Sims3Launcher.Properties.Resources.launcher_smallcheck_off;
			this.mRememberUserIDCheckBox.FlatAppearance.BorderSize = 0;
			this.mRememberUserIDCheckBox.Name = "mRememberUserIDCheckBox";
			this.mRememberUserIDCheckBox.UseVisualStyleBackColor = false;
			this.mRememberUserIDCheckBox.MouseLeave += new System.EventHandler(this.MouseLeave);
			this.mRememberUserIDCheckBox.MouseEnter += new System.EventHandler(this.MouseEnter);
			this.mRememberUserIDCheckBox.CheckStateChanged += new System.EventHandler(this.CheckedChanged);
			this.mRememberUserIDCheckBox.CheckedChanged += new System.EventHandler(this.CheckedChanged);
			// 
			// mRememberPasswordCheckBox
			// 
			resources.ApplyResources(this.mRememberPasswordCheckBox, "mRememberPasswordCheckBox");
			this.mRememberPasswordCheckBox.BackColor = System.Drawing.Color.Transparent;
			this.mRememberPasswordCheckBox.BackgroundImage = global::Sims3Launcher.Properties.Resources.launcher_smallcheck_off;
			this.mRememberPasswordCheckBox.FlatAppearance.BorderSize = 0;
			this.mRememberPasswordCheckBox.Name = "mRememberPasswordCheckBox";
			this.mRememberPasswordCheckBox.UseVisualStyleBackColor = false;
			this.mRememberPasswordCheckBox.MouseLeave += new System.EventHandler(this.MouseLeave);
			this.mRememberPasswordCheckBox.MouseEnter += new System.EventHandler(this.MouseEnter);
			this.mRememberPasswordCheckBox.CheckStateChanged += new System.EventHandler(this.CheckedChanged);
			this.mRememberPasswordCheckBox.CheckedChanged += new System.EventHandler(this.CheckedChanged);
			// 
			// mLoginErrorMessage
			//			
			this.mLoginErrorMessage.AutoEllipsis = true;
			this.mLoginErrorMessage.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.mLoginErrorMessage, "mLoginErrorMessage");
			this.mLoginErrorMessage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), 0, 0);
			this.mLoginErrorMessage.Name = "mLoginErrorMessage";
			this.mLoginErrorMessage.UseMnemonic = false;
			// 
			// lblKeepLoggedIn
			// 
			this.lblKeepLoggedIn.AutoEllipsis = true;
			this.lblKeepLoggedIn.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.lblKeepLoggedIn, "lblKeepLoggedIn");
			this.lblKeepLoggedIn.ForeColor = System.Drawing.Color.Black;
			this.lblKeepLoggedIn.Name = "lblKeepLoggedIn";
			this.lblKeepLoggedIn.UseMnemonic = false;
			// 
			// lblRememberEmail
			// 
			this.lblRememberEmail.AutoEllipsis = true;
			this.lblRememberEmail.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.lblRememberEmail, "lblRememberEmail");
			this.lblRememberEmail.ForeColor = System.Drawing.Color.Black;
			this.lblRememberEmail.Name = "lblRememberEmail";
			this.lblRememberEmail.UseMnemonic = false;
			// 
			// lblForgotPassword
			//			
			this.lblForgotPassword.AutoEllipsis = true;
			this.lblForgotPassword.BackColor = System.Drawing.Color.Transparent;
			this.lblForgotPassword.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.lblForgotPassword, "lblForgotPassword");
			this.lblForgotPassword.ForeColor = System.Drawing.Color.FromArgb(0, 0, ((int)(((byte)(192)))));
			this.lblForgotPassword.Name = "lblForgotPassword";
			this.lblForgotPassword.UseMnemonic = false;
			this.lblForgotPassword.Click += new System.EventHandler(this.mLabelForgotPassword_Click);			
			// 
			// lblNotMember
			// 
			this.lblNotMember.AutoEllipsis = true;
			this.lblNotMember.BackColor = System.Drawing.Color.Transparent;
			this.lblNotMember.Cursor = System.Windows.Forms.Cursors.Arrow;
			resources.ApplyResources(this.lblNotMember, "lblNotMember");
			this.lblNotMember.ForeColor = System.Drawing.SystemColors.InfoText;
			this.lblNotMember.Name = "lblNotMember";
			this.lblNotMember.UseMnemonic = false;
			this.lblNotMember.Click += new System.EventHandler(this.mLabelRegister_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.AutoEllipsis = true;
			this.btnCancel.BackColor = System.Drawing.Color.Transparent;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(0, 34, 102);
			this.btnCancel.Image = global::Sims3Launcher.Properties.Resources.launcher_modal_btn;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Click += new System.EventHandler(this.mButtonCancel_Click);
			// 
			// btnOK
			// 
			this.btnOK.AutoEllipsis = true;
			this.btnOK.BackColor = System.Drawing.Color.Transparent;
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.ForeColor = System.Drawing.Color.FromArgb(0, 34, 102);
			this.btnOK.Image = global::Sims3Launcher.Properties.Resources.launcher_modal_btn;
			this.btnOK.Name = "btnOK";
			this.btnOK.Click += new System.EventHandler(this.mButtonOK_Click);
			// 
			// lblLoginPrompt
			//			
			this.lblLoginPrompt.AutoEllipsis = true;
			this.lblLoginPrompt.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.lblLoginPrompt, "lblLoginPrompt");
			this.lblLoginPrompt.ForeColor = System.Drawing.Color.FromArgb(0, 47, 117);
			this.lblLoginPrompt.Name = "lblLoginPrompt";
			this.lblLoginPrompt.UseMnemonic = false;
			// 
			// lblPassword
			//			
			this.lblPassword.AutoEllipsis = true;
			this.lblPassword.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.lblPassword, "lblPassword");
			this.lblPassword.ForeColor = System.Drawing.Color.FromArgb(52, 66, 84);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.UseMnemonic = false;
			// 
			// lblUsername
			//			
			this.lblUsername.AutoEllipsis = true;
			this.lblUsername.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.lblUsername, "lblUsername");
			this.lblUsername.ForeColor = System.Drawing.Color.FromArgb(52, 66, 84);
			this.lblUsername.Name = "lblUsername";
			this.lblUsername.UseMnemonic = false;
			// 
			// lblJoinNow
			// 
			this.lblJoinNow.AutoEllipsis = true;
			this.lblJoinNow.BackColor = System.Drawing.Color.Transparent;
			this.lblJoinNow.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.lblJoinNow, "lblJoinNow");
			this.lblJoinNow.ForeColor = System.Drawing.Color.FromArgb(0, 0, ((int)(((byte)(192)))));
			this.lblJoinNow.Name = "lblJoinNow";
			this.lblJoinNow.UseMnemonic = false;
			this.lblJoinNow.Click += new System.EventHandler(this.mLabelRegister_Click);
			// 
			// LoginDialog
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.BackgroundImage = global::Sims3Launcher.Properties.Resources.launcher_modal_bk_med;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.lblJoinNow);
			this.Controls.Add(this.mLoginErrorMessage);
			this.Controls.Add(this.mRememberPasswordCheckBox);
			this.Controls.Add(this.lblKeepLoggedIn);
			this.Controls.Add(this.mRememberUserIDCheckBox);
			this.Controls.Add(this.lblRememberEmail);
			this.Controls.Add(this.lblForgotPassword);
			this.Controls.Add(this.lblNotMember);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.lblLoginPrompt);
			this.Controls.Add(this.txtPassword);
			this.Controls.Add(this.txtUsername);
			this.Controls.Add(this.lblPassword);
			this.Controls.Add(this.lblUsername);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "LoginDialog";			
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
