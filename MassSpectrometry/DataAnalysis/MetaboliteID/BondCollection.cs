using System;
using System.Collections.Generic;
namespace Agilent.MassSpectrometry.DataAnalysis.MetaboliteID
{
    /// <summary>
    /// A collection of bonds with methods for retreiving information.
    /// </summary>
    public class BondCollection : List<Bond>
    {

        /// <summary>
        /// Returns Bond if this collection has one that connects the given atom indexes.<br/>
        /// Returns null otherwise.
        /// </summary>
        /// <param name="atomIndex1"></param>
        /// <param name="atomIndex2"></param>
        /// <returns></returns>
        internal Bond GetConnectingBond(int atomIndex1, int atomIndex2)
        {
            // Direction does not matter: (2,5) and (5,2) both match. Returns the first match, or
            // null if none.
            return this.Find(delegate (Bond testBond) { if (((testBond.IndexAtom1 == atomIndex1) && (testBond.IndexAtom2 == atomIndex2)) || ((testBond.IndexAtom1 == atomIndex2) && (testBond.IndexAtom2 == atomIndex1))) { return true; } return false; });
        }

        /// <summary>
        /// Returns the index of a given bond
        /// </summary>
        /// <param name="bond"></param>
        /// <returns>-1 if not found</returns>
        internal int GetIndexForBond(Bond bond)
        {
            // Reference identity, as in Bond.Equals; a cloned bond gives -1.
            return this.FindIndex(delegate (Bond testBond) { if (testBond.Equals(bond)) { return true; } return false; });
        }

        /// <summary>
        /// returns true if any of the bonds in the collection connect with the given atom index.
        /// </summary>
        /// <param name="atomIndex"></param>
        /// <returns></returns>
        internal bool ContainsAtom(int atomIndex)
        {
            foreach (Bond testBond in this)
            {
                if ((testBond.IndexAtom1 == atomIndex))
                {
                    return true;
                }
                else if ((testBond.IndexAtom2 == atomIndex))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Gets a the bonds that are connected to a given atom.<br/>
        /// Returns null if none is found.
        /// </summary>
        /// <param name="atomIndex"></param>
        /// <returns></returns>
        internal BondCollection GetAtomBonds(int atomIndex)
        {
            // Returns null, not an empty collection, when no bond touches the atom, so callers
            // must check for null. A bond from an atom to itself is added once.
            BondCollection bondAtoms = new BondCollection();
            foreach (Bond testBond in this)
            {
                if (testBond.IndexAtom1 == atomIndex)
                {
                    bondAtoms.Add(testBond);
                }
                else if (testBond.IndexAtom2 == atomIndex)
                {
                    bondAtoms.Add(testBond);
                }

            }
            if (bondAtoms.Count == 0)
                return null;
            else
                return bondAtoms;
        }

        /// <summary>
        /// Returns a collection of all atoms in bond network.
        /// </summary>
        /// <returns></returns>
        internal List<int> GetAtomIndices()
        {
            // The capacity is only a guess at the atom count; both grow as needed.
            System.Collections.Generic.Dictionary<int, bool> tempDict = new System.Collections.Generic.Dictionary<int, bool>(this.Count / 2);
            List<int> atomList = new List<int>(this.Count / 2);
            bool isFirst = true;
            foreach (Bond testBond in this)
            {
                if (isFirst && this.Count > 1)
                {
                    // A single bond gives its two atoms; an
                    // empty collection returns an empty list. The first bond's atom shared with
                    // the second bond is listed second: first (1,2), second (2,3) gives 1, 2.
                    if ((testBond.IndexAtom1 == this[1].IndexAtom1) || (testBond.IndexAtom1 == this[1].IndexAtom2))
                    {
                        tempDict.Add(testBond.IndexAtom2, true);
                        atomList.Add(testBond.IndexAtom2);
                        tempDict.Add(testBond.IndexAtom1, true);
                        atomList.Add(testBond.IndexAtom1);
                    }
                    else if ((testBond.IndexAtom2 == this[1].IndexAtom1) || (testBond.IndexAtom2 == this[1].IndexAtom2))
                    {
                        tempDict.Add(testBond.IndexAtom1, true);
                        atomList.Add(testBond.IndexAtom1);
                        tempDict.Add(testBond.IndexAtom2, true);
                        atomList.Add(testBond.IndexAtom2);
                    }
                    else
                    {
                        tempDict.Add(testBond.IndexAtom1, true);
                        atomList.Add(testBond.IndexAtom1);
                        if (!tempDict.ContainsKey(testBond.IndexAtom2))
                        {
                            tempDict.Add(testBond.IndexAtom2, true);
                            atomList.Add(testBond.IndexAtom2);
                        }
                    }
                    isFirst = false;
                }
                else
                {
                    // Later atoms are appended in first-seen order, each once.
                    if (!tempDict.ContainsKey(testBond.IndexAtom1))
                    {
                        tempDict.Add(testBond.IndexAtom1, true);
                        atomList.Add(testBond.IndexAtom1);
                    }
                    if (!tempDict.ContainsKey(testBond.IndexAtom2))
                    {
                        tempDict.Add(testBond.IndexAtom2, true);
                        atomList.Add(testBond.IndexAtom2);
                    }
                }
            }
            return atomList;
        }


    }
}
