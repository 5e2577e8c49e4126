/*
 * Shows a borderless, topmost modal that asks whether to apply a content patch now, never or
 * later, and records the choice for the caller. Each button handler stores a ContentPatchAction
 * and closes the form. ShowModalDialog parents the dialog on the main form, and the caller then
 * reads PatchAction, because Now and Never both return OK. The patch-notes label opens a browser
 * and ignores any failure.
 */
using System;
using System.Resources;
using System.ComponentModel;
using System.Windows.Forms;
using r = Sims3Launcher.Properties.Resources;
using Sims3Launcher.UI.Controls;


namespace Sims3Launcher.UI
{
    public class ContentPatchDialog : Form
    {
        private System.ComponentModel.IContainer components;
        private TSLModalDialogButtonControl btnYes;
        private TSLLabelControl lblTitleText;
        private TSLLabelControl lblBodyText;
        private TSLModalDialogButtonControl btnNo;
        private TSLModalDialogButtonControl btnLater;
        private TSLLabelControl lblPatchNotes;

        public enum ContentPatchAction
        {
            kPatchLater,
            kPatchNow,
            kPatchNever
        };

        /// <summary>
        /// Defaults to kPatchLater, the enum's first member, so an aborted show or a close without
        /// a button click reads as patch later.
        /// </summary>
        private ContentPatchAction mPatchAction;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContentPatchDialog));
            this.btnYes = new Sims3Launcher.UI.Controls.TSLModalDialogButtonControl();
            this.lblTitleText = new Sims3Launcher.UI.Controls.TSLLabelControl();
            this.lblBodyText = new Sims3Launcher.UI.Controls.TSLLabelControl();
            this.btnNo = new Sims3Launcher.UI.Controls.TSLModalDialogButtonControl();
            this.btnLater = new Sims3Launcher.UI.Controls.TSLModalDialogButtonControl();
            this.lblPatchNotes = new Sims3Launcher.UI.Controls.TSLLabelControl();
            this.SuspendLayout();
            // 
            // btnYes
            // 
            this.btnYes.AutoEllipsis = true;
            this.btnYes.BackColor = System.Drawing.Color.Transparent;
            this.btnYes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.btnYes, "btnYes");
            this.btnYes.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(34)))), ((int)(((byte)(102)))));
            this.btnYes.Image = global::Sims3Launcher.Properties.Resources.launcher_modal_btn;
            this.btnYes.Name = "btnYes";
            this.btnYes.Click += new System.EventHandler(this.btnPatchNow_Click);
            // 
            // lblTitleText
            // 
            this.lblTitleText.AutoEllipsis = true;
            this.lblTitleText.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblTitleText, "lblTitleText");
            this.lblTitleText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(47)))), ((int)(((byte)(117)))));
            this.lblTitleText.Name = "lblTitleText";
            this.lblTitleText.UseMnemonic = false;
            // 
            // lblBodyText
            // 
            this.lblBodyText.AutoEllipsis = true;
            this.lblBodyText.BackColor = System.Drawing.Color.Transparent;
            this.lblBodyText.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.lblBodyText, "lblBodyText");
            this.lblBodyText.ForeColor = System.Drawing.SystemColors.InfoText;
            this.lblBodyText.Name = "lblBodyText";
            this.lblBodyText.UseMnemonic = false;
            // 
            // btnNo
            // 
            this.btnNo.AutoEllipsis = true;
            this.btnNo.BackColor = System.Drawing.Color.Transparent;
            this.btnNo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.btnNo, "btnNo");
            this.btnNo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(34)))), ((int)(((byte)(102)))));
            this.btnNo.Image = global::Sims3Launcher.Properties.Resources.launcher_modal_btn;
            this.btnNo.Name = "btnNo";
            this.btnNo.Click += new System.EventHandler(this.btnPatchNever_Click);
            // 
            // btnLater
            // 
            this.btnLater.AutoEllipsis = true;
            this.btnLater.BackColor = System.Drawing.Color.Transparent;
            this.btnLater.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.btnLater, "btnLater");
            this.btnLater.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(34)))), ((int)(((byte)(102)))));
            this.btnLater.Image = global::Sims3Launcher.Properties.Resources.launcher_modal_btn;
            this.btnLater.Name = "btnLater";
            this.btnLater.Click += new System.EventHandler(this.btnPatchLater_Click);
            // 
            // lblPatchNotes
            // 
            this.lblPatchNotes.AutoEllipsis = true;
            this.lblPatchNotes.BackColor = System.Drawing.Color.Transparent;
            this.lblPatchNotes.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.lblPatchNotes, "lblPatchNotes");
            this.lblPatchNotes.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.lblPatchNotes.Name = "lblPatchNotes";
            this.lblPatchNotes.UseMnemonic = false;
            this.lblPatchNotes.Click += new System.EventHandler(this.lblSeePatchNotes_Click);
            // 
            // ContentPatchDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = global::Sims3Launcher.Properties.Resources.launcher_modal_bk_small;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.lblPatchNotes);
            this.Controls.Add(this.btnLater);
            this.Controls.Add(this.btnNo);
            this.Controls.Add(this.lblBodyText);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.lblTitleText);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ContentPatchDialog";
            this.TopMost = true;
            this.ResumeLayout(false);
        }

        public ContentPatchDialog()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so this setting overrides the DoubleBuffered = true
            // assigned there.
            DoubleBuffered = AppManager.UseDoubleBuffering;

            ShowInTaskbar = false;
            AppManager.Instance.SetAmbientFont(this);
            Utils.SetRegion(this, AppManager.RegionId.kRegion_ModalDialogMedium);
        }

        public DialogResult ShowModalDialog()
        {
            // Any exception while showing is returned as DialogResult.Abort instead of being
            // thrown, and PatchAction keeps its earlier value.
            try
            {
                lock (this)
                {
                    return ShowDialog(AppManager.Instance.MainForm);
                }
            }
            catch (System.Exception)
            {
                return DialogResult.Abort;
            }
        }

        public ContentPatchAction PatchAction
        {
            get { return mPatchAction; }
        }

        private void btnPatchNow_Click(object sender, EventArgs e)
        {
            mPatchAction = ContentPatchAction.kPatchNow;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnPatchNever_Click(object sender, EventArgs e)
        {
            mPatchAction = ContentPatchAction.kPatchNever;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnPatchLater_Click(object sender, EventArgs e)
        {
            mPatchAction = ContentPatchAction.kPatchLater;
            // Later is the only choice that yields Cancel.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void lblSeePatchNotes_Click(object sender, EventArgs e)
        {
            try
            {
                MainPanelView.OpenDefaultBrowser(MainPanelView.ContentPatchNotesUrl.ToString());
            }
            catch (System.Exception)
            {
            }
        }

    }
}
