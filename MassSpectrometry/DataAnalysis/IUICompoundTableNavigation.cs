namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Compound table navigation; check the Available flags before stepping.
    /// </summary>
    public interface IUICompoundTableNavigation
    {
        // ********************************************************************************
        // FragmentIonChangeHighlight
        // ********************************************************************************
        /// <summary>
        /// Event sent when a new FragmentIon is highlighted
        /// </summary>
        /// <remarks>
        /// Was used to highlight a fragment ion in structure COMMAND.NET display element
        /// </remarks>
        event UIFragmentIonChangeHighlightEventHandler FragmentIonChangeHighlight;

        // ********************************************************************************
        // IsNextCompoundAvailable
        // ********************************************************************************
        /// <summary>
        /// True when there is another Compound in the table that is visible and can be navigated to
        /// </summary>
        bool IsNextCompoundAvailable { get; }

        // ********************************************************************************
        // IsPreviousCompoundAvailable
        // ********************************************************************************
        /// <summary>
        /// True when there is another Compound in the table that is visible and can be navigated to
        /// </summary>
        bool IsPreviousCompoundAvailable { get; }

        // ********************************************************************************
        // NextCompound
        // ********************************************************************************
        /// <summary>
        /// Navigate to the next Compound.  CompoundID is set to -1 when there is no next
        /// </summary>
        void NextCompound();

        // ********************************************************************************
        // PreviousCompound
        // ********************************************************************************
        /// <summary>
        /// Navigate to the previous Compound.  CompoundID is set to -1 when there is no previous
        /// </summary>
        void PreviousCompound();
    }
}
