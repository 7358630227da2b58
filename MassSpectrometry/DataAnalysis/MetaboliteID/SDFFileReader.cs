using System;
using System.Collections.Generic;
using System.IO;

namespace Agilent.MassSpectrometry.DataAnalysis.MetaboliteID
{
    /// <summary>
    /// Functions for reading MolecularStructure objects from SDF files.
    /// </summary>
    public static class SDFFileReader
    {
        /// <summary>
        /// SDF file extension.
        /// </summary>
        public const string SDFExtension = ".sdf";

        /// <summary>
        /// Read all structures from file.
        /// </summary>
        /// <param name="path">Path of file to be read.</param>
        /// <returns>Structures read from file.</returns>
        public static MolecularStructure[] ReadFromFile(string path)
        {
            MolecularStructure[] structures;

            using (StreamReader sr = new StreamReader(path))
            {
                structures = ReadFromStream(sr);
            }

            return structures;
        }
        /// <summary>
        /// Read all structures from stream.
        /// </summary>
        /// <param name="sr">StreamReader to be read.</param>
        /// <returns>Structures read from stream.</returns>
        public static MolecularStructure[] ReadFromStream(TextReader sr)
        {
            List<MolecularStructure> list = new List<MolecularStructure>();
            MolecularStructure structure;
            // Loops until the stream is exhausted or a structure cannot be read; a null from the
            // mol reader ends the loop rather than skipping a record, so anything after a bad
            // record is dropped.
            while (sr.Peek() >= 0)
            {
                structure = MolFileReader.ReadFromStream(sr);

                if (structure == null) break;

                list.Add(structure);

                // Runs after the structure is added, so the data fields attach to the stored
                // instance and the reader is left past its "$$$$" line, ready for the next record.
                ReadDataSection(sr, structure);
            }

            MolecularStructure[] structures = new MolecularStructure[list.Count];
            list.CopyTo(structures);

            return structures;
        }
        /// <summary>
        /// Consumes lines up to and including the "$$$$" separator, or to end of stream. Lines that
        /// are neither a separator nor a field header are ignored.
        /// </summary>
        private static void ReadDataSection(TextReader sr, MolecularStructure structure)
        {
            string line;
            while ((line = sr.ReadLine()) != null)
            {
                //  Are we done?
                if (line.StartsWith("$$$$", StringComparison.Ordinal)) return;

                //  If the line is a name, read it into the structure.
                if (line.StartsWith(">", StringComparison.Ordinal))
                {
                    StructureFieldInfo info = ReadFieldInfo(line);
                    if (info != null)
                    {
                        bool endOfRecord;
                        string value = ReadDataValue(sr, out endOfRecord);
                        // Keys compare by field name only, so a second field with the same name in
                        // one record is discarded and the first value kept.
                        if (!structure.ExtendedProperties.ContainsKey(info))
                        {
                            structure.ExtendedProperties.Add(info, value);
                        }
                        if (endOfRecord) return;
                    }
                }
            }
        }
        /// <summary>
        /// Parses a header such as "&gt; DT12 &lt;MW&gt; (ext) int" into name "MW", number 12,
        /// external registry "ext" and internal registry "int". Each part is cut from the line once
        /// read, so later searches see only what is left. Returns null unless a name or a DT part
        /// was found.
        /// </summary>
        private static StructureFieldInfo ReadFieldInfo(string line)
        {
            StructureFieldInfo info = new StructureFieldInfo();
            bool found = false;

            //  Remove the leading '>'.
            line = line.Remove(0, 1);

            //  Does the line contain a name?
            if (line.Contains(("<")) && line.Contains((">")))
            {
                found = true;
                // Uses the first '<' and the first '>' after the leading '>' has gone; a '>'
                // before the '<' would make the length negative and throw.
                int pos1 = line.IndexOf("<", StringComparison.Ordinal);
                int pos2 = line.IndexOf(">", StringComparison.Ordinal);
                info.Name = line.Substring(pos1 + 1, pos2 - pos1 - 1);
                line = line.Remove(pos1, pos2 - pos1 + 1);
            }

            //  Check for "DT" - the data number.
            if (line.Contains(("DT")))
            {
                found = true;
                int pos1 = line.IndexOf("DT", StringComparison.Ordinal);
                // The number runs from "DT" to the next space or line end: in " DT12 <", "12" is
                // taken.
                int pos2 = line.IndexOf(" ", pos1, StringComparison.Ordinal);
                if (pos2 < 0) pos2 = line.Length;
                string number = line.Substring(pos1 + 2, pos2 - pos1 - 2);

                int n;
                // A non-numeric number is ignored and Number stays 0, which the writer treats as
                // absent.
                if (int.TryParse(number, out n))
                {
                    info.Number = n;
                }
                // Also removes the trailing space when there is one; Math.Min keeps the count
                // within the line when the number ends the line.
                line = line.Remove(pos1, Math.Min(pos2 - pos1 + 1, line.Length - pos1));
            }

            //  Check for external registry.
            if (line.Contains("(") && line.Contains(")"))
            {
                int pos1 = line.IndexOf("(", StringComparison.Ordinal);
                int pos2 = line.IndexOf(")", StringComparison.Ordinal);
                info.ExternalRegistry = line.Substring(pos1 + 1, pos2 - pos1 - 1);
                line = line.Remove(pos1, pos2 - pos1 + 1);
            }

            //  Trim whitespace.
            line = line.Trim();

            //  Set the internal registry to what is left.
            if (!string.IsNullOrEmpty(line))
            {
                info.InternalRegistry = line;
            }

            return found ? info : null;
        }
        /// <summary>
        /// Joins the value lines with Environment.NewLine, trimming each, until a blank line, a
        /// "$$$$" line or end of stream. A "$$$$" consumed here is reported through the overload
        /// so that ReadDataSection stops at the end of the record.
        /// </summary>
        private static string ReadDataValue(TextReader sr)
        {
            bool endOfRecord;
            return ReadDataValue(sr, out endOfRecord);
        }

        private static string ReadDataValue(TextReader sr, out bool endOfRecord)
        {
            string line;
            string value = string.Empty;
            endOfRecord = false;
            while ((line = sr.ReadLine()) != null)
            {
                line = line.Trim();
                //  Are we done?
                if (line.StartsWith("$$$$", StringComparison.Ordinal))
                {
                    endOfRecord = true;
                    break;
                }
                if (string.IsNullOrEmpty(line)) break;

                if (string.IsNullOrEmpty(value))
                {
                    value = line;
                }
                else
                {
                    value += Environment.NewLine;
                    value += line;
                }
            }

            return value;
        }

        /// <summary>
        /// Read a particular structure from the file.
        /// </summary>
        /// <param name="path"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public static MolecularStructure ReadFromFile(string path, int index)
        {
            MolecularStructure structure;

            using (StreamReader sr = new StreamReader(path))
            {
                structure = ReadFromStream(sr, index);
            }

            return structure;
        }

        /// <summary>
        /// Read a particular structure from the stream.
        /// </summary>
        /// <param name="sr"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public static MolecularStructure ReadFromStream(StreamReader sr, int index)
        {
            // Records before the requested one are read and their data sections skipped but never
            // initialized; only the match gets Initialize. A negative or too-large index returns
            // null.
            int i = 0;
            while (!sr.EndOfStream)
            {
                MolecularStructure structure = MolFileReader.ReadUninitializedFromStream(sr);

                if (structure == null) break;

                ReadDataSection(sr, structure);

                if (i == index)
                {
                    if (structure != null)
                    {
                        // Finish initializing structure
                        structure.Initialize();
                    }
                    return structure;
                }
                i++;
            }

            return null;
        }
    }
}
