/*
 * Holds a point count and capacity plus the minimum and maximum X and Y of a data set, all of them
 * settable.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IXYLimits : IConsistency, ICloneable
    {
        int Count { get; set; }
        int Capacity { get; set; }
        double XMin { get; set; }
        double XMax { get; set; }
        double YMin { get; set; }
        double YMax { get; set; }

        new IXYLimits Clone();
    }
}
