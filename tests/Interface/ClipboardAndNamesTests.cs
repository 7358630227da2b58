/*
 * Copies data items to the clipboard XML format and shortens file names so that they stay
 * distinct. The data items are built from Fake proxies that answer only the members named in their
 * tables. The tests then read back the XML structure and check the name array, which is changed in
 * place.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Agilent.MassSpectrometry.DataAnalysis;
using Xunit;

namespace Tests.Interface
{
    public class ClipboardAndNamesTests
    {
        /// <summary>
        /// Only Title, WriteXML, DataObj and InnerDataObject are answered, so the copy must not
        /// call any other member of these items.
        /// </summary>
        private static IDataItem Item(string title, double x)
        {
            // WriteXML formats the number with the invariant culture, so 1.5 is written as "1.5"
            // under any locale.
            IFXData data = Fake<IFXData>.Of(new Dictionary<string, Func<object[], object>>
            {
                { "Title", a => title },
                { "WriteXML", a => { ((XmlWriter)a[0]).WriteElementString("X", x.ToString(System.Globalization.CultureInfo.InvariantCulture)); return null; } },
            });
            return Fake<IDataItem>.Of(new Dictionary<string, Func<object[], object>>
            {
                { "DataObj", a => data },
                { "InnerDataObject", a => null },
            });
        }

        [Fact]
        public void DataItemsAreCopiedAsXml()
        {
            // The expected result has a root named after the flag and one details element per
            // item, in order. Each details element takes its name attribute from Title and wraps
            // what WriteXML wrote in an IFxData element.
            string xml = CoreUtilities.ConvertFXDatatoXMLString(ClipboardDataFlag.MH_QUAL_CHROMATOGRAM_XML,
                new[] { Item("TIC", 1.5), Item("FID1A", 2) });

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            Assert.Equal("MH_QUAL_CHROMATOGRAM_XML", doc.DocumentElement.Name);
            XmlNodeList details = doc.DocumentElement.SelectNodes("details");
            Assert.Equal(2, details.Count);
            Assert.Equal("FID1A", details[1].Attributes["name"].Value);
            Assert.Equal("1.5", details[0].SelectSingleNode("IFxData/X").InnerText);
        }

        [Fact]
        public void FileNamesAreShortenedAsFarAsTheyStayApart()
        {
            // Both S1.d names keep their parent folder because the bare file name would collide.
            // S2.d is unique, so it shrinks to the file name.
            string[] names = { "/data/a/S1.d", "/data/b/S1.d", "/data/S2.d" };
            CoreUtilities.GetAbbreviatedFilesNames(names);
            Assert.Equal(new[] { "...a/S1.d", "...b/S1.d", "S2.d" }, names);
        }
    }
}
