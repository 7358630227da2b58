namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Nist launcher interface publicly exposes -
    /// IsNistInstalled, SendSpectraToNist
    /// </summary>
    public interface INistLauncher
    {
        #region Public interface methods

        /// <summary>
        /// Checks whether MSD ChemStation software with NIST components is installed
        /// </summary>
        /// <returns>true - MSD ChemStation with NIST installed. false otherwise</returns>
        bool IsNistInstalled();

        /// <summary>
        /// Sends an array of spectra to NIST.
        /// </summary>
        /// <param name="spectra">an array of spctra to send to NIST
        /// works only for MassSpectrum</param>        
        void SendSpectraToNist(ISpectrum[] spectra);

        #endregion

    }//end of class INistLauncher

}//end of namespace
