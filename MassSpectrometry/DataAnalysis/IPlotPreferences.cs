using System;
using System.Collections.Generic;
using System.Drawing;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Display Preferences specific to 2D plots with X and Y values.
    /// </summary>
    /// <remarks>
    /// To be completed.
    /// </remarks>
    /// <example><code>
    /// // A Plot Preference can be instantiated as a Mass Spec Preference.
    /// IMSPreferences msPreferences = new MSPreferences();
    /// msPreferences.PeakLabel = PeakAnnotations.None;
    /// msPreferences.PrecisionDigits = 4;
    /// msPreferences.PrecisionType = DisplayPrecisionType.Fixed;
    /// 
    /// // or as a Chromatogram Preference.
    /// IChromatogramPreferences chromPreferences = new ChromPreferences();
    /// chromPreferences.PrecisionDigits = 4;
    /// chromPreferences.PrecisionType = DisplayPrecisionType.Fixed;
    /// chromPreferences.YAxisLabel = "Relative Abundance";
    /// chromPreferences.YAxisUnitLabel = "%";
    /// </code></example>
    public interface IPlotPreferences : IDisplayPreferences, IConsistency, ICloneable, IConvertibleValueContainer
    {
        /// <summary>
        /// Gets or sets whether to draw the lines indicating IPeakList's baseline.
        /// </summary>
        bool DrawBaseline { get; set; }

        /// <summary>
        /// Gets or sets where to draw using a bold line style.
        /// </summary>
        /// <remarks>
        /// A Mass Spectrum control will draw a thick line where the peaks' values are locate in the regions defined
        /// by these ranges.  MFE chromatogram plot implementations may ignore this.
        /// </remarks>
        RangeCollection BoldXRegions { get; set;}

		/// <summary>
		/// The drawing style such as Overlay or 2-D Line.
		/// </summary>
		DrawingMode DrawingMode {get; set;}
		
		/// <summary>
		/// Indicates whether peaks should be filled in.
		/// </summary>
        bool FillPeaks { get; set;}

		/// <summary>
		/// Gets or sets the peak fill style.
		/// </summary>
        PeakFillStyle PeakFillStyle { get; set;}

		/// <summary>
		/// Indicates whether Y points should be shown for baseline calculation points.
		/// </summary>
        bool IdentifyBaselineCalcPoints { get; set;}
		
		/// <summary>
		/// Indicates whether Y points should be shown for peak Start and End calculation points.
		/// </summary>
        bool IdentifyPeakStartEnd { get; set;}

		/// <summary>
		/// Gets or sets the color of the lines used to plot points.
		/// </summary>
		Color LineColor {get; set; }
		
		/// <summary>
		/// Gets or sets the peak label attribute which should be labeling peaks.
		/// For example: Peak labels can either be mass, or the retention time of a compound.
		/// </summary>
	    PeakHighlightAnnotations PeakHighlightAnnotations { get; set;}

	    /// <summary>
	    /// Color of a peak point selected in "X".  Used in Mass Spectra and Chromatograms to represent a highlighted peak.
	    /// </summary>
	    Color PeakHighlightColor {get; set;}

	    /// <summary>
	    /// The precision digits used in displaying peak information
	    /// </summary>
        long PrecisionDigits { get; set;}

		/// <summary>
		/// The precision type indicating the source of the precision digits.
		/// </summary>
		DisplayPrecisionType PrecisionType { get; set;}
		
		/// <summary>
		/// Indicates whether a second line of text should be placed in the plot's title.
		/// </summary>
		bool ShowSecondTitle { get; set;}
		
		/// <summary>
		/// Indicates negative values should be hidden.
		/// </summary>
        bool SuppressNegative { get; set;}
		
		/// <summary>
		/// Chooses how time segment boundaries are annotated; the color is set by
		/// TimeSegmentAnnotationColor.
		/// </summary>
		TimeSegmentAnnotations TimeSegmentAnnotations { get; set;}
		
		/// <summary>
		/// Gets or sets the color of the lines denoting time segment boundaries in
		/// a plot.
		/// </summary>
		Color TimeSegmentAnnotationColor { get; set; }
		
		/// <summary>
		/// Gets or sets the X-axis label.
		/// </summary>
		string XAxisLabel { get; set; }
		
		/// <summary>
		/// Gets or sets the X-axis units label.
		/// </summary>
		string XAxisUnitLabel { get; set; }
			
		/// <summary>
		/// Gets or sets the current x-axis zoom range for the plot
		/// </summary>
		IRange XZoomRange { get; set;}

		/// <summary>
		/// Gets or sets the Y axis label.
		/// </summary>
		string YAxisLabel { get; set; }

		/// <summary>
		/// Gets or sets the Y axis unit label.
		/// </summary>
		string YAxisUnitLabel { get; set; }
		
		/// <summary>
		/// Gets or sets the current y-axis zoom range for the plot
		/// </summary>
		IRange YZoomRange { get; set; }
		
		/// <summary>
		/// Units and precision for each axis, kept apart from PrecisionDigits and PrecisionType
		/// above.
		/// </summary>
		IUnitsAndPrecision XUnitsAndPrecision { get; set; }
		
		IUnitsAndPrecision YUnitsAndPrecision { get; set; }
		
		 /// <summary>
		 /// Hides ICloneable.Clone so the copy comes back as IPlotPreferences.
		 /// </summary>
		 new IPlotPreferences Clone();

		/// <summary>
		/// Whether the plot is anchored; report commands pass it through ChromagtogramAnchoredMode.
		/// </summary>
		bool Anchored { get; set; }
		
		/// <summary>
		/// Gets the next available key for adding a list of plot symbols.
		/// </summary>
		/// <remarks>
		/// <para>
		/// Plot symbols are items like peak label lines which are drawn on a mass spectrum or peak overlay chromatogram.  Peak identity bars are a good
		/// example of plot symbols.
		/// </para>
		/// <para>
		/// Plot listkeys should be unique across the wall application, and are initialized by <see cref="DisplayPreferenceConstants"/>
		/// </para>
		/// </remarks>
		List<string> PlotSymbolKeys {get;}
		
		/// <summary>
		/// Adds a plot symbol list with an usage key.
		/// </summary>
		List<IPlotSymbol> GetPlotSymbolList(string key);

		/// <summary>
		/// Sets the plot symbol list with a usagekey.
		/// </summary>
		void SetPlotSymbolList(String key, List<IPlotSymbol> list);

		/// <summary>
		/// Used to change normalization mode on a chromatogram.
		/// </summary>
		/// <param name="normMode"></param>
		/// <returns></returns>
        bool ChangeNormalization(NormalizationModes normMode);

		/// <summary>
		/// Chromatograms only (MS Component), controls whether the structure is drawn.
		/// </summary>
		bool ShowStructure {get; set;}
			
		/// <summary>
		/// Chromatograms only (MS Component), controls whether the structure is drawn using the plot's color.
		/// </summary>
		bool UsePlotColorForStrcture {get; set;}
			
		/// <summary>
		/// Color used for the Structure text if <see cref="UsePlotColorForStrcture"/> is <c>false</c>.
		/// </summary>
		Color StructureColor {get; set;}
			
        /// <summary>
        /// Annotation list kept beside the keyed plot symbol lists.
        /// </summary>
        IAnnotationList AnnotationList { get; set; }

        /// <summary>
        /// Copies only the plot level preferences from source, not the whole object.
        /// </summary>
        void CopyOnlyPlotPreferences(IPlotPreferences source);
	}
}
