/*
 * Extends XY limits with integer StepMin and StepMax bounds; IStepYStore exposes its limits as
 * this type.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IStepYLimits : IFXLimits, IXYLimits, IConsistency, ICloneable
    {
        int StepMin
        {
            get;
            set;
        }
        int StepMax
        {
            get;
            set;
        }
    }
}
