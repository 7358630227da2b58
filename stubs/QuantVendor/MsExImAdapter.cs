// Stand-in for the vendor's MS exchange-import adapter (MsExImAdapter, IMassSpectrumFactory) that the
// CEF reader (MassSpectrometry/DataAnalysis/Quantitative/CefFileIO/CefFileReaderImp.cs) hands a
// <Spectrum> node with an <XYData> child.
// Own code written from that caller: it reads <XYData> as two whitespace-separated lists, <X> (m/z) and <Y>
// (abundance), and reports the X unit as mass.
using System;
using System.Globalization;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IMassSpectrumFactory
    {
        double[] XArray { get; }
        double[] YArray { get; }
        DataUnit XUnits { get; }
    }

    public class MsExImAdapter
    {
        private sealed class Factory : IMassSpectrumFactory
        {
            public double[] XArray { get; set; }
            public double[] YArray { get; set; }
            public DataUnit XUnits { get; set; }
        }

        public IMassSpectrumFactory MassSpectrumFactory { get; private set; }

        public void ReadFromXml(XmlNode node)
        {
            XmlNode xy = node.Name == "XYData" ? node : node.SelectSingleNode("XYData");
            if (xy == null)
                return;
            MassSpectrumFactory = new Factory
            {
                XArray = ReadValues(xy.SelectSingleNode("X")),
                YArray = ReadValues(xy.SelectSingleNode("Y")),
                XUnits = DataUnit.Mass
            };
        }

        private static double[] ReadValues(XmlNode node)
        {
            if (node == null)
                return null;
            string[] parts = node.InnerText.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            return Array.ConvertAll(parts, p => double.Parse(p, CultureInfo.InvariantCulture));
        }
    }
}
