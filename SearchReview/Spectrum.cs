/*
 * A spectrum attached to a peak, saved through its [Tsv] properties, with spectrum comparison by a
 * shared score cache. Each instance takes the next number from a static counter as its MatchIndex.
 * Match packs two such numbers into one long key, so repeated comparisons of the same pair reuse a
 * stored score. Spectra without data always score 0.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace SearchReview {
  public class Spectrum : Item {
    private static long _matchIndexIncrement;
    public long MatchIndex;

    public Spectrum() {
      MatchIndex = _matchIndexIncrement++;
    }

    public Spectrum(IItemList list) : this() {
      SpectrumList spectrumList = (SpectrumList)(List = list);
      spectrumList.Add(this);
    }

    /// <summary>
    /// Clears whichever of the peak's spectrum slots points to this spectrum, then leaves the
    /// batch's list.
    /// </summary>
    protected override void OnDelete() {
      if (Peak.PeakSpectrum == this && Peak.PeakSpectrum != null) {
        Peak.PeakSpectrum = null;
      }

      if (Peak.BackgroundSpectrum == this && Peak.BackgroundSpectrum != null) {
        Peak.BackgroundSpectrum = null;
      }

      Batch?.SpectrumList.Remove(this);
    }

    public Peak Peak { get; set; }

    public SpectrumPoints SpectrumPoints { get; set; }

    [Tsv]
    public int PeakIndex { get; set; }


    [Tsv]
    public SpectrumType SpectrumType { get; set; }

    [Tsv]
    public string Title { get; set; }

    [Tsv]
    public string SpectrumBase64 {
      get => SpectrumPoints?.Base64;
      set => SpectrumPoints = SpectrumPoints.CreateSpectrumPoints(value);
    }

    public string SpectrumText => SpectrumPoints?.AsText();

    public static ConcurrentDictionary<long, byte> MatchCache = new ConcurrentDictionary<long, byte>();

    public static byte Match(Spectrum spec1, Spectrum spec2) {
      long index1 = spec1?.HasData() ?? false ? spec1.MatchIndex : -1;
      long index2 = spec2?.HasData() ?? false ? spec2.MatchIndex : -1;

      if (index1 < 0 || index2 < 0) {
        return 0;
      }

      // The smaller index goes in the high 32 bits, so (3,7) and (7,3) share the key (3 << 32) |
      // 7.
      long combined = index1 < index2 ? (index1 << 32) | (uint)index2 : (index2 << 32) | (uint)index1;
      
      // The same MatchIndex means the same instance, scored 100 without using the cache.
      if (index1 == index2) {
        return 100;
      }
      
      if (!MatchCache.TryGetValue(combined, out byte value   )) {
        value = MatchCache[combined] = CalculateMatch(spec1?.SpectrumPoints, spec2?.SpectrumPoints);
      }
      return value;
    }

    public bool HasData() {
      return SpectrumPoints?.HasData() ?? false;
    }

    /// <summary>
    /// Pairs normalized points by equal X. The score is 200 * shared intensity / total intensity of
    /// both spectra, so identical spectra give 100. Example: {(50,100),(60,50)} against
    /// {(50,80),(70,20)} gives 80 * 200 / (180 + 70) = 64.
    /// </summary>
    private static byte CalculateMatch(SpectrumPoints spectrumPoints1, SpectrumPoints spectrumPoints2) {
      if (!spectrumPoints1?.HasData() ?? true) {
        return 0;
      }
      if (!spectrumPoints2?.HasData() ?? true) {
        return 0;
      }

      ShortPoint[] points1 = spectrumPoints1.NormPoints;
      ShortPoint[] points2 = spectrumPoints2.NormPoints;
      var pairs = points1.Join(points2, s1 => s1.X, s2 => s2.X, (s1, s2) => new { s1, s2 }).ToList();

      int sumMatchSitPoints = pairs.Sum(i => Math.Min(i.s1.Y, i.s2.Y));

      // Intensity at X values present in only one spectrum adds to the denominator and lowers the
      // score.
      int sumComparedSitPoints = points1.Except(pairs.Select(i => i.s1)).Sum(i => i.Y) + points2.Except(pairs.Select(i => i.s2)).Sum(i => i.Y);
      int sumAllSitPoints = pairs.Sum(i => i.s1.Y + i.s2.Y);

      if (Math.Abs(sumAllSitPoints + sumComparedSitPoints) < 1e-10) {
        return 0;
      }
      return (byte) (sumMatchSitPoints * 200 / (sumAllSitPoints + sumComparedSitPoints));
    }

    /// <summary>
    /// Checks only that PeakIndex is below the peak count.
    /// </summary>
    public override bool IsValid() {
      return PeakIndex < Batch.PeakList.Count;
    }

    public override void ReReference() {
      Peak = Batch.PeakList[PeakIndex];
    }

    public override void ReIndex() {
      PeakIndex = Peak.PrimaryIndex;
    }

    public static string RangeTitle(DataRange[] range) {
      return string.Join("-", range.Select(RangeTitle));
    }

    /// <summary>
    /// An empty range shows only its start; otherwise it shows "min-max", each to two decimals,
    /// e.g. 12.3456 becomes "12.35" under the current culture.
    /// </summary>
    public static string RangeTitle(DataRange range) {
      return range.IsEmpty ? TimeFormat(range.Min) : string.Join("-", TimeFormat(range.Min), TimeFormat(range.Max));
    }

    public static string TimeFormat(double time) {
      return $"{time:F2}";
    }
  }
}
