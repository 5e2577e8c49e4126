// Stand-in for the copy-protection licence service that DrmController asks. The real service is
// not here. This one reports the installation's protection as the setting [LicenceService]
// Protection of the engine stand-in's ini says (None, Disc or Online), is never busy, and always
// refuses to convert or de-authorise an installation.
namespace LicenceService
{
    public enum Protection
    {
        None,
        Disc,
        Online
    }

    public static class LicenceServiceClient
    {
        public static Protection GetProtection()
        {
            string value = Sims3Launcher.Config.GetEntry("LicenceService", "Protection", "None", false);
            switch (value.ToLowerInvariant())
            {
                case "disc":
                    return Protection.Disc;
                case "online":
                    return Protection.Online;
                default:
                    return Protection.None;
            }
        }

        public static bool IsBusy
        {
            get { return false; }
        }

        public static bool RequestOnlineAuthorisation()
        {
            return false;
        }

        public static bool RequestDeAuthorisation()
        {
            return false;
        }
    }
}
