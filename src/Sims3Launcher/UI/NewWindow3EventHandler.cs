/*
 * Uses the same argument type as BeforeNavigate2EventHandler, so one method with this signature
 * can handle both.
 */
namespace Sims3Launcher.UI
{
    public delegate void NewWindow3EventHandler(object sender, ExtendedNavigatingEventArgs e);
}
