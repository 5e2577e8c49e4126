using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace Sims3Launcher.Localization
{
    /// <summary>
    /// The launcher's current locale: the culture of its texts and the font its controls use.
    /// </summary>
    internal sealed class Locale
    {
        #region Fields

        private static readonly Locale sInstance = new Locale();

        /// <summary>
        /// Languages whose scripts need a font of their own, by two-letter language name.
        /// </summary>
        private static readonly Dictionary<string, string> kLanguageFonts = new Dictionary<string, string>
        {
            { "ja", "MS UI Gothic" },
            { "ko", "Gulim" },
            { "zh", "SimSun" },
            { "th", "Tahoma" },
        };

        private CultureInfo mCulture = CultureInfo.CurrentUICulture;

        #endregion

        #region Properties

        public static Locale Instance
        {
            get { return sInstance; }
        }

        /// <summary>
        /// A culture name such as "en-US". Setting it applies the culture to the texts and the UI
        /// thread; a name that is no culture throws ArgumentException and changes nothing.
        /// </summary>
        public string LocaleName
        {
            get { return mCulture.Name; }
            set
            {
                CultureInfo culture = new CultureInfo(value);
                mCulture = culture;
                Strings.Culture = culture;
                Thread.CurrentThread.CurrentUICulture = culture;
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gives the control the font its locale's script needs, keeping its size and style.
        /// </summary>
        public void SetAmbientFont(Control control)
        {
            string family;
            if (control != null && kLanguageFonts.TryGetValue(mCulture.TwoLetterISOLanguageName, out family))
            {
                control.Font = new Font(family, control.Font.Size, control.Font.Style);
            }
        }

        #endregion
    }
}
