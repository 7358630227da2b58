/*
 * Exercises three file helpers. IniFile parses, edits and saves INI text. XmlUtil turns element
 * text into typed values or defaults and writes indented elements and comments. XmlHashWriter
 * appends a hash to an XML stream, and its CheckHashCode reads that hash back and verifies it.
 * Each test builds its input in memory or in a temporary file and deletes the files it wrote.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Xunit;

namespace Tests.Quant
{
    public class FileFormatTests
    {
        [Fact]
        public void IniFileIsReadEditedAndSaved()
        {
            string path = Path.GetTempFileName();
            // The input has a key before any section, spaces around one '=', a comment, a blank
            // line and a value that itself contains '='. The asserts show that no section is made
            // for the leading key, that lines split at the first '=' only, and that spaces stay
            // part of both key and value.
            File.WriteAllText(path, string.Join(Environment.NewLine,
                "orphan=1", "[Instrument]", "Name=GC 7890", "Port = 4", "; comment", "", "[Method]", "Path=a=b"));
            var ini = new IniFile(path);
            Assert.Equal(2, ini.NumSections);
            IniFileSection instrument = ini.GetSection("Instrument");
            Assert.Equal("GC 7890", instrument.GetProperty("Name"));
            Assert.Equal(" 4", instrument.GetProperty("Port "));
            Assert.Equal("a=b", ini.GetSection(1).GetProperty("Path"));
            Assert.Null(ini.GetSection("orphan"));

            instrument.SetPropertyValue("Name", "GC 8890");
            instrument.RemoveProperty("Port ");
            var extra = new IniFileSection("Extra");
            extra.AddProperty("Key", "Value");
            ini.AddSection(extra);
            ini.RemoveSection(ini.GetSection("Method"));
            string copy = path + ".ini";
            // SaveAs also points ini.Path at the new file. Each section is written as its header,
            // its key=value lines and a blank line, with removed entries gone and the added
            // section placed after the existing one.
            ini.SaveAs(copy);
            Assert.Equal(copy, ini.Path);
            Assert.Equal(string.Join(Environment.NewLine, "[Instrument]", "Name=GC 8890", "", "[Extra]", "Key=Value", "", ""),
                File.ReadAllText(copy));
            File.Delete(path);
            File.Delete(copy);
        }

        [Fact]
        public void XmlHelpersReadValuesAndDefaults()
        {
            var doc = new XmlDocument();
            doc.LoadXml("<r><a>1.5</a><n>7</n><b>true</b><bad>x</bad><e k='v'/></r>");
            XmlNode r = doc.DocumentElement;
            Assert.Equal("1.5", XmlUtil.GetElementText(r, "a"));
            Assert.Equal(1.5, XmlUtil.GetElementValueAsDouble(r, "a", 0));
            // A value that does not parse returns the supplied default instead of throwing, and so
            // does a missing element for the Int32 reader.
            Assert.Equal(2.5, XmlUtil.GetElementValueAsDouble(r, "bad", 2.5));
            Assert.Equal(7, XmlUtil.GetElementValueAsInt32(r, "n", 0));
            Assert.Equal(3, XmlUtil.GetElementValueAsInt32(r, "missing", 3));
            Assert.True(XmlUtil.GetElementValueAsBoolean(r, "b", false));
            Assert.Equal("v", XmlUtil.GetAttributeText(r.SelectSingleNode("e"), "k"));
            Assert.Null(XmlUtil.GetElementText(r, "missing", false));
            // Without the false argument, a missing element throws ApplicationException instead of
            // returning null.
            var e = Assert.Throws<ApplicationException>(() => XmlUtil.GetElementText(r, "missing"));
            Assert.Equal("XML element not found", e.Message);

            var ms = new MemoryStream();
            // Disposing the writer flushes it into ms, and ToArray still works after the
            // MemoryStream is closed.
            using (var sw = new StreamWriter(ms))
            {
                // The value goes through the format string, so 195.08771 with F2 becomes 195.09.
                // Each write starts with the indent and ends with a newline.
                XmlUtil.WriteElement(sw, "  ", "mz", 195.08771, "F2");
                XmlUtil.WriteComment(sw, "", "end");
            }
            Assert.Equal("  <mz>195.09</mz>" + Environment.NewLine + "<!-- end -->" + Environment.NewLine, Encoding.UTF8.GetString(ms.ToArray()));
        }

        [Fact]
        public void HashWrittenIntoXmlIsCheckedAndTamperingIsSeen()
        {
            var ms = new MemoryStream();
            var writer = new XmlHashWriter(ms, new UTF8Encoding(false), "hash");
            writer.WriteStartElement("batch");
            writer.WriteElementString("sample", "S1");
            writer.WriteEndElement();
            string hash = writer.ComputeAndWriteHash();
            // The returned hash string is 128 characters long, and CheckHashCode finds the same
            // string in the stream under the element name it was written with.
            Assert.Equal(128, hash.Length);

            string read;
            ms.Position = 0;
            Assert.True(XmlHashWriter.CheckHashCode(ms, "hash", out read));
            Assert.Equal(hash, read);

            byte[] bytes = ms.ToArray();
            int i = Encoding.UTF8.GetString(bytes).IndexOf("S1");
            // The character index also works as a byte index because the writer uses UTF-8 without
            // a byte-order mark and all text before it is ASCII. The edit turns S1 into S2, so the
            // stored hash no longer matches.
            bytes[i + 1] = (byte)'2';
            Assert.False(XmlHashWriter.CheckHashCode(new MemoryStream(bytes), "hash"));
            // Looking for the hash under a different element name also fails the check.
            Assert.False(XmlHashWriter.CheckHashCode(new MemoryStream(bytes), "other"));
        }
    }
}
