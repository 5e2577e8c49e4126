/*
 * Pelt regions stored as a 4-bit number in bits 25 to 28, not as independent flags: Head is 1,
 * Chest 2, and so on up to FullBody at 10, each shifted left by 25.
 */
namespace Sims3.SimIFace.CAS
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum eCASPeltLayerRegionFlags : uint
    {
        PeltRegionNone = 0x0,
        PeltRegionHead = 0x2000000,
        PeltRegionChest = 0x4000000,
        PeltRegionBelly = 0x6000000,
        PeltRegionBack = 0x8000000,
        PeltRegionTail = 0xa000000,
        PeltRegionLeftFrontLeg = 0xc000000,
        PeltRegionRightFrontLeg = 0xe000000,
        PeltRegionLeftBackLeg = 0x10000000,
        PeltRegionRightBackLeg = 0x12000000,
        PeltRegionFullBody = 0x14000000,
        /// <summary>
        /// Mask with PeltRegionMask and compare for equality; for example Belly 0x6000000 contains
        /// both the Head and Chest bits, so a bit test alone cannot tell them apart.
        /// </summary>
        PeltRegionMask = 0x1e000000
    }
}
