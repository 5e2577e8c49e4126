/*
 * Makeup regions as 64-bit values spaced by ten from Blush at 50; None is explicitly 0 even though
 * it is declared last.
 */
namespace Sims3.SimIFace.CAS
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum MakeupPickRegions : ulong
    {
        Blush = 50uL,
        Eyeliner = 60uL,
        Eyeshadow = 70uL,
        Lipstick = 80uL,
        None = 0uL
    }
}
