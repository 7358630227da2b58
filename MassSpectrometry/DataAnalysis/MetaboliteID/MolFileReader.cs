/*
 * Parses fixed-column mol text into a MolecularStructure. ReadFromFile and the StreamReader
 * overload both lead to ReadFromStream, which runs ReadUninitializedFromStream and then calls
 * Initialize on any non-null result. The uninitialized reader works through one shared TextReader
 * in strict order: header lines, counts line, atom block, bond block, then property lines up to "M
 * END". Each step therefore starts on the line the previous one left. A header recognised as
 * glycan text on a StreamReader instead rewinds the stream and hands it to GlycanStructure. Any
 * exception thrown while parsing is caught and turns the result into null, and the parser only
 * ever sets IsValid to false, never to true.
 */
using System; 
using System.Globalization; 
using System.IO;

namespace Agilent.MassSpectrometry.DataAnalysis.MetaboliteID
{
    /// <summary> 
    /// Interface for reading Mol files.  
    /// </summary> 
    public static class MolFileReader
    {
        /// <summary> 
        /// The standard mol file extension 
        /// </summary> 
        public const string MOLExtension = ".mol";

        /// <summary>
        /// The KEGG glycan file extension
        /// </summary>
        public const string KeggGlycanExtension = ".kcf";

        /// <summary>
        /// The LINUCS glycan file extension
        /// </summary>
        public const string LinucsGlycanExtension = ".linucs";

        /// <summary>
        /// The condensed GlycoCT glycan file extension
        /// </summary>
        public const string GlycoCTGlycanExtension = ".glycoct_condensed";

        #region Public Read Methods
        /// <summary>
        /// Reads mol data from a specified path.  Returns null on failure.
        /// </summary>
        /// <param name="path">The path to the .mol file.</param>
        /// <returns>The MolecularStructure contained in the mol file</returns>
        public static MolecularStructure ReadFromFile(string path)
		{
            // The reader is disposed when parsing returns, whether or not a structure came back.
            using (StreamReader sr = new StreamReader(path))
            {
                MolecularStructure newMolecularStructure = ReadFromStream(sr);
                return newMolecularStructure;
            } 
		}

        /// <summary>
        /// Reads mol data from a stream.  Returns null on failure.
        /// </summary>
        /// <param name="sr">The stream to read the mol data from.</param>
        /// <returns>The MolecularStructure contained in the mol file</returns>
        public static MolecularStructure ReadFromStream(TextReader sr)
		{
            // Initialize is skipped when parsing yielded null; a glycan result is initialized the
            // same way as a mol result.
            MolecularStructure newMolecularStructure = ReadUninitializedFromStream(sr);
            if (newMolecularStructure != null)
            {
                newMolecularStructure.Initialize();
            }
            return newMolecularStructure;
        }

        /// <summary>
        /// Reads mol data from a stream.  Returns null on failure.  This is included to override the new(late) version
        /// of read stream without specifying TextReader.
        /// </summary>
        /// <param name="sr">The stream to read the mol data from.</param>
        /// <returns>The MolecularStructure contained in the mol file</returns>
        public static MolecularStructure ReadFromStream(StreamReader sr)
        {
            // The cast is needed: without it, overload resolution picks this StreamReader overload
            // again, and the call recurses until the stack overflows.
            return ReadFromStream((TextReader)sr);
        }

        /// <summary>
        /// Internal Structure reader does not initialize the structure object.  This allows unit tests to ensure that header and atom information is correct
        /// </summary>
        internal static MolecularStructure ReadUninitializedFromStream(TextReader sr)
        {

            // The counts stay zero if the counts line is missing, which makes the atom check below
            // return null.
            MolecularStructure newMolecularStructure = new MolecularStructure();
            int atomCount = 0;
            int bondCount = 0;
            try
            {
                ReadHeader(newMolecularStructure, sr);
                // ReadHeader sets Name to exactly "glycan" for glycan-style first lines. Only a
                // StreamReader can be rewound: seeking the base stream and discarding the reader's
                // buffer restarts at the first line, so the glycan parser also sees the line the
                // header step already consumed. Any other TextReader continues down the mol path.
                if (sr is StreamReader &&
                    newMolecularStructure.Name != null && newMolecularStructure.Name.Equals("glycan"))
                {
                    (sr as StreamReader).BaseStream.Seek(0, SeekOrigin.Begin);
                    (sr as StreamReader).DiscardBufferedData();
                    GlycanStructure.GlycanStructure aGlycanStruct = new GlycanStructure.GlycanStructure();
                    aGlycanStruct.ReadStructureSpecFromStream(sr);
                    return aGlycanStruct;
                }
                // After the three header lines, the fourth line holds the counts; for example, "
                // 5  4" gives 5 atoms and 4 bonds.
                ReadCountLine(ref atomCount, ref bondCount, sr);
                // A structure with no atoms is reported as null, so its bonds and properties are
                // never read.
                if (atomCount == 0)
                    return null;
                ReadAtomBlock(newMolecularStructure, atomCount, sr);
                ReadBondsBlock(newMolecularStructure, bondCount, sr);
                ReadPropertiesBlock(newMolecularStructure, sr);
                // Validity is checked last so that it sees the atoms, bonds and charges as finally
                // set by the properties block.
                UpdateValidStatus(newMolecularStructure);
            }
            catch (Exception)
            {
                // Parse errors, short lines outside the inner catches and out-of-range atom
                // numbers all land here, so a partly filled structure is never returned.
                newMolecularStructure = null;
            }
            return newMolecularStructure;
        }

        #endregion

        #region Private Load Methods

        /// <summary>
        /// Clears IsValid when the structure has a nonzero TotalCharge, an atom symbol missing from
        /// PeriodicTable, or a bond of type Any, stopping at the first problem found. It never sets
        /// IsValid to true, so an earlier false from the properties block stands.
        /// </summary>
        private static void UpdateValidStatus(MolecularStructure structure)
        {
            if (structure.TotalCharge != 0)
            {
                structure.IsValid = false;
            }
            else
            {
                foreach (Atom atom in structure.Atoms)
                {
                    if (!PeriodicTable.Contains(atom.Symbol))
                    {
                        structure.IsValid = false;
                        return;
                    }
                }

                foreach (Bond bond in structure.Bonds)
                {
                    if (bond.Type == BondType.Any)
                    {
                        structure.IsValid = false;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Reads up to bondCount lines and stops early, without error, if input ends first. Atom
        /// numbers in columns 0-2 and 3-5 are 1-based in the file and stored 0-based, so "  1  2
        /// 2" becomes a bond from atom 0 to atom 1 with type 2. A failure to parse either of these
        /// first two columns propagates and nulls the whole read.
        /// </summary>
        private static void ReadBondsBlock(MolecularStructure structure, int bondCount, TextReader sr)
        {
            string line;
            int bondsRead = 0;
            string firstIndex;
            string secondIndex;
            while (bondsRead < bondCount && (line = sr.ReadLine()) != null)
            {
                firstIndex = line.Substring(0, 3).Trim();
                secondIndex = line.Substring(3, 3).Trim();
                Bond b = new Bond(int.Parse(firstIndex, CultureInfo.InvariantCulture) - 1, int.Parse(secondIndex, CultureInfo.InvariantCulture) - 1);
                try
                {
                    // Each optional column is read only when the line extends past it, and a
                    // missing or blank column defaults to 0. A line too short for the type column
                    // throws ArgumentOutOfRangeException, which is ignored, and finally still adds
                    // the bond with the fields set so far. A FormatException here also adds the
                    // bond, but then propagates.
                    string temp = line.Substring(6, 3).Trim();
                    b.Type = (BondType)int.Parse(temp, CultureInfo.InvariantCulture);
                    temp = line.Length > 12 ? line.Substring(9, 3).Trim() : string.Empty;
                    b.Stereo = (BondStereo)(string.IsNullOrEmpty(temp) ? 0 : int.Parse(temp, CultureInfo.InvariantCulture));
                    temp = line.Length > 15 ? line.Substring(12, 3).Trim() : string.Empty;
                    b.Topology = (BondTopology)(string.IsNullOrEmpty(temp) ? 0 : int.Parse(temp, CultureInfo.InvariantCulture));
                    temp = line.Length > 18 ? line.Substring(15, 3).Trim() : string.Empty;
                    b.ReactingCenterStatus = (ReactingCenterStatusOption)(string.IsNullOrEmpty(temp) ? 0 : int.Parse(temp, CultureInfo.InvariantCulture));
                }
                catch (ArgumentOutOfRangeException)
                {

                }
                finally
                {
                    structure.Bonds.Add(b);
                }
                bondsRead++;
            }
        }


        /// <summary>
        /// Reads up to atomCount lines. Index is the 0-based position in the block, which is what
        /// bond and property atom numbers refer to once 1 is subtracted. Columns: x, y and z in
        /// three 10-wide fields at 0-29, symbol at 31-33, mass difference at 34-35 and charge code
        /// at 36-38, then 3-wide fields from column 39 on; columns 54-59 are not read.
        /// </summary>
        private static void ReadAtomBlock(MolecularStructure structure, int atomCount, TextReader sr)
        {
            string line;
            int atomsRead = 0;
            // When input runs out, the loop stops without error and leaves fewer atoms than the
            // counts line gave.
            while (atomsRead < atomCount && (line = sr.ReadLine()) != null)
            {
                Atom a = new Atom();
                a.Index = atomsRead;
                try
                {
                    // Fields after the symbol fall back to defaults when the line is too short to
                    // hold them. A line too short for the coordinates or the symbol throws
                    // ArgumentOutOfRangeException, which is ignored, and finally still adds the
                    // atom with whatever was parsed before that point.
                    string valueString = line.Substring(0, 10).Trim();
                    double xVal = double.Parse(valueString, CultureInfo.InvariantCulture);
                    valueString = line.Substring(10, 10).Trim();
                    double yVal = double.Parse(valueString, CultureInfo.InvariantCulture);
                    valueString = line.Substring(20, 10).Trim();
                    double zVal = double.Parse(valueString, CultureInfo.InvariantCulture);
                    a.Coords.X = xVal;
                    a.Coords.Y = yVal;
                    a.Coords.Z = zVal;
                    valueString = line.Substring(31, 3).Trim();
                    a.Symbol = valueString;
                    valueString = line.Length > 36 ? line.Substring(34, 2).Trim() : string.Empty;
                    a.MassDifference = string.IsNullOrEmpty(valueString) ? 0 : int.Parse(valueString, CultureInfo.InvariantCulture);
                    valueString = line.Length > 39 ? line.Substring(36, 3).Trim() : string.Empty;
                    // Code 4 gives 4 - 4 = 0, and codes 0 or above 7 fail the range test, so all
                    // three leave the charge at 0.
                    int chargeCode = string.IsNullOrEmpty(valueString) ? 0 : int.Parse(valueString, CultureInfo.InvariantCulture);
                    // The atom block holds a code: 1 is +3, 2 is +2, 3 is +1, 5 is -1, 6 is -2, 7 is -3.
                    a.Charge = (chargeCode >= 1 && chargeCode <= 7) ? 4 - chargeCode : 0;
                    valueString = line.Length > 42 ? line.Substring(39, 3).Trim() : string.Empty;
                    // A missing parity field defaults to 3, not 0 like the other fields.
                    a.StereoParity = (StereoParityType)(string.IsNullOrEmpty(valueString) ? 3 : int.Parse(valueString, CultureInfo.InvariantCulture));
                    valueString = line.Length > 45 ? line.Substring(42, 3).Trim() : string.Empty;
                    a.HydrogenCount = string.IsNullOrEmpty(valueString) ? 0 : int.Parse(valueString, CultureInfo.InvariantCulture);
                    valueString = line.Length > 48 ? line.Substring(45, 3).Trim() : string.Empty;
                    a.StereoCareBox = (StereoCareBoxOption)(string.IsNullOrEmpty(valueString) ? 0 : int.Parse(valueString, CultureInfo.InvariantCulture));
                    valueString = line.Length > 51 ? line.Substring(48, 3).Trim() : string.Empty;
                    a.Valence = string.IsNullOrEmpty(valueString) ? 0 : int.Parse(valueString, CultureInfo.InvariantCulture);
                    valueString = line.Length > 54 ? line.Substring(51, 3).Trim() : string.Empty;
                    a.HODesignator = (HODesignatorOption)(string.IsNullOrEmpty(valueString) ? 0 : int.Parse(valueString, CultureInfo.InvariantCulture));
                    // Columns 54-59 are skipped; the mapping number starts at column 60.
                    valueString = line.Length > 63 ? line.Substring(60, 3).Trim() : string.Empty;
                    a.AtomMappingNumber = string.IsNullOrEmpty(valueString) ? 0 : int.Parse(valueString, CultureInfo.InvariantCulture);
                    valueString = line.Length > 66 ? line.Substring(63, 3).Trim() : string.Empty;
                    a.InversionFlag = (InversionOption)(string.IsNullOrEmpty(valueString) ? 0 : int.Parse(valueString, CultureInfo.InvariantCulture));
                    valueString = line.Length > 69 ? line.Substring(66, 3).Trim() : string.Empty;
                    a.ExactChangeFlag = (ExactChangeOption)(string.IsNullOrEmpty(valueString) ? 0 : int.Parse(valueString, CultureInfo.InvariantCulture));
                }
                catch (ArgumentOutOfRangeException )
                {

                }
                finally
                {
                    structure.Atoms.Add(a);
                }
                atomsRead++;
            }
        }

        /// <summary>
        /// Returns at once when the next line starts with '$', leaving that line unread; otherwise
        /// reads until "M  END" or the end of input. Alias lines get the reader too, because their
        /// text sits on the following line. Any tag other than CHG, RAD or ISO in columns 3-5
        /// clears IsValid and skips the line. A line shorter than 6 characters throws and nulls the
        /// whole read.
        /// </summary>
        private static void ReadPropertiesBlock(MolecularStructure structure, TextReader sr)
        {
            string line;
            bool initializedOldStyle = false;
            if (sr.Peek() == '$')
            {
                return;
            }
            while ((line = sr.ReadLine()) != null)
            {
                if (line.StartsWith("M  END", StringComparison.Ordinal))
                {
                    return;
                }
                else if (line.StartsWith("A ", StringComparison.Ordinal))
                {
                    ReadAtomAlias(structure, line, sr);
                    continue;
                }

                string blockType = line.Substring(3, 3);
                string propertyName = string.Empty;
                switch (blockType)
                {
                    case "CHG":
                        propertyName = "ChargeValue";
                        break;
                    case "RAD":
                        propertyName = "Radical";
                        break;
                    case "ISO":
                        propertyName = "IsotopeMass";
                        break;
                    default:
                        structure.IsValid = false;
                        continue;
                }

                // The first CHG, RAD or ISO line resets every atom's Charge and Radical once, so
                // atom-block values are replaced by property lines rather than added to them;
                // later lines do not reset again.
                if (!initializedOldStyle)
                {
                    ClearOldStyleValues(structure);
                    initializedOldStyle = true;
                }

                // Columns 6-8 give the entry count, and entry i has its atom number at 10+8i and
                // its value at 14+8i. For "M  CHG  2   1  -1   3   1", atom 0 gets -1 and atom 2
                // gets 1. An atom number past the end of the atom list throws and nulls the read.
                string valueString = line.Substring(6, 3);
                if (!string.IsNullOrEmpty(valueString))
                {
                    int numToParse = int.Parse(valueString, CultureInfo.InvariantCulture);
                    for (int i = 0; i < numToParse; i++)
                    {
                        valueString = line.Substring(10 + i * 8, 3);
                        if (!string.IsNullOrEmpty(valueString))
                        {
                            int atomIndex = int.Parse(valueString, CultureInfo.InvariantCulture) - 1;
                            valueString = line.Substring(14 + i * 8, 3);
                            // The setter writes the named property on the atom by reflection, so
                            // each of the three names above must match a public property of the
                            // atom's type.
                            SetIntValue setter = new PropertyInvoker<int>(propertyName, structure.Atoms[atomIndex]).SetProperty;
                            int value = string.IsNullOrEmpty(valueString) ? 0 : int.Parse(valueString, CultureInfo.InvariantCulture);
                            setter(value);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Binds one object to one property looked up by name on its runtime type. If no public
        /// property has that name, propInfo is null and any get or set throws.
        /// </summary>
        internal class PropertyInvoker<T>
        {
            private System.Reflection.PropertyInfo propInfo;
            private object obj;

            internal PropertyInvoker(string PropertyName, Object o)
            {
                obj = o;
                propInfo = o.GetType().GetProperty(PropertyName);
            }

            internal T Property
            {
                get
                {
                    return (T)propInfo.GetValue(obj, null);
                }
                set
                {
                    propInfo.SetValue(obj, value, null);
                }
            }

            internal T GetProperty()
            {
                return Property;
            }

            internal void SetProperty(T value)
            {
                Property = value;
            }
        }

        /// <summary>
        /// Lets ReadPropertiesBlock hold PropertyInvoker&lt;int&gt;.SetProperty as a plain int
        /// setter.
        /// </summary>
        private delegate void SetIntValue(int value);

        /// <summary>
        /// Handles an "A  nnn" line: columns 3-5 hold the 1-based atom number, and the alias is the
        /// whole next line, trimmed, which this method consumes from the reader. A missing next
        /// line or an out-of-range atom number throws and nulls the read.
        /// </summary>
        private static void ReadAtomAlias(MolecularStructure structure, string line, TextReader sr)
        {
            string entry = line.Substring(3, 3);
            if (string.IsNullOrEmpty(entry))
            {
                return;
            }
            int index = int.Parse(entry, CultureInfo.InvariantCulture) - 1;
            string name = sr.ReadLine();
            structure.Atoms[index].Alias = name.Trim();
        }

        /// <summary>
        /// Only Charge and Radical are reset; mass difference from the atom block is left as it
        /// was.
        /// </summary>
        private static void ClearOldStyleValues(MolecularStructure structure)
        {
            foreach (Atom atom in structure.Atoms)
            {
                atom.Charge = 0;
                atom.Radical = Radical.NoRadical;
            }
        }

        /// <summary>
        /// Reads the counts line from an Mol file
        /// </summary> 
        private static void ReadCountLine(ref int atomCount, ref int bondCount, TextReader sr)
        {
            // Only the first two 3-wide columns are used, and everything after column 5 is
            // ignored. With no line left, both counts stay as passed in.
            string line;
            if ((line = sr.ReadLine()) != null)
            {
                string strAtomCount = line.Substring(0, 3).Trim();
                string strBondCount = line.Substring(3, 3).Trim();
                atomCount = int.Parse(strAtomCount, CultureInfo.InvariantCulture);
                bondCount = int.Parse(strBondCount, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Reads three header lines: the name, a fixed-column program line and a comment. A first
        /// line that, once trimmed, contains "glycan" in any case, or starts with "[]" or "RES",
        /// sets Name to "glycan" and stops here, leaving the other two lines unread.
        /// </summary>
        private static void ReadHeader(MolecularStructure structure, TextReader sr)
        {
            string line;
            // Read the name
            if ((line = sr.ReadLine()) != null)
            {
                line = line.Trim();
                // A blank first line leaves Name as it was.
                if (!string.IsNullOrEmpty(line))
                {
                    structure.Name = line;
                }
            }
            if (line.ToLower().Contains("glycan") || line.StartsWith("[]") || line.StartsWith("RES"))
            {
                structure.Name = "glycan";
                return;
            }
            // Read line two of the header
            if ((line = sr.ReadLine()) != null)
            {
                // A blank second line skips every field below. Each field is taken only when the
                // line extends past its end: initials at 0-1, program at 2-9, timestamp at 10-19,
                // dimension code at 20-21, then numeric fields at 22-23, 24-33, 34-45 and 46-51. A
                // numeric field that fails to parse leaves the structure's value unchanged, while
                // a blank one sets it to 0.
                string trimLine = line.Trim();
                if (!string.IsNullOrEmpty(trimLine))
                {
                    try
                    {
                        string temp = line.Length > 2 ? line.Substring(0, 2).Trim() : string.Empty;
                        structure.UserInitials = temp;
                        temp = line.Length > 10 ? line.Substring(2, 8).Trim() : string.Empty;
                        structure.ProgramName = temp;
                        temp = line.Length > 20 ? line.Substring(10, 10).Trim() : string.Empty;
                        DateTime time = new DateTime();
                        // The timestamp must match MMddyyHHmm exactly; anything else, including a
                        // blank field, records the current time instead.
                        if (!DateTime.TryParseExact(temp, "MMddyyHHmm", CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
                        {
                            structure.DateAndTime = DateTime.Now;
                        }
                        else
                        {
                            structure.DateAndTime = time;
                        }
                        temp = line.Length > 22 ? line.Substring(20, 2).Trim() : string.Empty;
                        structure.DimCode = temp;
                        temp = line.Length > 24 ? line.Substring(22, 2).Trim() : string.Empty;
                        if (string.IsNullOrEmpty(temp))
                        {
                            structure.ScalingFactor1 = 0;
                        }
                        else
                        {
                            int tempInt;
                            bool isValid = Int32.TryParse(temp, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out tempInt);
                            if (isValid)
                            {
                                structure.ScalingFactor1 = tempInt;
                            }
                        }
                        temp = line.Length > 34 ? line.Substring(24, 10).Trim() : string.Empty;
                        if (string.IsNullOrEmpty(temp))
                        {
                            structure.ScalingFactor2 = 0.0;
                        }
                        else
                        {
                            double tempDouble;
                            bool isValid = Double.TryParse(temp, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out tempDouble);
                            if (isValid)
                            {
                                structure.ScalingFactor2 = tempDouble;
                            }
                        }
                        temp = line.Length > 46 ? line.Substring(34, 12).Trim() : string.Empty;
                        if (string.IsNullOrEmpty(temp))
                        {
                            structure.Energy = 0.0;
                        }
                        else
                        {
                            double tempDouble;
                            // Only a decimal point is allowed here, so a signed or exponent-form
                            // energy fails to parse and leaves Energy as it was.
                            bool isValid = Double.TryParse(temp, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out tempDouble);
                            if (isValid)
                            {
                                structure.Energy = tempDouble;
                            }
                        }
                        // This field tests with >= where the others use >, so a line of exactly 52
                        // characters still yields the registry number.
                        temp = line.Length >= 52 ? line.Substring(46, 6).Trim() : string.Empty;
                        if (string.IsNullOrEmpty(temp))
                        {
                            structure.RegistryNumber = 0;
                        }
                        else
                        {
                            int tempInt;
                            bool isValid = Int32.TryParse(temp, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out tempInt);
                            if (isValid)
                            {
                                structure.RegistryNumber = tempInt;
                            }
                        }
                    }
                    catch (ArgumentOutOfRangeException )
                    {
                    }
                    catch (FormatException )
                    {
                    }
                }
            }
            // Read line three of the header
            if ((line = sr.ReadLine()) != null)
            {
                // The comment is stored trimmed; a blank or missing third line leaves Comment as
                // it was.
                line = line.Trim();
                if (!string.IsNullOrEmpty(line))
                {
                    structure.Comment = line.Trim();
                }
            }
        }
        #endregion
    }
} 
