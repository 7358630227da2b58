namespace Agilent.MassSpectrometry
{
    #region MSPeakInfo
    /// <summary>
    /// The MS Peaks isotope assignment model.
    /// </summary>
    /// <remarks>
    /// <para>Each isotope assignment model caches its databases; calculations using one
    /// model will not affect using the other model. Note that the caches persist during
    /// program execution, and are not shared across processes. </para>
    /// <para>Although this interface is exposed in .NET, usability is not guaranteed
    /// when using a .NET language. If possible, utilize the classes exposed in the 
    /// managed wrapper of this library, which wrap the native C++ interfaces with a 
    /// user-friendly .NET front.</para>
    /// <seealso cref="IIsotopeGrouper"/>
    /// </remarks>
    public enum IsotopeModel
    {
        /// <summary>
        /// Process spectra as containing peptides. Use standard peptide isotope distribution data.
        /// </summary>
        Peptidic = 0,

        /// <summary>
        /// Ideal for spectra with some peaks over 1000 m/z. Use a mixed model for organic
        /// molecules. Prepopulate a monoisotopic species database.
        /// </summary>
        CommonOrganic = 1,

        /// <summary>
        /// Process spectra as representing neither peptides nor organics. Algorithmically 
        /// derive species.
        /// </summary>
        Unbiased = 2,

        /// <summary>
        /// Process spectra as containing glycans.
        /// </summary>
        Glycan = 3,

        /// <summary>
        /// Process spectra as containing glycoproteins.
        /// </summary>
        Biological = 4,
    }
    #endregion
}
