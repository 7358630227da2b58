using Pane = ZedGraph.GraphPane;
using System.Drawing;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Draws selection grab handles for an annotation and hit-tests them in plot coordinates.
    /// </summary>
    public interface ISelectionDecorator
    {
        // ********************************************************************************
        // AnnotationID
        // ********************************************************************************
        /// <summary>
        /// ID of associated Annotation
        /// </summary>
        int AnnotationID
        {
            // Links this decorator to one annotation in the list passed to Draw and IsHit.
            get;
            set;
        }
        // ********************************************************************************
        // Draw
        // ********************************************************************************
        /// <summary>
        /// Draw function,
        /// </summary>
        /// <param name="g"> plot graphics object</param>
        /// <param name="annotations">is the plot annotation list</param>
        void Draw(Graphics g, Pane pane, IAnnotationList annotations);

        // ********************************************************************************
        // IsHit
        // ********************************************************************************
        /// <summary>
        /// Determines grab handle hit
        /// </summary>
        /// <param name="xcc">real-world coordinate</param>
        /// <param name="ycc">real-world coordinate</param>
        /// <param name="annotations">The list of display.IAnnotations to be used in the Draw method.</param>
        /// <returns> IGrabHandle object, null for no hit</returns>
        IGrabHandle IsHit(int xcc, int ycc, IAnnotationList annotations);
    }
}
