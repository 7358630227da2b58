/*
 * Holds plot display settings, a drawing mode and two axis labels, as plain read/write properties
 * with no checks.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CoreDataTypes
{
    public class QuantPlotPreferences
    {
        /// <summary>
        /// Until they are set, the labels are null and the drawing mode is its enum's zero value.
        /// </summary>
        private DrawingMode m_drawingMode;
        private string m_xAxisLabel;
        private string m_yAxisLabel;

        public DrawingMode DrawingMode
        {
            get { return m_drawingMode; }

            set { m_drawingMode = value; }
        }

        public string XAxisLabel
        {
            get { return m_xAxisLabel; }

            set { m_xAxisLabel = value; }
        }

        public string YAxisLabel
        {
            get { return m_yAxisLabel; }

            set { m_yAxisLabel = value; }
        }
    }
}
