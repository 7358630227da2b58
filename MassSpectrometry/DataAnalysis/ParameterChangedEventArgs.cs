/*
 * Event data naming the usage keys of changed parameters. Both constructors store an array, so
 * handlers read one shape whether one key or several changed.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    using System;

    public class ParameterChangedEventArgs : EventArgs
    {
        public string[] ChangedParameterUsageKeys
        {
            get
            {
                return m_changedParameterUsageKeys;
            }
        }
        public ParameterChangedEventArgs(string[] changedParameterUsageKeys)
            : base()
        {
            // The caller's array reference is kept as passed, so a null array stays null and later
            // edits to it show up here.
            m_changedParameterUsageKeys = changedParameterUsageKeys;
            
        }

        public ParameterChangedEventArgs(string changedParameterUsageKey)
        {
            m_changedParameterUsageKeys = new string[1];
            m_changedParameterUsageKeys[0] = changedParameterUsageKey;
        }

        private string[] m_changedParameterUsageKeys;
    }
}
