using System;
using System.Collections.Generic;
namespace Agilent.MassSpectrometry.DataAnalysis.MetaboliteID
{
    /// <summary>
    /// A collection of atoms with methods for retreiving information.
    /// </summary>
    public class AtomCollection : List<Atom>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public AtomCollection() : base() { ;}
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="source">Source atoms</param>
        public AtomCollection(IEnumerable<Atom> source)
            : base(source)
        {
        }

        /// <summary>
        /// Returns the index of a given atom
        /// </summary>
        /// <param name="atom"></param>
        /// <returns>-1 if not found</returns>
        public int GetIndexForAtom(Atom atom)
        {
            // Matching uses Atom.Equals, which is reference identity, so a clone of a member is
            // not found and gives -1.
            return FindIndex(delegate (Atom testAtom) { if (testAtom.Equals(atom)) { return true; } return false; });
        }

        /// <summary>
        /// Gets the spatial Center of the atom collection.
        /// </summary>
        public AtomLocation Center
        {
            get
            {
                AtomLocation retVal = new AtomLocation();
                double xSum = 0.0;
                double ySum = 0.0;
                foreach (Atom eachAtom in this)
                {
                    xSum += eachAtom.Coords.X;
                    ySum += eachAtom.Coords.Y;
                }
                // An empty collection divides 0 by 0, so X and Y come back NaN. Z is never
                // averaged and stays 0.
                xSum = xSum / this.Count;
                ySum = ySum / this.Count;
                retVal.X = xSum;
                retVal.Y = ySum;
                return retVal;
            }
        }

    }
}
