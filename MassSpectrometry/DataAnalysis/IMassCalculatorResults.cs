using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Give the results list from a mass calculator, which has similar behavior of MS Peakfinder results list.
    /// </summary>
    public interface IMassCalculatorResults : ICoreList<ICalculatedMass>, IConsistency, IChangeNotify, ICalculatorResults, IResult,
        IConvertibleValueContainer, IAdjustDelayTime, ICloneable
    {
        ///<summary>
        ///create a deep copy of this object
        ///</summary>
        new IMassCalculatorResults Clone();
    }
}
