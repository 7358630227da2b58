using System.Drawing;

namespace Agilent.MassSpectrometry.DataAnalysis.MetaboliteID
{
    /// <summary>
    /// A collection of AtomHighlightSet
    /// </summary>
    public class AtomHighlightSets : System.Collections.Generic.List<AtomHighlightSet>
    {
        /// <summary>
        /// Gets the atom color specified in highlight set.
        /// </summary>
        /// <param name="atom"></param>
        /// <param name="backgroundColor"></param>
        /// <returns></returns>
        public Color GetAtomColor(Atom atom, Color backgroundColor)
        {
            if (this.Count == 0) { return backgroundColor; }
            // The first set that contains the atom wins, so list order decides the colour of an
            // atom in several sets. Contains uses reference identity, so a cloned atom gets the
            // background colour.
            int indexInSet = this.FindIndex(delegate (AtomHighlightSet testHighlightSet) { if (testHighlightSet.AtomCollection.Contains(atom)) { return true; } return false; });
            if (indexInSet >= 0)
            {
                return this[indexInSet].Color;
            }
            return backgroundColor;
        }
    }

    /// <summary>
    /// Contains atoms to be highlighted  and the color to highlight them.
    /// </summary>
    public class AtomHighlightSet
    {
        private AtomCollection m_Atoms;
        private Color m_Color;

        /// <summary>
        /// A collection of atoms to highlight in this set.
        /// </summary>
        public AtomCollection AtomCollection
        {
            get { return m_Atoms; }
        }

        /// <summary>
        /// The color to use to highlight the atoms in this set.
        /// </summary>
        public Color Color
        {
            get { return m_Color; }
        }

        /// <summary>
        /// A set of atoms to highlight.
        /// </summary>
        /// <param name="atoms"></param>
        /// <param name="color"></param>
        public AtomHighlightSet(AtomCollection atoms, Color color)
        {
            // Keeps the caller's collection, not a copy; adding to it later changes what is
            // highlighted.
            m_Atoms = atoms;
            m_Color = color;
        }
    }
}
