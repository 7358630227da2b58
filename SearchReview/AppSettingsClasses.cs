/*
 * Holds the application's settings as one process-wide object: user preferences, common settings
 * and default method parameters. The static constructor of AppSettings creates the settings
 * folders through AppSettingsService. It then either builds fresh default groups, when running
 * inside a designer, or loads each group from storage, and finally publishes the instance to
 * GenericAppSettings. Save hands all three groups back to the service in one call. The parameter
 * classes carry Browsable, Category, DisplayName and Description attributes for property-grid
 * editing, and their property initializers supply the defaults of a newly created object; two
 * extension classes pick the FID or TIC object for a ChromatogramType.
 */
using Lanraren;
using SearchReview.AppSettingsCore;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Security.AccessControl;

namespace SearchReview
{
    /// <summary>
    /// The type converter named here is the one a property grid asks for this object's property
    /// list.
    /// </summary>
    [TypeConverter(typeof(PropertySorter))]
    public class AppSettings : IAppSettings
    {
        /// <summary>
        /// A get-only static property can be assigned only in the static constructor, so the first
        /// use of AppSettings runs the folder creation and loading below exactly once per process.
        /// </summary>
        public static AppSettings Instance { get; }

        public UserSettings User { get; set; }

        public CommonSettings Common { get; set; }

        public MethodSettings DefaultMethod { get; set; }

        /// <summary>
        /// Order matters: folders are created before any Load call, and all three groups are filled
        /// before the instance is handed to GenericAppSettings.
        /// </summary>
        static AppSettings()
        {
            AppSettingsService service = new AppSettingsService();
            service.CreateFolders();
            Instance = new AppSettings();

            // In design mode nothing is read from storage; each group gets only its
            // property-initializer defaults.
            if (Lanraren.Utils.Designing.IsInDesignMode)
            {
                Instance.User = new UserSettings();
                Instance.Common = new CommonSettings();
                Instance.DefaultMethod = new MethodSettings();
            }
            else
            {
                Instance.User = service.LoadUserSettings<UserSettings>();
                Instance.Common = service.LoadCommonSettings<CommonSettings>();
                Instance.DefaultMethod = service.LoadMethodSettings<MethodSettings>();
                // A forced garbage collection right after the three loads; it changes no setting.
                GC.Collect();
            }

            // Done last, so in the loading path GenericAppSettings.Instance is first set when
            // User, Common and DefaultMethod are already assigned.
            GenericAppSettings.Instance = Instance;
        }

        #region IAppSettings
        /// <summary>
        /// These interface views return the same objects as Common and User, so a change made
        /// through either path is seen by both.
        /// </summary>
        public ICommonSettings CommonSettings => Common;

        public IUserSettings UserSettings => User;

        /// <summary>
        /// All three groups go to the static AppSettingsService.Save together, so one call persists
        /// user, common and method settings at once.
        /// </summary>
        public void Save()
        {
            AppSettingsService.Save(User, Common, DefaultMethod);
        }
        #endregion
    }

    /// <summary>
    /// TIC deconvolution parameters shown under the Deconvolution and Spectrum categories.
    /// AreaThreshold and HeightThreshold have no initializer and start at 0.
    /// </summary>
    public class DeconvolutionParameters
    {
        [Browsable(true)]
        [Category("Deconvolution")]
        [Description("Area threshold")]
        [DisplayName("Area threshold")]
        public double AreaThreshold { get; set; }

        [Browsable(true)]
        [Category("Deconvolution")]
        [Description("Height threshold")]
        [DisplayName("Height threshold")]
        public double HeightThreshold { get; set; }

        [Browsable(true)]
        [Category("Deconvolution")]
        [Description("Determine empirically. Extracted ion peaks with similar RT belong to the same correlate. The default value of 150 is good for wider peaks in 60 min runs.")]
        [DisplayName("Window size factor")]
        public double WindowSizeFactor { get; set; } = 150;

        /// <summary>
        /// The value is in minutes: the default 0.01 min groups points into bins of 0.6 seconds.
        /// </summary>
        [Browsable(true)]
        [Category("Deconvolution")]
        [Description("Determine empirically. The number points (in minutes) of extracted ion peak points that are bunched together. It is a kind of smoothing.")]
        [DisplayName("Retention time bin size")]
        public double RetentionTimeBinSize { get; set; } = 0.01;

        [Browsable(true)]
        [Category("Deconvolution")]
        [Description("This high sensitivity feature is not working.")]
        [DisplayName("High sensitivity")]
        public bool HighSensitivityMode { get; set; } = true;

        [Browsable(true)]
        [Category("Deconvolution")]
        [Description("Extracted ion peaks below the signal noise level are discarded")]
        [DisplayName("Signal noise")]
        public double SignalNoise { get; set; } = 5;

        [Browsable(true)]
        [Category("Deconvolution")]
        [Description("Maximum number of peaks")]
        [DisplayName("Max peaks")]
        public long MaxPeaks { get; set; } = 10000;

        /// <summary>
        /// A separate cap from SpectrumExtractionParameters.MaxSpectrumPeakCount, whose default is
        /// 100.
        /// </summary>
        [Browsable(true)]
        [Category("Spectrum")]
        [Description("Set to 30 for proper library search. Larger numbers will slow down searching and increase batch size.")]
        [DisplayName("Max spectrum peak count")]
        public int MaxSpectrumPeaks { get; set; } = 30;
    }

    /// <summary>
    /// Default method parameters. A newly constructed MethodSettings has every parameter group
    /// already created by its initializer; only ReportTemplateFileName and AcqMethodWithRiCal start
    /// as null.
    /// </summary>
    public class MethodSettings : IMethodSettings
    {
        #region SettingsPage load sample actions
        public LoadSampleActions LoadSampleActions { get; set; } = new LoadSampleActions();

        public string ReportTemplateFileName { get; set; }

        public string AcqMethodWithRiCal { get; set; }
        #endregion

        public ExtractChromatogramParameters FidExtractChromatogramParameters { get; set; } = new ExtractChromatogramParameters();

        #region Peak filters
        public PeakFilter FidPeakFilter { get; set; } = new PeakFilter();

        public PeakFilter TicPeakFilter { get; set; } = new PeakFilter();
        #endregion

        #region TIC deconvolution parameters
        public DeconvolutionParameters Deconvolution { get; set; } = new DeconvolutionParameters();
        #endregion

        #region Spectrum extraction parameters
        public SpectrumExtractionParameters SpectrumExtraction { get; set; } = new SpectrumExtractionParameters();
        #endregion

        #region FID quantitation parameters
        public FidQuantitationParameters FidQuantitationParameters { get; set; } = new FidQuantitationParameters();
        #endregion

        #region FID-TIC correlation parameters
        /// <summary>
        /// Holds the RT margin used to match TIC peaks within FID peaks; its type lives in the Data
        /// namespace.
        /// </summary>
        public Data.CorrelationParameters CorrelationParameters { get; set; } = new Data.CorrelationParameters();
        #endregion
    }

    public static class ZoomSettingsExtensions
    {
        /// <summary>
        /// Any type other than Fid or Tic returns null, so callers must handle a null result. The
        /// returned object is the one held in settings, so editing it edits the settings.
        /// </summary>
        public static ZoomRange GetZoomRange(this ZoomSettings settings, ChromatogramType type)
        {
            switch (type)
            {
                case ChromatogramType.Fid:
                    return settings.FidZoomRange;
                case ChromatogramType.Tic:
                    return settings.TicZoomRange;
                default:
                    return null;
            }
        }
    }

    public static class MethodSettingsExtensions
    {
        /// <summary>
        /// Same mapping as GetZoomRange: Fid and Tic get their own filter object from the method,
        /// and any other type returns null.
        /// </summary>
        public static PeakFilter GetPeakFilter(this MethodSettings settings, ChromatogramType type)
        {
            switch (type)
            {
                case ChromatogramType.Fid:
                    return settings.FidPeakFilter;
                case ChromatogramType.Tic:
                    return settings.TicPeakFilter;
                default:
                    return null;
            }
        }
    }

    /// <summary>
    /// Solvent window for one chromatogram type. With the defaults IgnoreSolvent is true and the
    /// window runs from 2 to 6 minutes, so responses in that span are to be ignored when zooming
    /// out.
    /// </summary>
    public class ZoomRange
    {
        [Browsable(true)]
        [Category("Solvent")]
        [Description("Ignore solvent peak response when zooming out")]
        [DisplayName("Ignore solvent peak")]
        public bool IgnoreSolvent { get; set; } = true;

        [Browsable(true)]
        [Category("Solvent")]
        [Description("Solvent begin time")]
        [DisplayName("Solvent begin time [min]")]
        public double SolventBegin { get; set; } = 2;

        [Browsable(true)]
        [Category("Solvent")]
        [Description("Solvent end time")]
        [DisplayName("Solvent end time [min]")]
        public double SolventEnd { get; set; } = 6;
    }

    /// <summary>
    /// None is the enum's default value, but LoadSampleActions starts with Integration.
    /// </summary>
    public enum TicPeakFinder { None, Integration, Deconvolution };

    /// <summary>
    /// Retention-time and size limits for peaks. With the defaults the include range is 0 to 200
    /// minutes, the exclude window is 0 to 0 minutes, and peaks are capped at 300 with area above
    /// 500 and height above 100.
    /// </summary>
    public class PeakFilter
    {
        [Browsable(true)]
        [Category("Time range")]
        [Description("Peaks before this time are excluded")]
        [DisplayName("Include begin time [min]")]
        public double BeginTime { get; set; }

        [Browsable(true)]
        [Category("Time range")]
        [Description("Peaks after this time are excluded")]
        [DisplayName("Exclude begin time [min]")]
        public double ExcludeBeginTime { get; set; }

        [Browsable(true)]
        [Category("Time range")]
        [Description("Peaks before this time are excluded")]
        [DisplayName("Exclude end time [min]")]
        public double ExcludeEndTime { get; set; }

        [Browsable(true)]
        [Category("Time range")]
        [Description("Peaks after this time are excluded")]
        [DisplayName("Include end time [min]")]
        public double EndTime { get; set; } = 200;

        [Browsable(true)]
        [Category("Threshold")]
        [Description("Peaks with the largest area are kept")]
        [DisplayName("Maximum peak count")]
        public int MaxPeaks { get; set; } = 300;

        [Browsable(true)]
        [Category("Threshold")]
        [Description("Peaks with area larger than threshold are kept")]
        [DisplayName("Area threshold")]
        public double AreaThreshold { get; set; } = 500;

        [Browsable(true)]
        [Category("Threshold")]
        [Description("Peaks with height larger than threshold are kept")]
        [DisplayName("Height threshold")]
        public double HeightThreshold { get; set; } = 100;
    }

    /// <summary>
    /// Actions taken when samples are added to a batch. AutoCopyRICal has no initializer and starts
    /// false, so missing RI calibration files are not copied until the user enables it.
    /// </summary>
    public class LoadSampleActions
    {
        [Browsable(true)]
        [Category("Actions")]
        [Description("When adding new samples to the batch. If an RI cal file is missing, copy it from the nearest sample in the batch with a valid RI cal file")]
        [DisplayName("Copy RI calibration")]
        public bool AutoCopyRICal { get; set; }

        /// <summary>
        /// The chosen action is described as including all earlier actions; the default stops at
        /// Correlate.
        /// </summary>
        [Browsable(true)]
        [Category("Actions")]
        [Description("Select how far the actions should go, including the previous actions")]
        [DisplayName("Post add-sample action")]
        public AnalysisAction AnalysisActions { get; set; }
            = AnalysisAction.Correlate;

        [Browsable(true)]
        [Category("Actions")]
        [Description("Peak finder algorithm for TIC signal")]
        [DisplayName("TIC Peak finder")]
        public TicPeakFinder PeakFinder { get; set; } = TicPeakFinder.Integration;

        [Browsable(true)]
        [Category("Actions")]
        [Description("Include FID signal if present")]
        [DisplayName("Include FID")]
        public bool IncludeFid { get; set; } = true;
    }

    /// <summary>
    /// Common settings group; every nested settings object is created by its initializer, while
    /// ExportFolder starts as null.
    /// </summary>
    public class CommonSettings : ICommonSettings
    {
        public string ExportFolder { get; set; }

        public ZoomSettings ZoomSettings { get; set; } = new ZoomSettings();

        public SampleSettings SampleSettings { get; set; } = new SampleSettings();

        public Data.ComputingSettings ComputingSettings { get; set; } = new Data.ComputingSettings();

        public double MinimumExportConcentration { get; set; } = 1.0;

        /// <summary>
        /// The default path comes from AppPaths.DefaultLicenseFolder when the object is
        /// constructed.
        /// </summary>
        public string LicenseFolder { get; set; } = AppPaths.DefaultLicenseFolder;

        /// <summary>
        /// DateTime.Now is evaluated each time an instance is constructed, so a fresh object
        /// records its local creation time.
        /// </summary>
        public DateTime FirstUseDate { get; set; } = DateTime.Now;

        public UrlTemplateSettings UrlTemplateSettings { get; set; } = new UrlTemplateSettings();
    }

    /// <summary>
    /// Link templates whose {0} placeholder receives a CAS, COC or CID number, per their
    /// descriptions.
    /// </summary>
    public class UrlTemplateSettings
    {
        [Browsable(true)]
        [Category("URL templates")]
        [Description("Url template. {0} will be replaced with the CAS numnber.")]
        [DisplayName("CAS")]
        public string Cas { get; set; } = @"http://webbook.nist.gov/cgi/cbook.cgi?ID={0}&Units=SI";

        [Browsable(true)]
        [Category("URL templates")]
        [Description("Url template. {0} will be replaced with the COC numnber.")]
        [DisplayName("COC")]
        public string Coc { get; set; } = @"https://registry.example/browser/query/quick.jsp?search={0}&field=833,REG_ID&currentProjectID=14000&currentFormID=317";

        [Browsable(true)]
        [Category("URL templates")]
        [Description("Url template. {0} will be replaced with the CID numnber.")]
        [DisplayName("CID")]
        public string Cid { get; set; } = @"https://registry.example/browser/query/quick.jsp?search={0}&field=658,ID&currentProjectID=14000";
    }

    /// <summary>
    /// Defaults applied to new samples; the column phase starts as NonPolar.
    /// </summary>
    public class SampleSettings
    {
        [Browsable(true)]
        [Category("Defaults")]
        [Description("Default column pahese for new samples")]
        [DisplayName("Column phase")]
        public ColumnPhaseType DefaultColumnPhase { get; set; } = ColumnPhaseType.NonPolar;
    }

    /// <summary>
    /// With the defaults, point reduction is on and targets 5 Hz, that is one averaged point every
    /// 0.2 seconds.
    /// </summary>
    public class ExtractChromatogramParameters
    {
        [Browsable(true)]
        [Category("Reduce data points")]
        [Description("Average data to reduce data point count")]
        [DisplayName("Enabled")]
        public bool ReducePointsEnabled { get; set; } = true;

        [Browsable(true)]
        [Category("Reduce data points")]
        [Description("Use data buncing to reducde points")]
        [DisplayName("Desired data rate [Hz]")]
        public int DesiredDataRate { get; set; } = 5;
    }

    /// <summary>
    /// Both response factors are relative to methyl octanoate and default to 0.8: one for FID peak
    /// area, one for MS peaks without an FID partner.
    /// </summary>
    public class FidQuantitationParameters
    {
        [Browsable(true)]
        [Category("Defaults")]
        [Description("Relative response factor for FID peak area compared to Methyl octanoate")]
        [DisplayName("FID area RRF")]
        public double DefaultRrf { get; set; } = 0.8;

        [Browsable(true)]
        [Category("Defaults")]
        [Description("Relative response factor for orphan MS peak area compared to Methyl octanoate")]
        [DisplayName("Orphan MS area RRF")]
        public double OrphanMsRrf { get; set; } = 0.8;
    }

    /// <summary>
    /// Mass spectrum reader settings
    /// </summary>
    public class SpectrumExtractionParameters
    {
        [Browsable(true)]
        [Category("Peak")]
        [Description("Peak spectrum selection method")]
        [DisplayName("Peak spectrum")]
        public PeakSpectrum PeakSpectrum { get; set; } = PeakSpectrum.Apex;

        [Browsable(true)]
        [Category("Peak")]
        [Description("Max number of spectrum peaks")]
        [DisplayName("Max spectrum peak count")]
        public int MaxSpectrumPeakCount { get; set; } = 100;
    }

    /// <summary>
    /// User-level preferences, mostly layout and display state. The list and both dictionaries are
    /// created by initializers; DataPath, BatchName and RiCalDataPath start as null.
    /// </summary>
    public class UserSettings : IUserSettings
    {
        // File management
        public string DataPath { get; set; }
        public string BatchName { get; set; }
        public string RiCalDataPath { get; set; }
        public List<string> MostRecentBatch { get; set; } = new List<string>();

        public RectDictionary FormRectangles { get; set; } = new RectDictionary();

        public PeakLabels PeakLabel { get; set; }

        /// <summary>
        /// The spectrum fixed scale is on by default and spans 10 to 450.
        /// </summary>
        public bool SpectrumFixedScale { get; set; } = true;
        public int SpectrumFixedScaleMin { get; set; } = 10;
        public int SpectrumFixedScaleMax { get; set; } = 450;

        /// <summary>
        /// These chromatogram display flags have no initializer and start false; only
        /// ChromatogramAutoYZoom starts true.
        /// </summary>
        public bool ChromatogramSelectionBoxForAll { get; set; }
        public bool ChromatogramQuantNotFoundPeaks { get; set; }
        public bool ChromatogramOverlayReferenceSampleSignal { get; set; }
        public bool ChromatogramDisplayFid { get; set; }
        public bool ChromatogramDisplayFidAlign { get; set; }
        public bool ChromatogramDisplayTic { get; set; }
        public bool ChromatogramAutoYZoom { get; set; } = true;

        public GridDictionary Grids { get; set; } = new GridDictionary();

        /// <summary>
        /// Stored layout sizes; FormPeakDetailGridHeight has no initializer and starts at 0, while
        /// the others start at 150.
        /// </summary>
        public int FormHitGridHeight { get; set; } = 150;
        public int FormPeakDetailGridHeight { get; set; }
        public int FormMethodTreeWidth { get; set; } = 150;
        public int FormSettingsTreeWidth { get; set; } = 150;

        public double RiCalibrationRtWindow { get; set; } = 0.2;

        public int FormRiCalGridWidth { get; set; } = 150;

        public bool PeakLabelName { get; set; }
        public double ZoomXStart { get; set; }
        public double ZoomXWidth { get; set; }

        public int PeakLabelRotation { get; set; } = 90;

        public int VisiblePaneCount { get; set; } = 2;

        public LineupHeatMapField LineupHeatMapField { get; set; }
        public int FormLineupGridSampleColumnWidth { get; set; } = 180;

        /// <summary>
        /// Known Compound Table settings
        /// </summary>
        public int KnownCompoundsSuccessiveThreshold { get; set; } = 20;
    }

    /// <summary>
    /// Zoom behaviour for chromatograms. With the defaults, peak zoom is on and the y height is
    /// taken from a 0.04 minute window, widened to 0.2 minutes when the peak is missing.
    /// </summary>
    public class ZoomSettings
    {
        // Peak
        [Browsable(true)]
        [Category("Peak")]
        [Description("Zoom in on selected peak")]
        [DisplayName("Zoom in on peak")]
        public bool Peak { get; set; } = true;

        [Browsable(true)]
        [Category("Peak")]
        [Description("Y height take from this time window")]
        [DisplayName("Peak height window [min]")]
        public double PeakWindow { get; set; } = 0.04;

        [Browsable(true)]
        [Category("Peak")]
        [Description("Y height taken from this time window if peak missing")]
        [DisplayName("Peak missing height window [min]")]
        public double NoPeakWindow { get; set; } = 0.2;

        /// <summary>
        /// FID and TIC each keep their own ZoomRange, selected through GetZoomRange.
        /// </summary>
        public ZoomRange FidZoomRange { get; set; } = new ZoomRange();
        public ZoomRange TicZoomRange { get; set; } = new ZoomRange();
    }
}
