/*
 * Translates language codes between an underscore form such as "ENG_US" and an ISO-style form such
 * as "en-US", using two static dictionaries that the static constructor fills once. ToISOCode and
 * ToHALCode each look a code up in one direction and throw ArgumentException for any code not in
 * the table. ISOCodes and HALCodes return new arrays of the keys. The two tables list the same 23
 * pairs in mirror image and are kept in step by hand, so a pair added to one must be added to the
 * other. ToHALCode also maps "zh-CN" and "zh-Hans" to "zh-CHS" before its lookup.
 */
using System;
using System.Collections.Generic;

namespace SharedDotNet
{
    /// <summary>
    /// Provides a mapping between HAL and ISO language codes
    /// </summary>
    public sealed class LanguageCodes
    {
        #region static members
        #region static dictionaries
        /// <summary>
        /// Uses the default comparer, which is ordinal and case-sensitive, so "eng_us" is not
        /// found.
        /// </summary>
        static Dictionary<string, string> mHALtoISO;
        /// <summary>
        /// Also case-sensitive: "EN-US" fails the lookup, even though the Chinese aliases in
        /// ToHALCode are matched ignoring case.
        /// </summary>
        static Dictionary<string, string> mISOtoHAL;
        #endregion

        #region static construction
        /// <summary>
        /// Dictionary.Add throws on a duplicate key, so repeating a code in either list would make
        /// the type initializer fail and every later use of the class throw.
        /// </summary>
        static LanguageCodes()
        {
            if (mHALtoISO == null)
            {
                mHALtoISO = new Dictionary<string, string>();

                mHALtoISO.Add("ENG_US", "en-US");
                mHALtoISO.Add("FRE_FR", "fr-FR");
                mHALtoISO.Add("GER_DE", "de-DE");
                mHALtoISO.Add("SPA_ES", "es-ES");
                mHALtoISO.Add("JPN_JP", "ja-JP");
                mHALtoISO.Add("ITA_IT", "it-IT");
                mHALtoISO.Add("KOR_KR", "ko-KR");
                mHALtoISO.Add("CHT_CN", "zh-TW");
                mHALtoISO.Add("CHS_CN", "zh-CHS"); // no official iso code currently..
                mHALtoISO.Add("CZE_CZ", "cs-CZ");
                mHALtoISO.Add("DAN_DK", "da-DK");
                mHALtoISO.Add("DUT_NL", "nl-NL");
                mHALtoISO.Add("FIN_FI", "fi-FI");
                mHALtoISO.Add("GRE_GR", "el-GR");
                mHALtoISO.Add("HUN_HU", "hu-HU");
                mHALtoISO.Add("NOR_NO", "no");
                mHALtoISO.Add("POL_PL", "pl-PL");
                mHALtoISO.Add("POR_PT", "pt-PT");
                mHALtoISO.Add("RUS_RU", "ru-RU");
                mHALtoISO.Add("SWE_SE", "sv-SE");
                mHALtoISO.Add("THA_TH", "th-TH");
                mHALtoISO.Add("SPA_MX", "es-MX");
                mHALtoISO.Add("POR_BR", "pt-BR");

            }
            if (mISOtoHAL == null)
            {
                mISOtoHAL = new Dictionary<string,string>();
                mISOtoHAL.Add("en-US", "ENG_US");
                mISOtoHAL.Add("fr-FR", "FRE_FR");
                mISOtoHAL.Add("de-DE", "GER_DE");
                mISOtoHAL.Add("es-ES", "SPA_ES");
                mISOtoHAL.Add("ja-JP", "JPN_JP");
                mISOtoHAL.Add("it-IT", "ITA_IT");
                mISOtoHAL.Add("ko-KR", "KOR_KR");
                mISOtoHAL.Add("zh-TW", "CHT_CN");
				// no official iso code currently..
                mISOtoHAL.Add("zh-CHS", "CHS_CN");
                mISOtoHAL.Add("cs-CZ", "CZE_CZ");
                mISOtoHAL.Add("da-DK", "DAN_DK");
                mISOtoHAL.Add("nl-NL", "DUT_NL");
                mISOtoHAL.Add("fi-FI", "FIN_FI");
                mISOtoHAL.Add("el-GR", "GRE_GR");
                mISOtoHAL.Add("hu-HU", "HUN_HU");
                mISOtoHAL.Add("no", "NOR_NO");
                mISOtoHAL.Add("pl-PL", "POL_PL");
                mISOtoHAL.Add("pt-PT", "POR_PT");
                mISOtoHAL.Add("ru-RU", "RUS_RU");
                mISOtoHAL.Add("sv-SE", "SWE_SE");
                mISOtoHAL.Add("th-TH", "THA_TH");
                mISOtoHAL.Add("es-MX", "SPA_MX");
                mISOtoHAL.Add("pt-BR", "POR_BR");

            }
        }
        #endregion---static construction

        #region public static properties
        /// <summary>
        /// Copies the keys into a new array on each call, so callers cannot change the table
        /// through the result. The order follows Dictionary enumeration and is not sorted.
        /// </summary>
        public static string[] ISOCodes
        {
            get
            {
                List<string> keys = new List<string>(mISOtoHAL.Keys);
                return keys.ToArray();
            }
        }
        public static string[] HALCodes
        {
            get
            {
                List<string> keys = new List<string>(mHALtoISO.Keys);
                return keys.ToArray();
            }
        }
        #endregion

        #region public static methods
        /// <summary>
        /// Passing null makes Dictionary.TryGetValue throw ArgumentNullException rather than the
        /// ArgumentException below.
        /// </summary>
        public static string ToISOCode(string HALCode)
        {
            string val;
            if (mHALtoISO.TryGetValue(HALCode, out val))
            {
                return val;
            }

            throw new ArgumentException(string.Format("Unknown HAL language code: \"{0}\"", HALCode));
        }
        public static string ToHALCode(string ISOCode)
        {
            string val;
            // Used only for the alias check below. The dictionary lookup itself stays
            // case-sensitive.
            StringComparer caseInsensitive = StringComparer.OrdinalIgnoreCase;
            
            // handle a special case:
            // HAL still uses "zh-CN" to specify ChineseSimplified
            // "zh-CHS" is the official IETF name
            // More info: http://en.wikipedia.org/wiki/IETF_language_tag
            if (caseInsensitive.Compare("zh-CN", ISOCode) == 0 ||
                caseInsensitive.Compare("zh-Hans", ISOCode) == 0 )
            {
                // Example: "ZH-cn" becomes "zh-CHS", which the lookup maps to "CHS_CN". A null
                // input matches neither alias and makes TryGetValue throw ArgumentNullException.
                ISOCode = "zh-CHS";
            }

            if (mISOtoHAL.TryGetValue(ISOCode, out val))
            {
                return val;
            }

            throw new ArgumentException(string.Format("Unknown ISO language code: \"{0}\"", ISOCode));
        }
        #endregion
        #endregion
    }
}
