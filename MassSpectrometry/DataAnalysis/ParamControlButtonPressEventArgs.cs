/*
 * Carries the pressed ParamControlButtons value to event handlers. It is fixed at construction and
 * exposed read-only through the lowercase button property.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    using System;

    public class ParamControlButtonPressEventArgs : EventArgs
    {
        public ParamControlButtonPressEventArgs(ParamControlButtons button)
            : base()
        {
            m_button = button;
        }
        public ParamControlButtons button
        {
            get
            {
                return m_button;
            }
        }

        private ParamControlButtons m_button;
    }
}
