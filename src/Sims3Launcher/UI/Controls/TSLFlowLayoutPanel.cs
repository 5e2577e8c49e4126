using System.ComponentModel;
using System.Windows.Forms;

namespace Sims3Launcher.UI.Controls
{
	/// <summary>
	/// Flow panel whose double buffering follows the application-wide setting, so reflowing many
	/// child controls flickers less.
	/// </summary>
	public class TSLFlowLayoutPanel : FlowLayoutPanel
	{
		// Fields
		private IContainer components = null;  // Required designer variable.

		// Methods
		public TSLFlowLayoutPanel()
		{
			InitializeComponent();
			this.DoubleBuffered = AppManager.UseDoubleBuffering;
		}

        protected override void Dispose(bool disposing)
        {
            // Clean up any resources being used.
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
			this.SuspendLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
