using System;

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
    public interface IBDAFileInformation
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
