/*
 * Ascending integer offsets, one per body or clothing region, capped by MAX.
 */
using System.Runtime.InteropServices;

namespace Sims3.SimIFace.CAS
{
    [ComVisible(false)]
    public enum CASVertexIDOffsets
    {
        Face = 0,
        Beard = 3000,
        Top = 5000,
        Bottom = 15000,
        Hair = 20000,
        Shoes = 30000,
        WristWear = 31400,
        NeckWear = 31850,
        ArmWear = 32300,
        /// <summary>
        /// Equals short.MaxValue, the largest 16-bit signed value.
        /// </summary>
        MAX = 32767
    }
}
