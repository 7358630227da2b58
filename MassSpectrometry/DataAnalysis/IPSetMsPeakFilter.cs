using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
  /// <summary>
   /// Specifies mass spect filter parameters for peak filter.
   /// </summary>
  public interface IPSetMsPeakFilter : IPSetPeakFilter
  {
    /// <summary>
    /// TRUE enbled any advanced filters.
    /// </summary>
    bool EnableAdvancedFilters { get; set; }

    /// <summary>
    /// This member extends IPSetPeakFilter. The typed Equals below is expected to compare it along
    /// with EnableAdvancedFilters.
    /// </summary>
    bool EnableHtCorrections { get; set; }

    /// <summary>
    /// There is no typed Clone here, so Clone on this interface returns IPSetPeakFilter.
    /// </summary>
    bool Equals(IPSetMsPeakFilter other);

  }
} //end namespace
