/*
 * Provides a set collection whose members are the keys of a dictionary, with a named variant for
 * atom tree nodes. Add, Remove and Clear throw NotSupportedException on a read-only view, and
 * AsReadOnly returns such a view sharing the original's dictionary.
 */
using System;
using System.Collections.Generic;
namespace Agilent.MassSpectrometry.DataAnalysis.MetaboliteID
{
    /// <summary>
    /// A collection of AtomTreeNodes.
    /// </summary>
    public class AtomTreeNodeSet : Set<AtomTreeNode>
    { }
    /// <summary>
    /// Set is created when reading file
    /// </summary>
    public class Set<TItem> : ICollection<TItem>
    {
        private bool isReadOnly;
        /// <summary>
        /// Only the keys matter; each value is a placeholder.
        /// </summary>
        private Dictionary<TItem, object> dictionary;
        /// <summary>
        /// Set is created when reading file
        /// </summary>
        public Set()
        {
            this.dictionary = new Dictionary<TItem, object>();
            this.isReadOnly = false;
        }

        private Set(Set<TItem> innerSet)
        {
            // Shares the dictionary rather than copying it, so the read-only view shows later
            // changes made through the original set.
            this.dictionary = innerSet.dictionary;
            this.isReadOnly = true;
        }

        public void Add(TItem item)
        {
            if (this.IsReadOnly)
            {
                throw new NotSupportedException();
            }
            // Indexer assignment makes adding an existing member a no-op instead of an error; a
            // null item throws from the dictionary.
            this.dictionary[item] = string.Empty;
        }

        public Set<TItem> AsReadOnly()
        {
            return new Set<TItem>(this);
        }

        public void Clear()
        {
            if (this.IsReadOnly)
            {
                throw new NotSupportedException();
            }
            this.dictionary.Clear();
        }

        public bool Contains(TItem item)
        {
            return this.dictionary.ContainsKey(item);
        }

        public void CopyTo(TItem[] array, int arrayIndex)
        {
            this.dictionary.Keys.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get
            {
                return this.dictionary.Count;
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return this.isReadOnly;
            }
        }

        public bool Remove(TItem item)
        {
            if (this.IsReadOnly)
            {
                throw new NotSupportedException();
            }
            // Returns false when the item is not a member.
            return this.dictionary.Remove(item);
        }

        public IEnumerator<TItem> GetEnumerator()
        {
            // Enumeration follows the dictionary's key order, which is not defined as insertion
            // order.
            return this.dictionary.Keys.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

    }

}
