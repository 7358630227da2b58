using System;
using System.ComponentModel;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.DataAnalysis;


namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Extract method chromatogram settings for method type
    /// </summary>
    public interface IPSetExtractChrom : IParameterSet
    {

        ///<summary>
        ///To force the y axis value in absolute counts instead of cps
        ///</summary>
        bool YValueInCounts { get; set; }

        /// <summary>
        /// When set, one chromatogram is produced per scan segment rather than one for the whole
        /// file.
        /// </summary>
        bool ExtractOneChromatogramPerScanSegment { get; set; }

        ///<summary>
        ///Specifies the segment number if MS data is stored as 'ScanSegments' else takes the default value as 1
        /// </summary>
        IRange ScanSegmentNumber { get; set; }

        ///<summary>
        ///To force perform a cycle sum instead of an average;
        ///For wide and narrow chromatograms, average is ~ equivalent to sum ~ highest peak intensity;
        ///For n-flush-per-cycle MSn, a sum is required before making a wide chromatogram;
        /// </summary>
        bool DoCycleSum { get; set; }


        /// <summary>
        /// Read-only description of the chromatogram.
        /// </summary>
        string Description { get; }

        ChromType ChromatogramType { get; set; }

        MSLevel MSLevelFilter { get; set; }

        MSScanType MSScanTypeFilter { get; set; }

        IonPolarity IonPolarityFilter { get; set; }

        /// <summary>
        /// Each single m/z in this filter is widened into a range by the width and mode properties
        /// that follow.
        /// </summary>
        RangeCollection MzOfInterestFilter { get; set; }

        /// <summary>
        /// Only one of these widths is used, chosen by SingleMzExpansionMode.
        /// </summary>
        double SingleMzWidth { get; set; }
        double SinglePpmWidth { get; set; }
        double AsymmetricMzWidthLow { get; set; }
        double AsymmetricMzWidthHigh { get; set; }
        SingleMzExpansionMode SingleMzExpansionMode { get; set; }

        RangeCollection IncludeMassRanges { get; set; }

        /// <summary>
        /// Limits extraction to this range of scans.
        /// </summary>
        IRange ScanRange { get; set; }

        bool Integrate { get; set; }


        /// <summary>
        /// Range filters on scan conditions; a scan is used only when its value falls within the
        /// range.
        /// </summary>
        IRange FragmentorVoltage { get; set; }

        IRange CollisionEnergy { get; set; }

        IRange CompensationField { get; set; }
        IRange DispersionField { get; set; }
        IonizationMode IonizationMode { get; set; }
        /// <summary>
        /// When set, one chromatogram is produced instead of several.
        /// </summary>
        bool SingleChromatogram { get; set; }

        IRange ChargeStateLimits { get; set; }

        DesiredMSStorageType DesiredMSStorage { get; set; }

        /// <summary>
        /// Read-only; reports whether the file holds more than one device.
        /// </summary>
        bool MultipleDevicesPresent { get; }

        /// <summary>
        /// A read-only integer here, whereas other sets use the DeviceType enum.
        /// </summary>
        int DeviceType { get; }

        string DeviceName { get; set; }
        /// <summary>
        /// Together with DeviceName, picks out one device among several of the same type.
        /// </summary>
        long OrdinalNumber { get; set; }



        /// <summary>
        ///just a placeholder that users can put anything in and it will be carried into the result .
        /// </summary>
        string SignalName { get; set; }
        /// <summary>
        /// The wavelength range for a signal chromatogram; UseReference and ReferenceWavelength
        /// decide whether a reference is applied.
        /// </summary>
        IRange SignalWavelength { get; set; }

        /// <summary>
        /// The value of this property tells the extractor 
        /// whether to use reference wavelength or not.
        /// </summary>
        bool UseReference { get; set; }

        /// <summary>
        /// The value of this property tells the extractor 
        /// what reference wavelength to choose.
        /// </summary>
        IRange ReferenceWavelength { get; set; }

        /// <summary>
        /// just a place holder for users to put whatever they want and this information will be carried to the result
        /// </summary>
        string SignalDescription { get; set; }



        /// <summary>
        /// Gets the file information associated with this collection
        /// </summary>
        IBDAFileInformation FileInformation { get; set; }


        #region ICloneable<IPSetExtractChrom> Members


        /// <summary>
        /// Returns an independent copy of the chromatogram settings.
        /// </summary>
        IPSetExtractChrom Clone();
        /// <summary>
        /// Compares the chromatogram settings by value.
        /// </summary>
        bool Equals(IPSetExtractChrom other);
        #endregion

    }

    /// <summary>
    /// A chromatogram set that adds a choice of the y-value type.
    /// </summary>
    public interface IPSetExtractChromIcp : IPSetExtractChrom
    {

        /// <summary>
        /// Chooses which type of value the y axis holds.
        /// </summary>
        DataValueType YDataValueType { get; set; }


        #region ICloneable<IPSetExtractChromIcp> Members


        /// <summary>
        /// Creates a new <see cref="IPSetExtractChromIcp"/> object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new <see cref="IPSetExtractChromIcp"/> object that is a copy of this instance.</returns>
        IPSetExtractChromIcp Clone();
        /// <summary>
        /// Compares by value, including YDataValueType.
        /// </summary>
        bool Equals(IPSetExtractChromIcp other);
        #endregion
    }

}
