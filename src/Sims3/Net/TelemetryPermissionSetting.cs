/*
 * -1 marks the undetermined state, and the other members count from 0 to 2.
 */
namespace Sims3.Net
{
    public enum TelemetryPermissionSetting : int
    {
        kTelemetryPermission_Undetermined = -1,
        kTelemetryPermission_Never = 0,
        kTelemetryPermission_Always,
        kTelemetryPermission_OptOut
    }
}
