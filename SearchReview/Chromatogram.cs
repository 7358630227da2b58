/*
 * A chromatogram trace belonging to a sample, with its peaks, retention-index calibration and
 * tools to integrate and split peaks by hand. Point data lives in a static, process-wide cache
 * keyed by PointCacheIndex, and that key is written to file with the [Tsv] properties. Every
 * assignment of ChromatogramPoints takes a new key, and entries stay until ClearPointCache. RiCal
 * converts retention time to retention index, which is used both to fill Peak.Ri and to line up
 * FID times with the sample's TIC. New peaks go through NewPeak, which registers them in the
 * batch's peak list and gives them a correlate and a lineup.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using MoreLinq;

namespace SearchReview {
  public class ChromatogramList : ItemList<Chromatogram> {
    public ChromatogramList(Batch batch) : base(batch) {
    }
    internal Chromatogram NewChromatogram() => new Chromatogram(this);
  }

  public class Chromatogram : Item {
    /// <summary>
    /// Resetting the counter means chromatograms still holding old keys can read points stored
    /// later under the same key.
    /// </summary>
    public static void ClearPointCache() {
      _pointsCache.Clear();
      _pointsCacheIndexIncrement = 0;
    }

    private static long _pointsCacheIndexIncrement = 0;
    [Tsv] public long PointCacheIndex { get; set; } = -1;

    public Chromatogram() {
      Peaks = new List<Peak>();
    }

    /// <summary>
    /// The list must be a ChromatogramList, or the cast throws. The chromatogram then adds itself
    /// to it.
    /// </summary>
    public Chromatogram(IItemList list) : this() {
      ChromatogramList chromatogramList = (ChromatogramList)(List = list);
      chromatogramList.Add(this);
    }

    public List<Peak> Peaks { get; set; }

    private Sample _sample;
    public Sample Sample {
      get => _sample;
      set {
        if (_sample == value) {
          return;
        }
        _sample = value;
        OnModified();
      }
    }

    [Tsv]
    public int SampleIndex { get; set; }

    private string _description;

    [Tsv]
    public string Description {
      get => _description;
      set {
        if (string.Equals(_description, value)) {
          return;
        }

        _description = value;
        OnModified();
      }
    }

    private ChromatogramType _chromatogramType;
    [Tsv]
    public ChromatogramType ChromatogramType {
      get => _chromatogramType;
      set {
        if (_chromatogramType == value) {
          return;
        }
        _chromatogramType = value;
        OnModified();
      }
    }

    /// <summary>
    /// Setting a different string builds new points under a fresh cache key; an equal string leaves
    /// the key unchanged.
    /// </summary>
    [Tsv(isCached: true)]
    public string Base64 {
      get => ChromatogramPoints?.Base64;
      set {
        if (string.Equals(Base64, value)) {
          return;
        }

        ChromatogramPoints = new ChromatogramPoints(value);
        OnModified();
      }
    }


    public ChromatogramPoints ChromatogramPoints {
      // Returns null when the key is -1, the default, or was removed by ClearPointCache.
      get => _pointsCache.TryGetValue(PointCacheIndex, out ChromatogramPoints points) ? points : null;
      set {
        PointCacheIndex = _pointsCacheIndexIncrement++;
        _pointsCache[PointCacheIndex] = value;
      }
    }

    /// <summary>
    /// Turns the stored SampleIndex back into a Sample and registers this trace in that sample
    /// under its type; ReIndex writes the index back from the sample.
    /// </summary>
    public override void ReReference() {
      Sample = Batch.SampleList[SampleIndex];
      Sample.Chromatograms[ChromatogramType] = this;
    }

    public override void ReIndex() {
      SampleIndex = Sample.PrimaryIndex;
    }

    /// <summary>
    /// Peaks are removed first, then the sample's slot for this type is cleared, then the trace
    /// leaves the list.
    /// </summary>
    protected override void OnDelete() {
      Batch.PeakList.RemovePeaks(Peaks.ToArray());
      Sample.Chromatograms[ChromatogramType] = null;
      Batch.ChromatogramList.Remove(this);
    }

    public bool RiCalValid => RiCal?.IsValid ?? false;

    private RiCal _riCal = null;
    public RiCal RiCal {
      get => _riCal;
      set {
        if (_riCal == value) {
          return;
        }
        _riCal = value;
        OnModified();
      }
    }

    public void LoadAndApplyRiCal() {
      RiCal = new RiCal(Sample.FileName, ChromatogramType);
      RiCal.ReadFromFile_WithKovats();
      CalculateRi();
    }

    /// <summary>
    /// Loads the calibration from the sample's file when none is set. If the calibration is
    /// invalid, the peaks' Ri values are left untouched.
    /// </summary>
    public void CalculateRi() {
      if (RiCal == null) {
        RiCal = new RiCal(Sample.FileName, ChromatogramType);
        RiCal.ReadFromFile_WithKovats();
      }

      if (!RiCal.IsValid) {
        return;
      }

      foreach (Peak onCalPeak in Peaks) {
        CalculateRi(onCalPeak);
      }
    }

    private void CalculateRi(Peak peak) {
      double ri = RiCal?.GetRiFromRt(peak.Rt) ?? -1d;
      // A retention index of 1 or less, including the -1 used when there is no calibration, is
      // stored as -1.
      if (ri <= 1d) {
        peak.Ri = -1;
        return;
      }
      peak.Ri = ri;
    }
    /// <summary>
    /// Maps an FID time to the TIC time with the same retention index. The input comes back
    /// unchanged when alignment is off, when this is not FID, or when either calibration is missing
    /// or invalid.
    /// </summary>
    public double GetTicEquivalentFidRt(double rt) {
      if (!AppSettings.Instance.User.ChromatogramDisplayFidAlign) {
        return rt;
      }

      if (ChromatogramType != ChromatogramType.Fid) {
        return rt;
      }

      if (!RiCalValid) {
        return rt;
      }

      if (Sample.Tic == null) {
        return rt;
      }
      if (!Sample.Tic.RiCalValid) {
        return rt;
      }

      return Sample.Tic.RiCal.GetRtFromRi(RiCal.GetRiFromRt(rt));
    }

    /// <summary>
    /// The reverse of GetTicEquivalentFidRt, with the same fallbacks: a TIC time goes to a
    /// retention index through the TIC calibration, then back to time through this FID calibration.
    /// </summary>
    public double GetFidEquivalentTicRt(double rt) {
      if (!AppSettings.Instance.User.ChromatogramDisplayFidAlign) {
        return rt;
      }

      if (ChromatogramType != ChromatogramType.Fid) {
        return rt;
      }

      if (!RiCalValid) {
        return rt;
      }

      if (Sample.Tic == null) {
        return rt;
      }
      if (!Sample.Tic.RiCalValid) {
        return rt;
      }

      return RiCal.GetRtFromRi(Sample.Tic.RiCal.GetRiFromRt(rt));
    }

    /// <summary>
    /// Registers the peak in the batch and links it here, then gives it a correlate and a lineup
    /// before adding it to Peaks.
    /// </summary>
    public Peak NewPeak() {
      Peak peak = Batch.PeakList.NewPeak();
      peak.Chromatogram = this;
      CalculateRi(peak);
      Sample.NewCorrelate(peak);
      Batch.NewLineup(peak);

      Peaks.Add(peak);

      return peak;
    }

    public Color Color {
      get {
        switch (ChromatogramType) {
          case ChromatogramType.Fid:
            return Color.Blue;
          case ChromatogramType.Tic:
            return Color.Black;
          default:
            return Color.LimeGreen;
        }
      }
    }

    public static ColumnPhaseType[] ColumnPhases => Enum.GetValues(typeof(ColumnPhaseType)).Cast<ColumnPhaseType>().ToArray();
    public static ChromatogramType[] ChromatogramTypes => Enum.GetValues(typeof(ChromatogramType)).Cast<ChromatogramType>().ToArray();

    public double AreaSum => Peaks.Where(p => !p.IsIstd).Sum(p => p.Area);
    private static ConcurrentDictionary<long, ChromatogramPoints> _pointsCache = new ConcurrentDictionary<long, ChromatogramPoints>();

    /// <summary>
    /// Links neighbours in retention-time order; the first peak's Previous and the last peak's Next
    /// are not assigned.
    /// </summary>
    public void RereferencePreviousAndNext() {
      List<Peak> sortedPeaks = Peaks.OrderBy(p=>p.Rt).ToList();
      for (int i = 1; i < sortedPeaks.Count; i++) {
        sortedPeaks[i-1].NextOnChromatogram = sortedPeaks[i];
        sortedPeaks[i].PreviousOnChromatogram = sortedPeaks[i-1];
      }
    }

    public Peak ManualIntegrate(double eX1, double eY1, double eX2, double eY2) {
      double x1 = eX1;
      double x2 = eX2;
      double y1 = eY1;
      double y2 = eY2;
      // Swaps the ends so x1 < x2, keeping each y with its x.
      if (eX1 > eX2) {
        x1 = eX2;
        x2 = eX1;
        y1 = eY2;
        y2 = eY1;
      }

      int i1 = ChromatogramPoints.NearestIndexBy(x1);
      int i2 = ChromatogramPoints.NearestIndexBy(x2);
      // Trapezoid-integrates the raw points between the points nearest to each end, inclusive.
      DataPoint[] slice = ChromatogramPoints.DataPoints.Slice(i1, i2 - i1 + 1).ToArray();
      double rawArea = 0;
      for (int i3 = 1; i3 < slice.Length; i3++) {
        rawArea += (slice[i3].X - slice[i3 - 1].X) * (slice[i3].Y + slice[i3 - 1].Y) / 2;
      }

      DataPoint firstPoint = slice[0];
      DataPoint lastPoint = slice[slice.Length - 1];
      double startX = firstPoint.X;
      double endX = lastPoint.X;
      // Baseline heights at the snapped start and end, found on the line through (x1,y1) and
      // (x2,y2).
      double blY1 = y1 + (y2 - y1) / (x2 - x1) * (startX - x1);
      double blY2 = y2 - (y2 - y1) / (x2 - x1) * (x2 - endX);
      double bl = (endX - startX) * (blY1 + blY2) / 2;
      // Example: points (1,10), (1.5,30), (2,10) with a flat baseline at 10 give rawArea 20 and bl
      // 10, so area = 10 * 60 = 600.
      double area = (rawArea - bl) * 60;
      // Any peak overlapping the new range is removed before the new peak is made.
      Peak[] existingPeaks = Peaks.Where(p => p.StartX < endX && p.EndX > startX).ToArray();
      Batch.PeakList.RemovePeaks(existingPeaks);

      DataPoint maxPoint = slice.OrderByDescending(p => p.Y).First();
      Peak peak = NewPeak();
      peak.StartX = startX;
      peak.EndX = endX;
      peak.StartBl = blY1;
      peak.EndBl = blY2;
      peak.StartY = firstPoint.Y;
      peak.EndY = lastPoint.Y;
      peak.Area = area;
      peak.Width = (endX - startX) / 2;
      // Height is measured from the baseline line at the apex: 30 - 10 = 20 in the example above.
      peak.Height = maxPoint.Y - (y1 + (y2 - y1) / (x2 - x1) * (maxPoint.X - x1));
      peak.Rt = maxPoint.X;
      peak.Ri = RiCal?.GetRiFromRt(peak.Rt) ?? -1d;
      Batch.NewLineup(peak);

      return peak;
    }

    /// <summary>
    /// Splits the peak nearest by Rt at the given time, which must lie strictly inside it. Example:
    /// StartX 1, EndX 3, StartBl 0, EndBl 4 and time 2 give a split baseline of 2. The first
    /// ManualIntegrate removes the original peak, since it overlaps.
    /// </summary>
    public Peak[] SplitPeak(double time) {
      Peak peak = Peaks.OrderBy(p => Math.Abs(p.Rt - time)).FirstOrDefault();
      if (peak == null) {
        return null;
      }

      if (time <= peak.StartX || time >= peak.EndX) {
        return null;
      }

      double y1 = peak.StartBl + (peak.EndBl - peak.StartBl) / (peak.EndX - peak.StartX) * (time - peak.StartX);

      Peak p1 = ManualIntegrate(peak.StartX, peak.StartBl, time, y1);
      Peak p2 = ManualIntegrate(time, y1, peak.EndX, peak.EndBl);

      return new[] { p1, p2 };
    }

    public bool HasData() {
      return ChromatogramPoints?.HasData() ?? false;
    }
  }
}
