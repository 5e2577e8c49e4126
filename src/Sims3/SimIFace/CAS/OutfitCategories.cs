/*
 * Outfit categories as single-bit flags that can be combined with bitwise OR, plus named masks
 * built from those bits.
 */
namespace Sims3.SimIFace.CAS
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum OutfitCategories : uint
    {
        None = 0x0,
        Naked = 0x1,
        Everyday = 0x2,
        Formalwear = 0x4,
        Sleepwear = 0x8,
        Swimwear = 0x10,
        Athletic = 0x20,
        Singed = 0x40,
        MartialArts = 0x80,
        Career = 0x100,
        AuxCareer = 0x200,
        Makeover = 0x400,
        SkinnyDippingTowel = 0x800,
        Racing = 0x1000,
        Jumping = 0x2000,
        Bridle = 0x4000,
        Massage = 0x8000,
        ChildImagination = 0x10000,
        Special = 0x20000,
        Outerwear = 0x40000,
        Supernatural = 0x80000,
        /// <summary>
        /// Covers bits 0x1 through 0x80000, which are all twenty single categories; bits from
        /// 0x100000 upward stay free for OutfitCategoriesExtended.
        /// </summary>
        CategoryMask = 0xfffff,
        All = 0xffffffff,
        /// <summary>
        /// 318 is 0x13E: Everyday, Formalwear, Sleepwear, Swimwear, Athletic and Career.
        /// </summary>
        PrimaryCategories = 318u,
        /// <summary>
        /// 28674 is 0x7002: Everyday, Racing, Jumping and Bridle.
        /// </summary>
        PrimaryHorseCategories = 28674
    }
}
