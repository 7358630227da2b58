/*
 * Writes a MolecularStructure as fixed-column mol text. The output is a three-line header, a
 * counts line tagged V2000, one line per atom and per bond, alias, CHG, RAD and ISO property
 * lines, and finally "M  END". The file and Stream entry points wrap their target in an ASCII
 * StreamWriter and pass it to the TextWriter overload, which writes the sections in that fixed
 * order. The header, counts and atom columns sit where MolFileReader reads them. Property atom
 * numbers are built from each atom's Index, so Index must equal the atom's position in Atoms for
 * those numbers to point at the right atom.
 */
using System; 
using System.Text; 
using System.Globalization; 
using System.IO;

namespace Agilent.MassSpectrometry.DataAnalysis.MetaboliteID
{
    /// <summary> 
    /// Interface for writing Mol files.  
    /// </summary> 
    public static class MolFileWriter
    {
        /// <summary> 
        /// Writes mol data to a specified file
        /// </summary> 
        public static void WriteToFile(string path, MolecularStructure structure)
		{
            // FileMode.Create replaces any existing file, and FileShare.Read lets other readers
            // open it during the write.
            using (Stream stream = new FileStream(path, FileMode.Create, FileAccess.ReadWrite, FileShare.Read))
            {
                WriteToStream(stream, structure);
            }
		}

        /// <summary>
        /// Writes mol data to a stream
        /// </summary>
        public static void WriteToStream(Stream stream, MolecularStructure structure)
        {
            // Write the File 
            using (StreamWriter sr = new StreamWriter(stream, Encoding.ASCII))
            {
                // Disposing the StreamWriter flushes it and also closes the caller's stream.
                // Encoding.ASCII turns any non-ASCII character in names, comments or aliases into
                // '?'.
                WriteToStream(sr, structure);
            }
        }

        /// <summary>
        /// Writes mol data to a stream
        /// </summary>
        public static void WriteToStream(TextWriter writer, MolecularStructure structure)
        {
            // The reader takes the sections in this same order and sizes the atom and bond blocks
            // from the counts line, so the counts line must stay directly after the three header
            // lines.
            WriteHeader(writer, structure);
            WriteCountLine(writer, structure);
            WriteAtomBlock(writer, structure);
            WriteBondsBlock(writer, structure);
            WritePropertiesBlock(writer, structure);
            WriteTerminator(writer);
        }

        #region Write Methods
        /// <summary>
        /// Name and comment are cut to 80 characters. A name containing "glycan" makes
        /// MolFileReader treat the file as a glycan file when it is read back.
        /// </summary>
        private static void WriteHeader(TextWriter writer, MolecularStructure structure)
        {
            if (string.IsNullOrEmpty(structure.Name))
            {
                writer.WriteLine();
            }
            else if (structure.Name.Length > 80)
            {
                writer.WriteLine(structure.Name.Substring(0, 80));
            }
            else
            {
                writer.WriteLine(structure.Name);
            }

            // On line two, the fixed initials and program name fill columns 0-9 and the timestamp
            // fills 10-19. Widths 2, 2, 10, 12 and 6 then put the dimension code, scaling factors,
            // energy and registry number at the columns ReadHeader parses. A value wider than its
            // field is not cut, so it pushes every later field to the right.
            writer.Write("UN");
            writer.Write("MASSHNTR");
            // Use the current time instead of reading from the structure
            writer.Write(DateTime.Now.ToString("MMddyyHHmm", CultureInfo.InvariantCulture));
            writer.Write(string.Format(CultureInfo.InvariantCulture, "{0,2}", structure.DimCode));
            writer.Write(string.Format(CultureInfo.InvariantCulture, "{0,2}", structure.ScalingFactor1));
            writer.Write(string.Format(CultureInfo.InvariantCulture, "{0,10:F5}", structure.ScalingFactor2));
            writer.Write(string.Format(CultureInfo.InvariantCulture, "{0,12:F5}", structure.Energy));
            writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0,6}", structure.RegistryNumber));
            if (string.IsNullOrEmpty(structure.Comment))
            {
                writer.WriteLine();
            }
            else if (structure.Comment.Length > 80)
            {
                writer.WriteLine(structure.Comment.Substring(0, 80));
            }
            else
            {
                writer.WriteLine(structure.Comment);
            }
        }

        /// <summary>
        /// Atom and bond counts fill columns 0-5, as ReadCountLine expects, and the rest are fixed
        /// placeholder fields ending in "999 V2000". For 12 atoms and 11 bonds, the line starts "
        /// 12 11". A count above 999 widens its field and shifts the rest of the line.
        /// </summary>
        private static void WriteCountLine(TextWriter writer, MolecularStructure structure)
        {
            writer.Write(string.Format(CultureInfo.InvariantCulture, "{0,3}", structure.Atoms.Count));
            writer.Write(string.Format(CultureInfo.InvariantCulture, "{0,3}", structure.Bonds.Count));
            writer.Write("  0");
            writer.Write("   ");
            writer.Write("  0");
            writer.Write("  0");
            writer.Write("   ");
            writer.Write("   ");
            writer.Write("   ");
            writer.Write("   ");
            writer.Write("999");
            writer.Write(" V2000");
            writer.WriteLine();
        }

        /// <summary>
        /// Coordinates go out to four decimals in three 10-wide fields at columns 0-29. The symbol
        /// follows at 31-33, mass difference at 34-35 and charge code at 36-38, then parity,
        /// hydrogen count, stereo care box and valence in 3-wide fields up to column 50. Columns
        /// 51-59 are blank and 60-68 are zeros, so HODesignator, AtomMappingNumber, InversionFlag
        /// and ExactChangeFlag are not written.
        /// </summary>
        private static void WriteAtomBlock(TextWriter writer, MolecularStructure structure)
        {
            foreach (Atom atom in structure.Atoms)
            {
                writer.Write(string.Format(CultureInfo.InvariantCulture, "{0,10:F4}", atom.Coords.X));
                writer.Write(string.Format(CultureInfo.InvariantCulture, "{0,10:F4}", atom.Coords.Y));
                writer.Write(string.Format(CultureInfo.InvariantCulture, "{0,10:F4}", atom.Coords.Z));
                writer.Write(string.Format(CultureInfo.InvariantCulture, " {0,3}", atom.Symbol.PadRight(3))); // This just means symbols must be 3 characters or less.  We are writing " " at the beginning of the symbol.
                writer.Write(string.Format(CultureInfo.InvariantCulture, "{0,2}", atom.MassDifference));
                writer.Write(string.Format(CultureInfo.InvariantCulture, "{0,3}", GetEncodedCharge(atom.Charge)));
                writer.Write(string.Format(CultureInfo.InvariantCulture, "{0,3}", (int)atom.StereoParity));
                writer.Write(string.Format(CultureInfo.InvariantCulture, "{0,3}", atom.HydrogenCount));
                writer.Write(string.Format(CultureInfo.InvariantCulture, "{0,3}", (int)atom.StereoCareBox));
                writer.Write(string.Format(CultureInfo.InvariantCulture, "{0,3}", atom.Valence));
                writer.Write("   ");
                writer.Write("   ");
                writer.Write("   ");
                writer.Write("  0");
                writer.Write("  0");
                writer.Write("  0");
                writer.WriteLine();
            }
        }

        /// <summary>
        /// Reverses the reader's 4 - code rule for charges from -3 to +3; for example, -2 becomes
        /// 6, which reads back as 4 - 6 = -2. Any charge outside that range is encoded as 0 here,
        /// though WriteCharges still writes the real value.
        /// </summary>
        private static int GetEncodedCharge(int charge)
        {
            int encodedCharge = 0;
            switch (charge)
            {
                case 3:
                    {
                        encodedCharge = 1;
                        break;
                    }
                case 2:
                    {
                        encodedCharge = 2;
                        break;
                    }
                case 1:
                    {
                        encodedCharge = 3;
                        break;
                    }
                case 0:
                    {
                        encodedCharge = 0;
                        break;
                    }
                case -1:
                    {
                        encodedCharge = 5;
                        break;
                    }
                case -2:
                    {
                        encodedCharge = 6;
                        break;
                    }
                case -3:
                    {
                        encodedCharge = 7;
                        break;
                    }
                default:
                    {
                        encodedCharge = 0;
                        break;
                    }
            }
            return encodedCharge;
        }

        /// <summary>
        /// Stored 0-based atom indices are written 1-based, so a bond from atom 0 to atom 1 starts
        /// "  1  2". A blank 3-wide field sits between the stereo and topology columns.
        /// </summary>
        private static void WriteBondsBlock(TextWriter writer, MolecularStructure structure)
        {
            foreach (Bond bond in structure.Bonds)
            {
                writer.Write(string.Format(CultureInfo.InvariantCulture, "{0,3}", (bond.IndexAtom1 + 1)));
                writer.Write(string.Format(CultureInfo.InvariantCulture, "{0,3}", (bond.IndexAtom2 + 1)));
                writer.Write(string.Format(CultureInfo.InvariantCulture, "{0,3}", (int)bond.Type));
                writer.Write(string.Format(CultureInfo.InvariantCulture, "{0,3}", (int)bond.Stereo));
                writer.Write("   ");
                writer.Write(string.Format(CultureInfo.InvariantCulture, "{0,3}", (int)bond.Topology));
                writer.Write(string.Format(CultureInfo.InvariantCulture, "{0,3}", (int)bond.ReactingCenterStatus));
                writer.WriteLine();
            }
        }

        /// <summary>
        /// Aliases come first, then charges, radicals and isotopes. On reading back, the first CHG,
        /// RAD or ISO line resets all charges and radicals, so an atom's charge survives through
        /// its CHG entry rather than its atom-block code.
        /// </summary>
        private static void WritePropertiesBlock(TextWriter writer, MolecularStructure structure)
        {
            WriteAtomAlias(writer, structure);
            WriteCharges(writer, structure);
            WriteRadicals(writer, structure);
            WriteIsotopes(writer, structure);
        }

        /// <summary>
        /// Selects atoms with a nonzero MassDifference and writes their IsotopeMass. Up to eight
        /// index/value pairs go on each line, each pair as two 4-wide fields from column 9, so the
        /// reader finds them at 10+8i and 14+8i. With 11 such atoms, this writes "M  ISO  8" with
        /// eight pairs, then "M  ISO  3" with the last three.
        /// </summary>
        private static void WriteIsotopes(TextWriter writer, MolecularStructure structure)
        {
            // copy the atom list, so we can remove the structures
            AtomCollection atoms = new AtomCollection();
            foreach (Atom atom in structure.Atoms)
            {
                if (atom.MassDifference != 0)
                {
                    atoms.Add(atom);
                }
            }
            while (atoms.Count > 0)
            {
                if (atoms.Count > 8)
                {
                    writer.Write("M  ISO  8");
                }
                else
                {
                    writer.Write("M  ISO" + string.Format(CultureInfo.InvariantCulture, "{0,3}", atoms.Count));
                }
                int linecount = 0;
                foreach (Atom atom in atoms)
                {
                    writer.Write(string.Format(CultureInfo.InvariantCulture, "{0,4}", (atom.Index + 1)));
                    writer.Write(string.Format(CultureInfo.InvariantCulture, "{0,4}", atom.IsotopeMass));
                    linecount++;
                    if (linecount == 8)  // only 8 column entries per line
                    {
                        break;
                    }
                }
                writer.WriteLine();
                // remove the first 8 of the ones we just processed 
                if (atoms.Count > 8)
                {
                    atoms.RemoveRange(0, 8);
                }
                else
                {
                    atoms.Clear();
                }
            }
        }

        /// <summary>
        /// Uses the same eight-per-line chunking as WriteIsotopes, for atoms whose Radical is set,
        /// writing each radical as its integer value.
        /// </summary>
        private static void WriteRadicals(TextWriter writer, MolecularStructure structure)
        {
            // copy the atom list, so we can remove the structures
            AtomCollection atoms = new AtomCollection();
            foreach (Atom atom in structure.Atoms)
            {
                if (atom.Radical != Radical.NoRadical)
                {
                    atoms.Add(atom);
                }
            }
            while (atoms.Count > 0)
            {
                if (atoms.Count > 8)
                {
                    writer.Write("M  RAD  8");
                }
                else
                {
                    writer.Write("M  RAD" + string.Format(CultureInfo.InvariantCulture, "{0,3}", atoms.Count));
                }
                int linecount = 0;
                foreach (Atom atom in atoms)
                {
                    writer.Write(string.Format(CultureInfo.InvariantCulture, "{0,4}", (atom.Index + 1)));
                    writer.Write(string.Format(CultureInfo.InvariantCulture, "{0,4}", (int)atom.Radical));
                    linecount++;
                    if (linecount == 8)  // only 8 column entries per line
                    {
                        break;
                    }
                }
                writer.WriteLine();
                // remove the first 8 of the ones we just processed 
                if (atoms.Count > 8)
                {
                    atoms.RemoveRange(0, 8);
                }
                else
                {
                    atoms.Clear();
                }
            }
        }

        /// <summary>
        /// Uses the same chunking as WriteIsotopes for charged atoms. The value written is the
        /// actual charge, not the atom-block code, so charges beyond ±3 are kept here.
        /// </summary>
        private static void WriteCharges(TextWriter writer, MolecularStructure structure)
        {
            // copy the atom list, so we can remove the structures
            AtomCollection atoms = new AtomCollection();
            foreach (Atom atom in structure.Atoms)
            {
                if (atom.Charge != 0)
                {
                    atoms.Add(atom);
                }
            }
            while (atoms.Count > 0)
            {
                if (atoms.Count > 8)
                {
                    writer.Write("M  CHG  8");
                }
                else
                {
                    writer.Write("M  CHG" + string.Format(CultureInfo.InvariantCulture, "{0,3}", atoms.Count));
                }
                int linecount = 0;
                foreach (Atom atom in atoms)
                {
                    writer.Write(string.Format(CultureInfo.InvariantCulture, "{0,4}", (atom.Index + 1)));
                    writer.Write(string.Format(CultureInfo.InvariantCulture, "{0,4}", atom.Charge));
                    linecount++;
                    if (linecount == 8)  // only 8 column entries per line
                    {
                        break;
                    }
                }
                writer.WriteLine();
                // remove the first 8 of the ones we just processed 
                if (atoms.Count > 8)
                {
                    atoms.RemoveRange(0, 8);
                }
                else
                {
                    atoms.Clear();
                }
            }
        }

        /// <summary>
        /// Each alias takes two lines: "A  " plus the 1-based atom number in columns 3-5, then the
        /// alias text on its own line, which ReadAtomAlias reads back as a pair.
        /// </summary>
        private static void WriteAtomAlias(TextWriter writer, MolecularStructure structure)
        {
            foreach (Atom atom in structure.Atoms)
            {
                if (!string.IsNullOrEmpty(atom.Alias))
                {
                    writer.WriteLine("A  " + string.Format(CultureInfo.InvariantCulture, "{0,3}", atom.Index + 1));
                    writer.WriteLine(atom.Alias);
                }
            }
        }

        /// <summary>
        /// ReadPropertiesBlock stops reading at this line.
        /// </summary>
        private static void WriteTerminator(TextWriter writer)
        {
            writer.WriteLine("M  END");
        }
        #endregion

    }
}
