/*
 * Static front for user-visible logging: every overload builds one string and forwards it to a
 * shared BaseLog, which passes it to whatever listeners are registered on its event at that
 * moment, or drops it when none are.
 */
using System;
using Sims3Launcher;

namespace Sims3Launcher
{
	// user visible logging, i.e. shows up in debug/release console and user log log.
	static public class UserLog
	{
		// the base log that all static methods forward to
		static internal BaseLog mLog = new BaseLog();

		//---------------------------------------------------------------------
		//---------------------------------------------------------------------
		static public void LogMessage(String message)
		{
			mLog.LogMessage(message);
		}

		//---------------------------------------------------------------------
		//---------------------------------------------------------------------
		static public void LogMessage(String prefix, String message)
		{
			// Joins with a bare colon, e.g. ("Net", "timeout") gives "Net:timeout".
			LogMessage(prefix + ":" + message);
		}

		//---------------------------------------------------------------------
		//---------------------------------------------------------------------
		static public void LogMessage(String message, params Object[] args)
		{
			// String.Format throws FormatException when the placeholders don't match args, e.g.
			// "{1}" with one argument.
			LogMessage(String.Format(message, args));
		}

		//---------------------------------------------------------------------
		//---------------------------------------------------------------------
		static public void LogMessage(String prefix, String message, params Object[] args)
		{
			LogMessage(prefix + ":" + String.Format(message, args));
		}

		//---------------------------------------------------------------------
		//---------------------------------------------------------------------
		static public void LogMessage(String message, Exception ex)
		{
			// The exception goes on its own line as its full ToString text, with type, message and
			// stack trace included.
			LogMessage(message + ": \n" + ex.ToString());
		}

		//---------------------------------------------------------------------
		//---------------------------------------------------------------------
		static public void LogMessage(String prefix, String message, Exception ex)
		{
			LogMessage(prefix + ":" + message + ": \n" + ex.ToString());
		}
	}
}
