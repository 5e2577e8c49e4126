/*
 * Graduation outcomes as unsigned values 0 to 3, with None as the default 0.
 */
namespace Sims3.SimIFace.CAS
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum GraduationType : uint
    {
        None,
        Graduate,
        Valedictorian,
        NoSchool
    }

}
