using System;
using System.Collections.Generic;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Extract method spectrum settings for method type
    /// </summary>
    public interface IPSetExtractSpectrum : IParameterSet
    {
        /// <summary>
        /// When set, the selected scans are averaged into a single spectrum.
        /// </summary>
        bool AverageSpectrum { get; set; }

        /// <summary>
        /// Lists scans explicitly by ID, in place of ScanRange.
        /// </summary>
        System.Collections.Generic.List<int> ScanIds { get; set; }

        /// <summary>
        /// When set, scans are grouped by cycle for extraction.
        /// </summary>
        bool ExtractByCycle { get; set; }

        SpecType SpectrumType { get; set; }

        /// <summary>
        /// Several ranges of scans may be given.
        /// </summary>
        RangeCollection ScanRange { get; set; }

        /// <summary>
        /// The mass range kept in the extracted spectrum.
        /// </summary>
        IRange MassRange { get; set; }

        MSLevel MSLevelFilter { get; set; }

        MSScanType MSScanTypeFilter { get; set; }

        RangeCollection MzOfInterestFilter { get; set; }

        IonPolarity IonPolarityFilter { get; set; }

        /// <summary>
        /// Range filters on scan conditions, as in the chromatogram settings.
        /// </summary>
        IRange FragmentorVoltage { get; set; }

        IRange CollisionEnergy { get; set; }

        IRange CompensationField { get; set; }
        IRange DispersionField { get; set; }
        IonizationMode IonizationMode { get; set; }

        DesiredMSStorageType DesiredMSStorage { get; set; }
        ///Should we carry reduced Mass or not
        bool MassUnits { get; set; }


        #region ICloneable<IPSetExtractSpectrum> Members


        /// <summary>
        /// Creates a new <see cref="IPSetExtractSpectrum"/> object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new <see cref="IPSetExtractSpectrum"/> object that is a copy of this instance.</returns>
        IPSetExtractSpectrum Clone();
        /// <summary>
        /// Compares the spectrum settings by value.
        /// </summary>
        bool Equals(IPSetExtractSpectrum other);
        #endregion


        /// <summary>
        /// ScanMethodNumber, UVDeviceName and OrdinalNumber pick out the source, for example a
        /// given UV device among several of the same type.
        /// </summary>
        long ScanMethodNumber { get; set; }
        string UVDeviceName { get; set; }
        long OrdinalNumber { get; set; }



    }

    /// <summary>
    /// A spectrum set that adds a choice of the y-value type.
    /// </summary>
    public interface IPSetExtractSpectrumIcp : IPSetExtractSpectrum
    {
        /// <summary>
        /// Chooses which type of value the spectrum intensities hold.
        /// </summary>
        DataValueType YDataValueType { get; set; }
        #region ICloneable<IPSetExtractSpectrumIcp> Members


        /// <summary>
        /// Creates a new <see cref="IPSetExtractSpectrumIcp"/> object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new <see cref="IPSetExtractSpectrumIcp"/> object that is a copy of this instance.</returns>
        IPSetExtractSpectrumIcp Clone();
        /// <summary>
        /// Compares by value, including YDataValueType.
        /// </summary>
        bool Equals(IPSetExtractSpectrumIcp other);
        #endregion
    }

}
