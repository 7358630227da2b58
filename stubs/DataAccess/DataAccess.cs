// Stand-in for the vendor instrument data access (Agilent.MassSpectrometry.DataAnalysis.DataAccess
// and its base data access for signals), which cannot be had here. It reads the stand-in's own
// plain text files in a sample's .D folder (see ScanFile.cs): the total ion chromatogram is the sum
// of each scan, a spectrum is the mean of the scans in the requested time ranges, and signals such
// as FID1A come from their own files. Only the members that SearchReview/DataAccess.cs and the
// deconvolution stand-in call do work; the other IDataAccess members throw NotSupportedException.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.CoreDataTypes;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class DataAccess : IDataAccess
    {
        private string _dataFolder;
        private ScanFile _scans = new ScanFile();
        private BaseDataAccess _base;

        public bool OpenDataFile(string filename, bool bOptimizeFileHandling)
        {
            if (!Directory.Exists(filename))
                return false;
            _dataFolder = filename;
            _scans = ScanFile.Read(filename);
            _base = new BaseDataAccess(filename);
            return true;
        }

        public IBDADataAccess BaseDataAccess => _base;

        /// <summary>The total ion chromatogram over all scans; other chromatogram types are not kept.</summary>
        public IChromatogram[] ReadChromatogram(IPSetExtractChrom extractParamSet)
        {
            if (extractParamSet.ChromatogramType != ChromType.TotalIon)
                throw new NotSupportedException("The data access stand-in reads only total ion chromatograms.");
            if (_scans.Times.Length == 0)
                return new IChromatogram[0];
            return new IChromatogram[] { new QuantChromatogram(new ChromSpecData(_scans.Times, _scans.TotalIon()), _dataFolder, extractParamSet) };
        }

        /// <summary>
        /// With AverageSpectrum one mean spectrum over the scans in all time ranges of ScanRange,
        /// otherwise one spectrum per scan.
        /// </summary>
        public ISpectrum[] ReadSpectrum(IPSetExtractSpectrum spectrumRequest)
        {
            var scans = new List<int>();
            for (int i = 0; i < spectrumRequest.ScanRange.Count; i++)
                scans.AddRange(_scans.ScansIn(spectrumRequest.ScanRange[i].Start, spectrumRequest.ScanRange[i].End));
            scans = scans.Distinct().OrderBy(i => i).ToList();
            if (scans.Count == 0)
                return new ISpectrum[0];
            if (spectrumRequest.AverageSpectrum)
                return new ISpectrum[] { Spectrum(scans, spectrumRequest) };
            return scans.Select(s => Spectrum(new[] { s }, spectrumRequest)).ToArray();
        }

        /// <summary>One spectrum per scan index (0 is the first scan of the run).</summary>
        public ISpectrum[] ReadSpectrum(SpecType specType, int[] scanIDArray)
        {
            var request = new QuantPSetExtractSpectrum();
            ((IPSetExtractSpectrum)request).SpectrumType = specType;
            return scanIDArray.Select(s => Spectrum(new[] { s }, request)).ToArray();
        }

        private ISpectrum Spectrum(IList<int> scans, IPSetExtractSpectrum request)
        {
            _scans.Average(scans, out var mz, out var abundance);
            return new QuantMassSpectrum(new ChromSpecData(mz, abundance, scans.Count), request, _dataFolder, false);
        }

        #region IDataAccess members the program does not use
        bool IDataAccess.OpenDataFile(string filename) => OpenDataFile(filename, true);
        void IDataAccess.CloseDataFile() => throw new NotSupportedException();
        bool IDataAccess.RefreshDataFile(out bool isNewDataPresent) => throw new NotSupportedException();
        bool IDataAccess.IsAcquisitionStatusComplete() => throw new NotSupportedException();
        void IDataAccess.SetUnitValue(IPSetUnits psetUnits) => throw new NotSupportedException();
        RangeCollection IDataAccess.GetTimeSegmentRanges() => throw new NotSupportedException();
        DoubleParameterLimit IDataAccess.MassRangesOverallLimit => throw new NotSupportedException();
        IBDAFileInformation IDataAccess.FileInformation => throw new NotSupportedException();
        string IDataAccess.DataFileName => _dataFolder;
        IPSetUnits IDataAccess.DataUnit => throw new NotSupportedException();
        IAcqMetaData IDataAccess.AcquisitionMetaData => throw new NotSupportedException();
        IBdaMsScanRecordCollection IDataAccess.GetDataDependentScanInfo() => throw new NotSupportedException();
        bool IDataAccess.IsDataDependentScanInfoPresent() => throw new NotSupportedException();
        void IDataAccess.UpdateDelayInformation(IPSetDeviceDelayInfo psetDeviceDelay) => throw new NotSupportedException();
        bool IDataAccess.GetMsDeviceDelayTime(out double dDelay) => throw new NotSupportedException();
        IBdaMsScanRecordCollection IDataAccess.GetScanRecordsInfo(MSScanType scanType) => throw new NotSupportedException();
        DataTable IDataAccess.ScanRejectionFlagValueTable { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        void IDataAccess.ClearScanRejectionFlagValueTable() => throw new NotSupportedException();
        void IDataAccess.PersistScanRejectionFlagValueTable() => throw new NotSupportedException();
        Dictionary<double, string> IDataAccess.GetElementNameCollection(int timesegmentID) => throw new NotSupportedException();
        IRange IDataAccess.GetTimeSegmentDetails(int timesegmentID, out int numOfScans) => throw new NotSupportedException();
        int[] IDataAccess.GetTimeSegmentsIDArray() => throw new NotSupportedException();
        string IDataAccess.SchemaDefaultDirectory { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        DesiredMSStorageType IDataAccess.DesiredMSStorageTypeToUse { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        bool IDataAccess.IsFileOpen() => _dataFolder != null;
        IChromatogram[] IReadChromatogram.ReadChromatogram(IPSetExtractChrom extractParamSet, IPSetExcludeMass excludeParamSet) => throw new NotSupportedException();
        ISpectrum[] IReadSpectra.ReadSpectrum(IPSetPeakSpectrumExtraction apseParameters, IPSetExtractSpectrum specRequest, IChromatogram sourceChromatogram, ISpectrum[] backgroundSpectrum, long peakNumber) => throw new NotSupportedException();
        ISpectrum[] IReadSpectra.ReadSpectrum(IPSetExtractSpectrum spectrumRequest, ISpectrum[] backgroundSpecArrayToSubtract) => throw new NotSupportedException();
        ISpectrum IReadSpectra.ReadSpectrum(int rowIndex, bool bMassUnits) => throw new NotSupportedException();
        ISpectrum[] IReadSpectra.ReadSpectrum(SpecType specType, int[] scanIDArray, DesiredMSStorageType desiredStorageMode) => throw new NotSupportedException();
        ISpectrum IReadSpectra.ReadSpectrum(int rowIndex, bool bMassUnits, DesiredMSStorageType desiredStorageMode) => throw new NotSupportedException();
        ISpectrum[] IReadSpectra.ReadSpectrum(IPSetExtractSpectrum specRequest, IPSetPeakSpectrumExtraction apseParameters, IPSetPeakID peakIDParam) => throw new NotSupportedException();
        ISpectrum[] IReadSpectra.ReadSpectrum(IPSetExtractSpectrum specRequest, IPSetPeakSpectrumExtraction apseParameters, IPSetPeakID peakIDParam, IPSetRangeCollection startEndTimeRanges) => throw new NotSupportedException();
        DataSet ISample.GetSampleData(SampleCategory category) => throw new NotSupportedException();
        string ISample.GetSampleValue(string internalName) => throw new NotSupportedException();
        DataSet ISample.GetSampleData(string internalNamePrefix) => throw new NotSupportedException();
        bool IActuals.IsActualsPresent() => throw new NotSupportedException();
        DataSet IActuals.GetActuals(double timeInMins) => throw new NotSupportedException();
        string[] IActuals.GetActualNames() => throw new NotSupportedException();
        void IActuals.GetActualValue(string actualDisplayName, out double[] xArray, out double[] yArray) => throw new NotSupportedException();
        bool IUserCalibration.IsUserCalibrationPresent() => throw new NotSupportedException();
        void IUserCalibration.SaveUserCalibration(IPSetTofCalibration psetTofCalib) => throw new NotSupportedException();
        void IUserCalibration.SaveUserCalibration(ISpectrum[] specArray, IPSetTofCalibration psetTofCalib) => throw new NotSupportedException();
        void IUserCalibration.ClearUserCalibration() => throw new NotSupportedException();
        #endregion
    }

    /// <summary>The base (signal) data access: reads one signal file per filter.</summary>
    public class BaseDataAccess : IBDADataAccess
    {
        private readonly string _dataFolder;

        public BaseDataAccess(string dataFolder)
        {
            _dataFolder = dataFolder;
        }

        /// <summary>
        /// The signal named by device, ordinal and signal name, e.g. FID + 1 + A = FID1A; an empty
        /// array when the sample has no such signal.
        /// </summary>
        public IBDAChromData[] GetChromatogram(IBDAChromFilter filter)
        {
            if (filter.ChromatogramType != ChromType.Signal)
                throw new NotSupportedException("The base data access stand-in reads only signals.");
            var name = $"{filter.DeviceName}{filter.OrdinalNumber}{filter.SignalName}";
            if (!ScanFile.ReadSignal(_dataFolder, name, out var x, out var y, out var description))
                return new IBDAChromData[0];
            return new IBDAChromData[] { new BDAChromData { XArray = x, YArray = y, SignalDescription = description } };
        }
    }

    public class BDAChromData : IBDAChromData
    {
        public double[] XArray { get; set; }
        public double[] YArray { get; set; }
        public string SignalDescription { get; set; }
    }
}
