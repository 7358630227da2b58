using System;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
  /// <summary>
  /// Configuration parameter interface for list options.
  /// </summary>
  public interface IPSetMassListOptions : IParameterSet
  {
    /// <summary>
    /// Maximum number of peaks per spectrum.
    /// </summary>
    long MaxPeaksPerSpectrum { get; set; }
    /// <summary>
    /// TRUE if compound will be identified to given peaks(Either use target database or use MBEX algorithm to predict ion formula).
    /// </summary>
    bool DoDbSearch { get; set; }
    /// <summary>
    /// TRUE if MBEX algorithm will be used to predict molecular formulas.
    /// </summary>
    bool DoMfg { get; set; }
    /// <summary>
    /// TRUE if MBEX algorithm will not be used to peaks with molecular formula.
    /// </summary>
    bool SkipMfgForPeaksWithFormulas { get; set; }

    /// <summary>
    /// chromatogram type, Tic | Bpc | Eic | Sic | Tfwac | TotalUvWavelengthChrom | 
    ///                     UvOverlay | TwoDUvChrom | PrimaryUvWavelengthChrom | SymmetricUvWavelengthChrom 
    /// </summary>
    ChromType ChromatogramType { get; set; }
    /// <summary>
    /// Also extracts total ion chromatogram
    /// </summary>
    bool AlsoExtractTIC { get; set; } //in LC/MS mode only
    /// <summary>
    /// Also extracts base peak chromatogram
    /// </summary>
    bool AlsoExtractBPC { get; set; }
    /// <summary>
    /// Also extracts total wavelength chromatogram(only available for UV/Vis detector)
    /// </summary>
    bool AlsoExtractTWC { get; set; } //in LC/DAD mode only
    /// <summary>
    /// Also extracts Signal
    /// </summary>
    bool AlsoExtractSignal { get; set; } //in LC/DAD mode only

    /// <summary>
    /// Gets or sets the signalDeviceType - AgtNaive, AgtReference, AgtSample, AgtSpectRaw, AgtSpectRawMbe, Unknown, NsObject.
    /// </summary>
    /// <exception cref="ArgumentOutOfRangeException"> value is invalid.</exception>
    DeviceType SignalDeviceType { get; set; }

    /// <summary>
    /// Method to obtain the device information in the data file.
    /// </summary>
    /// <param name="storedDataType">Type of the data file: DADDEVICE, DADSAMPLE, DAD_Spect, DAD_All, FLDDEVICE, FLDSAMPLE, FLD_Spect, FLD_All,
    ///                              ALLDEVICE, ALLSAMPLE, ALL_Spect, ALL_All.</param>
    /// <param name="deviceDisplayNames">The name of the device for display purposes.</param>
    /// <param name="deviceTypes">AgtNaive, AgtReference, AgtSample, AgtSpectRaw, AgtSpectRawMbe, Unknown, NsObject.</param>
    void GetDeviceInformation(StoredDataType storedDataType, out string[] deviceDisplayNames, out DeviceType[] deviceTypes);

    /// <summary>
    /// Gets or sets the signalDeviceDisplayName.
    /// </summary>
    string SignalDeviceDisplayName { get; set; }
    /// <summary>
    /// Gets or sets the signalDeviceName.
    /// </summary>
    string SignalDeviceName { get; }
    /// <summary>
    /// Gets or sets the signalOrdinalNumber.
    /// </summary>
    long SignalOrdinalNumber { get; }

    /// <summary>
    /// Number of analyzed traces (2D approach).
    /// </summary>
    RangeCollection BpcMzRanges { get; set; }

    /// <summary>
    /// Identify the Full MS spectrum (up to 600 mass units) with library
    /// </summary>
    bool DoIdentifyWholeSpectrum { get; set; }
    /// <summary>
    /// run peakwise search (with library) for compounds not identified by full spectrum
    /// Identify compounds not identified by the full spectra with individual peak search
    /// </summary>
    bool DoMfgIfNoLibrarySearchHit { get; set; }
    /// <summary>
    /// Identify all peaks in a spectrum with the library or molecular feature extraction
    /// </summary>
    bool DoIdentifyUsingIndividualPeaks { get; set; }

    /// <summary>
    /// No identification
    /// </summary>
    bool DoNoIdentification { get; set; }

    /// <summary>
    /// This Clone hides the base parameter set Clone so that it can return the typed interface.
    /// </summary>
    new IPSetMassListOptions Clone();
    /// <summary>
    /// The identification flags are separate bools. Nothing in this contract makes them mutually
    /// exclusive, including DoNoIdentification against the others. SignalDeviceName and
    /// SignalOrdinalNumber are read only, so they are not set directly through this interface. The
    /// out arrays of GetDeviceInformation are paired by index: deviceDisplayNames[i] belongs with
    /// deviceTypes[i].
    /// </summary>
    bool Equals(IPSetMassListOptions other);
  };
}
