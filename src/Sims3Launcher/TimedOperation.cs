/*
 * Brackets a piece of work with callbacks: constructing a TimedOperation invokes the StartEvent
 * delegate held by the given OperationTimingEvents, and disposing it invokes CompleteEvent, so a
 * using block runs both around its body. Either delegate may be left null and is then skipped.
 */
using System;

namespace Sims3Launcher
{
  public class OperationTimingEvents
    {
        public OperationTimingEvents()
        {
        }

        public delegate void Start();
        public delegate void Completed();

        public OperationTimingEvents.Start StartEvent;
        public OperationTimingEvents.Completed CompleteEvent;
        
    }

    public class TimedOperation : System.IDisposable
    {
        OperationTimingEvents mOperationParams;

        public TimedOperation(OperationTimingEvents opParams)
        {
            this.mOperationParams = opParams;
            if (mOperationParams.StartEvent != null)
            {
                mOperationParams.StartEvent();
            }
           
        }

        ~TimedOperation()
        {
        }

        #region IDisposable Members
        /// <summary>
        /// The finalizer is empty, so CompleteEvent runs only when Dispose is called, not when the
        /// object is collected.
        /// </summary>
        public void Dispose()
        {
            if (mOperationParams.CompleteEvent != null)
            {
                mOperationParams.CompleteEvent();
            }
        } 
        #endregion
    }
}
