/*
 * Models a chemical composition as a natural-abundance part (NaturalMolecule) plus a dictionary
 * that maps each explicitly labelled isotope to its atom count. Two parsers build it. Parse
 * expands parenthesised groups into repeated simple formulas and consumes element/number pairs.
 * ParseComplex splits on '+', strips each group's multiplier, enclosure and bracketed isotopes,
 * then parses the rest into a NaturalMolecule. Both first rewrite a standalone 'D' as "[2H]" and
 * keep that text in m_inputFormula; Formula echoes it until Add, AddElements or the internal
 * Add(NaturalMolecule, int) clears it, after which a Hill-ordered formula is composed. Counts,
 * masses and equality each combine the natural part with the isotope dictionary.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Biochemistry;

using Agilent.MassSpectrometry.DataAnalysis.MassHunter;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// A composition split in two: elements at natural isotopic abundance, delegated to
    /// NaturalMolecule, and labelled isotopes counted here. Equality, subset tests, masses and
    /// formulas all combine both parts.
    /// </summary>
    public class Molecule
    {
        #region Static

        /// <summary>
        /// This text also serves as a sentinel: ParseComplex compares a caught exception's Message
        /// with it to choose between returning null and rethrowing, so every parse rejection must
        /// throw with exactly this message.
        /// </summary>
        const string IllegalFormula = "illegal formula";

        /// <summary>
        /// Formula text as entered (after 'D' is rewritten). While it is non-null, Formula returns
        /// it instead of composing a Hill formula.
        /// </summary>
        string m_inputFormula = null;

        /// <summary>
        /// Returns null only when parsing fails; a null formula yields an empty Molecule, not null.
        /// </summary>
        public static Molecule Parse(string formula)
        {
            Molecule molecule;
            bool parseOK = Parse(formula, out molecule);
            if (parseOK)
            {
                return molecule;
            }
            else
            {
                return null;
            }

        }

        /// <summary>
        /// Key type of m_artificialIsotopes. Two instances are equal when atomic number and nucleon
        /// number match; the periodic-table isotope ID is not compared.
        /// </summary>
        class Isotope
        {
            public ushort NucleonNumber
            {
                get
                {
                    return m_nucleonNumber;
                }
            }

            /// <summary>
            /// Accepts "[13C]" or "13C": brackets are stripped, the leading digits become the
            /// nucleon number and the remainder is the element symbol. For "[13C]" this gives
            /// nucleon 13 and symbol "C". Any lookup failure is rethrown with the IllegalFormula
            /// message.
            /// </summary>
            public static Isotope Parse(string symbol)
            {
                symbol = symbol.Trim();
                if (symbol.StartsWith("["))
                {
                    symbol = symbol.TrimStart('[');
                    symbol = symbol.TrimEnd(']');
                }

                // The nucleon number must come first, so "[C13]" is rejected here.
                if (!Char.IsDigit(symbol, 0))
                {
                    throw new Exception(IllegalFormula);
                }

                Isotope isotope = new Isotope();
                // ExtractLeadingNumber also removes the digits from symbol, which leaves only the
                // element symbol for the lookups below.
                isotope.m_nucleonNumber = (ushort)ExtractLeadingNumber(ref symbol);
                try
                {
                    isotope.m_atomicNumber = PeriodicTable.GetAtomicNumber(symbol);
                    // The isotope ID is what PeriodicTable.GetMass needs later to price this
                    // isotope in MassOfArtificialIstopes.
                    isotope.m_isotopeIDInPeriodicTable = PeriodicTable.GetIsotopeID(
                        isotope.m_nucleonNumber,
                        isotope.m_atomicNumber
                        );
                }
                catch
                {
                    throw new Exception(IllegalFormula);
                }
                return isotope;
            }

            public string Formula
            {
                get
                {
                    // Deuterium is written back as "D", so "[2H]" parsed in comes out as "D" in
                    // Elememts and Hill formulas.
                    if (m_atomicNumber == 1 && m_nucleonNumber == 2)
                    {
                        return "D";
                    }
                    else
                    {
                        // For example, atomic number 6 with nucleon 13 renders as "[13C]".
                        return "[" + m_nucleonNumber + PeriodicTable.GetSymbol(m_atomicNumber) + "]";
                    }
                }
            }

            #region IEquatable<Isotope> Members

            public override bool Equals(object obj)
            {
                Isotope another = obj as Isotope;
                return Equals(another);
            }

            public bool Equals(Isotope another)
            {
                if (Object.ReferenceEquals(this, another))
                {
                    return true;
                }

                if (another == null)
                {
                    return false;
                }

                // The periodic-table isotope ID is left out; it is derived from these two values
                // in Parse.
                return (m_atomicNumber == another.m_atomicNumber)
                    && (m_nucleonNumber == another.m_nucleonNumber);
            }

            public static bool operator ==(Isotope ion1, Isotope ion2)
            {
                // The casts to object compare references, so this check does not call this
                // operator again.
                if ((object)ion1 == (object)ion2)
                {
                    return true;
                }

                if (((object)ion1 == null) || ((object)ion2 == null))
                {
                    return false;
                }

                return ion1.Equals(ion2);
            }

            public static bool operator !=(Isotope ion1, Isotope ion2)
            {
                return !(ion1 == ion2);
            }

            public override int GetHashCode()
            {
                // Equal isotopes always share an atomic number, so hashing it alone still agrees
                // with Equals; 12C and 13C share a hash bucket and Equals separates them.
                return m_atomicNumber.GetHashCode();//not strictly correct
            }

            #endregion
            public byte AtomicNumber
            {
                get
                {
                    return m_atomicNumber;
                }
            }

            public byte IsotopeIDInPeriodicTable
            {
                get
                {
                    return m_isotopeIDInPeriodicTable;
                }
            }

            byte m_atomicNumber;
            /// <summary>
            /// Stays 0xff until Parse fills it from the periodic table.
            /// </summary>
            byte m_isotopeIDInPeriodicTable = 0xff;
            ushort m_nucleonNumber;
        }

		/// <summary>
		/// Always sets molecule, even on failure. Null or blank input succeeds with an empty
		/// molecule. Otherwise 'D' is rewritten, the text is remembered, spaces are removed and the
		/// formula is reduced to a symbol-to-count table. Each symbol is then routed: bracketed
		/// symbols become Isotope keys, known element symbols go to the natural part, and anything
		/// else stops with false. Entries added before a failure remain in the returned molecule.
		/// </summary>
		internal static bool Parse( string formula, out Molecule molecule )
        {
            molecule = new Molecule();
            if (formula == null)
            {
                return true;
            }

            formula = ReplaceD(formula);

            // Captured before spaces are removed, so Formula echoes the caller's spacing, with any
            // 'D' already expanded.
            molecule.m_inputFormula = (string)formula.Clone();
            formula = formula.Replace(" ", "");
            if (formula.Length == 0)
            {
                return true;
            }
            Dictionary<string, ushort> elementCounts = new Dictionary<string, ushort>();
            bool parseOK = Parse(formula, elementCounts);
            if (!parseOK)
            {
                return false;
            }
            // Keys are symbol text as ConsumeElement cut it, so "Cl" and "[37Cl]" are distinct
            // entries.
            foreach( var symbol in elementCounts.Keys )
            {
                string actualSymbol = symbol;
                ushort counts = elementCounts[actualSymbol];

                // ConsumeElement keeps the brackets, so a bracketed key is an isotope label such
                // as "[13C]".
                if (actualSymbol.StartsWith("["))
                {
                    Isotope isotope = null;
                    try
                    {
                        isotope = Isotope.Parse(actualSymbol);
                    }
                    catch
                    {
                        parseOK = false;
                        break;
                    }

                    molecule.m_artificialIsotopes.Add(isotope, counts);
                }
                else if (PeriodicTable.Contains(actualSymbol))
                {
                    molecule.m_naturalPart.AddElements(actualSymbol, counts);
                }
                else
                {
                    parseOK = false;
                    break;
                }
            }

            return parseOK;
        }

        /// <summary>
        /// Expands brackets into simple formulas, parses each and sums the counts per symbol.
        /// "Ca(OH)2" becomes "Ca", "OH", "OH", then Ca 1, O 2, H 2. Any failure in either step
        /// returns false at once, and elementCounts may then be partly filled.
        /// </summary>
        private static bool Parse(string formula, Dictionary<string, ushort> elementCounts)
        {
            List<string> simpleFormulas = new List<string>();
            bool OK = ParseToSimpleFormulas(formula, simpleFormulas);
            if (!OK)
            {
                return false;
            }

            foreach( string simple in simpleFormulas )
            {
                Dictionary<string, ushort> localCounts = new Dictionary<string, ushort>();
                OK = ParseSimpleFormula(simple, localCounts);
                if (!OK)
                {
                    return false;
                }

                foreach( string symbol in localCounts.Keys )
                {
                    ushort count = localCounts[symbol];
                    // Zero counts are dropped, so "C4H0" contributes no H entry at all.
                    if (count > 0)
                    {
                        if (elementCounts.ContainsKey(symbol))
                        {
                            elementCounts[symbol] = (ushort)(elementCounts[symbol] + count);
                        }
                        else
                        {
                            elementCounts.Add(symbol, count);
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Alternates ConsumeElement and ConsumeNumber until the text is used up. "C2H5" gives C 2
        /// and H 5; a repeated symbol, as in "CH3CH2", is summed to C 2 and H 5. The loop stops at
        /// the first failure and returns that flag.
        /// </summary>
        private static bool ParseSimpleFormula(string formula, Dictionary<string, ushort> elementCounts)
        {
            bool OK = true;
            while (formula.Length > 0)
            {
                string element = Molecule.ConsumeElement(ref formula, out OK);
                if (!OK)
                {
                    break;
                }

                ushort count = Molecule.ConsumeNumber(ref formula, out OK);
                if (!OK)
                {
                    break;
                }

                if (elementCounts.ContainsKey(element))
                {
                    elementCounts[element] = (ushort)(elementCounts[element] + count);
                }
                else
                {
                    elementCounts.Add(element, count);
                }
            }

            return OK;
        }

        /// <summary>
        /// Handles one level of round brackets. On each pass the first '(' is paired with the first
        /// ')'. Text before the '(' becomes its own simple formula, and the inner text is added as
        /// many times as the number after ')'. Anything after the last group is added at the end.
        /// Without ')' the whole formula is one simple formula.
        /// </summary>
        private static bool ParseToSimpleFormulas(string formula, List<string> simpleFormulas)
        {
            if (!formula.Contains(")"))
            {
                simpleFormulas.Add(formula);
                return true;
            }
            int closeBracketIndex = formula.IndexOf(')');
            bool OK = true;
            do
            {
                int openBracketIndex = formula.IndexOf('(');
                // Rejects a missing '(', a '(' after the ')', and empty groups. For "Ca(OH)2",
                // open 2 and close 5 pass; "()" gives open 0 and close 1, and 0 > -1 fails.
                if (openBracketIndex < 0 || openBracketIndex > closeBracketIndex - 2)
                {
                    OK = false;
                    break;
                }

                if (openBracketIndex > 0)
                {
                    string leading = formula.Substring(0, openBracketIndex);
                    simpleFormulas.Add(leading);
                    formula = formula.Substring(openBracketIndex);
                    // The leading text has been cut off, so the close index is shifted by the same
                    // amount to keep pointing at ')'.
                    closeBracketIndex -= openBracketIndex;
                    openBracketIndex = 0;
                }

                // With the '(' now at index 0, "(OH)2" and close index 3 give the inner text "OH".
                string simpleFormula = formula.Substring(1, closeBracketIndex - 1 - openBracketIndex);
                formula = formula.Substring(closeBracketIndex + 1);
                // With no digits after ')' the multiplier defaults to 1. A multiplier of 0 adds no
                // copies, so the group contributes nothing.
                ushort times = Molecule.ConsumeNumber(ref formula, out OK);
                if (!OK)
                {
                    break;
                }

                for (int i = 0; i < times; i++)
                {
                    simpleFormulas.Add(simpleFormula);
                }

                // The search restarts on the shortened remainder; a new '(' is found at the top of
                // the loop.
                closeBracketIndex = formula.IndexOf(')');
            } while (closeBracketIndex >= 0);

            // Trailing text after the last group, such as "Cl" in "(CH3)2Cl".
            if (formula.Length > 0)
            {
                simpleFormulas.Add(formula);
            }

            return OK;
        }

        /// <summary>
        /// Cuts one symbol off the front of formula. A bracketed isotope is taken through its ']'.
        /// Otherwise the symbol is one character, or two when the second character is a lowercase
        /// letter, so "Cl2" yields "Cl" and "CO" yields "C".
        /// </summary>
        private static string ConsumeElement(ref string formula, out bool OK)
        {
            OK = true;
            int endPosition = -1;

            if (formula.StartsWith("["))
            {
                int closeBracketIndex = formula.IndexOf("]");
                // IndexOf returns -1 when ']' is missing. An index below 3 also means fewer than
                // two characters inside, so "[2H]" (index 3) is the shortest accepted form.
                if (closeBracketIndex < 3)
                {
                    OK = false;
                    return null;
                }
                endPosition = closeBracketIndex + 1;
            }
            else
            {
                int length = formula.Length;
                if (length == 1)
                {
                    endPosition = 1;
                }
                else
                {
                    char c = formula[1];
                    bool two = Char.IsLetter(c) && Char.IsLower(c);
                    endPosition = two ? 2 : 1;
                }
            }
            string result = formula.Substring(0, endPosition);
            formula = formula.Substring(endPosition);
            return result;
        }

        /// <summary>
        /// Reads the leading digits of formula and removes them. With no digits, or an empty
        /// string, it returns 1 and leaves formula unchanged. "12H" yields 12 and leaves "H".
        /// </summary>
        private static ushort ConsumeNumber(ref string formula, out bool OK)
        {
            OK = true;
            int length = formula.Length;
            if (length == 0)
            {
                return 1;
            }

            int numberEnd = length;
            int index = 0;
            for (index = 0; index < length; index++)
            {
                if (!Char.IsDigit(formula, index))
                {
                    numberEnd = index;
                    break;
                }
            }

            ushort number = 1;
            if (numberEnd > 0)
            {
                try
                {
                    // A value above 65535 makes ushort.Parse throw, which is reported through OK =
                    // false rather than as an exception.
                    number = ushort.Parse(formula.Substring(0, numberEnd));
                }
                catch
                {
                    OK = false;
                }

                formula = formula.Substring(numberEnd);
            }
            return number;
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Fields are initialised inline, so a new instance is an empty composition with Formula ""
        /// from the Hill composer.
        /// </summary>
        public Molecule()
        {
        }
        #endregion

        #region Operators
        /// <summary>
        /// increase ('decrease' if amount is negative) the specified molecule, and update the description in place.
        /// </summary>
        /// <param name="another"></param>
        /// <param name="amount"></param>
        public void Add(Molecule another, int amount)
        {
            // Cleared before the zero check, so even a no-op call switches Formula over to the
            // composed Hill formula.
            m_inputFormula = null;
            if (amount == 0)
            {
                return;
            }
            // Natural elements are combined by NaturalMolecule; only the labelled isotopes are
            // handled in this method.
            m_naturalPart.Add(another.m_naturalPart, amount);

            foreach (Isotope key in another.m_artificialIsotopes.Keys)
            {
                int oldCount = 0;
                if (m_artificialIsotopes.ContainsKey(key))
                {
                    oldCount = m_artificialIsotopes[key];
                }
                // amount scales the other molecule's count and may be negative. With 2 [13C] here,
                // 1 in another and amount -3, the result is -1 and the call throws.
                int newCount = oldCount + (amount * another.m_artificialIsotopes[key]);
                if (newCount < 0)
                {
                    UserMessage msg = new UserMessage(ProgramModule.BaseMsUtils, BaseMsUtilsMessage.NotEnoughArtificialAtomsToSubtract);
                    throw new MSDAApplicationException(msg);
                }

                // A count that reaches zero is removed from the dictionary, so Count reflects
                // isotope kinds actually present for Equals and IsSubsetOf.
                if (newCount == 0)
                {
                    if (oldCount > 0)
                    {
                        m_artificialIsotopes.Remove(key);
                    }
                }
                else
                {
                    if (oldCount > 0)
                    {
                        m_artificialIsotopes[key] = (ushort)newCount;
                    }
                    else
                    {
                        m_artificialIsotopes.Add(key, (ushort)newCount);
                    }
                }
            }
        }

        /// <summary>
        /// Adds or subtracts atoms of one symbol. "D" and bracketed labels go to the isotope
        /// dictionary, which throws if a count would drop below zero and removes an entry that
        /// reaches zero; every other symbol is handed to the natural part.
        /// </summary>
        public void AddElements(string symbol, int amount)
        {
            m_inputFormula = null;
            if (amount == 0)
            {
                return;
            }

            symbol = symbol.Trim();

            // Only a bare "D" is aliased; "[2H]" already takes the bracket branch below.
            if (symbol == "D")
            {
                symbol = "[2H]";
            }

            if (symbol.StartsWith("["))
            {
                Isotope isotope = Isotope.Parse(symbol);
                int oldCount = 0;
                if (m_artificialIsotopes.ContainsKey(isotope))
                {
                    oldCount = m_artificialIsotopes[isotope];
                }
                int newCount = oldCount + amount;
                if (newCount < 0)
                {
                    UserMessage msg = new UserMessage(ProgramModule.BaseMsUtils, BaseMsUtilsMessage.NotEnoughArtificialAtomsToSubtract);
                    throw new MSDAApplicationException(msg);
                }

                if (newCount == 0)
                {
                    m_artificialIsotopes.Remove(isotope);
                }
                else
                {
                    m_artificialIsotopes[isotope] = (ushort)newCount;
                }
                return;
            }
            m_naturalPart.AddElements(symbol, amount);
        }

        #region IEquatable<Molecule> Members

        /// <summary>
        /// A non-Molecule argument becomes null through 'as', and Equals(Molecule) then returns
        /// false.
        /// </summary>
        public override bool Equals(object obj)
        {
            Molecule another = obj as Molecule;
            return Equals(another);
        }

        /// <summary>
        /// Natural parts must be equal and the isotope dictionaries must hold the same keys with
        /// the same counts. Because Count is compared first, checking that each of another's keys
        /// is here with the same count is enough to prove the key sets match.
        /// </summary>
        public bool Equals(Molecule another)
        {
            if (Object.ReferenceEquals(this, another))
            {
                return true;
            }

            if (another == null)
            {
                return false;
            }

            if (!m_naturalPart.Equals(another.m_naturalPart))
            {
                return false;
            }

            if (m_artificialIsotopes.Count != another.m_artificialIsotopes.Count)
            {
                return false;
            }
            bool OK = true;
            foreach (Isotope isotope in another.m_artificialIsotopes.Keys)
            {
                if (!m_artificialIsotopes.ContainsKey(isotope))
                {
                    OK = false;
                    break;
                }

                if (m_artificialIsotopes[isotope] != another.m_artificialIsotopes[isotope])
                {
                    OK = false;
                    break;
                }
            }
            return OK;
        }

        /// <summary>
        /// The casts to object compare references, so this check does not call this operator again.
        /// </summary>
        public static bool operator ==(Molecule ion1, Molecule ion2)
        {
            if ((object)ion1 == (object)ion2)
            {
                return true;
            }

            if (((object)ion1 == null) || ((object)ion2 == null))
            {
                return false;
            }

            return ion1.Equals(ion2);
        }

        public static bool operator !=(Molecule ion1, Molecule ion2)
        {
            return !(ion1 == ion2);
        }

        /// <summary>
        /// Addition does not depend on order, so the dictionary's enumeration order cannot change
        /// the result. Each isotope hash is weighted by its count.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = m_naturalPart.GetHashCode();

            foreach (Isotope isotope in m_artificialIsotopes.Keys)
            {
                hash = hash + isotope.GetHashCode() * m_artificialIsotopes[isotope];
            }

            return hash;
        }
        #endregion //IEquatable<Molecule> Members
        #endregion //Operators

        #region Properties
        /// <summary>
        /// Isotope keys are shared rather than copied; their fields are private to Isotope and are
        /// assigned only in Isotope.Parse.
        /// </summary>
        public Molecule Clone()
        {
            Molecule copy = new Molecule();
            copy.m_naturalPart = m_naturalPart.Clone();
            copy.m_inputFormula = m_inputFormula;

            int isotopeCount = m_artificialIsotopes.Count;
            copy.m_artificialIsotopes = new Dictionary<Isotope, ushort>(isotopeCount);
            foreach (Isotope isotope in m_artificialIsotopes.Keys)
            {
                copy.m_artificialIsotopes.Add(isotope, m_artificialIsotopes[isotope]);
            }
            return copy;
        }

        /// <summary>
        /// Natural atoms plus labelled atoms: C6H6 with 2 [13C] counts 12 + 2 = 14.
        /// </summary>
        public int AtomCount
        {
            get
            {
                int atomCount = m_naturalPart.AtomCount;
                foreach (ushort countOfIsotope in m_artificialIsotopes.Values)
                {
                    atomCount = atomCount + countOfIsotope;
                }
                return atomCount;
            }
        }

        /// <summary>
        /// Electrons of the neutral molecule. Each labelled atom adds its atomic number, so 2 [2H]
        /// add 2.
        /// </summary>
        public int ElectronCount
        {
            get
            {
                int electronCount = m_naturalPart.ElectronCount;
                foreach (Isotope isotope in m_artificialIsotopes.Keys)
                {
                    electronCount = electronCount + isotope.AtomicNumber * m_artificialIsotopes[isotope];
                }
                return electronCount;
            }
        }

        /// <summary>
        /// True when the natural part is a subset and every isotope here is also in the parent with
        /// a count no larger. Having more isotope kinds than the parent fails early.
        /// </summary>
        public bool IsSubsetOf(Molecule potentialParent)
        {
            if (!m_naturalPart.IsSubsetOf(potentialParent.m_naturalPart))
            {
                return false;
            }

            if (m_artificialIsotopes.Count > potentialParent.m_artificialIsotopes.Count)
            {
                return false;
            }
            bool OK = true;
            foreach (Isotope isotope in m_artificialIsotopes.Keys)
            {
                if (!potentialParent.m_artificialIsotopes.ContainsKey(isotope))
                {
                    OK = false;
                    break;
                }

                if (m_artificialIsotopes[isotope] > potentialParent.m_artificialIsotopes[isotope])
                {
                    OK = false;
                    break;
                }
            }

            return OK;
        }

        /// <summary>
        /// Natural symbols come first, in the key order of the natural part's sorted table,
        /// followed by isotope labels in dictionary order. H2O with one [13C] gives "H", "O",
        /// "[13C]".
        /// </summary>
        public string[] Elememts
        {
            get
            {
                int count = m_naturalPart.ElementCounts.Count + m_artificialIsotopes.Count;
                string[] symbols = new string[count];
                int index = 0;
                foreach (byte atomicNumberOfElement in m_naturalPart.ElementCounts.Keys)
                {
                    symbols[index++] = PeriodicTable.GetSymbol(atomicNumberOfElement);
                }
                foreach (Isotope isotope in m_artificialIsotopes.Keys)
                {
                    symbols[index++] = isotope.Formula;
                }
                return symbols;
            }
        }

        /// <summary>
        /// "D" is aliased to "[2H]", and any text containing '[' is treated as an isotope label. An
        /// unlisted isotope counts 0. Other symbols are looked up by atomic number in the natural
        /// part.
        /// </summary>
        public int GetAtomCountOf(string element)
        {
            if (element == "D")
            {
                element = "[2H]";
            }
            if (element.Contains("["))//artifical
            {
                Isotope isotope = Isotope.Parse(element);
                if (isotope == null)
                {
                    throw new Exception("Illegal symbol for element");
                }

                if (m_artificialIsotopes.ContainsKey(isotope))
                {
                    return m_artificialIsotopes[isotope];
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                byte atomicNumber = PeriodicTable.GetAtomicNumber(element);
                return m_naturalPart.GetAtomCountOf(atomicNumber);
            }
        }

        /// <summary>
        /// A labelled isotope has a single exact mass, so the same isotope mass sum is added to
        /// each natural mass variant below.
        /// </summary>
        public double MonoisotopicMass
        {
            get
            {
                return m_naturalPart.MonoisotopicMass + this.MassOfArtificialIstopes;
            }
        }

        public double CentroidMass
        {
            get
            {
                return m_naturalPart.CentroidMass + this.MassOfArtificialIstopes;
            }
        }

        /// <summary>
        /// Integer counterpart: natural nominal mass plus the rounded isotope masses.
        /// </summary>
        public int MonoisotopicNominalMass
        {
            get
            {
                return m_naturalPart.MonoisotopicNominalMass + this.NominalMassOfArtificialIstopes;
            }
        }

        public double LowestIsotopeMass
        {
            get
            {
                return m_naturalPart.LowestIsotopeMass + this.MassOfArtificialIstopes;
            }
        }

        public int LowestIsotopeNominalMass
        {
            get
            {
                return m_naturalPart.LowestIsotopeNominalMass + this.NominalMassOfArtificialIstopes;
            }
        }

        /// <summary>
        /// Sums count times exact mass for each labelled isotope, found by atomic number and
        /// periodic-table isotope ID; 2 [13C] add twice the 13C mass.
        /// </summary>
        public double MassOfArtificialIstopes
        {
            get
            {
                double mass = 0;
                foreach (Isotope isotope in m_artificialIsotopes.Keys)
                {
                    mass += m_artificialIsotopes[isotope]
                        * PeriodicTable.GetMass(
                            isotope.AtomicNumber,
                            isotope.IsotopeIDInPeriodicTable);
                }
                return mass;
            }
        }

        public int NominalMassOfArtificialIstopes
        {
            get
            {
                int mass = 0;
                foreach (Isotope isotope in m_artificialIsotopes.Keys)
                {
                    // Adding 0.5 before the int cast rounds a positive mass to the nearest
                    // integer: 13.00335 becomes 13.50335, which truncates to 13.
                    int nominalMass = (int)(0.5 + PeriodicTable.GetMass(
                        isotope.AtomicNumber,
                        isotope.IsotopeIDInPeriodicTable));
                    mass += m_artificialIsotopes[isotope] * nominalMass;
                }
                return mass;
            }
        }

        /// <summary>
        /// Computed on the chemically equivalent natural molecule, in which each labelled isotope
        /// counts as its plain element.
        /// </summary>
        public float DoubleBondEquivalent
        {
            get
            {
                return ChemicallyEquivalent.DoubleBondEquivalent;
            }
        }

        public float RelativeDoubleBondEquivalent
        {
            get
            {
                return ChemicallyEquivalent.RelativeDoubleBondEquivalent;
            }
        }

        /// <summary>
        /// Returns the parsed text while the molecule is unchanged by the clearing Add methods;
        /// otherwise the Hill formula.
        /// </summary>
        public string Formula
        {
            get
            {
                if (m_inputFormula != null)
                {
                    return m_inputFormula;
                }
                return HillFormula;
            }
        }

        /// <summary>
        /// With no labelled isotopes this returns this same instance, not a copy. Otherwise it
        /// returns a new molecule whose isotopes are folded into the natural part, and that
        /// molecule has no input formula.
        /// </summary>
        public Molecule GetChemicallyEquivalentNaturalMolecule()
        {
            if (m_artificialIsotopes == null || m_artificialIsotopes.Count==0)
            {
                return this;
            }

            Molecule newMolecule = new Molecule();
            newMolecule.m_naturalPart = ChemicallyEquivalent;
            return newMolecule;
        }

        public bool ContainsArtificalElements()
        {
            return m_artificialIsotopes != null && m_artificialIsotopes.Count > 0;
        }

        /// <summary>
        /// Any labelled isotope yields AllElements; otherwise the natural part decides.
        /// </summary>
        public Agilent.MassSpectrometry.DataAnalysis.MassHunter.IsotopeCharacteristics GetIsotopeCharacter()
        {
            if (ContainsArtificalElements())
            {
                return IsotopeCharacteristics.AllElements;
            }

            return m_naturalPart.GetIsotopeCharacter();
        }
        #endregion //Properties

        /// <summary>
        /// Elements at natural abundance; mass and isotope-pattern questions for these atoms are
        /// delegated to NaturalMolecule.
        /// </summary>
        NaturalMolecule m_naturalPart = new NaturalMolecule();
        /// <summary>
        /// Labelled isotope mapped to its atom count. Keys are compared by atomic number and
        /// nucleon number.
        /// </summary>
        Dictionary<Isotope, ushort> m_artificialIsotopes = new Dictionary<Isotope, ushort>();

        #region Internals and Privates
        /// <summary>
        /// Clears the input formula even when amount is 0, matching the public Add.
        /// </summary>
        internal void Add(NaturalMolecule m, int amount)
        {
            m_inputFormula = null;
            if (amount == 0)
            {
                return;
            }

            m_naturalPart.Add(m, amount);
        }

        /// <summary>
        /// Returns the live instance, not a copy.
        /// </summary>
        internal NaturalMolecule NaturalPart
        {
            get
            {
                return m_naturalPart;
            }
        }

        /// <summary>
        /// Sums another molecule in with factor 1. It leaves m_inputFormula alone, so ParseComplex
        /// keeps the caller's text while it accumulates groups.
        /// </summary>
        void Add(Molecule another)
        {
            m_naturalPart.Add(another.m_naturalPart);

            foreach (Isotope isotope in another.m_artificialIsotopes.Keys)
            {
                if (m_artificialIsotopes.ContainsKey(isotope))
                {
                    ushort newAmount
                        = (ushort)(m_artificialIsotopes[isotope] + another.m_artificialIsotopes[isotope]);
                    m_artificialIsotopes[isotope] = newAmount;
                }
                else
                {
                    m_artificialIsotopes.Add(
                        isotope,
                        another.m_artificialIsotopes[isotope]);
                }
            }
        }

        public string HillFormula
        {
            get
            {
                return ComposeHillFormula(m_naturalPart.ElementCounts, m_artificialIsotopes);
            }
        }

        /// <summary>
        /// Hill formula for natural elements alone, composed with an empty isotope table.
        /// </summary>
        internal static string ComposeHillFormula(SortedList<byte, ushort> naturalElements)
        {
            return ComposeHillFormula(
                naturalElements,
                new Dictionary<Isotope, ushort>(1));
        }

        /// <summary>
        /// Builds one formatted piece and one sort key per natural element and per isotope, then
        /// sorts both arrays together by key. Keys for "C2H6O" plus one [13C] are "A000", "Aa000",
        /// "O000" and "A013", which sort to "C2[13C]H6O". Without carbon, symbols sort
        /// alphabetically, so NaCl becomes "ClNa".
        /// </summary>
        static string ComposeHillFormula(
            SortedList<byte, ushort> naturalElements,
            Dictionary<Isotope, ushort> artificialElements)
        {
            bool carbonExist = false;
            foreach (byte atomicNumber in naturalElements.Keys)
            {
                if (atomicNumber == 6)
                {
                    carbonExist = true;
                    break;
                }
            }
            // Labelled carbon alone also triggers carbon-first ordering, so "[13C]O2" keeps carbon
            // in front.
            if (!carbonExist)
            {
                foreach (Isotope isotope in artificialElements.Keys)
                {
                    if (isotope.AtomicNumber == 6)
                    {
                        carbonExist = true;
                        break;
                    }
                }
            }

            int atomCount = naturalElements.Count + artificialElements.Count;
            string[] symbols = new string[atomCount];
            string[] keys = new string[atomCount];

            int index = 0;
            foreach (byte atomicNumberOfElement in naturalElements.Keys)
            {
                string symbol = FormatElementFormula(
                    PeriodicTable.GetSymbol(atomicNumberOfElement),
                    naturalElements[atomicNumberOfElement]
                    );
                symbols[index] = symbol;

                // Natural elements use nucleon number 0 (suffix "000"), so each sorts before any
                // labelled isotope of the same element.
                string sortKey = GetHillsRuleSortingKey(atomicNumberOfElement, 0, carbonExist);
                keys[index] = sortKey;

                index++;
            }
            foreach (Isotope isotope in artificialElements.Keys)
            {
                string symbol = FormatElementFormula(
                    isotope.Formula,
                    artificialElements[isotope]);
                symbols[index] = symbol;

                string sortKey = GetHillsRuleSortingKey(isotope.AtomicNumber, isotope.NucleonNumber, carbonExist);
                keys[index] = sortKey;

                index++;
            }

            // Array.Sort with a keys array reorders symbols in step with the sorted keys.
            Array.Sort<string, string>(keys, symbols);

            StringBuilder result = new StringBuilder();
            foreach (string symbol in symbols)
            {
                result.Append(symbol);
            }

            return result.ToString();
        }

        /// <summary>
        /// With carbon present, C maps to "A" and H to "Aa", placing them first and second ahead of
        /// all other symbols, which sort alphabetically. The nucleon number is zero-padded to three
        /// digits so that string order follows numeric order: CH3 plus [2H] gives "A000", "Aa000",
        /// "Aa002", which produces "CH3D".
        /// </summary>
        static string GetHillsRuleSortingKey(byte atomicNumber, ushort nucleonNumber, bool carbonExists)
        {
            string elementOrderKey = null;
            if (carbonExists)
            {
                if (atomicNumber == 1 || atomicNumber == 6)
                {
                    if (atomicNumber == 1)
                    {
                        elementOrderKey = "Aa"; //to make H (atomicNumber is 1) the second in the list
                    }
                    else
                    {
                        elementOrderKey = "A";//to Make C (atomicNumber is 6) the first in the list
                    }
                }
                else
                {
                    elementOrderKey = PeriodicTable.GetSymbol(atomicNumber);
                }
            }
            else
            {
                elementOrderKey = PeriodicTable.GetSymbol(atomicNumber);
            }

            string isotopeOrdorKey = null;
            // Padding examples: 2 becomes "002", 13 becomes "013" and 127 stays "127".
            if (nucleonNumber >=100 )
            {
                isotopeOrdorKey = nucleonNumber.ToString();
            }
            else if (nucleonNumber >= 10) 
            {
                isotopeOrdorKey = "0" + nucleonNumber.ToString();
            }
            else
            {
                isotopeOrdorKey = "00" + nucleonNumber.ToString();
            }

            return elementOrderKey + isotopeOrdorKey;

        }

        /// <summary>
        /// A zero count produces an empty piece, so the element vanishes from the formula; a count
        /// of 1 is written without a digit, and larger counts are appended, as in "C2".
        /// </summary>
        static string FormatElementFormula(string symbol, int count)
        {
            if (count < 0)
            {
                throw new Exception();
            }
            else if (count == 0)
            {
                return "";
            }
            else if (count == 1)
            {
                return symbol;
            }
            else
            {
                return symbol +count;
            }
        }

        /// <summary>
        /// Each labelled isotope's count is added to its plain element in a clone, so C6H6 with 2
        /// [13C] becomes C8H6 while m_naturalPart itself is left unchanged.
        /// </summary>
        NaturalMolecule ChemicallyEquivalent
        {
            get
            {
                NaturalMolecule chemEquiNaturalMolcule = m_naturalPart.Clone();
                foreach (Isotope isotope in m_artificialIsotopes.Keys)
                {
                    chemEquiNaturalMolcule.AddElements(
                        isotope.AtomicNumber,
                        m_artificialIsotopes[isotope]);
                }

                return chemEquiNaturalMolcule;
            }
        }
        /// <summary>
        /// Multiply multiplier to the current molecule, and update the description in place.
        /// 
        /// Al2O3 multiply 2 -> Al4O6
        /// Al2O3 multiply 1 -> Al2O3 (unchanged)
        /// Al2O3 multiply 0 -> unspecified (changed to zero length)
        /// </summary>
        /// <param name="multiplier">multiplier</param>
        void Multiply(int multiplier)
        {
            // Zero empties both parts rather than scaling them.
            if (multiplier == 0)
            {
                m_naturalPart = new NaturalMolecule();
                m_artificialIsotopes = new Dictionary<Isotope, ushort>(0);
                return;
            }

            if (multiplier == 1)
            {
                return;
            }

            // The natural part is rebuilt by adding the old one multiplier times; with 3, C2
            // becomes C6.
            NaturalMolecule natural = m_naturalPart;
            m_naturalPart = new NaturalMolecule();
            for (int i = 0; i < multiplier; i++)
            {
                m_naturalPart.Add(natural);
            }

            if (m_artificialIsotopes.Count > 0)
            {
                int atomTypeCount = m_artificialIsotopes.Count;
                Isotope[] isotopes = new Isotope[atomTypeCount];
                // Keys are copied to an array so the loop does not enumerate the dictionary while
                // writing to it.
                m_artificialIsotopes.Keys.CopyTo(isotopes, 0);
                foreach (Isotope isotope in isotopes)
                {
                    ushort newCount = (ushort)(m_artificialIsotopes[isotope] * multiplier);
                    m_artificialIsotopes[isotope] = newCount;
                }
            }
        }

        /// <summary>
        /// Used while ParseGroup builds a group; it leaves m_inputFormula untouched and does not
        /// check for negative counts.
        /// </summary>
        private void AddIsotope(Isotope isotope, int count)
        {
            if (m_artificialIsotopes.ContainsKey(isotope))
            {
                ushort newAmount = (ushort)(count + m_artificialIsotopes[isotope]);
                m_artificialIsotopes[isotope] = newAmount;
                return;
            }
            m_artificialIsotopes.Add(isotope, (ushort)count);
        }

        /// <summary>
        /// Removes leading whitespace, then reads and strips leading digits: "12C" returns 12 and
        /// leaves "C". Without a leading digit it returns 1 and leaves the trimmed text.
        /// </summary>
        private static int ExtractLeadingNumber(ref string part)
        {
            part = part.TrimStart();
            if (!Char.IsDigit(part, 0))
            {
                return 1;//no leading number defaults the coefficent to 1.
            }

            int length = part.Length;
            int numberEnd = length;
            for (int i = 1; i < length; i++)
            {
                if (!Char.IsDigit(part, i))
                {
                    numberEnd = i;
                    break;
                }
            }

            string sub = part.Substring(0, numberEnd);
            int number = Int32.Parse(sub);

            part = part.Substring(numberEnd);

            return number;
        }

        /// <summary>
        /// Replaces each 'D' that is not followed by a lowercase letter with "[2H]", so "CD3OD"
        /// becomes "C[2H]3O[2H]" while "Dy" is kept as is.
        /// </summary>
        private static string ReplaceD(string formula)
        {
            if (formula.Contains("D"))
            {
                int charCount = formula.Length;
                List<char> newChars = new List<char>(charCount);
                for (int i = 0; i < charCount; i++)
                {
                    char c = formula[i];
                    if (c != 'D')
                    {
                        newChars.Add(c);
                        continue;
                    }

                    // A 'D' at the very end has no following character and is always replaced.
                    if (i < charCount - 1)
                    {
                        char following = formula[i + 1];
                        if (following >= 'a' && following <= 'z')
                        {
                            newChars.Add(c);//this D is not "D" but something like "Da" or "Dm", so add it as is.
                            continue;
                        }
                    }

                    newChars.Add('[');
                    newChars.Add('2');
                    newChars.Add('H');
                    newChars.Add(']');
                }
                int count = newChars.Count;
                char[] charArray = new char[count];
                newChars.CopyTo(charArray);
                formula = new string(charArray);
            }
            return formula;
        }

        /// <summary>
        /// Parses a molecular formula into a Molecule for computational purposes.
        /// </summary>
        /// <param name="formula">e.g. HCl+(Al2O3)2+4/2He+(NaCl)2+NH2-NH2+CH2-C4H0Cl2-1 </param>
        /// <returns>
        /// new Molecule on success or null on error.
        /// </returns>
        public static Molecule ParseComplex(string formula)
        {
            // Null or empty input yields an empty molecule; only rejected formulas return null.
            Molecule molecule = new Molecule();

            if (formula == null || formula == string.Empty)
            {
                return molecule;
            }

            formula = ReplaceD(formula);

            // Kept after the groups are summed, because the private Add used below does not clear
            // it.
            molecule.m_inputFormula = formula;


            // Each '+'-separated group is parsed on its own and summed into the result.
            string[] moleculeGroups = formula.Split('+');
            try
            {
                foreach (string moleculeGroup in moleculeGroups)
                {
                    // An empty group, as in "H2O++NaCl" or a trailing '+', rejects the whole
                    // formula.
                    if( moleculeGroup.Trim() == string.Empty)
                    {
                        return null;
                    }
                    molecule.Add(ParseGroup(moleculeGroup));
                }
            }
            catch(Exception ex)
            {
                // Only rejections marked with the IllegalFormula message become null; any other
                // exception propagates to the caller.
                if (ex.Message == IllegalFormula)
                {
                    return null;
                }
                else
                {
                    throw;
                }
            }

            return molecule;
        }

        /// <summary>
        /// Parses one '+'-separated group. A leading multiplier is read, optional round brackets
        /// are removed, bracketed isotopes and the counts after them are pulled out, and the rest
        /// is parsed as natural elements. The result is then multiplied. "2(NaCl)" gives Na2Cl2;
        /// "13C" means 13 carbon atoms, not an isotope.
        /// </summary>
        private static Molecule ParseGroup(string group)
        {
            group = group.Trim();
            bool leadingNumber = Char.IsDigit(group, 0);
            // A group may not both start and end with a digit, so "2H2" and "2(NaCl)2" are
            // rejected.
            if (leadingNumber && Char.IsDigit(group, group.Length - 1))
            {
                throw new Exception(IllegalFormula);
            }

            int times = ExtractLeadingNumber(ref group);

            bool hasEnclosure = false;
            group = group.Trim();
            if (group.Length == 0)
            {
                throw new Exception(IllegalFormula);
            }
            if (group.StartsWith("("))
            {
                hasEnclosure = true;
                // The enclosure must close the group, so a trailing count as in "(NaCl)2" is
                // rejected.
                if (!group.EndsWith(")"))
                {
                    throw new Exception(IllegalFormula);
                }
                group = group.Substring(1);
                group = group.Substring(0, group.Length - 1);
            }

            Molecule parsedMolecule = new Molecule();
            string naturalPartFormula = string.Empty;
            while (true)
            {
                // Each pass pulls out one "[...]" label. Text before it is appended to the natural
                // formula, and digits after it become the isotope count. "C5[13C]2H12" yields the
                // natural text "C5H12" and two [13C].
                int indexOfMassKet = group.IndexOf('[');
                if (indexOfMassKet < 0)
                {
                    naturalPartFormula = naturalPartFormula + group;
                    break;
                }
                int indexOfMassKetClose = group.IndexOf(']');
                if (indexOfMassKetClose < 0)
                {
                    throw new Exception(IllegalFormula);
                }
                // The label must have at least two characters between the brackets, so "[C]" is
                // rejected.
                int lenth = indexOfMassKetClose - indexOfMassKet - 1;
                if (lenth< 2)
                {
                    throw new Exception(IllegalFormula);
                }

                if (indexOfMassKet > 0)
                {
                    naturalPartFormula = naturalPartFormula + group.Substring(0, indexOfMassKet);
                }

                string isotopeDescription = group.Substring(indexOfMassKet + 1, lenth);
                group = group.Substring(indexOfMassKetClose + 1).Trim();

                int isotopeCount = 1;

                // The length check matters because ExtractLeadingNumber reads the first character;
                // with nothing left after ']' the count stays 1.
                if (group.Length > 0)
                {
                    isotopeCount = ExtractLeadingNumber(ref group);
                }

                // The label is passed without brackets, such as "13C"; Isotope.Parse throws
                // IllegalFormula when it is malformed.
                parsedMolecule.AddIsotope(Isotope.Parse(isotopeDescription), isotopeCount);
            }

            NaturalMolecule
                naturalElements = ParseNatruralMoleculte(naturalPartFormula);
            if (naturalElements == null)
            {
                throw new Exception(IllegalFormula);
            }
            parsedMolecule.m_naturalPart = naturalElements;

            // Without brackets, a leading multiplier may only scale a single atom: "4He" is
            // accepted as He4, but "2NaCl" is rejected. AtomCount here includes labelled atoms.
            if (leadingNumber && (!hasEnclosure) && parsedMolecule.AtomCount > 1)
            {
                throw new Exception(IllegalFormula);
            }

            // times is 1 when there was no leading number, which leaves the group unchanged.
            parsedMolecule.Multiply(times);

            return parsedMolecule;
        }

        /// <summary>
        /// Returns an empty natural molecule for empty text and null when any symbol is unknown or
        /// any step throws; ParseGroup turns that null into an IllegalFormula rejection.
        /// </summary>
        private static NaturalMolecule ParseNatruralMoleculte(string formula)
        {
            if (formula == null || formula == string.Empty)
            {
                return new NaturalMolecule();
            }

            SortedList<byte, ushort> elements = new SortedList<byte, ushort>();
            try
            {
                SortedList<string, int> elementSymbols = ParseFormula(formula);
                System.Collections.Generic.IList<string> symbols = elementSymbols.Keys;
                bool successful = true;
                foreach (string symbol in symbols)
                {
                    if (!PeriodicTable.Contains(symbol))
                    {
                        successful = false;
                        break;
                    }
                    // Counts have already been merged per symbol by Collect.
                    elements.Add(PeriodicTable.GetAtomicNumber(symbol), (ushort)elementSymbols[symbol]);
                }
                if (!successful)
                {
                    elements = null;
                }
            }
            catch
            {
                elements = null;
            }

            if (elements == null)
            {
                return null;
            }

            return new NaturalMolecule(elements);
        }

        /// <summary>
        /// Splits a chunk such as "Cl2" at its first digit into symbol "Cl" and count 2, with count
        /// 1 when there is no digit. Repeated symbols accumulate, so "H2" followed by "H3" gives H
        /// 5.
        /// </summary>
        private static void Collect(string element, SortedList<string, int> elementCounts)
        {
            int count = element.Length;
            int numberStart = count;
            for (int i = 0; i < count; i++)
            {
                if (element[i] >= '0' && element[i] <= '9')
                {
                    numberStart = i;
                    break;
                }
            }

            string elementSymbol = element.Substring(0, numberStart);

            int atomCount = 0;
            if (numberStart == count)
            {
                atomCount = 1;
            }
            else
            {
                atomCount = Int32.Parse(element.Substring(numberStart));
            }

            if (elementCounts.ContainsKey(elementSymbol))
            {
                elementCounts[elementSymbol] = atomCount + elementCounts[elementSymbol];
            }
            else
            {
                elementCounts.Add(elementSymbol, atomCount);
            }
        }

        /// <summary>
        /// Parses a molecular formula
        /// </summary>
        /// <param name="molecularFormula">e.g. C6H12O3 </param>
        /// <returns>
        /// A list of key=element name, value=number of atoms of element, sorted by element name.
        /// </returns>
        private static SortedList<string, int> ParseFormula(string molecularFormula)
        {
            // A new chunk starts at every uppercase letter, so "C6H12O3" becomes "C6", "H12" and
            // "O3". The first chunk starts at position 0 whatever its first character is. Zero
            // counts such as "H0" stay in the list.
            SortedList<string, int> elements = new SortedList<string, int>();

            molecularFormula = molecularFormula.Trim();

            int length = molecularFormula.Length;
            int currentPosition = 0;
            while (currentPosition < length)
            {
                int elementEnd = length;
                for (int i = currentPosition + 1; i < length; i++)
                {
                    char c = molecularFormula[i];
                    if (c >= 'A' && c <= 'Z')
                    {
                        elementEnd = i;
                        break;
                    }
                }
                string element = molecularFormula.Substring(currentPosition, elementEnd - currentPosition);
                Collect(element, elements);

                currentPosition = elementEnd;
            }

            return elements;
        }

        /// <summary>
        /// Inserts single spaces between element tokens. A bracketed isotope together with its
        /// trailing digits stays one token, and the text after it is processed recursively.
        /// "C5[13C]2H12" becomes "C5 [13C]2 H12". An unclosed '[' throws ArgumentException.
        /// </summary>
        public static string SpacedFormula(string formula)
        {
            formula = formula.Trim();
            int openBracketIndex = formula.IndexOf('[', 0);
            if (openBracketIndex < 0)
            {
                return SpacedSimpleFormula(formula);
            }

            int closeBracketIndex = formula.IndexOf(']', openBracketIndex + 1);
            if (closeBracketIndex > 0)
            {
                // Digits after ']' are the isotope's count and are kept in the middle token.
                while (closeBracketIndex + 1 < formula.Length && Char.IsDigit(formula[closeBracketIndex + 1]))
                {
                    closeBracketIndex++;
                }

                string front = formula.Substring(0, openBracketIndex);
                front = SpacedSimpleFormula(front);
                string middle = formula.Substring(
                    openBracketIndex,
                    closeBracketIndex - openBracketIndex + 1);
                string end = formula.Substring(closeBracketIndex + 1);
                end = SpacedFormula(end);

                StringBuilder result = new StringBuilder();

                if (front.Length > 0)
                {
                    result.AppendFormat("{0} ", front);
                }
                if (middle.Length > 0)
                {
                    result.Append(middle);
                }
                if (end.Length > 0)
                {
                    if (result.Length > 0)
                    {
                        result.AppendFormat(" {0}", end);
                    }
                    else
                    {
                        result.Append(end);
                    }
                }
                return result.ToString();
            }

            throw new ArgumentException("Mismatched brackets");
        }
        /// <summary>
        /// Starts a new part at each uppercase letter after the first character, trims every part
        /// and joins them with single spaces: "C6H12O3" becomes "C6 H12 O3", and an empty string
        /// stays empty.
        /// </summary>
        private static string SpacedSimpleFormula(string formula)
        {
            char[] upperCases = {
                'A','B','C','D','E','F','G','H','I','J','K','L','M','N','O','P','Q','R','S','T','U','V','W','X','Y','Z'
            };

            List<string> parts = new List<string>();
            int offset = 0;
            while (offset < formula.Length)
            {
                // The search begins at offset + 1, so the character at offset always opens the
                // current part and the loop always advances.
                int index = formula.IndexOfAny(upperCases, offset + 1);
                if (index < 0)
                {
                    parts.Add(formula.Substring(offset));
                    break;
                }
                else
                {
                    parts.Add(formula.Substring(offset, index - offset));
                }
                offset = index;
            }

            StringBuilder result = new StringBuilder();
            if (parts.Count >= 1)
            {
                result.Append(parts[0].Trim());
                for (int i = 1; i < parts.Count; i++)
                {
                    result.AppendFormat(" {0}", parts[i].Trim());
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// Undoes SpacedFormula by removing every space: "C5 [13C]2 H12" becomes "C5[13C]2H12".
        /// </summary>
        public static string CompactFormula(string formattedFormula)
        {
            return formattedFormula.Replace(" ", "");
        }
        #endregion //Privates
    }
}
