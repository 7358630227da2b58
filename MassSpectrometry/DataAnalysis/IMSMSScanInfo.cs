namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Contains the collision energy, retention time, and ScanId of a scan.
    /// </summary>
    public interface IMsMsScanInfo
    {
        /// <summary>
        /// The Scan Id of this scan.
        /// </summary>
        long ScanId
        {
            // long here, while IMS2Scan uses int.
            get;
        }//end of property ScanId

        /// <summary>
        /// The collision energy of this scan.
        /// </summary>
        double CollisionEnergy
        {
            get;
        }

        /// <summary>
        /// The retention time, in seconds, of this scan.
        /// </summary>
        double RetentionTime
        {
            // In seconds.
            get;
        }//end of property RetentionTime

	}

}//end of namespace
