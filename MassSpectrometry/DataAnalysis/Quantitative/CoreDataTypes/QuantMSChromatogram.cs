/*
 * Mass-spectrometry chromatogram that adds acquisition time segments to the base chromatogram.
 * Construction forwards data, source path and filter to QuantChromatogram and keeps the segment
 * collection here. Title building is inherited unchanged. Only plot preferences differ, labeling
 * the Y axis with abundance instead of the unknown unit.
 */
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CoreDataTypes
{
  public class QuantMSChromatogram : QuantChromatogram, IMSChromatogram
  {
    /// <summary>
    /// Stored by reference in the constructor and returned unchanged by TimeSegments.
    /// </summary>
    private RangeCollection m_timeSegments;

    public QuantMSChromatogram(IChromSpecData chromData, RangeCollection timeSegments,
      string dataSourcePath, IPSetExtractChrom chromFilter)
      : base(chromData, dataSourcePath, chromFilter)
    {
      this.m_timeSegments = timeSegments;
    }

    /// <summary>
    /// Does not call the base version. It sets line drawing itself and replaces the Y label, so
    /// later changes to the base preferences do not reach this class.
    /// </summary>
    protected override void InitPlotPreferences(IPlotPreferences prefs)
    {
      prefs.DrawingMode = DrawingMode.Line;
      prefs.YAxisLabel = DataUnit.Abundance.ToString();
    }

    #region IMSChromatogram members

    IMSChromatogram IMSChromatogram.Clone()
    {
      throw new System.NotImplementedException();
    }

    IMSChromDescription IMSChromatogram.Description
    {
      get { throw new System.NotImplementedException(); }
    }

    double IMSChromatogram.GetBasePeakMass(int indexPoint)
    {
      return 0.0;
    }

    RangeCollection IMSChromatogram.TimeSegments
    {
      get { return this.m_timeSegments;}
      set { throw new System.NotImplementedException(); }
    }

    #endregion

    #region ISpectralChromatogram members

    ISpectralChromatogram ISpectralChromatogram.Clone()
    {
      throw new System.NotImplementedException();
    }

    ISpectralChromDescription ISpectralChromatogram.Description
    {
      get { return (ISpectralChromDescription) this.Description; }
    }

    bool ISpectralChromatogram.XValuesAreTime
    {
      get { throw new System.NotImplementedException(); }
      set { throw new System.NotImplementedException(); }
    }

    #endregion
  }
}
