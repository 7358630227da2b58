/*
 * Holds one batch in memory: a list per item kind, each built with a back reference to this batch,
 * with lineup housekeeping on top. MasterLists collects those lists so Clear, ReIndex,
 * InvokeChangeHandlers and ClearModified run on each list in construction order. Modification
 * state is shared with the lists: SetModified flags the batch once, clears both saved flags and
 * raises OnChanged. ClearModified resets the flag on the batch and every list. Peaks move between
 * lineups through NewLineup and RemoveLineupsCorrelatedOnOtherSignal, and RecalculateLineupColor
 * spreads color indices 0 to 12 across lineups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MoreLinq;

namespace SearchReview {
  public class Batch {
    public static string ExtensionPrefix => ".sr";

    public BatchEventHandler OnUndoStackChanged { get; set; }
    public BatchEventHandler OnChanged { get; set; }
    public bool IsSavedToUndo { get; set; } = true;
    public bool IsSavedToFile { get; set; } = true;

    public SampleList SampleList { get; set; }
    public ChromatogramList ChromatogramList { get; set; }
    public PeakList PeakList { get; set; }
    public SpectrumList SpectrumList { get; set; }
    public HitList HitList { get; set; }
    public LibEntryList LibEntryList { get; set; }
    public CorrelateList CorrelateList { get; set; }
    public LineupList LineupList { get; set; }
    public LogList LogList { get; set; }
    public List<IItemList> MasterLists;

    public Batch() {
      QuantBatch = new QuantBatch();

      MasterLists = new List<IItemList> {
        (SampleList = new SampleList(this)),
        (ChromatogramList = new ChromatogramList(this)),
        (PeakList = new PeakList(this)),
        (HitList = new HitList(this)),
        (LibEntryList = new LibEntryList(this)),
        (SpectrumList = new SpectrumList(this)),
        (CorrelateList = new CorrelateList(this)),
        (LineupList = new LineupList(this)),
        (LogList = new LogList(this))
      };
    }

    private bool _modified;

    /// <summary>
    /// Only the first call after ClearModified clears the saved flags and raises OnChanged; later
    /// calls return at once.
    /// </summary>
    public void SetModified() {
      if (_modified) {
        return;
      }

      _modified = true;
      IsSavedToFile = false;
      IsSavedToUndo = false;
      OnChanged?.Invoke();
    }

    public Log NewLog() {
      return LogList.NewLog();
    }

    public Lineup NewLineup(Peak p) {
      // Takes the peak out of its current lineup, if it has one. That lineup is deleted once it
      // has no peaks left. With no lineup the null check yields false, so nothing is deleted.
      p.Lineup?.Peaks.Remove(p);
      if (!p.Lineup?.Peaks.Any() ?? false) {
        p.Lineup.Delete();
      }

      p.Lineup = LineupList.NewLineup();
      p.Lineup.Peaks.Add(p);
      p.Lineup.CalculatePeakTotals();
      p.Lineup.ColorIndex = p.ColorIndex;
      p.SetRequireLineup();

      return p.Lineup;
    }

    public string DataPath { get; set; }
    public string Name { get; set; }

    /// <summary>
    /// Changing this marks PeakList items modified rather than the batch, so peak views pick up the
    /// new coloring.
    /// </summary>
    private bool _useBatchMatchColor = false;
    public bool UseBatchMatchColor {
      get => _useBatchMatchColor;
      set {
        if (_useBatchMatchColor == value) {
          return;
        }
        _useBatchMatchColor = value;
        PeakList.SetItemModified();
      }
    }

    private Sample _referenceSample;
    public Sample ReferenceSample {
      get => _referenceSample;
      set {
        if (_referenceSample == value) {
          return;
        }
        _referenceSample = value;
        SampleList.SetListModified();
      }
    }

    public QuantBatch QuantBatch { get; set; }

    public bool HasFid => ChromatogramList.Any(c => c.ChromatogramType == ChromatogramType.Fid);

    /// <summary>
    /// Orders lineups by the average position of their peaks, using Ri unless Ri is below 1.1, in
    /// which case Rt stands in. It then gives each lineup a color index from 0 to 12.
    /// </summary>
    public void RecalculateLineupColor() {
      List<Lineup> lineups = LineupList.ToList();
      bool hasMsCorrelate = CorrelateList.Any(c => c.Peaks.Count > 1);

      (Lineup lineup, double avgRt)[] items =
        lineups.Select(l => (
            lineup: l,
            avgRt: l.Peaks.Average(p => p.Ri < 1.1 ? p.Rt : p.Ri)))
        .OrderBy(l => l.avgRt).ToArray();

      int[] available = Enumerable.Range(0, 13).ToArray();
      if (hasMsCorrelate) {
        // When any correlate groups several peaks, colors simply cycle by sorted position: the
        // lineup at position 14 gets 14 % 13 = 1. Only the lineups are set in this branch.
        items.ForEach((l, i) => { l.lineup.ColorIndex = i % available.Length; });
      } else {
        foreach ((Lineup lineup, double _) line in items) {
          line.lineup.ColorIndex %= available.Length;
          line.lineup.Peaks.ForEach(p => p.ColorIndex = line.lineup.ColorIndex);
        }

        List<Lineup> nearby = new List<Lineup>();

        // Compares each lineup with up to five lineups before it and five after it in sorted
        // order. Earlier lineups may already have been recolored in this loop, so later choices
        // see those new colors.
        for (int index = 0; index < items.Length; index++) {
          var item = items[index];
          nearby.Clear();
          nearby.AddRange(items.Take(index).Reverse().Take(5).Select(g => g.lineup));
          nearby.AddRange(items.Skip(index + 1).Take(5).Select(g => g.lineup));

          int[] existingColors = nearby.Select(g => g.ColorIndex).Distinct().ToArray();
          if (!existingColors.Contains(item.lineup.ColorIndex)) {
            item.lineup.Peaks.ForEach(p => p.ColorIndex = item.lineup.ColorIndex);
          } else {
            // Picks from the colors unused by neighbours, indexed by position. Example: at index 7
            // with neighbour colors {0,1,2,3}, the choices are 4 to 12 (nine values), and 7 % 9 =
            // 7 gives color 11.
            int[] availableNearby = available.Except(existingColors).ToArray();
            int colorIndex = availableNearby.Any() ? availableNearby[index % availableNearby.Length] : available[index % available.Length];
            item.lineup.ColorIndex = colorIndex;
            item.lineup.Peaks.ForEach(p => p.ColorIndex = colorIndex);
          }
        }
      }
    }

    public void Clear() {
      MasterLists.ForEach(l => l.Clear());
    }

    public void ReIndex() {
      MasterLists.ForEach(b => b.ReIndexPrimary());
    }

    /// <summary>
    /// Each FID peak that is the lineup's only FID peak and whose correlate has MS peaks moves into
    /// the lineup of its correlate's main MS peak. ToList fixes the selection before lineups are
    /// changed.
    /// </summary>
    public void RemoveLineupsCorrelatedOnOtherSignal() {
      (from p in PeakList
       where p.Lineup.PeakFidCount == 1
       where p.ChromatogramType == ChromatogramType.Fid
       where p.Correlate.MsPeaks.Any()
        select p).ToList()
       .ForEach(p => {
         p.Correlate.MainMsPeak.Lineup.Peaks.Add(p);
         p.Lineup.Peaks.Remove(p);
         if (p.Lineup.Peaks.Count < 1) {
           p.Lineup.Delete();
         }
         p.Lineup = p.Correlate.MainMsPeak.Lineup;
       });
    }

    public void InvokeChangeHandlers() {
      MasterLists.ForEach(l => l.InvokeChangeHandlers());
    }

    /// <summary>
    /// Resets the batch flag so the next SetModified fires again, then clears every list and
    /// notifies listeners.
    /// </summary>
    public void ClearModified() {
      _modified = false;
      MasterLists.ForEach(l => l.ClearModified());
      OnChanged?.Invoke();
    }
  }
}
