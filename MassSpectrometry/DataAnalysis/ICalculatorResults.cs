/*
 * Calculator results exposed as a DataSet, with item attribute definitions and a typed Clone.
 */
using System.Data;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface ICalculatorResults : IResult, IConvertibleValueContainer, IAdjustDelayTime
    {
        DataSet DataSet { get; }
        ICalculatorResults Clone();

        IResultAttributeDefinitions ItemAttributeDefinitions { get; }
    }
}
