/*
 * Holds the point count and the minimum and maximum of X and Y for a pair of parallel arrays. It
 * finds them in a single pass when it is built and never updates them, so QuantXYData builds a new
 * instance whenever its arrays are replaced. Callers read the values through the IXYLimits
 * getters, which report the values fixed at construction.
 */
using System;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CoreDataTypes
{
    public class QuantXYLimits : IFXLimits
    {
        /// <summary>
        /// The number of points, taken from the X array length; it stays zero for the parameterless
        /// constructor or empty arrays.
        /// </summary>
        private int m_count;
        #region x limits

        /// <summary>
        /// Stay at their default 0.0 when there are no points, because the scan below runs only
        /// when the count is positive.
        /// </summary>
        private double m_xMin;
        private double m_xMax;

        #endregion // x limits

        #region y limits

        /// <summary>
        /// Kept as float like the Y data; the IXYLimits getters widen them to double.
        /// </summary>
        private float m_yMin;
        private float m_yMax;

        #endregion // y limits

        /// <summary>
        /// Leaves the count and all extremes at zero, for data that has no arrays yet.
        /// </summary>
        internal QuantXYLimits()
        {

        }

        internal QuantXYLimits(double[] x, float[] y)
        {
            // Both arrays must exist and have the same length, because the scan reads x[i] and
            // y[i] with one index.
            if (x == null || y == null || (x.Length != y.Length))
            {
                throw new ArgumentException();
            }

            m_count = x.Length;
            if (m_count > 0)
            {
                // Each extreme starts at the opposite end of its type's range, so the first point
                // replaces all four. With a single point, min and max are then equal.
                double xMin = Double.MaxValue;
                double xMax = Double.MinValue;
                float yMin = Single.MaxValue;
                float yMax = Single.MinValue;

                double xx;
                float yy;
                // One pass updates all four extremes. For x = {3, 1, 2} and y = {5, 9, 7} the
                // result is X from 1 to 3 and Y from 5 to 9.
                for (int i = 0; i < m_count; i++)
                {
                    xx = x[i];
                    if (xx < xMin)
                    {
                        xMin = xx;
                    }
                    if (xx > xMax)
                    {
                        xMax = xx;
                    }

                    yy = y[i];
                    if (yy < yMin)
                    {
                        yMin = yy;
                    }
                    if (yy > yMax)
                    {
                        yMax = yy;
                    }
                }

                // The fields are written only after the whole scan finishes.
                m_xMin = xMin;
                m_xMax = xMax;
                m_yMin = yMin;
                m_yMax = yMax;
            }
        }

        #region IFXLimits Members
        IFXLimits IFXLimits.Clone()
        {
            throw new NotImplementedException();
        }

        #region accumulated time limits

        double IFXLimits.MeasuredXMax
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        double IFXLimits.MeasuredXMin
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        #endregion // accumulated time limits

        double IFXLimits.XAtMaxY
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        #endregion // IFXLimits Members

        #region IXYLimits Members
        int IXYLimits.Capacity
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        IXYLimits IXYLimits.Clone()
        {
            throw new NotImplementedException();
        }

        int IXYLimits.Count
        {
            get
            {
                // Reports the count fixed at construction.
                return this.m_count;
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        double IXYLimits.XMax
        {
            get
            {
                return m_xMax;
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        double IXYLimits.XMin
        {
            get
            {
                return m_xMin;
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        double IXYLimits.YMax
        {
            get
            {
                // The float maximum is widened to double when it is returned.
                return m_yMax;
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        double IXYLimits.YMin
        {
            get
            {
                // The float minimum is widened to double when it is returned.
                return m_yMin;
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        #endregion // IXYLimits Members

        #region IConsistency Members

        bool IConsistency.CheckingSuspended
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        bool IConsistency.HasChanged
        {
            get { throw new NotImplementedException(); }
        }

        void IConsistency.MakeConsistent()
        {
            throw new NotImplementedException();
        }

        #endregion // IConsistency Members

        #region ICloneable Members
        object ICloneable.Clone()
        {
            throw new NotImplementedException();
        }
        #endregion // ICloneable Members
    }
}
