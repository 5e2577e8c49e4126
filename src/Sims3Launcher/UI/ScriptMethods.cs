using System;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Sims3Launcher;

namespace Sims3Launcher.UI
{
	// This ScriptMethods class lets script code in a
	// web page call application methods and read back data.

	// The ComVisibleAttribute is used to control access to
	// the methods and properties of the object by script code.
	[ComVisible(true)]
	[PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
	public class ScriptMethods
	{
		// The singleton instance of this class used by
		// both HTML script code and code in the 
		// main form application
		private static ScriptMethods sInstance = new ScriptMethods();

		/// <summary>
		/// The static initializer creates the instance, and the private constructor prevents any
		/// other, so every caller shares one object.
		/// </summary>
		public static ScriptMethods Instance
		{
			get
			{
				return sInstance;
			}
		}

		public delegate void DoLoginHandler();
		private DoLoginHandler mDoLoginHandler;
		public event DoLoginHandler DoLoginEvent
		{
			// Synchronized on an instance accessor locks the object itself, so adds and removes on
			// all four events run one at a time.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.mDoLoginHandler = (DoLoginHandler)System.Delegate.Combine(this.mDoLoginHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.mDoLoginHandler = (DoLoginHandler)System.Delegate.Remove(this.mDoLoginHandler, value);
			}
		}

		public delegate void DoLogoutHandler();
		private DoLogoutHandler mDoLogoutHandler;
		public event DoLogoutHandler DoLogoutEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mDoLogoutHandler = (DoLogoutHandler)System.Delegate.Combine(this.mDoLogoutHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mDoLogoutHandler = (DoLogoutHandler)System.Delegate.Remove(this.mDoLogoutHandler, value);
			}
		}


		public delegate void DoRegisterSuccessHandler();
		private DoRegisterSuccessHandler mDoRegisterSuccessHandler;
		public event DoRegisterSuccessHandler DoRegisterSuccessEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.mDoRegisterSuccessHandler = (DoRegisterSuccessHandler)System.Delegate.Combine(this.mDoRegisterSuccessHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.mDoRegisterSuccessHandler = (DoRegisterSuccessHandler)System.Delegate.Remove(this.mDoRegisterSuccessHandler, value);
			}
		}

		public delegate void DisplayHomepageHandler();
		private DisplayHomepageHandler mDisplayHomepageHandler;
		public event DisplayHomepageHandler DisplayHomepageEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.mDisplayHomepageHandler = (DisplayHomepageHandler)System.Delegate.Combine(this.mDisplayHomepageHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.mDisplayHomepageHandler = (DisplayHomepageHandler)System.Delegate.Remove(this.mDisplayHomepageHandler, value);
			}
		}

		// Private constructor to ensure singleton
		private ScriptMethods()
		{}

		// Invokes the login handlers, logging any exception they raise
		public void DoLogin()
		{
			// Handler exceptions are logged and swallowed here, so they never reach the calling
			// page script.
			try
			{
				if (mDoLoginHandler != null)
				{
					// A combined delegate runs each handler in subscription order, and the first
					// one to throw stops the rest.
					mDoLoginHandler();
				}
			}
			catch (System.Exception e)
			{
				UserLog.LogMessage("Exception occurring in login callback", e);
			}
		}

		public void DoLogout()
		{
			// Unlike DoLogin and DisplayHomePage, this does not catch anything, so handler
			// exceptions reach the caller.
			if (mDoLogoutHandler != null)
			{
				mDoLogoutHandler();
			}
		} // DoLogout

		public void DoRegisterSuccess()
		{
			if (mDoRegisterSuccessHandler != null)
			{
				mDoRegisterSuccessHandler();
			}
		} // DoRegisterSuccess

		public bool IsLauncherRunning()
		{
			return true;
		} // IsLauncherRunning

		public string GetProductCodes()
		{
			return BusinessLogic.Instance.Online.ProductCodes;
		} // GetProductCodes
		public string GetSKUs() {
			return BusinessLogic.Instance.Online.SKUs;
		} // GetSKUs
		public string GetCountryCode()
		{
			return BusinessLogic.Instance.Online.Country;
		} // GetCountryCode

		/// <summary>
		/// Both this method and the property return the same online locale value.
		/// </summary>
		public string GetLocale()
		{
			return LocaleJavaIsoString;
		}
		public string LocaleJavaIsoString
		{
			get
			{
				return BusinessLogic.Instance.Online.Locale;
			}
		} // LocaleJavaIsoString

		public void DisplayHomePage()
		{
			try
			{
				// When offline or with no subscriber, nothing runs and the page gets no
				// indication.
				if (Utility.IsConnectedToInternet() && mDisplayHomepageHandler != null)
				{
					mDisplayHomepageHandler();
				}
			}
			catch (Exception ex)
			{
				UserLog.LogMessage("Exception occurred displaying the homepage", ex);
			}
		} // DisplayHomePage

		public string GetGameVersion()
		{
			return BusinessLogic.Instance.Online.GameVersion;
		}

		/// <summary>
		/// Returns a bitmask representing all installed/available products
		/// </summary>
		public uint GetInstalledProducts()
		{
			return BusinessLogic.Instance.Online.InstalledProducts;
		} // GetInstalledProducts


	} // ScriptMethods
}
