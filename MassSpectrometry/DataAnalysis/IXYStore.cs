/*
 * Stores XY points that are read by index, with a per-point accumulation time and a search for the
 * highest Y within an X range. It also holds limits, units and display precision settings.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IXYStore : IConsistency, ICloneable, IConvertibleValueContainer
    {
        XSamplingType XSamplingType { get; set; }
        IXYLimits Limits { get; }

        double GetX(int index);
        double GetY(int index);
        double GetAccumulationTime(int index);
        void GetPoint(int index, out double x, out double y);
        /// <summary>
        /// Returns an index rather than a Y value; pass it to GetY or GetPoint to read the point.
        /// </summary>
        int IndexOfMaximumY(double xMin, double xMax);
        new IXYStore Clone();

        IDataUnits DataUnits { get; set; }
        IUnitsAndPrecision XUnitsAndPrecision { get; }
        IUnitsAndPrecision YUnitsAndPrecision { get; }
        DisplayPrecisionType PrecisionType { get; set; }
        long PrecisionDigits { get; set; }
    }
}
