using System.ComponentModel;
using System.Windows.Forms;

namespace Sims3Launcher.UI
{
    /// <summary>
    /// Web browser that raises BeforeNavigate2 before each navigation and NewWindow3 before each
    /// new window, with the target URL. A handler that sets Cancel stops the navigation or window.
    /// </summary>
    public class TSLBrowserControl : WebBrowser
    {
        public event BeforeNavigate2EventHandler BeforeNavigate2;
        public event NewWindow3EventHandler NewWindow3;

        protected override void OnNavigating(WebBrowserNavigatingEventArgs e)
        {
            if (BeforeNavigate2 != null && e.Url != null)
            {
                ExtendedNavigatingEventArgs args = new ExtendedNavigatingEventArgs(e.Url.ToString(), e.TargetFrameName);
                BeforeNavigate2(this, args);
                e.Cancel = e.Cancel || args.Cancel;
            }
            base.OnNavigating(e);
        }

        protected override void OnNewWindow(CancelEventArgs e)
        {
            if (NewWindow3 != null)
            {
                // The new window's URL is the link that was clicked, which holds the focus.
                HtmlElement link = (Document != null) ? Document.ActiveElement : null;
                string url = (link != null) ? link.GetAttribute("href") : StatusText;
                ExtendedNavigatingEventArgs args = new ExtendedNavigatingEventArgs(0, (Url != null) ? Url.ToString() : null, url);
                NewWindow3(this, args);
                e.Cancel = e.Cancel || args.Cancel;
            }
            base.OnNewWindow(e);
        }
    }
}
