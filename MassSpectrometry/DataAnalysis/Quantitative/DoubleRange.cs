namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Represents a range of double values with start and stop values.
    /// </summary>
    /// <remarks>
    /// The class is not serializable.
    /// </remarks>
    public class DoubleRange
    {
        // The values we track in this class.
        private double m_min;
        private double m_max;

        /// <summary>
        /// DoubleRange ctor.
        /// </summary>
        /// <param name="min">min retention</param>
        /// <param name="max">max retention</param>
        public DoubleRange(double min, double max)
        {
            // No check that min <= max; a reversed pair is stored as given and gives a negative
            // Width.
            m_min = min;
            m_max = max;
        }

        /// <summary>
        /// Initialize a DoubleRange from an IRange interface.
        /// </summary>
        /// <param name="range">IRange</param>
        public DoubleRange(IRange range)
        {
            // Start and End are read once here, so later changes to the IRange do not reach this
            // object.
            m_min = range.Start;
            m_max = range.End;
        }

        /// <summary>
        /// Return the minimum time for the range.
        /// </summary>
        public double Min
        {
            get { return m_min; }
        }

        /// <summary>
        /// Return the maximum time for the range.
        /// </summary>
        public double Max
        {
            get { return m_max; }
        }

        /// <summary>
        /// Returns the center of the time range.
        /// </summary>
        public double Center
        {
            // Midpoint of the bounds, e.g. min 2.0 and max 5.0 give 3.5.
            get { return 0.5 * (m_min + m_max); }
        }

        /// <summary>
        /// Returns the duration of the time range.
        /// </summary>
        public double Width
        {
            // Bounds as given, e.g. 2.0 to 5.0 gives 3.0; a point range gives 0.
            get { return m_max - m_min; }
        }

        /// <summary>
        /// Return "true" if the value is in the range.
        /// </summary>
        /// <param name="value">value to test</param>
        /// <returns>"true" if the value is in the range, "false" if it isn't.</returns>
        public bool Contains(double value)
        {
            // Both ends are inclusive, so a point range (min == max) contains exactly that value.
            return (value >= m_min) && (value <= m_max);
        }

        /// <summary>
        /// Returns "true" if the specified range overlaps this range.
        /// </summary>
        /// <param name="range">DoubleRange</param>
        /// <returns>"true" if the ranges overlap, "false" if they don't.</returns>
        public bool Overlaps(DoubleRange range)
        {
            bool retVal = false;
            // Splitting on which range starts first means only one comparison decides the result.
            // Touching ends count as overlap: [1,2] and [2,3] overlap.
            if (range.m_min < m_min)
                retVal = range.m_max >= m_min;
            else
                retVal = range.m_min <= m_max;
            return retVal;
        }

        /// <summary>
        /// Returns "true" if the specified range overlaps this range.
        /// </summary>
        /// <param name="min">minimum double</param>
        /// <param name="max">maximum double</param>
        /// <returns>"true" if the ranges overlap, "false" if they don't.</returns>
        public bool Overlaps(double min, double max)
        {
            bool retVal = false;
            // Same inclusive test as the DoubleRange overload, e.g. (0, 2) against [2, 5] is true.
            if (min < m_min)
                retVal = max >= m_min;
            else
                retVal = min <= m_max;
            return retVal;
        }

        /// <summary>
        /// Returns DoubleRange of the overlap between the specified range and this range.  Null is returned if there is no overlap.
        /// </summary>
        /// <param name="start">min start</param>
        /// <param name="end">max end</param>
        /// <returns>DoubleRange overlaps.</returns>
        public DoubleRange GetOverlap(double start, double end)
        {
            DoubleRange retVal = null;
            // Null means no overlap. The result is clipped to this range's bounds: start 1, end 10
            // against [2, 5] gives [2, 5].
            if (start < m_min)
            {
                // end equal to m_min still counts, which gives a zero-width range at m_min.
                if (end >= m_min)
                {
                    if (end > m_max)
                        end = m_max;
                    retVal = new DoubleRange(m_min, end);
                }
            }
            else if (start <= m_max)
            {
                if (end > m_max)
                    end = m_max;
                retVal = new DoubleRange(start, end);
            }
            return retVal;
        }

    }
}
