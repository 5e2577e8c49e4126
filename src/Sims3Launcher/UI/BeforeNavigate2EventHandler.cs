/*
 * Handler type that receives the sender and an ExtendedNavigatingEventArgs and returns nothing.
 */
namespace Sims3Launcher.UI
{
    public delegate void BeforeNavigate2EventHandler(object sender, ExtendedNavigatingEventArgs e);
}
