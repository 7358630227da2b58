using System;
using System.Collections.Generic;
using System.Data;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// An IPeakList is a collection of IPeaks representing chromatographic or mass data.
    /// Internally a PeakList is represented by a data table and a collection of individual
    /// IPeak's and transformations computed from the data.
    /// </summary>
    public interface IPeakList : IResult, ICloneable, IList<IPeak>
    {
        /// <summary>
        /// Gets the set of attributes which have values which relate to the entire collection.
        /// </summary>
        /// <example>
        /// Interface specific peak lists may have their own attributes</example>
        IResultAttributeDefinitions PeakListAttributeDefinitions { get; }

        /// <summary>
        /// Gets the set of attributes which have values  which relate only to individual peaks.
        /// </summary>
        /// <example>
        /// The retention time of a chromatographic peak</example>
        IResultAttributeDefinitions PeakAttributeDefinitions { get; }

        /// <summary>
        /// Gets the Unit and precision of the collection and its elements.
        /// </summary>
        /// <param name="dataValueType">The type being retrieved</param>
        /// <example><code>
        /// // ms.UnitAndPrecision(DataValueType.MassSpectrumYValues);
        /// 
        /// // ms.UnitAndPrecision(DataValueType.MassSpectrumXValues);
        /// 
        /// // ms.UnitAndPrecision(DataValueType.MsPeakXValues);</code></example>
        /// <returns>The current status or the unit and precision used for the data tyoe in that instance of IPeakList</returns>
        IUnitsAndPrecision UnitsAndPrecision(DataValueType dataValueType);

        /// <summary>
        /// Clears Result values for all peaks on a particular peak result attribute
        /// </summary>
        /// <param name="peakAttribute">Peak level attribute to clear</param>
        /// <example><code>
        /// // ms.ClearValues(ResultAttribute.PeakArea);
        /// 
        /// // ms.ClearValues(ResultAttribute.PeakHeight);
        /// 
        /// // ms.ClearValues(ResultAttribute.PeakMaxY);</code></example>
        bool ClearValues(ResultAttribute peakAttribute);

        /// <summary>
        /// The underlying dataset storage for the IPeakList.
        /// </summary>
        DataSet DataSet { get;}


        /// <summary>
        /// Assigns labels for each rule from the values in another chromatogram.
        /// For each rule, checks if there is another peak in labelChrom which overlaps this chrom's rule peak in "X" space.
        /// If so, it checks the current label of the peak in labelChrom and transplants it..
        /// </summary>
        /// <param name="labelAttributes">The labels used to identify labels in labelsChrom</param>
        void AssignLabels(List<ResultAttribute> labelAttributes);

        /// <summary>
        /// Normal Index->ID mapping only works if the list is sorted by ID, which occasionally we
        /// may not be with all overlayed Peaklists, depending on how they started off. 
        /// </summary>
        /// <returns></returns>
        int IDFromIndex(int index);

        /// <summary>
        /// Normal Index->ID mapping only works if the list is sorted by ID, which occasionally we
        /// may not be with all overlayed Peaklists, depending on how they started off. 
        /// </summary>
        /// <returns></returns>
        int IndexFromID(int id);

        /// <summary>
        /// A new IPeak suitable for use with this IPeakList.
        /// </summary>
        IPeak NewPeak { get;}

        /// <summary>
        /// Gets a specific IPeak contained by the IPeakList.
        /// </summary>
        /// <param name="id">ID of the IPeak.</param>
        /// <returns>A reference to the peak.</returns>
        IPeak PeakWithID(int id);

        /// <summary>
        /// The index of the peak that has value closest to parameter value for parameter attribute.
        /// Does not support all attribute types &amp; return value.
        /// Currently only used by the baseline editor dialog.
        /// </summary>
        /// <param name="attr">The attribute the caller wants to use to find their nearest peak</param>
        /// <param name="value">The value we are attempting to find the nearest peak to.</param>
        /// <param name="flag">Indicates whether we should find the preceding or following peak (ascending order of peaks)</param>
        /// <returns>The Peak ID of the closest peak found</returns>
        int NearestPeak(ResultAttribute attr, object value, ClosestType flag);

        /// <summary>
        /// Indicates whether to include this IPeakList in reports.
        /// </summary>
        /// <remarks>
        /// It controls whether it is included in Table items and exports.
        /// You probably don't want to implement this setter for your IPeakList-derived class.
        /// Users will likely want to compare peaklists that aren't being reported on -
        ///  and then there is no point fighting this.
        /// </remarks>
        /// <example>
        /// IsReportable = false  // results won't fill in tables and export csvs, excels
        ///  IsReportable = true  // results will get IsReportable
        ///  </example>
        bool IsReportable { get; set; }

        /// <summary>
        /// The index of the peak that has the max value for parameter attribute.
        /// Does not support all attribute types &amp; return value.
        /// Currently used by the calculator to ensure alignment to a peak.
        /// </summary>
        /// <param name="attribute">The attribute to use to locate the maximum peak.</param>
        /// <param name="centerXRegion">If non-null, the peaks will only be located within these X regions.</param>
        int PeakWithMaxAttribute(ResultAttribute attribute, IRange centerXRegion);

        /// <summary>
        /// The index of the peak that has the min value for parameter attribute.
        /// Does not support all attribute types &amp; return value.
        /// Currently used by the calculator to ensure alignment to a peak.
        /// </summary>
        /// <param name="attribute">The attribute to use to locate the minimum peak.</param>
        /// <param name="centerXRegion">If non-null, the peaks will only be located within these X regions.</param>
        int PeakWithMinAttribute(ResultAttribute attribute, IRange centerXRegion);

        /// <summary>
        /// Gets a list of IDs of peaks with the largest value for parameter attribute from high to low
        /// </summary>
        /// <param name="attribute">The attribute (ie Area) to sort on</param>
        /// <param name="numPeaks">The number of peaks requested to be returned</param>
        /// <returns>List of integers, each of which is the Peak ID for each returned peak</returns>
        List<int> PeaksWithLargestValue(ResultAttribute attribute, int numPeaks);

        /// <summary>
        /// Returns a list of IDs to the most significant peaks of this peak list, 
        /// where significance is defined by the resultattribute supplied and the significancepeaks
        ///  parameter
        /// </summary>
        /// <param name="attribute"></param>
        /// <param name="significantPeaks"></param>
        /// <param name="maxNumPeaks"></param>
        /// <returns></returns>
        List<int> MostSignificantPeaks(ResultAttribute attribute, SignificantPeaks significantPeaks, int maxNumPeaks);

        /// <summary>
        /// Checks for peaks whose bounds overlap this peak's 
        /// </summary>
        /// <param name="peak">The peak to test</param>
        /// <returns></returns>
        List<int> RemoveOverlappingPeaks(IPeak peak);
        
        // Editable properties
        /// <summary>
        /// Gets a hard clone of the peaklist used to check FICAM noise characteristics of original data.
        /// Can be null of CheckFicamNoise is not run.
        /// Can be set to null in application/interface code to save memory where given peaklistds no longer need to be held in
        /// memory.
        /// </summary>
        IResult NoiseResults { get; set;}

        /// <summary>
        /// Contains information on how a chromatogram was normalized, if normalization
        /// has been performed.
        /// </summary>
        INormalizationInfo NormalizationInfo { get; set; }

        /// <summary>
        /// Computes the minimum baseline at center X.
        /// </summary>
        /// <param name="centerXRegion">If non-null, the peaks will only be computed at within these X regions.</param>
        /// <param name="minValue">Out: Value at baseline at MinCenterX</param>
        /// <returns></returns>
        bool MinBaselineAtCenterX(IRange centerXRegion, out double minValue);

        /// <summary>
        /// All Attributes computed from this peaklist as a whole (e.g, not from peaks).
        /// </summary>
        void ComputeCrossPeakAttributes();
        
        /// <summary>
        /// A list of the peaks, alongside the list view the type already gives as an IList of
        /// IPeak.
        /// </summary>
        List<IPeak> Peaks { get; }

        /// <summary>
        /// Hides ICloneable.Clone so the copy comes back as an IPeakList.
        /// </summary>
        new IPeakList Clone();

        /// <summary>
        /// If this is a mass spectrum (and it is a report window being printed) returns the unit and highest mass of the peak with the highest
        /// abundence in prop/tof burst mode, or the highest  peak for iontrap.
        /// Returns 0.0 by default.
        /// </summary>
        double MaxHeight { get; }
    }
}
