/*
 * Loads key=value defaults once from an embedded .ini resource, when the static instance is
 * created. GetSetting serves them and returns the caller's default for a null, empty or unknown
 * key. Any exception while opening or reading is swallowed, so only the pairs read before the
 * failure are kept.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;

namespace Sims3Launcher
{
	class DefaultSettings
	{
		#region Members
		private Dictionary<string, string> mSettings = new Dictionary<string, string>();
		#endregion

		#region Constructors
		private DefaultSettings()
		{
			StreamReader sr = null;
			try
			{
				Assembly asm = Assembly.GetExecutingAssembly();
				sr = new StreamReader(asm.GetManifestResourceStream("Sims3Launcher.Resources.DefaultSettings.ini"));
				Regex validRegex = new Regex(@".+=.+", RegexOptions.Compiled);
				while (-1 != sr.Peek())
				{
					string line = sr.ReadLine();
					if (validRegex.IsMatch(line))
					{
						// Splitting into at most two parts keeps later '=' signs in the value, so
						// "a=b=c" stores key "a" with value "b=c". A repeated key keeps its last
						// value.
						string[] parts = line.Split(new char[] { '=' }, 2);
						string key = parts[0].Trim();
						string value = parts[1].Trim();
						mSettings[key] = value;
					}
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				if (null != sr)
				{
					sr.Close();
				}
			}
		}
		#endregion

		#region Private Statics
		private static DefaultSettings sInstance = new DefaultSettings();
		#endregion

		#region Public Methods
		public static string GetSetting(string key, string defaultVal)
		{
			try
			{
				if (!string.IsNullOrEmpty(key) && sInstance.mSettings.ContainsKey(key))
				{
					return sInstance.mSettings[key];
				}
			}
			catch (Exception)
			{
			}
			return defaultVal;
		}
		#endregion
	}
}
