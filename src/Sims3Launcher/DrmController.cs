using LicenceService;

namespace Sims3Launcher
{
    /// <summary>
    /// The installation's copy protection, as the licence service reports it, and the requests
    /// that change it. No request is made while the game runs.
    /// </summary>
    internal sealed class DrmController
    {
        #region Types

        public enum AuthType
        {
            kNone,
            kDiscBased,
            kOnlineBased
        }

        public enum Error
        {
            kSuccess,
            kGameAlreadyRunning,
            kGameLaunchFailed,
            kPermissionError
        }

        #endregion

        #region Fields

        private static readonly DrmController sInstance = new DrmController();

        private AuthType mAuthType = AuthType.kNone;
        private bool mbBusy = false;

        #endregion

        #region Properties

        public static DrmController Instance
        {
            get { return sInstance; }
        }

        public AuthType AuthenticationType
        {
            get { return mAuthType; }
        }

        public bool IsBusy
        {
            get { return mbBusy; }
        }

        public bool IsDrmPresent
        {
            get { return mAuthType != AuthType.kNone; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Reads the protection and the busy state from the licence service.
        /// </summary>
        public void UpdateStatus()
        {
            switch (LicenceServiceClient.GetProtection())
            {
                case Protection.Disc:
                    mAuthType = AuthType.kDiscBased;
                    break;
                case Protection.Online:
                    mAuthType = AuthType.kOnlineBased;
                    break;
                default:
                    mAuthType = AuthType.kNone;
                    break;
            }
            mbBusy = LicenceServiceClient.IsBusy;
        }

        public Error ConvertToOnlineAuth()
        {
            if (BusinessLogic.Instance.GameController.IsGameRunning)
            {
                return Error.kGameAlreadyRunning;
            }
            return LicenceServiceClient.RequestOnlineAuthorisation() ? Error.kSuccess : Error.kPermissionError;
        }

        public Error DeAuthenticate()
        {
            if (BusinessLogic.Instance.GameController.IsGameRunning)
            {
                return Error.kGameAlreadyRunning;
            }
            return LicenceServiceClient.RequestDeAuthorisation() ? Error.kSuccess : Error.kPermissionError;
        }

        #endregion
    }
}
