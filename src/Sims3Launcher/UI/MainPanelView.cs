/*
 * Hosts the launcher's web content in an embedded browser and keeps it in step with the launcher's
 * login state. The constructor hooks browser and AppManager events, and Shutdown unhooks them and
 * disposes the browser. A click on a page link sets mNavType in LinkClick, and the next
 * OnNavigating consumes that flag, either cancelling the navigation or logging out. The auth token
 * moves between the browser's cookies and BusinessLogic's interprocess store through ParseCookies,
 * IECookieLogin and IECookieLogout. The control shows itself only when a caller asked for it and
 * the loaded page is not about:blank.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Sims3Launcher.UI.Controls;
using System.Diagnostics;

namespace Sims3Launcher.UI
{
	public partial class MainPanelView : UserControl
	{
		private const string kJavascriptWindowOpen = "javascript:window.open(";
		private const string kJavascriptPopupLoginLayer = "javascript:popup('loginLayer')";
		private const string kJavascriptOpenStoreItem = "javascript:openStoreItem(";
		private const string kAboutBlank = "about:blank";
		private const string kLogoutPage = "launcher/logout.html";
		//The ID of the frame that houses the front end authenticator login dialog
		private const string kLoginFrame = "loginFrame";
		private const string kForgotPassword = "forgotpassword=true";
		private string mTargetFrame;
		/// <summary>
		/// One-shot flag set by LinkClick. The next OnNavigating acts on it and resets it to
		/// eNormal.
		/// </summary>
		private NavType mNavType = NavType.eNormal;
		/// <summary>
		/// Set once ParseCookies succeeds, so OnNavigated stops reading cookies. Nothing in this
		/// class resets it.
		/// </summary>
		private bool mbCheckedLogin = false;
		/// <summary>
		/// Auth token last pushed into the browser cookie by IECookieLogin. It is cleared when
		/// ParseCookies finds no login. An empty value here while the store holds a token makes the
		/// Visible setter reload the start page.
		/// </summary>
		private string mPreviousAuthTokenVal = "";
		private bool mLoggedIn = false;
		/// <summary>
		/// Last completed page that has a host, excluding forgot-password and popup pages.
		/// </summary>
		private Uri mLastCompletedUrl = null;
		/// <summary>
		/// Page remembered by OnHideInTaskBar so that OnUnhideInTaskBar can reload it.
		/// </summary>
		private Uri mUrlToRestore = null;
		/// <summary>
		/// Together with mbRequestedVisibility, this decides base.Visible.
		/// </summary>
		private bool mbNotBlank = false;
		private bool mbRequestedVisibility = false;

		public MainPanelView()
		{
			InitializeComponent();
			this.DoubleBuffered = AppManager.UseDoubleBuffering;

			mMainBrowser.Navigating +=
				new WebBrowserNavigatingEventHandler(OnNavigating);
			mMainBrowser.Navigated +=
				new WebBrowserNavigatedEventHandler(OnNavigated);
			mMainBrowser.DocumentCompleted +=
				new WebBrowserDocumentCompletedEventHandler(OnDocumentCompleted);
			mMainBrowser.NewWindow +=
				new CancelEventHandler(OnNewWindow);
			mMainBrowser.NewWindow3 +=
				new NewWindow3EventHandler(OnNewWindow3);
			mMainBrowser.BeforeNavigate2 +=
				new BeforeNavigate2EventHandler(OnBeforeNavigate2);
			mMainBrowser.ObjectForScripting = ScriptMethods.Instance;

			// Starts hidden. The first DocumentCompleted and the Visible setter decide when the
			// control appears.
			base.Visible = false;

			AppManager.InitCompletedEvent +=
				new AppManager.InitCompletedDelegate(OnInitCompleted);
			AppManager.ReadyForUserEvent +=
				new AppManager.ReadyForUserDelegate(OnReadyForUser);

			AppManager.Instance.HideInTaskBarEvent +=
				new AppManager.HideInTaskBarDelegate(OnHideInTaskBar);
			AppManager.Instance.UnhideInTaskBarEvent +=
				new AppManager.UnhideInTaskBarDelegate(OnUnhideInTaskBar);
		}

		/// <summary>
		/// Shutdown takes a lock and nulls mMainBrowser, so calling it from here after an explicit
		/// call does nothing.
		/// </summary>
		~MainPanelView()
		{
			Shutdown();
		}

		public void Shutdown()
		{
			// Removing a handler with a new delegate works because delegate removal matches on
			// target and method.
			lock (this)
			{
				if (mMainBrowser != null)
				{
					AppManager.InitCompletedEvent -=
						new AppManager.InitCompletedDelegate(OnInitCompleted);
					AppManager.ReadyForUserEvent -=
						new AppManager.ReadyForUserDelegate(OnReadyForUser);

					AppManager.Instance.HideInTaskBarEvent -=
						new AppManager.HideInTaskBarDelegate(OnHideInTaskBar);
					AppManager.Instance.UnhideInTaskBarEvent -=
						new AppManager.UnhideInTaskBarDelegate(OnUnhideInTaskBar);

					//This stops the current event being processed
					mMainBrowser.Stop();

					mMainBrowser.BeforeNavigate2 -=
						new BeforeNavigate2EventHandler(OnBeforeNavigate2);
					mMainBrowser.NewWindow3 -=
						new NewWindow3EventHandler(OnNewWindow3);
					mMainBrowser.NewWindow -=
						new CancelEventHandler(OnNewWindow);
					mMainBrowser.DocumentCompleted -=
						new WebBrowserDocumentCompletedEventHandler(OnDocumentCompleted);
					mMainBrowser.Navigated -=
						new WebBrowserNavigatedEventHandler(OnNavigated);
					mMainBrowser.Navigating -=
						new WebBrowserNavigatingEventHandler(OnNavigating);

					//Dispose of all underlying controls
					mMainBrowser.Dispose();
					mMainBrowser = null;
				}
			}
		}

		/// <summary>
		/// When raised off the UI thread, it re-posts itself there with BeginInvoke and then loads
		/// the start page.
		/// </summary>
		private void OnInitCompleted(S3L_StartupErrorCode code)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new AppManager.InitCompletedDelegate(OnInitCompleted),
					new object[] {code});
				return;
			}

			InitialUrl();
		}

		private void OnReadyForUser()
		{
			if (InvokeRequired)
			{
				BeginInvoke(new AppManager.ReadyForUserDelegate(OnReadyForUser));
				return;
			}
		}

		private void OnNavigating(object sender, WebBrowserNavigatingEventArgs e)
		{
			switch (mNavType)
			{
				// mNavType is reset before Logout runs, so the navigation Logout itself starts is
				// treated as eNormal and is not cancelled. Example: a click on a link ending in
				// launcher/logout.html sets eLogout, and this case cancels that link's navigation
				// and logs out instead.
				case NavType.eLogout:
					mNavType = NavType.eNormal;
					e.Cancel = true;
					Logout();
					mTargetFrame = e.TargetFrameName;
					if (e.Url.IsFile)
					{
						mbNotBlank = true;
					}
					break;
				case NavType.eLogin:
				// These types only cancel the navigation. For eLogin, PromptForCredentials has
				// already been queued by LinkClick.
				case NavType.eJavaOpenBrowser:
				case NavType.eHRefOpenBrowser:
					mNavType = NavType.eNormal;
					e.Cancel = true;
					break;
				case NavType.eNormal:
				default:
					mTargetFrame = e.TargetFrameName;
					if (e.Url.IsFile)
					{
						mbNotBlank = true;
					}
					break;
			}
		}

		private void OnNavigated(object sender, WebBrowserNavigatedEventArgs e)
		{
			// Reapplied after every navigation.
			mMainBrowser.ScrollBarsEnabled = false;
			mMainBrowser.AllowWebBrowserDrop = false;
			// Keeps reading login cookies on each navigation until one ParseCookies call succeeds
			// or the user is logged in.
			if (!mbCheckedLogin && !mLoggedIn)
			{
				mbCheckedLogin = ParseCookies(true);
			}
		}

		private string ExtractJavascriptUrl(string elementHtml, string JavascriptFunction)
		{
			int indexFirst = elementHtml.IndexOf(JavascriptFunction);
			if (indexFirst < 0)
			{
				return String.Empty;
			}

			string extractedUrlHalf = elementHtml.Substring(
				indexFirst + JavascriptFunction.Length);
			indexFirst = extractedUrlHalf.IndexOf(")");
			if (indexFirst < 0)
			{
				return String.Empty;
			}

			return extractedUrlHalf.Substring(0, indexFirst)
				.Replace("'", "");
		}

		/// <summary>
		/// Returns the text between the first kHrefBegin and the next kHrefEnd, or empty if either
		/// is missing. Example: for &lt;a href="a.html"&gt; with begin href=" and end " the result
		/// is a.html.
		/// </summary>
		private string ExtractHrefUrl(string elementHtml, string kHrefBegin, string kHrefEnd)
		{
			int indexFirst = elementHtml.IndexOf(kHrefBegin);
			if (indexFirst < 0)
			{
				return String.Empty;
			}

			string extractedUrlHalf = elementHtml.Substring(
				indexFirst + kHrefBegin.Length);
			indexFirst = extractedUrlHalf.IndexOf(kHrefEnd);
			if (indexFirst < 0)
			{
				return String.Empty;
			}

			return extractedUrlHalf.Substring(0, indexFirst);
		}

		/// <summary>
		/// Tries double quotes first, then single quotes. An unquoted href, or one that is empty in
		/// both forms, gives empty.
		/// </summary>
		private string ExtractHrefUrl(string elementHtml)
		{
			string href = ExtractHrefUrl(elementHtml, @"href=""", @"""");
			if (!String.IsNullOrEmpty(href))
			{
				return href;
			}
			href = ExtractHrefUrl(elementHtml, @"href='", @"'");
			if (!String.IsNullOrEmpty(href))
			{
				return href;
			}
			return String.Empty;
		}

		/// <summary>
		/// Runs on a link click before the browser navigates. It only records what the link means;
		/// OnNavigating acts on it.
		/// </summary>
		private void LinkClick(object sender, EventArgs e)
		{
			HtmlElement element = sender as HtmlElement;
			if (element == null)
			{
				return;
			}
			string outerHtml = element.OuterHtml;
			if (String.IsNullOrEmpty(outerHtml))
			{
				return;
			}

			if (outerHtml.Contains(kJavascriptPopupLoginLayer))
			{
				mNavType = NavType.eLogin;
				// BeginInvoke makes the modal prompt run after this click handler has returned.
				BeginInvoke(new PromptForCredentialsDelegate(PromptForCredentials));
				return;
			}

			// The tag test ignores case, but the logout-page match on the href is case-sensitive.
			if (outerHtml.ToLower().StartsWith("<a"))
			{
				string urlExtracted = ExtractHrefUrl(outerHtml);
				if (urlExtracted.EndsWith(kLogoutPage))
				{
					mNavType = NavType.eLogout;
					return;
				}
			}
		}

		private void OnDocumentCompleted(object sender,
			WebBrowserDocumentCompletedEventArgs e)
		{
			// Removing and then adding the handler keeps exactly one LinkClick per link when
			// DocumentCompleted fires again for the same document.
			for (int i = 0; i < mMainBrowser.Document.Links.Count; ++i)
			{
				mMainBrowser.Document.Links[i].Click -= LinkClick;
				mMainBrowser.Document.Links[i].Click += LinkClick;
			}

			// Hostless pages such as about:blank never become mLastCompletedUrl.
			if (!String.IsNullOrEmpty(e.Url.Host))
			{
				if (!e.Url.ToString().Contains(kForgotPassword) &&
					!e.Url.ToString().Contains(@"popup"))
				{
					mLastCompletedUrl = e.Url;
				}
			}

			// The blank page has no host, so this is decided outside the test above.
			mbNotBlank = (e.Url.ToString() != kAboutBlank);
			base.Visible = (mbRequestedVisibility && mbNotBlank);

			if (PageUpdateEvent != null)
			{
				PageUpdateEvent();
			}
		}

		/// <summary>
		/// Every new-window request is cancelled here; OnNewWindow3 opens its URL in the system
		/// browser instead.
		/// </summary>
		private void OnNewWindow(object sender, CancelEventArgs e)
		{
			e.Cancel = true;
		}

		private void OnNewWindow3(object sender, ExtendedNavigatingEventArgs args)
		{
			OpenDefaultBrowser(args.Url);
		}

		private void OnBeforeNavigate2(object sender, ExtendedNavigatingEventArgs args)
		{
			if (args.Url.StartsWith(@"sims3://download/"))
			{
				Utility.SendDownloadRequest(args.Url);
				args.Cancel = true;
			}
		}

		public new bool Visible
		{
			get
			{
				return base.Visible;
			}
			set
			{
				mbRequestedVisibility = value;
				// Shows only if requested and the current page is not blank.
				base.Visible = (mbRequestedVisibility && mbNotBlank);

				if (mbRequestedVisibility)
				{
					string authTokenValue = BusinessLogic.Instance.Interprocess.SearchForValue(
						S3L_CookieKeys.S3L_CK_AuthToken);
					// A token is in the store but none has been pushed into the browser yet, so
					// the start page is reloaded, and that reload pushes the token through
					// IECookieLogin.
					if (String.IsNullOrEmpty(mPreviousAuthTokenVal) &&
						!String.IsNullOrEmpty(authTokenValue))
					{
						InitialUrl();
					}
				}
			}
		}

		/// <summary>
		/// Main-form controls stay disabled while the modal prompt is open. The finally block
		/// re-enables them even if the prompt throws, and errors are swallowed.
		/// </summary>
		private void PromptForCredentials()
		{
			AppManager.Instance.MainForm.DoDisableAllControls();

			try
			{
				string prevUserId = BusinessLogic.Instance.Interprocess.SearchForValue(
					S3L_CookieKeys.S3L_CK_DB_Sims3Web_UserId);
				bool bLogin = Sims3LauncherForm.PromptForCredentials(prevUserId);
				if (bLogin)
				{
					InitialUrl();
					// InitialUrl has already pushed the token, so content is reloaded without
					// pushing it again.
					RefreshContent(false);
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				AppManager.Instance.MainForm.DoEnableAllControls();
			}
		}

		public void HandleDoLoginEvent()
		{
			ParseCookies(true);
		}

		public void HandleDoLogoutEvent()
		{
			ParseCookies(false);
			BusinessLogic.Instance.Online.Logout();
		}

		/// <summary>
		/// Returns false only when startup failed or the interprocess cookie parse fails. A page
		/// with no authTok cookie still returns true and just refreshes mLoggedIn from the stored
		/// token. With bDoLogin false and an authTok cookie present, the browser's auth cookie is
		/// blanked.
		/// </summary>
		private bool ParseCookies(bool bDoLogin)
		{
			if (!AppManager.IsStartupSuccess)
			{
				return false;
			}

			string cookies = mMainBrowser.Document.Cookie;
			if (!String.IsNullOrEmpty(cookies) && cookies.Contains(@"authTok"))
			{
				if (!bDoLogin)
				{
					IECookieLogout();
				}
				else
				{
					if (!BusinessLogic.Instance.Interprocess.ParseCookies(mMainBrowser.Document))
					{
						return false;
					}
				}
			}
			mLoggedIn = !String.IsNullOrEmpty(
				BusinessLogic.Instance.Interprocess.AuthToken);
			if (!mLoggedIn)
			{
				mPreviousAuthTokenVal = "";
			}
			return true;
		}

		/// <summary>
		/// Pushes the stored token into the browser, reloads content, and then raises
		/// PageUpdateEvent.
		/// </summary>
		public void LoginFromGame()
		{
			RefreshContent(true);
			PageUpdateEvent();
		}

		public void LogoutFromGame()
		{
			IELogout();
		}

		public void Logout()
		{
			AppManager.Instance.MainForm.DoDisableAllControls();

			try
			{
				// The online logout runs only when a logout URL is configured. Errors are
				// swallowed, and controls are re-enabled in every case.
				if (IELogout())
				{
					BusinessLogic.Instance.Online.Logout();
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				AppManager.Instance.MainForm.DoEnableAllControls();
			}
		}

		/// <summary>
		/// Navigates to the logout page and blanks the auth cookie. It returns false and does
		/// nothing when no logout URL is available.
		/// </summary>
		public bool IELogout()
		{
			Uri logoutUrl = LogoutUrl;

			if (logoutUrl != null)
			{
				Navigate(logoutUrl);
				IECookieLogout();
				return true;
			}

			return false;
		}

		private void OnUnhideInTaskBar()
		{
			if (null != mUrlToRestore)
			{
				// Uri's == compares values, so a freshly built AboutBlank matches an equal stored
				// Uri. A saved blank page is replaced by the content URL.
				if (mUrlToRestore == AboutBlank)
				{
					mUrlToRestore = ContentUrl;
				}
				Navigate(mUrlToRestore);
				mUrlToRestore = null;
			}
		}

		private void OnHideInTaskBar()
		{
			// Parks the browser on about:blank while hidden and remembers the real page, unless
			// the page was already blank.
			if (Url != AboutBlank)
			{
				mUrlToRestore = Url;
				Navigate(AboutBlank);
			}
		}

		/// <summary>
		/// Returns null when no URL is configured or when the string is not a valid absolute URI,
		/// because the Uri constructor's exception is caught.
		/// </summary>
		public static Uri GetUri(S3L_URLReqType type)
		{
			try
			{
				string sz = BusinessLogic.Instance.Online.GetURL(type);

				if (String.IsNullOrEmpty(sz))
				{
					return null;
				}

				return new Uri(sz);
			}
			catch (Exception)
			{
				return null;
			}
		}

		private Uri AboutBlank
		{
			get { return new Uri(kAboutBlank); }
		}
		private Uri ContentUrl
		{
			get { return GetUri(S3L_URLReqType.S3L_URT_Content); }
		}
		private Uri FirstRunUrl
		{
			get { return GetUri(S3L_URLReqType.S3L_URT_FirstRun); }
		}
		private Uri LoginUrl
		{
			get { return GetUri(S3L_URLReqType.S3L_URT_Login); }
		}
		private Uri LogoutUrl
		{
			get { return GetUri(S3L_URLReqType.S3L_URT_Logout); }
		}
		public static Uri ContentPatchNotesUrl
		{
			get { return GetUri(S3L_URLReqType.S3L_URT_ContentPatchNotes); }
		}

		public static string RegistrationUrl
		{
			get
			{
				Uri contentUri = GetUri(S3L_URLReqType.S3L_URT_Content);
				if (contentUri == null)
				{
					return null;
				}

				string urlReg = "https://" + contentUri.Host + "/register.html";
				urlReg = urlReg.Replace(@"launcher.", @"www.");
				return urlReg;
			}
		}

		public void ShowUrl(string url)
		{
			Navigate(url);
		}

		public void ShowForgotPasswordPanel()
		{
			// If the flag is already in the URL, the page is reloaded as it is. Otherwise
			// forgotpassword=true is added with & when a query exists and with ? when it does not,
			// so /p?x=1 becomes /p?x=1&forgotpassword=true. Does nothing on about:blank.
			if (Url.PathAndQuery.Contains(kForgotPassword))
			{
				Navigate(Url);
			}
			else
			{
				if (Url == AboutBlank)
				{
					return;
				}

				string urlString = Url.ToString();
				if (urlString.Contains(@"?"))
				{
					urlString += @"&" + kForgotPassword;
				}
				else
				{
					urlString += @"?" + kForgotPassword;
				}
				Navigate(urlString);
			}
		}

		private Uri Url
		{
			get { return mMainBrowser.Url; }
		}

		private void Navigate(string url)
		{
			mMainBrowser.Navigate(url);
		}

		private void Navigate(Uri url)
		{
			mMainBrowser.Navigate(url);
		}

		public void SetLoginUrl()
		{
			Navigate(LoginUrl);
		}

		public void RefreshContentUrl()
		{
			// Navigates only when nothing meaningful is loaded: null, about:blank or an empty URL.
			if (Url == null || Url == AboutBlank ||
				string.Empty.Equals(Url.ToString()))
			{
				Navigate(ContentUrl);
			}
		}

		public void HandleDisplayHomePageEvent()
		{
			Navigate(ContentUrl);
		}

		/// <summary>
		/// Does nothing, not even clearing the first-run flag, when there is no content URL. On a
		/// first run it opens the first-run page if one is configured and the content page
		/// otherwise, and it clears the flag either way. The auth token is pushed into the browser
		/// after the navigation starts.
		/// </summary>
		public void InitialUrl()
		{
			Uri contentUrl = ContentUrl;
			if (contentUrl != null)
			{
				if (AppSettings.Instance.IsFirstRun)
				{
					Uri firstRunUri = FirstRunUrl;
					if (firstRunUri != null)
					{
						Navigate(firstRunUri);
					}
					else
					{
						Navigate(contentUrl);
					}
					AppSettings.Instance.IsFirstRun = false;
				}
				else
				{
					Navigate(contentUrl);
				}
				IECookieLogin();
			}
		}

		private void IECookieSet(string lbszCookieName, string lpszCookieData)
		{
			string szDomain = string.Empty;

			Uri content = ContentUrl;
			if (content != null)
			{
				string host = content.ToString().ToLower();
				int i = host.IndexOf(@"://");
				i = host.IndexOf(@"/", i + 3);

				host = host.Substring(0, i);
				host = host.Replace(@"launcherapi.", @"");
				host = host.Replace(@"launcher.", @"");
				szDomain = host;
			}

			BusinessLogic.Instance.Interprocess.IESetCookie(
				szDomain, lbszCookieName, lpszCookieData);
		}

		/// <summary>
		/// Logs the browser out by writing an empty auth-token cookie.
		/// </summary>
		private void IECookieLogout()
		{
			string key = BusinessLogic.Instance.Interprocess.GetKeyString(
				S3L_CookieKeys.S3L_CK_AuthToken);
			if (!String.IsNullOrEmpty(key))
			{
				IECookieSet(key, @"");
			}
		}

		/// <summary>
		/// Copies the stored auth token into the browser cookie and records it in
		/// mPreviousAuthTokenVal. It does nothing if either the key or the value is empty.
		/// </summary>
		private void IECookieLogin()
		{
			string key = BusinessLogic.Instance.Interprocess.GetKeyString(
				S3L_CookieKeys.S3L_CK_AuthToken);

			if (String.IsNullOrEmpty(key))
			{
				return;
			}

			string value = BusinessLogic.Instance.Interprocess.SearchForValue(
				S3L_CookieKeys.S3L_CK_AuthToken);
			if (String.IsNullOrEmpty(value))
			{
				return;
			}

			IECookieSet(key, value);
			mPreviousAuthTokenVal = value;
		}

		public void RefreshContent(bool bReverseLogin)
		{
			Uri content = ContentUrl;
			if (content != null)
			{
				if (bReverseLogin)
				{
					IECookieLogin();
				}
				Navigate(content);
			}
		}

		/// <summary>
		/// Reads the first value under HKCR\http\shell\open\command and returns the text inside its
		/// first pair of quotes. Example: "C:\b\b.exe" -- "%1" gives C:\b\b.exe. An unquoted
		/// command throws, and OpenDefaultBrowser catches that.
		/// </summary>
		private static string GetDefaultBrowser()
		{
			Microsoft.Win32.RegistryKey key;
			key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(@"http\shell\open\command");
			string[] names = key.GetValueNames();
			string value = key.GetValue(names[0]).ToString();
			key.Close();
			string[] quotes = value.Split('"');
			return quotes[1];
		}

		/// <summary>
		/// Opens url in the browser registered for http. Double quotes become %22 so the URL stays
		/// one quoted argument, and null gives an empty argument. The browser is never started with
		/// the runas verb, so a page's URL does not open elevated. All errors are swallowed.
		/// </summary>
		public static void OpenDefaultBrowser(string url)
		{
			try
			{
				OperatingSystem os = Environment.OSVersion;
				Version vs = os.Version;
				bool bRunAs = false;

				if (os.Platform == PlatformID.Win32NT)
				{
					switch (vs.Major)
					{
						case 6: // vista, win server 2008, win 7
							break;
						case 3: // NT 3.x
							bRunAs = false;
							break;
						case 4: // NT 4
							bRunAs = false;
							break;
						case 5: // win 2000, win xp, win server 2003
							bRunAs = false;
							break;
						default:
							break;
					}
				}

				Process p = new Process();
				p.EnableRaisingEvents = false;
				p.StartInfo.FileName = GetDefaultBrowser();
				p.StartInfo.Arguments = '"' + (url ?? String.Empty).Replace("\"", "%22") + '"';
				if (bRunAs)
				{
					p.StartInfo.Verb = "runas";
				}

				p.Start();
			}
			catch (Exception)
			{
			}
		}

		#region Delegates

		public delegate void PageUpdateDelegate();
		private delegate void PromptForCredentialsDelegate();

		#endregion

		#region Events

		/// <summary>
		/// Public field raised after every DocumentCompleted, where it is null-checked, and by
		/// LoginFromGame.
		/// </summary>
		public PageUpdateDelegate PageUpdateEvent = null;

		#region NavType

		/// <summary>
		/// Meaning of a pending link click, read by the next OnNavigating.
		/// </summary>
		private enum NavType
		{
			eNormal = 0,
			eLogin,
			eLogout,
			eJavaOpenBrowser,
			eHRefOpenBrowser
		};

		#endregion

		#endregion
	}
}
