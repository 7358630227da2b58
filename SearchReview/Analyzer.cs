/*
 * Runs the processing of one chromatography/mass-spectrometry data file held by a Sample. It
 * checks the license, translates the data if needed, loads the TIC and FID chromatograms, finds
 * peaks by integration or deconvolution, extracts peak and background spectra and searches them
 * against spectral libraries. Analyze runs these stages in order up to the requested
 * AnalysisAction, and logs and swallows each stage's exception so later stages run on whatever was
 * loaded. Peaks being replaced are parked in Sample.OldPeaks so new peaks can take their lineup
 * colors before the old ones are removed from the batch peak list. Static helpers spread work over
 * many samples or peaks with Parallel.Invoke and the shared ParallelOptions, and derive
 * formula-based values and internal-standard assignments.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Agilent.MassSpectrometry.DataAnalysis;
using Lanraren.Extensions;
using Lanraren.Grid;
using Lanraren.Logging;
using MoreLinq;
using AutoDataTranslator = Agilent.MassSpectrometry.DataAnalysis.AutoDataTranslator;

namespace SearchReview
{
    /// <summary>
    ///     Main class for the analysis process.
    ///     This class has all the procedures to read FID and TIC and create chromatogram and
    ///     create an array of spectra. Also, integration and library search.
    /// </summary>
    public class Analyzer
    {
        #region Constructors
        /// <summary>
        ///     Constructor
        /// </summary>
        /// <param name="sample"></param>
        /// <param name="formProgress"></param>
        public Analyzer(Sample sample, IProgress formProgress)
        {
            // The progress object is kept so Deconvolute can stop when the form is cancelled or
            // disposing.
            _formProgress = formProgress;
            Sample = sample;
            _licenseChecker = CreateLicenseChecker();
        }

        /// <summary>
        /// With no progress object, Deconvolute treats the run as cancelled and imports no peaks,
        /// so this constructor fits integration, spectrum extraction and search.
        /// </summary>
        public Analyzer(Sample sample)
        {
            Sample = sample;
            _licenseChecker = CreateLicenseChecker();
        }

        /// <summary>
        /// The checker is built from the common settings' license folder and first-use date, once
        /// per Analyzer.
        /// </summary>
        private LicenseChecker CreateLicenseChecker()
        {
            return new LicenseChecker(AppSettings.Instance.Common.LicenseFolder, AppSettings.Instance.Common.FirstUseDate);
        }
        #endregion

        #region Fields
        /// <summary>
        /// Time of the last translator pass, shared by every Analyzer; Analyze waits on it so
        /// translator starts are at least 500 ms apart.
        /// </summary>
        private static object _lockTranslatorDelay = DateTime.Now;

        /// <summary>
        /// Filled once by the static constructor; keyed by element symbol and read only by
        /// CalcFormulaRelatedValues.
        /// </summary>
        private static readonly Dictionary<string, double> RrfCoefficients;
        private static readonly Dictionary<string, double> AverageMasses;

        /// <summary>
        /// One element per line, written as the symbol, a tab, then an invariant-culture number;
        /// blank lines are skipped when parsed.
        /// </summary>
        private static readonly string _tsvRrfCoefficients =
            @"
C	88.8
H	18.73
O	-41.31
N	6.4
S	64.02
F	-20.21
Cl	-23.52
Br	51.79
I	-1.75
Si	39.87
";

        private static readonly string _tsvAverageMasses =
            @"
C	12.011
H	1.0076
O	15.9994
N	14.0067
S	32.06
F	18.9984
Cl	35.453
Br	79.904
I	126.9045
Si	28.0855
";
        /// <summary>
        /// Null when the single-argument constructor was used.
        /// </summary>
        private readonly IProgress _formProgress;

        public readonly Sample Sample;
        public          System.Diagnostics.Process DeconvolutionProcess;
        public          string  DeconvolutionFile;

        /// <summary>
        /// True while no deconvolution is waiting to start; Deconvolute clears it under
        /// StartedLock, and the DeconvolutionStarting event or a failed start sets it back, so
        /// deconvolutions start one after another.
        /// </summary>
        public static   bool    Started = true;
        public static object StartedLock = new object();

        /// <summary>
        /// Created lazily by FindHits and shared by every Analyzer and thread.
        /// </summary>
        public static SpectrumSearch SpectrumSearch;

        /// <summary>
        /// Keyed by Sample, but each Analyzer has one Sample, so it holds at most one open
        /// DataAccess, which the parallel spectrum extraction shares.
        /// </summary>
        private Dictionary<Sample, DataAccess> _dataAccessCache = new Dictionary<Sample, DataAccess>();

        private object _dataAccessLockObj = new object();
        
        private readonly LicenseChecker _licenseChecker;

        /// <summary>
        /// Parses both tables by splitting on CR and LF, trimming, skipping blank lines and
        /// splitting each line on the tab; a repeated element symbol would make Dictionary.Add
        /// throw and fail the type initializer.
        /// </summary>
        static Analyzer()
        {
            RrfCoefficients = new Dictionary<string, double>();
            foreach (var line in _tsvRrfCoefficients.Split('\r', '\n'))
            {
                var trimLine = line.Trim();
                if (string.IsNullOrWhiteSpace(trimLine))
                    continue;

                var split    = trimLine.Split('\t');
                var stem     = split[0];
                var rrfCoeff = double.Parse(split[1], NumberStyles.Any, CultureInfo.InvariantCulture);
                RrfCoefficients.Add(stem, rrfCoeff);
            }

            AverageMasses = new Dictionary<string, double>();
            foreach (var line in _tsvAverageMasses.Split('\r', '\n'))
            {
                var trimLine = line.Trim();
                if (string.IsNullOrWhiteSpace(trimLine))
                    continue;

                var split          = trimLine.Split('\t');
                var stem           = split[0];
                var averageAtomicMass = double.Parse(split[1], NumberStyles.Any, CultureInfo.InvariantCulture);
                AverageMasses.Add(stem, averageAtomicMass);
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Convenience pass-through to the sample's batch, used when removing replaced peaks from
        /// the batch peak list.
        /// </summary>
        public Batch Batch => Sample.Batch;
        #endregion

        #region Methods
        /// <summary>
        /// Denominator for PeakPercent: 100 during deconvolution, the TIC peak count during
        /// spectrum extraction.
        /// </summary>
        public int PeakProgressScaleMax { get; set; }
        public int PeakDone { get; set; }

        public int SearchDone { get; set; }

        /// <summary>
        ///     Percent done for loading Signal
        /// </summary>
        public int SignalDone { get; set; }

        [GridColumn("File")]
        [GridToolTip("Data file name")]
        [GridReadOnly]
        public string DataFileNameWithoutExtension => Sample.FileNameWithoutExtension;

        /// <summary>
        /// SignalDone runs 0 to 100, so dividing by 100 gives a 0 to 1 fraction for the grid's
        /// percent format.
        /// </summary>
        [GridColumn("Signal extraction")]
        [GridToolTip("Signal loading percent done")]
        [GridFormat("0;#;#")]
        [GridReadOnly]
        public double SignalPercent => SignalDone / 100d;

        /// <summary>
        ///     Percent done for Peak finder
        /// </summary>
        [GridColumn("Peak finder")]
        [GridToolTip("Peak finder and spectrum extraction percent done")]
        [GridFormat("0;#;#")]
        [GridReadOnly]
        public double PeakPercent => PeakDone / Math.Max(PeakProgressScaleMax, 1d);

        /// <summary>
        /// Max with 1 avoids division by zero when there is no TIC or it has no peaks;
        /// SearchLibraries sets SearchDone to the peak count at the end so this reads 1.
        /// </summary>
        [GridColumn("Search spectra")]
        [GridToolTip("Search spectra percent done")]
        [GridFormat("0;#;#")]
        [GridReadOnly]
        public double SearchPercent => SearchDone / Math.Max(Sample.Tic?.Peaks.Count ?? 0, 1d);

        /// <summary>
        ///     Get DataAccess object from cache
        /// </summary>
        /// <returns></returns>
        private DataAccess GetDataAccess()
        {
            DataAccess da;
            // The lock keeps parallel callers from opening the file twice; the first caller opens
            // it and later callers get the same DataAccess.
            lock (_dataAccessLockObj)
            {
                if (!_dataAccessCache.TryGetValue(Sample, out da))
                {
                    da = new DataAccess();
                    da.Open(Sample.FileName);
                    _dataAccessCache.Add(Sample, da);
                }
            }

            return da;
        }

        /// <summary>
        ///     Load chromatograms, default and find peaks
        /// </summary>
        public void AnalyzeByMethod()
        {
            // Uses the default method's action level, peak finder choice and FID flag.
            Analyze(AppSettings.Instance.DefaultMethod.LoadSampleActions.AnalysisActions,
                 AppSettings.Instance.DefaultMethod.LoadSampleActions.PeakFinder,
                 AppSettings.Instance.DefaultMethod.LoadSampleActions.IncludeFid);
        }

        /// <summary>
        ///     Load chromatograms and find peaks
        /// </summary>
        /// <param name="analysisAction">Find peaks</param>
        public void Analyze(AnalysisAction analysisAction, TicPeakFinder peakFinder, bool includeFid)
        {
            // AnalysisAction is compared as an ordered value: ExtractSignals, FindPeaks and
            // ExtractSpectra each also run every stage below them.
            if (analysisAction >= AnalysisAction.ExtractSignals)
            {
                #region Load TIC
                // SignalDone steps through 25, 50, 75 and 100 as signal loading moves on, for the
                // grid's Signal extraction column.
                SignalDone = 25;

                // The serial number must be known before the license check below can test it.
                ReadSerialNumber(Sample);

                // Loading goes ahead if any one of three checks passes: installation grace time,
                // data older than the licensed limit, or a licensed instrument serial number.
                if (_licenseChecker.IsInInstallationGraceTime ||
                    _licenseChecker.AllowedOlderData(Sample.AcqDateTime) ||
                    _licenseChecker.IsSerialNumberLicensed(Sample.InstrumentSerialNumber))
                {
                    // Sleeps in 10 ms steps until 500 ms have passed since the last stored time,
                    // then stores the current time, so parallel Analyzers start the translator at
                    // most once per 500 ms.
                    lock (_lockTranslatorDelay)
                    {
                        while ((DateTime.Now - (DateTime)_lockTranslatorDelay).TotalMilliseconds < 500)
                            Thread.Sleep(10);
                        _lockTranslatorDelay = DateTime.Now;
                    }

                    // A missing AcqData/devices.xml is read here as the file not being in the
                    // translated format yet.
                    if (!File.Exists(Path.Combine(Sample.FileName, "AcqData", "devices.xml")))
                    {
                        // A TEMPBASE file marks an acquisition still in progress; Analyze stops
                        // here, leaving SignalDone at 25 and no chromatograms loaded.
                        if (File.Exists(Path.Combine(Sample.FileName, "TEMPBASE")))
                        {
                            Logging.Error("Acquisition incomplete: " + Sample.FileName, nameof(Analyze));
                            return;
                        }

                        using (var dataTranslator = new AutoDataTranslator(Sample.FileName))
                        {

                            if (!dataTranslator.IsFileTranslated())
                            {
                                // Without the translator installed, the error is logged and
                                // loading still goes on, so the chromatogram loads below may fail
                                // and be logged.
                                if (!dataTranslator.IsTranslatorInstalled())
                                {
                                    Logging.Error("Translation required: " + Sample.FileNameWithoutExtension,
                                                     nameof(Analyze));
                                    Logging.Error("MassHunter translator software is not installed", nameof(Analyze));
                                }
                                else
                                {
                                    // The current directory is switched to the data folder for the
                                    // translator and restored in the finally block, even if
                                    // metadata import throws.
                                    var current = Directory.GetCurrentDirectory();
                                    try
                                    {
                                        // Translation errors are logged and metadata is imported
                                        // anyway, so a timed-out or failed translation still
                                        // refreshes the sample's header fields.
                                        var sample = Sample;
                                        Directory.SetCurrentDirectory(Sample.FileName);
                                        try
                                        {
                                            dataTranslator.StartTranslation();
                                            // Passes 60000 as the wait limit.
                                            dataTranslator.WaitForTranslationFinished(60000, false);
                                            dataTranslator.Dispose();
                                        }
                                        catch(Exception ex)
                                        {
                                            Logging.Error("Translator: " + ex.Message, nameof(Analyze));
                                        }

                                        // Rebuilds the sample's metadata from the sample info and
                                        // the sequence values, in that order.
                                        var fileInfo = new DataFileInfo {FileName = Sample.FileName};
                                        fileInfo.ImportFromSampleInfoValues();
                                        fileInfo.ImportFromSequenceValues();

                                        ImportFileInfo(sample, fileInfo);
                                    }
                                    finally
                                    {
                                        Directory.SetCurrentDirectory(current);
                                    }
                                }
                            }
                        }
                    }

                    try
                    {
                        // TIC load errors are logged and ignored; SignalDone reaches 50 only on
                        // success.
                        LoadChromatogramFromDataFile(ChromatogramType.Tic);
                        SignalDone = 50;
                    }
                    catch (Exception ex)
                    {
                        Logging.Debug("Load TIC, " + Sample.FileNameWithoutExtension + ": " + ex.Message, nameof(Analyze));
                        Logging.Exception(ex, nameof(Analyze));
                    }

                    // The FID is optional and its failure never stops TIC processing.
                    if (includeFid)
                    {
                        try
                        {
                            LoadChromatogramFromDataFile(ChromatogramType.Fid);
                        }
                        catch (Exception ex)
                        {
                            Logging.Debug("Load FID, " + Sample.FileNameWithoutExtension + ": " + ex.Message, nameof(Analyze));
                            Logging.Exception(ex, nameof(Analyze));
                        }
                    }
                }
                else
                {
                        // Without a license nothing is loaded here, so later steps run only on
                        // chromatograms the sample already holds.
                        Logging.Critical("Load sample " + DataFileNameWithoutExtension + 
                                      ": missing license for serial number " + Sample.InstrumentSerialNumber, nameof(Analyze));
                }

                SignalDone = 75;
                #endregion
            }

            #region Integrate FID
            // FID integration and its retention index step run whatever peak finder is chosen; the
            // FID has no deconvolution path.
            if (Sample.Fid != null && analysisAction >= AnalysisAction.FindPeaks)
            {
                try
                {
                    Integrate(Sample.Fid);
                }
                catch (Exception ex)
                {
                    Logging.Debug("Integrate FID, " + Sample.FileNameWithoutExtension + ": " + ex.Message, nameof(Analyze));
                    Logging.Exception(ex, nameof(Analyze));
                }

                try
                {
                    Sample.Fid.CalculateRi();
                }
                catch (Exception ex)
                {
                    Logging.Debug("Calculate RI on FID, " + Sample.FileNameWithoutExtension + ": " + ex.Message, nameof(Analyze));
                    Logging.Exception(ex, nameof(Analyze));
                }
            }
            #endregion

            SignalDone = 100;

            #region Integration
            // The TIC peak finder is either integration followed by spectrum extraction, or
            // deconvolution, which yields spectra with its peaks.
            if (Sample.Tic != null && analysisAction >= AnalysisAction.FindPeaks)
                switch (peakFinder)
                {
                    case TicPeakFinder.Integration:
                        #region Integrator
                        try
                        {
                            Integrate(Sample.Tic);
                        }
                        catch (Exception ex)
                        {
                            Logging.Debug("Integrate TIC, " + Sample.FileNameWithoutExtension + ": " + ex.Message, nameof(Analyze));
                            Logging.Exception(ex, nameof(Analyze));
                        }

                        try
                        {
                            Sample.Tic.CalculateRi();
                        }
                        catch (Exception ex)
                        {
                            Logging.Debug("Calculate RI on TIC, " + Sample.FileNameWithoutExtension + ": " + ex.Message, nameof(Analyze));
                            Logging.Exception(ex, nameof(Analyze));
                        }

                        // Spectra are extracted only after integration, so every integrated peak
                        // has a spectrum before any library search.
                        if (analysisAction >= AnalysisAction.ExtractSpectra)
                        {
                            try
                            {
                                ExtractSpectra();
                            }
                            catch (Exception ex)
                            {
                                Logging.Debug("Extract spectra, " + Sample.FileNameWithoutExtension + ": " + ex.Message, nameof(Analyze));
                                Logging.Exception(ex, nameof(Analyze));
                            }
                        }
                        #endregion
                        break;
                    // Deconvolution covers the full time range and uses this Analyzer's progress
                    // object, so it imports nothing when that is null.
                    case TicPeakFinder.Deconvolution:
                        #region Deconvolution
                        try
                        {
                            Deconvolute();
                        }
                        catch (Exception ex)
                        {
                            Logging.Debug("Deconvolution, " + Sample.FileNameWithoutExtension + ": " + ex.Message, nameof(Analyze));
                            Logging.Exception(ex, nameof(Analyze));
                        }

                        try
                        {
                            Sample.Tic.CalculateRi();
                        }
                        catch (Exception ex)
                        {
                            Logging.Debug("Calculate RI on TIC, " + Sample.FileNameWithoutExtension + ": " + ex.Message, nameof(Analyze));
                            Logging.Exception(ex, nameof(Analyze));
                        }

                        break;
                    #endregion
                }
            #endregion
        }

        /// <summary>
        ///     Search Hits for
        /// </summary>
        public void SearchLibraries()
        {
            // Reset so the Search spectra column starts at zero.
            SearchDone = 0;

            try
            {
                SearchSpectra();

                // After all hits exist, each TIC peak accepts the hit FindBestHit picks.
                Sample.Tic?.Peaks.ForEach(
                    p =>
                    {
                        p.AcceptHit(p.FindBestHit());
                    });
                }
            catch (Exception ex)
            {
                Logging.Debug("Search library, " + Sample.FileNameWithoutExtension + ": " + ex.Message, nameof(SearchLibraries));
                Logging.Exception(ex, nameof(SearchLibraries));
            }

            // Forced to the peak count, or 1 without a TIC, so SearchPercent shows complete even
            // after a failure.
            SearchDone = Sample.Tic?.Peaks.Count ?? 1;
        }

        private void ReadSerialNumber(Sample sample)
        {
            // Returns early if the sample already has a serial number; otherwise tries four
            // sources in order and keeps the first value longer than three characters, with a
            // fixed value at the end.
            if (!string.IsNullOrWhiteSpace(sample.InstrumentSerialNumber))
                return;
            sample.InstrumentSerialNumber = string.Empty;
            
            var path = sample.FileName;
            var devicePath = Path.Combine(path, "AcqData", "devices.xml");
            if(File.Exists(devicePath))
            {
                var ds = new DataSet();
                ds.ReadXml(devicePath);
                // Takes the first Device row whose Name, upper-cased, contains QUAD or TOF; a
                // missing Device table gives null through the ?. operator.
                var device = ds.Tables["Device"]
                    ?.Select()
                    .FirstOrDefault(r => string.Format("{0}", r["Name"]).ToUpper().Contains("QUAD") ||
                                         string.Format("{0}", r["Name"]).ToUpper().Contains("TOF"));
                if(device != null)
                    sample.InstrumentSerialNumber = string.Format("{0}", device["SerialNumber"]);
            }
            // Values of three characters or fewer are not accepted and the next source is tried.
            if (sample.InstrumentSerialNumber.Length > 3)
                return;
            
            var prePostInit = Path.Combine(path, "PRE_POST.INI");
            if (File.Exists(prePostInit))
            {
                foreach(var line in File.ReadAllLines(prePostInit))
                {
                    // Takes the text after the first '=' on the first line holding serial_n=, in
                    // any case, trimmed.
                    if(line.IndexOf("serial_n=", StringComparison.InvariantCultureIgnoreCase) >= 0)
                    {
                        sample.InstrumentSerialNumber = line.Split('=')[1].Trim();
                        break;
                    }
                }
                
            }
            if (sample.InstrumentSerialNumber.Length > 3)
                return;
            
            
            var xml = Path.Combine(path, "ACQ.M", "RapidControl.InstrumentConfig.xml");
            if (File.Exists(xml))
            {
                var all = File.ReadAllText(xml);
                var tag = "strSerialNumber";
                // The value is read between the first two occurrences of the tag in the raw text;
                // a match at index 0 is not accepted because posTag must be above zero.
                var posTag = all.IndexOf(tag, StringComparison.InvariantCultureIgnoreCase);
                if (posTag > 0)
                {
                    var posEndTag = all.IndexOf(tag, posTag + 1, StringComparison.InvariantCultureIgnoreCase);
                    if (posEndTag > posTag)
                    {
                        // The start moves past the tag and one more character and the end moves
                        // back two characters, then the listed characters are trimmed from both
                        // ends of the slice.
                        posTag += tag.Length + 1;
                        posEndTag -= 2;
                        sample.InstrumentSerialNumber = all.Substring(posTag, posEndTag - posTag).Trim('g', 't', ';', 'l', '&');
                    }
                }
            }
            if (sample.InstrumentSerialNumber.Length > 3)
                return;
            
            var acam = Path.Combine(path, "sequence.acam_");
            if(File.Exists(acam))
            {
                var ds = new DataSet();
                ds.ReadXml(acam);
                // DataTable.Select with LIKE '*MSD*' finds the first module row whose Name
                // contains MSD; a null SerialNo is skipped.
                var qualitative = ds.Tables["Module"]?.Select("Name LIKE '*MSD*'").FirstOrDefault();
                if (qualitative != null && !qualitative.IsNull("SerialNo"))
                    sample.InstrumentSerialNumber = string.Format("{0}", qualitative["SerialNo"]);
            }
            if (sample.InstrumentSerialNumber.Length > 3)
                return;
            
            sample.InstrumentSerialNumber = "NL62458802";
        }

        /// <summary>
        ///     Integrate using generated spectrum just by one thread and synchronously.
        /// </summary>
        public void Integrate(Chromatogram chromatogram)
        {
            // MinValue and MaxValue mark a full-run integration, which turns on the method's time
            // window and exclude filters.
            Integrate(chromatogram, double.MinValue, double.MaxValue);
        }

        /// <summary>
        ///     Integrate the chromatogram between a certain range.
        /// </summary>
        public Peak[] Integrate(Chromatogram chromatogram, double startTime, double endTime)
        {
            // A missing chromatogram yields null, which callers such as IntegrateFid ignore.
            if (chromatogram == null)
                return null;

            var integrator = new Agile2Integrator();

            // The integrator gets a range widened by 0.1 on each side so peaks at the edges are
            // formed whole, then only peaks whose Rt lies strictly inside the requested range are
            // kept.
            var peakList = integrator.Integrate(chromatogram.ChromatogramPoints, startTime - 0.1, endTime + 0.1).Where(p => p.Rt > startTime && p.Rt < endTime).ToList();

            var newPeaks   = new List<Peak>();
            var peakFilter = AppSettings.Instance.DefaultMethod.GetPeakFilter(chromatogram.ChromatogramType);
            // With no peak filter for this chromatogram type, every integrated peak is kept.
            if (peakFilter != null)
            {
                // The begin/end window and exclude window apply only when a bound is the full-run
                // extreme; a user-selected range is never cut by them.
                if (Math.Abs(startTime - double.MinValue) < 0.00001 || Math.Abs(endTime - double.MaxValue) < 0.00001)
                {
                    peakList.RemoveAll(p => p.Rt < peakFilter.BeginTime || p.Rt > peakFilter.EndTime);
                    peakList.RemoveAll(p => p.Rt >= peakFilter.ExcludeBeginTime && p.Rt <= peakFilter.ExcludeEndTime);
                }
                peakList.RemoveAll(p => p.Area < peakFilter.AreaThreshold);
                peakList.RemoveAll(p => p.Height < peakFilter.HeightThreshold);
                // Keeps the MaxPeaks largest peaks by area, then restores time order; with
                // MaxPeaks 2 and areas 5, 9, 7 at Rt 1, 2, 3, the peaks at Rt 2 and 3 are kept.
                peakList = peakList.OrderByDescending(p => p.Area).Take(peakFilter.MaxPeaks).OrderBy(p => p.Rt).ToList();
            }

            // OldPeaks holds the existing peaks whose span overlaps the range, so the new peaks
            // can take their colors and the old ones can be removed below.
            Sample.OldPeaks.Clear();
            Sample.OldPeaks.AddRange(chromatogram.Peaks.Where(p => p.EndX > startTime && p.StartX < endTime));
            peakList.ForEach(
                p =>
                {
                    var peak = chromatogram.NewPeak();
                    peak.ImportValues(p);
                    newPeaks.Add(peak);
                });
            // Runs before removal so the old peaks' lineups are still reachable.
            CopyColorIndex(Sample.OldPeaks, newPeaks);
            if (newPeaks.Any())
            {
                // Old peaks are removed only if their start or end falls strictly inside the span
                // of the new peaks; if integration found nothing, no old peak is removed.
                var delMinStartRt = newPeaks.Min(p => p.StartX);
                var delMaxEndRt   = newPeaks.Max(p => p.EndX);
                // A full-run bound widens the removal span to the extreme, so every old peak on
                // that side goes.
                if (startTime <= double.MinValue)
                    delMinStartRt = double.MinValue;
                if (endTime >= double.MaxValue)
                    delMaxEndRt = double.MaxValue;

                // possible duplicated entries for the same injection
                Batch.PeakList.RemovePeaks(
                     Sample.OldPeaks.Where(p => (p.EndX > delMinStartRt && p.EndX < delMaxEndRt) || (p.StartX > delMinStartRt && p.StartX < delMaxEndRt)).ToArray()
                );
            }
            // Neighbour links and retention indices are rebuilt after peaks were added and
            // removed.
            chromatogram.RereferencePreviousAndNext();
            chromatogram.CalculateRi();
            return newPeaks.ToArray();
        }

        private void CopyColorIndex(List<Peak> oldPeaks, List<Peak> peaks)
        {
            // Keep same color index from previous deconvolution when possible
            foreach (var peak in peaks)
            {
                // Each new peak takes the lineup color of the old peak nearest in Rt; with no old
                // peaks nothing changes.
                var oldPeak = oldPeaks.OrderBy(p => Math.Abs(p.Rt - peak.Rt)).FirstOrDefault();
                if (oldPeak != null)
                {
                    // The lineup is marked as needing lineup again because its membership changes.
                    peak.ColorIndex = peak.Lineup.ColorIndex = oldPeak.Lineup.ColorIndex;
                    peak.Lineup.SetRequireLineup();
                }
            }
        }

        /// <summary>
        ///     Deconvolute chromatogram using Deconvoltutor class and load Peak objects from the returned PeakValues list
        /// </summary>
        private void Deconvolute()
        {
            Deconvolute(double.MinValue, double.MaxValue);
        }

        /// <summary>
        ///     Deconvolute the chromatogram for a range of retention times
        /// </summary>
        public Peak[] Deconvolute(double startTime, double endTime)
        {
            // Progress runs 10 to 100 on a scale of 100; numSteps is updated by the starting event
            // before any step events are used.
            var numSteps = 1;
            PeakProgressScaleMax = 100;
            PeakDone = 10;
            var deconvolutor = new Deconvolutor();
            // Raised by the deconvolutor at the start of its run; setting Started releases the
            // next Deconvolute waiting below.
            deconvolutor.DeconvolutionStarting += (sender, eventArgs) =>
            {
                numSteps     = eventArgs.NumSteps;
                PeakDone    = 10;

                Started = true;
            };
            // Integer progress, for example step 3 of 9 gives 10 + 270 / 9 = 40; Max with 1 avoids
            // division by zero.
            deconvolutor.DeconvolutionStepDone += (sender, eventArgs) =>
                                                  {
                                                      PeakDone = 10 + eventArgs.Step * 90 / Math.Max(numSteps, 1);
                                                  };
            // Waits until no other deconvolution is between this point and its starting event,
            // then claims the slot; the lock makes the check and the claim one step.
            lock (StartedLock)
            {
                while (!Started)
                    Thread.Sleep(10);
                Started = false;
            }

            // The TIC filter's exclude window is passed only for full-run deconvolution; a
            // selected range uses 0 and 0.
            var minExcludeTime = 0.0;
            var maxExcludeTime = 0.0;
            if (Math.Abs(startTime - double.MinValue) < 0.00001 || Math.Abs(endTime - double.MaxValue) < 0.00001)
            {
                minExcludeTime = AppSettings.Instance.DefaultMethod.TicPeakFilter.ExcludeBeginTime;
                maxExcludeTime = AppSettings.Instance.DefaultMethod.TicPeakFilter.ExcludeEndTime;
            }
            
            // An error before the deconvolution starts would leave Started false and block
            // every later deconvolution, so it is set again before the error is passed on.
            List<PeakValues> found;
            try
            {
                var da = GetDataAccess();
                found = deconvolutor.Deconvolute(da, startTime - 0.1, endTime + 0.1, minExcludeTime, maxExcludeTime,
                        AppSettings.Instance.DefaultMethod.Deconvolution.WindowSizeFactor,
                        AppSettings.Instance.DefaultMethod.Deconvolution.RetentionTimeBinSize,
                        AppSettings.Instance.DefaultMethod.Deconvolution.SignalNoise,
                        AppSettings.Instance.DefaultMethod.Deconvolution.MaxPeaks,
                        AppSettings.Instance.DefaultMethod.Deconvolution.MaxSpectrumPeaks,
                        AppSettings.Instance.DefaultMethod.Deconvolution.AreaThreshold,
                        AppSettings.Instance.DefaultMethod.Deconvolution.HeightThreshold,
                        AppSettings.Instance.DefaultMethod.Deconvolution.HighSensitivityMode);
            }
            catch
            {
                Started = true;
                throw;
            }
            // Like Integrate, the range was widened by 0.1 and only peaks strictly inside it are
            // kept.
            var peaks = found.Where(p => p.Rt > startTime && p.Rt < endTime);

            // A null or disposing progress form, a cancel, or a missing TIC returns no peaks,
            // leaving OldPeaks and the batch untouched.
            if((_formProgress?.IsDisposing ?? true) || _formProgress.Cancelled || Sample.Tic == null)
                return Array.Empty<Peak>();

            var peakList = new List<Peak>();
            foreach (var peakValues in peaks)
            {
                // Each peak gets its spectrum from the deconvolutor's base64 data rather than from
                // the raw file.
                var peak = Sample.Tic.NewPeak();
                peak.ImportValues(peakValues);
                peakList.Add(peak);
                peak.PeakSpectrum = peak.NewSpectrum(SpectrumType.Peak, peakValues.SpectrumBase64);
            }

            CopyColorIndex(Sample.OldPeaks, peakList);
            if (peakList.Any())
            {
                // more precise check before removing.
                // 0.121 and 0.144 were different peaks: pk at 0.125-0.141 and 0.148-0.165, 
                // but clauses below considered that new pk range 0.121-0.144 overlaps both peaks and both previous peaks were deleted.
                // Solution: Deconvoluted peaks to remove must include RT inside new RT boundary
                var delMinStartRt = peakList.Min(p => p.StartX);
                var delMaxEndRt   = peakList.Max(p => p.EndX);
                var delMinRt      = peakList.Min(p => p.Rt);
                var delMaxRt      = peakList.Max(p => p.Rt);
                // The two ifs are separate: each full-run bound opens its own side of the removal
                // span.
                if (startTime <= double.MinValue)
                {
                    delMinStartRt = double.MinValue;
                    delMinRt      = double.MinValue;
                } if (endTime >= double.MaxValue)
                {
                    delMaxEndRt = double.MaxValue;
                    delMaxRt    = double.MaxValue;
                }
                // Old deconvoluted peaks go when their apex band, Rt ± Width/4, overlaps the Rt
                // span of the new peaks.
                Batch.PeakList.RemovePeaks(
                    Sample.OldPeaks.Where(p => p.Deconvoluted && p.Rt + p.Width/4 > delMinRt && p.Rt - p.Width/4 < delMaxRt).ToArray()
                );
                // Old integrated peaks use the looser start/end overlap test that Integrate uses.
                Batch.PeakList.RemovePeaks(
                    Sample.OldPeaks.Where(p => !p.Deconvoluted && ((p.EndX > delMinStartRt && p.EndX < delMaxEndRt) || (p.StartX > delMinStartRt && p.StartX < delMaxEndRt))).ToArray()
                );
            }

            // Cleared here so a later range operation starts with no old peaks; Integrate clears
            // it instead at its start.
            Sample.OldPeaks.Clear();
            
            Sample.Tic.RereferencePreviousAndNext();
            Sample.Tic.CalculateRi();
            PeakDone = PeakProgressScaleMax;

            return peakList.ToArray();
        }

        /// <summary>
        ///     Extract spectrum from peak region
        /// </summary>
        private void ExtractSpectra()
        {
            // The scale becomes the peak count; ExtractPeakSpectrum adds one per peak.
            PeakDone = 0;
            PeakProgressScaleMax = Sample.Tic.Peaks.Count;
            var actions = Sample.Tic.Peaks.Select(p => new Action(
                            () =>
                            {
                                ExtractSpectraByMethod(p);
                            })).ToArray();
            // One action per peak runs in parallel, all reading the same cached DataAccess.
            Parallel.Invoke(AppSettings.Instance.Common.ComputingSettings.ParallelOptions, actions);
            PeakDone = PeakProgressScaleMax;
        }

        /// <summary>
        ///     Extract peak spectrum according to the values of default method
        /// </summary>
        /// <param name="peak"></param>
        public void ExtractSpectraByMethod(Peak peak)
        {
            // The default method decides the peak spectrum window; with any other setting no peak
            // spectrum is extracted but the background still is.
            switch(AppSettings.Instance.DefaultMethod.SpectrumExtraction.PeakSpectrum)
            {
                case PeakSpectrum.Apex:
                    // Apex uses a range of the single Rt value.
                    ExtractPeakSpectrum(peak, new DataRange(peak.Rt));
                    break;
                case PeakSpectrum.AverageUpper25Pct:
                    // The window is Rt ± Width/4 and is then shifted to stay between the midpoints
                    // of the rise and fall: with Rt 10, Width 1, StartX 9, EndX 10.4 the window
                    // 9.75–10.25 exceeds the upper limit 10.2, so it is offset by −0.05.
                    var range = new DataRange(peak.Rt - peak.Width / 4, peak.Rt + peak.Width / 4);
                    var minRange = (peak.Rt + peak.StartX) / 2;
                    var maxRange = (peak.EndX + peak.Rt) / 2;
                    if(range.Max > maxRange)
                        range.Offset(maxRange - range.Max);
                    if(range.Min < minRange)
                        range.Offset(minRange - range.Min);
                    ExtractPeakSpectrum(peak, range);
                    break;
            }
            // The background point is taken at whichever peak boundary has the lower signal.
            var backgroundSpectrumRange = new DataRange(peak.StartY < peak.EndY ? peak.StartX : peak.EndX);
            ExtractBackgroundSpectrum(peak, backgroundSpectrumRange);
        }

        /// <summary>
        ///     Extract spectrum of a peak using in one very specified range
        /// </summary>
        /// <param name="peak"></param>
        /// <param name="range"></param>
        public void ExtractPeakSpectrum(Peak peak, DataRange range)
        {
            // Counts one peak for PeakPercent during ExtractSpectra.
            PeakDone ++;
            var da = GetDataAccess();
            var points = da.GetAverageSpectrum(range);
            // The range is stored with the spectrum along with the averaged points.
            peak.PeakSpectrum = peak.NewSpectrum(SpectrumType.Peak, points, range);
        }

        /// <summary>
        ///     Extract background spectrum using a spectrum before the start of the peak or 
        ///     another one after the end.
        /// </summary>
        /// <param name="peak"></param>
        /// <param name="range"></param>
        public void ExtractBackgroundSpectrum(Peak peak, DataRange range)
        {
            var da = GetDataAccess();
            peak.BackgroundSpectrum = peak.NewSpectrum(SpectrumType.BackGround, da.GetAverageSpectrum(range), range);
        }

        /// <summary>
        ///     Search spectra in libraries and cache searching result.
        /// </summary>
        private void SearchSpectra()
        {
            // Without a TIC, or with no peak having a spectrum, nothing is searched and hits are
            // left as they are.
            if (Sample.Tic == null)
                return;
            if (Sample.Tic.Peaks.Where(p => p.HasSpectrum).ToArray().Length == 0)
                return;
            #region Search library spectrum
            var actions = Sample.Tic.Peaks.Select(p =>
                                         {
                                             return new Action(
                                                 () =>
                                                 {
                                                     FindHits(p);
                                                     SearchDone++;
                                                 });
                                         }).ToArray();
            // search first peak to initiate lib cache
            actions.FirstOrDefault()?.Invoke();
            // Every remaining peak is searched in parallel after the first has run on its own;
            // each also bumps SearchDone.
            Parallel.Invoke(AppSettings.Instance.Common.ComputingSettings.ParallelOptions, actions.Skip(1).ToArray());
            #endregion
        }

        public static void ReduceDuplicateLibEntries(Batch batch)
        {
            // Merges library entries with the same Key into one and points every hit at the merged
            // entry.
            var origCount = batch.LibEntryList.Count;

            if (origCount == 0)
                return;

            var sw = new System.Diagnostics.Stopwatch();
            sw.Start();
            // Primary indexes are renumbered first so the PrimaryIndex values collected below
            // match current list positions.
            batch.LibEntryList.ReIndexPrimary();

            var removeIndexes = new List<int>();
            
            // The first entry of each Key group becomes the primary; every entry in the group, the
            // first included, points to it.
            foreach (var items in batch.LibEntryList.GroupBy(l => l.Key))
            {
                var duplicatePrimary = items.First();
                removeIndexes.AddRange(items.Skip(1)
                                        .Select(l => l.PrimaryIndex));
                items.ForEach(h => h.DuplicatePrimary = duplicatePrimary);
            }

            // Hits are repointed before any removal so none keeps a removed entry; a hit with no
            // entry stays null.
            batch.HitList.ForEach(h => h.LibEntry = h.LibEntry?.DuplicatePrimary);

            // Removing from the highest index down keeps lower indexes valid: indexes 2 and 5 are
            // removed as 5 then 2.
            removeIndexes = removeIndexes.OrderByDescending(d => d).Distinct().ToList();
            removeIndexes.ForEach(batch.LibEntryList.RemoveAt);
            
            if(batch.LibEntryList.Count < origCount)
                Logging.Debug($"Reduced duplicate hits, from {origCount} to {batch.LibEntryList.Count} in {sw.ElapsedMilliseconds}ms", nameof(ReduceDuplicateLibEntries));
        }
        #endregion

        #region Search spectra
        /// <summary>
        ///     Search for a Peak
        /// </summary>
        /// <param name="peak"></param>
        public static void FindHits(Peak peak)
        {
            // Static and shared, so SearchPeaksAsync can run it in parallel over peaks of many
            // samples.
            if(peak == null)
                return;

            if (SpectrumSearch == null)
                SpectrumSearch = new SpectrumSearch();
            // Old hits are deleted and cleared before the spectrum check, so a peak without a
            // spectrum ends with no hits and no accepted hit.
            peak.Hits?.ToList().ForEach(h => h.Delete());
            peak.Hits?.Clear();
            peak.AcceptedHit = null;



            if(!peak.HasSpectrum)
                return;
            // The search uses the sample's column phase together with the spectrum points.
            var hits = SpectrumSearch.DoSearch(peak.Chromatogram.Sample.ColumnPhase,
                                               peak.Spectrum.SpectrumPoints);
            hits.ForEach(
                h =>
                {
                    var hit = peak.NewHit();
                    hit.ImportValues(h);
                });
        }
        #endregion

        public void LoadChromatogramFromDataFile(ChromatogramType chromatogramType)
        {
            // Load chromatogram data if present
            var da = GetDataAccess();
            ChromatogramPoints points;
            // Only FID and TIC are loaded; any other type returns without change.
            switch (chromatogramType)
            {
                case ChromatogramType.Fid:
                    points = da.GetChromatogram(ChromatogramType.Fid);
                    break;
                case ChromatogramType.Tic:
                    points = da.GetChromatogram(ChromatogramType.Tic);
                    break;
                default:
                    return;
            }
            // A missing or empty signal creates no chromatogram, so the sample's Fid or Tic stays
            // as it was.
            if (points == null || !points.HasData())
                return;
            var chromatogram = Sample.NewChromatogram(chromatogramType);
            chromatogram.Description = points.Description;
            chromatogram.ChromatogramPoints = points;
        }

        public static async Task SearchPeaksAsync(FormProgress progress, Peak[] peaks)
        {
            // reload libraries only when they are changed
            SearchReview.SpectrumSearch.ReloadLibrariesIfNeeded();
            // An empty selection closes the form at once and runs no search.
            if (peaks.Length == 0)
            {
                progress.Close();
                return;
            }

            // The batch is taken from the first peak, so all peaks are expected to share one
            // batch.
            var batch = peaks.First().Batch;
            var sw     = System.Diagnostics.Stopwatch.StartNew();
            // Only TIC peaks are searched, split into lists according to the maximum degree of
            // parallelism, and the progress counts lists, not peaks.
            var lists  = Liner.SplitList(peaks.Where(p => p.ChromatogramType == ChromatogramType.Tic).ToList(),
                              AppSettings.Instance.Common.ComputingSettings.ParallelOptions
                                                    .MaxDegreeOfParallelism).ToList();
            progress.Value      = 0;
            progress.Maximum = lists.Count;
            // A cancelled form makes the remaining lists return at once; lists already running
            // finish.
            var actions = lists.Select(peakList =>
                                       {
                                           return new Action(
                                               () =>
                                               {
                                                   if (progress.Cancelled)
                                                       return;
                                                   progress.Value++;
                                                   peakList.ForEach(Analyzer.FindHits);
                                               });
                                       })
                               .ToArray();

            await Task.Run(() =>
                     {
                         Parallel.Invoke(AppSettings.Instance.Common.ComputingSettings.ParallelOptions, actions);
                     });
            // Duplicates are merged after every search has finished, since the searches add
            // library entries to the batch.
            ReduceDuplicateLibEntries(batch);
            progress.Close();
            // Best hits are accepted for every passed peak, including non-TIC peaks that were not
            // searched.
            peaks.ForEach(p => p.AcceptHit(p.FindBestHit()));
            Logging.Debug($"Library search done parallel {sw.ElapsedMilliseconds}ms", nameof(SearchPeaksAsync));
        }

        /// <summary>
        ///     Deconvolute selected samples async within a retention time range.
        /// </summary>
        public static async Task DeconvoluteSamplesAsync(IProgress progress, Sample[] samples, DataRange xRange, ConcurrentBag<Peak> peaks)
        {
            // An empty sample array returns without closing the progress form.
            if(samples.Length == 0)
                return;

            var sw = System.Diagnostics.Stopwatch.StartNew();
            // Before deconvolution each sample parks its TIC peaks inside the range, bounds
            // excluded, so Deconvolute can copy their colors and remove them.
            foreach(var sample in samples)
            {
                sample.OldPeaks.AddRange(sample.Tic.Peaks.Where(p => p.Rt > xRange.Min && p.Rt < xRange.Max));
                sample.OldPeaks.ForEach(p => p.SetRequireLineup());
            }

            var actions = samples.Select(s => new Action(
                                             () =>
                                             {
                                                 if (progress.Cancelled)
                                                     return;
                                                 progress.Value++;
                                                 // A fresh Analyzer with the progress form lets
                                                 // Deconvolute import peaks while the form is open.
                                                 var analyzer = new Analyzer(s, progress);
                                                 // Peaks from every sample gather in the shared
                                                 // ConcurrentBag, which takes parallel adds.
                                                 analyzer.Deconvolute(xRange.Min, xRange.Max).ForEach(peaks.Add);
                                             })).ToArray();
            await Task.Run(() => { Parallel.Invoke(AppSettings.Instance.Common.ComputingSettings.ParallelOptions, actions); });
            progress.Close();
            Logging.Debug($"Deconvolution done parallel {sw.ElapsedMilliseconds}ms", nameof(DeconvoluteSamplesAsync));
        }

        /// <summary>
        ///     Integrate the FID chromatogram of the sample.
        /// </summary>
        public void IntegrateFid()
        {
            Integrate(Sample.Fid);
        }

        /// <summary>
        /// Integrates the full TIC and then extracts spectra, so the peaks are ready for library
        /// search; a missing TIC does nothing.
        /// </summary>
        public void IntegrateTic()
        {
            if(Sample.Tic == null)
                return;
            Integrate(Sample.Tic);
            ExtractSpectra();
        }

        /// <summary>
        /// Removes every existing peak of the given type from the batch, then re-integrates each
        /// sample through the analyzers registered with the progress form.
        /// </summary>
        public static async Task IntegrateChromatogramsAsync(FormAnalyzeProgress progress, Sample[] samples, ChromatogramType chromatogramType)
        {
            if(samples.Length == 0)
                return;
            var batch = samples.First().Batch;
            var sw      = System.Diagnostics.Stopwatch.StartNew();
            samples.ForEach(progress.AddAnalyzer);
            // Samples without that chromatogram add no peaks.
            var peaks = samples.SelectMany(s => s.GetChromatogram(chromatogramType)?.Peaks ?? new List<Peak>())
                               .Where(p => p != null)
                               .ToArray();

            // Removal comes before integration, so the old peaks are out of the batch before new
            // ones are added.
            batch.PeakList.RemovePeaks(peaks);
            Action[] actions;
            switch (chromatogramType)
            {
                case ChromatogramType.Fid:
                    actions = progress.Analyzers.Select(a => new Action(
                                                            a.IntegrateFid)).ToArray();
                    break;
                case ChromatogramType.Tic:
                    actions = progress.Analyzers.Select(a => new Action(
                                                            a.IntegrateTic)).ToArray();
                    break;
                case ChromatogramType.Unknown:
                default:
                    return;
            }

            await Task.Run(() =>
                     {
                         Parallel.Invoke(AppSettings.Instance.Common.ComputingSettings.ParallelOptions, actions);

                     });
            Logging.Debug($"Integration parallel {sw.ElapsedMilliseconds}ms", nameof(IntegrateChromatogramsAsync));
        }

        /// <summary>
        /// Full-run deconvolution of every sample: all TIC peaks are parked in OldPeaks and removed
        /// from the batch first, then each registered analyzer deconvolutes the whole run.
        /// </summary>
        public static async Task DeconvoluteSamplesAsync(FormAnalyzeProgress progress, Sample[] samples)
        {
            if(samples.Length == 0)
                return;
            var sw = System.Diagnostics.Stopwatch.StartNew();
            foreach (var sample in samples)
            {
                sample.OldPeaks.AddRange(sample.Tic.Peaks);
                sample.OldPeaks.ForEach(p => p.SetRequireLineup());
                // Removed ahead of time because full-run deconvolution would otherwise remove them
                // one sample at a time.
                sample.Batch.PeakList.RemovePeaks(sample.OldPeaks.ToArray());
            }

            samples.ForEach(progress.AddAnalyzer);
            var actions = progress.Analyzers.Select(a => new Action(a.Deconvolute)).ToArray();
            await Task.Run(() =>
                     {
                         Parallel.Invoke(AppSettings.Instance.Common.ComputingSettings.ParallelOptions, actions);
                     });
            Logging.Debug($"Deconvolution done parallel {sw.ElapsedMilliseconds}ms", nameof(DeconvoluteSamplesAsync));
        }

        /// <summary>
        ///     Extract Spectra for all peaks
        /// </summary>
        public static async Task ExtractSpectraAsync(FormProgress progress, Peak[] allPeaks)
        {
            // The finally block closes the progress form on every path, including the early
            // return.
            try
            {
                var peaks = allPeaks.Where(p => p.ChromatogramType == ChromatogramType.Tic).ToArray();
                if (peaks.Length < 1)
                    return;
                var sw = System.Diagnostics.Stopwatch.StartNew();
                var peaksBySample = 
                                   peaks.Where(p => p.ChromatogramType == ChromatogramType.Tic)
                                        .GroupBy(p => p.Chromatogram.Sample)
                                        .ToList();
                progress.Value = 0;
                // Maximum is one above the number of samples, so the bar never reaches full from
                // the actions alone.
                progress.Maximum = peaksBySample.Count + 1;
                var actions = peaksBySample.Select(pps => new Action(
                                                       () =>
                                                       {
                                                           if(progress.Cancelled)
                                                               return;
                                                           progress.Value++;
                                                           // One Analyzer per sample, so the sample's peaks
                                                           // share one DataAccess.
                                                           var analyzer = new Analyzer(pps.Key);
                                                           pps.ForEach(p => analyzer.ExtractSpectraByMethod(p));
                                                       })).ToArray();
                await Task.Run(() => { Parallel.Invoke(AppSettings.Instance.Common.ComputingSettings.ParallelOptions, actions); });
            }
            finally
            {
                progress.Close();
            }
        }


        /// <summary>
        /// Sets molecular weight, calculated RRF and degree of unsaturation from the peak formula;
        /// a missing or unusable formula leaves 0, 0 and -1.
        /// </summary>
        public static void CalcFormulaRelatedValues(Peak peak)
        {
            peak.CalculatedRrf = 0;
            peak.Mw = 0;
            peak.DegreeOfUnsaturation = -1;

            if (string.IsNullOrWhiteSpace(peak.Formula))
                return;
            // Removes an opening bracket with its digits and every closing bracket, so "[13C]H4"
            // becomes "CH4".
            var formula = new Regex("\\[\\d*").Replace(peak.Formula, "").Replace("]", "");
            if (string.IsNullOrWhiteSpace(formula))
                return;
            // Text from the first dot on is dropped when the dot is past index 1, so "C6H6.H2O"
            // becomes "C6H6"; remaining dots are then removed.
            var n = formula.IndexOf(".");
            if (n > 1)
                formula = formula.Substring(0, n);
            formula = formula.Replace(".", "");
            if (string.IsNullOrWhiteSpace(formula))
                return;

            // Formulas with parentheses are not parsed, and the peak keeps the defaults set above.
            if(formula.Contains("("))
                return;
            if(formula.Contains(")"))
                return;

            var natoms = new Dictionary<string, int>();
            
            // Each match is an upper-case letter with up to two lower-case letters and an optional
            // count; a repeated element is summed, so "CH3CH3" gives C 2 and H 6.
            foreach (Match match in new Regex("([A-Z][a-z]{0,2})(\\d*)").Matches(formula))
            {
                var atom = match.Groups[1].Value;
                // Deuterium and tritium are counted as hydrogen.
                if (atom == "D")
                    atom = "H";
                if (atom == "T")
                    atom = "H";
                int count = 1;
                
                if(match.Groups.Count > 2 && !string.IsNullOrWhiteSpace(match.Groups[2].Value))
                    count = int.Parse(match.Groups[2].Value);
                
                if (!natoms.ContainsKey(atom))
                    natoms.Add(atom, 0);
                
                var originalCount = natoms[atom];
                natoms[atom] = originalCount + count;
            }

            var carbons = 0;
            var hydryogens = 0;
            var halogens = 0;
            var nitrogens = 0;
            foreach (var atom in natoms)
            {
                switch (atom.Key)
                {
                    case "C":
                        carbons += atom.Value;
                        break;
                    case "H":
                        hydryogens += atom.Value;
                        break;
                    case "Cl":
                    case "F":
                    case "Br":
                    case "I":
                        halogens += atom.Value;
                        break;
                    case "N":
                        nitrogens += atom.Value;
                        break;
                }
            }

            try
            {
                // Worked from the raw formula, not the cleaned one; any exception sets -1.
                peak.DegreeOfUnsaturation =
                    (int) Math.Round(MSCalculator.CalculateDoubleBondEquivalent(peak.Formula));
            }
            catch
            {
                peak.DegreeOfUnsaturation = -1;
            }


            // Elements missing from the mass table add nothing; for C2H6 the weight is 2 × 12.011
            // + 6 × 1.0076 = 30.0676.
            peak.Mw = 0;
            foreach (var atom in natoms)
            {
                double mass = 0;
                if(AverageMasses.ContainsKey(atom.Key))
                    mass = AverageMasses[atom.Key];
                peak.Mw += mass * atom.Value;
            }

            // The RRF sum starts at -61.32 and adds each element's coefficient times its count,
            // plus 127 per aromatic ring; for C2H6 with no rings it is -61.32 + 177.6 + 112.38 =
            // 228.66.
            double theoricRrf = -61.32;
            foreach (var atom in natoms)
            {
                double rrfCoeff = 0;
                if (RrfCoefficients.ContainsKey(atom.Key))
                    rrfCoeff = RrfCoefficients[atom.Key];
                theoricRrf += rrfCoeff * atom.Value;
            }

            theoricRrf += 127 * peak.AromaticRingCount;
            // For C2H6 this gives 1000 × 30.0676 / 158.24 / 228.66 ≈ 0.831.
            peak.CalculatedRrf = 1000 * peak.Mw / 158.24 /theoricRrf;
        }

        /// <summary>
        /// Picks internal-standard peaks for a sample from the cached definitions and the sample's
        /// own, and sets their concentration and response factor.
        /// </summary>
        public static void FindIstds(Sample sample)
        {
            // Cached definitions whose upper-cased abbreviation matches one of the sample's are
            // dropped, so the sample's own definitions take their place.
            var istdDefinitions =
                                    FidQuantitationIstdList.FromCache()
                                       .Except(sample.FidQuantitationIstdList, d => d.Abbreviation?.ToUpper(),
                                               s => s.Abbreviation?.ToUpper())
                                       .ToList();
            istdDefinitions.AddRange(sample.FidQuantitationIstdList);
            istdDefinitions.RemoveAll(i => !i.Enabled);
            // Cleared before the early returns, so a sample without enabled definitions or a TIC
            // ends with no ISTD peaks.
            sample.IstdPeaks.Clear();
            if(istdDefinitions.Count == 0)
                return;

            

            if(sample.Tic == null)
                return;

            // Look from higher peaks to lower
            var tic = sample.Tic.Peaks.OrderByDescending(p => p.Height).ToArray();
            if(tic.Length == 0)
                return;
            foreach(var istdDefinition in istdDefinitions)
            {
                // As the peaks are sorted by height, the tallest non-deleted peak matching the CAS
                // number or name is used.
                var istd = tic.Where(p => !p.Deleted).FirstOrDefault(p => p.EqualsCasOrName(istdDefinition.Cas, istdDefinition.CompoundName));
                if(istd != null)
                {
                    sample.IstdPeaks.Add(istd);
                    
                    // The sample's first ISTD amount is used when positive; otherwise the
                    // definition's concentration.
                    istd.IstdConc =  sample.Istd1Amount;
                    if(istd.IstdConc <= 0)
                        istd.IstdConc = istdDefinition.Concentration;
                    istd.IstdRrf = istdDefinition.MoFactor;
                }
            }
        }

        /// <summary>
        /// FindIstds must run before AssignIstds, which reads the IstdPeaks it fills; formula
        /// values are set for every peak before any sample step, and lineup totals come last.
        /// </summary>
        public static void CalculatePeaks(Batch batch)
        {
            batch.PeakList.ForEach(CalcFormulaRelatedValues);
            batch.PeakList.ForEach(p => p.CalculateReportCalculation());
            batch.SampleList.ForEach(FindIstds);
            batch.SampleList.ForEach(AssignIstds);
            batch.LineupList.ForEach(l => l.CalculatePeakTotals());
        }

        /// <summary>
        /// Gives each TIC peak the ISTD peak nearest in Rt: with ISTDs at 5 and 12, a peak at 9
        /// takes the one at 12, as 3 is less than 4.
        /// </summary>
        public static void AssignIstds(Sample sample)
        {
            if(sample.Tic == null)
                return;
            var tic = sample.Tic.Peaks;
            if(tic.Count == 0)
                return;

            // With no ISTD peaks, each peak's Istd becomes null; on a tie the earlier entry in
            // IstdPeaks wins.
            tic.ForEach(p =>
                        {
                            p.Istd = 
                             sample.IstdPeaks.OrderBy(i => Math.Abs(i.Rt - p.Rt)).FirstOrDefault();
                        });

        }

        /// <summary>
        /// Copies metadata from the data file info onto the sample after translation.
        /// </summary>
        public static void ImportFileInfo(Sample sample, DataFileInfo f)
        {
            sample.FileNameWithoutExtension = f.FileNameWithoutExtension;
            // The column phase comes from the common sample settings, not from the data file.
            sample.ColumnPhase = AppSettings.Instance.Common.SampleSettings.DefaultColumnPhase;
            sample.Amount = f.Amount;
            sample.Dilution = f.Dilution;
            sample.AcqDateTime = f.AcqDateTime;
            sample.Instrument = f.Instrument;
            sample.SampleName = f.SampleName;
            sample.SampleType = f.SampleType;
            sample.ExpectedBarcode = f.ExpectedBarcode;
            sample.Barcode = f.Barcode;
            sample.RackCode = f.RackCode;
            sample.PlateCode = f.PlateCode;
            sample.Vial = f.Vial;
            sample.RackPosition = f.RackPosition;
            sample.PlatePosition = f.PlatePosition;
            sample.SamplePosition = f.SamplePosition;
            sample.SampleInformation = f.SampleInformation;
            sample.OperatorName = f.OperatorName;
            sample.LevelName = f.LevelName;
            sample.SampleType = f.SampleType;
            sample.Comment = f.Comment;
            sample.AcqMethod = f.AcqMethod;
            sample.AcqMethodPath = f.AcqMethodPath;
            sample.UserDefined = f.UserDefined;
            sample.UserDefined1 = f.UserDefined1;
            sample.UserDefined2 = f.UserDefined2;
            sample.UserDefined3 = f.UserDefined3;
            sample.UserDefined4 = f.UserDefined4;
            sample.UserDefined5 = f.UserDefined5;
            sample.UserDefined6 = f.UserDefined6;
            sample.UserDefined7 = f.UserDefined7;
            sample.UserDefined8 = f.UserDefined8;
            sample.UserDefined9 = f.UserDefined9;
            // An empty vial falls back to the sample position.
            if (string.IsNullOrWhiteSpace(sample.Vial))
                sample.Vial = sample.SamplePosition;
        }
    }
}
