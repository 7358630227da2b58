using System;
using System.Collections.Generic;
using System.Data;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    // The contracts of the base data access (BDA) layer under IDataAccess: the reader of the
    // instrument data files, its filters and the data it hands back.

    /// <summary>The base data access of an open data file.</summary>
    public interface IBDADataAccess
    {
        /// <summary>The chromatograms (one per matching signal) that the filter selects.</summary>
        IBDAChromData[] GetChromatogram(IBDAChromFilter filter);
    }

    /// <summary>Selects a chromatogram: its kind and the device and signal it comes from.</summary>
    public interface IBDAChromFilter : ICloneable
    {
        ChromType ChromatogramType { get; set; }

        string DeviceName { get; set; }

        int OrdinalNumber { get; set; }

        string SignalName { get; set; }
    }

    /// <summary>The plain chromatogram filter.</summary>
    [Serializable]
    public class BDAChromFilter : IBDAChromFilter
    {
        public ChromType ChromatogramType { get; set; }

        public string DeviceName { get; set; }

        public int OrdinalNumber { get; set; }

        public string SignalName { get; set; }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }

    /// <summary>The points of one chromatogram read from a data file.</summary>
    public interface IBDAChromData
    {
        double[] XArray { get; }

        double[] YArray { get; }

        string SignalDescription { get; }
    }

    /// <summary>Overall information on the MS scan records of a data file.</summary>
    [Serializable]
    public class MSOverallScanRecordInfo
    {
        public MSOverallScanRecordInfo Clone()
        {
            return (MSOverallScanRecordInfo)MemberwiseClone();
        }
    }

    /// <summary>Data-file information (devices, signals, MS scan kinds).</summary>
    public interface IBDAFileInformation : ICloneable
    {
        DateTime AcquisitionTime { get; }

        void Clear();

        IBDAFileInformation Clone();

        string DataFileName { get; }

        string GetDeviceName(DeviceType devType);

        DataTable GetDeviceTable(StoredDataType desiredType);

        DataTable GetSignalTable(string deviceNameOrdinalNumber, StoredDataType desiredType);

        IRange GetSpectrumXAxisLimit(string deviceNameOrdinalNumber);

        IRMStatus IRMStatus { get; }

        bool IsMSDataPresent();

        bool IsNonMSDataPresent();

        bool IsStoredDataTypePresent(string deviceNameOrdinalNumber, StoredDataType desiredType);

        bool IsUVSignalPresent(DeviceType devType, string signalName, ref string devName);

        bool IsUVSpectralDataPresent();

        IBDAMSScanFileInformation MSScanFileInformation { get; }

        MeasurementType MeasurementType { get; }

        SeparationTechnique SeparationTechnique { get; }
    }

    /// <summary>The MS scan kinds, ranges and settings found in a data file.</summary>
    public interface IBDAMSScanFileInformation : ICloneable
    {
        IBDAMSScanFileInformation Clone();

        ICoreList<double> CollisionEnergies { get; }

        double[] CollisionEnergy { get; }

        bool Contains(MSScanType key);

        DeviceType DeviceType { get; }

        bool FileHasMassSpectralData { get; }

        double[] FragmentorVoltage { get; }

        ICoreList<double> FragmentorVoltages { get; }

        IBDAMSScanTypeInformation[] GetMSScanTypeInformation();

        IBDAMSScanTypeInformation GetMSScanTypeInformation(MSScanType scanType);

        IonizationMode IonModes { get; }

        IonPolarity IonPolarity { get; }

        bool IsFixedCycleLengthDataPresent();

        bool IsMultipleSpectraPerScanPresent();

        IRange[] MRMTransitions { get; }

        MSLevel MSLevel { get; }

        IRange MassRange { get; }

        double MzScanRangeMaximum { get; }

        double MzScanRangeMinimum { get; }

        double[] SIMIons { get; }

        int[] ScanMethodNumbers { get; }

        MSScanType ScanTypes { get; }

        int ScanTypesInformationCount { get; }

        MSStorageMode SpectraFormat { get; }

        long TotalScansPresent { get; }

        List<float> DispersionFieldValues { get; }

        List<float> CompensationFieldValues { get; }
    }

    /// <summary>One MS scan kind of a data file: its polarities and m/z of interest.</summary>
    public interface IBDAMSScanTypeInformation : ICloneable
    {
        IonPolarity IonPolarities { get; }

        MSScanType MSScanType { get; }

        double[] MzOfInterest { get; }

        IBDAMSScanTypeInformation Clone();

        bool Contains(double mzOfInterest);
    }

    /// <summary>Instrument run status of a data file.</summary>
    public interface IRMStatus
    {
    }

    public interface IBDASpecFilter
    {
    }

    public interface IBDAPeakSpecFilter
    {
    }

    public interface IBDAPeakSpectrumParameters
    {
    }

    public interface IBDASpecData
    {
    }

    public interface IBdaMsScanRecordCollection
    {
    }

    /// <summary>
    /// XY data kept as arrays: x as doubles, y (and the accumulation times) as floats.
    /// </summary>
    public interface IFXArrayStore
    {
        double[] GetXArray();

        float[] GetYArray();

        float[] GetAccumulationTimeArray();

        IRange MeasuredRange { get; set; }

        void RefreshLimits();

        void SetData(double xstart, double xstep, float[] yarray, IRange measuredRange);

        void SetData(double[] xarray, float[] yarray, float[] accumTimeArray, int pointCount, IRange measuredRange);

        void SetData(double[] xarray, float[] yarray, int pointCount, IRange measuredRange);

        void SetX(int index, double x);

        void SetY(int index, double y);
    }
}
