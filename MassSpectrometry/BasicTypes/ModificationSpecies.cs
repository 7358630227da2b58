using System;
using System.Collections.Generic;
using System.IO;

using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.MassHunter;


namespace BasicTypes
{
    /// <summary>
    /// This class completely defines an ion's modification list by holding all the unit formulas
    /// and their counts.  The ModificationSpecies consists of the number of times the base 
    /// formula should be "multiplied" (added or subtracted) to the unit formulas.
    /// </summary> 
    public class ModificationSpecies : IModificationSpecies
    {
        // Version marker for serialization
        private const int CurrentVersion = 0;

        /// <summary>
        /// The ion species of an ion adduct made up of a proton and nothing else.
        /// </summary>
        public static IModificationSpecies ProtonGain = new ModificationSpecies (ModificationUnit.ProtonGain, 1);

        /// <summary>
        /// The ion species of an ion (adduct) made up of nothing but the loss of a proton.
        /// </summary>
        public static IModificationSpecies ProtonLoss = new ModificationSpecies (ModificationUnit.ProtonLoss, 1);

        /// <summary>
        /// The ion species of an ion adduct made up of electron (gained by the ion)
        /// </summary>
        public static IModificationSpecies ElectronGain = new ModificationSpecies (ModificationUnit.ElectronGain, 1);

        /// <summary>
        /// The ion species of an ion adduct made up of electron (lost by the ion)
        /// </summary>
        public static IModificationSpecies ElectronLoss = new ModificationSpecies (ModificationUnit.ElectronLoss, 1);

        /// <summary>
        /// A message that will be part of an exception that means the ion species is unknown
        /// </summary>
        public static readonly string UnknownSpeciesMessage = "unknown ion species";

        /// <summary>
        /// Null until a constructor or BinaryRead sets it; the default constructor and a zero
        /// BaseCount leave it null.
        /// </summary>
        private ModificationUnitCollection m_modifications;
        private byte m_baseCount;

        /// <summary>
        /// Constructor
        /// </summary>
        public ModificationSpecies ()
        {
            // A zero base count marks the species as undetermined.
            m_baseCount = 0;
        }

        #region IModificationSpecies implementation

        /// <summary>
        /// Constructor of IModificationSpecies most specific type.
        /// Recommended interface.
        /// </summary>
        /// <param name="baseCount">The multiply of base field</param>
        /// <param name="modifications">The collection containing the modification units and their counts</param> 
        public ModificationSpecies (byte baseCount, ModificationUnitCollection modifications)
        {
            m_baseCount = baseCount;
            m_modifications = modifications;
        }


        /// <summary>
        /// Constructor of IModificationSpecies with only one unit.
        /// Recommended interface for an ion with only a charge carrier.
        /// </summary>
        /// <param name="modificationUnit">Name of the modifiers</param>
        /// <param name="zPerUnit">Number of charge per unit</param>
        /// <param name="unitCount">The count of the unit</param>
        [CLSCompliant(false)]
        public ModificationSpecies (string modificationUnit, short zPerUnit, ushort unitCount)
        {
            m_baseCount = 1;
            IModificationUnit unit = new ModificationUnit (modificationUnit, zPerUnit);
            m_modifications = new ModificationUnitCollection ();
            // unitCount is a ushort passed to the collection; no sign is applied here, so the
            // unit's own formula and zPerUnit carry direction.
            m_modifications.Add (unit, unitCount);
        }

        [CLSCompliant(false)]
        public ModificationSpecies (IModificationUnit modificationUnit, ushort unitCount)
        {
            m_baseCount = 1;
            m_modifications = new ModificationUnitCollection ();
            m_modifications.Add (modificationUnit, unitCount);
        }
        #endregion IModificationSpecies implementation

        #region IIonSpeciesDetails implementation

        /// <summary>
        /// Copy constructor from an IIonSpeciesDetails. 
        /// This constructor is for IDARefApp's internal usage.
        /// Client code should deprecate this interface in favor of using
        /// the "newer" ones.
        /// </summary>
        /// <param name="oldStyle"></param>
        public ModificationSpecies (IIonSpeciesDetails oldStyle)
        {
            // The base count is cast to byte, so values above 255 wrap.
            m_baseCount = (byte)oldStyle.BaseCount;

            // do nothing, no one cares about this species
            if (m_baseCount == 0) return;

            // Electron count is negated because gaining an electron lowers the charge.
            m_modifications = ParseOldStyle (
                oldStyle.ModifierFormula,
                oldStyle.ModifierCount,
                -oldStyle.ElectronCount );

            string dFormula = oldStyle.NeutralLoss;
            // put the neutral loss as an extra modification
            if ((dFormula != null) && (dFormula.Trim () != String.Empty))
            {
                // The leading minus marks the neutral loss as removed from the base formula.
                string formula = "-" + dFormula.Trim ();
                // Zero charge per unit keeps the neutral loss out of the net charge.
                IModificationUnit neutralLossUnit = new ModificationUnit (formula, 0);
                m_modifications.Add (neutralLossUnit, 1);
            }
        }

        #endregion IIonSpeciesDetails implementation

        #region Public methods


        /// <summary>
        /// The number of times the base formula should be taken 
        /// to be subtracted or added by the modifications
        /// </summary>
        public override byte BaseCount
        {
            get { return m_baseCount; }
        }

        /// <summary>
        /// Gets the dictionary containing all of the formulas and the
        /// specified counts to be removed from the base formula TIMES the BaseCount.
        /// Counts may be negative to specify addition to the base formula.
        /// </summary>
        public override IDictionary<IModificationUnit, short> Modifications
        {
            get
            {
                if (m_modifications != null)
                {
                    return m_modifications.Modifications;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Determines if this ion species represents an unknown ion charge and/or 
        /// modifier in addition to the base formula
        /// </summary>
        public override bool IsInUndeterminedState
        {
            // The undetermined state is decided by BaseCount alone, not by the modifications.
            get { return m_baseCount == 0; }
        }

         /// <summary>
        /// Convert a CEF format string, IsotopeIndex pair into
        /// an instance of IonSpeciesInfo.
        /// </summary>
        /// <param name="CefFormat">M+nH n+, M-nH n-, and etc..</param>
        /// <param name="z">The net charge</param>
        /// <param name="isotopeIndex">Receives the isotope index, 0 if not specified</param>
        /// <returns></returns>
        public static IModificationSpecies ParseCefFormat (string CefFormat, int z, out byte isotopeIndex)
        {
            // Bracketed neutral modifications are rejected before parsing.
            if (CefFormat.Contains("["))
                throw new Exception("neutal modification not handled");

            string adduct = null;

            // Overwritten on both branches below.
            isotopeIndex = 0xff;
            if (ContainsIsotopeIndex (CefFormat))
            {
                // The isotope index follows the last '+', e.g. "M+H+1" gives adduct "M+H" and
                // index 1.
                int pos = CefFormat.LastIndexOf ('+');
                adduct = CefFormat.Substring (0, pos);
                // The index must fit in a byte or byte.Parse throws.
                isotopeIndex = byte.Parse (CefFormat.Substring (pos + 1));
            }
            else
            {
                adduct = CefFormat;
                isotopeIndex = 0;
            }
            string expression;
            byte multimerNumber;
            QualSpeciesExpressionUtilities.ParseMultimerNumberAndAdducts (adduct, out multimerNumber, out expression );

            ModificationUnitCollection collection = CreateChargeCarrier (z, expression, null);
            IModificationSpecies ans = new ModificationSpecies (multimerNumber , collection);
            return ans;
        }

        /// <summary>
        /// True when a second '+' appears after "M+". If "M+" is absent, posM is -1 and the search
        /// starts at 1, so a '+' after position 1 still counts.
        /// </summary>
        private static bool ContainsIsotopeIndex (string text)
        {
            int posM = text.IndexOf ("M+");
            int posPlus = text.IndexOf ('+', posM + 2);
            return (posPlus > 1);
        }

        /// <summary>
        /// Create default IModificationSpeciesObject given 
        /// the net charge and ion source type
        /// </summary>
        /// <param name="z">The net charge</param>
        /// <param name="ionSource">Should be ESI type</param>
        /// <returns></returns>
        public static IModificationSpecies CreateDefaultIonSpecies (int z, Agilent.MassSpectrometry.DataAnalysis.MassHunter.SpectrumSetMetadata.MSSourceType ionSource)
        {
            // Only ESI is supported; other sources throw.
            if (ionSource != Agilent.MassSpectrometry.DataAnalysis.MassHunter.SpectrumSetMetadata.MSSourceType.ESI)
            {
                throw new Exception ();
            }

            // For z = 0 the count is zero and the proton-loss branch is taken.
            ushort unitCount = (ushort)Math.Abs (z);
            if (z > 0)
            {
                return new ModificationSpecies (ModificationUnit.ProtonGain, unitCount);
            }
            else
            {
                return new ModificationSpecies (ModificationUnit.ProtonLoss, unitCount);
            }
        }

        public static IModificationSpecies CreateDefaultIonSpecies (int z, IonizationChargeType chargeType)
        {
            string protonUnit = null;
            switch (chargeType)
            {
                case IonizationChargeType.Electron:
                    {
                        // Electron ionization uses an empty formula, so only charge is carried.
                        protonUnit = string.Empty;
                        break;
                    }
                case IonizationChargeType.Proton:
                    {
                        // z = 0 takes the proton-gain formula, while the charge sign below is -1
                        // for zero.
                        protonUnit = (z >= 0) ? "H" : "-H";
                        break;
                    }
                default:
                    {
                        throw new ApplicationException ();
                    }
            }
            // E.g. z = -2 gives charge -1 per unit and two units.
            short type = (short)((z > 0) ? 1 : -1);
            ushort unitCount = (ushort)Math.Abs (z);
            return new ModificationSpecies (protonUnit, type, unitCount);
        }

        /// <summary>
        /// Internal usage within IDA for creating a charge carrier out of a XML string
        /// XML parsing utilitiesb outside of the C# world may move logic here to cpp code
        /// </summary>
        /// <param name="z"></param>
        /// <param name="chargedModification"></param>
        /// <param name="neutralModification"></param>
        /// <returns></returns>
        internal static ModificationUnitCollection CreateChargeCarrier (int z, string chargedModification, string neutralModification)
        {
            ModificationUnitCollection collection = new ModificationUnitCollection ();

            ushort unitCount;
            // The parser may return a unit count other than 1 when the charge splits evenly across
            // a single species.
            IModificationUnit chargeUnit = QualSpeciesExpressionUtilities.Parse (chargedModification, z, out unitCount);
            collection.Add (chargeUnit, unitCount);

            if (neutralModification != null && neutralModification != "")
            {
                IModificationUnit modifUnit = QualSpeciesExpressionUtilities.Parse (
                    neutralModification, 0, out unitCount );
                // The neutral modification is added once regardless of the count parsed from it.
                collection.Add (modifUnit, 1);
            }

            return collection;
        }
       
        #endregion Public methods

        /// <summary>
        /// Serialize object to writer
        /// </summary>
        /// <param name="writer"></param>
        public void BinaryWrite (BinaryWriter writer)
        {
            // Order is version, base count, entry count, then formula, Z and count per entry;
            // BinaryRead must read the same order.
            writer.Write (CurrentVersion);
            writer.Write (m_baseCount);

            IDictionary<IModificationUnit, short> modifications =
                (m_modifications == null)? null : m_modifications.Modifications;
            // A null collection writes zero entries, and reading it back gives an empty collection
            // rather than null.
            int modifSize = (modifications == null)? 0 : modifications.Count;
            writer.Write (modifSize);
            if (modifications != null)
            {
                foreach (IModificationUnit modif in modifications.Keys)
                {
                    writer.Write (modif.Formula);
                    writer.Write (modif.Z);
                    // The count is a short, matching ReadInt16 on reading.
                    writer.Write (modifications[modif]);
                }
            }
        }

        /// <summary>
        /// Populate object with data from a reader
        /// </summary>
        /// <param name="reader"></param>
        public void BinaryRead (BinaryReader reader)
        {
            int version = reader.ReadInt32 ();

            // if this version ever increases, then code will have to be provided here 
            // to ensure backwards compatability
            if (version != CurrentVersion)
            {
                // Any version other than the current one is rejected.
                throw new Exception ();
            }

            m_baseCount = reader.ReadByte ();

            m_modifications = new ModificationUnitCollection();

            int modifSize = reader.ReadInt32 ();
            for (int i = 0; i < modifSize; i++)
            {
                string formula = reader.ReadString ();
                short ze = reader.ReadInt16 ();
                short unitCount = reader.ReadInt16 ();

                ModificationUnit modif = new ModificationUnit (formula, ze);
                // Adds straight into the dictionary, so negative counts read back as they were
                // written.
                m_modifications.Modifications.Add (modif, unitCount);
            }
        }


        /// <summary>
        /// Parse the old style way of referring to modifications and assign them to
        /// be part of the new species modifications
        /// Recommended practice is for client channels to use
        /// IModificationSpecies interfaces to provide this data
        /// </summary>
        /// <param name="unitBaseFormula"></param>
        /// <param name="baseAmount"></param>
        /// <param name="totalZ"></param>
        /// <returns></returns>
        static ModificationUnitCollection ParseOldStyle (string unitBaseFormula, int baseAmount, int totalZ)
        {
            ModificationUnitCollection modifications = new ModificationUnitCollection ();

            if (baseAmount == 0)
            {
                // With no modifier, the charge goes on an empty unit: e.g. totalZ = -2 gives two
                // units of charge -1; zero charge gives zero units of -1.
                int ze = (totalZ <= 0) ? -1 : 1;
                IModificationUnit modif = new ModificationUnit ("", (short)ze);
                modifications.Add (modif, (ushort)Math.Abs (totalZ));
                return modifications;
            }

            // Charge must split evenly over the modifier units; e.g. totalZ 2 with baseAmount 2
            // gives charge 1 per unit.
            if ((totalZ % baseAmount) == 0)
            {
                if (unitBaseFormula != null)
                {
                    unitBaseFormula = unitBaseFormula.Trim ();
                    Molecule govComp = Molecule.ParseComplex (unitBaseFormula);
                    // An empty formula is let through even if it parses to null.
                    if ((govComp == null) && (unitBaseFormula != String.Empty))
                    {
                        throw new Exception ("illegal formula for modifier");
                    }

                    // Normalizes the modifier to Hill order.
                    unitBaseFormula = govComp.HillFormula;
                }

                ushort unitCount = (ushort)((baseAmount >= 0) ? baseAmount : -baseAmount);
                // Divides by the absolute count, so a negative baseAmount keeps the sign of
                // totalZ.
                int unitZ = totalZ / unitCount;
                
                IModificationUnit s = null;

                // the relationship between z and u_e differ for positive and negative
                // charged ions by the negative sign.
                if (baseAmount >= 0)
                {
                    s = new ModificationUnit (unitBaseFormula, (short)unitZ);
                }
                else
                {
                    // A negative amount means the modifier is removed, so every sign in the
                    // formula is flipped.
                    string toke = unitBaseFormula.Trim ();
                    if (!toke.StartsWith ("+") && !toke.StartsWith ("-"))
                    {
                        toke = "+" + toke;
                    }
                    // Signs are swapped through '*' and '/' placeholders so that the second
                    // replacement does not undo the first; e.g. "+H-Na" becomes "-H+Na".
                    toke = toke.Replace ("+", "*");
                    toke = toke.Replace ("-", "/");
                    toke = toke.Replace ("*", "-");
                    toke = toke.Replace ("/", "+");
                    // A leading '+' is dropped so added formulas have no sign prefix.
                    toke = toke.TrimStart(new char[]{'+'});

                    s = new ModificationUnit (toke, (short) unitZ);
                }
                modifications.Add (s, unitCount);
            }
            else
            {
                // caller should ensure combinations are possible or not
                throw new Exception ();
            }
            return modifications;
        }
    }
}
