/*
 * Shows a borderless modal message box with a title, a message, an alert icon and one or two
 * buttons. The public constructor first runs the private one, which builds the controls, sets the
 * window shape and font, and puts default localized text on both buttons. It then applies the
 * message, title, button set and alignment through private properties. The DialogButtons setter
 * hides Cancel and centres the first button for kOk, or relabels the first button Retry for
 * kRetryCancel. A click sets DialogResult to OK, Retry or Cancel and closes the form, and
 * mouse-down on the form or its labels goes to Utils.OnForegroundWindowMouseDown.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Sims3Launcher;
using Sims3Launcher.UI.Controls;

namespace Sims3Launcher.UI
{
	public partial class ModalDialog : Form
	{
		#region Fields

		internal const ContentAlignment kDefAlignment = ContentAlignment.TopLeft;

		private System.ComponentModel.IContainer components;
		private TSLModalDialogButtonControl mButtonYes;
        private TSLModalDialogButtonControl mButtonCancel;
        private TSLLabelControl mTitle;
        private TSLLabelControl mTextMsg;
        private TSLLabelControl pictureBox1;
        /// <summary>
        /// Starts as kOKCancel, which is also the fallback the DialogButtons setter uses for
        /// out-of-range values.
        /// </summary>
        private ModalDialogButtons mDialogButtons = ModalDialogButtons.kOKCancel;

		#endregion Fields

 		#region Event Handlers and Methods

		private ModalDialog() {
			// Must run first because every later line uses controls it creates; the two
			// assignments below override the DoubleBuffered and ShowInTaskbar values it sets.
			this.InitializeComponent();

			this.DoubleBuffered = AppManager.UseDoubleBuffering;
			this.ShowInTaskbar = false;

 			AppManager.Instance.SetAmbientFont(this);

			Utils.SetRegion(this, AppManager.RegionId.kRegion_ModalDialogSmall);
 			mButtonCancel.Text = Sims3Launcher.Localization.Strings.kDrmDialogsButtonCancel;
			// These defaults are set before the public constructor applies DialogButtons, so
			// kRetryCancel can still replace the first button's text afterwards.
			mButtonYes.Text = Sims3Launcher.Localization.Strings.kButton_OK;
		}

		public ModalDialog(String msg, String title, ModalDialogButtons buttons, ContentAlignment align) : this(){
			this.MessageText = msg;
			this.MessageTitle = title;
			this.DialogButtons = buttons;
			this.MessageTextAlign = align;
		}

		private string MessageText{
			get{return this.mTextMsg.Text;}
			// Invalidate repaints the form so the new text shows up.
			set{this.mTextMsg.Text = value; this.Invalidate();}
		}

		private string MessageTitle{
			get{return this.mTitle.Text;}
			set{this.mTitle.Text = value; this.Invalidate();}
		}

		private ContentAlignment MessageTextAlign{
			get{return this.mTextMsg.TextAlign;}
			set{this.mTextMsg.TextAlign = value;}
		}

		private ModalDialogButtons DialogButtons{
			get{return this.mDialogButtons;}
			set{
				this.mDialogButtons = value;
				// The enum is unsigned, so this one check catches every invalid value; for example
				// (ModalDialogButtons)7 becomes kOKCancel.
				if(this.mDialogButtons >= ModalDialogButtons.kCount)
					this.mDialogButtons = ModalDialogButtons.kOKCancel;
				switch(this.mDialogButtons){
					case ModalDialogButtons.kOk:
						this.mButtonCancel.Visible = false;
						// Centres the button horizontally; with a form 400 wide and a button 100
						// wide, Left = 200 - 50 = 150.
						this.mButtonYes.Left = this.Size.Width/2 - this.mButtonYes.Size.Width/2;
						break;
 					case ModalDialogButtons.kRetryCancel:
 						this.mButtonYes.Text = Sims3Launcher.Localization.Strings.kButton_Retry;
						break;
					case ModalDialogButtons.kOKCancel:
					default:
						break;
				}
			}
		}

		#region Event Handlers

		private void OnClientPanelMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Utils.OnForegroundWindowMouseDown(sender, e);
		}

		private void mButtonOK_Click(object sender, EventArgs e){
			// The first button reports Retry in kRetryCancel mode and OK in every other mode.
			if(ModalDialogButtons.kRetryCancel == this.DialogButtons)
				this.DialogResult = DialogResult.Retry;
			else
				this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void mButtonCancel_Click(object sender, EventArgs e){
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		#endregion Event Handlers

		#endregion Event Handlers and Methods

		#region Windows Form Designer generated code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing && (this.components != null) ){
				this.components.Dispose();
			}
			base.Dispose( disposing );
		}

		//*****************************************************************************
		// private void InitializeComponent()
		//*****************************************************************************
		private void InitializeComponent()
		{
			//***************************************************************************
			//---------------------------- INITIALIZE COMPONENTS ------------------------
			//***************************************************************************
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModalDialog));
            this.pictureBox1 = new TSLLabelControl();
            this.mButtonYes = new TSLModalDialogButtonControl();
            this.mTextMsg = new TSLLabelControl();
            this.mButtonCancel = new TSLModalDialogButtonControl();
            this.mTitle = new TSLLabelControl();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.AutoEllipsis = true;
            this.pictureBox1.BackColor = Color.Transparent;
            this.pictureBox1.Image = global::Sims3Launcher.Properties.Resources.launcher_modal_icn_alert;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.UseMnemonic = false;
            this.pictureBox1.MouseDown += new MouseEventHandler(this.OnClientPanelMouseDown);
            // 
            // mButtonYes
            // 
            this.mButtonYes.AutoEllipsis = true;
            resources.ApplyResources(this.mButtonYes, "mButtonYes");
            this.mButtonYes.FlatStyle = FlatStyle.Flat;
            this.mButtonYes.ForeColor = Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (34)))), ((int) (((byte) (102)))));
            this.mButtonYes.Image = global::Sims3Launcher.Properties.Resources.launcher_modal_btn;
            this.mButtonYes.Name = "mButtonYes";
            this.mButtonYes.Click += new EventHandler(this.mButtonOK_Click);
            // 
            // mTextMsg
            // 
            this.mTextMsg.AutoEllipsis = true;
            this.mTextMsg.BackColor = Color.Transparent;
            resources.ApplyResources(this.mTextMsg, "mTextMsg");
            this.mTextMsg.ForeColor = Color.FromArgb(((int) (((byte) (52)))), ((int) (((byte) (66)))), ((int) (((byte) (84)))));
            this.mTextMsg.Name = "mTextMsg";
            this.mTextMsg.UseMnemonic = false;
            this.mTextMsg.MouseDown += new MouseEventHandler(this.OnClientPanelMouseDown);
            // 
            // mButtonCancel
            // 
            this.mButtonCancel.AutoEllipsis = true;
            resources.ApplyResources(this.mButtonCancel, "mButtonCancel");
            this.mButtonCancel.FlatStyle = FlatStyle.Flat;
            this.mButtonCancel.ForeColor = Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (34)))), ((int) (((byte) (102)))));
            this.mButtonCancel.Image = global::Sims3Launcher.Properties.Resources.launcher_modal_btn;
            this.mButtonCancel.Name = "mButtonCancel";
            this.mButtonCancel.Click += new EventHandler(this.mButtonCancel_Click);
            // 
            // mTitle
            // 
            this.mTitle.AutoEllipsis = true;
            this.mTitle.BackColor = Color.Transparent;
            resources.ApplyResources(this.mTitle, "mTitle");
            this.mTitle.ForeColor = Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (47)))), ((int) (((byte) (117)))));
            this.mTitle.Name = "mTitle";
            this.mTitle.UseMnemonic = false;
            this.mTitle.MouseDown += new MouseEventHandler(this.OnClientPanelMouseDown);
            // 
            // ModalDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = global::Sims3Launcher.Properties.Resources.launcher_modal_bk_small;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.mButtonYes);
            this.Controls.Add(this.mTextMsg);
            this.Controls.Add(this.mButtonCancel);
            this.Controls.Add(this.mTitle);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "ModalDialog";
            this.ShowInTaskbar = true;
            this.MouseDown += new MouseEventHandler(this.OnClientPanelMouseDown);
            this.ResumeLayout(false);

		}
		//*****************************************************************************
		// End of InitializeComponent
		//*****************************************************************************

		#region Enumerations

 		public enum ModalDialogButtons : uint{
 			kOk,
 			kOKCancel,
 			kRetryCancel,
 			/// <summary>
 			/// Must stay last, because the DialogButtons setter treats any value at or above kCount
 			/// as out of range.
 			/// </summary>
 			kCount
		}

		#endregion Enumerations

		#endregion Windows Form Designer generated code
	}
}
