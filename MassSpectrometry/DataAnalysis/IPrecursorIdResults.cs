namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// This interface represents the results of the precursor ID process.  Extends IResult, which is regularly extended
    /// in the manner that you would expect.  The only virtual methods you would consider potentially implementing are
    /// <see cref="IResult.PerformCrossPeakCalculations()"/> and <see cref="IResult.PlotHighlightedPeak"/>
    /// </summary>
    public interface IPrecursorIdResults : ISpecialMsPeakResults
    {
        /// <summary>
        /// Hides the base Clone so the copy comes back as this type.
        /// </summary>
        new IPrecursorIdResults Clone();
    }
}
