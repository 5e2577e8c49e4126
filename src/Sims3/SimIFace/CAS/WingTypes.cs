/*
 * Six fairy wing variants numbered 0 to 5, with MaxType at 6 as their count.
 */
namespace Sims3.SimIFace.CAS
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum WingTypes : uint
    {
        FairyWingA,
        FairyWingB,
        FairyWingC,
        FairyWingD,
        FairyWingE,
        FairyWingF,
        MaxType
    }
}
