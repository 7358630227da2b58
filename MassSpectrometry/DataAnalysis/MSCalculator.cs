/////////////////////////////////////////////////////////////////////////////////////
// MSCalculator.cs
//
// DESCRIPTION: This file defines the MSCalculator type, which provides several
//  utility methods for other programs.  It enables the other software to calculate
//  the masses for a generic molecular formula or a particle using defualt molecular
//	formulas, generate isotope patterns, etc.
//
/////////////////////////////////////////////////////////////////////////////////////

using System;
using System.Runtime.InteropServices;
using Agilent.MassSpectrometry.DataAnalysis;
using BasicTypes;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// MSCalculator provides several utilities for MS chemists
    /// </summary>
    [Guid(ClassId)]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class MSCalculator
    {
        internal const string ClassId = "728860D0-BF4F-4b67-A37F-B4191B3374FA";

        #region Static methods

        /// <summary>
        /// Determins if the given statement is a valid, chemically-sound, molecular formula
        /// </summary>
        /// <param name="formula">The string to be checked</param>
        /// <returns><CODE>TRUE</CODE> if the given string represents a compositionally valid,
        /// <CODE>FALSE</CODE> otherwise.</returns>
        public static bool FormulaIsValid (string formula)
        {
            // A null formula counts as valid, the same as an empty one; only a non-empty string
            // reaches the parser.
            if (null == formula) return true; // nothing to check
            // Spaces are removed anywhere in the string, not just at the ends, so "C6 H12 O6" is
            // checked as "C6H12O6".
            formula = formula.Replace (" ", "");
            // After the Replace this only strips tabs, newlines and other non-space whitespace at
            // the ends.
            formula = formula.Trim ();
            if (formula == String.Empty) 
                return true;

            // Validity rests entirely on Molecule.Parse returning a non-null result.
            Molecule molecule = Molecule.Parse (formula);
            return (null != molecule);
        }

        /// <summary>
        /// Determines whether a given symbol refers to a chemical element
        /// </summary>
        /// <param name="symbol">symbol to be checked</param>
        /// <returns><CODE>TRUE</CODE> if and only if the symbol is an element.</returns>
        public static bool SymbolIsElement (string symbol)
        {
            // A null symbol throws here, unlike FormulaIsValid, which accepts null.
            symbol = symbol.Trim (); 
            // Plain element symbols found in the periodic table are accepted before any isotope
            // handling.
            if (PeriodicTable.Contains (symbol)) 
                return true;

            // here is the special case for deuterium
            if (symbol == "D") 
                symbol = "[2H]";
            // A bracketed isotope such as "[2H]" is an element only if it parses to exactly one
            // atom; "[2H]2" or a bracketed group is rejected.
            if (symbol.StartsWith ("[") && symbol.EndsWith ("]")) 
            {
                Molecule ans = Molecule.Parse (symbol);
                if ((null != ans) && (1 == ans.AtomCount))
                    return true;
            }
            // Anything else, including an unbracketed isotope label other than "D", is not an
            // element.
            return false;
        }

        /// <summary>
        /// Determines if the two given formulas are compositionally the same.  (They may still differ
        /// in masses due to the presence of stable isotopes)
        /// </summary>
        /// <param name="formula1">First formula to check</param>
        /// <param name="formula2">Second formula to check</param>
        /// <returns><CODE>TRUE</CODE> if the two molecules are compositionally consistent, <CODE>FALSE</CODE> otherwise.</returns>
        public static bool FormulasAreCompositionallySame (string formula1, string formula2)
        {
            Molecule molecule1, molecule2;

            molecule1 = Molecule.Parse (formula1);
            molecule2 = Molecule.Parse (formula2);

            // Comparison is delegated to Molecule.Equals; no null check is made on the parsed
            // results first.
            return molecule1.Equals (molecule2);
        }

        /// <summary>
        /// Calculates the monoisotopic mass of the given molecule
        /// </summary>
        /// <param name="formula">The molecular formula to be used for the calculations</param>
        /// <returns>A <CODE>double</CODE> holding the calculated monoisotopic mass</returns>
        public static double CalculateMonoisotopicMass (string formula)
        {
            // Each of the mass helpers below parses afresh and reads one property, so repeated
            // calls on the same formula reparse it each time.
            Molecule ionizedMolecule = Molecule.Parse (formula);
            return ionizedMolecule.MonoisotopicMass;
        }

        /// <summary>
        /// Calculates the monoisotopic nominal mass of the given molecule
        /// </summary>
        /// <param name="formula">>The molecular formula to be used for the calculations</param>
        /// <returns>An <CODE>int</CODE> with the monoisotopic nominal mass</returns>
        public static int CalculateMonoisotopicNominalMass (string formula)
        {
            Molecule ionizedMolecule = Molecule.Parse (formula);
            return ionizedMolecule.MonoisotopicNominalMass;
        }

        /// <summary>
        /// Calculates the molecular mass (atomic weight) of the given molecule
        /// </summary>
        /// <param name="formula">The molecular formula to be used for the calculations</param>
        /// <returns>A <CODE>double</CODE> holding the calculate molecular mass</returns>
        public static double CalculateLowestIsotopeMass (string formula)
        {
            Molecule ionizedMolecule = Molecule.Parse (formula);
            return ionizedMolecule.LowestIsotopeMass;
        }

        /// <summary>
        /// Calculates the recommended nominal mass.  This is the same as the integer part of the molecular 
        /// mass or "lowest isotope mass", where that uses a biased rounding for the fractional part of the
        /// mass.
        /// </summary>
        /// <param name="formula">The molecular formula to be used for the calculations</param>
        /// <returns>An <CODE>int</CODE> with the recommended nominal mass.</returns>
        public static int CalculateLowestIsotopeNominalMass (string formula)
        {
            Molecule ionizedMolecule = Molecule.Parse (formula);
            return ionizedMolecule.LowestIsotopeNominalMass;
        }

        /// <summary>
        /// Determines if the ion species given makes sense for the neutral molecule given.  For example,
        /// Cl2+H is not compatible with respect to ion/neutral subtraction issues, although the formulas is
        /// easy to work with.
        /// </summary>
        /// <param name="neutralMoleculeFormula">The molecular formula to be consider</param>
        /// <param name="ionSpeciesInfo">The ion species information to be considered</param>
        /// <returns><CODE>TRUE</CODE> if the ion can be created from the indicated neutral, <CODE>FALSE</CODE>
        /// otherwise.</returns>
        public static bool IonSpeciesIsCompatible (string neutralMoleculeFormula, IIonSpeciesDetails ionSpeciesInfo)
        {
            // Stays true unless the subtraction fails with the specific "not enough atoms"
            // message.
            bool ans = true;
            try
            {
                // The resulting molecule is discarded; the call is made only to see whether
                // building the ion throws.
                GetIonMolecule (neutralMoleculeFormula, ionSpeciesInfo);
            }
            catch (MSDAApplicationException thisException)
            {
                /// We are interested in the "not enough atoms" exception, but any other exception
                /// will end up being handed to the client.
                IUserMessage msg = thisException.UserMessages[0];
                // Only the first user message decides the outcome, and its id is read as a
                // BaseMsUtilsMessage value.
                BaseMsUtilsMessage baseMsg = (BaseMsUtilsMessage)Enum.ToObject (typeof (BaseMsUtilsMessage), msg.MessageId);
                // Only the atom-shortage message means incompatible; every other failure is
                // rethrown unchanged with its stack trace.
                if (baseMsg == BaseMsUtilsMessage.NotEnoughAtomsToSubtract)
                    ans = false;
                else
                    throw;
            }
            // Returning true means the ion could be built, not that its charge or mass was
            // checked.
            return ans;
        }

        /// <summary>
        /// Calculates the neutral molecule associated with a given formula and ion species.  This molecule is created
        /// by subtracting (or adding) the delta formula from the molecular formula.&nbsp;  Stable isotopes are allowed
        /// in the molecular formula, ion species, and neutral loss formulas.
        /// </summary>
        /// <param name="neutralMoleculeFormula">The molecural fomula</param>
        /// <param name="ionSpeciesInfo">Additional and removed formulas and charge state</param>
        /// <returns>A <see cref="Molecule"/> with the calculated formula.</returns>
        public static Molecule GetIonMolecule (string neutralMoleculeFormula, IIonSpeciesDetails ionSpeciesInfo)
        {
            // Parsing the neutral first lets stable isotopes in the formula carry through to the
            // modified molecule.
            Molecule neutralMolecule = Molecule.Parse (neutralMoleculeFormula);
            IModificationSpecies ionSpecies = new ModificationSpecies (ionSpeciesInfo);
            return ModificationUtils.GetModifiedMolecule (neutralMolecule, ionSpecies);
        }

        /// <summary>
        /// Calculates the monoisotopic m/z (mass to charge ratio) of the ion based on the
        /// formula and ion species given.
        /// </summary>
        /// <param name="neutralMoleculeFormula">The formula of the molecular mon approx this ion is associated with</param>
        /// <param name="ionSpeciesInfo">Ion species information related to inclusions/exclusions of chemical formulas and charge state</param>
        /// <returns>m/z for the ion species</returns>
        public static double CalculateMonoisotopicMZ (string neutralMoleculeFormula, IIonSpeciesDetails ionSpeciesInfo)
        {
            Molecule neutralMolecule = Molecule.Parse (neutralMoleculeFormula);
            // Delegates to the mass-based overload, so both give the same m/z for a formula and
            // its monoisotopic mass.
            return CalculateMonoisotopicMZ (neutralMolecule.MonoisotopicMass, ionSpeciesInfo);
        }

        /// <summary>
        /// Calculates the monoisotopic m/z (mass to charge ratio) of the ion based on the
        /// neutral mass and ion species given.
        /// </summary>
        /// <param name="neutralMoleculeMass">The mass the ion species is based on</param>
        /// <param name="ionSpeciesInfo">Ion species information related to inclusions/exclusions of chemical formulas and charge state</param>
        /// <returns>m/z for the ion species</returns>
        public static double CalculateMonoisotopicMZ (double neutralMoleculeMass, IIonSpeciesDetails ionSpeciesInfo)
        {
            IModificationSpecies ionSpecies = new ModificationSpecies (ionSpeciesInfo);
            return ModificationUtils.GetIonMz (neutralMoleculeMass, ionSpecies);
        }

        /// <summary>
        /// Calculates the m/z (mass to charge ratio) of the ion based on the
        /// formula and ion species given.  This uses the lowest isotope rule.
        /// </summary>
        /// <param name="neutralMoleculeFormula">The formula of the molecule this ion is associated with</param>
        /// <param name="ionSpeciesInfo">Ion species information related to inclusions/exclusions of chemical formulas and charge state</param>
        /// <returns>Lowest isotope m/z for the ion species</returns>
        public static double CalculateLowestIsotopeMZ (string neutralMoleculeFormula, IIonSpeciesDetails ionSpeciesInfo)
        {
            Molecule neutralMolecule = Molecule.Parse (neutralMoleculeFormula);
            // The two lowest-isotope overloads differ from the monoisotopic ones only in which
            // neutral mass is passed; the ion-species step is the same GetIonMz call.
            return CalculateLowestIsotopeMZ (neutralMolecule.LowestIsotopeMass, ionSpeciesInfo);
        }

        /// <summary>
        /// Calculates the m/z (mass to charge ratio) of the ion based on the
        /// formula and ion species given.  This uses the lowest isotope rule.
        /// </summary>
        /// <param name="neutralMoleculeMass">The mass the ion species is based on</param>
        /// <param name="ionSpeciesInfo">Ion species information related to inclusions/exclusions of chemical formulas and charge state</param>
        /// <returns>Lowest isotope m/z for the ion species</returns>
        public static double CalculateLowestIsotopeMZ (double neutralMoleculeMass, IIonSpeciesDetails ionSpeciesInfo)
        {
            IModificationSpecies ionSpecies = new ModificationSpecies (ionSpeciesInfo);
            return ModificationUtils.GetIonMz (neutralMoleculeMass, ionSpecies);
        }

        /// <summary>
        /// Calculates the isotope pattern for the given parameters
        /// </summary>
        /// <param name="neutralMoleculeFormula">Formula for the molecule being ionized</param>
        /// <param name="ionSpeciesInfo">Ion species information related to inclusions/exclusions of chemical formulas and charge state</param>
        /// <param name="peakWidthModel">The Gaussian function the represents the peak width</param>
        /// <returns>The isotope pattern for the given formula, peak width, and ion species information</returns>
        public static IsotopePattern CalculateIsotopePattern (string neutralMoleculeFormula,  IIonSpeciesDetails ionSpeciesInfo, IFunction peakWidthModel)
        {
            // A null ion species is passed on as null rather than being converted, so the
            // downstream overload must handle it.
            IModificationSpecies ionSpecies = null;

            if (ionSpeciesInfo != null)
            {
                ionSpecies = new ModificationSpecies (ionSpeciesInfo);
            }
            return CalculateIsotopePattern (neutralMoleculeFormula, ionSpecies, peakWidthModel);
        }

        /// <summary>
        /// Calculates the isotope pattern for the given parameters
        /// </summary>
        /// <param name="neutralMoleculeFormula">Formula for the molecule being ionized</param>
        /// <param name="ionSpecies">Ion species information related to inclusions/exclusions of chemical formulas and charge state</param>
        /// <param name="peakWidthModel">The Gaussian function the represents the peak width</param>
        /// <returns>The isotope pattern for the given formula, peak width, and ion species information, as an IDA <CODE>IsotopePattern</CODE> type.</returns>
        public static IsotopePattern CalculateIsotopePattern (string neutralMoleculeFormula, IModificationSpecies ionSpecies, IFunction peakWidthModel)
        {
            // The ion formula is built before computing the pattern, so adduct and neutral-loss
            // atoms contribute to the isotope distribution.
            Molecule molecule = Molecule.Parse (neutralMoleculeFormula);
            molecule = ModificationUtils.GetModifiedMolecule (molecule, ionSpecies);

            IsotopePatternCalculator.IsotopePatternCalculatorParameters settings = new IsotopePatternCalculator.IsotopePatternCalculatorParameters ();
            settings.PeakWidthFunction = peakWidthModel;

            // Net charge comes from the species, not from the molecule.
            int netZ = ModificationUtils.GetNetZ (ionSpecies);
            // The net charge is narrowed to short for the calculator; values outside the short
            // range would wrap.
            IsotopePatternCalculator.IIsotopePattern peakList = new IsotopePatternCalculator.IsotopePatternCalculatorAlgebra (molecule, (short)netZ, settings);
            
            // Wraps the calculator output in the IsotopePattern type returned to callers.
            IsotopePattern ans = new IsotopePattern (peakList);

            return ans;
        }

        /// <summary>
        /// Determines if the given formula is a valid, chemically-sound formula.
        /// </summary>
        /// <param name="formula">The string to be checked</param>
        /// <returns><CODE>TRUE</CODE> if the given string represents a valid compositionally valid formula,
        /// <CODE>FALSE</CODE> otherwise.</returns>
        public bool IsFormulaValid (string formula)
        {
            // Instance form of FormulaIsValid so that COM clients, which cannot call static
            // members, can use it.
            return FormulaIsValid (formula);
        }

        /// <summary>
        /// Returns the Double Bond Equivalent Value for a given Chemical Formula. This value is given as 
        /// number of Double Bonds. Although the output is the single UnsaturationValue, it is actually a
        /// summary of the unsaturation corresponding to each element in the chemcial formula. To access 
        /// the Unsaturation value corresponding to an element, use the functionality provided in the Molecule class,
        /// to get the Element-wise Unsaturation Values.
        /// </summary>
        /// <param name="formula">The Chemical Formula</param>
        /// <returns>A float value corresponding to the Double Bond Equivalent</returns>
        public static float CalculateDoubleBondEquivalent (string formula)
        {
            // The result is read from Molecule.DoubleBondEquivalent, a single summed value across
            // elements.
            Molecule molecule = Molecule.Parse (formula);
            return molecule.DoubleBondEquivalent;
        }


        #endregion //Static methods
    }

}
