/*
 * Single-bit flags that combine with bitwise OR; Mask 0x3f is the union of all six, from 0x1
 * through 0x20.
 */
namespace Sims3.SimIFace.CAS
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum SimFixes : uint
    {
        None = 0x0,
        FlatColor = 0x1,
        ChannelCount = 0x2,
        FacialBlends = 0x4,
        HairColor = 0x8,
        GeneticHairPart = 0x10,
        NakedHair = 0x20,
        Mask = 0x3f
    }
}
