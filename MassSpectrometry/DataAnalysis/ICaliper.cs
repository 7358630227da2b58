/*
 * A measuring annotation with a start point and text in a chosen font and orientation.
 */
using System.Drawing;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface ICaliper : IAnnotation
    {
        double StartDataX { set; get; }
        double StartDataY { set; get; }

        Orientation TextOrientation
        { set; get; }
        Font TextFont
        { set; get; }

        /// <summary>
        /// Builds the label text for the span from startDataX to endDataX.
        /// </summary>
        string CalculateAndGenerateText(double startDataX, double endDataX);
    }



}
