namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Contains the collision energy, retention time, and ScanId of an MS2 scan.
    /// </summary>
    public interface IMS2Scan
    {
        /// <summary>
        /// The Scan Id of this scan.
        /// </summary>
        int ScanId
        {
            // Scan identifier; held as int here, while IMsMsScanInfo holds long.
            get;
        }//end of property ScanId

        /// <summary>
        /// The collision energy of this scan.
        /// </summary>
        double CollisionEnergy
        {
            // Collision energy the scan was acquired with.
            get;
        }//end of property CollisionEnergy

        /// <summary>
        /// The retention time of this scan.
        /// </summary>
        double RetentionTime
        {
            // Retention time; units are not stated here, while IMsMsScanInfo gives seconds.
            get;
        }//end of property RetentionTime
    }

}//end of namespace
