/*
 * Keeps peak-filter thresholds and flags behind explicit IPSetPeakFilter properties, with value
 * equality and cloning over the same settings. Nine settings are stored and round-trip through
 * their properties. The remaining properties are fixed: both filter families are always allowed,
 * every filter type reports enabled, the interim count is 0, and the annotation flags are false,
 * with their setters discarding the value. Clone goes through CloneImpl, which builds a new
 * instance and copies the stored settings via the interface setters.
 */
using System;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CoreDataTypes
{
  /// <summary>
  /// This class does not apply any peak filtering; it only stores the
  /// peak filter settings and returns them.
  /// </summary>
  public class QuantPSetChromPeakFilter : QuantPSet, IPSetPeakFilter
  {
    /// <summary>
    /// Unspecified until assigned; compared and cloned along with the thresholds.
    /// </summary>
    PeakFilterType _filterType = PeakFilterType.Unspecified;
    double _areaAbsThreshold;
    double _areaPctThreshold;
    double _heightAbsThreshold;
    double _heightPctThreshold;
    double _snrThreshold;
    double _displayThreshold;
    bool _filterOnHeight;
    /// <summary>
    /// Defaults to int.MaxValue even though the field is long, so an untouched instance reports
    /// 2,147,483,647.
    /// </summary>
    long _maxPeakCount = int.MaxValue;

    #region IPSetPeakFilter Members

    /// <summary>
    /// Fixed true. The setter discards its value, so a later get still returns true.
    /// </summary>
    bool IPSetPeakFilter.AllowAreaFilters
    {
      get { return true; }
      set {}
    }

    bool IPSetPeakFilter.AllowHeightFilters
    {
      get { return true; }
      set {}
    }

    double IPSetPeakFilter.DisplayThreshold
    {
      get { return _displayThreshold; }
      set { _displayThreshold = value; }
    }

    bool IPSetPeakFilter.FilterOnHeight
    {
      get { return _filterOnHeight; }
      set { _filterOnHeight = value; }
    }

    /// <summary>
    /// Always 0. Assignments are ignored, and it takes no part in Equals or cloning.
    /// </summary>
    long IPSetPeakFilter.InterimSumObjectCount
    {
      get { return 0;}
      set {}
    }

    long IPSetPeakFilter.MaximumPeakCount
    {
      get { return _maxPeakCount; }
      set { _maxPeakCount = value; }
    }

    double IPSetPeakFilter.PeakAreaAbsThreshold
    {
      get { return _areaAbsThreshold; }
      set { _areaAbsThreshold = value; }
    }

    double IPSetPeakFilter.PeakAreaPctThreshold
    {
      get { return _areaPctThreshold; }
      set { _areaPctThreshold = value; }
    }

    PeakFilterType IPSetPeakFilter.PeakFilter
    {
      get { return _filterType; }
      set { _filterType = value; }
    }

    double IPSetPeakFilter.PeakHeightAbsThreshold
    {
      get { return _heightAbsThreshold; }
      set { _heightAbsThreshold = value; }
    }

    double IPSetPeakFilter.PeakHeightPctThreshold
    {
      get { return _heightPctThreshold; }
      set { _heightPctThreshold = value; }
    }

    double IPSetPeakFilter.SignalToNoiseThreshold
    {
      get { return _snrThreshold; }
      set { _snrThreshold = value; }
    }

    /// <summary>
    /// This and the next two annotation flags always read false, and their setters ignore the
    /// value.
    /// </summary>
    bool IPSetPeakFilter.PerformFormulaAnnotationForNonFragments
    {
      get
      {
        return false;
      }
      set
      {
      }
    }

    bool IPSetPeakFilter.PerformFragmentAnnotation
    {
      get
      {
        return false;
      }
      set
      {
      }
    }

    bool IPSetPeakFilter.UsedForFragmentFormulaAnnotation
    {
      get
      {
        return false;
      }
      set
      {
      }
    }

    IPSetPeakFilter IPSetPeakFilter.Clone()
    {
      return (IPSetPeakFilter) this.CloneImpl();
    }

    /// <summary>
    /// Compares only the nine stored settings; fixed properties are left out. Doubles use exact ==,
    /// so a NaN threshold on either side makes the two unequal, even against itself. A null other
    /// throws when its first property is read. As an interface method it does not override
    /// object.Equals, so default equality still compares references.
    /// </summary>
    bool IPSetPeakFilter.Equals(IPSetPeakFilter other)
    {
      return _filterType == other.PeakFilter &&
        _areaAbsThreshold == other.PeakAreaAbsThreshold &&
        _areaPctThreshold == other.PeakAreaPctThreshold &&
        _heightAbsThreshold == other.PeakHeightAbsThreshold &&
        _heightPctThreshold == other.PeakHeightPctThreshold &&
        _snrThreshold == other.SignalToNoiseThreshold &&
        _displayThreshold == other.DisplayThreshold &&
        _maxPeakCount == other.MaximumPeakCount &&
        _filterOnHeight == other.FilterOnHeight;
    }

    /// <summary>
    /// Returns true for any argument, so every filter type appears usable.
    /// </summary>
    bool IPSetPeakFilter.FilterTypeIsEnabled(PeakFilterType filterType)
    {
      return true;
    }

    #endregion

    /// <summary>
    /// Assigns through the interface because the properties are explicit, and fixed properties need
    /// no copying. A new stored setting must be copied here and compared in Equals, or clones stop
    /// equaling their source.
    /// </summary>
    protected override object CloneImpl()
    {
      IPSetPeakFilter p = new QuantPSetChromPeakFilter();
      p.PeakFilter = this._filterType;
      p.PeakAreaAbsThreshold = this._areaAbsThreshold;
      p.PeakAreaPctThreshold = this._areaPctThreshold;
      p.PeakHeightAbsThreshold = this._heightAbsThreshold;
      p.PeakHeightPctThreshold = this._heightPctThreshold;
      p.SignalToNoiseThreshold = this._snrThreshold;
      p.DisplayThreshold = this._displayThreshold;
      p.MaximumPeakCount = this._maxPeakCount;
      p.FilterOnHeight = this._filterOnHeight;
      return p;
    }
  }
}
