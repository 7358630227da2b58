/*
 * Wraps chromatogram data together with the extraction filter that produced it, and builds the
 * plot title from that filter. The base class takes the data and source path, while the filter is
 * kept here. Both InitTitle overloads switch on the filter's chromatogram type. One handles
 * extracted-ion, SIM, XEIC and total-ion types; the other handles signal and wavelength types.
 * Each adds a smoothing suffix when asked and hands the text to SetTitle. Plot preferences draw a
 * line, with the Y axis labeled by the unknown data unit.
 */
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CoreDataTypes
{
  public class QuantChromatogram : QuantXYData, IChromatogram
  {
    /// <summary>
    /// Filter this chromatogram was extracted with. Both title builders read its ChromatogramType,
    /// and ChromFilter exposes it. The constructor stores it without checks.
    /// </summary>
    private IPSetExtractChrom m_chromFilter;

    public QuantChromatogram(IChromSpecData chromData, string dataSourcePath,
      IPSetExtractChrom chromFilter)
      : base(chromData, dataSourcePath)
    {
      this.m_chromFilter = chromFilter;
    }

    public void InitTitle(PlotTitles titles, MSScanType scanType, IonPolarity polarity, string dataDirectory,
      bool smoothing)
    {
      // Chromatogram types outside the handled cases leave t null. SetTitle then gets null, or
      // just the smoothing suffix, since C# concatenation treats null as empty.
      string t = null;
      ChromType chromType = this.m_chromFilter.ChromatogramType;
      switch (chromType)
      {
        case ChromType.ExtractedIon:
        case ChromType.SIM:
        case ChromType.XEIC:
          // The band info is read only to set a flag on the titles object before GetChromTitle
          // runs, so that title can reflect it. A null result leaves IsQRAIData as it was rather
          // than clearing it.
          QRAI_BandInfo qraibi =
            QRAI_BandInfo.Read(dataDirectory);
          if (qraibi != null)
            titles.IsQRAIData = true;
          t = titles.GetChromTitle(this.m_chromFilter, dataDirectory, this.Count);
          break;
        case ChromType.TotalIon:
          // A filter scan type of All defers to the caller's scanType, and any specific filter
          // type wins. For example, filter All with caller type X titles as X.
          MSScanType scType = m_chromFilter.MSScanTypeFilter == MSScanType.All
            ? scanType : m_chromFilter.MSScanTypeFilter;
          t = titles.GetTICTitle(scType, polarity, dataDirectory, this.Count);
          break;
      }
      if (smoothing)
        t += "  Smooth";
      this.SetTitle(t);
    }

    public void InitTitle(PlotTitles titles, string deviceName, string signalName,
      string signalDescription, DoubleRange signalRange, DoubleRange referenceRange, string dataDirectory,
      bool smoothing)
    {
      string t = null;
      switch (this.m_chromFilter.ChromatogramType)
      {
        case ChromType.Signal:
          t = titles.GetSignalTitle(deviceName, signalName, signalDescription, dataDirectory);
          break;
        case ChromType.ExtractedWavelength:
          t = titles.GetEWCTitle(deviceName, signalName, signalRange, referenceRange, dataDirectory);
          break;
        case ChromType.TotalWavelength:
          t = "TODO: TWC title";
          break;
      }
      if (smoothing)
        t += "  Smooth";
      // Unlike the MS overload, this one marks an empty point list in the title.
      if (this.Count == 0)
        t += "   ***NO DATA POINTS***";
      this.SetTitle(t);
    }

    protected override void InitPlotPreferences(IPlotPreferences prefs)
    {
      prefs.DrawingMode = DrawingMode.Line;
      prefs.YAxisLabel = DataUnit.Unknown.ToString();
    }

    #region IChromatogram members

    public IPSetExtractChrom ChromFilter
    {
      get { return this.m_chromFilter; }
    }

    #endregion

    #region internal

    internal IChromDescription Description
    {
      get { throw new System.NotImplementedException(); }
      set { throw new System.NotImplementedException(); }
    }

    #endregion

    #region IChromatogram Members

    IChromatogram IChromatogram.Clone()
    {
      throw new System.NotImplementedException();
    }

    IChromDescription IChromatogram.Description
    {
      get { throw new System.NotImplementedException(); }
    }

    #endregion
  }
}
