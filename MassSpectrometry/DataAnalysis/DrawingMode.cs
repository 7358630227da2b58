
namespace Agilent.MassSpectrometry.DataAnalysis
{
	/// <summary>
	/// Defines the approaches to use for connecting adjacent data points.
	/// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum DrawingMode
    {
        /// <summary>
        /// No connection between adjacent data points.
        /// </summary>
        [DisplayTextResource("DrawingMode_Point")]
        Point = 0,
        
        /// <summary>
        /// Connect with a straight line.
        /// </summary>
        [DisplayTextResource("DrawingMode_Line")]
        Line  = 1,
        
        /// <summary>
        /// Connect with bars to the intermediate X value.
        /// </summary>
        [DisplayTextResource("DrawingMode_Connected")]
        Connected = 2
    }
}
