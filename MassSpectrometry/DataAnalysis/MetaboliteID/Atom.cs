using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;

namespace Agilent.MassSpectrometry.DataAnalysis.MetaboliteID
{
    /// <summary>
    /// Represents a single atom in a molecular graph.
    /// </summary>
    [DebuggerDisplay("{m_Symbol}, Index={m_Index}")]
    public class Atom : IEquatable<Atom>, IAtom
    {
        private int m_Index;
        private AtomLocation m_Coords = new AtomLocation();
        private string m_Symbol;
        private int m_MassDifference;
        private int m_Charge;
        private StereoParityType m_StereoParity;
        private int m_HydrogenCount;
        private StereoCareBoxOption m_StereoCareBox;
        private int m_Valence;
        private HODesignatorOption mHODesignator;
        private int m_AtomMappingNumber;
        private InversionOption m_InversionFlag;
        private ExactChangeOption m_ExactChangeFlag;
        private Radical m_Radical;
        private int m_IsotopeMass;
        private Dictionary<string, AtomAttribute> m_Attributes = new Dictionary<string, AtomAttribute>();
        private string m_Alias;

        #region "Constructors"
        /// <summary>
        /// Initializes a new instance of the <see cref="Atom"/> class.
        /// </summary>
        public Atom() { }
        /// <summary>
        /// Initializes a new instance of the <see cref="Atom"/> class.
        /// </summary>
        /// <param name="orig">The atom.</param>
        public Atom(Atom orig)
        {
            // Coordinates go value by value into the copy's own AtomLocation, so moving the copy
            // does not move the original.
            this.m_Index = orig.m_Index;
            this.m_Coords.X = orig.m_Coords.X;
            this.m_Coords.Y = orig.m_Coords.Y;
            this.m_Coords.Z = orig.m_Coords.Z;
            this.m_Symbol = orig.m_Symbol;
            this.m_MassDifference = orig.m_MassDifference;
            this.m_Charge = orig.m_Charge;
            this.m_StereoParity = orig.m_StereoParity;
            this.m_HydrogenCount = orig.m_HydrogenCount;
            this.m_StereoCareBox = orig.m_StereoCareBox;
            this.m_Valence = orig.m_Valence;
            this.mHODesignator = orig.mHODesignator;
            this.m_AtomMappingNumber = orig.m_AtomMappingNumber;
            this.m_InversionFlag = orig.m_InversionFlag;
            this.m_ExactChangeFlag = orig.m_ExactChangeFlag;
            this.m_Radical = orig.m_Radical;
            this.m_IsotopeMass = orig.IsotopeMass;
            // A new dictionary holding the same AtomAttribute objects: adding or removing keys is
            // independent, but changing an attribute's values shows in both atoms.
            this.m_Attributes = new Dictionary<string, AtomAttribute>(orig.m_Attributes);
        }
        #endregion
        #region IAtom Members

        sbyte IAtom.Charge
        {
            // Narrowing cast: a charge set through ChargeValue outside -128..127 wraps.
            get { return (sbyte)m_Charge; }
        }

        ushort IAtom.NucleonNumber
        {
            get
            {
                // An atom with no mass difference reports 0, not its isotope mass, so 0 stands for
                // the default isotope here.
                if (m_MassDifference == 0) return 0;
                return (ushort)m_IsotopeMass;
            }
        }

        byte IAtom.RadicalCode
        {
            get { return (byte)m_Radical; }
        }

        float IAtom.XCoordinadate
        {
            get { return (float)this.Coords.X; }
        }

        float IAtom.YCoordinadate
        {
            get { return (float)this.Coords.Y; }
        }

        IList<IBond> IAtom.GetBonds(IMolecularStructure structure)
        {
            // Throws InvalidCastException for any IMolecularStructure that is not a
            // MolecularStructure.
            MolecularStructure fassStruc = (MolecularStructure)structure;
            BondCollection bonds = fassStruc.GetBondsForAtom(this);
            int bondCount = bonds.Count;
            IBond[] result = new IBond[bondCount];
            for (int i = 0; i < bondCount; i++)
            {
                result[i] = bonds[i];
            }
            return result;
        }

        int IAtom.GetImplicitHCount(IMolecularStructure structure)
        {
            MolecularStructure fassStruc = (MolecularStructure)structure;
            return fassStruc.GetImplicitHForAtom(this);
        }

        #endregion
        /// <summary>
        /// Clones an atom object
        /// </summary>
        /// <returns></returns>
        public virtual Atom Clone()
        {
            // The clone never equals its source, since Equals compares references.
            return new Atom(this);
        }

        /// <summary>
        /// Returns a string that represents the current atom.
        /// </summary>
        /// <returns>
        /// A string that represents the current atom.
        /// </returns>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "<Atom>index={0} symbol={1}</Atom>", this.m_Index, this.m_Symbol);
        }

        /// <summary>
        /// Zero-based index of the atom
        /// </summary>
        public int Index
        {
            get { return m_Index; }
            set { m_Index = value; }
        }

        /// <summary>
        /// Atom center coordinates in 2d- or 3d-space.
        /// </summary>
        public AtomLocation Coords
        {
            get { return m_Coords; }
            set { m_Coords = value; }
        }

        /// <summary>
        /// Element symbol
        /// </summary>
        public string Symbol
        {
            get { return m_Symbol; }
            set { m_Symbol = value; }
        }

        /// <summary>
        /// Mass difference from the default atom in record table. <Br/>
        /// For example, if the molecule has 13C, this is +1. <Br/>
        /// </summary>
        public int MassDifference
        {
            get { return m_MassDifference; }
            set
            {
                // Values outside -3..4 are stored as 0 rather than rejected.
                if ((value < -3) || (value > 4))
                {
                    value = 0;
                }
                m_MassDifference = value;
                // IsotopeMass follows only when Symbol is already a known element, so set Symbol
                // first. Example: base nucleon number 12 and difference +1 give 13.
                if (PeriodicTable.Contains(this.m_Symbol))
                {
                    var pt0 = PeriodicTable.GetNucleonNumber(this.m_Symbol, 0);
                    m_IsotopeMass = pt0 + this.m_MassDifference;
                }
            }
        }

        /// <summary>
        /// Atomic mass
        /// </summary>
        public int IsotopeMass
        {
            get { return m_IsotopeMass; }
            set
            {
                this.m_IsotopeMass = value;
                // Reverse of MassDifference, without its -3..4 limit: base 12 and mass 14 give
                // difference +2. An unknown Symbol leaves the difference unchanged.
                if (PeriodicTable.Contains(this.m_Symbol))
                {
                    var pt0 = PeriodicTable.GetNucleonNumber(this.m_Symbol, 0);
                    m_MassDifference = m_IsotopeMass - pt0;
                }
            }
        }

        /// <summary>
        /// Atom charge 
        /// </summary>
        public int Charge
        {
            get { return m_Charge; }
            set { m_Charge = value; }
        }
        /// <summary>
        /// Atom charge value
        /// </summary>
        public int ChargeValue
        {
            // Stores the charge as given, with no code mapping and no range limit.
            set { m_Charge = value; }
        }

        /// <summary>
        /// Atom stereo parity
        /// </summary>
        public StereoParityType StereoParity
        {
            get { return m_StereoParity; }
            set { m_StereoParity = value; }
        }

        /// <summary>
        /// Number of implicit hydrogens
        /// </summary>
        public int HydrogenCount
        {
            get { return m_HydrogenCount; }
            set { m_HydrogenCount = value; }
        }

        /// <summary>
        /// Stereo care flag
        /// </summary>
        public StereoCareBoxOption StereoCareBox
        {
            get { return m_StereoCareBox; }
            set { m_StereoCareBox = value; }
        }

        /// <summary>
        /// Valence
        /// </summary>
        public int Valence
        {
            get { return m_Valence; }
            set { m_Valence = value; }
        }

        /// <summary>
        /// H0 designator
        /// </summary>
        public HODesignatorOption HODesignator
        {
            get { return mHODesignator; }
            set { mHODesignator = value; }
        }

        /// <summary>
        /// Atom-atom mapping number - see Daylight Smiles specification
        /// </summary>
        public int AtomMappingNumber
        {
            get { return m_AtomMappingNumber; }
            set { m_AtomMappingNumber = value; }
        }

        /// <summary>
        /// Inversion flag
        /// </summary>
        public InversionOption InversionFlag
        {
            get { return m_InversionFlag; }
            set { m_InversionFlag = value; }
        }

        /// <summary>
        /// Exact change flag
        /// </summary>
        public ExactChangeOption ExactChangeFlag
        {
            get { return m_ExactChangeFlag; }
            set { m_ExactChangeFlag = value; }
        }

        /// <summary>
        /// Spin multiplicity of an atom (radical)
        /// </summary>
        public Radical Radical
        {
            get { return m_Radical; }
            set { m_Radical = value; }
        }

        /// <summary>
        /// Atom's alias (optional), up to 20 chars in length each. This
        /// is the free-form name that the user wants to call the atom. It
        /// should no be considered a macro and should not appear in generated output.
        /// </summary>
        public string Alias
        {
            get { return m_Alias; }
            set { m_Alias = value; }
        }
        /// <summary>
        /// Atom attributes
        /// </summary>
        public Dictionary<string, AtomAttribute> Attributes
        {
            // Getter only, but it hands out the live dictionary; attributes are added and removed
            // through it.
            get { return m_Attributes; }
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool Equals(Atom other)
        {
            // Reference identity only: two atoms with identical data are not equal. GetHashCode is
            // not overridden, so hashing is by reference as well.
            if (other == null) { return false; }
            if (Object.ReferenceEquals(this, other)) { return true; }
            return false;
        }
    }

}
