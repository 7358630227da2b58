/*
 * Turns ion species details into shorthand text such as "(M+H)+", and builds a modification
 * species from a Qual-format expression and a charge.
 */
using System;
using System.Text;
using Agilent.MassSpectrometry.DataAnalysis.MassHunter;
using BasicTypes;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	public class ShorthandFormula
	{
		public static string Create(IIonSpeciesDetails speciesInfo)
		{
			StringBuilder buidler = new StringBuilder();
			if (speciesInfo.BaseCount == 0)
			{
				return "(M+?)";
			}

			int modifierCount = speciesInfo.ModifierCount;
			if (modifierCount != 0)
			{
				buidler.Append("(");
			}

			if (speciesInfo.BaseCount > 1)
			{
				buidler.Append(speciesInfo.BaseCount.ToString());
			}

			buidler.Append("M");

			if (modifierCount != 0)
			{
				if (modifierCount > 0)
				{
					buidler.Append("+");
				}
				else if (modifierCount < 0)
				{
					buidler.Append("-");
				}
				string mfStr = speciesInfo.ModifierFormula;
				int absCount = Math.Abs(modifierCount);
				// A count above 1 gets a number prefix, and a formula whose parsed AtomCount
				// exceeds 1 is also parenthesized: count 2 with "X" gives "2(X))" or else "2X)".
				if (absCount == 1)
				{
					buidler.AppendFormat("{0})", mfStr);
				}
				else
				{
					Molecule md = Molecule.Parse(mfStr);
					if (md.AtomCount > 1)
					{
						buidler.AppendFormat("{0}({1}))", absCount, mfStr);
					}
					else
					{
						buidler.AppendFormat("{0}{1})", absCount, mfStr);
					}
				}
			}

			int electrons = speciesInfo.ElectronCount;
			// Positive electron counts print as minus and negative as plus: 1 gives "-", -2 gives
			// "+2", and 0 adds nothing. E.g. base 1, modifier count 1 of "H" and electrons -1 give
			// "(M+H)+".
			if (Math.Abs(electrons) == 1)
			{
				if (electrons > 0)
				{
					buidler.Append("-");
				}
				else
				{
					buidler.Append("+");
				}
			}
			else
			{
				if (electrons > 0)
				{
					buidler.AppendFormat("-{0}", electrons);
				}
				else if (electrons < 0)
				{
					buidler.AppendFormat("+{0}", Math.Abs(electrons));
				}
			}

			if (speciesInfo.NeutralLoss != string.Empty)
			{
				buidler.AppendFormat("[-{0}]", speciesInfo.NeutralLoss);
			}
			return buidler.ToString();
		}

		public static IModificationSpecies Parse(string QualFormat, int z)
		{
			string formula;
			string loss;
			byte electrons;
			QualSpeciesExpressionUtilities.Parse(QualFormat, out electrons, out formula, out loss);

			// The carrier units come from z, the formula and the loss; the parsed electron count
			// is stored with them.
			ModificationUnitCollection units = ModificationSpecies.CreateChargeCarrier(z, formula, loss);
			ModificationSpecies retVal = new ModificationSpecies(electrons, units);
			return retVal;
		}
	}
}
