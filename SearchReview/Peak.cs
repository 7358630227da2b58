/*
 * Represents one integrated chromatogram peak of a sample and holds its integration geometry,
 * spectra, library identification and quantitation values. Its setters raise OnModified only when
 * a value actually changes. A peak links to its chromatogram, to a correlate that groups FID and
 * MS peaks, to a lineup across samples, to its hits and to its spectra. ReIndex stores these links
 * as integer indices, and ReReference rebuilds them from the batch lists using those indices.
 * Derived report values, such as FID equivalent area, FID amount and reference comparisons, are
 * recomputed from the linked objects on every read. OnDelete and Merge keep the links consistent
 * and flag nearby lineups through SetRequireLineup.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Lanraren;
using Lanraren.Extensions;
using Lanraren.Grid;
using MoreLinq;
using TenTec.Windows.iGridLib;
using Spectrum = SearchReview.Spectrum;

namespace SearchReview
{
    /// <summary>
    /// A peak
    /// </summary>
    public class Peak : Item
    {
        #region Fields

        /// <summary>
        /// Cached result spectrum, built lazily by the Spectrum getter from PeakSpectrum minus
        /// BackgroundSpectrum; it is dropped whenever either source spectrum is replaced.
        /// </summary>
        private Spectrum _spectrum;
        /// <summary>
        /// Re-entry guard for SetRequireLineup, true only while that method runs.
        /// </summary>
        private bool _inSetRequireLineup;
        private Spectrum _peakSpectrum;
        private Spectrum _backgroundSpectrum;
        private ChromatogramPoints _chromatogramPoints;
        private ReportCalculation _reportCalculation;
        /// <summary>
        /// Whether the report choice was set by hand; CalculateReportCalculation writes this field
        /// directly on correlated peaks, bypassing the property and its OnModified.
        /// </summary>
        private bool _manualReportCalculation;
        private Hit _acceptedHit;
        private Correlate _correlate;
        private Lineup _lineup;
        private double _rt;
        private double _ri;
        private double _area;
        private double _width;
        private double _height;
        private bool _deconvoluted;
        /// <summary>
        /// Starts at -1, unlike the other numeric fields, which start at 0.
        /// </summary>
        private int _degreeOfUnsaturation = -1;

        private ReviewStatus _reviewStatus;
        private bool _isManualHit;
        private double _startX;
        private double _endX;
        private double _startY;
        private double _endY;
        private double _startBl;
        private double _endBl;
        private int _aromaticRingCount;
        private double _calculatedRrf;
        private double _manualRrf;
        private double _istdRrf;
        private double _istdConc;
        private double _manualIstdConc;
        private Peak _istd;
        private string _name;
        private string _compoundName;
        private string _compoundGroup;
        private string _additionalCompoundName;
        private bool _compoundNameUncertain;
        private int _jalmetoCoc;
        private int _jalmetoCid;
        private string _jalmetoIupac;
        private int _jalmetoFema;
        private double _jalmetoRrf;
        private int _jalmetoItemNumber;
        private string _cas;
        private string _formula;
        private double _mw;
        private int _match;
        private int _libRi;
        /// <summary>
        /// Stored as an int; the RiDelta property truncates assigned doubles and reads NaN when
        /// either retention index is below 1.1.
        /// </summary>
        private int _riDelta;
        private int _riMatch;
        private int _riQuality;
        private string _comment;
        private byte _batchMatch;
        public int ColorIndex;

        #endregion


        #region Initialization

        /// <summary>
        /// Every peak starts with an empty hit list, so Hits is not null unless something assigns
        /// null through its setter.
        /// </summary>
        public Peak()
        {
            Hits = new List<Hit>();
        }

        /// <summary>
        /// Chains to the parameterless constructor, then adds itself to the given list, which must
        /// not be null.
        /// </summary>
        public Peak(IItemList list) : this()
        {
            List = list;
            List.Add(this);
        }

        #endregion


        #region Properties

        /// <summary>
        /// Return this, or .Correlate.MainMsPeak for an unnamed FID peak:
        /// name and ri can be copied from main MS peak
        /// </summary>
        public Peak NamePeak => ChromatogramType == ChromatogramType.Fid && string.IsNullOrEmpty(CompoundName) ? Correlate.MainMsPeak ?? this : this;

        /// <summary>
        /// The hits of this peak
        /// </summary>
        public List<Hit> Hits { get; set; }

        /// <summary>
        /// Reference setters like this one compare by reference and raise OnModified only on
        /// change; the matching index property holds the form that ReIndex writes and ReReference
        /// reads.
        /// </summary>
        public Hit AcceptedHit
        {
            get { return _acceptedHit; }
            set
            {
                if (_acceptedHit == value) return;
                _acceptedHit = value;
                OnModified();
            }
        }

        /// <summary>
        /// Index of AcceptedHit in the batch hit list, or -1 when there is none.
        /// </summary>
        [Export]
        [Tsv]
        public int AcceptedHitIndex { get; set; }

        public Correlate Correlate
        {
            get { return _correlate; }
            set
            {
                if (_correlate == value) return;
                _correlate = value;
                OnModified();
            }
        }

        [Export]
        [Tsv]
        public int CorrelateIndex { get; set; }

        public Lineup Lineup
        {
            get { return _lineup; }
            set
            {
                if (_lineup == value) return;
                _lineup = value;
                OnModified();
            }
        }

        [Export]
        [Tsv]
        public int LineupIndex { get; set; }

        public Chromatogram Chromatogram { get; set; }

        /// <summary>
        /// ReReference reads this without a range check, so it must point into the batch
        /// chromatogram list.
        /// </summary>
        [Export]
        [Tsv]
        public int ChromatogramIndex { get; set; }

        [Tsv]
        public bool Selected { get; set; }

        public Spectrum Spectrum
        {
            get
            {
                // Returns the cached result while one exists; otherwise it builds a new one,
                // created directly rather than through NewSpectrum.
                if (_spectrum != null) return _spectrum;
                _spectrum = new Spectrum{SpectrumType = SpectrumType.Result, Peak = this};
                // Without peak spectrum data the new result stays empty but is still cached, so
                // later reads return the same empty spectrum until a source spectrum is replaced.
                if (PeakSpectrum == null || !PeakSpectrum.HasData()) return _spectrum;
                if (BackgroundSpectrum == null || !BackgroundSpectrum.HasData())
                {
                    // Without a usable background, the peak points are taken through Clone and the
                    // title is taken unchanged.
                    _spectrum.SpectrumPoints = (SpectrumPoints)PeakSpectrum.SpectrumPoints.Clone();
                    _spectrum.Title = PeakSpectrum.Title;
                    return _spectrum;
                }
                // With both present, the points are the peak spectrum minus the background, and
                // the title gets the background title in brackets, e.g. "A (B)".
                _spectrum.SpectrumPoints = SpectrumPoints.Subtract(PeakSpectrum.SpectrumPoints, BackgroundSpectrum.SpectrumPoints);
                _spectrum.Title = PeakSpectrum.Title + " (" + BackgroundSpectrum.Title + ")";
                return _spectrum;
            }
            set
            {
                // The assigned value is ignored. The setter acts only when a cached spectrum
                // exists and is not yet deleted: it deletes that spectrum and clears the cache so
                // the next read rebuilds it. With no cache it returns at once.
                if (_spectrum?.Deleted != false) return;
                _spectrum?.Delete();
                _spectrum = null;
                OnModified();
            }
        }

        public void SetRequireLineup()
        {
            // Guards against re-entry on this peak while the loops below run; the finally block
            // resets the flag even if a call throws.
            if (_inSetRequireLineup) return;
            _inSetRequireLineup = true;
            try
            {
                // For each column phase, lineups near this peak's lineup are flagged through
                // Lineup.SetRequireLineup, so Lineup must not be null. When the lineup has a
                // retention index, nearness is by index: RI 1500 flags lineups with RI strictly
                // between 1400 and 1600.
                foreach (ColumnPhaseType phase in Enum.GetValues(typeof (ColumnPhaseType)))
                {
                    double ri = Lineup.RetentionIndex(phase);
                    // The lineup list is enumerated from a copy, so flagging lineups cannot
                    // disturb the enumeration of the batch list itself.
                    if (ri > 0)
                        Batch.LineupList.ToArray().Where(l => Math.Abs(l.RetentionIndex(phase) - ri) < 100)
                            .ForEach(l => l.SetRequireLineup());
                    else
                    {
                        // Without a retention index, each chromatogram type with a positive
                        // retention time flags lineups within 1 time unit, e.g. RT 12.3 flags
                        // those strictly between 11.3 and 13.3.
                        foreach (ChromatogramType chromatogramType in Enum.GetValues(typeof (ChromatogramType)))
                        {
                            double rt = Lineup.RetentionTime(phase, chromatogramType);
                            if (rt > 0)
                                Batch.LineupList.ToList().Where(l =>
                                {
                                    double rti = l.RetentionTime(phase, chromatogramType);
                                    return Math.Abs(rti - rt) < 1;
                                }).ForEach(l => l.SetRequireLineup());
                        }
                    }
                }
            }
            finally
            {
                _inSetRequireLineup = false;
            }
        }

        /// <summary>
        /// Spectrum at time point
        /// </summary>
        public Spectrum PeakSpectrum
        {
            get { return _peakSpectrum; }
            set
            {
                // Replacing the peak spectrum deletes the old one if it is not already deleted and
                // drops the cached result spectrum, so Spectrum rebuilds from the new source on
                // its next read.
                if (_peakSpectrum?.Deleted == false) _peakSpectrum?.Delete();
                _spectrum?.Delete();
                _spectrum = null;
                _peakSpectrum = value;
                OnModified();
            }
        }

        [Export]
        [Tsv]
        public int PeakSpectrumIndex { get; set; }

        /// <summary>
        /// Background spectrum before and after peak
        /// </summary>
        public Spectrum BackgroundSpectrum
        {
            get { return _backgroundSpectrum; }
            set
            {
                // Same rules as PeakSpectrum: the old background is deleted and the cached result
                // is dropped.
                if (_backgroundSpectrum?.Deleted == false) _backgroundSpectrum?.Delete();
                _spectrum?.Delete();
                _spectrum = null;
                _backgroundSpectrum = value;
                OnModified();
            }
        }

        [Tsv]
        public int BackgroundSpectrumIndex { get; set; }

        #endregion


        /// <summary>
        /// Tears the peak down in order: owned spectra, hits, lineup and chromatogram links,
        /// correlate, and last the batch peak list entry.
        /// </summary>
        protected override void OnDelete()
        {
            // Removes every spectrum owned by this peak, plus any null entries, from the batch
            // spectrum list.
            Batch.SpectrumList.RemoveAll(s => s == null || s.Peak == this);
            // Hits is copied before each hit is deleted, so the loop keeps working even if a
            // deletion changes Hits.
            Hits.ToList().ForEach(h => h.Delete());
            AcceptedHit?.Delete();
            AcceptedHit = null;
            AcceptedHitIndex = -1;
            if (Lineup != null)
            {
                // SetRequireLineup runs while Lineup is still attached, because it reads this
                // lineup's retention values.
                SetRequireLineup();
                // Splices the peak out of the import chain by linking its neighbours to each
                // other.
                if (PreviousOnChromatogram != null) PreviousOnChromatogram.NextOnChromatogram = NextOnChromatogram;
                if (NextOnChromatogram != null) NextOnChromatogram.PreviousOnChromatogram = PreviousOnChromatogram;
                // Removal from the chromatogram's peak list happens only in this branch, that is,
                // only for peaks that have a lineup.
                Chromatogram.Peaks.Remove(this);
                Lineup.Peaks.Remove(this);
                // A lineup left without peaks is deleted. Otherwise its totals are recalculated
                // and its accepted peak is cleared if it was this peak.
                if (Lineup.Peaks.Count == 0) Lineup.Delete();
                else
                {
                    Lineup.CalculatePeakTotals();
                    if (Lineup.AcceptedPeak == this) Lineup.AcceptedPeak = null;
                }
            }

            if (Correlate != null)
            {
                // The correlate is deleted once its last peak has been removed.
                Correlate.Peaks.Remove(this);
                if (Correlate.Peaks.Count == 0) Correlate.Delete();
            }

            Batch.PeakList.Remove(this);
        }

        /// <summary>
        /// Creates the hit through the batch hit list, gives it a new library entry, and links it
        /// to this peak in both directions.
        /// </summary>
        public Hit NewHit()
        {
            Hit hit = Batch.HitList.NewHit();
            hit.NewLibEntry();
            hit.Peak = this;
            Hits.Add(hit);
            return hit;
        }

        /// <summary>
        /// Each spectrum comes from the batch spectrum list and is owned by this peak, which is
        /// what OnDelete matches on when it removes spectra.
        /// </summary>
        private Spectrum NewSpectrum(SpectrumType type)
        {
            Spectrum spectrum = Batch.SpectrumList.NewSpectrum();
            spectrum.Peak = this;
            spectrum.SpectrumType = type;
            return spectrum;
        }

        public Spectrum NewSpectrum(SpectrumType type, string spectrumBase64)
        {
            Spectrum spectrum = NewSpectrum(type);
            spectrum.SpectrumBase64 = spectrumBase64;
            // The title is just the spectrum type's name.
            spectrum.Title = string.Format("{0}", type);
            return spectrum;
        }

        public Spectrum NewSpectrum(SpectrumType type, SpectrumPoints points, params DataRange[] ranges)
        {
            Spectrum spectrum = NewSpectrum(type);
            spectrum.SpectrumPoints = points;
            // The title is built from the given data ranges.
            spectrum.Title = SearchReview.Spectrum.RangeTitle(ranges);
            return spectrum;
        }

        #region Grid columns and Exported reporting properties

        [GridColumn("Sample"), GridToolTip("Sample index"), GridReadOnly]
        [Export]
        public int SamplePrimaryIndex => Chromatogram.Sample.PrimaryIndex;

        [GridColumn("Lineup"), GridToolTip("Lineup index"), GridReadOnly]
        [Export]
        public int LineupPrimaryIndex => Lineup?.PrimaryIndex ?? -1;

        /// <summary>
        /// Unlike LineupPrimaryIndex, which shows -1 without a lineup, this column reads Lineup
        /// without a null check.
        /// </summary>
        [GridColumn("Lineups"), GridToolTip("Lineup count"), GridReadOnly]
        [Export]
        public int LineupSize => Lineup.Peaks.Count;

        [GridColumn("Hits"), GridToolTip("Hit count"), GridReadOnly]
        [Export]
        public int HitCount => Hits.Count;

        /// <summary>
        /// The valid quant peak of the sample at this retention time (within 0.02)
        /// with the same CAS number
        /// </summary>
        public QuantitationDataSet.PeakRow QuantPeak => Chromatogram.Sample.QuantPeaks.FirstOrDefault(p => 
            p.IsValid() && Math.Abs(p.RetentionTime - Rt) < 0.02 &&
            p.GetTargetCompoundRowParent()?.IsCASNumberNull() == false &&
            p.GetTargetCompoundRowParent().CASNumber == Cas);

        /// <summary>
        /// QuantPeak is searched again on every read. A match needs a valid row within 0.02 of Rt
        /// (Rt 12.345 matches a row at 12.36 but not one at 12.37) and a non-null CAS equal to Cas
        /// under an exact, case-sensitive comparison.
        /// </summary>
        [GridColumn("QNT"), GridToolTip("Found by Quant (>QValue, >Limit of detection)"), GridReadOnly]
        [Export, Report]
        public bool IsQuantFound => QuantPeak != null;

        /// <summary>
        /// Shows 0 when no quant peak is found or its final concentration is null.
        /// </summary>
        [GridColumn("QNT FC"), GridToolTip("Quant final concentration"), GridFormat("0.00;#;#"), GridReadOnly]
        [Export, Report]
        public double QuantConcentration => QuantPeak?.IsFinalConcentrationNull() == false ? QuantPeak.FinalConcentration : 0;

        /// <summary>
        /// Area as a percent of the chromatogram's area sum, e.g. 250 of 10000 gives 2.5.
        /// TicAreaPercent and ChromatogramAreaPercent use the same formula, so the denominator is
        /// the sum of whichever chromatogram this peak is on. A zero sum yields infinity or NaN.
        /// </summary>
        [GridColumn("FID Ar%"), GridToolTip("FID Area%"), GridFormat("0.0000;#;#"), GridReadOnly]
        [Export, Report]
        public double FidAreaPercent => Area / Chromatogram.AreaSum * 100;

        [GridColumn("TIC Ar%"), GridToolTip("TIC Area%"), GridFormat("0.0000;#;#"), GridReadOnly]
        [Export, Report]
        public double TicAreaPercent => Area / Chromatogram.AreaSum * 100;

        /// <summary>
        /// This column, CorrelateSize, CorrelateManual and CorrelatePeakCount all read Correlate
        /// without a null check.
        /// </summary>
        [GridColumn("Correlate"), GridToolTip("Correlate index"), GridReadOnly]
        [Export]
        public int CorrelatePrimaryIndex => Correlate.PrimaryIndex;

        [GridColumn("Correlates"), GridToolTip("Correlate count"), GridReadOnly]
        [Export]
        public int CorrelateSize => Correlate.Peaks.Count;

        [GridColumn("MCorrelate"), GridToolTip("Manual correlated"), GridReadOnly]
        [Export]
        public bool CorrelateManual => Correlate.IsManual;

        /// <summary>
        /// Packs correlate index and chromatogram type into one sortable number, e.g. index 12 with
        /// a type value of 1 gives 120001. It uses the stored CorrelateIndex, which holds the
        /// current link only after ReIndex.
        /// </summary>
        [GridColumn("Rel"), GridToolTip("Correlation relation"), GridReadOnly]
        [Export]
        public int CorrelationRelation => CorrelateIndex * 10000 + (int)ChromatogramType;

        [GridColumn("RT"), GridToolTip("Retention time"), GridFormat("0.000;#;#"), GridReadOnly]
        [Tsv]
        [Export, ExportLineup]
        [Report]
        public double Rt
        {
            get { return _rt; }
            set
            {
                // Differences below 1E-8 count as equal, so assigning a value that differs only by
                // rounding raises no OnModified; the other double setters follow the same rule.
                if (Math.Abs(_rt - value) < 1E-8) return;
                _rt = value;
                OnModified();
            }
        }

        [GridColumn("RI"), GridToolTip("Retention index"), GridFormat("0;#;#"), GridReadOnly]
        [Tsv]
        [Export, ExportLineup]
        [Report]
        public double Ri
        {
            get { return _ri; }
            set
            {
                if (Math.Abs(_ri - value) < 1E-8) return;
                _ri = value;
                OnModified();
            }
        }

        [GridColumn("Area"), GridToolTip("Area"), GridFormat("0;#;#"), GridReadOnly]
        [Export, ExportLineup]
        [Tsv]
        [Report]
        public double Area
        {
            get { return _area; }
            set
            {
                if (Math.Abs(_area - value) < 1E-8) return;
                _area = value;
                OnModified();
            }
        }

        /// <summary>
        /// FID corrected area percent on sample level (all peaks)
        /// </summary>
        [Report]
        public double FidCorrectedAreaPercent => FidArea / Chromatogram.Peaks.Where(p => p.ReportCalculation > 0 && !p.IsIstd).Sum(p => p.FidArea) * 100;
        
        /// <summary>
        /// Area percent on sample level (all peaks)
        /// </summary>
        [Report]
        public double AreaPercent => Area / Chromatogram.Peaks.Where(p => p.ReportCalculation > 0 && !p.IsIstd).Sum(p => p.Area) * 100;

        /// <summary>
        /// Area percent on of sample TIC level (all peaks)
        /// </summary>
        [Report]
        public double ChromatogramAreaPercent => Area / Chromatogram.AreaSum * 100;

        [GridColumn("Width"), GridToolTip("Width"), GridFormat("0.000;#;#"), GridReadOnly]
        [Export]
        [Tsv]
        [Report]
        public double Width
        {
            get { return _width; }
            set
            {
                if (Math.Abs(_width - value) < 1E-8) return;
                _width = value;
                OnModified();
            }
        }

        [GridColumn("Height"), GridToolTip("Height"), GridFormat("0;#;#"), GridReadOnly]
        [Export, ExportLineup]
        [Tsv]
        [Report]
        public double Height
        {
            get { return _height; }
            set
            {
                if (Math.Abs(_height - value) < 1E-8) return;
                _height = value;
                OnModified();
            }
        }

        /// <summary>
        /// Decides whether ChromatogramPoints are stored (true) or cut from the sample chromatogram
        /// (false), and whether ChromatogramBase64 returns data.
        /// </summary>
        [GridColumn("Dec"), GridToolTip("Is deconvoluted"), GridReadOnly]
        [Export]
        [Tsv]
        [Report]
        public bool Deconvoluted
        {
            get { return _deconvoluted; }
            set
            {
                if (_deconvoluted == value) return;
                _deconvoluted = value;
                OnModified();
            }
        }

        [GridColumn("Report"), GridToolTip("Report calculation")]
        [Export]
        [Tsv]
        [Report]
        public ReportCalculation ReportCalculation
        {
            get { return _reportCalculation; }
            set
            {
                // Any assignment first marks the choice as manual. If that flag flips,
                // CalculateReportCalculation and OnModified run before the new value is stored.
                // The setter has no equality check and no OnModified call of its own.
                ManualReportCalculation = true;
                _reportCalculation = value;
                // An FID peak set above zero excludes every MS peak of its correlate. The value is
                // written to their fields, so their manual flags stay as they are.
                if (Correlate != null && ChromatogramType == ChromatogramType.Fid && ReportCalculation > 0)
                    Correlate.MsPeaks.ForEach(p => p._reportCalculation = ReportCalculation.Exclude);
                // Recalculates with the new value in place; the last rule there still excludes FID
                // peaks if any MS peak remains above zero.
                CalculateReportCalculation();
            }
        }

        /// <summary>
        /// Spreads report choices across the correlated peaks by writing fields directly, which
        /// raises no OnModified. It does nothing without a correlate. Example: MS peaks A and B
        /// with FID peak F, none manual, gives Report for A and B and Exclude for F.
        /// </summary>
        public void CalculateReportCalculation()
        {
            if (Correlate != null)
            {
                // prio 1: manual set
                if (Correlate.MsPeaks.Any(p => p.ManualReportCalculation))
                    Correlate.FidPeaks.ForEach(p => p._manualReportCalculation = false);
                else if (Correlate.FidPeaks.Any(p => p.ManualReportCalculation))
                    Correlate.MsPeaks.ForEach(p => p._manualReportCalculation = false);
                // prio 2: report MS peaks when present, else FID peaks
                else if (!Correlate.Peaks.Any(p => p.ManualReportCalculation))
                {
                    if (Correlate.MsPeaks.Any())
                    {
                        Correlate.MsPeaks.ForEach(p => p._reportCalculation = ReportCalculation.Report);
                        Correlate.FidPeaks.ForEach(p => p._reportCalculation = ReportCalculation.Exclude);
                    }
                    else
                        Correlate.FidPeaks.ForEach(p => p._reportCalculation = ReportCalculation.Report);
                }
                // This applies in every case, manual or not: while any MS peak is above zero,
                // every FID peak of the correlate is excluded, so a reported MS peak always wins
                // over FID.
                if (Correlate.MsPeaks.Any(p => p.ReportCalculation > 0))
                    Correlate.FidPeaks.ForEach(p => p._reportCalculation = ReportCalculation.Exclude);
            }
        }

        [GridColumn("MReport"), GridToolTip("Manual report calculation"), Export]
        [Report]
        [Tsv]
        public bool ManualReportCalculation
        {
            get { return _manualReportCalculation; }
            set
            {
                if (_manualReportCalculation == value) return;
                _manualReportCalculation = value;
                // A changed flag recalculates the correlate's choices before OnModified;
                // CalculateReportCalculation writes fields only, so it never calls back into this
                // setter.
                CalculateReportCalculation();
                OnModified();
            }
        }

        [Report]
        public bool ReportHighlight => ReportCalculation == ReportCalculation.Highlight;

        [GridColumn("Review"), GridToolTip("Review status")]
        [Export]
        [Tsv]
        [Report]
        public ReviewStatus ReviewStatus
        {
            get { return _reviewStatus; }
            set
            {
                if (_reviewStatus == value) return;
                _reviewStatus = value;
                // Setting the status to Unknown also clears the identification of this peak and of
                // its correlated FID peak; any other status leaves the identification in place.
                if (_reviewStatus == ReviewStatus.Unknown) ClearIdentification();
                OnModified();
            }
        }

        [GridColumn("MHit"), GridToolTip("Is manual hit"), GridReadOnly]
        [Export]
        [Tsv]
        [UseNamePeak]
        public bool IsManualHit
        {
            get { return _isManualHit; }
            set
            {
                if (_isManualHit == value) return;
                _isManualHit = value;
                OnModified();
            }
        }

        /// <summary>
        /// StartX and EndX bound the integration in retention time; ChromatogramPoints, Contains,
        /// Merge and the RI conversions all read them.
        /// </summary>
        [GridColumn("StartX"), GridToolTip("Integration line start time"), GridFormat("0.000;#;#"), GridReadOnly]
        [Export]
        [Tsv]
        [Report]
        public double StartX
        {
            get { return _startX; }
            set
            {
                if (Math.Abs(_startX - value) < 1E-8) return;
                _startX = value;
                OnModified();
            }
        }

        [GridColumn("EndX"), GridToolTip("Integration line end time"), GridFormat("0.000;#;#"), GridReadOnly]
        [Export]
        [Tsv]
        [Report]
        public double EndX
        {
            get { return _endX; }
            set
            {
                if (Math.Abs(_endX - value) < 1E-8) return;
                _endX = value;
                OnModified();
            }
        }

        [GridColumn("StartY"), GridToolTip("Integration signal start level"), GridFormat("0;#;#"), GridReadOnly]
        [Export]
        [Tsv]
        public double StartY
        {
            get { return _startY; }
            set
            {
                if (Math.Abs(_startY - value) < 1E-8) return;
                _startY = value;
                OnModified();
            }
        }

        [GridColumn("EndY"), GridToolTip("Integration signal end level"), GridFormat("0;#;#"), GridReadOnly]
        [Export]
        [Tsv]
        public double EndY
        {
            get { return _endY; }
            set
            {
                if (Math.Abs(_endY - value) < 1E-8) return;
                _endY = value;
                OnModified();
            }
        }

        /// <summary>
        /// StartBl and EndBl are the baseline levels that ChromatogramPoints adds as its first and
        /// last points, closing the peak shape along the integration line.
        /// </summary>
        [GridColumn("StartBl"), GridToolTip("Integration line start level"), GridFormat("0;#;#"), GridReadOnly]
        [Export]
        [Tsv]
        public double StartBl
        {
            get { return _startBl; }
            set
            {
                if (Math.Abs(_startBl - value) < 1E-8) return;
                _startBl = value;
                OnModified();
            }
        }

        [GridColumn("EndBl"), GridToolTip("Integration line end level"), GridFormat("0;#;#"), GridReadOnly]
        [Export]
        [Tsv]
        public double EndBl
        {
            get { return _endBl; }
            set
            {
                if (Math.Abs(_endBl - value) < 1E-8) return;
                _endBl = value;
                OnModified();
            }
        }

        /// <summary>
        /// Retention time of the correlate's main FID peak, or 0 when there is none; needs a
        /// correlate.
        /// </summary>
        [Report]
        public double FidCorrectedRetentionTime => Correlate.MainFidPeak?.Rt ?? 0;

        /// <summary>
        /// Sum of Area over the correlate's MS peaks whose report value is above zero; FidArea uses
        /// it as its divisor.
        /// </summary>
        [Report]
        public double ChildrenArea => Correlate.MsPeaks.Where(p => (int)p.ReportCalculation > 0).Sum(p => p.Area);

        /// <summary>
        /// The reference columns read the reference sample's peak in the same lineup and show 0
        /// when there is none.
        /// </summary>
        [GridColumn("Ref FArea"), GridToolTip("Reference FID equivalent area"), GridFormat("0;#;#"), GridReadOnly]
        [Report]
        public double ReferenceFidArea => ReferenceSamplePeak?.FidArea ?? 0;

        [GridColumn("Ref Area"), GridToolTip("Reference Area"), GridFormat("0;#;#"), GridReadOnly]
        [Report]
        public double ReferenceArea => ReferenceSamplePeak?.Area ?? 0;

        [GridColumn("Ref FID Ar%"), GridToolTip("Reference FID Area%"), GridFormat("0.0000;#;#"), GridReadOnly]
        [Export, Report]
        public double ReferenceFidAreaPercent => ReferenceSamplePeak?.FidAreaPercent ?? 0;

        [GridColumn("Ref TIC Ar%"), GridToolTip("Reference TIC Area%"), GridFormat("0.0000;#;#"), GridReadOnly]
        [Export, Report]
        public double ReferenceTicAreaPercent => ReferenceSamplePeak?.TicAreaPercent ?? 0;

        [GridColumn("FArea"), GridToolTip("FID equivalent area"), GridFormat("0;#;#"), GridReadOnly]
        [Export, ExportLineup]
        [Report]
        public double FidArea
        {
            get
            {
                // Peaks below Report contribute 0, so excluded peaks drop out of sums such as
                // FidCorrectedAreaPercent.
                if ((int)ReportCalculation < (int)ReportCalculation.Report) return 0;
                if (ChromatogramType == ChromatogramType.Fid) return Area;
                // Without a main FID peak, the MS area is scaled by the sample's manual FID over
                // TIC ratio when the batch has FID data; otherwise it is left as is.
                if (Correlate.MainFidPeak == null) return Area * (Batch.HasFid ? Chromatogram.Sample.ManualFidOverTicAreaRatio : 1);
                // Otherwise the correlate's total FID area is shared among the reported MS peaks
                // by their area: an FID total of 900, this Area 200 and ChildrenArea 600 give 300.
                return Correlate.FidPeaks.Sum(p => p.Area) * Area / ChildrenArea;
            }
        }

        /// <summary>
        /// Follows the same branches as FidArea, but it picks Estimated by whether any correlate of
        /// the sample holds both FID and MS peaks rather than by Batch.HasFid, and it does not look
        /// at ReportCalculation.
        /// </summary>
        [GridColumn("FSource"), GridToolTip("FID equivalent area source, F=FID, N=Tic normalized to FID, E=TIC estimated on sample F/T ratio, T=TIC"), 
         GridFormat("0;#;#"), GridReadOnly]
        [Export, ExportLineup]
        public FidNormalizedAreaSource FidAreaSource => ChromatogramType == ChromatogramType.Fid
            ? FidNormalizedAreaSource.FID
            : Correlate.MainFidPeak == null
                ? Chromatogram.Sample.Correlates.Any(c => c.FidPeaks.Any() && c.MsPeaks.Any())
                    ? FidNormalizedAreaSource.Estimated
                    : FidNormalizedAreaSource.TIC
                : FidNormalizedAreaSource.Normalized;

        [GridColumn("FAmount"), GridToolTip("Amount by FID quantitation"), GridFormat("0.00000;#;#"), GridReadOnly]
        [Export, ExportLineup]
        [Report]
        public double FidAmount
        {
            get
            {
                // Without an ISTD the amount is 0.
                if (Istd == null) return 0;
                double fidArea = FidArea;
                double istdFidArea = Istd.FidArea;
                double rrf = Rrf;
                // The ISTD concentration falls back in order from the ISTD's manual value to the
                // sample's Istd1Amount and then to the ISTD's own IstdConc; the first positive
                // value wins.
                double istdConc = Istd.ManualIstdConc;
                if (istdConc<=0) istdConc = Chromatogram.Sample.Istd1Amount;
                if (istdConc <= 0) istdConc = Istd.IstdConc;
                double istdRrf = Istd.Rrf;
                // Internal-standard formula, concentration times area ratio times RRF ratio:
                // istdConc 50, fidArea 400, ISTD FID area 200, Rrf 1.2 and ISTD Rrf 1.0 give 50 ×
                // 2 × 1.2 = 120. The result is 0 when the ISTD's FID area or RRF is not positive.
                return istdFidArea > 0 && istdRrf > 0 ? istdConc * (fidArea / istdFidArea) * (rrf / istdRrf) : 0;
            }
        }

        /// <summary>
        /// The percent value times 10000, e.g. 60 becomes 600000.
        /// </summary>
        [GridColumn("FPPM"), GridToolTip("Final amount ppm compare to sample amount by FID quantitation"), GridFormat("0.00000;#;#"), GridReadOnly]
        [Export, ExportLineup]
        [Report]
        public double FinalFidConcentrationPpm => FinalFidConcentration * 10000;

        [GridColumn("FAmount%"), GridToolTip("Final amount % compare to sample amount by FID quantitation"), GridFormat("0.00000;#;#"), GridReadOnly]
        [Export, ExportLineup]
        [Report]
        public double FinalFidConcentration
        {
            get
            {
                // Each sample factor applies only when it is positive. FidAmount 120, dilution 2,
                // amount 4000 and volume 10 give 120 × 2 / 4000 × 10 = 0.6, which is returned as
                // 60.
                double sampleAmount = Chromatogram.Sample.Amount;
                double sampleVolume = Chromatogram.Sample.Volume;
                double sampleDilution = Chromatogram.Sample.Dilution;
                double fidAmount = FidAmount;
                if (sampleDilution>0) fidAmount *= sampleDilution;
                if (sampleAmount > 0) fidAmount /= sampleAmount;
                if (sampleVolume>0) fidAmount *= sampleVolume;
                return fidAmount * 100;
            }
        }

        [Report]
        public int ReportIndex { get; set; }

        /// <summary>
        /// Area scaled by reference amount per reference response, only for reported peaks whose
        /// reference amount is not near zero: Area 5000, RefAmount 10 and RefResponse 2500 give 20.
        /// </summary>
        [GridColumn("AmountByRef"), GridToolTip("Amount by reference"), GridFormat("0.000;#;#"), GridReadOnly]
        [Export, ExportLineup]
        [Report]
        public double AmountByRef => ReportCalculation >= ReportCalculation.Report && Math.Abs(Chromatogram.Sample.RefAmount) >= 0.00001 
            ? Area * (Chromatogram.Sample.RefAmount / Chromatogram.Sample.RefResponse) 
            : 0;
        
        /// <summary>
        /// NaN, as from 0/0 when both values are zero, becomes 0; a nonzero amount over a zero
        /// sample amount still gives infinity.
        /// </summary>
        [GridColumn("AmountByRef%"), GridToolTip("Amount by reference percent"), GridFormat("0.000;#;#"), GridReadOnly]
        [Export, ExportLineup]
        [Report]
        public double AmountPercent => NanToZero(AmountByRef / Chromatogram.Sample.Amount * 100);

        public double NanToZero(double value)
        {
            return double.IsNaN(value) ? 0 : value;
        }

        [GridColumn("DOU"), GridToolTip("Degree of unsaturation"), GridFormat("0;#;0")]
        [Export, GridReadOnly]
        [Report]
        [UseNamePeak]
        public int DegreeOfUnsaturation
        {
            get { return _degreeOfUnsaturation; }
            set
            {
                if (_degreeOfUnsaturation == value) return;
                _degreeOfUnsaturation = value;
                OnModified();
            }
        }

        [GridColumn("ARC"), GridToolTip("Aromatic ring count"), GridFormat("0;#;#")]
        [Export]
        [Tsv]
        [Report]
        [UseNamePeak]
        public int AromaticRingCount
        {
            get { return _aromaticRingCount; }
            set
            {
                if (_aromaticRingCount == value) return;
                _aromaticRingCount = value;
                OnModified();
            }
        }

        [GridColumn("cRRF"), GridToolTip("Calculated relative response factor"), GridFormat("0.00000;#;#")]
        [Export, GridReadOnly]
        [Report]
        [UseNamePeak]
        public double CalculatedRrf
        {
            get { return _calculatedRrf; }
            set
            {
                if (Math.Abs(_calculatedRrf - value) < 1E-8) return;
                _calculatedRrf = value;
                OnModified();
            }
        }

        [GridColumn("mRRF"), GridToolTip("Manual relative response factor"), GridFormat("0.00000;#;#")]
        [Export]
        [Tsv]
        [Report]
        [UseNamePeak]
        public double ManualRrf
        {
            get { return _manualRrf; }
            set
            {
                if (Math.Abs(_manualRrf - value) < 1E-8) return;
                _manualRrf = value;
                OnModified();
            }
        }

        [GridColumn("IRRF"), GridToolTip("ISTD relative response factor, found in ISTD table"), GridFormat("0.00000;#;#")]
        [Export, GridReadOnly]
        [UseNamePeak]
        public double IstdRrf
        {
            get { return _istdRrf; }
            set
            {
                if (Math.Abs(_istdRrf - value) < 1E-8) return;
                _istdRrf = value;
                OnModified();
            }
        }
        
        [GridColumn("IConc"), GridToolTip("ISTD concentration, found in ISTD or sample table"), GridFormat("0.000;#;#")]
        [Export, GridReadOnly]
        [Report]
        [UseNamePeak]
        public double IstdConc
        {
            get { return _istdConc; }
            set
            {
                if (Math.Abs(_istdConc - value) < 1E-8) return;
                _istdConc = value;
                OnModified();
            }
        }

        [GridColumn("mIConc"), GridToolTip("Manual ISTD concentration"), GridFormat("0.000;#;#")]
        [Export]
        [Report]
        [UseNamePeak]
        public double ManualIstdConc
        {
            get { return _manualIstdConc; }
            set
            {
                if (Math.Abs(_manualIstdConc - value) < 1E-8) return;
                _manualIstdConc = value;
                OnModified();
            }
        }

        [GridColumn("ISTD"), GridToolTip("ISTD found from ISTD table"), GridReadOnly]
        [Export]
        [Report]
        [UseNamePeak]
        public string IstdName => Istd?.CompoundName;

        /// <summary>
        /// A peak counts as an internal standard when its Istd points to itself.
        /// </summary>
        [GridColumn("IsI"), GridToolTip("Is ISTD"), GridReadOnly]
        [Export]
        [Report]
        [UseNamePeak]
        public bool IsIstd => this == Istd;

        public Peak Istd
        {
            get { return _istd; }
            set
            {
                if (_istd == value) return;
                _istd = value;
                OnModified();
            }
        }

        /// <summary>
        /// First peak of this lineup whose sample is the reference sample, which may be this peak
        /// itself; needs a lineup.
        /// </summary>
        public Peak ReferenceSamplePeak => Lineup.Peaks.FirstOrDefault(p => p.Chromatogram.Sample.IsReferenceSample);

        [GridColumn("%ofRef"), GridToolTip("Percent reference sample peak (FID vs FID area, or TIC vs TIC area, whatever is first available for both"), GridFormat("0.000")]
        [Export]
        [ExportLineup]
        [Report]
        public double ReferencePercentDifference
        {
            get
            {
                Peak refPeak = ReferenceSamplePeak;
                // NaN marks a missing reference peak here, while the Area% variant below returns 0
                // in that case.
                if (refPeak == null) return double.NaN;
                double referenceArea = refPeak.FidArea;
                double area = FidArea;
                // FID equivalent areas are compared first. If either is not positive, the raw
                // areas are used, but only when both peaks have the same chromatogram type.
                // Example: 110 against 100 gives 10, and 90 against 100 gives -10.
                if (referenceArea <= 0 || area <= 0)
                {
                    if (ChromatogramType != refPeak.ChromatogramType) return double.NaN;
                    referenceArea = refPeak.Area;
                    area = Area;
                }
                return area >= 0 && referenceArea >=0 ? (area - referenceArea) / referenceArea * 100 : double.NaN;
            }
        }

        [GridColumn("%ofRef%"), GridToolTip("Percent reference sample peak (comparing Area%"), GridFormat("0.000;#;#")]
        [Export]
        [ExportLineup]
        [Report("RefPercentDiffAreaPercent")]
        public double ReferencePercentDifferenceAreaPercent
        {
            get
            {
                Peak refPeak = ReferenceSamplePeak;
                if (refPeak == null) return 0;
                double referenceArea = refPeak.AreaPercent;
                double area = AreaPercent;
                // AreaPercent 3 against a reference of 2 gives 50; a negative value on either side
                // gives NaN.
                return area >= 0 && referenceArea >= 0 ? (area - referenceArea) / referenceArea * 100 : double.NaN;
            }
        }

        [Export]
        [ExportLineup]
        [Report]
        public double Rrf
        {
            get
            {
                // The RRF is taken in this order: manual, Jalmeto, ISTD table, calculated. The
                // first positive value wins. Otherwise the method default is used, FID and TIC
                // each having their own, and any other type returns the non-positive calculated
                // value.
                double rrf = ManualRrf;
                if (rrf > 0) return rrf;
                rrf = JalmetoRrf;
                if (rrf > 0) return rrf;
                rrf = IstdRrf;
                if (rrf > 0) return rrf;
                rrf = CalculatedRrf;
                if (rrf > 0) return rrf;
                if (ChromatogramType == ChromatogramType.Fid) return AppSettings.Instance.DefaultMethod.FidQuantitationParameters.DefaultRrf;
                return ChromatogramType == ChromatogramType.Tic ? AppSettings.Instance.DefaultMethod.FidQuantitationParameters.OrphanMsRrf : rrf;
            }
        }

        [GridColumn("Name"), GridToolTip("Untreated name from the library"), GridReadOnly]
        [Tsv]
        [Report]
        [UseNamePeak]
        public string Name
        {
            get { return _name; }
            set
            {
                // string.Equals treats two nulls as equal and compares ordinally, so only a real
                // text change raises OnModified; the other string setters work the same way.
                if (string.Equals(_name, value)) return;
                _name = value;
                OnModified();
            }
        }

        [GridColumn("Compound"), GridToolTip("Compound name")]
        [Export]
        [Tsv]
        [Report]
        [UseNamePeak]
        public string CompoundName
        {
            get { return _compoundName; }
            set
            {
                if (string.Equals(_compoundName, value)) return;
                _compoundName = value;
                OnModified();
            }
        }

        [GridColumn("Group"), GridToolTip("Compound group")]
        [Export]
        [Tsv]
        [Report]
        public string CompoundGroup
        {
            get { return _compoundGroup; }
            set
            {
                if (string.Equals(_compoundGroup, value)) return;
                _compoundGroup = value;
                OnModified();
            }
        }

        [GridColumn("?"), GridToolTip("Compound name uncertain")]
        [Export]
        [Tsv]
        [Report]
        public bool CompoundNameUncertain
        {
            get { return _compoundNameUncertain; }
            set
            {
                if (Equals(_compoundNameUncertain, value)) return;
                _compoundNameUncertain = value;
                OnModified();
            }
        }

        [GridColumn("Add Cmp"), GridToolTip("Additional compounds")]
        [Export]
        [Tsv]
        [Report]
        public string AdditionalCompoundName
        {
            get { return _additionalCompoundName; }
            set
            {
                if (string.Equals(_additionalCompoundName, value)) return;
                _additionalCompoundName = value;
                OnModified();
            }
        }

        [GridColumn("COC"), GridToolTip("Jalmeto COC"), GridFormat("00000000;#;#")]
        [Export]
        [Tsv]
        [Report]
        [UseNamePeak]
        public int JalmetoCoc
        {
            get { return _jalmetoCoc; }
            set
            {
                if (_jalmetoCoc == value) return;
                _jalmetoCoc = value;
                OnModified();
            }
        }

        [GridColumn("CID"), GridToolTip("Jalmeto CID"), GridFormat("00000000;#;#")]
        [Export]
        [Tsv]
        [Report]
        [UseNamePeak]
        public int JalmetoCid
        {
            get { return _jalmetoCid; }
            set
            {
                if (_jalmetoCid == value) return;
                _jalmetoCid = value;
                OnModified();
            }
        }

        [GridColumn("IUPAC"), GridToolTip("Jalmeto IUPAC")]
        [Export]
        [Tsv]
        [Report]
        [UseNamePeak]
        public string JalmetoIupac
        {
            get { return _jalmetoIupac; }
            set
            {
                if (string.Equals(_jalmetoIupac, value)) return;
                _jalmetoIupac = value;
                OnModified();
            }
        }

        [GridColumn("FEMA"), GridToolTip("Jalmeto FEMA"), GridFormat("0;#;#")]
        [Export]
        [Tsv]
        [Report]
        [UseNamePeak]
        public int JalmetoFema
        {
            get { return _jalmetoFema; }
            set
            {
                if (_jalmetoFema == value) return;
                _jalmetoFema = value;
                OnModified();
            }
        }

        [GridColumn("FRRF"), GridToolTip("Jalmeto RRF"), GridFormat("0.00000;#;#")]
        [Export]
        [Tsv]
        [Report("JalmetoRrf")]
        [UseNamePeak]
        public double JalmetoRrf
        {
            get { return _jalmetoRrf; }
            set
            {
                if (Math.Abs(_jalmetoRrf - value) < 1E-8) return;
                _jalmetoRrf = value;
                OnModified();
            }
        }

        [GridColumn("FItem"), GridToolTip("Jalmeto item number"), GridFormat("0;#;#")]
        [Export]
        [Tsv]
        [Report]
        [UseNamePeak]
        public int JalmetoItemNumber
        {
            get { return _jalmetoItemNumber; }
            set
            {
                if (_jalmetoItemNumber == value) return;
                _jalmetoItemNumber = value;
                OnModified();
            }
        }

        [GridColumn("CAS"), GridToolTip("CAS number"), GridContentAlign(iGContentAlignment.MiddleRight)]
        [Export]
        [Tsv]
        [UseNamePeak]
        [Report]
        public string Cas
        {
            get { return _cas; }
            set
            {
                if (string.Equals(_cas, value)) return;
                _cas = value;
                OnModified();
            }
        }

        [GridColumn("Formula"), GridToolTip("Chemical Formula")]
        [Export]
        [Tsv]
        [Report]
        [UseNamePeak]
        public string Formula
        {
            get { return _formula; }
            set
            {
                if (string.Equals(_formula, value)) return;
                _formula = value;
                OnModified();
            }
        }

        [GridColumn("MW"), GridToolTip("Molecular weight"), GridFormat("0.0;#;#")]
        [Export]
        [Tsv]
        [Report]
        [UseNamePeak]
        public double Mw
        {
            get { return _mw; }
            set
            {
                if (Math.Abs(_mw - value) < 1E-8) return;
                _mw = value;
                OnModified();
            }
        }

        [GridColumn("Match"), GridToolTip("Spectrum match"), GridFormat("0;#;#"), GridReadOnly]
        [Export]
        [Tsv]
        [Report]
        [UseNamePeak]
        public int Match
        {
            get { return _match; }
            set
            {
                if (_match == value) return;
                _match = value;
                OnModified();
            }
        }

        [GridColumn("LRI"), GridToolTip("Library retention index"), GridFormat("0;#;#")]
        [Export]
        [Tsv]
        [Report]
        [UseNamePeak]
        public int LibRi
        {
            get { return _libRi; }
            set
            {
                if (_libRi == value) return;
                _libRi = value;
                OnModified();
            }
        }

        [GridColumn("DRI"), GridToolTip("Delta retention index"), GridReadOnly]
        [Export]
        [Tsv]
        [Report]
        [UseNamePeak]
        public double RiDelta
        {
            // A library or measured RI below 1.1 counts as absent and reads as NaN, which
            // RiDeltaAbs passes through.
            get { return _libRi < 1.1 || _ri < 1.1 ? double.NaN : _riDelta; }
            set
            {
                // Assigned doubles are truncated toward zero before they are compared and stored,
                // so 3.7 and -3.7 become 3 and -3.
                if (_riDelta == (int) value) return;
                _riDelta = (int) value;
                OnModified();
            }
        }

        [GridColumn("ARI"), GridToolTip("Absolute delta retention index"), GridReadOnly]
        [Export]
        [UseNamePeak]
        public double RiDeltaAbs => Math.Abs(RiDelta);

        [GridColumn("MRI"), GridToolTip("Retention index match"), GridFormat("0;#;#"), GridReadOnly]
        [Export, Tsv]
        [UseNamePeak]
        public int RiMatch
        {
            get { return _riMatch; }
            set
            {
                if (_riMatch == value) return;
                _riMatch = value;
                OnModified();
            }
        }

        [GridColumn("QRI"), GridToolTip("Retention index quality"), GridReadOnly]
        [Export]
        [Tsv]
        [Report]
        [UseNamePeak]
        public int RiQuality
        {
            get { return _riQuality; }
            set
            {
                if (_riQuality == value) return;
                _riQuality = value;
                OnModified();
            }
        }

        [GridColumn("Comment"), GridToolTip("User comment")]
        [Export]
        [Tsv]
        [Report]
        public string Comment
        {
            get { return _comment; }
            set
            {
                if (string.Equals(_comment, value)) return;
                _comment = value;
                OnModified();
            }
        }

        [Tsv]
        public string ChromatogramBase64
        {
            // Only deconvoluted peaks give out their points here; for other peaks the getter
            // returns null, because their points are cut from the sample chromatogram.
            get { return Deconvoluted ? ChromatogramPoints?.Base64 : null; }
            set
            {
                // Compares against the getter, which depends on Deconvoluted; for a peak that is
                // not deconvoluted, assigning null is therefore a no-op.
                if (string.Equals(ChromatogramBase64, value)) return;
                ChromatogramPoints = ChromatogramPoints.CreateChromatogramPoints(value);
                OnModified();
            }
        }

        /// <summary>
        /// Falls back to the enum default when no chromatogram is attached.
        /// </summary>
        [GridColumn("Chrom"), GridToolTip("Chromatogram type"), GridReadOnly]
        [Export, ExportLineup]
        [Report]
        public ChromatogramType ChromatogramType => Chromatogram?.ChromatogramType ?? default(ChromatogramType);

        /// <summary>
        /// Reading the title builds the cached result spectrum if none exists yet.
        /// </summary>
        [GridColumn("Spectrum"), GridToolTip("Spectrum time point or range, subtracted background between brackets"), GridReadOnly]
        [Export]
        public string SpectrumTitle => Spectrum?.Title;

        [GridColumn("Background"), GridToolTip("Background time point or range"), GridReadOnly]
        [Export]
        public string BackgroundTitle => BackgroundSpectrum?.Title;

        [GridColumn("Peaks"), GridToolTip("Correlated peak count"), GridReadOnly]
        [Export]
        public int CorrelatePeakCount => Correlate.Peaks.Count;

        [Export, Tsv]
        public string LibraryFileName { get; set; }

        /// <summary>
        /// Strips the directory and two extensions, e.g. "lib.msp.gz" becomes "lib"; null stays
        /// null.
        /// </summary>
        [GridColumn("Library"), GridToolTip("Library filename"), GridReadOnly]
        [Export]
        [Report]
        [UseNamePeak]
        public string LibraryWithoutExtension => Path.GetFileNameWithoutExtension(Path.GetFileNameWithoutExtension(LibraryFileName));

        [GridColumn("BMatch"), GridToolTip("Match with all other spectra in the current batch"), GridFormat("0;#;#"), GridReadOnly]
        [Export]
        [UseNamePeak]
        public byte BatchMatch
        {
            get { return _batchMatch; }
            set
            {
                if (_batchMatch == value) return;
                _batchMatch = value;
                OnModified();
            }
        }

        #endregion

         
        #region base class implementation

        public override void ReReference()
        {
            // Chromatogram is restored first, without a range check. The remaining links follow
            // only when CorrelateIndex lies inside the correlate list; otherwise the peak keeps
            // its chromatogram but is not added to that chromatogram's peak list.
            Chromatogram = Batch.ChromatogramList[ChromatogramIndex];
            if (CorrelateIndex < 0 || CorrelateIndex >= Batch.CorrelateList.Count) return;
            Chromatogram.Peaks.Add(this);
            Correlate = Batch.CorrelateList[CorrelateIndex];
            Correlate.Peaks.Add(this);
            // LineupIndex is used without a range check, and AcceptedHitIndex is checked only for
            // -1.
            Lineup = Batch.LineupList[LineupIndex];
            Lineup.Peaks.Add(this);
            AcceptedHit = AcceptedHitIndex < 0 ? null : Batch.HitList[AcceptedHitIndex];
            // The spectrum fields are set directly, bypassing setters that would delete the
            // previous spectrum and raise OnModified.
            _peakSpectrum = PeakSpectrumIndex < 0 ? null : Batch.SpectrumList[PeakSpectrumIndex];
            _backgroundSpectrum = BackgroundSpectrumIndex < 0 ? null : Batch.SpectrumList[BackgroundSpectrumIndex];
            // Drops any cached result spectrum so that it is rebuilt from the restored sources.
            Spectrum = null;
        }

        /// <summary>
        /// Stores each link as its primary index, or -1 where the link is null; Chromatogram must
        /// be set.
        /// </summary>
        public override void ReIndex()
        {
            ChromatogramIndex = Chromatogram.PrimaryIndex;
            PeakSpectrumIndex = PeakSpectrum?.PrimaryIndex ?? -1;
            BackgroundSpectrumIndex = BackgroundSpectrum?.PrimaryIndex ?? -1;
            CorrelateIndex = Correlate?.PrimaryIndex ?? -1;
            LineupIndex = Lineup?.PrimaryIndex ?? -1;
            AcceptedHitIndex = AcceptedHit?.PrimaryIndex ?? -1;
        }

        #endregion

        #region Functions

        /// <summary>
        /// True if peak (apex time) is within this
        /// </summary>
        public bool Contains(Peak p)
        {
            // When either RI is below 1, the test uses retention time over the half-open range
            // from StartX to EndX: with StartX 10.0 and EndX 10.2, Rt 10.1 is inside and 10.2 is
            // not. Otherwise both bounds are converted to RI with the chromatogram's calibration.
            return Ri < 1 || p.Ri < 1 ? StartX <= p.Rt && p.Rt < EndX : 
                Chromatogram.RiCal.GetRiFromRt(StartX) <= p.Ri && p.Ri < Chromatogram.RiCal.GetRiFromRt(EndX);
        }

        public bool Contains(double rt)
        {
            // Unlike Contains(Peak), both ends are inclusive here.
            return StartX <= rt && EndX >= rt;
        }

        private bool EqualsIdentification(Peak other)
        {
            // Ordinal comparison of five identification strings; null on both sides counts as
            // equal.
            return string.Equals(LibraryFileName, other.LibraryFileName) &&
                   string.Equals(Name, other.Name) &&
                   string.Equals(CompoundName, other.CompoundName) &&
                   string.Equals(Cas, other.Cas) &&
                   string.Equals(Formula, other.Formula);
        }

        public ChromatogramPoints ChromatogramPoints
        {
            get
            {
                // A peak that is not deconvoluted and has no cached data gets a slice of the
                // sample chromatogram cut to its integration range; deconvoluted peaks only ever
                // return the stored points.
                if (!Deconvoluted && _chromatogramPoints?.HasData() != true)
                {
                    ChromatogramPoints chromatogram = Chromatogram.ChromatogramPoints;
                    int i1 = chromatogram.NearestIndexBy(StartX);
                    int i2 = chromatogram.NearestIndexBy(EndX);
                    // Takes one extra point beyond each nearest index, so each boundary has a
                    // neighbour outside it for interpolation; Skip with -1 starts at the first
                    // point.
                    List<DataPoint> dataPoints = chromatogram.DataPoints.Skip(i1 - 1).Take(i2 - i1 + 3).ToList();
                    // Last point left of StartX, allowing a 1e-8 tolerance.
                    int startIndex = dataPoints.FindLastIndex(p => p.X < StartX - 1e-8);

                    if (startIndex > -1)
                    {
                        // If the next point already sits at StartX, everything before it is
                        // dropped. Otherwise the outside point is kept and moved onto StartX with
                        // a linearly interpolated Y: points (9.9, 100) and (10.1, 200) with StartX
                        // 10.0 give (10.0, 150).
                        if (dataPoints[startIndex + 1].X < StartX + 1e-8) dataPoints.RemoveRange(0, startIndex+1);
                        else
                        {
                            dataPoints.RemoveRange(0, startIndex);
                            double spikaY = dataPoints[0].Y + (dataPoints[1].Y - dataPoints[0].Y) / (dataPoints[1].X - dataPoints[0].X) * (StartX - dataPoints[0].X);
                            dataPoints[0] = new DataPoint(StartX, spikaY);
                        }
                    }

                    // The end is trimmed the same way on the already trimmed list. The first point
                    // right of EndX is dropped when its predecessor sits at EndX; otherwise it
                    // becomes the last point, moved onto EndX by interpolation.
                    int endIndex = dataPoints.FindIndex(p => p.X > EndX + 1e-8);
                    if (endIndex > -1)
                    {
                        if (dataPoints[endIndex - 1].X > EndX - 1e-8) dataPoints.RemoveRange(endIndex, dataPoints.Count - endIndex);
                        else
                        {
                            dataPoints.RemoveRange(endIndex+1, dataPoints.Count - endIndex - 1);
                            double spikaY = dataPoints[endIndex-1].Y + (dataPoints[endIndex].Y - dataPoints[endIndex-1].Y) / (dataPoints[endIndex].X - dataPoints[endIndex-1].X) * (EndX - dataPoints[endIndex-1].X);
                            dataPoints[endIndex] = new DataPoint(EndX, spikaY);
                        }
                    }
                    // Baseline points at both ends close the shape along the integration line; the
                    // result is cached in the field without OnModified.
                    dataPoints.Insert(0, new DataPoint(StartX, StartBl));
                    dataPoints.Add(new DataPoint(EndX, EndBl));
                    return _chromatogramPoints = new ChromatogramPoints(dataPoints.Select(p=>p.X).ToArray(), dataPoints.Select(p=>p.Y).ToArray(), null);
                }
                return _chromatogramPoints;
            }
            set
            {
                // An assigned value that has data is returned as is by the getter, even for peaks
                // that are not deconvoluted; Merge assigns its summed points here.
                _chromatogramPoints = value;
                OnModified();
            }
        }

        public Color Color
        {
            get
            {
                // An FID peak takes the lineup colour of its correlate's main MS peak, falling
                // back to its own lineup's colour and then to black; FID peaks need a correlate
                // here.
                return (ChromatogramType == ChromatogramType.Fid ? Correlate.MainMsPeak?.Lineup?.Color : null)
                    ?? Lineup?.Color ?? Color.Black;
            }
        }

        /// <summary>
        /// Only during import
        /// </summary>
        public Peak PreviousOnChromatogram { get; set; }
        
        /// <summary>
        /// Only during import
        /// </summary>
        public Peak NextOnChromatogram { get; set; }
        
        /// <summary>
        /// Reading this builds the cached result spectrum if needed.
        /// </summary>
        public bool HasSpectrum => Spectrum?.HasData() ?? false;

        /// <summary>
        /// Each setter raises OnModified only on change. Deconvoluted is set before
        /// ChromatogramBase64, because that setter compares against a getter that depends on it.
        /// </summary>
        public void ImportValues(PeakValues values)
        {
            Area = values.Area;
            Width = values.Width;
            Height = values.Height;
            Rt = values.Rt;
            StartX = values.StartX;
            EndX = values.EndX;
            StartY = values.StartY;
            EndY = values.EndY;
            StartBl = values.StartBl;
            EndBl = values.EndBl;
            Deconvoluted = values.Deconvoluted;
            ChromatogramBase64 = values.ChromatogramBase64;
        }

        public void AcceptHit(Hit hit)
        {
            // A reviewed peak whose library, name, CAS or library RI differ from the new hit drops
            // back to status None. An Unknown status is left alone, and a matching hit keeps the
            // status.
            if (ReviewStatus!=ReviewStatus.Unknown)
                if (!string.Equals(LibraryFileName, hit?.LibraryFileName) ||
                    !string.Equals(Name, hit?.Name) ||
                    !string.Equals(Cas, hit?.Cas) ||
                    LibRi != (hit?.LibRi ?? 0)) ReviewStatus = ReviewStatus.None;
            // A null hit resets every copied field to null or 0 and sets the accepted hit to null.
            LibraryFileName = hit?.LibraryFileName;
            Match = hit?.Match ?? 0;
            Name = hit?.Name;
            CompoundName = hit?.CompoundName;
            Cas = hit?.Cas;
            Formula = hit?.Formula;
            Mw = hit?.Mw ?? 0;
            AromaticRingCount = hit?.AromaticRingCount ?? 0;
            LibRi = hit?.LibRi ?? 0;
            RiQuality = hit?.RiQuality ?? 0;
            RiDelta = hit?.RiDelta ?? 0;
            RiMatch = hit?.RiMatch ?? 0;
            JalmetoCid = hit?.JalmetoCid ?? 0;
            JalmetoCoc = hit?.JalmetoCoc ?? 0;
            JalmetoFema = hit?.JalmetoFema ?? 0;
            JalmetoItemNumber = hit?.JalmetoItemNumber ?? 0;
            JalmetoIupac = hit?.JalmetoIupac;
            JalmetoRrf = hit?.JalmetoRrf ?? 0;
            AcceptedHit = hit;
        }

        /// <summary>
        /// For an MS peak, the first FID peak in the same correlate with identical identification;
        /// null for FID peaks or when there is no correlate.
        /// </summary>
        public Peak CorrelatedFidPeak
        {
            get
            {
                if (ChromatogramType == ChromatogramType.Fid) return null;
                IEnumerable<Peak> peaks = Correlate?.FidPeaks;
                return peaks?.FirstOrDefault(EqualsIdentification);
            }
        }

        /// <summary>
        /// Both use the chromatogram's RI calibration; ContainsByRi compares against them.
        /// </summary>
        public double StartXRi => Chromatogram.RiCal.GetRiFromRt(StartX);
        public double EndXRi => Chromatogram.RiCal.GetRiFromRt(EndX);

        public void ClearIdentification()
        {
            // Cascades first, because CorrelatedFidPeak matches on the identification fields that
            // the lines below wipe; it goes one level only, since an FID peak has no correlated
            // FID peak.
            CorrelatedFidPeak?.ClearIdentification();
            LibraryFileName = null;
            Match = 0;
            Name = null;
            CompoundName = null;
            Cas = null;
            Formula = null;
            Mw = 0;
            AromaticRingCount = 0;
            LibRi = 0;
            RiDelta = 0;
            RiMatch = 0;
            JalmetoFema = 0;
            JalmetoItemNumber = 0;
            JalmetoRrf = 0;
            JalmetoCid = 0;
            JalmetoCoc = 0;
            JalmetoIupac = null;
            AcceptedHit = null;
        }

        /// <summary>
        /// Copies the identification, then ReviewStatus and ReportCalculation last. An Unknown
        /// status from master clears the just-copied identification when this peak's status
        /// differs. Assigning ReportCalculation always marks it manual and recalculates the
        /// correlate.
        /// </summary>
        public void CopyHitInfoFrom(Peak master)
        {
            LibraryFileName = master.LibraryFileName;
            Match = master.Match;
            Name = master.Name;
            CompoundName = master.CompoundName;
            Cas = master.Cas;
            Formula = master.Formula;
            Mw = master.Mw;
            AromaticRingCount = master.AromaticRingCount;
            LibRi = master.LibRi;
            RiDelta = master.RiDelta;
            RiMatch = master.RiMatch;
            JalmetoFema = master.JalmetoFema;
            JalmetoItemNumber = master.JalmetoItemNumber;
            JalmetoRrf = master.JalmetoRrf;
            JalmetoCid = master.JalmetoCid;
            JalmetoCoc = master.JalmetoCoc;
            JalmetoIupac = master.JalmetoIupac;
            ReviewStatus = master.ReviewStatus;
            ReportCalculation = master.ReportCalculation;
        }

        public static Color GetBatchMatchColor(byte match)
        {
            // Maps a match to a colour from white to green: 100 gives x 255 and pure green (0,
            // 255, 0), 75 gives 127 and (128, 255, 128), and anything below 52 gives x under 10,
            // which snaps to white.
            int x = (int) ((match - 50) * 5.1);
            x = x < 10 ? 0 : x;
            return Color.FromArgb(255 - x, 255, 255 - x);
        }

        public void MatchWithBatch()
        {
            // Sets BatchMatch on every peak in the batch, this one included, to the match between
            // this peak's spectrum and theirs; each Spectrum read may build a cached result
            // spectrum.
            Batch.PeakList.ForEach(p => p.BatchMatch = Spectrum.Match(Spectrum, p.Spectrum));
        }

        public Hit FindBestHit()
        {
            // Hits sorted by match, highest first; the sort is stable, so ties keep their order in
            // Hits.
            List<Hit> hits = Hits.OrderByDescending(h => h.Match).ToList();
            // Without a measured RI (below 1.1), the best match wins outright.
            if (Ri < 1.1) return hits.FirstOrDefault();
            // Only hits with a library RI above 1.1 enter the tiered search.
            List<Hit> hitsRi = hits.Where(h => h.LibRi > 1.1).OrderByDescending(h => h.Match).ToList();

            // Tight RI windows come first, with match floors 95, 85 and 75; wider windows of 10
            // and 15 follow, allowing matches down to 50. Example: with hits (match 90, RI delta
            // 8) and (match 80, delta 3), limit 2 finds nothing and limit 5 returns the 80 hit
            // ahead of the higher match.
            foreach (int riDeltaLimit in new[]{2,5})
            {
                List<Hit> hitsRiLimit = hitsRi.Where(h => Math.Abs(h.RiDelta) <= riDeltaLimit).ToList();
                foreach (int matchLimit in new[] { 95, 85, 75 })
                {
                    Hit hit = hitsRiLimit.FirstOrDefault(h => h.Match >= matchLimit);
                    if (hit != null) return hit;
                }
            }
            foreach (int riDeltaLimit in new[] { 10,15 })
            {
                List<Hit> hitsRiLimit = hitsRi.Where(h => Math.Abs(h.RiDelta) <= riDeltaLimit).ToList();
                foreach (int matchLimit in new[] { 95, 85, 75, 60, 50 })
                {
                    Hit hit = hitsRiLimit.FirstOrDefault(h => h.Match >= matchLimit);
                    if (hit != null) return hit;
                }
            }
            // When no tier fits, the highest match is returned, or null when there are no hits.
            return hits.FirstOrDefault(); // best hit
        }

        public static Peak Merge(Peak[] peaks)
        {
            // Lineups around every input are flagged while the peaks are still attached.
            peaks.ForEach(p => p.SetRequireLineup());
            // The tallest peak survives as master, e.g. heights 500, 800 and 300 keep the 800
            // peak; an empty array returns null.
            Peak master = peaks.OrderByDescending(p => p.Height).FirstOrDefault();
            if (master == null) return null;
            // Points are summed before StartX and EndX change, so each input contributes its own
            // slice; the height then comes from the summed trace, not from the tallest input.
            master.ChromatogramPoints = ChromatogramPoints.Sum(peaks.Select(p => p.ChromatogramPoints).ToArray());
            master.StartX = peaks.Min(p => p.StartX);
            master.EndX = peaks.Max(p => p.EndX);
            master.Area = peaks.Sum(p => p.Area);
            master.Height = master.ChromatogramPoints.Ys.Max();
            // The summed peak spectra, capped at the method's maximum spectrum peak count, go into
            // master's result spectrum, not its PeakSpectrum.
            master.Spectrum.SpectrumPoints = SpectrumPoints.Sum(peaks.Where(p => p.PeakSpectrum?.HasData() ?? false)
                .Select(p => p.PeakSpectrum.SpectrumPoints).ToArray(), AppSettings.Instance.DefaultMethod.SpectrumExtraction.MaxSpectrumPeakCount);
            // Background spectra are summed only when master already has a background spectrum.
            if (master.BackgroundSpectrum != null) master.BackgroundSpectrum.SpectrumPoints = SpectrumPoints.Sum(peaks
                .Where(p => p.BackgroundSpectrum?.HasData() ?? false)
                .Select(p => p.BackgroundSpectrum.SpectrumPoints).ToArray(), AppSettings.Instance.DefaultMethod.SpectrumExtraction.MaxSpectrumPeakCount);
            Peak[] mergedPeaks = peaks.Except(new[] {master}).ToArray();
            // The other peaks are removed from the batch, then the lineups around master are
            // flagged again for its new extent.
            master.Batch.PeakList.RemovePeaks(mergedPeaks);
            master.SetRequireLineup();
            return master;
        }

        public bool EqualsCasOrName(string cas2, string name2)
        {
            // Case-insensitive match on CAS or compound name; a blank value on this peak never
            // matches, and && binds before ||.
            return !string.IsNullOrWhiteSpace(Cas) && string.Equals(Cas, cas2, StringComparison.InvariantCultureIgnoreCase) ||
                   !string.IsNullOrWhiteSpace(CompoundName) && string.Equals(CompoundName, name2, StringComparison.InvariantCultureIgnoreCase);
        }

        public bool ContainsByRi(Peak ticPeak, double margin)
        {
            // A closed range widened by margin on both sides, in RI units converted from StartX
            // and EndX: StartXRi 1500, EndXRi 1510 and margin 5 accept RI 1495 to 1515.
            if (ticPeak.Ri < StartXRi - margin) return false;
            if (ticPeak.Ri > EndXRi + margin) return false;
            return true;
        }

        public bool ContainsByRt(Peak ticPeak, double margin)
        {
            // The same test in retention time: StartX 10.0, EndX 10.5 and margin 0.05 accept 9.95
            // to 10.55.
            if (ticPeak.Rt < StartX - margin) return false;
            if (ticPeak.Rt > EndX + margin) return false;
            return true;
        }
        #endregion
    }
}
