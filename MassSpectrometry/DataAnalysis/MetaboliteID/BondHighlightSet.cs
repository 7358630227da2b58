using System;
using System.Collections.Generic;
using System.Drawing;
namespace Agilent.MassSpectrometry.DataAnalysis.MetaboliteID
{
    /// <summary>
    /// A collection of BondHighlightSet
    /// </summary>
    public class BondHighlightSets : System.Collections.Generic.List<BondHighlightSet>
    {
        /// <summary>
        /// Gets the color specified by highlight set for given bond.
        /// </summary>
        /// <param name="bond"></param>
        /// <returns></returns>
        public Color GetBondColor(Bond bond)
        {
            if (this.Count == 0) { return Color.Transparent; }
            // The first matching set wins, by reference identity. A bond in no set, or an empty
            // list, gets Color.Transparent rather than a background colour as atoms do.
            int indexInSet = this.FindIndex(delegate (BondHighlightSet testHighlightSet) { if (testHighlightSet.BondCollection.Contains(bond)) { return true; } return false; });
            if (indexInSet >= 0)
            {
                return this[indexInSet].Color;
            }
            return Color.Transparent;
        }
    }
    /// <summary>
    /// Contains bonds to be highlighted  and the color to highlight them.
    /// </summary>
    public class BondHighlightSet
    {
        private BondCollection m_Bonds;
        private System.Drawing.Color m_Color;

        /// <summary>
        /// A collection of bonds to highlight in this set.
        /// </summary>
        public BondCollection BondCollection
        {
            get { return m_Bonds; }
        }

        /// <summary>
        /// The color to use to highlight the bonds in this set.
        /// </summary>
        public System.Drawing.Color Color
        {
            get { return m_Color; }
        }

        /// <summary>
        /// A set of bonds to highlight.
        /// </summary>
        /// <param name="bonds"></param>
        /// <param name="color"></param>
        public BondHighlightSet(BondCollection bonds, System.Drawing.Color color)
        {
            // Keeps the caller's collection, not a copy, so later changes to it change what is
            // highlighted.
            m_Bonds = bonds;
            m_Color = color;
        }
    }
}
