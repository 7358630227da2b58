/*
 * Mass spectrum built from spectrum data and its extraction filter, carrying extra time-of-flight
 * details when the data supplies them. The constructor copies the m/z saturation map and
 * contributing retention-time ranges from TofSpecData inputs and records the scan-line count.
 * InitTitle later passes those ranges and the spectrum filter to PlotTitles, with either the
 * stored count or a caller's scan step. Plot preferences draw profile data as a line and other
 * data as points, with abundance on Y and m/z labels on X.
 */
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CoreDataTypes
{
  using Resources = Agilent.MassSpectrometry.DataAnalysis.Quantitative.CoreDataTypes.Properties.Resources;

  public class QuantMassSpectrum : QuantSpectrum, IMassSpectrum
  {
    /// <summary>
    /// Set at construction. It decides line versus point drawing and is what IsProfile reports.
    /// </summary>
    private bool m_isProfileData;
    /// <summary>
    /// Null unless the source data was TofSpecData; also null after the parameterless constructor.
    /// </summary>
    private int[] _mzSaturationMap;
    /// <summary>
    /// Null in the same cases as the saturation map. Both InitTitle overloads pass it to PlotTitles
    /// even when null.
    /// </summary>
    private List<DoubleRange> _contributingRtRanges;
    /// <summary>
    /// Scan-line count taken from the source data. The parameterless constructor leaves it 0, which
    /// the count-based InitTitle then passes on.
    /// </summary>
    private int _scanCount;

    /// <summary>
    /// Leaves every field at its default: not profile, no TOF details, scan count 0.
    /// </summary>
    public QuantMassSpectrum()
    {
    }

    public QuantMassSpectrum(IChromSpecData specData,
      IPSetExtractSpectrum filter, string dataSourcePath,
      bool isProfileData)
      : base (specData, filter, dataSourcePath)
    {
      this.m_isProfileData = isProfileData;
      // The as-cast yields null for any other data type, so non-TOF spectra simply skip the TOF
      // fields.
      TofSpecData tofSpec = specData as TofSpecData;
      if (tofSpec != null)
      {
        _mzSaturationMap = tofSpec.MzSaturationMap;
        _contributingRtRanges = tofSpec.RtRanges;
      }
      _scanCount = specData.NScanLinesForSpectrum;
    }

    public int[] MzSaturationMap
    {
      get { return _mzSaturationMap; }
    }

    public List<DoubleRange> ContributingRtRanges
    {
      get { return _contributingRtRanges; }
    }

    /// <summary>
    /// Titles by scan count, using the value captured at construction.
    /// </summary>
    public void InitTitle(PlotTitles titles,
      string dataDirectory)
    {
      string t = titles.GetSpectrumTitle(_contributingRtRanges,
        this.SpecFilter, dataDirectory, _scanCount);
      this.SetTitle(t);
    }

    /// <summary>
    /// Titles by scan step instead. The double overload of GetSpectrumTitle receives the caller's
    /// step in place of the stored count.
    /// </summary>
    public void InitTitle(PlotTitles titles,
      string dataDirectory, double scanStep)
    {
      string t = titles.GetSpectrumTitle(_contributingRtRanges,
        this.SpecFilter, dataDirectory, scanStep);
      this.SetTitle(t);
    }

    #region overrides

    /// <summary>
    /// Example: isProfileData true gives a continuous line, while false plots each m/z as a
    /// separate point.
    /// </summary>
    protected override void InitPlotPreferences(IPlotPreferences prefs)
    {
      prefs.DrawingMode = this.m_isProfileData ? DrawingMode.Line :
        DrawingMode.Point;
      prefs.YAxisLabel = DataUnit.Abundance.ToString();
      prefs.XAxisLabel = Resources.MassToChargeAxisLabel;
      prefs.XAxisUnitLabel = Resources.MassToChargeUnitsLabel;
    }

    #endregion

    #region IMassSpectrum members

    void IMassSpectrum.AssertIsCompatible(IMassSpectrum candidate)
    {
      throw new System.NotImplementedException();
    }

    IMassSpectrum IMassSpectrum.Clone()
    {
      throw new System.NotImplementedException();
    }

    IMassSpectrum IMassSpectrum.CompatibleSpectrum(IMassSpectrum[] candidates)
    {
      throw new System.NotImplementedException();
    }

    IMassSpecDescription IMassSpectrum.Description
    {
      get { throw new System.NotImplementedException(); }
    }

    bool IMassSpectrum.IsProfile
    {
      get { return this.m_isProfileData; }
    }

    IMSActualsInfo IMassSpectrum.MSActualsInfo
    {
      get { throw new System.NotImplementedException(); }
      set { throw new System.NotImplementedException(); }
    }

    List<double> IMassSpectrum.SelectionIons
    {
      get { throw new System.NotImplementedException(); }
      set { throw new System.NotImplementedException(); }
    }

    double IMassSpectrum.Threshold
    {
      get { throw new System.NotImplementedException(); }
      set { throw new System.NotImplementedException(); }
    }

    #endregion
  }
}
