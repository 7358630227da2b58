/*
 * An XY store that also maps a point index to a step and a step index back to a point index, where
 * ClosestType sets how the nearest point is chosen.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IStepYStore : IFXStore, IXYStore, IConsistency, ICloneable, IConvertibleValueContainer
    {
        IStepYLimits Limits
        {
            get;
        }
        int Step(int pointIndex);
        int PointIndexAtStep(int stepIndex, ClosestType closeType);
        IStepYStore Clone();
    }
}
