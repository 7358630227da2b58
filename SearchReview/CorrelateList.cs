/*
 * Holds a batch's correlates, each grouping peaks under one sample. Only the sample index and the
 * manual flag are persisted; the sample link is rebuilt from that index after loading.
 */
using System.Collections.Generic;
using System.Linq;

namespace SearchReview
{
  public class CorrelateList : ItemList<Correlate>
  {
    public CorrelateList() { }
    internal CorrelateList(Batch batch) : base(batch) { }
    internal Correlate NewCorrelate() => new Correlate(this);
  }

  public class Correlate : Item
  {
    public Correlate()
    {
      Peaks = new List<Peak>();
    }
    /// <summary>
    /// Casts the given list to CorrelateList and adds itself to it, so any other list type throws
    /// an InvalidCastException.
    /// </summary>
    public Correlate(IItemList list) : this()
    { (List = (CorrelateList)list).Add(this); }

    protected override void OnDelete()
    {
      Peaks.Clear();
      Sample?.Correlates.Remove(this);
      Sample = null;
      Batch.CorrelateList.Remove(this);
    }

    public List<Peak> Peaks { get; set; }
    public Sample Sample { get; set; }

    //Persisted
    [Tsv(null)] public int SampleIndex { get; set; }

    bool _isManual;
    [Tsv(null)]
    public bool IsManual { get => _isManual; set { if (_isManual == value) return; _isManual = value; OnModified(); } }

    /// <summary>
    /// Resolves the stored index through SampleList and registers this correlate with the sample.
    /// ReIndex writes the sample's PrimaryIndex back before saving.
    /// </summary>
    public override void ReReference() { Sample = Batch.SampleList[SampleIndex]; Sample.Correlates.Add(this); }
    public override void ReIndex() { SampleIndex = Sample.PrimaryIndex; }

    /// <summary>
    /// Sorted by area, largest first, so MainFidPeak is the largest FID peak, or null when there is
    /// none. MsPeaks does the same for TIC peaks.
    /// </summary>
    public IEnumerable<Peak> FidPeaks => Peaks.OrderByDescending(p => p.Area).Where(p => p.ChromatogramType == ChromatogramType.Fid);
    public Peak MainFidPeak => FidPeaks.FirstOrDefault();

    public IEnumerable<Peak> MsPeaks => Peaks.OrderByDescending(p => p.Area).Where(p => p.ChromatogramType == ChromatogramType.Tic);
    public Peak MainMsPeak => MsPeaks.FirstOrDefault();

    /// <summary>
    /// Returns 0 for a correlate with no peaks.
    /// </summary>
    public double AvgRt => Peaks.Count == 0 ? 0 : Peaks.Average(p => p.Rt);
  }
}
