namespace Sims3Launcher.UI
{
    /// <summary>
    /// Opens a panel's help page in the default browser.
    /// </summary>
    internal static class HelpProvider
    {
        public static void ShowHelp(S3L_PanelType panel)
        {
            MainPanelView.OpenDefaultBrowser(BusinessLogic.Instance.Online.GetHelpURL(panel));
        }
    }
}
