/*
 * Gives modification units value semantics, where a unit is a formula such as "H" or "-H" paired
 * with a charge change Z. Two units are equal when Z matches and ModificationUtils judges the
 * formulas equivalent. The hash is built from Z and the parsed adduct and deduct parts, so equal
 * units meet in dictionaries. ModificationUnit stores the pair and supplies common units, plus
 * helpers for shorthand text, salt detection and adduct/deduct classification.
 */
using System;


namespace Agilent.MassSpectrometry.DataAnalysis
{
	public abstract class IModificationUnit
	{
		/// <summary>
		/// A non-unit argument becomes null through the cast, so the result is false.
		/// </summary>
		public override bool Equals(object another)
		{
            IModificationUnit m = another as IModificationUnit;
            return Equals(m);
		}

		/// <summary>
		/// Two nulls are equal; a null left side with a non-null right side is not; otherwise
		/// Equals decides.
		/// </summary>
		public static bool operator ==(IModificationUnit m1, IModificationUnit m2)
		{
            if (object.ReferenceEquals(m1, m2))
            {
                return true;
            }
            else if (object.ReferenceEquals(m1, null))
            {
                return false;
            }
            else
            {
                return m1.Equals(m2);
            }
		}

		public static bool operator !=(IModificationUnit m1, IModificationUnit m2)
		{
            return !(m1 == m2);
		}

		/// <summary>
		/// The parts are added, so their order does not change the hash; the formula is parsed on
		/// every call.
		/// </summary>
		public override int GetHashCode()
		{
            Molecule adduct;
            Molecule deduct;
            ModificationUtils.ParseModificationUnit(this.Formula, out adduct, out deduct);
            int hashCode = this.Z.GetHashCode();
            if (adduct != null)
            {
                hashCode += adduct.GetHashCode();
            }
            if (deduct != null)
            {
                hashCode += deduct.GetHashCode();
            }
            return hashCode;
		}

        public bool Equals(IModificationUnit another)
        {
            if (object.ReferenceEquals(this, another))
            {
                return true;
            }
            if (object.ReferenceEquals(another, null))
            {
                return false;
            }
            if (this.Z != another.Z)
            {
                return false;
            }

            return ModificationUtils.FormulasAreEquivalent(this.Formula, another.Formula);
        }

        public abstract string Formula{get;}
        public abstract short Z{get;}
	}

    public class ModificationUnit : IModificationUnit
    {
        public static IModificationUnit ProtonGain = new ModificationUnit("H", 1);
        public static IModificationUnit ProtonLoss = new ModificationUnit("-H", -1);
        /// <summary>
        /// Electron gain and electron loss have empty formulas and differ from each other only in
        /// Z.
        /// </summary>
        public static IModificationUnit ElectronGain = new ModificationUnit(string.Empty, -1);
        public static IModificationUnit ElectronLoss = new ModificationUnit(string.Empty, 1);

        public static IModificationUnit NaAdduct = new ModificationUnit("Na", 1);
        public static IModificationUnit KAdduct = new ModificationUnit("K", 1);
        public static IModificationUnit AmmoniaAdduct = new ModificationUnit("NH4", 1);
        private string m_formula;
        private short m_z;

        public ModificationUnit(string formula, short z)
        {
            this.m_formula = formula;
            this.m_z = z;
        }

        public override string Formula
        {
            get { return this.m_formula; }
        }

        public override short Z
        {
            get { return this.m_z; }
        }

        /// <summary>
        /// Returns the formula when it is non-empty. Otherwise it writes the electron change, the
        /// negative of Z, as shorthand: Z = -2 gives "2e", Z = 1 gives "-e", and Z = 0 throws.
        /// </summary>
        public static string GetShorthandFormula(IModificationUnit unit)
        {
            // try to use formula first
            string formula = unit.Formula;
            if (formula != null && formula.Length > 0)
            {
                return formula;
            }

            // then try to use electron shorthand
            int change = -unit.Z;
            if (change == 0)
            {
                throw new Exception();
            }

            string sign = change > 0 ? string.Empty : "-";
            int magnitute = Math.Abs(change);
            string numString = magnitute == 1 ? string.Empty : magnitute.ToString();
            return sign + numString + "e";
        }

        public static bool IsSalt(IModificationUnit unit)
        {
            // Uses the equality operator, so any unit equivalent to these three counts as a salt,
            // not only these instances.
            return unit == NaAdduct || unit == KAdduct || unit == AmmoniaAdduct;
        }

        public static AdductDeductStatus GetAdductDeductStatus(IModificationUnit unit)
        {
            Molecule adductMolecule;
            Molecule deductMolecule;
            ModificationUtils.ParseModificationUnit(unit.Formula, out adductMolecule, out deductMolecule);
            // The parts that hold atoms decide the status: neither gives None, only deduct gives
            // Deduct, only adduct gives Adduct, and both give Mixed.
            if (adductMolecule.AtomCount == 0)
            {
                return deductMolecule.AtomCount == 0 ? AdductDeductStatus.None : AdductDeductStatus.Deduct;
            }
            else
            {
                return deductMolecule.AtomCount == 0 ? AdductDeductStatus.Adduct : AdductDeductStatus.Mixed;
            }
        }
    }
}
