using System;
using System.Diagnostics;

// the debug code is based on the configuration
// the EA_DEBUG is based on the Launcher.Debug variable in the Visual Studio project configuration
// this allows us to get debug output based on the os path variable which should be different
// on different dev machines.
namespace Sims3Launcher
{
	/// <summary>
	/// Calls to these methods are removed at compile time unless the caller's build defines
	/// EA_DEBUG or EA_DEBUGRELEASE, and their arguments are then not evaluated either.
	/// </summary>
	static public class DebugLog
	{
		static internal BaseLog mLog = new BaseLog();
		/// <summary>
		/// Only this single-string overload forwards to the listeners; the other overloads have
		/// empty bodies.
		/// </summary>
		[Conditional("EA_DEBUGRELEASE"), Conditional("EA_DEBUG")]
		static public void LogMessage(String message)
		{
			mLog.LogMessage(message);
		}
		[Conditional("EA_DEBUG"), Conditional("EA_DEBUGRELEASE")]
		static public void LogMessage(String prefix, String message)
		{
		}

		[Conditional("EA_DEBUGRELEASE"), Conditional("EA_DEBUG")]
		static public void LogMessage(String message, params Object[] args)
		{
		}

		[Conditional("EA_DEBUGRELEASE"), Conditional("EA_DEBUG")]
		static public void LogMessage(String prefix, String message, params Object[] args)
		{
		}

		[Conditional("EA_DEBUGRELEASE"), Conditional("EA_DEBUG")]
		static public void LogMessage(String message, Exception ex)
		{
		}

		[Conditional("EA_DEBUGRELEASE"), Conditional("EA_DEBUG")]
		static public void LogMessage(String prefix, String message, Exception ex)
		{
		}
	}
}
