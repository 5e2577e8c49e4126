using System;
using System.Runtime.InteropServices;

namespace Sims3Launcher
{
    /// <summary>
    /// Static wrappers over the TSLHost.dll config readers. Arguments cross as UTF-16 string
    /// pointers, and the marshaller copies the BSTR reply into a managed string and frees it.
    /// </summary>
    internal sealed class Config
    {
        #region wrapper functions

        #region GetEntry
        /// <summary>
        /// Read a value from the config file.
        /// 
        /// Order of precedence for value retrieval:
        /// 1.) [command line switch]
        /// 2.) [packager default settings]
        /// 3.) config file setting
        /// 4.) [hard-coded application default]
        /// </summary>
        /// <param name="grpName">Group name.</param>
        /// <param name="keyName">Key name.</param>
        /// <param name="defValue">Default value.</param>
        public static string GetEntry(string grpName, string keyName, string defValue)
        {
            return GetEntry(grpName, keyName, defValue, true);
        }

        /// <summary>
        /// Read a value from the config file.
        ///
        /// Order of precedence for value retrieval:
        /// 1.) [command line switch]
        /// 2.) [packager default settings]
        /// 3.) config file setting
        /// 4.) [hard-coded application default]
        /// </summary>
        /// <param name="grpName">Group name.</param>
        /// <param name="keyName">Key name.</param>
        /// <param name="defValue">Default value.</param>
        /// <param name="bCheckDefSettings">Whether packager default settings should be checked.</param>
        public static string GetEntry(string grpName, string keyName, string defValue, bool bCheckDefSettings)
        {
            // default to file value
            string sValue = defValue;

            // override with packager defaults if told to (by the param "bCheckDefSettings")
            if (bCheckDefSettings)
            {
                // The packaged default only replaces defValue as the fallback handed to the native
                // reader below. Whatever that reader returns is the result.
                sValue = DefaultSettings.GetSetting(keyName, defValue);
            }

            // read the config value.
            return (AppManager_GetConfigEntry(grpName, keyName, sValue));
        }


        /// <summary>
        /// Read a value from the config file.
        /// </summary>
        /// <param name="iniFile">The file to read from.</param>
        /// <param name="grpName">Group name.</param>
        /// <param name="keyName">Key name.</param>
        /// <param name="defValue">Default value.</param>
        public static string GetEntry(string iniFile, string grpName, string keyName, string defValue)
        {
            // This overload never consults packaged defaults and reads only the named ini file.
            return (AppManager_GetConfigEntryFromIni(iniFile, grpName, keyName, defValue));
        } 

        /// <summary>
        /// Read a value from the config file as boolean.
        /// </summary>
        /// <param name="grpName">Group name.</param>
        /// <param name="keyName">Key name.</param>
        /// <param name="bDefVal">Default value.</param>
        /// <param name="bCheckDefSettings">Whether packager default settings should be checked.</param>
        public static bool GetEntryAsBool(string grpName, string keyName, bool bDefVal, bool bCheckDefSettings)
        {
            // bool.ToString gives "True" or "False", which the checks below read back, so a
            // fallback reply yields bDefVal.
            string sVal = GetEntry(grpName, keyName, bDefVal.ToString(), bCheckDefSettings);

            // Accepts "true" or "false" in any case, or exactly "1" or "0". Anything else, such as
            // "yes", falls back to bDefVal.
            if (string.Compare(sVal, Boolean.TrueString, true) == 0 || string.Compare(sVal, "1") == 0)
            {
                return (true);
            }
            else if (string.Compare(sVal, Boolean.FalseString, true) == 0 || string.Compare(sVal, "0") == 0)
            {
                return (false);
            }
            return (bDefVal);
        }



        /// <summary>
        /// Read a value from the config file as integer.
        /// </summary>
        /// <param name="grpName">Group name.</param>
        /// <param name="keyName">Key name.</param>
        /// <param name="nDefVal">Default value.</param>
        /// <param name="bCheckDefSettings">Whether packager default settings should be checked.</param>
        public static int GetEntryAsInt(string grpName, string keyName, int nDefVal, bool bCheckDefSettings)
        {
            string sVal = GetEntry(grpName, keyName, nDefVal.ToString(), bCheckDefSettings);
            try
            {
                int nRetVal;
                // TryParse reports failure instead of throwing, so "12abc" or a null reply returns
                // nDefVal.
                if (Int32.TryParse(sVal, out nRetVal))
                {
                    return (nRetVal);
                }
            }
            catch (Exception)
            {
            }
            return (nDefVal);
        } 
        #endregion
        #endregion
        #region dll imports

        /// <summary>
        /// Read a configuration entry from the default config file.
        ///
        /// Precedence:
        /// 1.) Command line override.
        /// 2.) config file setting
        /// 3.) hard-coded
        /// </summary>
        /// <param name="groupName">Ini group.</param>
        /// <param name="keyName">Ini key.</param>
        /// <param name="defValue">Default value.</param>
        [DllImport("TSLHost.dll")]
        [return: MarshalAs(UnmanagedType.BStr)]
        private static extern string AppManager_GetConfigEntry([In, MarshalAs(UnmanagedType.LPWStr)] string groupName,
			                                                        [In, MarshalAs(UnmanagedType.LPWStr)] string keyName,
			                                                        [In, MarshalAs(UnmanagedType.LPWStr)] string defValue);

        /// <summary>
        /// Read a configuration entry from the given ini file.
        /// </summary>
        /// <param name="iniFile">Ini file.</param>
        /// <param name="groupName">Ini group.</param>
        /// <param name="keyName">Ini key.</param>
        /// <param name="defValue">Default value.</param>
        [DllImport("TSLHost.dll")]
        [return: MarshalAs(UnmanagedType.BStr)]
        private static extern string AppManager_GetConfigEntryFromIni([In, MarshalAs(UnmanagedType.LPWStr)] string iniFile,
			[In, MarshalAs(UnmanagedType.LPWStr)] string groupName,
			[In, MarshalAs(UnmanagedType.LPWStr)] string keyName,
			[In, MarshalAs(UnmanagedType.LPWStr)] string defValue);

        
        #endregion
    }

}
