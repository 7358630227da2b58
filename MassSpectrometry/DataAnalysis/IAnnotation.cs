using System;
using System.Drawing;
using Pane = ZedGraph.GraphPane;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// A plot annotation that draws itself into a pane and answers hit tests. It is cloneable, so
    /// an editor can change a copy and keep the original.
    /// </summary>
    public interface IAnnotation: ICloneable
    {
        //  a identifier number to distinguish one annotation from another annotation object
        int Id { set; get; }
		
		/// <summary>
		/// paneRect is the pane's drawing area in control pixels. An implementation maps its data
		/// coordinates into this rectangle.
		/// </summary>
		void Draw( Graphics g, Pane pane, Rectangle paneRect );
		
		/// <summary>
		/// Rectangle form of the hit test, for example a drag-selection box in control coordinates.
		/// </summary>
		bool IsHit( Rectangle rect, Pane pane );
		/// <summary>
		/// Point form of the hit test. Both coordinates are control pixels, not data values.
		/// </summary>
		bool IsHit( int xInControlCoor, int yInControlCoor, Pane pane );
		
		/// <summary>
		/// Normalization settings used when mapping data values to the plot, so the annotation
		/// stays aligned with normalized traces.
		/// </summary>
		INormalizationInfo NormalizationInformation { get; set; }
	}
}
