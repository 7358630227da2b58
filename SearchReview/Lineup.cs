/*
 * Groups a set of Peak objects and turns them into one row of figures for grid display, TSV files,
 * export and reports, chosen by the attributes on each property. CalculatePeakTotals reads the
 * peaks, stores averaged retention times and indices per column phase plus FID area totals in
 * change-tracked properties, and picks AcceptedPeak as the peak with the highest Match. The
 * compound-data properties read from AcceptedPeak and write to every peak in the list.
 * AcceptedPeak is a live reference: ReIndex turns it into AcceptedPeakIndex and ReReference
 * resolves that index against Batch.PeakList. The Dominant* members pick the most common phase or
 * chromatogram type among the peaks and look up the stored averages for it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

namespace SearchReview
{
    public class Lineup : Item
    {
        /// <summary>
        /// Peaks starts as an empty list, so the counting and LINQ members below never see a null
        /// collection.
        /// </summary>
        public Lineup()
        {
            Peaks = new List<Peak>();
        }

        public Lineup(IItemList list) : this()
        {
            // The cast throws InvalidCastException if the list is any IItemList other than a
            // LineupList.
            List = (LineupList)list;
            // The lineup registers itself, so constructing it with a list is enough to make it a
            // member of that list.
            list.Add(this);
        }

        public List<Peak> Peaks { get; set; }

        protected override void OnDelete()
        {
            // Only empties this lineup's own list. The peaks themselves are not deleted, and their
            // Lineup references are left unchanged here.
            Peaks.Clear();
            Batch.LineupList.Remove(this);
        }

        [Tsv]
        public bool IsManual
        {
            get { return _isManual; }

            set
            {
                // Each change-tracked setter returns early on an equal value, so OnModified fires
                // only for a real change.
                if (_isManual == value) return;
                _isManual = value;
                OnModified();
            }
        }

        [Tsv]
        public int ColorIndex
        {
            // A negative backing value means no colour was chosen, so the row index is used
            // instead. For example, _colorIndex -1 and PrimaryIndex 5 give 5. Setting -1 again
            // restores this fallback.
            get { return _colorIndex >= 0 ? _colorIndex : PrimaryIndex; }

            set
            {
                if (_colorIndex == value) return;
                _colorIndex = value;
                OnModified();
            }
        }

        /// <summary>
        /// A plain auto-property with no change tracking. It only carries AcceptedPeak in index
        /// form between ReIndex and ReReference.
        /// </summary>
        [Tsv]
        public int AcceptedPeakIndex { get; set; }

        [Tsv]
        public bool IsFidWithMs
        {
            get { return _isFidWithMs; }

            set
            {
                if (_isFidWithMs == value) return;
                _isFidWithMs = value;
                OnModified();
            }
        }

        public override void ReReference()
        {
            // -1 stands for no accepted peak. Any other value is used as a position in
            // Batch.PeakList, so an out-of-range value throws. This depends on the batch's peak
            // list already being filled.
            AcceptedPeak = AcceptedPeakIndex < 0 ? null : Batch.PeakList[AcceptedPeakIndex];
        }

        public override void ReIndex()
        {
            // A null AcceptedPeak is stored as -1, which ReReference turns back into null.
            AcceptedPeakIndex = AcceptedPeak?.PrimaryIndex ?? -1;
        }

        [Lanraren.Grid.GridColumn("Lineup"), Lanraren.Grid.GridToolTip("Lineup index"), Lanraren.Grid.GridReadOnly,
         Export]
        public int LineupPrimaryIndex
        {
            get { return PrimaryIndex; }
        }

        /// <summary>
        /// The three format sections are positive;negative;zero. 12.3456 shows as 12.346, while 0
        /// (no peaks for that phase) and negative values show as blank cells.
        /// </summary>
        [Lanraren.Grid.GridColumn("RT NP"), Lanraren.Grid.GridToolTip("Average non polar retention time"),
         Lanraren.Grid.GridFormat("0.000;\"\";\"\""), Lanraren.Grid.GridReadOnly, Tsv, Export, Report]
        public double RtTicNonPolar
        {
            get { return _rtTicNonPolar; }

            set
            {
                // Values closer than 1e-8 count as unchanged, so rounding noise from recomputed
                // averages does not mark the lineup as modified.
                if (Math.Abs(_rtTicNonPolar - value) < 0.00000001) return;
                _rtTicNonPolar = value;
                OnModified();
            }
        }

        [Lanraren.Grid.GridColumn("FRT NP"), Lanraren.Grid.GridToolTip("Average non polar FID retention time"),
         Lanraren.Grid.GridFormat("0.000;\"\";\"\""), Lanraren.Grid.GridReadOnly, Tsv, Export, Report]
        public double RtFidNonPolar
        {
            get { return _rtFidNonPolar; }

            set
            {
                if (Math.Abs(_rtFidNonPolar - value) < 0.00000001) return;
                _rtFidNonPolar = value;
                OnModified();
            }
        }

        /// <summary>
        /// Same sections without decimals, so an index of 1234.6 shows as 1235 and 0 shows blank.
        /// </summary>
        [Lanraren.Grid.GridColumn("RI NP"), Lanraren.Grid.GridToolTip("Average non polar retention index"),
         Lanraren.Grid.GridFormat("0;\"\";\"\""), Lanraren.Grid.GridReadOnly, Tsv, Export, Report]
        public double RiNonPolar
        {
            get { return _riNonPolar; }

            set
            {
                if (Math.Abs(_riNonPolar - value) < 0.00000001) return;
                _riNonPolar = value;
                OnModified();
            }
        }

        [Lanraren.Grid.GridColumn("RT P"), Lanraren.Grid.GridToolTip("Average polar retention time"),
         Lanraren.Grid.GridFormat("0.000;\"\";\"\""), Lanraren.Grid.GridReadOnly, Tsv, Export, Report]
        public double RtTicPolar
        {
            get { return _rtTicPolar; }

            set
            {
                if (Math.Abs(_rtTicPolar - value) < 0.00000001) return;
                _rtTicPolar = value;
                OnModified();
            }
        }

        [Lanraren.Grid.GridColumn("FRT P"), Lanraren.Grid.GridToolTip("Average polar FID retention time"),
         Lanraren.Grid.GridFormat("0.000;\"\";\"\""), Lanraren.Grid.GridReadOnly, Tsv, Export, Report]
        public double RtFidPolar
        {
            get { return _rtFidPolar; }

            set
            {
                if (Math.Abs(_rtFidPolar - value) < 0.00000001) return;
                _rtFidPolar = value;
                OnModified();
            }
        }

        [Lanraren.Grid.GridColumn("RI P"), Lanraren.Grid.GridToolTip("Average polar retention index"),
         Lanraren.Grid.GridFormat("0;\"\";\"\""), Lanraren.Grid.GridReadOnly, Tsv, Export, Report]
        public double RiPolar
        {
            get { return _riPolar; }

            set
            {
                if (Math.Abs(_riPolar - value) < 0.00000001) return;
                _riPolar = value;
                OnModified();
            }
        }

        [Lanraren.Grid.GridColumn("RT SP"), Lanraren.Grid.GridToolTip("Average semi polar retention time"),
         Lanraren.Grid.GridFormat("0.000;\"\";\"\""), Lanraren.Grid.GridReadOnly, Tsv, Export, Report]
        public double RtTicSemiPolar
        {
            get { return _rtTicSemiPolar; }

            set
            {
                if (Math.Abs(_rtTicSemiPolar - value) < 0.00000001) return;
                _rtTicSemiPolar = value;
                OnModified();
            }
        }

        [Lanraren.Grid.GridColumn("FRT SP"), Lanraren.Grid.GridToolTip("Average semi polar FID retention time"),
         Lanraren.Grid.GridFormat("0.000;\"\";\"\""), Lanraren.Grid.GridReadOnly, Tsv, Export, Report]
        public double RtFidSemiPolar
        {
            get { return _rtFidSemiPolar; }

            set
            {
                if (Math.Abs(_rtFidSemiPolar - value) < 0.00000001) return;
                _rtFidSemiPolar = value;
                OnModified();
            }
        }

        [Lanraren.Grid.GridColumn("RI SP"), Lanraren.Grid.GridToolTip("Average semi polar retention index"),
         Lanraren.Grid.GridFormat("0;\"\";\"\""), Lanraren.Grid.GridReadOnly, Tsv, Export, Report]
        public double RiSemiPolar
        {
            get { return _riSemiPolar; }

            set
            {
                if (Math.Abs(_riSemiPolar - value) < 0.00000001) return;
                _riSemiPolar = value;
                OnModified();
            }
        }

        /// <summary>
        /// Filled by CalculatePeakTotals from every peak's FidArea, TIC peaks included, not just
        /// FID peaks.
        /// </summary>
        [Lanraren.Grid.GridColumn("S FArea"), Lanraren.Grid.GridToolTip("FID area sum"),
         Lanraren.Grid.GridFormat("0;\"\";\"\""), Lanraren.Grid.GridReadOnly, Tsv, Export, Report]
        public double FidAreaSum
        {
            get { return _fidAreaSum; }

            set
            {
                if (Math.Abs(_fidAreaSum - value) < 0.00000001) return;
                _fidAreaSum = value;
                OnModified();
            }
        }

        [Lanraren.Grid.GridColumn("M FArea"), Lanraren.Grid.GridToolTip("FID area of the main peak"),
         Lanraren.Grid.GridFormat("0;\"\";\"\""), Lanraren.Grid.GridReadOnly, Tsv, Export, Report]
        public double FidAreaMax
        {
            get { return _fidAreaMax; }

            set
            {
                if (Math.Abs(_fidAreaMax - value) < 0.00000001) return;
                _fidAreaMax = value;
                OnModified();
            }
        }

        [Lanraren.Grid.GridColumn("TIC Count"), Lanraren.Grid.GridToolTip("Number of peaks in TIC"),
         Lanraren.Grid.GridFormat("0;\"\";\"\""), Lanraren.Grid.GridReadOnly, Export, Report]
        public int PeakTicCount
        {
            // Counted anew on every read by scanning Peaks, so it always follows the current list,
            // unlike the stored averages.
            get { return Peaks.Count(p => p.ChromatogramType == ChromatogramType.Tic); }
        }

        [Lanraren.Grid.GridColumn("FID Count"), Lanraren.Grid.GridToolTip("Number of peaks in FID"),
         Lanraren.Grid.GridFormat("0;\"\";\"\""), Lanraren.Grid.GridReadOnly, Export, Report]
        public int PeakFidCount
        {
            get { return Peaks.Count(p => p.ChromatogramType == ChromatogramType.Fid); }
        }

        [Lanraren.Grid.GridColumn("A Compound"), Lanraren.Grid.GridToolTip("Accepted compound name"),
         Lanraren.Grid.GridContentAlign(TenTec.Windows.iGridLib.iGContentAlignment.MiddleLeft), Export, Report]
        public string Name
        {
            // Null when there is no accepted peak. The setter writes the name to every peak, so
            // the accepted one and all the others agree.
            get { return AcceptedPeak?.CompoundName; }
            set { Peaks.ForEach(p => p.CompoundName = value); }
        }

        [Lanraren.Grid.GridColumn("A Library"), Lanraren.Grid.GridToolTip("Accepted library filename"),
         Lanraren.Grid.GridContentAlign(TenTec.Windows.iGridLib.iGContentAlignment.MiddleLeft), Export, Report]
        public string LibraryWithoutExtension
        {
            get
            {
                // Stripping the extension twice removes two suffixes, so "lib.msp.gz" becomes
                // "lib". With no accepted peak or no file name, the empty string gives an empty
                // result.
                return Path.GetFileNameWithoutExtension(Path.GetFileNameWithoutExtension(AcceptedPeak?.LibraryFileName ??
                                                                                         string.Empty));
            }
        }

        [Lanraren.Grid.GridColumn("A Iupac"), Lanraren.Grid.GridToolTip("Accepted Jalmeto IUPAC"),
         Lanraren.Grid.GridContentAlign(TenTec.Windows.iGridLib.iGContentAlignment.MiddleLeft), Export, Report]
        public string Iupac
        {
            get { return AcceptedPeak?.JalmetoIupac; }
        }

        [Lanraren.Grid.GridColumn("A LRI"), Lanraren.Grid.GridToolTip("Accepted library retention index"),
         Lanraren.Grid.GridFormat("0;#;#"),
         Lanraren.Grid.GridContentAlign(TenTec.Windows.iGridLib.iGContentAlignment.MiddleLeft), Export, Report]
        public int LibRi
        {
            // -1 marks "no accepted peak", which cannot be mistaken for a real library index.
            get { return AcceptedPeak?.LibRi ?? -1; }
        }

        [Lanraren.Grid.GridColumn("A RT"), Lanraren.Grid.GridToolTip("Accepted RT"),
         Lanraren.Grid.GridFormat("0.000;\"\";\"\""),
         Lanraren.Grid.GridContentAlign(TenTec.Windows.iGridLib.iGContentAlignment.MiddleLeft), Export, Report]
        public double AcceptedRt
        {
            // -1 when there is no accepted peak. The negative section of the format shows it as a
            // blank cell.
            get { return AcceptedPeak?.Rt ?? -1; }
        }

        [Lanraren.Grid.GridColumn("A RI"), Lanraren.Grid.GridToolTip("Accepted RI"), Lanraren.Grid.GridFormat("0;#;#"),
         Lanraren.Grid.GridContentAlign(TenTec.Windows.iGridLib.iGContentAlignment.MiddleLeft), Export, Report]
        public double AcceptedRi
        {
            get { return AcceptedPeak?.Ri ?? -1; }
        }

        [Lanraren.Grid.GridColumn("A CAS"), Lanraren.Grid.GridToolTip("Accepted CAS"),
         Lanraren.Grid.GridContentAlign(TenTec.Windows.iGridLib.iGContentAlignment.MiddleRight), Export, Report]
        public string Cas
        {
            get { return AcceptedPeak?.Cas; }
            set { Peaks.ForEach(p => p.Cas = value); }
        }

        [Lanraren.Grid.GridColumn("Reviewed"), Lanraren.Grid.GridToolTip("ReviewStatus"),
         Lanraren.Grid.GridContentAlign(TenTec.Windows.iGridLib.iGContentAlignment.MiddleCenter), Export, Report]
        public string ReviewStatus
        {
            get
            {
                // Collects the distinct statuses across all peaks. Two or more distinct values
                // show as "[mixed]", and one value is shown as text.
                var r = Peaks.Select(p => p.ReviewStatus).Distinct().ToArray();
                return r.Length > 1 ? "[mixed]" : $"{r.FirstOrDefault()}";
            }
        }

        [Lanraren.Grid.GridColumn("A FEMA"), Lanraren.Grid.GridToolTip("Accepted Jalmeto FEMA"),
         Lanraren.Grid.GridFormat("00000000;#;#"),
         Lanraren.Grid.GridContentAlign(TenTec.Windows.iGridLib.iGContentAlignment.MiddleRight), Export, Report]
        public int JalmetoFema
        {
            // 0 means no accepted peak. The format pads real numbers to eight digits, so 42 shows
            // as 00000042, while the zero section "#" leaves 0 blank.
            get { return AcceptedPeak?.JalmetoFema ?? 0; }
            set { Peaks.ForEach(p => p.JalmetoFema = value); }
        }

        [Lanraren.Grid.GridColumn("A FItem"), Lanraren.Grid.GridToolTip("Accepted Jalmeto Item"),
         Lanraren.Grid.GridFormat("00000000;#;#"),
         Lanraren.Grid.GridContentAlign(TenTec.Windows.iGridLib.iGContentAlignment.MiddleRight), Export, Report]
        public int JalmetoItem
        {
            get { return AcceptedPeak?.JalmetoItemNumber ?? 0; }
            set { Peaks.ForEach(p => p.JalmetoItemNumber = value); }
        }

        [Lanraren.Grid.GridColumn("A CID"), Lanraren.Grid.GridToolTip("Accepted Jalmeto CID"),
         Lanraren.Grid.GridFormat("00000000;#;#"),
         Lanraren.Grid.GridContentAlign(TenTec.Windows.iGridLib.iGContentAlignment.MiddleRight), Export, Report]
        public int JalmetoCid
        {
            get { return AcceptedPeak?.JalmetoCid ?? 0; }
            set { Peaks.ForEach(p => p.JalmetoCid = value); }
        }

        [Lanraren.Grid.GridColumn("A COC"), Lanraren.Grid.GridToolTip("Accepted Jalmeto COC"),
         Lanraren.Grid.GridFormat("00000000;#;#"),
         Lanraren.Grid.GridContentAlign(TenTec.Windows.iGridLib.iGContentAlignment.MiddleRight), Export, Report]
        public int JalmetoCoc
        {
            get { return AcceptedPeak?.JalmetoCoc ?? 0; }
            set { Peaks.ForEach(p => p.JalmetoCoc = value); }
        }

        [Lanraren.Grid.GridColumn("A Formula"), Lanraren.Grid.GridToolTip("Accepted Chemical formula"),
         Lanraren.Grid.GridContentAlign(TenTec.Windows.iGridLib.iGContentAlignment.MiddleLeft), Export, Report]
        public string Formula
        {
            get { return AcceptedPeak?.Formula; }
            set { Peaks.ForEach(p => p.Formula = value); }
        }

        [Lanraren.Grid.GridColumn("A MW"), Lanraren.Grid.GridToolTip("Accepted Molecular weight"),
         Lanraren.Grid.GridContentAlign(TenTec.Windows.iGridLib.iGContentAlignment.MiddleRight),
         Lanraren.Grid.GridFormat("0.0;\"\";\"\""), Export, Report]
        public double? Mw
        {
            get { return AcceptedPeak?.Mw; }
            // A null weight is written to each peak as -1.
            set { Peaks.ForEach(p => p.Mw = value ?? -1); }
        }

        [Lanraren.Grid.GridColumn("Curve"), Lanraren.Grid.GridToolTip("Curve or area"),
         Lanraren.Grid.GridContentAlign(TenTec.Windows.iGridLib.iGContentAlignment.MiddleRight),
         Lanraren.Grid.GridFormat("0.0;\"\";\"\"")]
        public double? CurveOfArea
        {
            // Takes the area of the first TIC peak in list order, or null when there is none.
            // Because it has no Tsv or Export attribute, it appears only in the grid.
            get { return Peaks.FirstOrDefault(p => p.ChromatogramType == ChromatogramType.Tic)?.Area; }
        }

        /// <summary>
        /// The sample's peak that the reports show: the highest chromatogram type, and among those
        /// the largest area; null when the sample has no peak here.
        /// </summary>
        public Peak GetReportPeak(Sample sample)
        {
            // All peaks are sorted before the sample filter, so the ordering rules apply only
            // among that sample's peaks. "Highest type" follows the numeric order of the
            // ChromatogramType values.
            return Peaks.OrderByDescending(p => p.ChromatogramType).ThenByDescending(p => p.Area).FirstOrDefault(p => p.Chromatogram.Sample == sample);
        }

        public Peak LargestFidAreaPeak
        {
            // Null for an empty lineup. OrderByDescending is stable, so when areas tie, the peak
            // that comes earlier in Peaks wins.
            get { return Peaks.OrderByDescending(p => p.FidArea).FirstOrDefault(); }
        }

        /// <summary>
        /// A shared palette for all lineups. Its length sets the wrap-around point for Color.
        /// </summary>
        public static Color[] DistinctColors = {
            Color.Green, Color.Orange, Color.Lime,
            Color.Purple, Color.Gray, Color.Brown,
            Color.Magenta, Color.Teal, Color.Yellow,
            Color.Pink, Color.Cyan, Color.Olive,
            Color.Coral
        };

        public Color Color
        {
            // The index wraps around the palette. With 13 colours, ColorIndex 14 gives 14 % 13 =
            // 1, which is Orange.
            get { return DistinctColors[ColorIndex % DistinctColors.Length]; }
        }

        [Report]
        public int ReportIndex { get; set; }

        /// <summary>
        /// Only phases listed in Chromatogram.ColumnPhases are visited, so stored values for any
        /// other phase keep their old figures. Each empty group gives 0 because Average throws on
        /// an empty sequence. Each assignment goes through a tolerant setter, so unchanged results
        /// do not fire OnModified.
        /// </summary>
        public void CalculatePeakTotals()
        {
            foreach (var phase in Chromatogram.ColumnPhases)
            {
                var fidPeaks = Peaks.Where(p =>
                    p.ChromatogramType == ChromatogramType.Fid && p.Chromatogram.Sample.ColumnPhase == phase).ToList();
                var ticPeaks = Peaks.Where(p =>
                    p.ChromatogramType == ChromatogramType.Tic && p.Chromatogram.Sample.ColumnPhase == phase).ToList();
                // The FID and TIC lists never share a peak, so the union holds both kinds.
                // Retention index is averaged over all of them, while retention time is averaged
                // per chromatogram type.
                var allPeaks = fidPeaks.Union(ticPeaks).ToList();

                switch (phase)
                {
                    case ColumnPhaseType.NonPolar:
                        RiNonPolar = allPeaks.Count == 0 ? 0 : allPeaks.Average(p => p.Ri);
                        // For example, TIC peaks at 10.0 and 10.2 on this phase give 10.1. A phase
                        // with no TIC peaks gives 0, which the grid shows blank.
                        RtTicNonPolar = ticPeaks.Count == 0 ? 0 : ticPeaks.Average(p => p.Rt);
                        RtFidNonPolar = fidPeaks.Count == 0 ? 0 : fidPeaks.Average(p => p.Rt);
                        break;
                    case ColumnPhaseType.SemiPolar:
                        RiSemiPolar = allPeaks.Count == 0 ? 0 : allPeaks.Average(p => p.Ri);
                        RtTicSemiPolar = ticPeaks.Count == 0 ? 0 : ticPeaks.Average(p => p.Rt);
                        RtFidSemiPolar = fidPeaks.Count == 0 ? 0 : fidPeaks.Average(p => p.Rt);
                        break;
                    case ColumnPhaseType.Polar:
                        RiPolar = allPeaks.Count == 0 ? 0 : allPeaks.Average(p => p.Ri);
                        RtTicPolar = ticPeaks.Count == 0 ? 0 : ticPeaks.Average(p => p.Rt);
                        RtFidPolar = fidPeaks.Count == 0 ? 0 : fidPeaks.Average(p => p.Rt);
                        break;
                }
            }

            // Area totals use every peak regardless of phase or chromatogram type.
            var all = Peaks.ToArray();
            FidAreaSum = all.Length == 0 ? 0 : all.Sum(p => p.FidArea);
            FidAreaMax = all.Length == 0 ? 0 : all.Max(p => p.FidArea);
            // Highest Match wins, and ties keep list order. An empty lineup gives null. The
            // AcceptedPeak field is not change-tracked, and AcceptedPeakIndex stays stale until
            // ReIndex runs.
            AcceptedPeak = all.OrderByDescending(p => p.Match).FirstOrDefault();
        }

        /// <summary>
        /// Returns the stored average, not a fresh one, so it reflects the last
        /// CalculatePeakTotals. It gives -1 for any phase outside the three handled.
        /// </summary>
        public double RetentionIndex(ColumnPhaseType phase)
        {
            switch (phase)
            {
                case ColumnPhaseType.NonPolar:
                    return RiNonPolar;
                case ColumnPhaseType.SemiPolar:
                    return RiSemiPolar;
                case ColumnPhaseType.Polar:
                    return RiPolar;
            }

            return -1;
        }

        /// <summary>
        /// Picks one of the six stored averages. Any other combination of type and phase falls
        /// through to -1.
        /// </summary>
        public double RetentionTime(ColumnPhaseType phase, ChromatogramType chromatogramType)
        {
            switch (chromatogramType)
            {
                case ChromatogramType.Fid:
                    switch (phase)
                    {
                        case ColumnPhaseType.NonPolar:
                            return RtFidNonPolar;
                        case ColumnPhaseType.SemiPolar:
                            return RtFidSemiPolar;
                        case ColumnPhaseType.Polar:
                            return RtFidPolar;
                    }

                    break;
                case ChromatogramType.Tic:
                    switch (phase)
                    {
                        case ColumnPhaseType.NonPolar:
                            return RtTicNonPolar;
                        case ColumnPhaseType.SemiPolar:
                            return RtTicSemiPolar;
                        case ColumnPhaseType.Polar:
                            return RtTicPolar;
                    }

                    break;
            }

            return -1;
        }

        /// <summary>
        /// The peaks are copied and repointed before the other lineup is deleted, because its
        /// OnDelete empties other.Peaks. Merge does not recompute the stored averages or
        /// AcceptedPeak.
        /// </summary>
        public void Merge(Lineup other)
        {
            Peaks.AddRange(other.Peaks);
            other.Peaks.ForEach(p => p.Lineup = this);
            other.Delete();
        }

        /// <summary>
        /// Only sets the flag. Nothing here clears it again.
        /// </summary>
        public void SetRequireLineup()
        {
            RequireLineup = true;
        }

        public ColumnPhaseType DominantPhase()
        {
            // Groups peaks by their sample's column phase and takes the largest group. Ties go to
            // the phase met first in Peaks, and an empty lineup gives NonPolar.
            return Peaks.GroupBy(p => p.Chromatogram.Sample.ColumnPhase).OrderByDescending(g => g.Count()).FirstOrDefault()
                       ?.Key ??
                   ColumnPhaseType.NonPolar;
        }

        public ChromatogramType DominantChromatogramType
        {
            get
            {
                // Same rule for chromatogram type. Ties go to the type met first, and an empty
                // lineup gives Tic.
                return Peaks.GroupBy(p => p.ChromatogramType).OrderByDescending(g => g.Count()).FirstOrDefault()?.Key ??
                       ChromatogramType.Tic;
            }
        }

        public double RetentionIndexDominantPhase()
        {
            // For example, three polar peaks and two non-polar ones give RiPolar.
            return RetentionIndex(DominantPhase());
        }

        public double RetentionTimeDominantPhase(ChromatogramType chromatogramType)
        {
            return RetentionTime(DominantPhase(), chromatogramType);
        }

        public double RetentionTimeDominantPhaseChromatogramType
        {
            get
            {
                // Regroups the peaks twice on every read, once for the phase and once for the
                // type.
                return RetentionTime(DominantPhase(), DominantChromatogramType);
            }
        }

        /// <summary>
        /// A public field, so setting it does not go through OnModified.
        /// </summary>
        public bool RequireLineup;
        /// <summary>
        /// Set by CalculatePeakTotals and ReReference. Every "A ..." column reads it, so all of
        /// them go empty or show their sentinel when it is null.
        /// </summary>
        public Peak AcceptedPeak;
        private double _fidAreaMax;
        private double _fidAreaSum;
        private double _riSemiPolar;
        private double _rtFidSemiPolar;
        private double _rtTicSemiPolar;
        private double _riPolar;
        private double _rtFidPolar;
        private double _rtTicPolar;
        private double _riNonPolar;
        private double _rtFidNonPolar;
        private double _rtTicNonPolar;
        private bool _isFidWithMs;
        private bool _isManual;
        /// <summary>
        /// -1 is the "unset" marker that makes ColorIndex fall back to PrimaryIndex.
        /// </summary>
        private int _colorIndex = -1;
    }
}
