namespace Agilent.MassSpectrometry.DataAnalysis
{
    // Types that the algorithm and UI contracts name as parameters or results only.

    /// <summary>Light-weight XY data handed to the light-weight algorithms.</summary>
    public interface ILwXyData
    {
    }

    /// <summary>A chromatographic peak found by a light-weight integrator.</summary>
    public interface ILwChromPeak
    {
    }

    /// <summary>The peaks found by a light-weight integrator.</summary>
    public interface ILwChromPeakList
    {
    }

    /// <summary>Parameters of a peak finder.</summary>
    public interface IPSetPeakFind : IParameterSet
    {
    }

    /// <summary>The description of a UV spectrum.</summary>
    public interface IUVSpecDescription : ISpecDescription
    {
    }

    /// <summary>An item that a UI action works on.</summary>
    public interface IActionItem
    {
    }

    /// <summary>The rules a formula generator follows.</summary>
    public class FormulaGenerationRules
    {
    }
}
