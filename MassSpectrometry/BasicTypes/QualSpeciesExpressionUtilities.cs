/*
 * Converts between ion-species text such as (M+H)+, (2M+2H)+2 or (M+H)+[H2O] and
 * IModificationSpecies objects built from ModificationUnit entries. Parse(string) first strips the
 * trailing bracketed neutral modification, then the trailing charge, then splits the multimer
 * count from the adduct terms, and turns those terms into one unit through the formula-level
 * Parse, which uses ParseGroup and CreateMolecule. FormatQualSpecies writes the same notation,
 * with the charge as sign then magnitude, which TrimCharge and TrimNeutralModification expect.
 * Malformed text is rejected by throwing, mostly plain Exception. The only shared state is the
 * static Signs array.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using Agilent.MassSpectrometry.DataAnalysis;
using Util;
namespace BasicTypes
{
    public class QualSpeciesExpressionUtilities
    {

        /// <summary>
        /// Separators between adduct terms and before the charge; shared by the formula splitter
        /// and TrimCharge.
        /// </summary>
        private static char[] Signs = { '+', '-' };
        /// <summary>
        /// Process a string like 
        /// 3M+n1H+n2Na
        /// assume there is no neutralModification here
        /// multimerNumber gets 3
        /// this can throw exception if input string is malformed
        /// 
        /// </summary>
        /// <param name="s">
        /// <param name="neutralModification"></param>
        /// <param name="multimerNumber"></param>
        /// <param name="adducts">1H+2Na here</param>
        public static void Parse(
            string expression,   
            out byte multimerNumber, 
            out string adducts,
            out string neutralModification)
        {
            // Must run before any charge trimming, because the bracketed neutral part comes after
            // the charge text; the expression is also whitespace-trimmed through ref here.
            neutralModification = TrimNeutralModification(ref expression);
            string product = StringUtilities.TrimTrailingInteger(expression);
            // After the trailing-integer trim, TrimEnd drops any leftover '+', '-' or ',' so that
            // no charge characters remain before the multimer and adducts are split.
            adducts = product.TrimEnd(new char[] { '+', '-', ',' });

            //this may throw exceptions
            adducts = adducts.TrimStart(new char[] { });

            try
            {
                adducts = StringUtilities.TrimGeneralParentheses(adducts);
            }
            catch
            {
                throw;
            }
            // adducts is both input and output: on return it holds only the signed text after the
            // M, e.g. +2H+Na for 3M+2H+Na.
            ParseMultimerNumberAndAdducts(adducts, out multimerNumber, out adducts );
            
        }
        /// <summary>
        /// For (M+H)+[H2O], H2O becomes a zero-charge unit with count 1, the trailing + sets z to
        /// 1, and +H is parsed as an adduct with z = 1, giving multimer number 1.
        /// </summary>
        public static IModificationSpecies Parse(string expression )
        {
            ModificationUnitCollection collection = new ModificationUnitCollection();

            string neutralModification = TrimNeutralModification(ref expression);
            if(!String.IsNullOrEmpty(neutralModification)) 
            {
                ushort neutralUnit;
                IModificationUnit neutralFormula = Parse(neutralModification, 0, out neutralUnit);
                if (neutralUnit != 1)
                    throw new Exception();
                collection.Add(neutralFormula, 1);
            }


            // The charge sign must follow ')' or a bare M, so expressions with adducts need
            // parentheses, e.g. (M+Na)+, while M+ and M- reach the electron branch below.
            int z = TrimCharge(ref expression);
            byte multimerNumber = 0;
            ushort adductUnit= 1;
            IModificationUnit adductFormula;

            // A bare M with charge +1 is an electron loss and with -1 an electron gain; any other
            // charge on a bare M throws.
            if (expression == ("M"))
            {
                multimerNumber = 1;
                adductUnit = 1;
                switch (z)
                {
                    case 1: adductFormula = ModificationUnit.ElectronLoss;
                            break;
                    case -1: adductFormula = ModificationUnit.ElectronGain;
                             break;
                    default:
                            throw new Exception();
                }
            }
            else
            {
                try
                {
                    expression = StringUtilities.TrimGeneralParentheses(expression);
                }
                catch
                {
                    throw;
                }
                string adducts;
                ParseMultimerNumberAndAdducts(expression, out multimerNumber, out adducts);
                // All adduct terms become a single unit; the returned count is above one only for
                // a lone term whose count equals |z|.
                adductFormula = Parse(adducts, z, out adductUnit);
            }
            collection.Add(adductFormula, adductUnit);
            return new ModificationSpecies(multimerNumber, collection);
        }

        /// <summary>
        /// Splits at the first sign: for 3M+2H+Na the text before it, 3M, must end in M, its digits
        /// give multimerNumber 3, and adducts is +2H+Na with its sign kept. No sign, a count over
        /// 255 or non-digits before M throws.
        /// </summary>
        public static void ParseMultimerNumberAndAdducts(
            string s, 
            out byte multimerNumber, 
            out string adducts)
        {
            if (s == "M")
            {
                multimerNumber = 1;
                adducts = "";
                return;
            }

            {
                char[] Signs = { '+', '-' };
                int pos = s.IndexOfAny(Signs);
                if (pos < 0)
                    throw new Exception("Wrong ion-species-expression format");
                string multimer = s.Substring(0, pos);
                if (!multimer.EndsWith("M"))
                    throw new Exception("Wrong ion-species-expression format");
                multimerNumber = 1;
                if (multimer.Length > 1)
                {
                    // TrimEnd removes every trailing M, so only the leading digits are left for
                    // byte.Parse.
                    multimer = multimer.TrimEnd(new char[] { 'M' });
                    try
                    {
                        multimerNumber = byte.Parse(multimer);
                    }
                    catch
                    {
                        throw new Exception("Wrong ion-species-expression format");
                    }
                }
                adducts = s.Substring(pos);
            }

        }

        /// <summary>
        /// Splits complexFormula at each '+' or '-' into added and subtracted groups, each with an
        /// optional leading count. A leading sign sets the first group's side; index 0 is read, so
        /// an empty or blank string throws.
        /// </summary>
        [CLSCompliant(false)]
        public static IModificationUnit Parse (string complexFormula, int z, out ushort unitCount)
        {
            List<string> plusGroups = new List<string> ();
            List<string> minusGroups = new List<string> ();

            bool tokenIsAdd = true;
            string restFormula = complexFormula.Trim ();

            if (restFormula[0] == '+')
            {
                restFormula = restFormula.Substring (1);
            }
            else if (restFormula[0] == '-')
            {
                tokenIsAdd = false;
                restFormula = restFormula.Substring (1);
            }

            // break the complex formula into simple formulas (possibly multiplied with counts)
            while (true)
            {
                int pos = restFormula.IndexOfAny (Signs);
                if (pos < 0)
                {
                    if (tokenIsAdd)
                    {
                        plusGroups.Add (restFormula);
                    }
                    else
                    {
                        minusGroups.Add (restFormula);
                    }
                    break;
                }
                string toke = restFormula.Substring (0, pos);
                if (tokenIsAdd)
                {
                    plusGroups.Add (toke);
                }
                else
                {
                    minusGroups.Add (toke);
                }
                // The sign found sets the side of the next group: +H-H2O gives plusGroups [H] and
                // minusGroups [H2O].
                tokenIsAdd = (restFormula[pos] == '+');
                restFormula = restFormula.Substring (pos + 1);
            }

            int componentCount = (plusGroups.Count + minusGroups.Count);
            
            string group;
            ushort count;
            string formula;
            short z_0;

            // With one term and |z| above one, a term whose count equals |z| becomes that many
            // singly charged units: +2H with z = 2 gives unit H, charge +1, unitCount 2; -2H with
            // z = -2 gives -H, charge -1, unitCount 2. A mismatch such as +3H with z = 2 falls
            // through to the generic case.
            if ((componentCount == 1) && (Math.Abs (z) > 1))
            {
                // we are dealing with a single species, in this case the z offers
                // general widest availability for the interpretation
                group = (tokenIsAdd) ? plusGroups[0] : minusGroups[0];
                ParseGroup (
                    group,
                    out formula,
                    out count);
                if (! tokenIsAdd)
                {
                    formula = "-" + formula;
                }
                if (count == Math.Abs (z))
                {
                    z_0 = (short) ((z > 0) ? 1 : -1);
                    unitCount = count;
                    return new ModificationUnit (formula, z_0);
                }
            }

            // a generic case
            unitCount = 1;

            // Otherwise every group, with its count, is summed into one added and one subtracted
            // molecule and returned as a single unit carrying the whole z with unitCount 1, e.g.
            // +H+Na with z = 2.
            Molecule plusMolecule = CreateMolecule (plusGroups);
            Molecule minusMolecule = CreateMolecule (minusGroups);

            string spec = String.Empty;
            if ((plusMolecule != null) && (plusMolecule.AtomCount > 0))
            {
                spec += plusMolecule.Formula;
            }
            // Subtracted atoms follow a '-' after any added ones; if nothing was added the text
            // starts with '-'.
            if ((minusMolecule != null) && (minusMolecule.AtomCount > 0))
            {
                spec = spec + "-" + minusMolecule.Formula;
            }
            return new ModificationUnit (spec, (short)z);
        }

        // convert the ion species objec to a string
        public static string FormatQualSpecies(IModificationSpecies species)
        {
            // For ModificationSpecies this is BaseCount 0; the modifications are not consulted.
            if (species.IsInUndeterminedState)
                return "M+?";

            StringBuilder sb = new StringBuilder();

            string ionBeingMeasured = (species.BaseCount > 1)? species.BaseCount + "M" : "M";

            string baseFormula;
            string dFormula;
            ModificationUtils.GetModificationFormula(species,out baseFormula,out dFormula);

            // Not adding the parentheses does not break anything, but the support team is asking for it
            // to make sure that there is no confusion when parsing modifier terms with
            // multiple elements
            bool addedParentheses = false;
            // An uppercase letter means the base formula holds an element symbol; only then is the
            // parenthesized form written, otherwise just M or nM.
            foreach (char c in baseFormula)
            {
                if (char.IsUpper(c))
                {
                    addedParentheses = true;
                    break;
                }
            }
            if (addedParentheses)
            {
                sb.Append("(");
                sb.Append(ionBeingMeasured);
                // A base formula already starting with a sign is appended as is, otherwise '+' is
                // inserted, so H gives (M+H) and -H gives (M-H).
                if (baseFormula.StartsWith("+") || baseFormula.StartsWith("-"))
                {
                    sb.Append(baseFormula);
                }
                else
                {
                    sb.Append("+" + baseFormula);
                }
                sb.Append(")");
            }
            else
            {
                sb.Append(ionBeingMeasured);
            }

            int netCharge = ModificationUtils.GetNetZ(species);

            // Sign first, magnitude only when above one: +1 gives +, -2 gives -2, and 0 also gives
            // +. For BaseCount 2, base formula 2H and net charge 2 the result is (2M+2H)+2.
            if (netCharge >= 0)
            {
                sb.Append("+");
            }
            else
            {
                sb.Append("-");
            }
            if (Math.Abs(netCharge) > 1)
            {
                sb.Append(Math.Abs(netCharge).ToString());
            }

            if ((dFormula != null) && (dFormula != string.Empty))
            {
                // UI uses "+-" signs to distinguish neutral modification from c arge carriers
                // so always surround the neutral modifier with "+[]"
                sb.Append("+[");
                sb.Append(dFormula);
                sb.Append("]");
            }
            return sb.ToString();
        }

        // remove the trailing charge text from the expression and return the charge
        private static int TrimCharge(ref string expression)
        {
            // The last sign starts the charge text and must follow ')' or 'M': for (M+2H)+2 the
            // charge is +2, int.Parse gives 2, and (M+2H) remains. Any non-numeric text after the
            // sign makes int.Parse throw.
            int pos = expression.LastIndexOfAny(Signs);
            if ((pos <= 0) || ((expression[pos - 1] != ')') && (expression[pos - 1] != 'M')))
                throw new Exception();

            string charge = expression.Substring(pos);

            expression = expression.Remove(pos);

            switch (charge)
            {
                case "+":
                    return 1;
                case "-":
                    return -1;
                default:
                    return int.Parse(charge);
            }

        }
      

        /// <summary>
        /// Groups for which Molecule.Parse returns null are skipped without error; an empty list
        /// yields an empty molecule.
        /// </summary>
        private static Molecule CreateMolecule (ICollection<string> groups)
        {
            Molecule comp = new Molecule ();
            foreach (string group in groups)
            {
                string formula;
                ushort count;
                ParseGroup (group, out formula, out count);
                Molecule atom = Molecule.Parse (formula);
                if (atom != null)
                {
                    comp.Add (atom, count);
                }
            }
            return comp;
        }

        /// <summary>
        /// Leading digits become the count and the rest the formula: 2Na gives Na and 2, Na gives
        /// Na and 1. An empty group, digits only, or ? throws, the last with UnknownSpeciesMessage;
        /// counts above 65535 overflow ushort.Parse.
        /// </summary>
        private static void ParseGroup (string group, out string formula, out ushort count)
        {
            group = group.Trim ();
            if (System.Char.IsDigit (group, 0))
            {
                int pos = -1;
                int n = group.Length;
                for (int i = 1; i < n; i++)
                {
                    if (! System.Char.IsDigit (group, i))
                    {
                        pos = i;
                        break;
                    }
                }
                // a group made only of digits has no formula, which is an error
                if (pos <= 0)
                {
                    throw new Exception ();
                }
                count = ushort.Parse (group.Substring (0, pos));
                group = group.Substring (pos);
            }
            else
            {
                count = 1;
            }
            if (group == "?")
            {
                throw new ApplicationException (ModificationSpecies.UnknownSpeciesMessage);
            }
            formula = group;
        }

       

        /// <summary>
        /// Removes a trailing neutral modification in square brackets, e.g.
        /// (M+H)+[H2O]
        /// -->
        /// (M+H)+
        /// and returns H2O
        /// </summary>
        /// <param name="expression"></param>
        /// <returns></returns>
        private static string TrimNeutralModification(ref string expression)
        {
            // The trimmed text is written back through ref even when there is no bracket, and
            // null, not empty, is returned then.
            expression = expression.Trim();
            if(!expression.EndsWith("]")) 
                return null;
            int lastPos = expression.Length - 1;
            int pos = StringUtilities.FindMatchingGeneralParenthesis(expression, expression.Length - 1);
            // The opening bracket needs at least two characters before it, and the one right
            // before it must be a sign or a digit.
            if(pos < 2)
                throw new Exception();
            if((expression[pos -1] != '+') && (expression[pos-1] != '-') && (!Char.IsDigit(expression,pos-1)))
                throw new Exception();
            // Returns the text between the brackets; the outer expression keeps the preceding
            // sign unless it is a '+' separator written after the charge text.
            string neutralModification = expression.Substring(pos + 1, lastPos - pos - 1);
            // For (M+2H)+2+[H2O] the bracket is at 9, the characters before it are 2 and +, so pos
            // becomes 8 and (M+2H)+2 remains; for (M+H)+[H2O] the ')' keeps pos at 6, leaving
            // (M+H)+.
            if ((expression[pos - 1] == '+') && ((expression[pos - 2] == '+') || (expression[pos - 2] == '-') || Char.IsDigit(expression, pos - 2)))
                pos--;
            expression = expression.Substring(0, pos);
            return neutralModification;
        }

    }
}
