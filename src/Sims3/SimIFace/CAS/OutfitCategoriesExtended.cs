/*
 * Extra outfit flags placed at 0x100000 and above, just past OutfitCategories.CategoryMask, so
 * both can share one 32-bit value without overlapping.
 */
namespace Sims3.SimIFace.CAS
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum OutfitCategoriesExtended : uint
    {
        ValidForMaternity = 0x100000,
        ValidForRandom = 0x200000,
        IsHat = 0x400000,
        IsRevealing = 0x800000,
        IsHiddenInCAS = 0x1000000
    }
}
