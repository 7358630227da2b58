namespace Agilent.MassSpectrometry.DataAnalysis
{
    using System;
    
    
    public class ValueChangeEventArgs : EventArgs
    {
        /// <summary>
        /// The key is stored as given, including null. It names the parameter whose value changed.
        /// </summary>
        public ValueChangeEventArgs(string usageKey)
            : base()
        {
            m_usageKey = usageKey;
        }
        /// <summary>
        /// The usage key of the IParameter of which the value has been changed.
        /// </summary>
        public string UsageKey
        {
            get
            {
                return m_usageKey;
            }
        }

        private string m_usageKey;
    }
}
