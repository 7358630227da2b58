namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Indications for user if there is any warning/error message or even change made.
    /// </summary>
    public interface IIndicatorIcon
    {
        /// <summary>
        /// Raise this event for the image from the calling form know that there is a change.
        /// </summary>
        event System.EventHandler IndicatorIconChangeEvent;

        /// <summary>
        /// Error message.
        /// </summary>
        string ErrorMessage
        {
            // Read-only here; whatever sets the message is expected to raise
            // IndicatorIconChangeEvent so the calling form refreshes its icon.
            get;
        }

        /// <summary>
        /// Warning message.
        /// </summary>
        string WarningMessage
        {
            get;
        }

        /// <summary>
        /// Change message.
        /// </summary>
        string ChangeMessage
        {
            get;
        }       

    }//end of interface IIndicatorIcon

}//end of namespace
