namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Define action type of bio annotation menu.
    /// </summary>
    public enum BioAnnotationAction
    {
        /// <summary>
        /// Display bio label.
        /// </summary>
        Display = 0,

        /// <summary>
        /// Clear and remove previously displayed bio label.
        /// </summary>
        Clear
    }
}
