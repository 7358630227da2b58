using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Raises events.
    /// </summary>
    public static class EventHelper
    {
        /// <summary>
        /// Calls each handler of the event in turn on the caller's thread. A null event does nothing.
        /// </summary>
        public static void FireEventSynchronously(Delegate del, object[] args)
        {
            if (del == null)
                return;
            foreach (Delegate d in del.GetInvocationList())
                d.DynamicInvoke(args);
        }
    }
}
