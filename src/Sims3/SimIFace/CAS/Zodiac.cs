/*
 * Twelve signs numbered 0 through 11 from Aries, with Unset at 12; because Unset is not 0, a
 * default or zeroed value reads as Aries.
 */
namespace Sims3.SimIFace.CAS
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum Zodiac : uint
    {
        Aries,
        Taurus,
        Gemini,
        Cancer,
        Leo,
        Virgo,
        Libra,
        Scorpio,
        Sagittarius,
        Capricorn,
        Aquarius,
        Pisces,
        Unset
    }
}
