using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis.MetaboliteID
{
    /// <summary>
    /// An atom as handed to a depiction engine (implemented explicitly by <see cref="Atom"/>).
    /// </summary>
    public interface IAtom
    {
        sbyte Charge { get; }
        ushort NucleonNumber { get; }
        byte RadicalCode { get; }
        float XCoordinadate { get; }
        float YCoordinadate { get; }
        IList<IBond> GetBonds(IMolecularStructure structure);
        int GetImplicitHCount(IMolecularStructure structure);
    }

    /// <summary>
    /// A bond as handed to a depiction engine (implemented explicitly by <see cref="Bond"/>).
    /// </summary>
    public interface IBond
    {
        byte BondOrder { get; }
        byte StereoCode { get; }
        void GetAtoms(IMolecularStructure structure, out IAtom atomA, out IAtom atomB);
    }

    /// <summary>
    /// A molecular graph as handed to a depiction engine (implemented explicitly by
    /// <see cref="MolecularStructure"/>).
    /// </summary>
    public interface IMolecularStructure
    {
        int AtomCount { get; }
        ICollection<IAtom> GetAtoms();
        ICollection<IBond> GetBonds();
        bool BondIsOnARing(IBond bond, out IAtom atomA, out IAtom atomB, out IAtom connectingAtom, out IAtom neighborAtom);
    }

    /// <summary>
    /// SD file data items of a structure, by field.
    /// </summary>
    public class StructurePropertyDictionary : Dictionary<StructureFieldInfo, string>
    {
    }

    /// <summary>
    /// Called by <see cref="AtomTreeNode.EnumSubTrees"/> once for each sub-tree.
    /// </summary>
    public delegate void SubTreeListenerDelegate(AtomTreeNode root, AtomTreeNodeSet leaves);

    // The enums below hold the MDL molfile (V2000) codes, because the reader casts the file's
    // numbers straight into them.

    /// <summary>Bond type field of the bond block.</summary>
    public enum BondType
    {
        None = 0,
        Single = 1,
        Double = 2,
        Triple = 3,
        Aromatic = 4,
        SingleOrDouble = 5,
        SingleOrAromatic = 6,
        DoubleOrAromatic = 7,
        Any = 8
    }

    /// <summary>Bond stereo field of the bond block.</summary>
    public enum BondStereo
    {
        NotStereo = 0,
        Up = 1,
        CisOrTrans = 3,
        Either = 4,
        Down = 6
    }

    /// <summary>Bond topology field of the bond block.</summary>
    public enum BondTopology
    {
        Either = 0,
        Ring = 1,
        Chain = 2
    }

    /// <summary>Reacting center status field of the bond block.</summary>
    public enum ReactingCenterStatusOption
    {
        NotACenter = -1,
        Unmarked = 0,
        Center = 1,
        NoChange = 2,
        MadeOrBroken = 4,
        OrderChanges = 8
    }

    /// <summary>Atom stereo parity field of the atom block.</summary>
    public enum StereoParityType
    {
        NotStereo = 0,
        Odd = 1,
        Even = 2,
        EitherOrUnmarked = 3
    }

    /// <summary>Stereo care box field of the atom block.</summary>
    public enum StereoCareBoxOption
    {
        Ignore = 0,
        MustMatch = 1
    }

    /// <summary>H0 designator field of the atom block.</summary>
    public enum HODesignatorOption
    {
        NotSpecified = 0,
        NoHydrogenAllowed = 1
    }

    /// <summary>Inversion/retention flag of the atom block.</summary>
    public enum InversionOption
    {
        NotApplied = 0,
        Inverted = 1,
        Retained = 2
    }

    /// <summary>Exact change flag of the atom block.</summary>
    public enum ExactChangeOption
    {
        NotApplied = 0,
        Exact = 1
    }

    /// <summary>Radical codes of "M  RAD" lines.</summary>
    public enum Radical
    {
        NoRadical = 0,
        Singlet = 1,
        Doublet = 2,
        Triplet = 3
    }
}
