using System.Drawing;

namespace Agilent.MassSpectrometry.DataAnalysis
{

    /// <summary>
    /// This interface may get removed in the near future.
    /// </summary>
    public interface IPlotItemAnnotation
    {
        /// <summary>
        /// Adds symbols of the given color to the preferences under the list key, for the items
        /// chosen.
        /// </summary>
        void SetPlotAnnotations(IPlotPreferences preferences, string annotationListKey, ItemsToAnnotate whichItems, Color annotationColor);
    }
}
