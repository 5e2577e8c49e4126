/*
 * Skin tone flags on a signed int base; All at 0x7 is Light, Medium and Dark combined.
 */
namespace Sims3.SimIFace.CAS
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum SkintoneIndexType : int
    {
        Light = 0x1,
        Medium = 0x2,
        Dark = 0x4,
        All = 0x7
    }
}
