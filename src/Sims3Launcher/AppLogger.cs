/*
 * Appends timestamped lines to a log file chosen through a write-only path property. Setting a
 * non-empty path also deletes any existing file there, and setting an empty or null path turns
 * logging off.
 */
using System;
using System.IO;

namespace Sims3Launcher
{
	//---------------------------------------------------------------------
	//---------------------------------------------------------------------
	////	Interface
	//---------------------------------------------------------------------
	//---------------------------------------------------------------------
	public class AppLogger
	{
		//---------------------------------------------------------------------
		//---------------------------------------------------------------------
		public void LogMessage(string message)
		{
			try
			{
				if (!string.IsNullOrEmpty(mLogFilePath))
				{
					// Each call reopens the file to append one "[time] message" line under a lock
					// on this instance; any error is caught and dropped, so the caller never sees
					// it.
					lock (this)
					{
						using (StreamWriter sw = File.AppendText(mLogFilePath))
						{
							sw.WriteLine(string.Format("[{0}] {1}", DateTime.Now.ToString(), message));
							sw.Close();
						}
					}
				}
				return;
			}
			catch (Exception ex)
			{
			}
		}

		//---------------------------------------------------------------------
		//---------------------------------------------------------------------
		public string LogFilePath
		{
			set
			{
				if (!string.IsNullOrEmpty(value))
				{
					mLogFilePath = value;

					if (File.Exists(mLogFilePath))
					{
						try
						{
							// If the delete fails, the path is still kept and new lines append to
							// the old file.
							File.Delete(mLogFilePath);
						}
						catch (Exception ex)
						{
						}
					}
				}
				else
				{
					mLogFilePath = string.Empty;
				}
			}
		}

		private string mLogFilePath = string.Empty;
	}
}
