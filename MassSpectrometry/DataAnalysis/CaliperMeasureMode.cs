
namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Defines mode for caliper to measure, either point to point or point to peak.
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum CaliperMeasureMode
    {
        /// <summary>
        /// Measures distance between two points.
        /// </summary>
        [DisplayTextResource("CaliperMeasureMode_PointToPoint")]
        PointToPoint = 0,

        /// <summary>
        /// Measures distance between a peak and a point.
        /// </summary>
        [DisplayTextResource("CaliperMeasureMode_PeakToPeak")]
        PeakToPeak = 1
    }
}
