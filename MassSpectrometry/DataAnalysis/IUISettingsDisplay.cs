namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Settings display: button state and click events.
    /// </summary>
    public interface IUISettingsDisplay
    {
        // ********************************************************************************
        // DataItem
        // ********************************************************************************
        /// <summary>
        /// Get the IDataItem for which the menu displays data
        /// </summary>
        IDataItem DataItem
        {
            // The data item whose data the display shows.
            get;
        }
        
        // ********************************************************************************
        // RunButtonTooltip
        // ********************************************************************************
        /// <summary>
        /// Get the tool tip for Run button
        /// </summary>
        string RunButtonTooltip
        {
            // Tooltip text for the Run button.
            get;
        }

        // ********************************************************************************
        // HighlightedData
        // ********************************************************************************
        /// <summary>
        /// The list of highlighted Compounds
        /// </summary>
        int[] HighlightedData();
        /// <summary>
        /// Reports whether the given button is enabled.
        /// </summary>
        bool ButtonEnabled(ParamControlButtons button);

        // ********************************************************************************
        // ButtonPressedEvent
        // ********************************************************************************
        /// <summary>
        /// event fires when settings editor buttons are pressed 
        /// </summary>
        event UISettingsButtonPressEventHandler ButtonPressedEvent;

        // ********************************************************************************
        // FlushUserData
        // ********************************************************************************
        /// <summary>
        /// Flush User Data
        /// </summary>
        void FlushUserData();
        /// <summary>
        /// Handler wired to the button click, and raises ButtonPressedEvent.
        /// </summary>
        void OnButton_Click(object sender, UISettingsButtonPressEventArgs e);
    }
}
