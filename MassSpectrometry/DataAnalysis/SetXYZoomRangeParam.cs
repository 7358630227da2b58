namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class SetXYZoomRangeParam
    {
        private int m_dataItemId;
        private IRange m_XZoomRange;
        private IRange m_YZoomRange;

        /// <summary>
        /// Stores the three arguments as given, with no null or range checks; the getters below
        /// return these same references.
        /// </summary>
        public SetXYZoomRangeParam(int dataItemId, IRange xZoomRange, IRange yZoomRange)
        {
            m_dataItemId = dataItemId;
            m_XZoomRange = xZoomRange;
            m_YZoomRange = yZoomRange;
        }

        public int DataItemId
        {
            get { return m_dataItemId; }
        }

        public IRange XZoomRange
        {
            get { return m_XZoomRange; }
        }

        public IRange YZoomRange
        {
            get { return m_YZoomRange; }
        }
    }
}
