namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Describes the compound properties which are specific to MRM acquisition result.
    /// </summary>
    public interface IAcqMethodIdentificationHit
    {
        /// <summary>
        /// Gets or sets unique ID for the IAcqMethodIdentificationHit instance.
        /// </summary>
        long ID { get; set; }

        /// <summary>
        /// Gets or sets the flag indicating whether or not
        /// the compound is the best hit.
        /// </summary>
        bool Best { get; set; }

        /// <summary>
        /// Gets or sets the compound name of compound in this AcqMethodIdentificationResults.
        /// </summary>
        string CompoundName { get; set; }

        /// <summary>
        /// Gets or sets the CAS ID of the compound.
        /// </summary>
        string CasId { get; set; }

        /// <summary>
        /// Collision energy when compound is acquired.
        /// </summary>
        double CollisionEnergy { get; set; }

        /// <summary>
        /// Fragmentor voltage when compound is acquired.
        /// </summary>
        double FragmentorVoltage { get; set; }

        /// <summary>
        /// Gets or sets the flag indicating whether or not the compound is highlighted.
        /// </summary>
        bool Highlighted { get; set; }

        /// <summary>
        /// Gets or sets  IonPolarity of the compound's particular compound method.
        /// </summary>
        IonPolarity IonPolarity { get; set; }

        /// <summary>
        /// Gets or sets the mass spectra scan type.
        /// </summary>
        MSScanType MSScanType { get; set; }

        /// <summary>
        /// Gets or sets the mass of the precursor ion.
        /// </summary>
        double PrecursorIon { get; set; }

        /// <summary>
        /// Gets or sets the mass of the product ion.
        /// </summary>
        double ProductIon { get; set; }

        /// <summary>
        /// Gets or sets match score which is used to combine with library structure ID.
        /// </summary>
        double MatchScore { get; set; }
    }
}
