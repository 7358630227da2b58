/*
 * Holds a mutable pair of doubles: the constructor sets both, and the XValue and YValue properties
 * read or overwrite them afterwards.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    // An X and a Y value
    internal class XYPoint
    {
        #region fields

        private double m_XValue;
        private double m_YValue;

        #endregion

        #region construction

        /// <summary>
        /// Stores both values unchecked, so NaN or infinity is kept as given.
        /// </summary>
        public XYPoint(double xValue, double yValue)
        {
            m_XValue = xValue;
            m_YValue = yValue;
        }

        #endregion

        #region properties

        public double XValue { get { return m_XValue; } set { m_XValue = value; } }
        public double YValue { get { return m_YValue; } set { m_YValue = value; } }

        #endregion
    }
}
