/*
 * MS peak extended with resolution, width, area, and its start and end X.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IProfileMsPeak : IMsPeak
    {
        double Resolution { get; set; }
        double Width { get; set; }
        double Area { get; set; }

        double StartX { get; set; }
        double EndX { get; set; }
    }
}
