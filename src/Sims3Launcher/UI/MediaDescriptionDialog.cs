using System;
using System.Drawing;
using System.Windows.Forms;
using Sims3Launcher.UI.Controls;

namespace Sims3Launcher.UI
{
	/// <summary>
	/// Modal form that asks for the name and description of a media item before it is uploaded.
	/// It opens with the item's own name, description and thumbnail; read NameText and DescText
	/// back when ShowDialog returns OK.
	/// </summary>
	public class MediaDescriptionDialog : Form
	{
		/// <summary>
		/// Characters that no name may hold; the description refuses only the markup brackets.
		/// </summary>
		private const string kInvalidNameChars = "\\/:*?\"<>|";
		private const string kInvalidDescChars = "<>";

		private System.ComponentModel.IContainer components;
		private TSLLabelControl lblTitle;
		private TSLLabelControl lblName;
		private TSLLabelControl lblDescription;
		private PictureBox mThumbnail;
		private TSLTextBoxControl txtName;
		private TSLTextBoxControl txtDescription;
		private TSLModalDialogButtonControl btnOK;
		private TSLModalDialogButtonControl btnCancel;

		#region Constructor
		public MediaDescriptionDialog(string name, string description, Image thumbnail)
		{
			InitializeComponent();

			DoubleBuffered = AppManager.UseDoubleBuffering;
			ShowInTaskbar = false;
			AppManager.Instance.SetAmbientFont(this);
			Utils.SetRegion(this, AppManager.RegionId.kRegion_ModalDialogMedium);

			txtName.InvalidChars.AddRange(kInvalidNameChars);
			txtDescription.InvalidChars.AddRange(kInvalidDescChars);
			txtName.Text = name;
			txtDescription.Text = description;
			mThumbnail.Image = thumbnail;
		}
		#endregion

		#region Properties
		public string NameText
		{
			get { return txtName.Text; }
		}

		public string DescText
		{
			get { return txtDescription.Text; }
		}
		#endregion

		#region Event handlers
		private void OnClientPanelMouseDown(object sender, MouseEventArgs e)
		{
			Utils.OnForegroundWindowMouseDown(sender, e);
		}

		private void mButtonOK_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}

		private void mButtonCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}
		#endregion

		#region Dispose
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Component Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MediaDescriptionDialog));
			this.lblTitle = new Sims3Launcher.UI.Controls.TSLLabelControl();
			this.lblName = new Sims3Launcher.UI.Controls.TSLLabelControl();
			this.lblDescription = new Sims3Launcher.UI.Controls.TSLLabelControl();
			this.mThumbnail = new System.Windows.Forms.PictureBox();
			this.txtName = new Sims3Launcher.UI.Controls.TSLTextBoxControl();
			this.txtDescription = new Sims3Launcher.UI.Controls.TSLTextBoxControl();
			this.btnOK = new Sims3Launcher.UI.Controls.TSLModalDialogButtonControl();
			this.btnCancel = new Sims3Launcher.UI.Controls.TSLModalDialogButtonControl();
			((System.ComponentModel.ISupportInitialize)(this.mThumbnail)).BeginInit();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.AutoEllipsis = true;
			this.lblTitle.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.lblTitle, "lblTitle");
			this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(0, 47, 117);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.UseMnemonic = false;
			this.lblTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnClientPanelMouseDown);
			// 
			// lblName
			// 
			this.lblName.AutoEllipsis = true;
			this.lblName.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.lblName, "lblName");
			this.lblName.ForeColor = System.Drawing.Color.FromArgb(52, 66, 84);
			this.lblName.Name = "lblName";
			this.lblName.UseMnemonic = false;
			// 
			// lblDescription
			// 
			this.lblDescription.AutoEllipsis = true;
			this.lblDescription.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.lblDescription, "lblDescription");
			this.lblDescription.ForeColor = System.Drawing.Color.FromArgb(52, 66, 84);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.UseMnemonic = false;
			// 
			// mThumbnail
			// 
			this.mThumbnail.BackColor = System.Drawing.Color.FromArgb(210, 235, 247);
			this.mThumbnail.ErrorImage = global::Sims3Launcher.Properties.Resources.placeholder_thumbnail;
			this.mThumbnail.InitialImage = global::Sims3Launcher.Properties.Resources.placeholder_thumbnail;
			resources.ApplyResources(this.mThumbnail, "mThumbnail");
			this.mThumbnail.Name = "mThumbnail";
			this.mThumbnail.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.mThumbnail.TabStop = false;
			// 
			// txtName
			// 
			resources.ApplyResources(this.txtName, "txtName");
			this.txtName.ForeColor = System.Drawing.Color.FromArgb(22, 62, 129);
			this.txtName.Name = "txtName";
			// 
			// txtDescription
			// 
			resources.ApplyResources(this.txtDescription, "txtDescription");
			this.txtDescription.ForeColor = System.Drawing.Color.FromArgb(22, 62, 129);
			this.txtDescription.Multiline = true;
			this.txtDescription.Name = "txtDescription";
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
			// MediaDescriptionDialog
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.BackgroundImage = global::Sims3Launcher.Properties.Resources.launcher_modal_bk_med;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.txtDescription);
			this.Controls.Add(this.mThumbnail);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MediaDescriptionDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnClientPanelMouseDown);
			((System.ComponentModel.ISupportInitialize)(this.mThumbnail)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
