using System.Drawing;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    
    /// <summary>
    /// An IPeakList is a collection of IPeaks representing chromatographic or mass data.
    /// Many other things implement IPeaks - IMolecule Feature and IIsotopicCluster.
    /// </summary>
    public interface IPeak : System.ICloneable
    {
        /// <summary>
        /// Gets the  ResultAttributeDefinitions  list of the peak, which is the global masterlist of attributes associated with this peak.
        /// </summary>
        IResultAttributeDefinitions ResultAttributeDefinitions { get; }

        /// <summary>
        /// Gets the peak unit and precision object associated with the specified DataValueType.
        /// </summary>
        /// <param name="dataValueType">The data value type of the Object to be retrieved.</param>
        /// <returns>The UnitAndPrecidng object for this data type.</returns>
        IUnitsAndPrecision UnitsAndPrecision(DataValueType dataValueType);

        // List of DataValueType which can have the result changed.
        /// <summary>
        ///  Gets an array of DataValueType listing all values which can have their unit and precision types changed on this result (normally mass, charge, and retention time).
        /// </summary>
        DataValueType[] UnitChangeTypes{ get; }
        
        /// <summary>
        /// Gets the peak's ID.  Internal to peaks and not exposed in the UI.
        /// </summary>
        int ID { get; }

        /// <summary>
        /// Gets if this Peak is visible in the UI
        /// </summary>
        bool Visible { get;  }

        /// <summary>
        /// Gets or sets whether this peak is highlighted.
        /// </summary>
        bool Highlighted { get; set; }

        /// <summary>
        /// Currently unused.  Prepared for future upgrade.
        /// </summary>
        bool IsSpecial { get; set;} // for future upgrade.
        
        /// <summary>
        /// The Label is a user-editable, per-peak string used to rule and label peaks in a Chromatogram.
        /// </summary>
        string Label { get; set; }

        /// <summary>
        /// The Y value of the baseline at the current peak's center.
        /// </summary>
        double BaselineAtCenterX { get; }

        /// <summary>
        /// Checks if the given result attribute exists in the parent's peak result attribute defintions list.
        /// </summary>
        /// <param name="attribute">A result attribute</param>
        /// <returns>true if the attribute exists in the parent's peak result attribute defintions list.</returns>
        bool HasValue(ResultAttribute attribute);

        /// <summary>
        /// The index into the original chromatogram where the peak begins.  Determines where and how much of the original X,Y data to draw to represent this peak.
        /// The edit start time line will correctly reflect the current peak integration settings.
        /// </summary>
        int StartIndex { get; set; }

        /// <summary>
        /// The index into the original chromatogram where the peak ends.
        /// Determines where (along with the baseline calc) and how much of the original X,Y
        ///  data to draw to represent this peak.
        ///  The edit start time line will correctly reflect the current peak integration settings.
        /// </summary>
        int EndIndex { get; set; }

        /// <summary>
        /// Gets and sets whether the Start and End indices have been set.
        /// </summary>
        /// <remarks>
        /// Note that even if this is set to true, StartIndex or EndIndex
        /// may still be set to SHRT_MAX.
        /// This indicates that the peak started before or ended after the minimum
        /// or maximum X of the chromatogram that was used to generate the peak, respectively when set to
        /// <c>true</c>.
        /// </remarks>
        bool ValidIndices { get; set; }                              // Indicates whether Start and End indices are set

        /// <summary>
        /// The Center X value of the curve between the start X and end X.  The exact center of the peak, and something we can draw lines against.
        /// </summary>
        double CenterX { get; set; }

        /// <summary>
        /// The Y value of the top of the curve between the start and end of the peak.
        /// </summary>
        double Height { get; set; }

        /// <summary>
        /// The Height as a percentage of the equivalent value of its largest sibling.  HeighPercent uses any information anchoring the Peaklist to a graphing information such as maximum height to assist in the computation.
        /// </summary>
        double HeightPercent { get; set; }
        
        /// <summary>
        /// The max Y value of the curve between the start and end index of the peak.  If the peak was detected
        ///  by a valley detection algorithm,  MaxY can be equal to Height.
        /// </summary>
        double MaxY { get; set; }

        /// <summary>
        /// The peak's color
        /// </summary>
        Color Color { get; set; }

        /// <summary>
        /// Gets a clone of all units of measurment for the Peak
        /// </summary>
        /// <returns></returns>
        IUnitDictionary GetPeakUnits();

        /// <summary>
        /// Hides ICloneable.Clone so the copy comes back as an IPeak.
        /// </summary>
        new IPeak Clone();
    }
}
