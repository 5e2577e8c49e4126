/*
 * Robot body forms, Humanoid at 0 and Hovering at 1, with MaxType at 2 as their count.
 */
namespace Sims3.SimIFace.CAS
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum RobotForms : uint
    {
        Humanoid,
        Hovering,
        MaxType
    }
}
