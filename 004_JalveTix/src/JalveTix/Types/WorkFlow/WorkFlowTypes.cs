/*
 * Declares a startable, disposable event source that raises a parameterless event.
 */
using System;
using System.Collections.Generic;


namespace JalveTix.Types.WorkFlow
{
    public delegate void WfEventHandler();

    public interface IWfEventSource : IDisposable
    {
        void Start();
        event WfEventHandler OnEvent;
    }
}
