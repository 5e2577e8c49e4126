/*
 * Keeps the launcher's per-user settings in one lazily created object backed by a registry key
 * under HKEY_CURRENT_USER. The first read of Instance builds it, and the constructor calls Load,
 * which copies each stored value into a field; when the key is absent, Load creates it and writes
 * the field defaults through Save. Every setter except DiscAuthDrive updates its field and then
 * calls Save, which rewrites all values. Load (when the key exists) and Save both pass the inverse
 * of CustomContentDisabled to BusinessLogic.Instance.Install. Registry and conversion errors are
 * caught and logged.
 */
using System;
using Microsoft.Win32;

namespace Sims3Launcher
{
    class AppSettings
    {
        private const string kKeyRoot = @"Software\PririTia\Sims 3\Launcher\Settings";
        private const string kKeySoftwareUpdateMode = "UpdateMode";
        private const string kKeyDateTimeOffline = "DateTimeOffline";
        private const string kKeyPageIndex = "PageIndex";
        private const string kKeyFirstRun = "FirstRun";
        private const string kKeyCCDisabled = "CCDisabled";
        private const string kKeyDiscAuthDrive = "DiscAuthDrive";

        static private AppSettings sInstance = null;

        /// <summary>
        /// These initializers are the defaults written on first run, and they are the values kept
        /// when Load stops before reaching a field.
        /// </summary>
        SoftwareUpdateMode mSoftwareUpdateMode = SoftwareUpdateMode.kPrompt;
        DateTime mDateTimeOffline = DateTime.Now;
        Int32 mPageIndex = 0;
        Int32 mFirstRun = 1;
        Int32 mCCDisabled = 0;
        String mDiscAuthDrive = String.Empty;

        public static AppSettings Instance
        {
            get
            {
                if (sInstance == null)
                {
                    sInstance = new AppSettings();
                }
                return sInstance;
            }
        }

        private AppSettings()
        {
            Load();
        }

        public void Load()
        {
            try
            {
                RegistryKey key = Registry.CurrentUser.OpenSubKey(kKeyRoot);
                if (key != null)
                {
                    // GetValue returns its second argument when a value is missing, so each field
                    // falls back to its initializer's default. A stored value that fails to
                    // convert throws, so the fields after it stay unread and the custom-content
                    // flag is not passed on.
                    mSoftwareUpdateMode = (SoftwareUpdateMode)Convert.ToInt32(key.GetValue(kKeySoftwareUpdateMode, (int)SoftwareUpdateMode.kPrompt));
                    // Save writes the DateTime as an invariant-culture string, so the value is parsed
                    // back here with the same culture whatever the user's regional format.
                    mDateTimeOffline = Convert.ToDateTime(key.GetValue(kKeyDateTimeOffline, DateTime.Now), System.Globalization.CultureInfo.InvariantCulture);
                    mPageIndex = Convert.ToInt32(key.GetValue(kKeyPageIndex, 0));
                    mFirstRun = Convert.ToInt32(key.GetValue(kKeyFirstRun, 1));
                    mCCDisabled = Convert.ToInt32(key.GetValue(kKeyCCDisabled, 0));
                    mDiscAuthDrive = Convert.ToString(key.GetValue(kKeyDiscAuthDrive, String.Empty));
                    key.Close();

                    BusinessLogic.Instance.Install.SetCustomContentFlag(!CustomContentDisabled);
                }
                else
                {
                    // Load opens the key read-only. Creating the key here is what lets the
                    // writable OpenSubKey in Save succeed.
                    key = Registry.CurrentUser.CreateSubKey(kKeyRoot, RegistryKeyPermissionCheck.ReadWriteSubTree);
                    key.Close();
                    Save();
                }
            }
            catch (Exception ex)
            {
                UserLog.LogMessage("Unable to read app settings from registry", ex);
            }
        }

        public void Save()
        {
            try
            {
                // OpenSubKey opens the key for writing. If the key is missing it returns null, the
                // next line throws, and the catch logs the error without writing anything.
                RegistryKey key = Registry.CurrentUser.OpenSubKey(kKeyRoot, true);
                key.SetValue(kKeySoftwareUpdateMode, (int)mSoftwareUpdateMode);
                key.SetValue(kKeyDateTimeOffline, mDateTimeOffline.ToString(System.Globalization.CultureInfo.InvariantCulture));
                key.SetValue(kKeyPageIndex, mPageIndex);
                key.SetValue(kKeyFirstRun, mFirstRun);
                key.SetValue(kKeyCCDisabled, mCCDisabled);
                // An empty drive is not written, so clearing DiscAuthDrive leaves any earlier
                // stored value in the registry, and the next Load brings it back.
                if (!String.IsNullOrEmpty(mDiscAuthDrive))
                {
                    key.SetValue(kKeyDiscAuthDrive, mDiscAuthDrive);
                }
                key.Close();

                BusinessLogic.Instance.Install.SetCustomContentFlag(!CustomContentDisabled);
            }
            catch (Exception ex)
            {
                UserLog.LogMessage("Unable to save app settings in registry", ex);
            }
        }

        #region Properties

        public SoftwareUpdateMode UpdateMode
        {
            get { return mSoftwareUpdateMode; }
            set 
            { 
                mSoftwareUpdateMode = value;
                Save();
            }
        }

        public DateTime DateTimeOffline
        {
            get { return mDateTimeOffline; }
            set 
            { 
                mDateTimeOffline = value;
                Save();
            }
        }

        public int PageIndex
        {
            get { return mPageIndex; }
            set 
            { 
                mPageIndex = value;
                Save();
            }
        }

        public bool IsFirstRun
        {
            // The value is stored as 0 or 1, and any nonzero stored value reads as true.
            get { return (mFirstRun == 0) ? false : true; }
            set { mFirstRun = value ? 1 : 0; Save(); }
        }

        public bool CustomContentDisabled
        {
            get { return (mCCDisabled == 0) ? false : true; }
            set { mCCDisabled = value ? 1 : 0; Save(); }
        }

        public string DiscAuthDrive
        {
            get { return mDiscAuthDrive; }
            // This setter does not call Save, so the new drive reaches the registry only when some
            // later Save runs.
            set { mDiscAuthDrive = value; }
        }
        #endregion
    }
}
