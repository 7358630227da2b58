using System;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>A range given by its center and full width.</summary>
    [Serializable]
    public class CenterWidthRange : MinMaxRange
    {
        public CenterWidthRange(double center, double width) : base(center - width / 2.0, center + width / 2.0)
        {
        }
    }

    /// <summary>A range around a center that may reach further on one side than on the other.</summary>
    [Serializable]
    public class AsymmetricRange : MinMaxRange
    {
        public double Center { get; set; }
    }

    /// <summary>The MS settings a spectrum was extracted with.</summary>
    public class MSDetails
    {
        public MSScanType MSScanType { get; set; }

        public IonPolarity IonPolarity { get; set; }

        public RangeCollection MZOfInterest { get; set; }

        public double CollisionEnergy { get; set; }
    }

    /// <summary>Where a mass spectrum comes from: data source, time ranges and MS settings.</summary>
    public class MassSpecDescription : ISpecDescription
    {
        public SpecType SpecType { get; set; }
        public SpecSubType SpecSubType { get; set; }
        public RangeCollection AcqTimeRanges { get; set; }
        public RangeCollection BackgroundTimeRanges { get; set; }
        public IRange OverallAcqTimeRange { get; set; }
        public int CompoundNumber { get; set; }
        public int ScanMethodNumber { get; set; }
        public int GroupID { get; set; }
        public CpdMiningAlgorithm CpdMiningAlgorithm { get; set; }
        public IDataSource DataSource { get; set; }
        public double DelayTime { get { return 0.0; } }
        public MSDetails MSDetails { get; set; }
        public bool CheckingSuspended { get; set; }
        public bool HasChanged { get { return false; } }

        public void MakeConsistent()
        {
        }

        public IDescription Clone()
        {
            return (IDescription)MemberwiseClone();
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        public void WriteXml(XmlWriter writer)
        {
        }

        public bool ConvertUnits(IPSetUnits units, IUnitsConverter converter)
        {
            return false;
        }

        public bool UpdatePrecision()
        {
            return false;
        }
    }

    /// <summary>The X and Y units and value types of XY data.</summary>
    public class DataUnits : IDataUnits
    {
        public DataUnit XUnit { get; set; }
        public DataUnit YUnit { get; set; }
        public DataValueType XValueType { get; set; }
        public DataValueType YValueType { get; set; }
        public bool CheckingSuspended { get; set; }
        public bool HasChanged { get { return false; } }

        public void MakeConsistent()
        {
        }

        public IDataUnits Clone()
        {
            return (IDataUnits)MemberwiseClone();
        }

        object ICloneable.Clone()
        {
            return Clone();
        }
    }
}
