/*
 * Shows a borderless modal message box with a title, a message and one OK button. The public
 * constructor sets the text, title and alignment after the private constructor has built the
 * controls, shaped the window region and localized the button label. The button sets
 * DialogResult.OK and closes the form. A mouse-down on the form or on either label is passed to
 * Utils.OnForegroundWindowMouseDown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Sims3Launcher.UI
{
	public partial class MessageDialog : System.Windows.Forms.Form
	{
		public enum ModalDialogButtons : uint
		{
			kOk,
			kOKCancel, 
			kRetryCancel, 
			kCount
		};

		internal const ContentAlignment kDefAlignment = ContentAlignment.TopLeft;

		#region Constructors
		/// <summary>
		/// Private, so every dialog is built through the three-argument constructor.
		/// </summary>
		private MessageDialog()
		{
			InitializeComponent();
			this.DoubleBuffered = AppManager.UseDoubleBuffering;
			ShowInTaskbar = false;
			AppManager.Instance.SetAmbientFont(this);
			
			Utils.SetRegion(this, AppManager.RegionId.kRegion_ModalDialogSmall);
			mButtonYes.Text = Localization.Strings.kButton_OK;
		}

		public MessageDialog(string msg, string title, ContentAlignment align) : this()
		{
			MessageText = msg;
			MessageTitle = title;
			MessageTextAlign = align;
		}

		#endregion

		#region Public
		private string MessageText
		{
			get { return mTextMsg.Text; }
			set 
			{ 
				mTextMsg.Text = value;
				// Invalidates the form so it repaints with the new text.
				Invalidate();
			}
		}

		private string MessageTitle
		{
			get { return mTitle.Text; }
			set
			{
				mTitle.Text = value;
				Invalidate();
			}
		}

		private ContentAlignment MessageTextAlign
		{
            get { return mTextMsg.TextAlign; }
            set { mTextMsg.TextAlign = value; }
		}
		#endregion

		#region Private
		private void OnClientPanelMouseDown(object sender, MouseEventArgs e)
		{
			Utils.OnForegroundWindowMouseDown(sender, e);
		}

		private void mButtonOK_Click(object sender, EventArgs e)
		{
			// The result is set before closing, so ShowDialog returns OK to the caller.
			DialogResult = DialogResult.OK;
			Close();
		}
		#endregion
	}
}
