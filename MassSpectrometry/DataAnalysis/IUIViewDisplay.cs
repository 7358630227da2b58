namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Data organizer view: organization mode, anchored plot modes and node expansion.
    /// </summary>
    public interface IUIViewDisplay
    {
        // ********************************************************************************
        // OrganizationMode
        // ********************************************************************************
        /// <summary>
        /// Sets or retrieves the OrganizationMode attribute.
        /// </summary>
        /// <summary>
        /// DataViews supported by the DA Data Organizer. 
        /// </summary>
        DataView OrganizationMode
        {
            // Current organization mode of the view.
            get;
            set;
        }

        // ********************************************************************************
        // AnchoredChromatogramMode
        // ********************************************************************************
        /// <summary>
        /// Sets/Retrieves anchored chromatogram mode
        /// </summary>
        /// <summary>
        /// Anchored Chromatograms mode causes selected chromatogram to be displayed in a previous
        /// instance of a plot.
        /// </summary>
        bool AnchoredChromatogramMode
        {
            // True shows the selected chromatogram in an existing plot instead of a new one.
            get;
            set;
        }

        // ********************************************************************************
        // AnchoredSpectrumMode
        // ********************************************************************************
        /// <summary>
        /// Sets/Retrieves anchored Spectrum mode
        /// </summary>
        /// <summary>
        /// Anchored Spectrum mode causes selected Spectrum to be displayed in a previous
        /// instance of a plot.
        /// </summary>
        bool AnchoredSpectrumMode
        {
            // True shows the selected spectrum in an existing plot instead of a new one.
            get;
            set;

        }

        // ********************************************************************************
        // ExpandAllSubnodes
        // ********************************************************************************
        /// <summary>
        /// Means to expand a selected node to its full non-collapsed depth.
        /// </summary>
        void ExpandAllSubnodes(IDataItem item);
        #region Events
        /// <summary>
        /// Event raised when a tree node is expanded or collapsed in order to change between
        /// defined view organizations.  It provides the selected organization modes.
        /// </summary>
        event UIViewOrganizationChangedEventHandler OrganizationChangedEvent;
        #endregion Events
    }
}
