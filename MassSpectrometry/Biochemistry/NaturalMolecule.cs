namespace Biochemistry
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using Agilent.MassSpectrometry.DataAnalysis;
    using Agilent.MassSpectrometry.DataAnalysis.MassHunter;
    using Mathematics;

    /// <summary>
    /// Class that handles empirical formula
    /// </summary>
    public class NaturalMolecule : IEnumerable
    {
        // key: atomic number; value: atom counts
        private SortedList<byte, ushort> _elementCounts;

        // Calculates/retrieves DoubleBondEquivalancy.
        private static DoubleBondEquivalency _doubleBondEquivalency = new DoubleBondEquivalency();

        // Use these two HashSets to determine if we want to use 
        // customized isotope intensity calculation algorithm,
        // instead of using the general isotope intensity library for 
        // medium small molecules.
        private static HashSet<byte> CommonOrganicElements = new HashSet<byte>();
        /// <summary>
        /// Averagine covers only H, C, N, O and S. Molecules with any other element cannot be
        /// assigned the averagine or glycan models.
        /// </summary>
        private static HashSet<byte> AveragineElements = new HashSet<byte>();


        static NaturalMolecule()
        {
            CommonOrganicElements.Add(PeriodicTable.H);
            CommonOrganicElements.Add(PeriodicTable.C);
            CommonOrganicElements.Add(PeriodicTable.N);
            CommonOrganicElements.Add(PeriodicTable.O);
            CommonOrganicElements.Add(PeriodicTable.F);
            CommonOrganicElements.Add(PeriodicTable.Na);
            CommonOrganicElements.Add(PeriodicTable.Si);
            CommonOrganicElements.Add(PeriodicTable.P);
            CommonOrganicElements.Add(PeriodicTable.S);
            CommonOrganicElements.Add(PeriodicTable.Cl);
            CommonOrganicElements.Add(PeriodicTable.K);
            CommonOrganicElements.Add(PeriodicTable.Br);
            CommonOrganicElements.Add(PeriodicTable.I);

            AveragineElements.Add(PeriodicTable.H);
            AveragineElements.Add(PeriodicTable.C);
            AveragineElements.Add(PeriodicTable.N);
            AveragineElements.Add(PeriodicTable.O);
            AveragineElements.Add(PeriodicTable.S);
        }

        /// <summary>
        /// A default constructor.
        /// </summary>
        public NaturalMolecule()
        {
            _elementCounts = new SortedList<byte, ushort>();
        }

        #region override Equals, GetHashCode, ==, and != operators

        /// <summary>
        /// Determines whether the specified Object is equal to the compound.
        /// </summary>
        /// <param name="obj">The Object to compare with the current IonInfo Instance.</param>
        /// <returns>true if the instance is equal to obj; otherwise, false. false, if obj is null.
        /// </returns>
        public override bool Equals(object obj)
        {
            NaturalMolecule another = obj as NaturalMolecule;
            return Equals(another);
        }

        /// <summary>
        /// Determines whether the specified Object is equal to the Molecule.
        /// </summary>
        /// <param name="another">The Object to compare with the current Molecule Instance.</param>
        /// <returns>true if the instance is equal to obj; otherwise, false. false, if obj is null.
        /// </returns>
        public bool Equals(NaturalMolecule another)
        {
            if (object.ReferenceEquals(this, another))
            {
                return true;
            }
            if (object.ReferenceEquals(another, null))
            {
                return false;
            }
            if (_elementCounts == null || another._elementCounts == null)
            {
                return false;
            }

            int count = _elementCounts.Count;
            if (count != another._elementCounts.Count)
            {
                return false;
            }

            // SortedList keeps keys in ascending atomic-number order, so two molecules with equal
            // contents have the same key at every index. That makes this position-by-position
            // comparison sufficient.
            IList<byte> keys0 = _elementCounts.Keys;
            IList<byte> keys1 = another._elementCounts.Keys;
            bool areEqual = true;
            for (int i = 0; i < count; i++)
            {
                byte key0 = keys0[i];
                byte key1 = keys1[i];

                if (key0 != key1)
                {
                    areEqual = false;
                    break;
                }

                ushort count0 = _elementCounts[key0];
                ushort count1 = another._elementCounts[key0];

                if (count0 != count1)
                {
                    areEqual = false;
                    break;
                }
            }

            return areEqual;
        }

        public static bool operator ==(NaturalMolecule ion1, NaturalMolecule ion2)
        {
            if (object.ReferenceEquals(ion1, ion2))
            {
                return true;
            }

            if (object.ReferenceEquals(ion1, null) || object.ReferenceEquals(ion2, null))
            {
                return false;
            }

            return ion1.Equals(ion2);
        }

        public static bool operator !=(NaturalMolecule ion1, NaturalMolecule ion2)
        {
            return !(ion1 == ion2);
        }

        /// <summary>
        /// Calculates hash code.
        /// </summary>
        public override int GetHashCode()
        {
            int sum = 0;
            foreach (byte b in _elementCounts.Keys)
            {
                // Each element contributes its atomic number shifted left by 4, plus its count.
                // Equal molecules therefore always hash equally. For C2H6 this is (6<<4)+2 +
                // (1<<4)+6 = 98 + 22 = 120.
                sum += (b << 4) + _elementCounts[b];
            }

            return sum.GetHashCode();
        }
        #endregion // override Equals, GetHashCode, ==, and != operators

        /// <summary>
        /// Clones itself.
        /// </summary>
        public NaturalMolecule Clone()
        {
            NaturalMolecule result = new NaturalMolecule();

            // The clone gets its own list, so later additions or subtractions on either molecule
            // do not affect the other.
            result._elementCounts = new SortedList<byte, ushort>();
            foreach (byte b in this._elementCounts.Keys)
            {
                result._elementCounts.Add(b, this._elementCounts[b]);
            }

            return result;
        }

        public IEnumerator GetEnumerator()
        {
            // This enumerates atomic numbers in ascending order, not their counts.
            return this._elementCounts.Keys.GetEnumerator();
        }

        /// <summary>
        /// Gets the total count of atoms.
        /// </summary>
        public int AtomCount
        {
            get
            {
                int count = 0;
                foreach (ushort count2 in _elementCounts.Values)
                {
                    count += count2;
                }

                return count;
            }
        }

        public int ElectronCount
        {
            get
            {
                int electronCount = 0;
                foreach (byte key in _elementCounts.Keys)
                {
                    // Each atom brings as many electrons as its atomic number, which gives the
                    // electron count of the neutral molecule. For H2O that is 2·1 + 8 = 10.
                    electronCount += key * _elementCounts[key];
                }

                return electronCount;
            }
        }

        /// <summary>
        /// Gets how many an atom.
        /// </summary>
        /// <param name="atomicNumber">The atomic number of the atom.</param>
        /// <returns>How many an atom.</returns>
        public int GetAtomCountOf(byte atomicNumber)
        {
            if (_elementCounts.ContainsKey(atomicNumber))
            {
                return _elementCounts[atomicNumber];
            }

            return 0;
        }

        /// <summary>
        /// Gets a string representation of the formula in Hill notation.
        /// </summary>
        public string Formula
        {
            get
            {
                return Molecule.ComposeHillFormula(_elementCounts);
            }
        }

        /// <summary>
        /// Gets the centroid mass.
        /// </summary>
        public double CentroidMass
        {
            get
            {
                double result = 0.0;
                foreach (byte key in _elementCounts.Keys)
                {
                    result += PeriodicTable.GetCentroidMass(key) * _elementCounts[key];
                }

                return result;
            }
        }

        /// <summary>
        /// Gets the mass of the lighest iostope that has a nonzero abundance. This is
        /// equivalent to the monoisotopic mass.
        /// </summary>
        public double MonoisotopicMass
        {
            get
            {
                double result = 0.0;
                foreach (byte key in _elementCounts.Keys)
                {
                    result += PeriodicTable.GetMonoisotopicMass(key) * _elementCounts[key];
                }

                return result;
            }
        }

        /// <summary>
        /// Gets the mass of the lessot iostope that has a nonzero abundance. This may not be
        /// equal to monoisotopic mass.
        /// </summary>
        public double LowestIsotopeMass
        {
            get
            {
                double result = 0.0;
                foreach (byte key in _elementCounts.Keys)
                {
                    // Isotope index 0 is taken here as the lightest isotope of the element.
                    result += PeriodicTable.GetMass(key, 0) * _elementCounts[key];
                }

                return result;
            }
        }

        /// <summary>
        /// Gets monoisotopic nominal mass.
        /// </summary>
        public int MonoisotopicNominalMass
        {
            get
            {
                int result = 0;
                foreach (byte key in _elementCounts.Keys)
                {
                    // Each element's mass is rounded to an integer before it is multiplied by its
                    // count, so the result is a sum of per-atom nominal masses. Carbon contributes
                    // 12 per atom.
                    int mass = (int)(0.5 + PeriodicTable.GetMonoisotopicMass(key));
                    result += mass * _elementCounts[key];
                }

                return result;
            }
        }

        public int LowestIsotopeNominalMass
        {
            get
            {
                int result = 0;
                foreach (byte key in _elementCounts.Keys)
                {
                    int mass = (int)(0.5 + PeriodicTable.GetMass(key, 0));
                    result += mass * _elementCounts[key];
                }

                return result;
            }
        }

        /// <summary>
        /// Gets the number of rings and double bonds in the molecule. 
        /// Returns float.NaN if the formula does not contain any carbon atoms
        /// </summary>
        public float DoubleBondEquivalent
        {
            get
            {
                // The value starts at 1 and adds each element's per-atom contribution times its
                // count. An element with no defined contribution makes the whole result NaN.
                float result = 1;

                bool hasC = false;
                foreach (byte key in _elementCounts.Keys)
                {
                    string symbol = PeriodicTable.GetSymbol(key);

                    hasC = hasC || symbol == "C";

                    float dbe = _doubleBondEquivalency.GetValue(symbol);
                    if (float.IsNaN(dbe))
                    {
                        result = float.NaN;
                        break;
                    }

                    int count = _elementCounts[key];
                    result += dbe * count;
                }

                if (!hasC)
                {
                    return float.NaN;
                }

                return result;
            }
        }

        /// <summary>
        /// Gets the number of rings and double bonds in the molecule. 
        /// Returns float.NaN if the formula does not contain any carbon atoms
        /// </summary>
        public float RelativeDoubleBondEquivalent
        {
            get
            {
                float result = 1;
                float totalPositiveDBE = 1;

                bool hasC = false;
                foreach (byte key in _elementCounts.Keys)
                {
                    string symbol = PeriodicTable.GetSymbol(key);

                    hasC = hasC || symbol == "C";

                    float dbe = _doubleBondEquivalency.GetValue(symbol);
                    if (float.IsNaN(dbe))
                    {
                        result = float.NaN;
                        break;
                    }

                    int count = _elementCounts[key];
                    result += dbe * count;

                    if (dbe > 0)
                    {
                        totalPositiveDBE += dbe * count;
                    }
                }

                if (!hasC || float.IsNaN(result))
                {
                    return float.NaN;
                }

                // The result is scaled by 1 plus the sum of only the positive contributions, so it
                // stays relative to the molecule's size.
                return result / totalPositiveDBE;
            }
        }

        /// <summary>
        /// Returns true if all its atom types are subset of a parent,
        /// and each of its atom counts is smaller than or equal to the
        /// count of a same type atom of the parent.
        /// </summary>
        /// <param name="potentialParent"></param>
        public bool IsSubsetOf(NaturalMolecule potentialParent)
        {
            bool result = true;
            // A molecule with no elements loops zero times and is a subset of any parent.
            foreach (byte key in _elementCounts.Keys)
            {
                if (!potentialParent._elementCounts.ContainsKey(key))
                {
                    result = false;
                    break;
                }

                if (potentialParent._elementCounts[key] < _elementCounts[key])
                {
                    result = false;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Add a specified number of elements into the molecule.
        /// </summary>
        public void AddElements(string symbol, int amount)
        {
            // A zero amount returns before any symbol lookup.
            if (amount == 0)
            {
                return;
            }

            this.AddElements(PeriodicTable.GetAtomicNumber(symbol), amount);
        }

        /// <summary>
        /// Add a specified number of elements into the molecule.
        /// </summary>
        public void AddElements(byte atomicNumber, int amount)
        {
            int newCount = amount + (_elementCounts.ContainsKey(atomicNumber) ? _elementCounts[atomicNumber] : 0);
            if (newCount < 0)
            {
                UserMessage um = new UserMessage(ProgramModule.Atomic, BaseMsUtilsMessage.NotEnoughAtomsToSubtract);
                throw new MSDAApplicationException(um);
            }
            if (newCount == 0)
            {
                _elementCounts.Remove(atomicNumber);
            }
            else
            {
                _elementCounts[atomicNumber] = (ushort)newCount;
            }
        }

        /// <summary>
        /// Add a specified molecule into the molecule.
        /// </summary>
        public void Add(NaturalMolecule another)
        {
            foreach (byte key in another._elementCounts.Keys)
            {
                this.AddElements(key, another._elementCounts[key]);
            }
        }

        /// <summary>
        /// Add a specified molecule for a specified amounts of times into the molecule.
        /// </summary>
        public void Add(NaturalMolecule another, int count)
        {
            if (count == 0)
            {
                return;
            }

            if (count > 0)
            {
                int i;
                for (i = 0; i < count; i++)
                {
                    this.Add(another);
                }
                return;
            }

            // Subtract molecule.
            NaturalMolecule sub = another.Clone();
            int j;
            // The clone already holds one copy, so −count − 1 more copies are added to reach
            // |count|. For count = −3 that is the clone plus two adds.
            for (j = 0; j < (-count) - 1; j++)
            {
                sub.Add(another);
            }

            // Every element of the subtracted formula must be present in at least the same count
            // here, or the exception is thrown. Elements that reach zero are removed rather than
            // kept with a zero count.
            foreach (byte key in sub._elementCounts.Keys)
            {
                ushort count2 = 0;
                if (_elementCounts.ContainsKey(key))
                {
                    count2 = this._elementCounts[key];
                }

                int count3 = count2 - sub._elementCounts[key];
                if (count3 < 0)
                {
                    UserMessage um = new UserMessage(ProgramModule.Atomic, BaseMsUtilsMessage.NotEnoughAtomsToSubtract);
                    throw new MSDAApplicationException(um);
                }
                if (count3 == 0)
                {
                    _elementCounts.Remove(key);
                }
                else
                {
                    _elementCounts[key] = (ushort)count3;
                }
            }
        }

        internal IsotopeCharacteristics GetIsotopeCharacter()
        {
            int atomTypeCount = this._elementCounts.Count;
            // With more element types than the set holds, at least one element must lie outside
            // it, so the per-element check can be skipped.
            if (atomTypeCount > CommonOrganicElements.Count)
            {
                return IsotopeCharacteristics.AllElements;
            }

            foreach (byte key in this._elementCounts.Keys)
            {
                if (!CommonOrganicElements.Contains(key))
                {
                    return IsotopeCharacteristics.AllElements;
                }
            }

            int carbonCount = this._elementCounts.ContainsKey(PeriodicTable.C) ? this._elementCounts[PeriodicTable.C] : 0;
            // Without carbon the carbon fraction below would be zero and no organic model applies.
            if (carbonCount == 0)
            {
                return IsotopeCharacteristics.AllElements;
            }

            // check if carbon takes too much weight fraction
            double mass = 0;
            foreach (byte key in this._elementCounts.Keys)
            {
                mass += PeriodicTable.GetMass(key, 0) * this._elementCounts[key];
            }

            // Carbon is weighed at a flat 12 per atom against the lowest-isotope mass. For C6H12O6
            // that is 72 / (6·12 + 12·1.0078 + 6·15.995 ≈ 180.06), about 0.40.
            double carbonWeightFraction = (carbonCount * 12) / mass;

            // Compounds dominated by carbon, or with very little of it, are left to the general
            // all-element calculation.
            if (carbonWeightFraction < 0.1 || carbonWeightFraction > 0.9)
            {
                return IsotopeCharacteristics.AllElements;
            }

            // if often occuring small organic molecule
            if (atomTypeCount > 5)
            {
                return IsotopeCharacteristics.CommonCompound;
            }

            Averagine averagine = new Averagine();
            GlycanModel glycan = new GlycanModel();

            // check if carbon fraction agrees with glycan model or averagine
            RangeDouble glycanFraction = glycan.CarbonMassFractionRange;
            RangeDouble averagineFraction = averagine.CarbonMassFractionRange;

            // The union of both carbon ranges is used first, so compounds that neither model fits
            // drop to the common-compound path.
            RangeDouble ratioRange = glycanFraction | averagineFraction;
            if (carbonWeightFraction < ratioRange.Min || carbonWeightFraction > ratioRange.Max)
            {
                return IsotopeCharacteristics.CommonCompound;
            }

            // if any element is outside the averagine set, regard it as common compound
            foreach (byte key in this._elementCounts.Keys)
            {
                if (!AveragineElements.Contains(key))
                {
                    return IsotopeCharacteristics.CommonCompound;
                }
            }

            int sulfurCount = this._elementCounts.ContainsKey(PeriodicTable.S) ? this._elementCounts[PeriodicTable.S] : 0;
            // 31.97 is the per-atom sulfur mass used here, giving sulfur's share of the same total
            // mass as the carbon fraction.
            double sulfurWeightFraction = sulfurCount * 31.97 / mass;

            if (mass > 3000)
            {
                if (sulfurWeightFraction > 0.008f)
                {
                    return IsotopeCharacteristics.CommonCompound;
                }
            }
            else
            {
                // The sulfur cutoff falls linearly with mass, from 0.25 at mass 0 to 0.008 at mass
                // 3000. That end value matches the fixed cutoff above 3000, so the limit has no
                // jump there. At mass 1500 the cutoff is 0.25 − 0.121 = 0.129.
                float sRatioCutOff = 0.25f - 0.242f * ((float)mass) / 3000;
                if (sulfurWeightFraction > sRatioCutOff)
                {
                    return IsotopeCharacteristics.CommonCompound;
                }
            }

            // Sulfur is only expected by the averagine model, so a sulfur-bearing compound must
            // fall inside the averagine carbon range itself, not just the union of both ranges.
            if (sulfurCount > 0 && !averagineFraction.Includes(carbonWeightFraction))
            {
                return IsotopeCharacteristics.CommonCompound;
            }

            if (sulfurCount > 0)
            {
                return IsotopeCharacteristics.Averagine;
            }

            RangeDouble overlap = averagineFraction & glycanFraction;
            // Sulfur-free compounds inside both ranges are split at the midpoint of the overlap of
            // the two carbon ranges. Above it they count as averagine, otherwise as glycan.
            return carbonWeightFraction > overlap.Mid ? IsotopeCharacteristics.Averagine : IsotopeCharacteristics.Glycan;
        }

        internal NaturalMolecule(SortedList<byte, ushort> elementCounts)
        {
            // The given list is adopted as is and not copied. Changes made through it, or through
            // ElementCounts, change this molecule.
            _elementCounts = elementCounts;
        }

        /// <summary>
        /// Gets information about all its element count.
        /// </summary>
        internal SortedList<byte, ushort> ElementCounts
        {
            get
            {
                return _elementCounts;
            }
        }

        internal int ElementTypeCount
        {
            get
            {
                return _elementCounts.Count;
            }
        }

        /// <summary>
        /// Creates a new instance from a molecular formula.
        /// </summary>
        public static NaturalMolecule Parse(string formula)
        {
            // Null or empty text yields an empty molecule, whereas malformed text or an unknown
            // symbol yields null.
            if (formula == null || formula == string.Empty)
            {
                return new NaturalMolecule();
            }

            SortedList<byte, ushort> elementCounts = new SortedList<byte, ushort>();
            try
            {
                SortedList<string, int> tempResult = ParseFormula(formula);

                bool allOk = true;
                foreach (string symbol in tempResult.Keys)
                {
                    // One unknown symbol discards the whole result instead of returning a partial
                    // molecule.
                    if (!PeriodicTable.Contains(symbol))
                    {
                        allOk = false;
                        break;
                    }
                    else
                    {
                        elementCounts.Add(PeriodicTable.GetAtomicNumber(symbol), (ushort)tempResult[symbol]);
                    }
                }
                if (!allOk)
                {
                    elementCounts = null;
                }
            }
            catch (Exception)
            {
                // Exceptions from parsing the count digits also turn into a null result here.
                elementCounts = null;
            }

            if (elementCounts == null)
            {
                return null;
            }

            return new NaturalMolecule(elementCounts);
        }

        /// <summary>
        /// Converts a molecular formula to a table of element symbols and corresponding number
        /// of atoms.
        /// </summary>
        private static SortedList<string, int> ParseFormula(string molecularFormula)
        {
            SortedList<string, int> result = new SortedList<string,int>();

            char[] array = molecularFormula.Trim().ToCharArray();
            int length = array.Length;

            int fromIndex = 0;
            while (fromIndex < length)
            {
                int toIndex = length;
                // Tokens split before every uppercase letter, so lowercase letters and digits stay
                // with the preceding symbol. "NaCl2" becomes "Na" and "Cl2".
                for (int i = fromIndex + 1; i < length; i++)
                {
                    char c = array[i];
                    if (c >= 'A' && c <= 'Z')
                    {
                        toIndex = i;
                        break;
                    }
                }

                string element = new string(array, fromIndex, toIndex - fromIndex);
                Collect(element, result);

                fromIndex = toIndex;
            }

            return result;
        }

        private static void Collect(string element, SortedList<string, int> elementCounts)
        {
            int length = element.Length;

            int toIndex = length;
            for (int i = 0; i < length; i++)
            {
                char c = element[i];
                // The first digit ends the symbol, and everything after it must parse as an
                // integer. Otherwise int.Parse throws, which Parse turns into null.
                if (c >= '0' && c <= '9')
                {
                    toIndex = i;
                    break;
                }
            }

            string elementSymbol = element.Substring(0, toIndex);
            int count = 0;
            if (toIndex == length)
            {
                // A symbol without digits counts as one atom.
                count = 1;
            }
            else
            {
                count = int.Parse(element.Substring(toIndex));
            }

            if (elementCounts.ContainsKey(elementSymbol))
            {
                // A symbol that repeats is summed, so "CH3CH3" gives C = 2 and H = 6.
                elementCounts[elementSymbol] = count + elementCounts[elementSymbol];
            }
            else
            {
                elementCounts.Add(elementSymbol, count);
            }
        }
    }
}
