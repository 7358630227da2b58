/*
 * Holds one acquired sample of a batch: its acquisition metadata, its TIC and FID chromatograms,
 * the groups of FID and TIC peaks it keeps as correlates, and its quantitation rows, all exposed
 * as attributed properties for the grid, TSV, export and reports. Most editable setters store a
 * value only when it differs from the current one and then call OnModified. Setting Comment parses
 * the text for a sample amount and ISTD concentrations; the amount then overrides Amount and the
 * concentrations fill FidQuantitationIstdList. CorrelatePeaks first gives each non-manual peak its
 * own correlate, then merges each TIC peak into the correlate of the nearest FID peak that
 * contains it. New chromatograms and correlates come from the lists of Batch, so Batch must be set
 * before NewChromatogram, NewCorrelate or CorrelatePeaks is called.
 */
namespace SearchReview
{
    using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
    using AppSettingsCore;
    using Lanraren;
    using Lanraren.Extensions;
    using Lanraren.Grid;
    using Lanraren.Logging;
    using MoreLinq.Extensions;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;

    public class Sample : Item
    {
            private QuantitationDataSet.BatchRow _quantSample;
            public const string FileExtension = ".D";
            /// <summary>
            /// Sample amount parsed from Comment. When it is set, it takes the place of _amount in
            /// the Amount getter. Each assignment to Comment resets it to null before parsing
            /// again.
            /// </summary>
            private double? _commentAmount;
            private string _fileNameWithoutExtension;
            private string _sampleName;
            private string _sampleType;
            private string _levelName;
            private string _operatorName;
            private string _instrument;
            private DateTime _acqDateTime;
            private string _acqMethod;
            private string _acqMethodPath;
            private string _comment;
            private string _sampleInformation;
            private string _userDefined;
            private string _userDefined1;
            private string _userDefined2;
            private string _userDefined3;
            private string _userDefined4;
            private string _userDefined5;
            private string _userDefined6;
            private string _userDefined7;
            private string _userDefined8;
            private string _userDefined9;
            private string _barcode;
            private string _expectedBarcode;
            /// <summary>
            /// Starts true, so a new sample's chromatogram is shown until Display is cleared.
            /// </summary>
            private bool _display = true;
            private double _amount;
            private double _volume;
            private double _dilution;
            private double _refAmount;
            private double _refResponse;
            private double _istd1Amount;
            private string _compoundOfInterestKeyword;
            private string _plateCode;
            private string _rackCode;
            private string _platePosition;
            private string _rackPosition;
            private string _samplePosition;
            private string _vial;
            private bool _instrumentSerialNumberLicensed;
            private string _instrumentSerialNumber;
            private int _displayOrder;
            private bool _displayFrozen;
            /// <summary>
            /// A new sample starts with the Polar phase until ColumnPhase is set, for example from
            /// a TSV row.
            /// </summary>
            private ColumnPhaseType _columnPhase = ColumnPhaseType.Polar;
            private double _manualFidOverTicAreaRatio;
            private DateTime _reportTime;

        /// <summary>
        /// ISTD concentrations parsed from Comment. The list is cleared and refilled each time
        /// Comment changes, so it always matches the latest comment.
        /// </summary>
        public FidQuantitationIstdList FidQuantitationIstdList { get; }
            = new FidQuantitationIstdList();

        public List<Peak> OldPeaks = new List<Peak>();
        public List<Peak> IstdPeaks = new List<Peak>();


        public Sample()
        {
            // The quantitation lists start empty rather than null. ClearSampleQuantData still
            // null-checks them because their setters accept null.
            QuantPeaks = new List<QuantitationDataSet.PeakRow>();
            QuantCompounds = new List<QuantitationDataSet.TargetCompoundRow>();
            // Both keys are present from the start but map to null. Fid and Tic therefore return
            // null until NewChromatogram puts a real chromatogram in the slot, and OnDelete has to
            // skip null values.
            Chromatograms = new Dictionary<ChromatogramType, Chromatogram> { [ChromatogramType.Tic] = null, [ChromatogramType.Fid] = null };
            Correlates = new List<Correlate>();
        }

        public QuantitationDataSet.BatchRow QuantSample
        {
            // Hides a row that the IsValid extension rejects: callers get null instead of that
            // row, so a null check is enough.
            get => !_quantSample.IsValid() ? null : _quantSample;
            set => _quantSample = value;
        }
        public List<QuantitationDataSet.TargetCompoundRow> QuantCompounds { get; set; }
        public List<QuantitationDataSet.PeakRow> QuantPeaks { get; set; }

        /// <summary>
        /// Returns the quantitation peak rows that no TIC peak refers to through QuantPeak. The
        /// result is null, not empty, when the sample has no TIC chromatogram.
        /// </summary>
        public IEnumerable<QuantitationDataSet.PeakRow> GetQuantNotFoundPeaks() =>
            Tic == null ? null : QuantPeaks.Except(Tic.Peaks.Select(p => p.QuantPeak));

        public Sample(SampleList list)
            : this()
        {
            // Chains to the parameterless constructor first, so the collections are ready before
            // the list is assigned.
            List = list;
        }

        public Dictionary<ChromatogramType, Chromatogram> Chromatograms { get; set; }

        public List<Correlate> Correlates { get; set; }

        /// <summary>
        /// Create a new chromatogram in this sample
        /// </summary>
        public Chromatogram NewChromatogram(ChromatogramType chromatogramType)
        {
            // The chromatogram is created by the batch's chromatogram list, then tied back to this
            // sample. It replaces any chromatogram already stored under the same type, and the
            // replaced one is not deleted here.
            var chromatogram = Batch.ChromatogramList.NewChromatogram();

            chromatogram.ChromatogramType = chromatogramType;
            chromatogram.Sample = this;

            Chromatograms[chromatogramType] = chromatogram;

            return chromatogram;
        }

        protected override void OnDelete()
        {
            // Both loops run over ToList snapshots, so they stay valid if Delete changes
            // Chromatograms or Correlates. The null check covers the Tic or Fid slots that never
            // received a chromatogram.
            Chromatograms.Values.ToList().ForEach(c => c?.Delete());
            Correlates.ToList().ForEach(c => c.Delete());
            // The sample leaves the batch's sample list only after its chromatograms and
            // correlates are deleted.
            Batch.SampleList.Remove(this);
        }

        /// <summary>
        /// Gives a peak a fresh correlate of its own. The peak is first detached from its current
        /// correlate, and that correlate is deleted if this leaves it with no peaks. The new
        /// correlate is created by the batch's correlate list, owned by this sample and recorded in
        /// Correlates.
        /// </summary>
        public Correlate NewCorrelate(Peak p)
        {
            // The null-conditional calls let a peak that has no correlate yet pass straight to
            // creating one.
            p.Correlate?.Peaks.Remove(p);
            if (p.Correlate?.Peaks.Count == 0)
                p.Correlate?.Delete();

            p.Correlate = Batch.CorrelateList.NewCorrelate();
            p.Correlate.Sample = this;
            Correlates.Add(p.Correlate);
            p.Correlate.Peaks.Add(p);

            return p.Correlate;
        }

        [GridColumn("Sample"), GridToolTip("Sample index"), GridReadOnly]
        public int SamplePrimaryIndex
        {
            // Exposes the PrimaryIndex inherited from Item as the read-only grid column "Sample".
            get => PrimaryIndex;

        }

        [Report]
        public string FileName
        {
            // Builds the full path of the acquisition folder from the batch data path. For
            // example, DataPath "data" and name "S01" give "data\S01.D" on Windows.
            get { return Path.Combine(Batch.DataPath, FileNameWithoutExtension + FileExtension); }
        }

        [Report]
        public string DataPath => Batch.DataPath;

        [Report]
        public string BatchName => Batch.Name;

        [GridColumn("File"), GridToolTip("File name"), GridReadOnly]
        [Tsv]
        [Export]
        [Report]
        public string FileNameWithoutExtension
        {
            get { return _fileNameWithoutExtension; }
            set
            {
                // string.Equals here is an ordinal comparison, so a change that differs only in
                // letter case still counts as a modification.
                if (string.Equals(_fileNameWithoutExtension, value)) return;
                _fileNameWithoutExtension = value;
                OnModified();
            }
        }

        [Report]
        public string AnalysisMethod =>
            ProductNameService.ProductName;

        [Report]
        public string AnalysisMethodName =>
            Path.GetFileNameWithoutExtension(AnalysisMethod);

        [GridColumn("Sample"), GridToolTip("Sample name"), GridReadOnly]
        [Tsv]
        [Export]
        [Report]
        public string SampleName
        {
            get => _sampleName;
            set
            {
                if (string.Equals(_sampleName, value)) return;
                _sampleName = value;
                OnModified();
            }
        }


        [GridColumn("Ref"), GridToolTip("Reference sample")]
        [Tsv]
        [Export]
        [Report]
        public bool IsReferenceSample
        {
            // Sample-level reference status is not stored here. It is derived from the single
            // ReferenceSample held by the batch, so setting it on one sample can clear it on
            // another.
            get => ReferenceEquals(Batch.ReferenceSample, this);
            set
            {
                // The requested value is recorded before the no-change check, so
                // ReferenceSampleFromTsv keeps what was loaded even when Batch is still null or
                // already agrees.
                ReferenceSampleFromTsv = value;
                // Setting false on a sample that is not the reference returns here, so it never
                // clears another sample's reference status.
                if (value == ReferenceEquals(Batch?.ReferenceSample, this)) return;

                if (Batch != null)
                {
                    // Setting true replaces whatever sample the batch held as reference. Setting
                    // false on the current reference leaves the batch with none.
                    Batch.ReferenceSample = value ? this : null;
                }

                OnModified();
            }
        }

        /// <summary>
        /// The last value given to IsReferenceSample, kept even when no batch was attached. The
        /// setter never reads it back.
        /// </summary>
        public bool ReferenceSampleFromTsv;

        [GridColumn("Type"), GridToolTip("Sample type"), GridReadOnly]
        [Tsv]
        [Export]
        [Report]
        public string SampleType
        {
            get => _sampleType;
            set
            {
                if (string.Equals(_sampleType, value)) return;
                _sampleType = value;
                OnModified();
            }
        }

        [GridColumn("Level"), GridToolTip("Level name"), GridReadOnly]
        [Tsv]
        [Export]
        [Report]
        public string LevelName
        {
            get => _levelName;
            set
            {
                if (string.Equals(_levelName, value)) return;
                _levelName = value;
                OnModified();
            }
        }

        [GridColumn("Operator"), GridToolTip("Acquisition operator"), GridReadOnly]
        [Tsv]
        [Export]
        [Report]
        public string OperatorName
        {
            get => _operatorName;
            set
            {
                if (string.Equals(_operatorName, value)) return;
                _operatorName = value;
                OnModified();
            }
        }

        [GridColumn("Inst"), GridToolTip("Instrument name"), GridReadOnly]
        [Tsv]
        [Export]
        [Report]
        public string Instrument
        {
            get => _instrument;
            set
            {
                if (string.Equals(_instrument, value)) return;
                _instrument = value;
                OnModified();
            }
        }

        [GridColumn("Acquired"), GridToolTip("Acquisition time"), GridFormat("yyyy-MM-dd HH:mm:ss"), GridReadOnly]
        [Tsv]
        [Export]
        [Report]
        public DateTime AcqDateTime
        {
            get => _acqDateTime;
            set
            {
                // DateTime.Equals compares ticks only, so two times with equal ticks but different
                // Kind count as unchanged.
                if (DateTime.Equals(_acqDateTime, value)) return;
                _acqDateTime = value;
                OnModified();
            }
        }

        [GridColumn("AcqMethod"), GridToolTip("Acquisition method")]
        [Tsv]
        [Export]
        [Report("AcqMethod")]
        public string AcqMethod
        {
            get => _acqMethod;
            set
            {
                if (string.Equals(_acqMethod, value)) return;
                _acqMethod = value;
                OnModified();
            }
        }

        [GridColumn("AcqMethodPath"), GridToolTip("Acquisition method path")]
        [Tsv]
        [Export]
        [Report("AcqMethodPath")]
        public string AcqMethodPath
        {
            get => _acqMethodPath;
            set
            {
                if (string.Equals(_acqMethodPath, value)) return;
                _acqMethodPath = value;
                OnModified();
            }
        }

        [GridColumn("Comment"), GridToolTip("User comment")]
        [Tsv]
        [Export]
        [Report("SampleComment")]
        public string Comment
        {
            get => _comment;
            set
            {
                // An unchanged comment returns before anything is cleared, so the parsed amount
                // and ISTD list are left as they are.
                if (string.Equals(_comment, value)) return;
                // Clearing the old parsed amount first means a comment without an amount lets
                // Amount fall back to the stored _amount.
                _commentAmount = null;
                _comment = value;

                // The known ISTD definitions are read before the list is emptied. Parsing then
                // copies compound name, CAS and comment from the matching known entry into each
                // new ISTD.
                var knownIstds = FidQuantitationIstdList.FromCache();
                FidQuantitationIstdList.Clear();

                // The space-separated KEY=value form is tried first. The underscore form runs only
                // when that pass found no AMT token, and both passes add ISTDs to the same list. A
                // null comment skips parsing, leaving the amount null and the list empty.
                if (_comment != null && !NewSampleCommentFormat(knownIstds))
                    OldSampleCommentFormat(knownIstds);

                OnModified();
            }
        }


    private bool NewSampleCommentFormat(FidQuantitationIstdList knownIstds)
    {
        var isFound = false;
        // Tokens are separated by spaces, with empty entries dropped. For "AMT=12.5 IS1=0.4" the
        // tokens are "AMT=12.5" and "IS1=0.4".
        var commentSplit = _comment.Split(new[] {' '}, StringSplitOptions.RemoveEmptyEntries);
        foreach (var commentPart in commentSplit)
        {
            var partSplit = commentPart.Split('=');
            // A token with no '=' or more than one '=' is not a KEY=value pair and is skipped
            // without a warning.
            if (partSplit.Length != 2) continue;

            // The number is parsed with the current culture, so whether "0,4" or "0.4" is accepted
            // depends on the machine's settings. A key with a bad number is logged and skipped.
            if (!double.TryParse(partSplit[1], out var concentration))
            {
                Logging.Warning("SampleComment, invalid number format after '" + partSplit[0] + "=" + partSplit[1] + "': " + _comment, nameof(NewSampleCommentFormat));
                continue;
            }

            var abbreviation = partSplit[0];

            // AMT in any letter case sets the sample amount. Only this case sets isFound. If AMT
            // appears twice, the later value wins.
            if ("AMT".Equals(abbreviation.ToUpper()))
            {
                _commentAmount = concentration;
                Logging.Info($"Sample amount '{abbreviation}' in sample comment was recognized with concentration {concentration}", nameof(NewSampleCommentFormat));
                isFound = true;
            }
            else
            {

                // An abbreviation other than AMT must match a known ISTD, ignoring case. An
                // unknown one is logged as a warning and produces no ISTD entry.
                var knownIstd = knownIstds.FirstOrDefault(k => string.Equals(k.Abbreviation, abbreviation, StringComparison.OrdinalIgnoreCase));
                if (knownIstd == null)
                {
                    Logging.Warning("Abbreviated ISTD '" + abbreviation + "' in sample comment is not found in Settings ISTD List", nameof(NewSampleCommentFormat));
                    continue;
                }

                // The abbreviation is stored as written in the comment, while the descriptive
                // fields come from the matching known ISTD.
                var istd = new FidQuantitationIstd(FidQuantitationIstdList)
                {
                    Abbreviation = abbreviation,
                    Concentration = concentration,
                    CompoundName = knownIstd.CompoundName,
                    Cas = knownIstd.Cas,
                    Comment = knownIstd.Comment
                };
                FidQuantitationIstdList.Add(istd);

                Logging.Info($"Abbreviated ISTD '{abbreviation}' in sample comment was recognized with concentration {concentration}", nameof(NewSampleCommentFormat));
            }
        }

        // True only when AMT was found. A comment holding only ISTD tokens returns false, so the
        // underscore parser also runs on it.
        return isFound;
    }

    /// <summary>
    /// Old sample comment format
    /// </summary>
    private void OldSampleCommentFormat(FidQuantitationIstdList knownIstds)
    {
        // Parses the underscore form, in which each value part is followed by a part that starts
        // with "mg" and then the abbreviation. With a current culture whose group separator is ','
        // and decimal separator is '.', "10_mgRM_0,5_mgIS1" sets the amount to 10 and an IS1
        // concentration of 0.5.
        var partSplit = _comment.Split('_');
        // Each pair of neighbouring parts is tried, starting at index 1. In the example, the pair
        // ("mgRM", "0,5") fails the number parse and is skipped, so no alignment bookkeeping is
        // needed.
        for (var i = 1; i < partSplit.Length; i++)
        {
            var concentrationPart = partSplit[i - 1];
            var unitCompoundNamePart = partSplit[i];
            // The group separator is turned into the decimal separator before parsing, so "0,5"
            // reads as 0.5 in a culture that uses ',' for grouping. A value part that still fails
            // to parse, or a following part without the "mg" prefix (in any case), skips the pair.
            if (!double.TryParse(concentrationPart.Replace(CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator, CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator), out var concentration)
                || !unitCompoundNamePart.StartsWith("mg", StringComparison.OrdinalIgnoreCase))
                continue;

            // Drops the two-letter "mg" prefix and trims the rest, so "mg IS1" and "mgIS1" both
            // give "IS1". Nothing left after "mg" skips the pair.
            var abbreviation = unitCompoundNamePart.Substring(2).Trim();
            if (abbreviation.Length == 0)
                continue;


            // RM, in any case, plays the same role here that AMT plays in the space-separated form
            // and sets the sample amount.
            if (string.Equals(abbreviation, "RM", StringComparison.OrdinalIgnoreCase))
            {
                _commentAmount = concentration;
                Logging.Info($"Sample amount '{abbreviation}' in sample comment was recognized with concentration {concentration}", nameof(OldSampleCommentFormat));
            }
            else
            {
                // Same lookup as the space-separated form: an abbreviation not in the known ISTD
                // list is logged as a warning and skipped.
                var knownIstd = knownIstds.FirstOrDefault(k => string.Equals(k.Abbreviation, abbreviation, StringComparison.OrdinalIgnoreCase));
                if (knownIstd == null)
                {
                    Logging.Warning("Abbreviated ISTD '" + abbreviation + "' in sample comment is not found in Settings ISTD List", nameof(OldSampleCommentFormat));
                    continue;
                }


                var istd = new FidQuantitationIstd(FidQuantitationIstdList)
                {
                    Abbreviation = abbreviation,
                    Concentration = concentration,
                    CompoundName = knownIstd.CompoundName,
                    Cas = knownIstd.Cas,
                    Comment = knownIstd.Comment
                };
                FidQuantitationIstdList.Add(istd);

                Logging.Info($"Abbreviated ISTD '{abbreviation}' in sample comment was recognized with concentration {concentration}", nameof(OldSampleCommentFormat));
            }
        }
    }

        [GridColumn("Info"), GridToolTip("sample information")]
        [Tsv]
        [Export]
        [Report]
        public string SampleInformation
        {
            get => _sampleInformation;
            set
            {
                if (string.Equals(_sampleInformation, value)) return;
                _sampleInformation = value;
                OnModified();
            }
        }

        [GridColumn("UserDef"), GridToolTip("User defined")]
        [Tsv]
        [Export]
        [Report]
        public string UserDefined
        {
            get => _userDefined;
            set
            {
                if (string.Equals(_userDefined, value)) return;
                _userDefined = value;
                OnModified();
            }
        }

        [GridColumn("UserDef1"), GridToolTip("User defined 1")]
        [Tsv]
        [Export]
        [Report]
        public string UserDefined1
        {
            get => _userDefined1;
            set
            {
                if (string.Equals(_userDefined1, value)) return;
                _userDefined1 = value;
                OnModified();
            }
        }

        [GridColumn("UserDef2"), GridToolTip("User defined 2")]
        [Tsv]
        [Export]
        [Report]
        public string UserDefined2
        {
            get => _userDefined2;
            set
            {
                if (string.Equals(_userDefined2, value)) return;
                _userDefined2 = value;
                OnModified();
            }
        }

        [GridColumn("UserDef3"), GridToolTip("User defined 3")]
        [Tsv]
        [Export]
        [Report]
        public string UserDefined3
        {
            get => _userDefined3;
            set
            {
                if (string.Equals(_userDefined3, value)) return;
                _userDefined3 = value;
                OnModified();
            }
        }

        [GridColumn("UserDef4"), GridToolTip("User defined 4")]
        [Tsv]
        [Export]
        [Report]
        public string UserDefined4
        {
            get => _userDefined4;
            set
            {
                if (string.Equals(_userDefined4, value)) return;
                _userDefined4 = value;
                OnModified();
            }
        }

        [GridColumn("UserDef5"), GridToolTip("User defined 5")]
        [Tsv]
        [Export]
        [Report]
        public string UserDefined5
        {
            get => _userDefined5;
            set
            {
                if (string.Equals(_userDefined5, value)) return;
                _userDefined5 = value;
                OnModified();
            }
        }

        [GridColumn("UserDef6"), GridToolTip("User defined 6")]
        [Tsv]
        [Export]
        [Report]
        public string UserDefined6
        {
            get => _userDefined6;
            set
            {
                if (string.Equals(_userDefined6, value)) return;
                _userDefined6 = value;
                OnModified();
            }
        }

        [GridColumn("UserDef7"), GridToolTip("User defined 7")]
        [Tsv]
        [Export]
        [Report]
        public string UserDefined7
        {
            get => _userDefined7;
            set
            {
                if (string.Equals(_userDefined7, value)) return;
                _userDefined7 = value;
                OnModified();
            }
        }

        [GridColumn("UserDef8"), GridToolTip("User defined 8")]
        [Tsv]
        [Export]
        [Report]
        public string UserDefined8
        {
            get => _userDefined8;
            set
            {
                if (string.Equals(_userDefined8, value)) return;
                _userDefined8 = value;
                OnModified();
            }
        }

        [GridColumn("UserDef9"), GridToolTip("User defined 9")]
        [Tsv]
        [Export]
        [Report]
        public string UserDefined9
        {
            get => _userDefined9;
            set
            {
                if (string.Equals(_userDefined9, value)) return;
                _userDefined9 = value;
                OnModified();
            }
        }

        [GridColumn("Barcode"), GridToolTip("Barcode")]
        [Tsv]
        [Export]
        [Report]
        public string Barcode
        {
            get => _barcode;
            set
            {
                if (string.Equals(_barcode, value)) return;
                _barcode = value;
                OnModified();
            }
        }

        [GridColumn("ExpectedBarcode"), GridToolTip("Expected barcode")]
        [Tsv]
        [Export]
        [Report]
        public string ExpectedBarcode
        {
            get => _expectedBarcode;
            set
            {
                if (string.Equals(_expectedBarcode, value)) return;
                _expectedBarcode = value;
                OnModified();
            }
        }

        /// <summary>
        /// Display is saved to TSV but has no Export or Report attribute, so it stays out of
        /// exports and reports.
        /// </summary>
        [GridColumn("D"), GridToolTip("Display chromatogram")]
        [Tsv]
        public bool Display
        {
            get
            {
                return _display;
            }
            set
            {
                if (_display == value) return;
                _display = value;
                OnModified();
            }
        }

        /// <summary>
        /// The format shows four decimals, and its third section "#" leaves the cell blank when the
        /// value is zero.
        /// </summary>
        [GridColumn("Amount"), GridToolTip("Sample Amount"), GridFormat("0.0000;#;#")]
        [Tsv]
        [Export]
        [Report]
        public double Amount
        {
            // An amount parsed from Comment takes priority. For example, with a stored amount of 5
            // and the comment "AMT=12.5", the getter returns 12.5.
            get => _commentAmount ?? _amount;
            set
            {
                // Values that differ by less than 1e-8 count as unchanged. The check uses the
                // stored _amount, not the getter, so writing a value while a comment amount is in
                // force updates the fallback but does not change what Amount returns.
                if (Math.Abs(_amount - value) < 0.00000001) return;
                _amount = value;
                OnModified();
            }
        }

        [GridColumn("Volume"), GridToolTip("Sample Volume"), GridFormat("0.0000;#;#")]
        [Tsv]
        [Export]
        [Report]
        public double Volume
        {
            get => _volume;
            set
            {
                if (Math.Abs(_volume - value) < 0.00000001) return;
                _volume = value;
                OnModified();
            }
        }

        [GridColumn("Dilution"), GridToolTip("Dilution"), GridFormat("0.0000;#;#")]
        [Tsv]
        [Export]
        [Report]
        public double Dilution
        {
            get => _dilution;
            set
            {
                if (Math.Abs(_dilution - value) < 0.00000001) return;
                _dilution = value;
                OnModified();
            }
        }

        [GridColumn("RefAmount"), GridToolTip("Reference peak amount"), GridFormat("0.0000;#;#")]
        [Tsv]
        [Export]
        [Report]
        public double RefAmount
        {
            get => _refAmount;
            set
            {
                if (Math.Abs(_refAmount - value) < 0.00000001) return;
                _refAmount = value;
                OnModified();
            }
        }

        [GridColumn("RefResponse"), GridToolTip("Reference peak response"), GridFormat("0.0;#;#")]
        [Tsv]
        [Export]
        [Report]
        public double RefResponse
        {
            get => _refResponse;
            set
            {
                if (Math.Abs(_refResponse - value) < 0.00000001) return;
                _refResponse = value;
                OnModified();
            }
        }

        [GridColumn("IS1 Amount"), GridToolTip("ISTD 1 amount"), GridFormat("0.0000;#;#")]
        [Tsv]
        [Export]
        [Report]
        public double Istd1Amount
        {
            get => _istd1Amount;
            set
            {
                if (Math.Abs(_istd1Amount - value) < 0.00000001) return;
                _istd1Amount = value;
                OnModified();
            }
        }

        /// <summary>
        /// Both ISTD 1 columns read 0 when no ISTD peak qualifies, and the zero section of the
        /// format shows that 0 as a blank cell.
        /// </summary>
        [GridColumn("IS1 Area"), GridToolTip("Compound of interest, Area"), GridFormat("0;#;#"), GridReadOnly]
        [Export]
        [Report]
        public double Istd1Area => Istd1?.FidArea ?? 0;

        [GridColumn("IS1 RT"), GridToolTip("Compound of interest, RT"), GridFormat("0.000;#;#"), GridReadOnly]
        [Export]
        [Report]
        public double Istd1Rt => Istd1?.Rt ?? 0;

        [GridColumn("Int Key"), GridToolTip("Compound of interest, keyword found in COC, CAS or part of the name")]
        [Tsv]
        [Export]
        [Report]
        public string CompoundOfInterestKeyword
        {
            get => _compoundOfInterestKeyword;
            set
            {
                if (string.Equals(_compoundOfInterestKeyword, value)) return;
                _compoundOfInterestKeyword = value;
                OnModified();
            }
        }

        [GridColumn("Int FArea"), GridToolTip("Compound of interest, FID equivalent Area"), GridFormat("0;#;#"),
         GridReadOnly]
        [Export]
        [Report]
        public double InterestArea => PeakOfInterest?.FidArea ?? 0;

        [GridColumn("Int FAmount"), GridToolTip("Compound of interest, Amount by FID quantitation"),
         GridFormat("0.000;#;#"), GridReadOnly]
        [Export]
        [Report]
        public double InterestFidAmount => PeakOfInterest?.FidAmount ?? 0;

        [GridColumn("Int FAmount%"),
         GridToolTip("Compound of interest, Final amount % compare to sample amount by FID quantitation"),
         GridFormat("0.000;#;#"), GridReadOnly]
        [Export]
        [Report]
        public double InterestFinalFidConcentration => PeakOfInterest?.FinalFidConcentration ?? 0;

        [GridColumn("Int RT"), GridToolTip("Compound of interest, RT"), GridFormat("0.000;#;#"), GridReadOnly]
        [Export("InterestRt")]
        public double InterestRt => PeakOfInterest?.Rt ?? 0;

        /// <summary>
        /// Picks the compound of interest among TIC peaks that are not ISTDs and whose review
        /// status is known, sorted tallest first, so any tie in the match goes to the tallest peak.
        /// </summary>
        public Peak PeakOfInterest
        {
            get
            {
                var peaks = Tic?.Peaks.Where(p => !p.IsIstd).Where(p => p.ReviewStatus != ReviewStatus.Unknown)
                    .OrderByDescending(p => p.Height).ToArray();
                // Null only when there is no TIC chromatogram. An empty filtered set yields null
                // through FirstOrDefault below.
                if (peaks == null) return null;

                // With no keyword, the tallest qualifying peak is the compound of interest.
                if (string.IsNullOrWhiteSpace(CompoundOfInterestKeyword))
                    return peaks.FirstOrDefault();
                // The keyword is trimmed and lower-cased before matching, so " Benzene" becomes
                // "benzene".
                var key = CompoundOfInterestKeyword.Trim().ToLower();
                // Matching is tried in three stages and the first stage with any hit wins: exact
                // COC text, then exact CAS text, then a case-insensitive substring of the compound
                // name. For example, the key "benz" matches "Benzene" by name only when no peak's
                // COC or CAS equals "benz".
                return peaks.FirstOrDefault(p => string.Equals(string.Format("{0}", p.JalmetoCoc), key))
                       ?? peaks.FirstOrDefault(p => string.Equals(p.Cas, key))
                       ?? peaks.FirstOrDefault(p => p.CompoundName?.ToLower().Contains(key) == true);
            }
        }
        /// <summary>
        /// ISTD 1 is the earliest-eluting ISTD peak on the TIC among peaks with a known review
        /// status, or null when there is none.
        /// </summary>
        public Peak Istd1 => Tic?.Peaks.Where(p => p.ReviewStatus != ReviewStatus.Unknown).Where(p => p.IsIstd)
                                 .OrderBy(p => p.Rt)
                                 .ToArray()
                                 .FirstOrDefault();


        /// <summary>
        /// TryGetValue is used for safety, but both keys exist from construction, so in practice
        /// these return null only while the slot is empty.
        /// </summary>
        public Chromatogram Fid => Chromatograms.TryGetValue(ChromatogramType.Fid, out var value) ? value : null;
        public Chromatogram Tic => Chromatograms.TryGetValue(ChromatogramType.Tic, out var value) ? value : null;

        [GridColumn("FID"), GridToolTip("Fid peak count"), GridFormat("0;#;#"), GridReadOnly]
        [Export]
        [Report]
        public int FidPeakCount => Fid?.Peaks.Count ?? 0;

        [GridColumn("TIC"), GridToolTip("TIC peak count"), GridFormat("0;#;#"), GridReadOnly]
        [Export]
        [Report]
        public int TicPeakCount => Tic?.Peaks.Count ?? 0;

        [GridColumn("F ArSum"), GridToolTip("Fid total peak area"), GridFormat("0;#;#"), GridReadOnly]
        [Export]
        [Report]
        public double FidTotalPeakArea
        {
            get
            {
                var chromatogram = Fid;
                // Sums the area of every peak on the chromatogram, whatever its review status. The
                // result is 0 when the chromatogram is missing.
                return chromatogram?.Peaks.Sum(p => p.Area) ?? 0;
            }
        }

        [GridColumn("T ArSum"), GridToolTip("TIC total peak area"), GridFormat("0;#;#"), GridReadOnly]
        [Export]
        [Report]
        public double TicTotalPeakArea
        {
            get
            {
                var chromatogram = Tic;
                return chromatogram?.Peaks.Sum(p => p.Area) ?? 0;
            }
        }

        [GridColumn("FRI"), GridToolTip("Valid FID RI calibration"), GridReadOnly]
        [Export]
        [Report]
        public bool FidRiCalValid => Fid?.RiCalValid == true;

        [GridColumn("TRI"), GridToolTip("Valid TIC RI calibration"), GridReadOnly]
        [Export]
        [Report]
        public bool TicRiCalValid => Tic?.RiCalValid == true;

        /// <summary>
        /// The result is nullable but never null: a missing chromatogram or one without data both
        /// give 0.
        /// </summary>
        [GridColumn("FID Pts"), GridToolTip("Fid data points"), GridFormat("0;#;#"), GridReadOnly]
        [Export]
        [Report]
        public int? FidDataPointCount => Fid?.HasData() == true ? Fid.ChromatogramPoints.DataPoints.Length : 0;

        [GridColumn("TIC Pts"), GridToolTip("TIC data points"), GridFormat("0;#;#"), GridReadOnly]
        [Export]
        [Report]
        public int? TicDataPointCount => Tic?.HasData() == true ? Tic.ChromatogramPoints.DataPoints.Length : 0;

        [GridColumn("Phase"), GridToolTip("Column phase")]
        [Tsv]
        [Export]
        [Report]
        public ColumnPhaseType ColumnPhase
        {
            get => _columnPhase;
            set
            {
                if (_columnPhase == value) return;
                _columnPhase = value;

                OnModified();
            }
        }

        [GridColumn("PlateBC"), GridToolTip("Plate barcode"), GridReadOnly, Report]
        [Tsv]
        [Export]
        public string PlateCode
        {
            get => _plateCode;
            set
            {
                if (string.Equals(_plateCode, value)) return;
                _plateCode = value;
                OnModified();
            }
        }

        [GridColumn("RackBC"), GridToolTip("Rack barcode"), GridReadOnly, Report]
        [Tsv]
        [Export]
        public string RackCode
        {
            get => _rackCode;
            set
            {
                if (string.Equals(_rackCode, value)) return;
                _rackCode = value;
                OnModified();
            }
        }

        [GridColumn("Plate"), GridToolTip("Plate position"), GridReadOnly, Report]
        [Tsv]
        [Export]
        public string PlatePosition
        {
            get => _platePosition;
            set
            {
                if (string.Equals(_platePosition, value)) return;
                _platePosition = value;
                OnModified();
            }
        }

        [GridColumn("Rack"), GridToolTip("Rack position"), GridReadOnly, Report]
        [Tsv]
        [Export]
        public string RackPosition
        {
            get => _rackPosition;
            set
            {
                if (string.Equals(_rackPosition, value)) return;
                _rackPosition = value;
                OnModified();
            }
        }

        [GridColumn("Position"), GridToolTip("Sample position"), GridReadOnly, Report]
        [Tsv]
        [Export]
        public string SamplePosition
        {
            get => _samplePosition;
            set
            {
                if (string.Equals(_samplePosition, value)) return;
                _samplePosition = value;
                OnModified();
            }
        }

        [GridColumn("Vial"), GridToolTip("Vial"), GridReadOnly, Report]
        [Tsv]
        [Export]
        public string Vial
        {
            get => _vial;
            set
            {
                if (string.Equals(_vial, value)) return;
                _vial = value;
                OnModified();
            }
        }

        [Tsv]
        public bool InstrumentSerialNumberLicensed
        {
            get => _instrumentSerialNumberLicensed;
            set
            {
                if (_instrumentSerialNumberLicensed == value) return;
                _instrumentSerialNumberLicensed = value;
                OnModified();
            }
        }

        [Tsv]
        public string InstrumentSerialNumber
        {
            get => _instrumentSerialNumber;
            set
            {
                if (string.Equals(_instrumentSerialNumber, value)) return;
                _instrumentSerialNumber = value;
                OnModified();
            }
        }

        public override void ReReference()
        {
        }

        public override void ReIndex()
        {
        }

        public int DisplayOrder
        {
            get => _displayOrder;
            set
            {
                if (_displayOrder == value) return;
                _displayOrder = value;
                OnModified();
            }
        }

        public bool DisplayFrozen
        {
            get => _displayFrozen;
            set
            {
                if (_displayFrozen == value) return;
                _displayFrozen = value;
                OnModified();
            }
        }

        [GridColumn("aF/T"), GridToolTip("Actual FID over TIC area ratio"), GridFormat("0.00;#;#"), GridReadOnly]
        [Export]
        [Report]
        public double ActualFidOverTicAreaRatio
        {
            get
            {
                // Only correlates that pair at least one FID peak with at least one MS peak count.
                // FID peaks without an MS partner stay out of the ratio.
                var correlates = Correlates.Where(c => c.FidPeaks.Any() && c.MsPeaks.Any()).ToArray();
                if (correlates.Length == 0) return 0;
                var f = correlates.SelectMany(p => p.FidPeaks).Sum(p => p.Area);
                var t = correlates.SelectMany(p => p.MsPeaks).Sum(p => p.Area);

                // Guards against dividing by a zero or negative MS area. For example, FID areas
                // 300 and 100 against an MS area of 200 give 400 / 200 = 2.0.
                if (t <= 0) return 0;
                return (f / t);
            }
        }

        [GridColumn("mF/T"), GridToolTip("Manual FID over TIC area ratio"), GridFormat("0.00;#;#")]
        [Tsv]
        [Export]
        [Report]
        public double ManualFidOverTicAreaRatio
        {
            get => _manualFidOverTicAreaRatio;
            set
            {
                // Same 1e-8 tolerance as the other numeric setters, so tiny floating-point
                // differences do not mark the sample as modified.
                if (Math.Abs(_manualFidOverTicAreaRatio - value) < 0.00000001) return;
                _manualFidOverTicAreaRatio = value;
                OnModified();
            }
        }

        [GridColumn("Reported"), GridToolTip("Reported time"), GridFormat("yyyy-MM-dd HH:mm:ss"), GridReadOnly]
        [Tsv]
        [Export]
        [Report]
        public DateTime ReportTime
        {
            get => _reportTime;
            set
            {
                if (DateTime.Equals(_reportTime, value)) return;
                _reportTime = value;
                OnModified();
            }
        }


        public bool IsSameNameWithoutExtension(string fileNameWithoutExtension)
        {
            // Compares without regard to case or culture, so "S01" and "s01" are the same sample
            // file.
            return string.Equals(FileNameWithoutExtension, fileNameWithoutExtension,
                StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Rebuilds automatic correlations between FID and TIC peaks. Peaks in manual correlates
        /// are left out of both lists and their correlates are kept.
        /// </summary>
        public void CorrelatePeaks()
        {
            var fidPeaks = Fid?.Peaks.Where(p => p.Correlate?.IsManual != true).ToList();
            var ticPeaks = Tic?.Peaks.Where(p => p.Correlate?.IsManual != true).ToList();
            // Both chromatograms are required. If either is missing, nothing is changed, including
            // existing non-manual correlates.
            if (fidPeaks == null || ticPeaks == null)
                return;


            // Each existing non-manual correlate is deleted and emptied from a snapshot, because
            // NewCorrelate below replaces each peak's correlate anyway.
            Correlates.Where(c => !c.IsManual).ToList().ForEach(c =>
            {
                c.Delete();
                c.Peaks.Clear();
            });

            // Every non-manual FID and TIC peak starts alone in its own new correlate. This step
            // relies on Fid and Tic being non-null, which the check above guarantees.
            fidPeaks.Union(ticPeaks).ForEach(p=>NewCorrelate(p));

            // Turns the RT margin into an RI width at a given peak. For example, if the RI at rt +
            // margin is 1012 and at rt is 1000, the margin for that peak is 12 RI units.
            Func<Peak, double> riCalibrationMargin = peak => Tic.RiCal.GetRiFromRt(peak.Rt + AppSettings.Instance.DefaultMethod.CorrelationParameters.RtCorrelationMargin) - Tic.RiCal.GetRiFromRt(peak.Rt);

            foreach (var ticPeak in ticPeaks)
            {
                // RI matching is used only when both chromatograms have a valid RI calibration.
                // Otherwise the raw RT margin is applied.
                var isRiCalValid = Tic.RiCalValid && Fid.RiCalValid;
                var filteredFidPeaks = isRiCalValid
                    ? fidPeaks.Where(f => f.ContainsByRi(ticPeak, riCalibrationMargin(ticPeak)))
                    : fidPeaks.Where(f => f.ContainsByRt(ticPeak, AppSettings.Instance.DefaultMethod.CorrelationParameters.RtCorrelationMargin));

                // Among the FID peaks that contain the TIC peak, the winner is the one whose apex
                // lies nearest the TIC apex. For example, with FID peaks at 4.709 and 4.833 that
                // meet at a valley and a TIC apex at 4.813, the apex distances are 0.104 and
                // 0.020, so the second peak is picked.
                var correlatingPeak = isRiCalValid
                    ? filteredFidPeaks.OrderBy(f => Math.Abs(f.Ri - ticPeak.Ri)).FirstOrDefault()
                    : filteredFidPeaks.OrderBy(f => Math.Abs(f.Rt - ticPeak.Rt)).FirstOrDefault();

                // A TIC peak with no containing FID peak keeps its own single-peak correlate.
                if (correlatingPeak == null)
                    continue;


                if (correlatingPeak.Correlate.IsManual || ticPeak.Correlate.IsManual)
                    return;


                // The TIC peak's correlate, which at this point holds that peak, is folded into
                // the FID peak's correlate. Several TIC peaks can therefore join one FID
                // correlate.
                correlatingPeak.Correlate.Peaks.AddRange(ticPeak.Correlate.Peaks);
                ticPeak.Correlate.Peaks.Clear();
                ticPeak.Correlate.Delete();
                // The TIC peak now refers to the shared correlate, so later iterations see it as
                // already merged.
                ticPeak.Correlate = correlatingPeak.Correlate;
            }

            // Removes null entries from the batch peak list before the peaks are marked and the
            // batch is re-indexed.
            Batch.PeakList.RemoveAll(p => p == null);
            // Every peak in both filtered lists is flagged for lineup, merged or not, because each
            // one received a new correlate above.
            ticPeaks.ForEach(t=>t.SetRequireLineup());
            fidPeaks.ForEach(f=>f.SetRequireLineup());
            // Re-indexes the whole batch after correlates have been created and deleted.
            Batch.ReIndex();
        }


        public Chromatogram GetChromatogram(ChromatogramType chromatogramType)
        {
            // Equivalent to Fid or Tic for those two types. Any other type returns null unless
            // NewChromatogram has stored it.
            return Chromatograms.TryGetValue(chromatogramType, out var chromatogram) ? chromatogram : null;
        }

        public void ClearSampleQuantData()
        {
            // Only the list contents are cleared. The list objects stay in place and are reused.
            QuantPeaks?.Clear();
            QuantCompounds?.Clear();
        }
    }
}
