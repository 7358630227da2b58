/*
 * Keeps one multicast delegate per object key, so a class can hold many events in a single
 * dictionary instead of one field per event. AddHandler and RemoveHandler combine and split chains
 * under lockObject. The indexer reads or overwrites a whole chain. Fire looks a chain up and
 * invokes it dynamically with the given arguments. Dispose clears the dictionary and drops it.
 */
using System;
using System.Collections.Generic;

using Agilent.MassSpectrometry.DataAnalysis.Quantitative;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public class EventHandlerSet : IDisposable
    {
        #region Constructor/destructor

        public EventHandlerSet()
        {
            m_events = new Dictionary<object, Delegate>();
        }

        ~EventHandlerSet()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only an explicit Dispose clears the map. The finalizer passes false and returns at once,
        /// because the dictionary is managed memory.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposing)
                return;

            lock (lockObject)
            {
                if (m_events != null)
                {
                    m_events.Clear();
                    m_events = null;
                }
            }
        }

        #endregion

        public virtual Delegate this[object key]
        {
            get { lock (lockObject) { return m_events.ContainsKey(key) ? m_events[key] : null; } }
            set { lock (lockObject) { m_events[key] = value; } }
        }

        public bool Empty
        {
            get { return m_events.Count == 0; }
        }

        public Delegate[] GetInvocationList(object key)
        {
            lock (lockObject)
            {
                Delegate d = ((m_events.ContainsKey(key) ? m_events[key] : null));
                return d != null ? d.GetInvocationList() : null;
            }
        }

        public void Clear()
        {
            m_events.Clear();
        }

        public virtual void AddHandler(object key, Delegate handler)
        {
            // Thread-safe.
            lock (lockObject)
            {
                if (!m_events.ContainsKey(key))
                    m_events.Add(key, null);
                // Delegate.Combine with a null first argument returns the handler itself, so the
                // null placeholder added just above becomes a one-handler chain.
                m_events[key] = Delegate.Combine(m_events[key], handler);
            }
        }

        public virtual void RemoveHandler(object key, Delegate handler)
        {
            // Thread-safe.
            lock (lockObject)
            {
                if (!m_events.ContainsKey(key))
                    return;
                Delegate d = Delegate.Remove(m_events[key], handler);
                // Delegate.Remove returns null once the last handler is gone. The key is then
                // dropped, so the indexer and GetInvocationList return null for it.
                if (d == null && m_events.ContainsKey(key))
                {
                    m_events.Remove(key);
                    return;
                }
                m_events[key] = d;
            }
        }

        public virtual void Fire(object key, params object[] args)
        {
            // The chain is read under the lock but invoked outside it. Delegates are immutable, so
            // handlers added or removed during the call do not change this invocation.
            // DynamicInvoke needs args to match the handler signature.
            Delegate d = this[key];
            if (d != null)
                d.DynamicInvoke(args);
        }

        #region Constants

        private const string CatBase = "AppCommand.Event.EventHandlerSet";
        private const string CatWarning = "[WARNING] AppCommand.Event.EventHandlerSet";

        #endregion

        #region Variables

        Dictionary<object, Delegate> m_events;
        object lockObject = new object();

        #endregion

    }
}
