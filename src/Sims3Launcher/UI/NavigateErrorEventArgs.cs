using System;

namespace Sims3Launcher.UI
{
	/// <summary>
	/// Provides data for the NavigateError event.
	/// </summary>
	public class NavigateErrorEventArgs : EventArgs
	{
		/// <summary>
		/// All four values are fixed at construction and exposed read-only, so a handler cannot
		/// change any of them, Cancel included.
		/// </summary>
		private string mUrl;
		private string mFrame;
		private int mStatusCode;
		private bool mCancel;

		public NavigateErrorEventArgs(string url, string frame, int status, bool cancel)
		{
			this.mUrl = url;
			this.mFrame = frame;
			this.mStatusCode = status;
			this.mCancel = cancel;
		}

		/// <summary>
		/// The name of the link that was clicked within the webbrowser.
		/// </summary>
		public string Url
		{
			get
			{
				return this.mUrl;
			}
		}
		/// <summary>
		/// The window or frame associated with the link that was clicked.
		/// </summary>
		public string Frame
		{
			get
			{
				return this.mFrame;
			}
		}
		/// <summary>
		/// Error status code describing the type of navigation failure.
		/// </summary>
		public int StatusCode
		{
			get
			{
				return this.mStatusCode;
			}
		}
		/// <summary>
		/// Indicates whether the navigation to the hyperlink should be cancelled.
		/// </summary>
		public bool Cancel
		{
			// This reports the cancel value passed to the constructor. It is not a CancelEventArgs
			// flag that handlers can set.
			get
			{
				return this.mCancel;
			}
		}

	}
}
