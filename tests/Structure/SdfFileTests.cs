using System;
using System.IO;
using System.Linq;
using System.Text;
using Agilent.MassSpectrometry.DataAnalysis.MetaboliteID;
using Xunit;

namespace Tests.Structure
{
    public class SdfFileTests
    {
        /// <summary>
        /// The MW header "&gt; DT12 &lt;MW&gt; (ext) int" gives number 12, external registry "ext"
        /// and internal registry "int"; the NAME value of methane spans two lines.
        /// </summary>
        const string Sdf =
            "water\n\n\n  1  0  0  0  0  0  0  0  0  0999 V2000\n" +
            "    0.0000    0.0000    0.0000 O   0  0  0  0  0  0\n" +
            "M  END\n" +
            "> <NAME>\nwater\n\n" +
            "> DT12 <MW> (ext) int\n18.015\n\n" +
            "$$$$\n" +
            "methane\n\n\n  1  0  0  0  0  0  0  0  0  0999 V2000\n" +
            "    0.0000    0.0000    0.0000 C   0  0  0  0  0  0\n" +
            "M  END\n" +
            "> <NAME>\nmethane\nnatural gas\n\n" +
            "$$$$\n";

        static StreamReader Reader(string text)
        {
            return new StreamReader(new MemoryStream(Encoding.ASCII.GetBytes(text)));
        }

        [Fact]
        public void SdFileWithDataFieldsIsReadAndWritten()
        {
            MolecularStructure[] all = SDFFileReader.ReadFromStream(new StringReader(Sdf));
            Assert.Equal(new[] { "water", "methane" }, all.Select(s => s.Name).ToArray());
            StructureFieldInfo mw = all[0].ExtendedProperties.Keys.Single(k => k.Name == "MW");
            Assert.Equal(12, mw.Number);
            Assert.Equal("ext", mw.ExternalRegistry);
            Assert.Equal("int", mw.InternalRegistry);
            Assert.Equal("18.015", all[0].ExtendedProperties[mw]);
            // A new StructureFieldInfo("NAME") finds the entry, so keys match by name, and the
            // lines of a value are joined with Environment.NewLine.
            Assert.Equal("methane" + Environment.NewLine + "natural gas", all[1].ExtendedProperties[new StructureFieldInfo("NAME")]);

            // The index is zero-based: 1 selects the second record.
            Assert.Equal("methane", SDFFileReader.ReadFromStream(Reader(Sdf), 1).Name);
            // A last value followed directly by "$$$$" still ends the record.
            string noBlank = Sdf.Replace("18.015\n\n$$$$", "18.015\n$$$$");
            Assert.Equal(new[] { "water", "methane" }, SDFFileReader.ReadFromStream(new StringReader(noBlank)).Select(s => s.Name).ToArray());

            StringWriter w = new StringWriter();
            // Only the records at the given indices are written, here just water.
            SDFFileWriter.WriteToStream(w, all, new[] { 0 });
            MolecularStructure[] back = SDFFileReader.ReadFromStream(new StringReader(w.ToString()));
            Assert.Equal("water", back.Single().Name);
            StructureFieldInfo mwBack = back[0].ExtendedProperties.Keys.Single(k => k.Name == "MW");
            Assert.Equal(new object[] { 12, "ext", "int", "18.015" },
                new object[] { mwBack.Number, mwBack.ExternalRegistry, mwBack.InternalRegistry, back[0].ExtendedProperties[mwBack] });
        }

        [Fact]
        public void ReadingStopsAtAnUnreadableRecordAndAtAMissingIndex()
        {
            // An atom count of 0 makes the methane record unreadable; reading stops there and
            // keeps the records before it.
            string broken = Sdf.Replace("methane\n\n\n  1", "methane\n\n\n  0");
            Assert.Equal(new[] { "water" }, SDFFileReader.ReadFromStream(new StringReader(broken)).Select(s => s.Name).ToArray());
            // An index past the last record gives null.
            Assert.Null(SDFFileReader.ReadFromStream(Reader(Sdf), 2));
        }
    }
}
