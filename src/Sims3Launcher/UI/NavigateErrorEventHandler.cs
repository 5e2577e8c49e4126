/*
 * Handler type that receives the sender and a NavigateErrorEventArgs and returns nothing.
 */
namespace Sims3Launcher.UI
{
    public delegate void NavigateErrorEventHandler(object sender, NavigateErrorEventArgs e);
}
