/*
 * Parses a shorthand ion species formula such as 2M+H+ or (M+H2O)+ into a base molecule count, a
 * modifier count and formula, an electron count and an optional neutral loss, and exposes them
 * through IIonSpeciesDetails. Parse first splits off a bracketed neutral loss and reads the count
 * before M. GetModifierString then cuts out the modifier text, ParseModifier turns it into a count
 * and a compacted formula, and ParseSignedNumber reads the trailing charge. The helpers share an
 * index passed by ref, so each step starts where the previous one stopped. Each non-null modifier
 * formula is compacted and then checked for the special words electron and radical.
 */
using System;
using System.Globalization;


namespace Agilent.MassSpectrometry.DataAnalysis
{
	/// <summary>
	/// Details of an ion species, parsed from a species formula.
	/// </summary>
	public class IonSpeciesDetails : IIonSpeciesDetails
	{
		/// <summary>
		/// Throws ArgumentException when nothing remains before any '[' or no M follows the
		/// optional '('.
		/// </summary>
		public static IonSpeciesDetails Parse(string speciesFormula)
		{
			IonSpeciesDetails speciesDef = new IonSpeciesDetails();

			string validFormula = speciesFormula.Trim();
			int ndx = validFormula.IndexOf("[");
			string neutralLoss;
			int ix;
			if (ndx >= 0)
			{
				// Text after '[' holds the neutral loss, with everything up to the first '-'
				// dropped; e.g. "M+H+[-H2O]" keeps neutral loss H2O and leaves "M+H+" to parse.
				neutralLoss = validFormula.Substring(ndx + 1);
				validFormula = validFormula.Substring(0, ndx);
				ndx = neutralLoss.IndexOf("-");
				if (ndx >= 0)
				{
					neutralLoss = neutralLoss.Substring(ndx + 1);
				}

				ndx = neutralLoss.IndexOf("]");
				// A loss is kept only when ']' follows at least one character.
				if (ndx > 0)
				{
					speciesDef.m_neutralLoss = neutralLoss.Substring(0, ndx);
				}
			}

			bool baseCountHadParens = false;
			ix = 0;
			int lng = validFormula.Length;
			if (ix >= lng) throw new ArgumentException("Invalid formula " + speciesFormula);
			// A leading '(' means the modifier is closed by a matching ')', which
			// GetModifierString must locate.
			if (validFormula.Substring(ix, 1) == "(")
			{
				ix++;
				baseCountHadParens = true;
			}

			if (ix >= lng) throw new ArgumentException("Invalid formula " + speciesFormula);

			int idx = validFormula.IndexOf("M", ix);
			if (idx < 0)
				throw new ArgumentException("Invalid formula (no 'M')" + speciesFormula);

			// The digits between the start and M give the base count, so "2M" gives 2 and "M"
			// keeps 1; non-digit text here makes Convert.ToInt32 throw.
			int count = idx - ix;
			speciesDef.m_baseCount = 1;
			if (count > 0)
			{
				speciesDef.m_baseCount = Convert.ToInt32(validFormula.Substring(ix, count),
					CultureInfo.CurrentUICulture);
			}

			ix = idx + 1;
			// A formula ending at M is an unmodified species with no charge.
			if (ix >= lng)
			{
				speciesDef.m_electronCount = 0;
				return speciesDef;
			}

			string modifier = GetModifierString(validFormula, ref ix, baseCountHadParens);
			ParseModifier(modifier, speciesDef);

			if (ix < validFormula.Length)
			{
				// Ignore multiplication signs and spaces.
				string multAndAdd = "* ";
				// Substring(ix, 1) reads one character, and the loop stops at the end of the
				// formula when only '*' or ' ' characters remain.
				while (ix < validFormula.Length && multAndAdd.Contains(validFormula.Substring(ix, 1)))
				{
					ix++;
				}
			}

			// Trace for "2M+H+": the modifier is "+H", ix lands on the final '+', and this call
			// returns 1.
			int electronCount = ParseSignedNumber(validFormula, ref ix, +1);

			// Invert the + or - sign of the electron numbers:
			speciesDef.m_electronCount = -electronCount;

			return speciesDef;
		}

		private static void ParseModifier(string modifier, IonSpeciesDetails speciesDef)
		{
			string trimmedModifier = modifier.Trim();

			string modifierField = string.Empty;
			bool hasTrailingParen = false;
			bool containsSigns = false;

			int ix = trimmedModifier.IndexOf("(", 0);
			if (ix >= 0)
			{
				// Searching from the last index finds ')' only when it is the final character.
				int lastParen = trimmedModifier.IndexOf(")", trimmedModifier.Length - 1);
				if (lastParen > ix)
				{
					hasTrailingParen = true;
					modifierField = trimmedModifier.Substring(ix + 1, lastParen - ix - 1);
					if (modifierField.Contains("+") || modifierField.Contains("-"))
					{
						containsSigns = true;
					}
				}
			}

			// Process the modifier count.
			int modifierCount = 0;
			string formula = string.Empty;

			if (trimmedModifier.Length > 0)
			{
				if (hasTrailingParen)
				{
					// With signs inside the parentheses, the parenthesised text stays in the
					// formula; without them, only the inner formula is kept, so "+2(H2O)" gives
					// count 2 and formula H2O.
					if (containsSigns)
					{
						int start = 0;
						modifierCount = ParseSignedNumber(trimmedModifier, ref start, 1);
						formula = trimmedModifier.Substring(start);
					}
					else
					{
						int start = 0;
						modifierCount = ParseSignedNumber(trimmedModifier, ref start, 1);
						formula = modifierField;
					}
				}
				else
				{
					int start = 0;
					modifierCount = ParseSignedNumber(trimmedModifier, ref start, 1);
					formula = trimmedModifier.Substring(start);
					// Several signed terms make one group, so the count keeps only its sign and
					// the formula is the whole modifier without its leading sign; "+H+Na" gives
					// count 1 and formula H+Na.
					if (formula.Contains("+") || formula.Contains("-"))
					{
						if (modifierCount > 0)
							modifierCount = +1;
						else
							modifierCount = -1;

						string first = trimmedModifier.Substring(0, 1);
						if (first == "+" || first == "-")
						{
							formula = trimmedModifier.Substring(1);
						}
						else
						{
							formula = trimmedModifier;
						}
					}
				}
			}

			speciesDef.m_modifierCount = modifierCount;
			speciesDef.m_modifierFormula = Molecule.CompactFormula(formula);
			speciesDef.CheckSpecialModifiers();
		}

		private static string GetModifierString(
			string speciesFormula, ref int idx, bool speciesStartsWithParen)
		{
			string modifier = string.Empty;

			if (speciesStartsWithParen)
			{
				// The enclosing '(' before M counts as one, and each further '(' after M adds one,
				// so nested groups need that many ')' characters.
				int parenCount = 1;

				int tempIdx = idx - 1;
				while (tempIdx > 0)
				{
					tempIdx = speciesFormula.IndexOf("(", tempIdx + 1);
					if (tempIdx > 0)
					{
						parenCount++;
					}
				}

				tempIdx = idx - 1;
				int closeCount = 0;
				// Stops at the ')' that balances the count, which marks the end of the modifier.
				while (tempIdx > 0 && closeCount < parenCount)
				{
					tempIdx = speciesFormula.IndexOf(")", tempIdx + 1);
					if (tempIdx > 0)
					{
						closeCount++;
					}
				}

				if (parenCount != closeCount)
				{
					throw new ArgumentException(
						"Invalid formula (mismatched parentheses)" + speciesFormula);
				}

				int closeParenIdx = tempIdx;

				modifier = speciesFormula.Substring(idx, closeParenIdx - idx);
				idx = closeParenIdx + 1;
			}
			else
			{
				// Without parentheses, trailing '*', sign and digit characters are the charge, so
				// in "M+H+" the scan stops at 'H' and the modifier is "+H".
				int startIdx = speciesFormula.Length - 1;

				// ignore asterisk-minus-plus-and-numbers strings at the end.
				string removable = "*+-0123456789";

				for (; startIdx > idx; startIdx--)
				{
					if (!removable.Contains(speciesFormula.Substring(startIdx, 1)))
						break;
				}

				// When nothing but charge characters follow M, the modifier stays empty and idx
				// does not move.
				if (startIdx > idx)
				{
					modifier = speciesFormula.Substring(idx, startIdx - idx + 1);
					idx = startIdx + 1;
				}
			}

			return modifier;
		}

		/// <summary>
		/// Reads an optional sign and then digits and spaces from startIdx, returning defaultValue
		/// when no digits follow. For example, "-2H" gives -2 with startIdx left at 2, and "H"
		/// gives the default with startIdx unchanged.
		/// </summary>
		private static int ParseSignedNumber(string speciesFormula, ref int startIdx,
			int defaultValue)
		{
			int length = speciesFormula.Length;
			if (startIdx >= length)
			{
				return defaultValue;
			}

			bool wasNegative = false;
			int modifierValue = defaultValue;

			if (speciesFormula.Substring(startIdx, 1) == "+")
			{
				startIdx = startIdx + 1;
				wasNegative = false;
				modifierValue = 1;
			}
			else if (speciesFormula.Substring(startIdx, 1) == "-")
			{
				startIdx = startIdx + 1;
				wasNegative = true;
				modifierValue = 1;
			}

			// Now skip whitespace or digits:
			//
			int nonNumberIdx = startIdx;
			string matchables = " 0123456789";
			for (; nonNumberIdx < length; nonNumberIdx++)
			{
				if (!matchables.Contains(speciesFormula.Substring(nonNumberIdx, 1)))
					break;
			}

			if ((nonNumberIdx - startIdx) > 0)
			{
				string countString = speciesFormula.Substring(
					startIdx, nonNumberIdx - startIdx).Trim();
				// A run of spaces alone still counts as no number.
				if (countString.Length == 0)
				{
					modifierValue = defaultValue;
				}
				else
				{
					modifierValue = Convert.ToInt32(countString,
						CultureInfo.CurrentUICulture);
				}
			}

			if (wasNegative)
				modifierValue = -modifierValue;

			// Leaves startIdx on the first character that is not part of the number, which the
			// caller reads next.
			startIdx = nonNumberIdx;
			return modifierValue;
		}

		private int Version
		{
			get { return m_version; }
		}

		public IonSpeciesDetails()
		{
			m_baseCount = 1;
			m_electronCount = 0;
			m_active = false;
			m_modifierCount = 0;
			m_modifierFormula = string.Empty;
			m_neutralLoss = string.Empty;
			m_speciesFormula = string.Empty;
		}

		public IonSpeciesDetails(int baseCount, int electronCount, int modifierCount,
			string modifierFormula, bool active)
		{
			m_baseCount = baseCount;
			m_electronCount = electronCount;
			m_active = active;

			if (modifierFormula == null)
			{
				m_modifierFormula = string.Empty;
			}
			else
			{
				m_modifierFormula = Molecule.CompactFormula(modifierFormula);
				CheckSpecialModifiers();
			}

			m_modifierCount = modifierCount;
			m_neutralLoss = string.Empty;
			m_speciesFormula = string.Empty;
		}

		/// <summary>
		/// The copy is always marked active, whatever the source's state.
		/// </summary>
		public IonSpeciesDetails(IIonSpeciesDetails iSrc)
		{
			m_speciesFormula = string.Empty;
			m_active = true;

			m_baseCount = iSrc.BaseCount;
			m_electronCount = iSrc.ElectronCount;
			m_neutralLoss = iSrc.NeutralLoss;
			m_modifierFormula = Molecule.CompactFormula(iSrc.ModifierFormula);
			m_modifierCount = iSrc.ModifierCount;

			CheckSpecialModifiers();
		}

		/// <summary>
		/// Clears the modifier formula when it reads electron or radical, ignoring case, so these
		/// names add no atoms.
		/// </summary>
		void CheckSpecialModifiers()
		{
			string s = m_modifierFormula.Trim().ToLower(CultureInfo.InvariantCulture);
			if (s == "electron" || s == "radical")
			{
				m_modifierFormula = string.Empty;
			}
		}

		#region IIonSpeciesDetails Members

		int IIonSpeciesDetails.BaseCount
		{
			get
			{
				return m_baseCount;
			}
			set
			{
				m_baseCount = value;
			}
		}

		int IIonSpeciesDetails.ElectronCount
		{
			get
			{
				return m_electronCount;
			}
			set
			{
				m_electronCount = value;
			}
		}

		int IIonSpeciesDetails.ModifierCount
		{
			get
			{
				return m_modifierCount;
			}
			set
			{
				m_modifierCount = value;
			}
		}

		string IIonSpeciesDetails.ModifierFormula
		{
			get
			{
				if (m_modifierFormula == null)
				{
					return string.Empty;
				}
				else
				{
					return m_modifierFormula;
				}
			}
			set
			{
				if (value == null)
				{
					m_modifierFormula = string.Empty;
				}
				else
				{
					m_modifierFormula = Molecule.CompactFormula(value);
					CheckSpecialModifiers();
				}
			}
		}

		string IIonSpeciesDetails.NeutralLoss
		{
			get
			{
				return m_neutralLoss;
			}
			set
			{
				m_neutralLoss = value;
			}
		}

		string IIonSpeciesDetails.ShorthandSpeciesFormula
		{
			get
			{
				// Built fresh on each read from the current field values, so setter changes show
				// up at once.
				return ShorthandFormula.Create(this);
			}
		}

		#endregion

		#region private data

		private int m_version;
		private int m_baseCount;
		private int m_electronCount;
		private bool m_active;
		private string m_speciesFormula;
		private int m_modifierCount;
		private string m_modifierFormula;
		private string m_neutralLoss;

		#endregion
	}

} // namespace Agilent.MassSpectrometry.DataAnalysis
