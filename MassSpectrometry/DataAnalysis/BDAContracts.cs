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

    /// <summary>Data-file information: devices, signals and the MS scans present.</summary>
    public interface IBDAFileInformation : ICloneable
    {
        DateTime AcquisitionTime { get; }

        string DataFileName { get; }

        IRMStatus IRMStatus { get; }

        MeasurementType MeasurementType { get; }

        SeparationTechnique SeparationTechnique { get; }

        IBDAMSScanFileInformation MSScanFileInformation { get; }

        void Clear();

        new IBDAFileInformation Clone();

        string GetDeviceName(DeviceType devType);

        DataTable GetDeviceTable(StoredDataType desiredType);

        DataTable GetSignalTable(string deviceNameOrdinalNumber, StoredDataType desiredType);

        IRange GetSpectrumXAxisLimit(string deviceNameOrdinalNumber);

        bool IsMSDataPresent();

        bool IsNonMSDataPresent();

        bool IsStoredDataTypePresent(string deviceNameOrdinalNumber, StoredDataType desiredType);

        bool IsUVSignalPresent(DeviceType devType, string signalName, ref string devName);

        bool IsUVSpectralDataPresent();
    }

    /// <summary>The MS scans of a data file: scan kinds, polarities, levels and ranges.</summary>
    public interface IBDAMSScanFileInformation
    {
        ICoreList<double> CollisionEnergies { get; }

        double[] CollisionEnergy { get; }

        List<float> CompensationFieldValues { get; }

        DeviceType DeviceType { get; }

        List<float> DispersionFieldValues { get; }

        bool FileHasMassSpectralData { get; }

        double[] FragmentorVoltage { get; }

        ICoreList<double> FragmentorVoltages { get; }

        IonizationMode IonModes { get; }

        IonPolarity IonPolarity { get; }

        IRange MassRange { get; }

        IRange[] MRMTransitions { get; }

        MSLevel MSLevel { get; }

        double MzScanRangeMaximum { get; }

        double MzScanRangeMinimum { get; }

        int[] ScanMethodNumbers { get; }

        MSScanType ScanTypes { get; }

        int ScanTypesInformationCount { get; }

        double[] SIMIons { get; }

        MSStorageMode SpectraFormat { get; }

        long TotalScansPresent { get; }

        IBDAMSScanFileInformation Clone();

        bool Contains(MSScanType key);

        IBDAMSScanTypeInformation[] GetMSScanTypeInformation();

        IBDAMSScanTypeInformation GetMSScanTypeInformation(MSScanType scanType);

        bool IsFixedCycleLengthDataPresent();

        bool IsMultipleSpectraPerScanPresent();
    }

    /// <summary>One MS scan kind of a data file with its polarities and masses of interest.</summary>
    public interface IBDAMSScanTypeInformation
    {
        IonPolarity IonPolarities { get; }

        MSScanType MSScanType { get; }

        double[] MzOfInterest { get; }

        IBDAMSScanTypeInformation Clone();

        bool Contains(double mzOfInterest);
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
