using System;
using System.Collections.Generic;
using System.Linq;


namespace Agilent.MassSpectrometry.DataAnalysis
{
	/// <summary>
	/// Utility class for computing the effects of ionization modifications on molecules.
	/// </summary>
	public class ModificationUtils
	{
		private enum ChargeStatus
		{
			Charged,
			Neutral,
			Either
		}

		static char[] Signs = { '+', '-' };

		public static bool IsValidModificationUnit(string formula)
		{
			bool isValid = false;

			try
			{
				Molecule gain, loss;
				isValid = ParseModificationUnit(formula, out gain, out loss);
			}
			catch
			{
			}

			return isValid;
		}

		public static bool FormulasAreEquivalent(string f1, string f2)
		{
			if (f1 == f2)
				return true;

			Molecule g1, l1;
			ParseModificationUnit(f1, out g1, out l1);

			Molecule g2, l2;
			ParseModificationUnit(f2, out g2, out l2);

			return (g1 == g2 && l1 == l2);
		}

		/// <summary>
		/// This method determines if species mods actually specify a standard way to say
		///		"ionize the sample by forming a protonated adduct".
		/// </summary>
		/// <remarks>The forms of "protons only" ionization we look for are:
		/// H, -H, and -e-H. Here the "-" means that a proton is being removed,
		/// or in other words, that the formula does not include a proton. Any
		/// formula involving more than one unit, or a unit whose formula is anything
		/// other than one of the above forms, does not qualify; call this method
		/// again for each modification unit if you wish a determination about
		/// the complete collection. Equally important to note is that this method
		/// makes the determination based on the chemistry, not the proton number.
		/// In otherwords, ModificationHasProtonsOnlyForm() could be true, and
		/// the number of protons could still be negative, and vice versa.
		/// </remarks>
		public static bool ModificationsAreProtonsOnly(IModificationSpecies species)
		{
			// Only a species with exactly one modification unit can qualify. Multi-unit species
			// must be checked one unit at a time by the caller.
			if (species.Modifications == null || species.Modifications.Count != 1)
				return false;

			IModificationUnit unit = Enumerable.First(species.Modifications.Keys);
			if (unit.Formula == null || unit.Z == 0)
				return false;

			string modFormula = unit.Formula.Trim();
			if (modFormula.Length == 0)
				return false;

			// a proton or -proton:
			if (modFormula == "H" || modFormula == "-H")
				return true;

			// it should be -e-H, or -H, or - anything -H....
			if (modFormula[0] == '-' &&
				(Enumerable.Last(modFormula)) == 'H')
			{
				// strip the leading '-'
				modFormula = modFormula.Substring(1).Trim();

				return (modFormula == "H" || modFormula == "e-H");
			}

			return false;
		}

		/// <summary>
		/// This method determines if species mods actually specify a standard way to say
		///		"ionize the sample by forming radical cations".
		/// </summary>
		/// <remarks>
		/// See ModificationsAreProtonsOnly for some more comments.
		/// </remarks>
		public static bool ModificationsAreElectronsOnly(IModificationSpecies species)
		{
			// The form we require is a single entry with an empty formula and a non-zero Z,
			// or equivalently, that sums to that.
			//
			if (species.Modifications == null || species.Modifications.Count != 1)
				return false;

			IModificationUnit unit = Enumerable.First(species.Modifications.Keys);
			if (unit.Z == 0)
				return false;

			string modFormula = unit.Formula.Trim();

			return modFormula == string.Empty;
		}

		/// <summary>
		/// The formulas of modification units are written charge first, similar to the
		/// full species formula (IonModelUtils.GetLongSpeciesFormula), except that the
		/// base molecule is not included. For example, Z=2 and -H found in unit objects
		/// is 2-H; Z=1, proton and Na+ would be 1H+Na, since the units are independent.
		/// </summary>
		public static bool ParseModificationUnit(string formula, out Molecule gain, out Molecule loss)
		{
			gain = new Molecule();
			loss = new Molecule();

			formula = formula.Trim();
			if (formula == string.Empty || formula == "*")
			{
				return true;
			}
			else if (formula[0] == '+')
			{
				gain = null;
				loss = null;
				return false;
			}

			// a second signed term after the first character is parsed separately
			int charge1Length = -1;
			// Formulas of two characters or fewer are never split, so "-H" stays a single term.
			if (formula.Length > 2)
			{
				// Only the first sign after position 0 splits the text, so at most two terms are
				// parsed. A third term stays in the second part and goes to Molecule.Parse.
				charge1Length = formula.IndexOfAny(Signs, 1);
			}

			if (charge1Length > 0)
			{
				string formStr = formula.Substring(charge1Length);
				formula = formula.Substring(0, charge1Length);
				bool ok = ParseModificationTerm(formStr, ref gain, ref loss);
				if (!ok)
				{
					return false;
				}
			}

			bool isOk = ParseModificationTerm(formula, ref gain, ref loss);
			if (!isOk)
				return false;

			// Valid only when at least one side has atoms. A formula that leaves gain and loss
			// both empty is reported as invalid.
			bool net = (gain != null && gain.AtomCount > 0);
			bool net2 = (loss != null && loss.AtomCount > 0);
			if (!net)
				return net2;
			else
				return true;
		}

		/// <summary>
		/// This method is heuristic, so there is no guarantee of accuracy.
		/// </summary>
		public static bool ChangesIsotopePatternSignificantly(IModificationSpecies species)
		{
			bool retVal = false;

			Molecule gain, loss;
			foreach (IModificationUnit unit in species.Modifications.Keys)
			{
				// The return value is ignored. A unit that fails to parse may leave gain or loss
				// null, which the single-molecule overload treats as no change.
				ParseModificationUnit(unit.Formula, out gain, out loss);

				if (ChangesIsotopePatternSignificantly(gain))
				{
					retVal = true;
					break;
				}
				if (ChangesIsotopePatternSignificantly(loss))
				{
					retVal = true;
					break;
				}
			}

			return retVal;
		}

		static bool ChangesIsotopePatternSignificantly(Molecule molecule)
		{
			if (molecule == null || molecule.AtomCount == 0)
			{
				return false;
			}

			bool retVal = false;

			// Known common adduct formulas are answered directly without running the isotope
			// engine. Cl and Br always count as significant.
			switch (molecule.HillFormula)
			{
				case "Na":
					retVal = false;
					break;
				case "H":
				case "K":
				case "H4N": // NH4
				case "CHO2": // formate
				case "C2H3O2": // acetate
				case "C2F3O2": // trifluoroacetate
					retVal = false;
					break;
				case "Cl":
				case "Br":
					retVal = true;
					break;
				default:
					retVal = ChangesIsotopePatternSignificantly(molecule, 0.1F);
					break;
			}

			return retVal;
		}

		static bool ChangesIsotopePatternSignificantly(Molecule molecule, float threshold)
		{
			IsotopePatternCalculator.IsotopePatternCalculatorParameters parameters =
				new IsotopePatternCalculator.IsotopePatternCalculatorParameters();
			IsotopePatternCalculator.IsotopePatternCalculatorAlgebra engine =
				new IsotopePatternCalculator.IsotopePatternCalculatorAlgebra(
				molecule, 1, parameters);

			BasicTypes.PeakList peaks = engine.Peaks;

			// If there's only one peak, then it can't change the distribution.
			if (peaks.Length == 1)
			{
				return false;
			}

			// Make sure they are sorted:
			//
			peaks.Sort(BasicTypes.PeakList.SortingType.ByLocation);

			float sum = 0;
			foreach (BasicTypes.Peak peak in peaks)
			{
				float val = (float)peak.Intensity;
				sum += val;
			}

			// Significant when the first peak holds less than 1 - threshold of the total
			// intensity, e.g. with 0.1 the monoisotopic peak must fall below 90%.
			return (peaks[0].Intensity / sum < (1.0F - threshold));
		}

		/// <summary>
		/// Reports false only when subtracting the losses would need more atoms than the base
		/// molecule has. Any other MSDAApplicationException is rethrown.
		/// </summary>
		public static bool ModificationIsPossible(string baseMolecule,
			IModificationSpecies species)
		{
			Molecule mol = Molecule.Parse(baseMolecule);

			bool retVal = true;
			try
			{
				GetModifiedMolecule(mol, species);
			}
			catch (MSDAApplicationException ex)
			{
				IUserMessage msg = ex.UserMessages[0];
				BaseMsUtilsMessage errorID = (BaseMsUtilsMessage)Enum.ToObject(
					typeof(BaseMsUtilsMessage), msg.MessageId);
				if (errorID == BaseMsUtilsMessage.NotEnoughAtomsToSubtract)
				{
					retVal = false;
				}
				else
				{
					throw;
				}
			}

			return retVal;
		}

		#region Parsing utility functions

		/// <summary>
		/// Determine the modified molecular formula of the base molecule with the
		/// modifications used to create the modification species.
		/// </summary>
		public static Molecule GetModifiedMolecule(Molecule baseMolecule, IModificationSpecies modificationSpecies)
		{
			int totalZ;
			Molecule molecule = GetModifiedMolecule(baseMolecule, modificationSpecies, out totalZ);

			return molecule;
		}

		/// <summary>
		/// Predict the m/z of the ion with the most abundant isotope.
		/// </summary>
		/// <returns></returns>
		public static double GetIonMz(string baseMolecule, IModificationSpecies ionSpecies)
		{
			return GetIonMz(Molecule.Parse(baseMolecule), ionSpecies);
		}

		/// <summary>
		/// Predict the m/z of the ion with the most abundant isotope.
		/// </summary>
		public static double GetIonMz(Molecule baseMolecule, IModificationSpecies ionSpecies)
		{
			int totalZ;
			Molecule molecule = GetModifiedMolecule(baseMolecule, ionSpecies, out totalZ);
			// Removes an electron's mass for each positive charge, e.g. totalZ 2 subtracts two
			// electron masses before dividing by 2.
			double netMass = molecule.LowestIsotopeMass - (totalZ * Biochemistry.Constants.ElectronMass);
			int absZ = totalZ < 0 ? -totalZ : totalZ;
			// A neutral result is divided by 1, so its m/z equals its mass.
			if (absZ == 0)
				absZ = 1;

			return netMass / absZ;
		}

		/// <summary>
		/// Predict the m/z of the ion if the base molecule has the supplied mass.
		/// </summary>
		public static double GetIonMz(double baseMoleculeMass, IModificationSpecies ionSpecies)
		{
			double mass = GetIonMass(baseMoleculeMass, ionSpecies);
			int z = GetNetZ(ionSpecies);
			if (z == 0)
				return mass;
			else
				return mass / Math.Abs(z);
		}

		/// <summary>
		/// Predict the neutral mass of the ion if the base molecule has the supplied mass.
		/// </summary>
		public static double GetIonMass(double baseMoleculeMass, IModificationSpecies ionSpecies)
		{
			return (baseMoleculeMass * ionSpecies.BaseCount) + GetMass(ionSpecies.Modifications);
		}

		/// <summary>
		/// Calculate the base molecule monoisotopic mass from the supplied ion m/z
		/// </summary>
		public static double GetBaseMoleculeMass(double ionMz, IModificationSpecies ionSpecies)
		{
			// An undetermined species returns 0 instead of a mass.
			if (ionSpecies.IsInUndeterminedState)
			{
				return 0;
			}

			IDictionary<IModificationUnit, short> modifications = ionSpecies.Modifications;
			int netZ = 0;
			double netMass = 0;

			foreach (IModificationUnit unit in modifications.Keys)
			{
				int count = modifications[unit];
				netZ += count * unit.Z;
				netMass += count * GetUnitMass(unit);
			}

			// A neutral species is treated as z = 1, so ionMz is taken as the full mass.
			if (netZ == 0)
				netZ = 1;   // To keep the charge multiplier from being 0.

			double totalMass = ionMz * Math.Abs(netZ);
			double one = totalMass - netMass;
			// Example: ionMz 100, netZ 1, unit mass 23 and BaseCount 2 give (100 - 23) / 2 = 38.5.
			double retVal = one / ionSpecies.BaseCount;

			return retVal;
		}

		/// <summary>
		///		Returns the lowest-mass isotope of the unit, including charge.
		/// </summary>
		public static double GetUnitMass(IModificationUnit unit)
		{
			Molecule gain, loss;
			bool ok = ParseModificationUnit(unit.Formula, out gain, out loss);
			if (!ok)
				throw new Exception();

			// A positive Z removes electron mass. A negative Z, such as e in FormatElectronCase,
			// adds it.
			double retVal = (-unit.Z * Biochemistry.Constants.ElectronMass);

			if (gain != null)
				retVal += gain.LowestIsotopeMass;

			if (loss != null)
				retVal -= loss.LowestIsotopeMass;

			return retVal;
		}

		/// <summary>
		/// This method will compute the totals of the gains and the loss of the elements in the modifications 
		/// not the ionSpecies.BaseMolecule. The second dictionary returns the total atom losses
		/// </summary>
		public static void GetNetAtomGainsAndLosses(IModificationSpecies ionSpecies,
			out IDictionary<string, int> netGains, out IDictionary<string, int> netLosses)
		{
			Dictionary<string, int> elementGainsAndLosses = new Dictionary<string, int>();

			IDictionary<IModificationUnit, short> modifications = ionSpecies.Modifications;

			foreach (IModificationUnit unit in modifications.Keys)
			{
				int count = modifications[unit];

				Molecule gain, loss;
				bool ok = ParseModificationUnit(unit.Formula, out gain, out loss);
				if (!ok)
					throw new Exception();

				foreach (string el in gain.Elememts)
				{
					int val = gain.GetAtomCountOf(el) * count;
					if (elementGainsAndLosses.ContainsKey(el))
						elementGainsAndLosses[el] += val;
					else elementGainsAndLosses.Add(el, val);
				}
				foreach (string el in loss.Elememts)
				{
					int val = loss.GetAtomCountOf(el) * count;
					if (elementGainsAndLosses.ContainsKey(el))
						elementGainsAndLosses[el] -= val;
					else elementGainsAndLosses.Add(el, -val);
				}
			}
			netGains = new Dictionary<string, int>();
			netLosses = new Dictionary<string, int>();
			// Each element shows up in only one output, by the sign of its net change. Elements
			// that cancel to zero appear in neither.
			foreach (String key in elementGainsAndLosses.Keys)
			{
				int val = elementGainsAndLosses[key];
				if (val > 0)
				{
					netGains.Add(key, val);
				}
				else if (val < 0)
				{
					netLosses.Add(key, (-val));
				}
			}

		}


		public static int GetNetZ(IModificationSpecies ionSpecies)
		{
			int retVal = 0;

			IDictionary<IModificationUnit, short> modifications = ionSpecies.Modifications;
			if (modifications != null)
			{
				foreach (IModificationUnit unit in modifications.Keys)
				{
					retVal += (modifications[unit] * unit.Z);
				}
			}

			return retVal;
		}

		public static ICollection<IModificationUnit> GetNeutralModifications(
			IModificationSpecies ionSpecies)
		{
			List<IModificationUnit> retVal = new List<IModificationUnit>();

			foreach (IModificationUnit unit in ionSpecies.Modifications.Keys)
			{
				if (unit.Z == 0)
				{
					retVal.Add(unit);
				}
			}

			return retVal;
		}

		/// <summary>
		/// This method returns the shorthand representation for the ion. For example, an ion species containing a molecule
		/// and a single neutral loss (e.g. a water molecule) would return M-H2O.
		/// </summary>		
		public static string GetShorthandIonFormula(IModificationSpecies species)
		{
			if (species.IsInUndeterminedState)
			{
				return "M + ?";
			}

			int count = species.BaseCount;
			// "M" has no count prefix when BaseCount is 1.
			string retVal = (count == 1) ? "M" : String.Format("{0}M", count);

			string modificationFormula = GetModificationFormula(species);

			if (modificationFormula == "" || modificationFormula == null)
				return retVal;

			// A leading '-' already separates the modifier from "M", so '+' is added only
			// otherwise.
			if (!modificationFormula.StartsWith("-"))
				retVal += "+";

			retVal += modificationFormula;

			return retVal;
		}

		/// <summary>
		/// Gets a single formula of the charged and neutral modifications. i.e. Ion [M +2H+2Na]4+, will return 2H+2Na
		/// </summary>
		public static string GetModificationFormula(IModificationSpecies species)
		{
			if (species.IsInUndeterminedState)
			{
				return "?";
			}
			else if (species.Modifications == null || species.Modifications.Count == 0)
			{
				return String.Empty;
			}

			return GetFormula(species.Modifications, ChargeStatus.Either);
		}

		/// <summary>
		/// Gets separate formulas of the charged and of the neutral modifications.
		/// </summary>
		public static void GetModificationFormula(IModificationSpecies species, out string charged, out string neutral)
		{
			if (species.IsInUndeterminedState)
			{
				neutral = charged = "?";
				return;
			}
			else if (species.Modifications == null || species.Modifications.Count == 0)
			{
				neutral = charged = String.Empty;
				return;
			}

			charged = GetFormula(species.Modifications, ChargeStatus.Charged);
			neutral = GetFormula(species.Modifications, ChargeStatus.Neutral);
		}
		#endregion

		#region Private methods

		private static string GetFormula(IDictionary<IModificationUnit, short> modifications,
			ChargeStatus charge)
		{
			string formula = string.Empty;

			foreach (IModificationUnit unit in modifications.Keys)
			{
				// Either keeps all units. Charged keeps Z != 0 and Neutral keeps Z == 0.
				if ((charge != ChargeStatus.Charged || unit.Z != 0) &&
					 (charge != ChargeStatus.Neutral || unit.Z == 0))
				{
					// The short count is cast to ushort, so a negative count turns into a large
					// positive number in the text.
					ushort count = (ushort)modifications[unit];
					string grpFormula = unit.Formula.Trim();
					if (grpFormula == string.Empty)
						grpFormula = FormatElectronCase(unit.Z);

					// Substring(1) skips a leading sign, so only signs inside the formula cause it
					// to be wrapped in parentheses, e.g. "-e-H" becomes "(-e-H)".
					string gSubstring = grpFormula.Substring(1);

					if (gSubstring.Contains('-') || gSubstring.Contains('+'))
						grpFormula = "(" + grpFormula + ")";

					string prefix = string.Empty;
					if (grpFormula.StartsWith("-"))
					{
						prefix = "-";
						grpFormula = grpFormula.Substring(1);
					}
					else
					{
						if (formula != string.Empty)
							prefix = "+";
					}

					formula = AppendGroup(formula, prefix, count, grpFormula);
				}
			}

			return formula.Trim();
		}

		private static string AppendGroup(string formula, string sign, ushort count, string groupFormula)
		{
			formula += sign;
			if (count > 1)
			{
				formula = formula + count;
			}
			formula = formula + groupFormula;
			return formula;
		}

		/// <summary>
		/// An empty formula shows the electron change, which has the opposite sign to Z: Z 1 gives
		/// "-e", Z -1 gives "e", and Z 2 gives "-2e".
		/// </summary>
		private static string FormatElectronCase(int z)
		{
			string retVal = null;
			if (z == -1)
			{
				retVal = "e";
			}
			else if (z == 1)
			{
				retVal = "-e";
			}
			else
			{
				retVal = (-z).ToString() + "e";
			}
			return retVal;
		}

		private static bool ParseModificationTerm(string formula, ref Molecule gain, ref Molecule loss)
		{
			formula = formula.Trim();
			// Assumes a non-empty term. An empty string throws IndexOutOfRangeException here.
			bool isGain = (formula[0] != '-');
			formula = formula.TrimStart('+').TrimStart('-');

			bool gotIt = false;
			if (isGain)
			{
				gotIt = UpdateFirstMolecule(formula, ref gain, ref loss);
			}
			else
			{
				// The arguments below switch places; loss and gain are switched:
				gotIt = UpdateFirstMolecule(formula, ref loss, ref gain);
			}

			return gotIt;
		}

		private static bool UpdateFirstMolecule(string formula, ref Molecule toBeAssigned,
			ref Molecule toRemain)
		{
			// Each side may be assigned only once. Two terms with the same sign, such as "H+Na",
			// throw here.
			if (toBeAssigned.AtomCount != 0)
				throw new Exception();

			toBeAssigned = ParseModificationTerm(formula);
			return (toBeAssigned != null && toBeAssigned.AtomCount > 0);
		}

		private static Molecule ParseModificationTerm(string expression)
		{
			expression = expression.Trim();

			// determine if the term has an integer prefix (e.g. 2 in 2C12)

			int multiplier = 1;
			if (Char.IsDigit(expression, 0))
			{
				int stop = -1;
				int endpos = expression.Length;
				for (int i = 1; i < endpos; i++)
				{
					if (!Char.IsDigit(expression, i))
					{
						stop = i;
						break;
					}
				}
				// A term made only of digits has no formula part and throws.
				if (stop < 1)
				{
					throw new Exception();
				}
				string preString = expression.Substring(0, stop);
				multiplier = int.Parse(preString);
				if (multiplier < 1)
				{
					throw new Exception();
				}
				expression = expression.Substring(stop);
				expression = expression.Trim();
			}
			if (expression == string.Empty)
				throw new Exception();

			Molecule molecule = Molecule.Parse(expression);

			if (multiplier == 1)
			{
				return molecule;
			}
			else
			{
				Molecule newMolecule = new Molecule();
				newMolecule.Add(molecule, multiplier);
				return newMolecule;
			}
		}

		private static Molecule GetModifiedMolecule(Molecule baseMolecule,
			IModificationSpecies modificationSpecies, out int totalZ)
		{
			Molecule retVal = new Molecule();

			// Base molecules are added first so that losses can be subtracted from them. Too few
			// atoms makes Molecule raise the NotEnoughAtomsToSubtract error that
			// ModificationIsPossible catches.
			retVal.Add(baseMolecule, modificationSpecies.BaseCount);

			IDictionary<IModificationUnit, short> modifications = modificationSpecies.Modifications;
			totalZ = 0;

			foreach (IModificationUnit unit in modifications.Keys)
			{
				Molecule gain, loss;
				bool ok = ParseModificationUnit(unit.Formula, out gain, out loss);
				if (!ok)
					throw new Exception();

				int count = modifications[unit];
				if (gain != null)
				{
					retVal.Add(gain, count);
				}
				if (loss != null)
				{
					retVal.Add(loss, -count);
				}

				totalZ += (unit.Z * count);
			}

			return retVal;

		}

		private static double GetMass(IDictionary<IModificationUnit, short> modifications)
		{
			double retVal = 0;

			foreach (IModificationUnit unit in modifications.Keys)
			{
				int count = modifications[unit];
				if (count == 0)
					continue;

				Molecule gain, loss;
				// Unlike GetUnitMass, a parse failure is not checked here, and any null side is
				// skipped.
				ParseModificationUnit(unit.Formula, out gain, out loss);

				double massVal = -unit.Z * Biochemistry.Constants.ElectronMass;

				if (gain != null)
				{
					massVal += gain.LowestIsotopeMass;
				}
				if (loss != null)
				{
					massVal -= loss.LowestIsotopeMass;
				}

				retVal += count * massVal;
			}

			return retVal;
		}

		#endregion Private methods
	}
}
