/*
 * Writes molecular structures as SD records. Each record is the mol block from MolFileWriter, then
 * one header-and-value entry per extended property, then a "$$$$" line. The path overloads create
 * or overwrite the file and pass the stream to the Stream overloads, which wrap it in an ASCII
 * StreamWriter. The TextWriter overloads write into a writer the caller owns and leave it open.
 * The indexed overloads write only the chosen structures, in the order of the indices array, in
 * the layout that SDFFileReader parses back into StructureFieldInfo keys and values.
 */
using System.IO;
using System.Globalization;
using System.Text;

namespace Agilent.MassSpectrometry.DataAnalysis.MetaboliteID
{
    public static class SDFFileWriter
    {
        /// <summary>
        /// Write all structures to the SD File.
        /// </summary>
        /// <param name="path"></param>
        /// <param name="structures"></param>
        public static void WriteToFile(string path, MolecularStructure[] structures)
        {
            // FileMode.Create truncates an existing file, so its earlier contents are lost.
            using (Stream stream = new FileStream(path, FileMode.Create,
                                                  FileAccess.ReadWrite, FileShare.Read))
            {
                WriteToStream(stream, structures);
            }
        }

        /// <summary>
        /// Write all structures to the SD File.
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="structures"></param>
        public static void WriteToStream(Stream stream, MolecularStructure[] structures)
        {
            // Disposing the StreamWriter flushes it and also closes the caller's stream. ASCII
            // encoding turns any non-ASCII character into '?'.
            using (StreamWriter sw = new StreamWriter(stream, Encoding.ASCII))
            {
                foreach (MolecularStructure structure in structures)
                {
                    MolFileWriter.WriteToStream(sw, structure);

                    WriteExtendedProperties(sw, structure);

                    WriteTerminator(sw);
                }
            }
        }

        /// <summary>
        /// Unlike the Stream overload, this neither flushes nor disposes the writer, so the caller
        /// must do both.
        /// </summary>
        public static void WriteToStream(TextWriter writer, MolecularStructure[] structures)
        {
            foreach (MolecularStructure structure in structures)
            {
                MolFileWriter.WriteToStream(writer, structure);

                WriteExtendedProperties(writer, structure);

                WriteTerminator(writer);
            }
        }

        /// <summary>
        /// Write structures provided to the SD File based on indices
        /// </summary>
        /// <param name="path"></param>
        /// <param name="structures"></param>
        /// <param name="indices"></param>
        public static void WriteToFile(string path, MolecularStructure[] structures, int[] indices)
        {
            using (Stream stream = new FileStream(path, FileMode.Create,
                                                  FileAccess.ReadWrite, FileShare.Read))
            {
                WriteToStream(stream, structures, indices);
            }
        }

        /// <summary>
        /// Write structures to the SD File based on indices provided
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="structures"></param>
        /// <param name="indices"></param>
        public static void WriteToStream(Stream stream, MolecularStructure[] structures, int[] indices)
        {
            using (StreamWriter sw = new StreamWriter(stream, Encoding.ASCII))
            {
                // Structures are written in the order of the indices. A repeated index writes the
                // same structure twice. An index outside the array throws
                // IndexOutOfRangeException, leaving the earlier records already written.
                foreach (int index in indices)
                {
                    MolecularStructure structure = structures[index];

                    MolFileWriter.WriteToStream(sw, structure);

                    WriteExtendedProperties(sw, structure);

                    WriteTerminator(sw);
                }
            }
        }

        public static void WriteToStream(TextWriter writer, MolecularStructure[] structures, int[] indices)
        {
            foreach (int index in indices)
            {
                MolecularStructure structure = structures[index];

                MolFileWriter.WriteToStream(writer, structure);

                WriteExtendedProperties(writer, structure);

                WriteTerminator(writer);
            }
        }

        private static void WriteExtendedProperties(TextWriter writer, MolecularStructure structure)
        {
            StructurePropertyDictionary properties = structure.ExtendedProperties;
            foreach (StructureFieldInfo info in properties.Keys)
            {
                writer.Write(">");
                // A number of 0 is left out, so a field without a DT number reads back with Number
                // 0. Example: Number 3, Name "MW", ExternalRegistry "CAS" and InternalRegistry
                // "R1" give the header "> DT3 <MW> (CAS) R1", which ReadFieldInfo splits back into
                // the same four parts.
                if (info.Number != 0)
                {
                    string number = string.Format(CultureInfo.InvariantCulture, " DT{0}", info.Number);
                    writer.Write(number);
                }

                if (!string.IsNullOrEmpty(info.Name))
                {
                    string name = string.Format(CultureInfo.InvariantCulture, " <{0}>", info.Name);
                    writer.Write(name);
                }

                if (!string.IsNullOrEmpty(info.ExternalRegistry))
                {
                    string registry = string.Format(CultureInfo.InvariantCulture, " ({0})", info.ExternalRegistry);
                    writer.Write(registry);
                }

                if (!string.IsNullOrEmpty(info.InternalRegistry))
                {
                    string registry = string.Format(CultureInfo.InvariantCulture, " {0}", info.InternalRegistry);
                    writer.Write(registry);
                }

                writer.WriteLine();
                writer.WriteLine(properties[info]);
                // The blank line ends the value for ReadDataValue, which reads and trims lines
                // until a blank line, a "$$$$" line or the end of the stream.
                writer.WriteLine();
            }
        }

        private static void WriteTerminator(TextWriter writer)
        {
            // The "$$$$" line ends the record, and ReadDataSection stops reading a structure's
            // data entries when it reaches this line.
            writer.WriteLine("$$$$");
        }
    }
}
