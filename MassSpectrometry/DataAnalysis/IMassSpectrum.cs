using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// This interface provides the behavior for a mass spectrometry Spectrum object.
    /// </summary>
    public interface IMassSpectrum : ISpectrum, IConsistency, ICloneable, IConvertibleValueContainer,
        IUnitsConverter
    {
        #region Public Interface

        /// <summary>
        /// Descriptive information for the spectrum.
        /// </summary>
        IMassSpecDescription Description
        {
            // Hides the base description with the mass-spectrum type.
            get;
        }//end of Description

        /// <summary>
        /// Provides a duplicate copy of this class.
        /// </summary>
        /// <returns>A duplicate of this class.</returns>
        new IMassSpectrum Clone();

        /// <summary>
        /// True if in profile mode.
        /// </summary>
        bool IsProfile { get; }//end of property IsProfile

        /// <summary>
        /// Contains all useful information about the MS Actuals.
        /// </summary>
        IMSActualsInfo MSActualsInfo
        {
            get;
            set;
        }//end of property MSActualsInfo

        /// <summary>
        /// Intensity magnitude threshold value. means the minimum point amplitude value to be regarded as "hitted".
        /// </summary>
        double Threshold
        {
            // Smallest amplitude counted as a hit.
            get;
            set;
        }//end of property ThresholdValue		

        /// <summary>
        /// A list of ions that should be isolated in a SIS / MIDAQ / etc... acquisition.
        /// </summary>
        List<double> SelectionIons
        {
            // Ions chosen for isolation during acquisition.
            get;
            set;
        }//end of property SelectionIons

        /// <summary>
        /// Finds a Mass Spectrum that is compatible with this one for simple math operations.
        /// </summary>
        /// <param name="candidates">The array of Mass Spectra to search</param>
        /// <returns>The first Mass Spectrum compatible with this one, or null if none found.</returns>		
        IMassSpectrum CompatibleSpectrum(IMassSpectrum[] candidates);

        /// <summary>
        /// Checks to see if this object is compatible with candidate and throws an exception if not.
        /// </summary>
        /// <param name="candidate">Typically set as:
        /// <code lang="CS">
        /// AssertIsCompatible( this.Data );
        /// </code>
        /// </param>
        void AssertIsCompatible(IMassSpectrum candidate);

        #endregion Public Interface
    }
}
