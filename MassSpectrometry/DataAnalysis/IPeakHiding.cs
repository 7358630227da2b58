using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Essentially a plot that supports peak hiding need to implement this for all peak overlays.
    /// </summary>
    public interface IPeakHiding
    {
        /// <summary>
        /// Clears all hiding, so every peak is visible again.
        /// </summary>
        void ShowAll();
        /// <summary>
        /// Holds peak IDs, not list indices; the two differ when the list is not sorted by ID.
        /// </summary>
        List<int> VisiblePeaks { get; }
        /// <summary>
        /// Hides by peak ID; HideByIdx below hides by index into the chromatogram.
        /// </summary>
        void HideByID(List<int> peakIDs);

        /// <summary>
        /// Use with caution.  Currently used internally by UI only.
        /// Uses the currently loaded chromatogram to hide peaks.
        /// </summary>
        /// <param name="firstIdx"></param>
        /// <param name="lastIdx"></param>
        void HideByIdx(int firstIdx, int lastIdx);
        /// <summary>
        /// Every peak whose ID is not in the list is hidden.
        /// </summary>
        void HideAllExcept(List<int> peakIDs);
        /// <summary>
        /// Visibility is set by the given filter settings.
        /// </summary>
        void FilterPeaks(IPSetPeakFilter filters);
        /// <summary>
        /// Read only; it gives the display threshold the filters leave in force.
        /// </summary>
        double DisplayThreshold { get; }
    }
}
