namespace Agilent.MassSpectrometry
{
    /// <summary>
    /// Charge-state assignment algorithm choice.
    /// </summary>
    public enum CS_Algorithm
    {
        /// <summary>
        /// Use the most recent charge-state assignment algorithm.
        /// </summary>
        CS_Latest = 0,
    }
}
