/*
 * Shared string constants: a group name and the lowercase .sims3pack file extension.
 */
namespace Sims3Launcher
{
    internal static class Constants
    {
        public const string kGroupName = "Sims3Launcher";
        public const string kSims3PacExt = ".sims3pack";
    }
}
