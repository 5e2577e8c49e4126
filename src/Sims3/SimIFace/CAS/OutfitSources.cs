/*
 * Outfit source flags that combine with bitwise OR; Mask 0xf is the union of all four sources.
 */
namespace Sims3.SimIFace.CAS
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum OutfitSources : uint
    {
        None = 0x0,
        Uniforms = 0x1,
        WorldSims = 0x2,
        HouseholdBinSims = 0x4,
        SimBinSims = 0x8,
        Mask = 0xf
    }
}
