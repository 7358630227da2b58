using System;
using System.Collections;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// A collection of RangeCollections.
    /// </summary>
    [Serializable]
    public class RangeCollectionCollection : CollectionBase, IConsistency
    {
        private readonly int m_version;
        private bool m_HasChanged;

        public bool CheckingSuspended
        {
            // We are not going to allow CheckingSuspended at the top level of
            // the data hierarchy. (I.e., we'll let the individual collections
            // deal with the CheckingSuspendedProperty for themselves. Having this
            // Suspend/Resume behavior at this level would create different
            // behaviors at this level vs. lower levels.)
            get { return false; }
            set { /* Deliberately ignored -- see comments above. */ }
        }

        /// <summary>
        /// Unlike RangeCollection, null or non-RangeCollection entries are skipped instead of
        /// throwing.
        /// </summary>
        public virtual bool HasChanged
        {
            get
            {
                // A collection has changed if any of its components have changed.
                lock (this)
                {
                    if (m_HasChanged)
                    {
                        return true;
                    }
                    for (int i = 0; i < this.List.Count; ++i)
                    {
                        RangeCollection r = this.List[i] as RangeCollection;
                        if (r != null && r.HasChanged)
                        {
                            return true;
                        }
                    }
                    return m_HasChanged;
                }
            }
        }

        /// <summary>
        /// Clears this level's flag and the flags of the contained collections.
        /// </summary>
        public virtual void MakeConsistent()
        {
            lock (this)
            {
                for (int i = 0; i < this.List.Count; ++i)
                {
                    IConsistency c = this.List[i] as IConsistency;
                    if (c != null)
                    {
                        c.MakeConsistent();
                    }
                }
                m_HasChanged = false;
            }
        }

        /// <summary>
        /// Mark changed is an internal method that sets the HasChanged flag.
        /// </summary>
        protected void MarkAsChanged()
        {
            m_HasChanged = true;
        }


        // Strongly typed indexer - see CollectionBase.Item property from base
        // class for more details.
        public RangeCollection this[int index]
        {
            get
            {
                lock (this)
                {
                    RangeCollection rc = (RangeCollection)List[index];
                    return rc;
                }
            }
            set
            {
                lock (this)
                {
                    List[index] = value;
                    m_HasChanged = true;
                }
            }
        }

        // Strongly typed Add, Contains, CopyTo, IndexOf, Insert, Remove.
        // Don't even inherit the base classes' implementations!
        public int Add(RangeCollection value)
        {
            lock (this)
            {
                m_HasChanged = true;
                return (List.Add(value));
            }
        }

        public int IndexOf(RangeCollection value)
        {
            lock (this)
            {
                return (List.IndexOf(value));
            }
        }

        public void Insert(int index, RangeCollection value)
        {
            lock (this)
            {
                List.Insert(index, value);
                m_HasChanged = true;
            }
        }

        public void Remove(RangeCollection value)
        {
            lock (this)
            {
                List.Remove(value);
                m_HasChanged = true;
            }
        }

        public bool Contains(RangeCollection value)
        {
            lock (this)
            {
                return (List.Contains(value));
            }
        }

        /// <summary>
        /// Rejects anything that is not a RangeCollection, including null, on every insert and set.
        /// </summary>
        protected override void OnValidate(object value)
        {
            if (!(value is RangeCollection))
            {
                throw new ArgumentException(Resources.Value_Must_Be_Of_Type_RangeCollection, Resources.Value);
            }
        }

        /// <summary>
        /// The same checks apply as in RangeCollection.CopyTo, and nothing is copied if any check
        /// fails.
        /// </summary>
        public void CopyTo(RangeCollection[] array, int index)
        {
            lock (this)
            {
                ArrayList innerList = this.InnerList;

                if (array == null)
                {
                    throw new ArgumentNullException();
                }

                if (index < 0)
                {
                    throw new ArgumentOutOfRangeException(Resources.Index_Must_Be_Greater_Than_EqualTo_Zero);
                }

                if (array.Rank > 1)
                {
                    throw new ArgumentException(Resources.Array_Must_Be_Single_Dimensional);
                }

                if ((array.Length - index) < innerList.Count)
                {
                    throw new ArgumentException(Resources.Insufficient_Space_In_Destination_Array);
                }

                for (int i = 0; i < innerList.Count; i++)
                {
                    array[i + index] = (RangeCollection)innerList[i];
                }
            }
        }
    }
}
