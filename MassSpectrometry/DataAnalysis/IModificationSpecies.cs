using System;
using System.Collections.Generic;

using Util;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Represents an ion's modification in the sense that the original molecular formula is modified
    /// by the adduct and charge, to give the ion formula.
    /// </summary>
    public abstract class IModificationSpecies
    {
        /// <summary>
        /// The number of times the base formula should be taken 
        /// to be subtracted or added by the modifications
        /// </summary>
        public abstract byte BaseCount
        {
            get;
        }

        /// <summary>
        /// Gets the dictionary containing all of the formulas and the
        /// specified counts to be removed from the base formula TIMES the BaseCount.
        /// Counts may be negative to specify addition to the base formula.
        /// </summary>
        public abstract IDictionary<IModificationUnit, short> Modifications
        {
            get;
        }

        /// <summary>
        /// Determines if this ion species represents an unknown ion charge and/or 
        /// modifier in addition to the base formula
        /// </summary>
        public abstract bool IsInUndeterminedState
        {
            get;
        }

        /// <summary>
        /// Determines if this object has equivalent information to another ion species object
        /// </summary>
        /// <param name="another">Another ion species object</param>
        /// <returns><CODE>TRUE</CODE> if this object references the same state as another
        /// (if this and another are null references, they are considered the same),
        /// and <CODE>FALSE</CODE> otherwise.</returns>
        public override bool Equals (object another)
        {
            // A non-IModificationSpecies argument becomes null and so compares unequal unless this
            // object is null, which cannot happen here.
            IModificationSpecies s2 = another as IModificationSpecies;
            return Equals (s2);
        }

        /// <summary>
        /// Determines if two ion species are the same (based on content)
        /// </summary>
        /// <param name="m1">First IModificationSpecies object</param>
        /// <param name="m2">Second IModficationSpecies object</param>
        /// <returns><CODE>TRUE</CODE> if two objects have the same content, <CODE>FALSE</CODE> otherwise</returns>
        public static bool operator == (IModificationSpecies m1, IModificationSpecies m2)
        {
            // Covers both null, so two null references are equal.
            if (Object.ReferenceEquals (m1, m2)) 
                return true;
            // m1 null with m2 non-null is unequal; m2 null with m1 non-null is handled by Equals.
            if (Object.ReferenceEquals (m1, null))
                return false;

            return m1.Equals (m2);
        }

        /// <summary>
        /// Determines if two ion species are different (based on content)
        /// </summary>
        /// <param name="m1">First IModificationSpecies object</param>
        /// <param name="m2">Second IModficationSpecies object</param>
        /// <returns><CODE>TRUE</CODE> if two objects have different content, <CODE>FALSE</CODE> otherwise</returns>
        public static bool operator != (IModificationSpecies m1, IModificationSpecies m2)
        {
            return !(m1 == m2);
        }

        /// <summary>
        /// Calculate a hash code based on the content of this object
        /// </summary>
        /// <returns>The calculated number</returns>
        public override int GetHashCode ()
        {
            // The hash sums each unit hash times its count, matching Equals, which compares units
            // and counts; BaseCount is not mixed in, so species differing only in BaseCount share
            // a hash.
            IDictionary<IModificationUnit, short> dict = Modifications;
            if (dict == null) return 0;

            int ans = 0;

            foreach (IModificationUnit unit in dict.Keys)
            {
                // E.g. units with hashes 7 and 11 and counts 2 and -1 give 7*2 + 11*(-1) = 3;
                // unchecked overflow just wraps.
                ans += unit.GetHashCode () * dict[unit];
            }

            return ans;
        }

        /// <summary>
        /// Determines if this object has the same values as another
        /// </summary>
        /// <param name="another">The other IModificationSpecies used for compare</param>
        /// <returns><CODE>TRUE</CODE> if the contents of this object and second are the same,
        /// <CODE>FALSE</CODE> otherwise</returns>
        public bool Equals (IModificationSpecies another)
        {
            if (Object.ReferenceEquals (this, another)) return true;
            // Uses the overloaded ==, which here reaches its null branch without recursing back
            // into Equals.
            if (another == null) return false;

            if (this.BaseCount != another.BaseCount) return false;

            IDictionary<IModificationUnit, short> dict1 = Modifications;
            IDictionary<IModificationUnit, short> dict2 = another.Modifications;

            // Equal only if both dictionaries are null; one null and one not is unequal.
            if (dict1 == null || dict2 == null) return dict1 == dict2;
            // Equal counts plus every key of dict1 found with the same count in dict2 means the
            // two maps match.
            if (dict1.Count != dict2.Count) return false;

            foreach (IModificationUnit modif in dict1.Keys)
            {
                if (! dict2.ContainsKey (modif)) return false;
                if (dict2[modif] != dict1[modif]) return false;
            }

            return true;
        }

        /// <summary>
        /// This class cannot be instantiated, it is provided as a dummy to make the Equals method work.
        /// </summary>
        protected IModificationSpecies ()
        {
        }
    }
}
