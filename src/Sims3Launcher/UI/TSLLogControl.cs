/*
 * RichTextBox used as an append-only log with a context menu to clear it or save it as plain text.
 * Every message ends in LogMessage(string). That method moves to the UI thread with Invoke when
 * called from another thread, appends one line and scrolls to it. The other overloads only build
 * the text and pass it on.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Sims3Launcher.UI
{
    public class TSLLogControl : RichTextBox
    {
        private IContainer components = null;

        /// <summary>
        /// Invoke needs a concrete delegate type. Casting to this type also picks the single-string
        /// LogMessage overload.
        /// </summary>
        private delegate void LogMessageDelegate(string msg);

        public TSLLogControl()
        {
            InitializeComponent();

            MenuItem[] items = new MenuItem[]
            {
                new MenuItem(Localization.Strings.kMenu_LogClear, OnClearLog),
                new MenuItem(Localization.Strings.kMenu_LogSave, OnSaveLogToFile),
            };
            ContextMenu = new ContextMenu(items);
        }

        public void LogMessage(string msg)
        {
            if (InvokeRequired)
            {
                // Invoke blocks the calling thread until the UI thread has appended the line.
                Invoke((LogMessageDelegate)LogMessage, new object[] { msg });
                return;
            }

            AppendText(msg + "\n");
            ScrollToCaret();
        }

        public void LogMessage(string message, params object[] args)
        {
            try
            {
                // A mismatch between the template and its arguments throws here. The catch then
                // logs the unformatted template with a prefix instead.
                string output = string.Format(message, args);
                LogMessage(output);
            }
            catch (Exception)
            {
                string error = "There was an error while writing the LogMessage: " + message;
                LogMessage(error);
            }
        }

        public void LogMessage(string message, Exception ex)
        {
            // ToString on the exception includes its type, message and stack trace after the
            // caller's text.
            string exAsString = message + ": \n" + ex.ToString();
            LogMessage(exAsString);
        }

        void OnClearLog(object sender, EventArgs e)
        {
            Clear();
        }

        void OnSaveLogToFile(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.CheckPathExists = true;
                sfd.AddExtension = true;
                sfd.DefaultExt = "*.tsllog";
                sfd.Filter = "TSLLog Files|*.tsllog";
                sfd.OverwritePrompt = true;

                // Nothing is written unless the user confirms the dialog with OK.
                if ((DialogResult.OK == sfd.ShowDialog(this)) && (sfd.FileNames.Length > 0))
                {
                    SaveFile(sfd.FileName, RichTextBoxStreamType.PlainText);
                }
            }
            catch (Exception ex)
            {
                // Save failures are reported into this log rather than to the caller.
                LogMessage("Error writing log to file", ex);
            }
        }

        #region Component Designer generated code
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
            SuspendLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
