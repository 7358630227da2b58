namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CefFileIO
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// ICef Compound Interface
    /// </summary>
    public interface ICefCompound
    {
        /// <summary>
        /// Gets the base peak abundance
        /// </summary>
        string BasePeakAbundance { get; }

        /// <summary>
        /// Gets the used feature finding algorithm to identify and characterize a compound
        /// </summary>
        string FeatureFindingAlgorithm { get; }

        /// <summary>
        /// Gets the name of a compound
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the neutral mass
        /// </summary>
        double NeutralMass { get; }

        /// <summary>
        /// Gets the retention time of a compound
        /// </summary>
        double RetentionTimeInMinutes { get; }

        /// <summary>
        /// Gets the cas number of a compound.
        /// </summary>
        string CasNumber { get; }

        /// <summary>
        /// Gets the molecular formula of a compound.
        /// </summary>
        string Formula { get; }

        /// <summary>
        /// Gets a cef spectrum object
        /// </summary>
        /// <returns>
        /// Cef spectrum object
        /// </returns>
        ICefSpectrum GetSpectrum();

        /// <summary>
        /// Gets a cef fragment ion confirmation object
        /// </summary>
        /// <returns>
        /// Cef fragment ion confirmation object
        /// </returns>
        ICefFragmentIonConfirmation GetFragmentIonConfirmation();
    }

    /// <summary>
    /// Interface for CefFile
    /// </summary>
    public interface ICefFile : IDisposable
    {
        /// <summary>
        /// Gets a value indicating whether the file is a GC QTOF file.
        /// </summary>
        /// <returns>
        /// Boolean
        /// </returns>
        bool GCQTOF();

        /// <summary>
        /// Gets the next compound in cefFile
        /// </summary>
        /// <returns>
        /// Cef compound object
        /// </returns>
        ICefCompound GetNextCompound();
    }

    /// <summary>
    /// Interface for Fragment ion confirmation section
    /// </summary>
    public interface ICefFragmentIonConfirmation
    {
        /// <summary>
        /// Gets or sets Ion polarity
        /// </summary>
        IonPolarity IonPolarity { get; set; }

        /// <summary>
        /// Gets or sets Fragment Ion Peaks
        /// </summary>
        List<ICefFragmentIonPeak> FragmentIonPeaks { get; set; }

    }

    /// <summary>
    /// Interface for Fragment ion peak section
    /// </summary>
    public interface ICefFragmentIonPeak : ICefPeak, IComparable
    {
        /// <summary>
        /// Gets CollisionEnergy
        /// </summary>
        double? CollisionEnergy { get; }

        /// <summary>
        /// Gets FragmentorVoltage
        /// </summary>
        double? FragmentorVoltage { get; }

        /// <summary>
        /// Gets CoelutionScore
        /// </summary>
        double? CoelutionScore { get; }

        /// <summary>
        /// Gets LibraryAbundance
        /// </summary>
        double? LibraryAbundance { get; }

    }

    /// <summary>
    /// Interface for Peak section
    /// </summary>
    public interface ICefPeak : IComparable
    {
        /// <summary>
        /// Gets MZ
        /// </summary>
        double MZ { get; }

        /// <summary>
        /// Gets Intensity
        /// </summary>
        double Intensity { get; }

    }

    /// <summary>
    /// Interface for CefSpectrum
    /// </summary>
    public interface ICefSpectrum
    {
        /// <summary>
        /// Gets or sets Type
        /// </summary>
        string Type { get; set; }

        /// <summary>
        /// Gets or sets Ion Polarity
        /// </summary>
        IonPolarity IonPolarity { get; set; }

        /// <summary>
        /// Gets MzOfInterest
        /// </summary>
        double MzOfInterest { get; }

        /// <summary>
        /// Gets or sets Peaks
        /// </summary>
        List<ICefPeak> Peaks { get; set; }

        /// <summary>
        /// Gets or sets ScanType
        /// </summary>
        string ScanType { get; set; }

        /// <summary>
        /// Gets Collision energy
        /// </summary>
        double? CollisionEnergy { get; }

        /// <summary>
        /// Gets Fragmentor voltage
        /// </summary>
        double? FragmentorVoltage { get; }

    }
}
