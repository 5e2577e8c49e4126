using System;
using System.ComponentModel;

namespace Sims3Launcher.UI
{
	/// <summary>
	/// Extends the standard navigation event args with navigation flags, the URL context, 
	/// and the target window. This class also overloads the constructor to take a 
	/// standard strings constructor.
	/// </summary>
	public class ExtendedNavigatingEventArgs : CancelEventArgs
	{
		/// <summary>
		/// The name of the link that was clicked within the webbrowser.
		/// </summary>
		public readonly string Url;
		/// <summary>
		/// Exposes the Frame being navigated to when passing a string constructor
		/// </summary>
		public readonly string Frame;
		
		/// <summary>
		/// Exposes the flags being passed when passing an object constructor
		/// </summary>
		public readonly uint Flags;
		/// <summary>
		/// Exposes the context for the URL being navigated to when passing an object constructor
		/// </summary>
		public readonly string UrlContext;

		/// <summary>
		/// This form leaves Flags at zero and UrlContext null, so handlers receiving it must not
		/// rely on them.
		/// </summary>
		public ExtendedNavigatingEventArgs(string url, string frame) : 
			base()
		{
			this.Url = url;
			this.Frame = frame;
		}
		/// <summary>
		/// This form leaves Frame null. As with any CancelEventArgs, Cancel starts false.
		/// </summary>
		public ExtendedNavigatingEventArgs(uint dwFlags, string bstrUrlContext, string bstrUrl) : 
			base()
		{
			this.Flags = dwFlags;
			this.Url = bstrUrl;
			this.UrlContext = bstrUrlContext;
		}
	}
}
