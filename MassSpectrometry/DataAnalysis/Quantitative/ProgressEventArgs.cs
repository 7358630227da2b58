/*
 * Carries one progress report: an upper bound, a current position and a message. These are fixed
 * in the constructor and read through get-only properties. Nothing checks that current lies within
 * the bound.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public class ProgressEventArgs : EventArgs
    {
        private int m_upperBound;
        private int m_current;
        private string m_message;
        
        public ProgressEventArgs(int upperBound, int current, string message)
        {
            m_upperBound = upperBound;
            m_current = current;
            m_message = message;
        }

        public int UpperBound
        {
            get { return m_upperBound; }
        }
        
        public int Current
        {
            get { return m_current; }
        }

        public string Message
        {
            get { return m_message; }
        }
    }
}
