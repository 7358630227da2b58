// Stand-in for the vendor's QRAI band information reader (QRAI_BandInfo.Read) that the
// library's QuantChromatogram.InitTitle calls with a sample's data folder to tell whether it holds QRAI data.
// Own code written from that caller: a folder holds band information when AcqData/QRAI_BandInfo.xml is
// there; the file's XML is loaded and kept, otherwise Read returns null.
using System.IO;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class QRAI_BandInfo
    {
        public XmlDocument Document { get; private set; }

        public static QRAI_BandInfo Read(string dataDirectory)
        {
            if (string.IsNullOrEmpty(dataDirectory))
                return null;
            string path = Path.Combine(Path.Combine(dataDirectory, "AcqData"), "QRAI_BandInfo.xml");
            if (!File.Exists(path))
                return null;
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            return new QRAI_BandInfo { Document = doc };
        }
    }
}
