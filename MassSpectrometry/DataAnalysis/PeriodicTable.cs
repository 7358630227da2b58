/*
 * Answers element and isotope questions from one built-in table of natural isotopes: masses,
 * abundances, counts, and the ratios, centroid and spread of an element's isotope pattern. Each
 * row of the static Isotope array holds one isotope. Rows are grouped by atomic number and, within
 * an element, listed by rising nucleon number. The static constructor runs once and records where
 * each element's rows start, keyed by symbol and by atomic number, and which of those rows is most
 * abundant. Every public lookup goes through those start indexes plus a zero-based isotope offset,
 * so adding or reordering rows changes the offsets callers get back.
 */
using System;
using System.Collections.Generic;
using Biochemistry;
using Util;
using System.Globalization;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Static-only lookup class. An isotope ID in its methods is an offset from an element's first
    /// row, so 0 is the lightest listed isotope of that element, not a nucleon number.
    /// </summary>
    public class PeriodicTable
    {
        #region PRIVATE FIELDS
        /// <summary>
        /// Maps an element symbol to the position of that element's first row in _isotopes. Keys
        /// use the default case-sensitive string comparison, so "Cl" is found and "cl" is not.
        /// </summary>
        static private readonly Dictionary<string, int> _accessIndexForSymbol;
        /// <summary>
        /// Maps an atomic number to the position of that element's first row in _isotopes. It is
        /// filled alongside _accessIndexForSymbol, so both point to the same row for the same
        /// element.
        /// </summary>
        static private readonly Dictionary<byte, int> _accessIndexForZ;
        /// <summary>
        /// Maps an atomic number to the offset of its highest-mole-fraction row within that
        /// element's rows. For iron this is 1, the 56 row, not 0, the 54 row.
        /// </summary>
        static private readonly Dictionary<byte, byte> m_mostAbundantIsotopeIndexes;
        #endregion //PRIVATE FIELDS

        /// <summary>
        /// Atomic numbers of the elements the composition models name.
        /// </summary>
        public const byte H = 1, C = 6, N = 7, O = 8, F = 9, Na = 11, Si = 14, P = 15, S = 16, Cl = 17, K = 19, Br = 35, I = 53;

        #region PROPERTIES
        /// <summary>
        /// Takes the symbol from the element's first row, since every row of one element carries
        /// the same symbol.
        /// </summary>
        public static string GetSymbol(byte atomicNumber)
        {
            return GetIsotope(atomicNumber, 0).E;
        }

        /// <summary>
        /// An unknown symbol fails at the dictionary lookup inside GetIsotope with
        /// KeyNotFoundException, so call Contains first when the input is not known to be in the
        /// table.
        /// </summary>
        public static byte GetAtomicNumber(string symbol)
        {
            return GetIsotope(symbol, 0).Z;
        }

        /// <summary>
        /// Resolves the symbol to its atomic number and counts by number, so both overloads share
        /// one counting path.
        /// </summary>
        public static int GetIsotopeCount(string symbol)
        {
            return GetIsotopeCount(GetAtomicNumber(symbol));
        }

        /// <summary>
        /// Counts how many consecutive rows share this element's atomic number, starting at its
        /// first row. For oxygen the rows for 16, 17 and 18 are followed by fluorine, so the result
        /// is 3. The walk depends on each element's rows sitting together in _isotopes.
        /// </summary>
        public static int GetIsotopeCount(byte atomicNumber)
        {
            Object indexObj = _accessIndexForZ[atomicNumber];
            if (indexObj == null)
            {
                throw (new Exception("element #" + atomicNumber + " not found in the table"));
            }

            // endIndex starts at the first row, so an element whose rows are not followed by
            // another element's row counts as one row; the table's last element, Rf, has a single
            // row.
            int startIndex = (int)indexObj;
            byte z = _isotopes[startIndex].Z;
            int count = _isotopes.Length;
            int endIndex = startIndex;

            for (int i = startIndex + 1; i < count; i++)
            {
                if (_isotopes[i].Z != z)
                {
                    endIndex = i - 1;
                    break;
                }
            }

            // The range is inclusive at both ends, so the +1 is needed. In the oxygen example
            // startIndex 15 and endIndex 17 give 3.
            return endIndex - startIndex + 1;
        }

        /// <summary>
        /// Only table symbols count, and the check is case-sensitive. "D" is not in the table, so
        /// deuterium has to be written as hydrogen with an isotope offset or nucleon number.
        /// </summary>
        public static bool Contains(string symbol)
        {
            return _accessIndexForSymbol.ContainsKey(symbol);
        }

        /// <summary>
        /// Rebuilds the AllElements list on every read, so the count costs a pass over the whole
        /// table each time.
        /// </summary>
        public static int ElementCount
        {
            get { return AllElements.Count; }
        }
        #endregion //PROPERTIES

        #region PUBLIC METHODS

        /// <summary>
        /// Given an element symbol and an isotope ID, return its monoisotopic mass.
        /// IsotopeID needs to be an enumerate value byte.
        /// </summary>
        /// <param name="symbol"></param>
        /// <param name="isotopeID"></param>
        /// <returns></returns>
        public static double GetMass(string symbol, byte isotopeID)
        {
            // Example: ("O", 2) reads the third oxygen row and returns 17.9991604. An offset past
            // the element's rows either reaches another element's row, which GetIsotope rejects,
            // or runs off the array end.
            return GetIsotope(symbol, isotopeID).AtomicMass;
        }

        /// <summary>
        /// Given an atomic number and an isotope ID, return its monoisotopic mass.
        /// IsotopeID needs to be an enumerate value byte.
        /// </summary>
        /// <param name="atomicNumber"></param>
        /// <param name="isotopeID"></param>
        /// <returns></returns>
        public static double GetMass(byte atomicNumber, byte isotopeID)
        {
            // Same lookup as the symbol overload but keyed by atomic number. Example: (6, 1)
            // returns 13.003354838 for carbon-13.
            return GetIsotope(atomicNumber, isotopeID).AtomicMass;
        }

        /// <summary>
        /// Takes a nucleon number rather than a table offset. If the table has no matching row, the
        /// mass comes from RadioactiveIsotopes instead.
        /// </summary>
        [CLSCompliant(false)]
        public static double GetMass(ushort nucleonNumber, string symbol)
        {
            byte isotopeID = 255;
            // Any exception from the table lookup, whether an unknown symbol or a nucleon number
            // not listed for the element, moves the call to the fallback below instead of reaching
            // the caller.
            try
            {
                isotopeID = GetIsotopeID(nucleonNumber, symbol);
            }
            catch
            {
                double mass;
                // RadioactiveIsotopes reports success through its bool result and passes the mass
                // through the out parameter. A false result ends the call with
                // ApplicationException.
                bool result = RadioactiveIsotopes.GetMass(symbol, nucleonNumber, out mass);
                if (result == false)
                {
                    throw new ApplicationException("invalid symbol/nucleonNo combo");
                }

                return mass;
            }

            // Reached only when the nucleon number matched a row. The found offset is turned back
            // into a mass through the symbol-based overload.
            return GetMass(symbol, isotopeID);
        }

        /// <summary>
        /// return the monoisotopic mass of the atom with the specified atomic number
        /// </summary>
        /// <param name="atomicNumber">atomic Numner</param>
        /// <returns>monoisotopic mass</returns>
        public static double GetMonoisotopicMass(byte atomicNumber)
        {
            // Here "monoisotopic" means the most abundant listed isotope, taken from
            // m_mostAbundantIsotopeIndexes, and not the lightest one. For iron that is the 56 row
            // at 55.9349418 rather than 53.9396147.
            return GetMass(atomicNumber, m_mostAbundantIsotopeIndexes[atomicNumber]);
        }

        /// <summary>
        /// return the monoisotopic mass of the atom with the specified element symbol
        /// </summary>
        /// <param name="symbol">element symbol</param>
        /// <returns>monoisotopic mass</returns>
        public static double GetMonoisotopicMass(string symbol)
        {
            // Converts the symbol first because the most-abundant map is keyed by atomic number.
            byte atomicNumber = GetAtomicNumber(symbol);
            return GetMass(atomicNumber, m_mostAbundantIsotopeIndexes[atomicNumber]);
        }

        /// <summary>
        /// check if the symbol belongs to a monoisotopic isotope
        /// </summary>
        /// <param name="symbol">element symbol in the format of "[85Br]"</param>
        /// <returns>if it is monoisotopic</returns>
        public static bool IsMonoisotopicIsotope(string symbol)
        {
            // Surrounding whitespace is removed before any check, so " [79Br] " behaves like
            // "[79Br]".
            symbol = symbol.Trim();

            // Bare "D" is accepted without brackets and is always reported as not the most
            // abundant isotope.
            if (symbol == "D") // deuterium
            {
                return false;
            }

            // Anything else must be wrapped in square brackets; otherwise a plain Exception with
            // no message is thrown.
            if (!symbol.StartsWith("[") || !symbol.EndsWith("]"))
            {
                throw new Exception();
            }

            // Removes the first and last characters, the two brackets, leaving text such as
            // "79Br".
            symbol = symbol.Substring(1, symbol.Length - 2);
            // The text from TrimLeadingInteger must be a symbol in the table, or GetAtomicNumber
            // fails on the dictionary lookup.
            string elementSymbol = StringUtilities.TrimLeadingInteger(symbol);
            byte atomicNumber = GetAtomicNumber(elementSymbol);
            // Reads the offset of the element's most abundant row, so "monoisotopic" here again
            // means most abundant. For bromine that is offset 0, the 79 row, because 0.5069 is
            // greater than 0.4931.
            byte isotopeID = m_mostAbundantIsotopeIndexes[atomicNumber];
            ushort nucleonNumber = PeriodicTable.GetNucleonNumber(atomicNumber, isotopeID);

            // A prefix test on the digits: "79Br" starts with "79" and gives true, while "81Br"
            // gives false.
            return symbol.StartsWith(nucleonNumber.ToString());
        }

        /// <summary>
        /// Calcuates the centroided mass of a specified atom, based on its isotope distribution
        /// </summary>
        /// <param name="atomicNumber"></param>
        /// <returns></returns>
        public static double GetCentroidMass(byte atomicNumber)
        {
            // Uses the parallel mass and abundance arrays in table order, including rows whose
            // mole fraction is zero.
            double[] ms;
            double[] abundances;
            GetIsotopeDistribution(atomicNumber, out ms, out abundances);

            int len = ms.Length;

            // A single-row element returns its mass as it is, whatever its listed abundance.
            if (len == 1)
            {
                return ms[0];
            }

            // s collects the abundance-weighted masses and t the total abundance. Zero-abundance
            // rows such as carbon-14 add nothing to either.
            double s = 0;
            double t = 0;

            for (int i = 0; i < len; i++)
            {
                s += ms[i] * abundances[i];
                t += abundances[i];
            }

            // Dividing by the summed abundance rather than by 1 keeps the result a weighted mean
            // even when the fractions do not add up to 1. Technetium's three rows of 0.5 sum to
            // 1.5. Chlorine: (34.96885271·0.7576 + 36.96590260·0.2424) / 1.0 ≈ 35.4529.
            return s / t;
        }

        /// <summary>
        /// return the mole fraction ratio of the isotope one neutron heavier to the lightest isotope
        /// </summary>
        /// <param name="symbol">element symbol</param>
        /// <returns>ratio</returns>
        public static double GetA1_A0Ratio(string symbol)
        {
            return GetA1_A0Ratio(GetAtomicNumber(symbol));
        }

        /// <summary>
        /// return the mole fraction ratio of the isotope one neutron heavier to the lightest isotope
        /// </summary>
        /// <param name="atomicNumber">atomic number of an element</param>
        /// <returns>ratio</returns>
        public static double GetA1_A0Ratio(byte atomicNumber)
        {
            // Single-row elements such as F or Na have no second row to compare, so the ratio is
            // 0.
            if (GetIsotopeCount(atomicNumber) < 2)
            {
                return 0;
            }

            // Offsets 0 and 1 are the two lightest rows. When the second is more than one nucleon
            // heavier, as with chlorine's 35 and 37, no A+1 isotope is listed and the ratio is 0.
            if (GetIsotope(atomicNumber, 1).M - GetIsotope(atomicNumber, 0).M > 1)
            {
                return 0; // not to include those with more than 1 neutron
            }

            // Example for carbon: 0.0107 / 0.9893 ≈ 0.01082. For hydrogen: 0.000115 / 0.999885 ≈
            // 0.000115.
            return GetIsotope(atomicNumber, 1).MoleFraction / GetIsotope(atomicNumber, 0).MoleFraction;
        }

        /// <summary>
        /// return the mole fraction ratio of the isotope two neutrons heavier to the lightest isotope
        /// </summary>
        /// <param name="symbol">element symbol</param>
        /// <returns>ratio</returns>
        public static double GetA2_A0Ratio(string symbol)
        {
            return GetA2_A0Ratio(GetAtomicNumber(symbol));
        }

        /// <summary>
        /// return the mole fraction ratio of the isotope two neutrons heavier to the lightest isotope
        /// </summary>
        /// <param name="atomicNumber">atomic number of an element</param>
        /// <returns>ratio</returns>
        public static double GetA2_A0Ratio(byte atomicNumber)
        {
            // Finds the row exactly two nucleons above the lightest, if any, and returns its mole
            // fraction divided by the lightest row's.
            int count = GetIsotopeCount(atomicNumber);

            if (count < 2)
            {
                return 0;
            }

            // delta is the nucleon gap between the two lightest rows. It decides whether the A+2
            // row is offset 1 or offset 2.
            int delta = GetIsotope(atomicNumber, 1).M - GetIsotope(atomicNumber, 0).M;
            byte index = 0;

            switch (delta)
            {
                // The second row is A+1, so A+2 can only be the third row, and only if that row is
                // exactly two nucleons above the lightest. Sulfur 32, 33, 34 gives offset 2 and
                // 0.0425 / 0.9499 ≈ 0.0447.
                case 1:
                    // count >= 3 is checked first so that GetIsotope is never asked for a third
                    // row the element does not have.
                    if (count >= 3 && GetIsotope(atomicNumber, 2).M - GetIsotope(atomicNumber, 0).M == 2)
                    {
                        index = (byte) 2;
                    }

                    break;
                // The second row is already A+2. Chlorine gives 0.2424 / 0.7576 ≈ 0.3200, and
                // bromine 0.4931 / 0.5069 ≈ 0.9728.
                case 2:
                    index = (byte) 1;
                    break;
            }

            // index stays 0 when the gap is larger than 2 or no third row sits at A+2, and the
            // ratio is then 0.
            if (index < 1)
            {
                return 0;
            }

            // Zero-abundance rows still count here. Carbon's 14 row yields 0 / 0.9893 = 0, and
            // oxygen gives 0.00205 / 0.99757 ≈ 0.00206.
            return GetIsotope(atomicNumber, index).MoleFraction / GetIsotope(atomicNumber, 0).MoleFraction;
        }

        [CLSCompliant(false)]
        public static ushort GetNucleonNumber(string symbol, byte isotopeID)
        {
            // Returns the M field of the row at that offset. Example: ("S", 3) gives 36, since
            // sulfur skips 35.
            return GetIsotope(symbol, isotopeID).M;
        }

        [CLSCompliant(false)]
        public static ushort GetNucleonNumber(byte atomicNumber, byte isotopeID)
        {
            // Same as the symbol overload but keyed by atomic number.
            return GetIsotope(atomicNumber, isotopeID).M;
        }

        /// <summary>
        /// return the isotope ID of a particular element, based on its nucleon number.
        /// the result can only used by the same class (internally)
        /// </summary>
        /// <param name="nucleonNumber"></param>
        /// <param name="atomicNumber"></param>
        /// <returns></returns>
        [CLSCompliant(false)]
        public static byte GetIsotopeID(ushort nucleonNumber, byte atomicNumber)
        {
            // The inverse of GetNucleonNumber: it scans the element's rows for a matching M and
            // returns that row's offset.
            int isotopeCount = GetIsotopeCount(atomicNumber);

            int index = -1;

            // A linear scan over the element's rows. Example: nucleon 34 for sulfur matches at
            // offset 2.
            for (int isotopeID = 0; isotopeID < isotopeCount; isotopeID++)
            {
                if (nucleonNumber == GetNucleonNumber(atomicNumber, (byte) isotopeID))
                {
                    index = (int) isotopeID;
                    break;
                }
            }

            // No row has that nucleon number, for example 35 for sulfur. This plain Exception is
            // what GetMass(ushort, string) catches to switch to RadioactiveIsotopes.
            if (index < 0)
            {
                throw new Exception("No isotope is found as specified");
            }

            return (byte) index;
        }

        [CLSCompliant(false)]
        public static byte GetIsotopeID(ushort nucleonNumber, string symbol)
        {
            return GetIsotopeID(nucleonNumber, GetAtomicNumber(symbol));
        }

        /// <summary>
        /// Direct read of the precomputed map. Atomic numbers outside the map's keys throw
        /// KeyNotFoundException.
        /// </summary>
        public static byte GetMostAbundantIsotopeInex(byte atomicNumber)
        {
            return m_mostAbundantIsotopeIndexes[atomicNumber];
        }

        /// <summary>
        /// Calculates the heavester (atomic) mass of a specific element
        /// </summary>
        /// <param name="atomicNumber">atomic number of the target element</param>
        /// <returns>heaviest isotope atomic mass </returns>
        public static double GetHeavestMass(byte atomicNumber)
        {
            // The mass of the last row for the element, whatever its abundance. For carbon this is
            // the carbon-14 row, 14.003241988, even though its listed fraction is 0.
            Object indexObj = _accessIndexForZ[atomicNumber];
            int isotopeCount = GetIsotopeCount(atomicNumber);

            // First row plus count − 1 is the last row of the element's block. For uranium, 3 rows
            // give the 238 row, 238.0507835.
            return _isotopes[((int) indexObj) + (isotopeCount - 1)].AtomicMass;
        }

        /// <summary>
        /// Calculates the isotope mass distribution standard deviation, based
        /// on isotope relative intensities
        /// </summary>
        /// <param name="atomicNumber">atomic number of the element being calculated</param>
        /// <returns>mass distribution standard deviation</returns>
        public static double GetIsotopeMassDistributionSD(byte atomicNumber)
        {
            // Computes the abundance-weighted standard deviation of the isotope masses around the
            // same weighted mean that GetCentroidMass uses.
            double[] ms;
            double[] abundances;
            GetIsotopeDistribution(atomicNumber, out ms, out abundances);

            int len = ms.Length;

            // One row means no spread, so the result is 0 without dividing.
            if (len == 1)
            {
                return 0;
            }

            double numerator = 0.0;
            double denominator = 0.0;

            for (int i = 0; i < len; i++)
            {
                numerator += ms[i] * abundances[i];
                denominator += abundances[i];
            }

            // Same weighted mean as GetCentroidMass, computed again here.
            double averageMZ = numerator / denominator;

            double resultSum = 0.0;

            // Each squared distance from the mean is weighted by that row's abundance, so
            // zero-abundance rows do not affect the result.
            for (int i = 0; i < len; i++)
            {
                double tmp = averageMZ - ms[i];
                resultSum += tmp * tmp * abundances[i];
            }

            // Dividing by the total abundance, not by the row count, gives the weighted population
            // standard deviation.
            return Math.Sqrt(resultSum / denominator);
        }

        /// <summary>
        /// Fills two new arrays of equal length, one entry per row of the element, in table order
        /// (rising nucleon number). Index i in both arrays refers to the same isotope, and
        /// zero-abundance rows are included.
        /// </summary>
        public static void GetIsotopeDistribution(byte atomicNumber, out double[] mass, out double[] abundance)
        {
            object obj = _accessIndexForZ[atomicNumber];

            int startIdx = (int) obj;
            int count = GetIsotopeCount(atomicNumber);
            mass = new double[count];
            abundance = new double[count];

            // Reads the element's rows in place starting at its first row. This is correct only
            // because the element's rows are contiguous.
            for (int i = 0; i < count; i++)
            {
                Isotope isotope = _isotopes[i + startIdx];
                mass[i] = isotope.AtomicMass;
                abundance[i] = isotope.MoleFraction;
            }
        }

        /// <summary>
        /// check if this is one of the elements whose isotopes have simple pattern
        /// </summary>
        /// <param name="symbol"></param>
        /// <returns></returns>
        public static bool HasSimpleIsotopes(string symbol)
        {
            // A case-sensitive set test on symbols filled in the static constructor; a symbol not
            // in the set, or not in the table at all, gives false.
            return m_elementsWithSimpleIsotopes.Contains(symbol);
        }

        #endregion //PUBLIC METHODS

        #region PRIVATE METHODS

        /// <summary>
        /// Symbols for which HasSimpleIsotopes returns true. The static constructor fills it and
        /// nothing else changes it.
        /// </summary>
        static private readonly HashSet<String> m_elementsWithSimpleIsotopes;

        #region EMBEDDED CLASSES
        /// <summary>
        /// One row of the isotope table: atomic number, symbol, nucleon number, exact mass, mole
        /// fraction, and error values derived from the string forms.
        /// </summary>
        sealed class Isotope
        {
            /// <summary>
            /// Mass and abundance arrive as strings so that the number of written decimal places
            /// can scale the error counts. massError and abundanceError are counts in the last
            /// written digit.
            /// </summary>
            public Isotope(byte z, string symbol, ushort m, string mass, ushort massError, string abundance,
                           ushort abundanceError)
            {
                this.Z = z;
                this.E = symbol;
                this.M = m;
                // InvariantCulture makes the '.' in the table strings parse the same way under any
                // thread culture, including cultures that use ',' as the decimal separator.
                this.AtomicMass = Double.Parse(mass, CultureInfo.InvariantCulture);
                this.MoleFraction = Double.Parse(abundance, CultureInfo.InvariantCulture);
                // Example: "1.0078250319" has 10 decimals, so LastDigit gives 1e-10 and a count of
                // 6 gives 6e-10. For "12.0" with 0 the error is 0.
                AtomicMassError = LastDigit(mass) * massError;
                MoleFractionError = LastDigit(abundance) * abundanceError;
            }

            /// <summary>
            /// Z is the atomic number, E the element symbol and M the nucleon number. The lookup
            /// methods read these fields directly.
            /// </summary>
            public byte Z;
            public string E;
            public ushort M;
            /// <summary>
            /// Exact isotope mass parsed from the string; this is the value the GetMass methods
            /// return.
            /// </summary>
            public double AtomicMass;
            /// <summary>
            /// Natural mole fraction. It can be 0, as for H-3 and C-14, and the values for one
            /// element need not sum exactly to 1.
            /// </summary>
            public double MoleFraction;
            private float AtomicMassError;
            private float MoleFractionError;

            /// <summary>
            /// Z is at most 255 and so fits below 256. Distinct (M, Z) pairs therefore give
            /// distinct values of M·256 + Z.
            /// </summary>
            public override int GetHashCode()
            {
                return (M*256 + Z).GetHashCode();
            }

            /// <summary>
            /// converts the last digit to float value.
            /// </summary>
            /// <param name="number"></param>
            /// <returns></returns>
            static float LastDigit(string number)
            {
                // Takes the text after the first '.'. A string without a point would make index 1
                // throw IndexOutOfRangeException; the table's strings all contain one.
                string digits = number.Split('.')[1];
                int length = digits.Length;

                // Multiplies 1 by 0.1 once per decimal digit, giving the place value of the last
                // written digit. "0.9893" has 4 digits and gives about 1e-4, within float
                // rounding.
                float ret = 1.0f;

                for (int i = 0; i < length; i++)
                {
                    ret *= 0.1f;
                }

                return ret;
            }
        }

        #endregion //EMBEDDED CLASSES

        #region ACCESSORS

        /// <summary>
        /// Builds a new list each time, adding the symbol of the first row of each run of equal Z.
        /// The table's ordering therefore yields one entry per element.
        /// </summary>
        static private List<string> AllElements
        {
            get
            {
                List<string> elementList = new List<string>(128);
                byte lastAtomicNumber = 0;

                // lastAtomicNumber starts at 0, which no row uses, so the first row is always
                // added.
                foreach (Isotope isotope in _isotopes)
                {
                    if (isotope.Z != lastAtomicNumber)
                    {
                        elementList.Add(isotope.E);
                        lastAtomicNumber = isotope.Z;
                    }
                }

                return elementList;
            }
        }

        #endregion //ACCESSORS

        /// <summary>
        /// Resolves an element symbol and offset to its row. The offset is added to the element's
        /// first-row position without bounds checks. A mismatch in symbol shows that the offset ran
        /// into another element's rows, and an exception is thrown.
        /// </summary>
        static private Isotope GetIsotope(string symbol, byte isotopeID)
        {
            Object indexObj = _accessIndexForSymbol[symbol];
            if (indexObj == null)
            {
                throw new Exception("element " + symbol + " not found in the table");
            }

            // Start position plus offset can pass the end of the array for the last element, and
            // that raises IndexOutOfRangeException before the symbol check.
            int startIndex = (int) indexObj + isotopeID;
            Isotope isotope = _isotopes[startIndex];

            // The comparison ignores case, but the dictionary lookup before it does not, so only
            // exact-case symbols get this far.
            if (String.Compare(isotope.E, symbol, true) != 0)
            {
                throw new Exception("Now isotope is found as specified");
            }

            return isotope;
        }

        /// <summary>
        /// Same resolution as the symbol overload, keyed by atomic number. Here the guard compares
        /// Z instead of the symbol.
        /// </summary>
        static private Isotope GetIsotope(byte z, byte isotopeID)
        {
            Object indexObj = _accessIndexForZ[z];
            if (indexObj == null)
            {
                throw new Exception("element #" + z + " not found in the table");
            }

            // The offset is added to the first-row position. Example: z 8, offset 2 reaches the
            // oxygen-18 row.
            int startIndex = (int) indexObj + isotopeID;
            Isotope isotope = _isotopes[startIndex];

            // A different Z means the offset went past this element's rows into the next
            // element's.
            if (isotope.Z != z)
            {
                throw new Exception("Now isotope is found as specified");
            }

            return isotope;
        }

        #endregion //PRIVATE METHODS

        /// <summary>
        /// The isotope table. Each element's rows must stay together and in rising nucleon order,
        /// since the start indexes, counts, offsets and A+1/A+2 ratios all depend on that layout.
        /// Static field initializers run before the static constructor body, so this array is
        /// already filled when the constructor indexes it.
        /// </summary>
        static private readonly Isotope[] _isotopes =
            {
                new Isotope(1, "H", 1, "1.0078250319", 6, "0.999885", 70), // hydrogen
                new Isotope(1, "H", 2, "2.014101779", 6, "0.000115", 70), // hydrogen
                new Isotope(1, "H", 3, "3.0160492675", 11, "0.000000", 0), // hydrogen
                new Isotope(2, "He", 3, "3.0160293094", 12, "0.00000134", 3), // helium
                new Isotope(2, "He", 4, "4.0026032497", 15, "0.99999866", 3), // helium
                new Isotope(3, "Li", 6, "6.0151223", 5, "0.0759", 4), // lithium
                new Isotope(3, "Li", 7, "7.0160041", 5, "0.9241", 4), // lithium
                new Isotope(4, "Be", 9, "9.0121822", 4, "1.0000", 0), // beryllium
                new Isotope(5, "B", 10, "10.0129371", 3, "0.199", 7), // boron
                new Isotope(5, "B", 11, "11.0093055", 4, "0.801", 7), // boron
                new Isotope(6, "C", 12, "12.0", 0, "0.9893", 8), // carbon
                new Isotope(6, "C", 13, "13.003354838", 5, "0.0107", 8), // carbon
                new Isotope(6, "C", 14, "14.003241988", 4, "0.0000", 0), // carbon
                new Isotope(7, "N", 14, "14.0030740074", 18, "0.99636", 20), // nitrogen
                new Isotope(7, "N", 15, "15.000108973", 12, "0.00364", 20), // nitrogen
                new Isotope(8, "O", 16, "15.9949146223", 25, "0.99757", 16), // oxygen
                new Isotope(8, "O", 17, "16.99913150", 22, "0.00038", 1), // oxygen
                new Isotope(8, "O", 18, "17.9991604", 9, "0.00205", 14), // oxygen
                new Isotope(9, "F", 19, "18.99840320", 7, "1.0000", 0), // fluorine
                new Isotope(10, "Ne", 20, "19.992440176", 3, "0.9048", 3), // neon
                new Isotope(10, "Ne", 21, "20.99384674", 4, "0.0027", 1), // neon
                new Isotope(10, "Ne", 22, "21.99138550", 25, "0.0925", 3), // neon
                new Isotope(11, "Na", 23, "22.98976966", 26, "1.00000", 0), // sodium
                new Isotope(12, "Mg", 24, "23.98504187", 26, "0.7899", 4), // magnesium
                new Isotope(12, "Mg", 25, "24.98583700", 26, "0.1000", 1), // magnesium
                new Isotope(12, "Mg", 26, "25.98259300", 26, "0.1101", 3), // magnesium
                new Isotope(13, "Al", 27, "26.98153841", 24, "1.00000", 0), // aluminum
                new Isotope(14, "Si", 28, "27.97692649", 22, "0.92223", 19), // silicon
                new Isotope(14, "Si", 29, "28.97649468", 22, "0.04685", 8), // silicon
                new Isotope(14, "Si", 30, "29.97377018", 22, "0.03092", 11), // silicon
                new Isotope(15, "P", 31, "30.97376149", 27, "1.0000", 0), // phosphorus
                new Isotope(16, "S", 32, "31.97207073", 15, "0.9499", 26), // sulfur
                new Isotope(16, "S", 33, "32.97145854", 15, "0.0075", 2), // sulfur
                new Isotope(16, "S", 34, "33.96786687", 14, "0.0425", 24), // sulfur
                new Isotope(16, "S", 36, "35.96708088", 25, "0.0001", 1), // sulfur
                new Isotope(17, "Cl", 35, "34.96885271", 4, "0.7576", 10), // chlorine
                new Isotope(17, "Cl", 37, "36.96590260", 5, "0.2424", 10), // chlorine
                new Isotope(18, "Ar", 36, "35.96754626", 27, "0.003365", 30), // argon
                new Isotope(18, "Ar", 38, "37.9627322", 5, "0.000632", 5), // argon
                new Isotope(18, "Ar", 40, "39.962383124", 5, "0.996003", 30), // argon
                new Isotope(19, "K", 39, "38.9637069", 3, "0.932581", 44), // potassium
                new Isotope(19, "K", 40, "39.96399867", 29, "0.000117", 1), // potassium
                new Isotope(19, "K", 41, "40.96182597", 28, "0.067302", 44), // potassium
                new Isotope(20, "Ca", 40, "39.9625912", 3, "0.96941", 156), // calcium
                new Isotope(20, "Ca", 42, "41.9586183", 4, "0.00647", 23), // calcium
                new Isotope(20, "Ca", 43, "42.9587668", 5, "0.00135", 10), // calcium
                new Isotope(20, "Ca", 44, "43.9554811", 9, "0.02086", 110), // calcium
                new Isotope(20, "Ca", 46, "45.9536927", 25, "0.00004", 3), // calcium
                new Isotope(20, "Ca", 48, "47.952533", 4, "0.00187", 21), // calcium
                new Isotope(21, "Sc", 45, "44.9559102", 12, "1.0000", 0), // scandium
                new Isotope(22, "Ti", 46, "45.9526295", 12, "0.0825", 3), // titanium
                new Isotope(22, "Ti", 47, "46.9517637", 10, "0.0744", 2), // titanium
                new Isotope(22, "Ti", 48, "47.9479470", 10, "0.7372", 3), // titanium
                new Isotope(22, "Ti", 49, "48.9478707", 10, "0.0541", 2), // titanium
                new Isotope(22, "Ti", 50, "49.9447920", 11, "0.0518", 2), // titanium
                new Isotope(23, "V", 50, "49.9471627", 14, "0.00250", 4), // vanadium
                new Isotope(23, "V", 51, "50.9439635", 14, "0.99750", 4), // vanadium
                new Isotope(24, "Cr", 50, "49.9460495", 14, "0.04345", 13), // chromium
                new Isotope(24, "Cr", 52, "51.9405115", 15, "0.83789", 18), // chromium
                new Isotope(24, "Cr", 53, "52.9406534", 15, "0.09501", 17), // chromium
                new Isotope(24, "Cr", 54, "53.9388846", 15, "0.02365", 7), // chromium
                new Isotope(25, "Mn", 55, "54.9380493", 15, "1.0000", 0), // manganese
                new Isotope(26, "Fe", 54, "53.9396147", 14, "0.05845", 35), // iron
                new Isotope(26, "Fe", 56, "55.9349418", 15, "0.91754", 36), // iron
                new Isotope(26, "Fe", 57, "56.9353983", 15, "0.02119", 10), // iron
                new Isotope(26, "Fe", 58, "57.9332801", 15, "0.00282", 4), // iron
                new Isotope(27, "Co", 59, "58.9331999", 15, "1.0000", 0), // cobalt
                new Isotope(28, "Ni", 58, "57.9353477", 16, "0.680769", 89), // nickel
                new Isotope(28, "Ni", 60, "59.9307903", 15, "0.262231", 77), // nickel
                new Isotope(28, "Ni", 61, "60.9310601", 15, "0.011399", 6), // nickel
                new Isotope(28, "Ni", 62, "61.9283484", 15, "0.036345", 17), // nickel
                new Isotope(28, "Ni", 64, "63.9279692", 16, "0.009256", 9), // nickel
                new Isotope(29, "Cu", 63, "62.9296007", 15, "0.6915", 15), // copper
                new Isotope(29, "Cu", 65, "64.9277938", 19, "0.3085", 15), // copper
                new Isotope(30, "Zn", 64, "63.9291461", 18, "0.48268", 321), // zinc
                new Isotope(30, "Zn", 66, "65.9260364", 17, "0.27975", 77), // zinc
                new Isotope(30, "Zn", 67, "66.9271305", 17, "0.04102", 21), // zinc
                new Isotope(30, "Zn", 68, "67.9248473", 17, "0.19024", 123), // zinc
                new Isotope(30, "Zn", 70, "69.925325", 4, "0.00631", 9), // zinc
                new Isotope(31, "Ga", 69, "68.925581", 3, "0.60108", 9), // gallium
                new Isotope(31, "Ga", 71, "70.9247073", 20, "0.39892", 9), // gallium
                new Isotope(32, "Ge", 70, "69.9242500", 19, "0.2038", 18), // germanium
                new Isotope(32, "Ge", 72, "71.9220763", 16, "0.2731", 26), // germanium
                new Isotope(32, "Ge", 73, "72.9234595", 16, "0.0776", 8), // germanium
                new Isotope(32, "Ge", 74, "73.9211784", 16, "0.3672", 15), // germanium
                new Isotope(32, "Ge", 76, "75.9214029", 16, "0.0783", 7), // germanium
                new Isotope(33, "As", 75, "74.9215966", 18, "1.0000", 0), // arsenic
                new Isotope(34, "Se", 74, "73.9224767", 16, "0.0089", 4), // selenium
                new Isotope(34, "Se", 76, "75.9192143", 16, "0.0937", 29), // selenium
                new Isotope(34, "Se", 77, "76.9199148", 16, "0.0763", 16), // selenium
                new Isotope(34, "Se", 78, "77.9173097", 16, "0.2377", 28), // selenium
                new Isotope(34, "Se", 80, "79.9165221", 20, "0.4961", 41), // selenium
                new Isotope(34, "Se", 82, "81.9167003", 22, "0.0873", 22), // selenium
                new Isotope(35, "Br", 79, "78.9183379", 20, "0.5069", 7), // bromine
                new Isotope(35, "Br", 81, "80.916291", 3, "0.4931", 7), // bromine
                new Isotope(36, "Kr", 78, "77.920388", 7, "0.00355", 3), // krypton
                new Isotope(36, "Kr", 80, "79.916379", 4, "0.02286", 10), // krypton
                new Isotope(36, "Kr", 82, "81.9134850", 28, "0.11593", 31), // krypton
                new Isotope(36, "Kr", 83, "82.914137", 4, "0.11500", 19), // krypton
                new Isotope(36, "Kr", 84, "83.911508", 3, "0.56987", 15), // krypton
                new Isotope(36, "Kr", 86, "85.910615", 5, "0.17279", 41), // krypton
                new Isotope(37, "Rb", 85, "84.9117924", 27, "0.7217", 2), // rubidium
                new Isotope(37, "Rb", 87, "86.9091858", 28, "0.2783", 2), // rubidium
                new Isotope(38, "Sr", 84, "83.913426", 4, "0.0056", 1), // strontium
                new Isotope(38, "Sr", 86, "85.9092647", 25, "0.0986", 1), // strontium
                new Isotope(38, "Sr", 87, "86.9088816", 25, "0.0700", 1), // strontium
                new Isotope(38, "Sr", 88, "87.9056167", 25, "0.8258", 1), // strontium
                new Isotope(39, "Y", 89, "88.9058485", 26, "1.0000", 0), // yttrium
                new Isotope(40, "Zr", 90, "89.9047022", 24, "0.5145", 40), // zirconium
                new Isotope(40, "Zr", 91, "90.9056434", 23, "0.1122", 5), // zirconium
                new Isotope(40, "Zr", 92, "91.9050386", 23, "0.1715", 8), // zirconium
                new Isotope(40, "Zr", 94, "93.9063144", 26, "0.1738", 28), // zirconium
                new Isotope(40, "Zr", 96, "95.908275", 3, "0.0280", 9), // zirconium
                new Isotope(41, "Nb", 93, "92.9063762", 24, "1.0000", 0), // niobium
                new Isotope(42, "Mo", 92, "91.906810", 4, "0.1477", 31), // molybdenum
                new Isotope(42, "Mo", 94, "93.9050867", 20, "0.0923", 10), // molybdenum
                new Isotope(42, "Mo", 95, "94.9058406", 20, "0.1590", 9), // molybdenum
                new Isotope(42, "Mo", 96, "95.9046780", 20, "0.1668", 1), // molybdenum
                new Isotope(42, "Mo", 97, "96.9060201", 20, "0.0956", 5), // molybdenum
                new Isotope(42, "Mo", 98, "97.9054069", 20, "0.2419", 26), // molybdenum
                new Isotope(42, "Mo", 100, "99.907476", 6, "0.0967", 20), // molybdenum
                new Isotope(43, "Tc", 96, "96.906364", 5, "0.5", 5), // technetium
                new Isotope(43, "Tc", 98, "97.907215", 4, "0.5", 5), // technetium
                new Isotope(43, "Tc", 99, "98.9062536", 21, "0.5", 5), // technetium
                new Isotope(44, "Ru", 96, "95.907604", 9, "0.0554", 14), // ruthenium
                new Isotope(44, "Ru", 98, "97.905287", 7, "0.0187", 3), // ruthenium
                new Isotope(44, "Ru", 99, "98.9059385", 22, "0.1276", 14), // ruthenium
                new Isotope(44, "Ru", 100, "99.9042189", 22, "0.1260", 7), // ruthenium
                new Isotope(44, "Ru", 101, "100.9055815", 22, "0.1706", 2), // ruthenium
                new Isotope(44, "Ru", 102, "101.9043488", 22, "0.3155", 14), // ruthenium
                new Isotope(44, "Ru", 104, "103.905430", 4, "0.1862", 27), // ruthenium
                new Isotope(45, "Rh", 103, "102.905504", 3, "1.0000", 0), // rhodium
                new Isotope(46, "Pd", 102, "101.905607", 3, "0.0102", 1), // palladium
                new Isotope(46, "Pd", 104, "103.904034", 5, "0.1114", 8), // palladium
                new Isotope(46, "Pd", 105, "104.905083", 5, "0.2233", 8), // palladium
                new Isotope(46, "Pd", 106, "105.903484", 5, "0.2733", 3), // palladium
                new Isotope(46, "Pd", 108, "107.903895", 4, "0.2646", 9), // palladium
                new Isotope(46, "Pd", 110, "109.905153", 12, "0.1172", 9), // palladium
                new Isotope(47, "Ag", 107, "106.905093", 6, "0.51839", 8), // silver
                new Isotope(47, "Ag", 109, "108.904756", 3, "0.48161", 8), // silver
                new Isotope(48, "Cd", 106, "105.906458", 6, "0.0125", 6), // cadmium
                new Isotope(48, "Cd", 108, "107.904193", 6, "0.0089", 3), // cadmium
                new Isotope(48, "Cd", 110, "109.903006", 3, "0.1249", 18), // cadmium
                new Isotope(48, "Cd", 111, "110.904182", 3, "0.1280", 12), // cadmium
                new Isotope(48, "Cd", 112, "111.9027577", 30, "0.2413", 21), // cadmium
                new Isotope(48, "Cd", 113, "112.9044014", 30, "0.1222", 12), // cadmium
                new Isotope(48, "Cd", 114, "113.9033586", 30, "0.2873", 42), // cadmium
                new Isotope(48, "Cd", 116, "115.904756", 3, "0.0749", 18), // cadmium
                new Isotope(49, "In", 113, "112.904062", 4, "0.0429", 5), // indium
                new Isotope(49, "In", 115, "114.903879", 40, "0.9571", 5), // indium
                new Isotope(50, "Sn", 112, "111.904822", 5, "0.0097", 1), // tin
                new Isotope(50, "Sn", 114, "113.902783", 3, "0.0066", 1), // tin
                new Isotope(50, "Sn", 115, "114.903347", 3, "0.0034", 1), // tin
                new Isotope(50, "Sn", 116, "115.901745", 3, "0.1454", 9), // tin
                new Isotope(50, "Sn", 117, "116.902955", 3, "0.0768", 7), // tin
                new Isotope(50, "Sn", 118, "117.901608", 3, "0.2422", 9), // tin
                new Isotope(50, "Sn", 119, "118.903311", 3, "0.0859", 4), // tin
                new Isotope(50, "Sn", 120, "119.9021985", 27, "0.3258", 9), // tin
                new Isotope(50, "Sn", 122, "121.9034411", 29, "0.0463", 3), // tin
                new Isotope(50, "Sn", 124, "123.9052745", 15, "0.0579", 5), // tin
                new Isotope(51, "Sb", 121, "120.9038222", 26, "0.5721", 5), // antimony
                new Isotope(51, "Sb", 123, "122.9042160", 22, "0.4279", 5), // antimony
                new Isotope(52, "Te", 120, "119.904026", 11, "0.0009", 1), // tellurium
                new Isotope(52, "Te", 122, "121.9030558", 29, "0.0255", 12), // tellurium
                new Isotope(52, "Te", 123, "122.9042711", 20, "0.0089", 3), // tellurium
                new Isotope(52, "Te", 124, "123.9029188", 16, "0.0474", 14), // tellurium
                new Isotope(52, "Te", 125, "124.9044241", 20, "0.0707", 15), // tellurium
                new Isotope(52, "Te", 126, "125.9033049", 20, "0.1884", 25), // tellurium
                new Isotope(52, "Te", 128, "127.9044615", 19, "0.3174", 8), // tellurium
                new Isotope(52, "Te", 130, "129.9062229", 21, "0.3408", 62), // tellurium
                new Isotope(53, "I", 127, "126.904468", 4, "1.0000", 0), // iodine
                new Isotope(54, "Xe", 124, "123.9058954", 21, "0.000952", 3), // xenon
                new Isotope(54, "Xe", 126, "125.904268", 7, "0.000890", 2), // xenon
                new Isotope(54, "Xe", 128, "127.9035305", 15, "0.019102", 8), // xenon
                new Isotope(54, "Xe", 129, "128.9047799", 9, "0.264006", 82), // xenon
                new Isotope(54, "Xe", 130, "129.9035089", 11, "0.040710", 13), // xenon
                new Isotope(54, "Xe", 131, "130.9050828", 18, "0.212324", 30), // xenon
                new Isotope(54, "Xe", 132, "131.9041546", 15, "0.269086", 33), // xenon
                new Isotope(54, "Xe", 134, "133.9053945", 9, "0.104357", 21), // xenon
                new Isotope(54, "Xe", 136, "135.907220", 8, "0.088573", 44), // xenon
                new Isotope(55, "Cs", 133, "132.905447", 3, "1.0000", 0), // cesium
                new Isotope(56, "Ba", 130, "129.906311", 7, "0.00106", 1), // barium
                new Isotope(56, "Ba", 132, "131.905056", 3, "0.00101", 1), // barium
                new Isotope(56, "Ba", 134, "133.904504", 3, "0.02417", 18), // barium
                new Isotope(56, "Ba", 135, "134.905684", 3, "0.06592", 12), // barium
                new Isotope(56, "Ba", 136, "135.904571", 3, "0.07854", 24), // barium
                new Isotope(56, "Ba", 137, "136.905822", 3, "0.11232", 24), // barium
                new Isotope(56, "Ba", 138, "137.905242", 3, "0.71698", 42), // barium
                new Isotope(57, "La", 138, "137.907108", 4, "0.00090", 1), // lanthanum
                new Isotope(57, "La", 139, "138.906349", 4, "0.99910", 1), // lanthanum
                new Isotope(58, "Ce", 136, "135.907140", 50, "0.00185", 2), // cerium
                new Isotope(58, "Ce", 138, "137.905986", 11, "0.00251", 2), // cerium
                new Isotope(58, "Ce", 140, "139.905435", 3, "0.88450", 51), // cerium
                new Isotope(58, "Ce", 142, "141.909241", 4, "0.11114", 51), // cerium
                new Isotope(59, "Pr", 141, "140.907648", 3, "1.0000", 0), // praseodymium
                new Isotope(60, "Nd", 142, "141.907719", 3, "0.272", 5), // neodymium
                new Isotope(60, "Nd", 143, "142.909810", 3, "0.122", 2), // neodymium
                new Isotope(60, "Nd", 144, "143.910083", 3, "0.238", 3), // neodymium
                new Isotope(60, "Nd", 145, "144.912569", 3, "0.083", 1), // neodymium
                new Isotope(60, "Nd", 146, "145.913113", 3, "0.172", 3), // neodymium
                new Isotope(60, "Nd", 148, "147.916889", 4, "0.057", 1), // neodymium
                new Isotope(60, "Nd", 150, "149.920887", 4, "0.056", 2), // neodymium
                new Isotope(61, "Pm", 147, "146.9", 1, "1.0", 2), // promethium
                new Isotope(62, "Sm", 144, "143.911996", 4, "0.0307", 7), // samarium
                new Isotope(62, "Sm", 147, "146.914894", 3, "0.1499", 18), // samarium
                new Isotope(62, "Sm", 148, "147.914818", 3, "0.1124", 10), // samarium
                new Isotope(62, "Sm", 149, "148.917180", 3, "0.1382", 7), // samarium
                new Isotope(62, "Sm", 150, "149.917272", 3, "0.0738", 1), // samarium
                new Isotope(62, "Sm", 152, "151.919729", 3, "0.2675", 16), // samarium
                new Isotope(62, "Sm", 154, "153.922206", 3, "0.2275", 29), // samarium
                new Isotope(63, "Eu", 151, "150.919846", 3, "0.4781", 6), // europium
                new Isotope(63, "Eu", 153, "152.921227", 3, "0.5219", 6), // europium
                new Isotope(64, "Gd", 152, "151.919789", 3, "0.0020", 1), // gadolinium
                new Isotope(64, "Gd", 154, "153.920862", 3, "0.0218", 3), // gadolinium
                new Isotope(64, "Gd", 155, "154.922619", 3, "0.1480", 12), // gadolinium
                new Isotope(64, "Gd", 156, "155.922120", 3, "0.2047", 9), // gadolinium
                new Isotope(64, "Gd", 157, "156.923957", 3, "0.1565", 2), // gadolinium
                new Isotope(64, "Gd", 158, "157.924101", 3, "0.2484", 7), // gadolinium
                new Isotope(64, "Gd", 160, "159.927051", 3, "0.2186", 19), // gadolinium
                new Isotope(65, "Tb", 159, "158.925343", 3, "1.0000", 0), // terbium
                new Isotope(66, "Dy", 156, "155.924278", 7, "0.00056", 3), // dysprosium
                new Isotope(66, "Dy", 158, "157.924405", 4, "0.00095", 3), // dysprosium
                new Isotope(66, "Dy", 160, "159.925194", 3, "0.02329", 18), // dysprosium
                new Isotope(66, "Dy", 161, "160.926930", 3, "0.18889", 42), // dysprosium
                new Isotope(66, "Dy", 162, "161.926795", 3, "0.25475", 36), // dysprosium
                new Isotope(66, "Dy", 163, "162.928728", 3, "0.24896", 42), // dysprosium
                new Isotope(66, "Dy", 164, "163.929171", 3, "0.28260", 54), // dysprosium
                new Isotope(67, "Ho", 165, "164.930319", 3, "1.0000", 0), // holmium
                new Isotope(68, "Er", 162, "161.928775", 4, "0.00139", 5), // erbium
                new Isotope(68, "Er", 164, "163.929197", 4, "0.01601", 3), // erbium
                new Isotope(68, "Er", 166, "165.930290", 3, "0.33503", 36), // erbium
                new Isotope(68, "Er", 167, "166.932046", 3, "0.22869", 9), // erbium
                new Isotope(68, "Er", 168, "167.932368", 3, "0.26978", 18), // erbium
                new Isotope(68, "Er", 170, "169.935461", 3, "0.14910", 36), // erbium
                new Isotope(69, "Tm", 169, "168.934211", 3, "1.0000", 0), // thulium
                new Isotope(70, "Yb", 168, "167.933895", 5, "0.0013", 1), // ytterbium
                new Isotope(70, "Yb", 170, "169.934759", 3, "0.0304", 15), // ytterbium
                new Isotope(70, "Yb", 171, "170.936323", 3, "0.1428", 57), // ytterbium
                new Isotope(70, "Yb", 172, "171.936378", 3, "0.2183", 67), // ytterbium
                new Isotope(70, "Yb", 173, "172.938207", 3, "0.1613", 27), // ytterbium
                new Isotope(70, "Yb", 174, "173.938858", 3, "0.3183", 92), // ytterbium
                new Isotope(70, "Yb", 176, "175.942569", 3, "0.1276", 41), // ytterbium
                new Isotope(71, "Lu", 175, "174.9407682", 28, "0.9741", 2), // lutetium
                new Isotope(71, "Lu", 176, "175.9426827", 28, "0.0259", 2), // lutetium
                new Isotope(72, "Hf", 174, "173.940042", 4, "0.0016", 1), // hafnium
                new Isotope(72, "Hf", 176, "175.941403", 3, "0.0526", 7), // hafnium
                new Isotope(72, "Hf", 177, "176.9432204", 27, "0.1860", 9), // hafnium
                new Isotope(72, "Hf", 178, "177.9436981", 27, "0.2728", 7), // hafnium
                new Isotope(72, "Hf", 179, "178.9458154", 27, "0.1362", 2), // hafnium
                new Isotope(72, "Hf", 180, "179.9465488", 27, "0.3508", 16), // hafnium
                new Isotope(73, "Ta", 180, "179.947466", 3, "0.00012", 2), // tantalum
                new Isotope(73, "Ta", 181, "180.947996", 3, "0.99988", 2), // tantalum
                new Isotope(74, "W", 180, "179.946706", 5, "0.0012", 1), // tungsten
                new Isotope(74, "W", 182, "181.948205", 3, "0.2650", 16), // tungsten
                new Isotope(74, "W", 183, "182.9502242", 30, "0.1431", 4), // tungsten
                new Isotope(74, "W", 184, "183.9509323", 30, "0.3064", 2), // tungsten
                new Isotope(74, "W", 186, "185.954362", 3, "0.2843", 19), // tungsten
                new Isotope(75, "Re", 185, "184.952955", 3, "0.3740", 2), // rhenium
                new Isotope(75, "Re", 187, "186.9557505", 30, "0.6260", 2), // rhenium
                new Isotope(76, "Os", 184, "183.952491", 3, "0.0002", 1), // osmium
                new Isotope(76, "Os", 186, "185.953838", 3, "0.0159", 3), // osmium
                new Isotope(76, "Os", 187, "186.9557476", 30, "0.0196", 2), // osmium
                new Isotope(76, "Os", 188, "187.9558357", 30, "0.1324", 8), // osmium
                new Isotope(76, "Os", 189, "188.958145", 3, "0.1615", 5), // osmium
                new Isotope(76, "Os", 190, "189.958445", 3, "0.2626", 2), // osmium
                new Isotope(76, "Os", 192, "191.961479", 4, "0.4078", 19), // osmium
                new Isotope(77, "Ir", 191, "190.960591", 3, "0.373", 2), // iridium
                new Isotope(77, "Ir", 193, "192.962923", 3, "0.627", 2), // iridium
                new Isotope(78, "Pt", 190, "189.959930", 7, "0.00014", 1), // platinum
                new Isotope(78, "Pt", 192, "191.961035", 4, "0.00782", 7), // platinum
                new Isotope(78, "Pt", 194, "193.962663", 3, "0.32967", 99), // platinum
                new Isotope(78, "Pt", 195, "194.964774", 3, "0.33832", 10), // platinum
                new Isotope(78, "Pt", 196, "195.964934", 3, "0.25242", 41), // platinum
                new Isotope(78, "Pt", 198, "197.967875", 5, "0.07163", 55), // platinum
                new Isotope(79, "Au", 197, "196.966551", 3, "1.0000", 0), // gold
                new Isotope(80, "Hg", 196, "195.965814", 4, "0.0015", 1), // mercury
                new Isotope(80, "Hg", 198, "197.966752", 3, "0.0997", 20), // mercury
                new Isotope(80, "Hg", 199, "198.968262", 3, "0.1687", 22), // mercury
                new Isotope(80, "Hg", 200, "199.968309", 3, "0.2310", 19), // mercury
                new Isotope(80, "Hg", 201, "200.970285", 3, "0.1318", 9), // mercury
                new Isotope(80, "Hg", 202, "201.970625", 3, "0.2986", 26), // mercury
                new Isotope(80, "Hg", 204, "203.973475", 3, "0.0687", 15), // mercury
                new Isotope(81, "Tl", 203, "202.972329", 3, "0.2952", 1), // thallium
                new Isotope(81, "Tl", 205, "204.974412", 3, "0.7048", 1), // thallium
                new Isotope(82, "Pb", 204, "203.973028", 3, "0.014", 1), // lead
                new Isotope(82, "Pb", 206, "205.974449", 3, "0.241", 1), // lead
                new Isotope(82, "Pb", 207, "206.975880", 3, "0.221", 1), // lead
                new Isotope(82, "Pb", 208, "207.976636", 3, "0.524", 1), // lead
                new Isotope(83, "Bi", 209, "208.980384", 3, "1.0000", 0), // bismuth
                new Isotope(84, "Po", 209, "208.9824", 3, "1.0000", 0), // polonium
                new Isotope(85, "At", 210, "209.9871", 3, "1.0000", 0), // astatine
                new Isotope(86, "Rn", 222, "222.0175", 3, "1.0000", 0), // radon
                new Isotope(87, "Fr", 223, "223.0197", 3, "1.0000", 0), // francium
                new Isotope(88, "Ra", 226, "226.02541", 3, "1.0000", 0), // radium
                new Isotope(89, "Ac", 227, "227.02775", 3, "1.0000", 0), // actinium
                new Isotope(90, "Th", 232, "232.0380495", 22, "1.0000", 0), // thorium
                new Isotope(91, "Pa", 231, "231.03588", 2, "1.0000", 0), // protactinium
                new Isotope(92, "U", 234, "234.0409447", 22, "0.000054", 5), // uranium
                new Isotope(92, "U", 235, "235.0439222", 21, "0.007204", 6), // uranium
                new Isotope(92, "U", 238, "238.0507835", 22, "0.992742", 10), // uranium
                new Isotope(93, "Np", 237, "237.04817", 3, "1.0000", 0), // neptunium
                new Isotope(94, "Pu", 244, "244.0642", 3, "1.0000", 0), // plutonium
                new Isotope(95, "Am", 243, "243.06137", 3, "1.0000", 0), // americium
                new Isotope(96, "Cm", 247, "247.0703", 3, "1.0000", 0), // curium
                new Isotope(97, "Bk", 247, "247.0703", 3, "1.0000", 0), // berkelium
                new Isotope(98, "Cf", 251, "251.0796", 3, "1.0000", 0), // californium
                new Isotope(99, "Es", 252, "252.0828", 3, "1.0000", 0), // einsteinium
                new Isotope(100, "Fm", 257, "257.0951", 3, "1.0000", 0), // fermium
                new Isotope(101, "Md", 258, "258.0986", 3, "1.0000", 0), // mendelevium
                new Isotope(102, "No", 259, "259.1009", 3, "1.0000", 0), // nobelium
                new Isotope(103, "Lr", 260, "260.1054", 3, "1.0000", 0), // lawrencium
                new Isotope(104, "Rf", 261, "261.1087", 3, "1.0000", 0), // rutherfordium
            };

        /// <summary>
        /// Runs once before first use. It builds the two start-index maps from _isotopes, then the
        /// most-abundant offsets, then the simple-isotope set. The second step calls GetIsotope and
        /// GetIsotopeCount, so it must follow the first. An exception here makes the type unusable
        /// for the rest of the process.
        /// </summary>
        static PeriodicTable()
        {
            // n is the last row's atomic number, 104 for Rf. It is used as the dictionary capacity
            // and as the upper bound of the most-abundant loop.
            int count = _isotopes.Length;
            byte n = _isotopes[count - 1].Z;

            _accessIndexForSymbol = new Dictionary<string, int>(n);
            _accessIndexForZ = new Dictionary<byte, int>(n);

            byte i = 0;

            // A new Z marks the first row of an element. Only that row's position is stored, and
            // both maps get the same position.
            for (int pos = 0; pos < count; pos++)
            {
                Isotope newIsotope = _isotopes[pos];

                // i starts at 0 so the very first row, hydrogen, is recorded. After that, rows
                // with the same Z as the previous one are skipped.
                if (newIsotope.Z != i)
                {
                    _accessIndexForSymbol[newIsotope.E] = pos;
                    _accessIndexForZ[newIsotope.Z] = pos;

                    i = newIsotope.Z;
                }
            }

            // The loop below asks for every atomic number from 1 to n. Each number in that range
            // must therefore have rows in the table, or the dictionary lookup inside GetIsotope
            // throws here.
            m_mostAbundantIsotopeIndexes = new Dictionary<byte, byte>(n);
            for (i = 1; i <= n; i++)
            {
                byte bestIndex = 0;
                // Starts with the lightest row as the best candidate. The strict > below keeps the
                // earliest row on ties, so technetium's three 0.5 rows give offset 0, the 96 row.
                double bestAbundance = GetIsotope(i, 0).MoleFraction;

                int m = GetIsotopeCount(i);

                // Scans the remaining rows of the element by offset. For iron, 0.91754 at offset 1
                // beats 0.05845 and the later rows.
                for (byte j = 1; j < m; j++)
                {
                    Isotope iso = GetIsotope(i, j);

                    if (iso.MoleFraction > bestAbundance)
                    {
                        bestAbundance = iso.MoleFraction;
                        bestIndex = j;
                    }
                }

                // Add rather than indexer assignment: each atomic number is visited once, so a
                // duplicate key cannot occur here.
                m_mostAbundantIsotopeIndexes.Add(i, bestIndex);
            }

            // A fixed list of symbols filled by hand, not derived from the table. Changing the
            // table does not change this set.
            m_elementsWithSimpleIsotopes = new HashSet<string>();
            m_elementsWithSimpleIsotopes.Add("H");
            m_elementsWithSimpleIsotopes.Add("He");
            m_elementsWithSimpleIsotopes.Add("Li");
            m_elementsWithSimpleIsotopes.Add("Be");
            m_elementsWithSimpleIsotopes.Add("B");
            m_elementsWithSimpleIsotopes.Add("C");
            m_elementsWithSimpleIsotopes.Add("N");
            m_elementsWithSimpleIsotopes.Add("O");
            m_elementsWithSimpleIsotopes.Add("F");
            m_elementsWithSimpleIsotopes.Add("Ne");
            m_elementsWithSimpleIsotopes.Add("Na");
            m_elementsWithSimpleIsotopes.Add("Al");
            m_elementsWithSimpleIsotopes.Add("Si");
            m_elementsWithSimpleIsotopes.Add("P");
            m_elementsWithSimpleIsotopes.Add("S");
            m_elementsWithSimpleIsotopes.Add("K");
            m_elementsWithSimpleIsotopes.Add("Ca");
            m_elementsWithSimpleIsotopes.Add("Sc");
            m_elementsWithSimpleIsotopes.Add("V");
            m_elementsWithSimpleIsotopes.Add("Mn");
            m_elementsWithSimpleIsotopes.Add("Co");
            m_elementsWithSimpleIsotopes.Add("As");
            m_elementsWithSimpleIsotopes.Add("Y");
            m_elementsWithSimpleIsotopes.Add("Nb");
            m_elementsWithSimpleIsotopes.Add("Rh");
            m_elementsWithSimpleIsotopes.Add("I");
            m_elementsWithSimpleIsotopes.Add("Cs");
            m_elementsWithSimpleIsotopes.Add("La");
            m_elementsWithSimpleIsotopes.Add("Pr");
            m_elementsWithSimpleIsotopes.Add("Tb");
            m_elementsWithSimpleIsotopes.Add("Ho");
            m_elementsWithSimpleIsotopes.Add("Tm");
            m_elementsWithSimpleIsotopes.Add("Ta");
            m_elementsWithSimpleIsotopes.Add("Au");
            m_elementsWithSimpleIsotopes.Add("Bi");
            m_elementsWithSimpleIsotopes.Add("Th");
            m_elementsWithSimpleIsotopes.Add("Pa");
        }
    }
}
