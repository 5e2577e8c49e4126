using System;
using System.Runtime.CompilerServices;

namespace Sims3Launcher
{
	// notification mechanism for other classes ( e.g. the UI ) to get notified when something is logged.
	public class BaseLog
	{
		#region Event generation
		// delegate that the UI will hook up to
		public delegate void LogMessageDelegate(string message);
		// multicast delegate where message is sent off to.
		// Hook up something to the event that can handle the string message
		private LogMessageDelegate mListeners = null;
		/// <summary>
		/// Add and remove are synchronized so listeners can subscribe and unsubscribe from several
		/// threads without losing a delegate.
		/// </summary>
		public event LogMessageDelegate mLogMessageEvent
		{
			//Register a callback
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mListeners += value;
			}

			//Remove a registered callback
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mListeners -= value;
			}
		}
		#endregion

		// core method that calls into the event
		public void LogMessage(String message)
		{
			// With no listeners the message is dropped; a listener that throws stops the remaining
			// listeners and passes the exception to the caller.
			LogMessageDelegate listeners = mListeners;
			if (listeners != null)
			{
				listeners(message);
			}
		}
	}
}
