using System;
using System.Diagnostics;
using System.Globalization;
namespace Agilent.MassSpectrometry.DataAnalysis.MetaboliteID
{
    /// <summary>
    /// Represents a single bond in a molecular graph.
    /// </summary>
    [DebuggerDisplay("{m_Type}, Index1={m_IndexAtom1}, Index2={m_IndexAtom2}")]
    public class Bond : IEquatable<Bond>, IBond
    {
        private int m_IndexAtom1;
        private int m_IndexAtom2;

        private BondType m_Type;
        private BondStereo m_Stereo;
        private BondTopology m_Topology;
        private ReactingCenterStatusOption m_ReactingCenterStatus;

        #region "Constructors"
        /// <summary>
        /// Initializes a new instance of the <see cref="Bond"/> class.
        /// </summary>
        public Bond()
        { }

        /// <summary>
        /// Pseudo-copy constructor (the two objects shouldn't be added to the
        /// same molecule or we'll get into trouble).
        /// </summary>
        /// <param name="orig">The bond.</param>
        public Bond(Bond orig)
        {
            // The copy connects the same atom positions, but it never equals the original, so
            // highlight sets and GetIndexForBond do not find it.
            this.m_IndexAtom1 = orig.m_IndexAtom1;
            this.m_IndexAtom2 = orig.m_IndexAtom2;
            this.m_ReactingCenterStatus = orig.m_ReactingCenterStatus;
            this.m_Stereo = orig.m_Stereo;
            this.m_Topology = orig.m_Topology;
            this.m_Type = orig.m_Type;
        }
        #endregion
        #region IBond Members

        byte IBond.BondOrder
        {
            get
            {
                // This code differs from Order: aromatic is 4 here but 1 from Order, and
                // SingleOrDouble, SingleOrAromatic, DoubleOrAromatic and Any give 0 here.
                switch (Type)
                {
                    case BondType.Single: return 1;
                    case BondType.Double: return 2;
                    case BondType.Triple: return 3;
                    case BondType.Aromatic: return 4;
                    default: return 0;
                }
            }
        }

        byte IBond.StereoCode
        {
            get { return (byte)m_Stereo; }
        }

        void IBond.GetAtoms(IMolecularStructure structure, out IAtom atomA, out IAtom atomB)
        {
            // Throws InvalidCastException for another IMolecularStructure. Both indices are used
            // as positions in Atoms, so they must stay valid positions in that list.
            MolecularStructure fassStruc = (MolecularStructure)structure;
            atomA = fassStruc.Atoms[m_IndexAtom1];
            atomB = fassStruc.Atoms[m_IndexAtom2];
        }

        #endregion
        /// <summary>
        /// Clones a bond object
        /// </summary>
        /// <returns></returns>
        public virtual Bond Clone()
        {
            return new Bond(this);
        }

        /// <summary>
        /// Returns a string that represents the current bond.
        /// </summary>
        /// <returns>
        /// A string that represents the current bond.
        /// </returns>
        public override string ToString()
        {
            // Invariant culture keeps the text the same under every machine locale.
            return string.Format(CultureInfo.InvariantCulture, "<Bond>type={0} index1={1} index2={2}</Bond>", this.m_Type, this.m_IndexAtom1, this.m_IndexAtom2);
        }

        /// <summary>
        /// Gets or sets the index atom1.
        /// </summary>
        /// <value>The index atom1.</value>
        public int IndexAtom1
        {
            get { return m_IndexAtom1; }
            set { m_IndexAtom1 = value; }
        }
        /// <summary>
        /// Gets or sets the index atom2.
        /// </summary>
        /// <value>The index atom2.</value>
        public int IndexAtom2
        {
            get { return m_IndexAtom2; }
            set { m_IndexAtom2 = value; }
        }

        /// <summary>
        /// Constructs the bond based on two indices
        /// </summary>
        /// <param name="indexAtom1">The index of the first atom.</param>
        /// <param name="indexAtom2">The index of the second atom.</param>
        public Bond(int indexAtom1, int indexAtom2)
        {
            this.m_IndexAtom1 = indexAtom1;
            this.m_IndexAtom2 = indexAtom2;
        }

        /// <summary>
        /// Bond type
        /// </summary>
        public BondType Type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }

        /// <summary>
        /// Bond order
        /// </summary>
        public int Order
        {
            get
            {
                // Aromatic counts as 1, SingleOrDouble and SingleOrAromatic as 1, DoubleOrAromatic
                // as 2; None, Any and unknown types give 0.
                switch (m_Type)
                {
                    case BondType.None:
                        return 0;
                    case BondType.Single:
                        return 1;
                    case BondType.Double:
                        return 2;
                    case BondType.Triple:
                        return 3;
                    case BondType.Aromatic:
                        return 1;
                    case BondType.SingleOrDouble:
                        return 1;
                    case BondType.SingleOrAromatic:
                        return 1;
                    case BondType.DoubleOrAromatic:
                        return 2;
                    case BondType.Any:
                        return 0;
                    default:
                        return 0;
                }
            }
        }

        /// <summary>
        /// Bond stereochemisty (up, down, undefined)
        /// </summary>
        public BondStereo Stereo
        {
            get { return m_Stereo; }
            set { m_Stereo = value; }
        }

        /// <summary>
        /// Bond topology
        /// </summary>
        public BondTopology Topology
        {
            get { return m_Topology; }
            set { m_Topology = value; }
        }

        /// <summary>
        /// Bond reaction center status
        /// </summary>
        public ReactingCenterStatusOption ReactingCenterStatus
        {
            get { return m_ReactingCenterStatus; }
            set { m_ReactingCenterStatus = value; }
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool Equals(Bond other)
        {
            // Reference identity only: two bonds between the same atoms with the same type are
            // still different, so collection lookups need the very instance.
            if (other == null) { return false; }
            if (Object.ReferenceEquals(this, other)) { return true; }
            return false;
        }
    }
}
