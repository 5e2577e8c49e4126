/*
 * Voice variations A, B and C, numbered 0, 1 and 2 in declaration order.
 */
namespace Sims3.SimIFace.CAS
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum VoiceVariationType : uint
    {
        A,
        B,
        C
    }
}
