/*
 * Reports whether a graduation type counts as graduated: only Graduate and Valedictorian do.
 */
namespace Sims3.SimIFace.CAS
{
    [global::System.Runtime.InteropServices.ComVisible(false)]
	public class GraduationTypeUtils
	{
		public static bool IsTypeGraduated(GraduationType type)
		{
			return (type == GraduationType.Graduate || type == GraduationType.Valedictorian);
		}
	}
}
