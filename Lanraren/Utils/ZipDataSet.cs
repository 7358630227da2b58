using System.Data;
using System.IO.Compression;
using System.Linq;

namespace Lanraren.Utils
{
    public static class ZipDataSet
    {
        /// <summary>
        /// Reads a DataSet, schema included, from the XML held in the first entry of a zip file.
        /// </summary>
        public static DataSet ReadFromZip(string fileName)
        {
            using (var archive = ZipFile.OpenRead(fileName))
            using (var stream = archive.Entries.First().Open())
            {
                var dataSet = new DataSet();
                dataSet.ReadXml(stream, XmlReadMode.ReadSchema);
                return dataSet;
            }
        }
    }
}
