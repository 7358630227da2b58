/*
 * Holds one batch's items of a single type and tracks four dirty flags, for list, item,
 * current-item and selection changes. Mutating calls only raise these flags, and the list and item
 * flags also mark the Batch modified once per dirty period. InvokeChangeHandlers later fires the
 * matching handlers and resets the flags, so many edits in a row give one notification each. Items
 * get rising PrimaryIndex numbers from a counter and go to and from TSV through TsvWriter and
 * TsvReader.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Lanraren.Logging;
using MoreLinq;

namespace SearchReview
{
    public class ItemList<T> : List<T>, IItemList where T : Item, new()
    {
        private readonly object _lockObj = new object();
        private bool _itemModified;
        private bool _listModified;
        private bool _currentChanged;
        private bool _selectionChanged;

        public BatchEventHandler OnCurrentChanged;
        public BatchEventHandler OnSelectionChanged;
        public BatchEventHandler OnListModified;
        public BatchEventHandler OnItemModified;

        private int _nextIndex;
        public readonly List<T> Selection = new List<T>();

        public Batch Batch;

        public ItemList(Batch batch)
        {
            Batch = batch;
        }

        public void SetCurrentChanged()
        {
            if (_currentChanged)
            {
                return;
            }

            _currentChanged = true;
        }

        public void SetSelectionChanged()
        {
            if (_selectionChanged)
            {
                return;
            }

            _selectionChanged = true;
        }

        public void SetItemModified()
        {
            if (_itemModified)
            {
                return;
            }

            _itemModified = true;
            Batch.SetModified();
        }

        public void SetListModified()
        {
            if (_listModified)
            {
                return;
            }

            _listModified = true;
            Batch.SetModified();
        }

        /// <summary>
        /// Resets only the list and item flags, so pending current and selection changes still fire
        /// on the next InvokeChangeHandlers.
        /// </summary>
        public void ClearModified()
        {
            _listModified = false;
            _itemModified = false;
        }

        /// <summary>
        /// Handlers run in the order list, item, current, selection, and each flag is cleared right
        /// after its handler. A later flag raised by a handler is reported in this same pass, while
        /// an earlier one waits for the next call.
        /// </summary>
        public void InvokeChangeHandlers()
        {
            if (_listModified)
            {
                OnListModified?.Invoke();
            }

            _listModified = false;

            if (_itemModified)
            {
                OnItemModified?.Invoke();
            }

            _itemModified = false;

            if (_currentChanged)
            {
                OnCurrentChanged?.Invoke();
            }

            _currentChanged = false;

            if (_selectionChanged)
            {
                OnSelectionChanged?.Invoke();
            }

            _selectionChanged = false;
        }

        private T _current;
        public T Current
        {
            // Returns null when no item is stored or the stored one is deleted, even though the
            // field still holds it.
            get => !(_current is not null and { Deleted: false }) ? default(T) : _current;
            set
            {
                // The check uses the raw field, not the filtered getter, so assigning the same
                // deleted item again raises no change.
                if (ReferenceEquals(_current, value))
                {
                    return;
                }

                _current = value;
                SetCurrentChanged();
            }
        }

        protected ItemList()
            : base(0)
        {
        }

        /// <summary>
        /// This hides List&lt;T&gt;.Remove, so a call through a List&lt;T&gt; or interface
        /// reference skips the flag. The list is marked modified even when the item was absent.
        /// </summary>
        public new void Remove(T item)
        {
            lock (_lockObj)
                base.Remove(item);

            SetListModified();
        }

        public new void Clear()
        {
            Current = null;
            SetSelection(null);
            base.Clear();
            SetListModified();
        }

        /// <summary>
        /// Except uses default equality and yields each remaining item once, so [a, b, b, c] minus
        /// [b] leaves [a, c]. Clear also resets Current and the selection. Base AddRange keeps each
        /// item's PrimaryIndex.
        /// </summary>
        public void RemoveItems(IEnumerable<T> items)
        {
            var remains = this.Except(items).ToArray();
            Clear();
            AddRange(remains);
            SetListModified();
        }

        public void AddToSelection(params T[] items)
        {
            // Union puts the new items first and drops duplicates, so adding [c, a] to selection
            // [a, b] gives [c, a, b].
            SetSelection(items.Union(Selection));
        }

        public void AddToSelection(IEnumerable<T> items)
        {
            AddToSelection(items.ToArray());
        }

        public void RemoveFromSelection(params T[] items)
        {
            SetSelection(Selection.Except(items));
        }

        public void SetSelection(params T[] items)
        {
            if (items == null)
            {
                if (Selection.Count < 1)
                {
                    return;
                }

                Selection.Clear();
                SetSelectionChanged();
                return;
            }

            // The two set differences ignore order and duplicates. Changing [a, b] to [b, a]
            // counts as no change and keeps the old order. Any added or missing item replaces the
            // whole selection with the distinct items in the given order.
            var added = Selection.Except(items);
            var removed = items.Except(Selection);
            if (!added.Any() && !removed.Any())
            {
                return;
            }

            Selection.Clear();
            Selection.AddRange(items.Distinct());
            SetSelectionChanged();
        }

        public void SetSelection(IEnumerable<T> items)
        {
            SetSelection(items.ToArray());
        }

        /// <summary>
        /// The counter only grows, so removed items leave gaps in PrimaryIndex until ReIndexPrimary
        /// renumbers the list.
        /// </summary>
        public void Add(T item)
        {
            item.List = this;
            lock (_lockObj)
            {
                item.PrimaryIndex = GetNextIndex();
                base.Add(item);
            }

            SetListModified();
        }

        public void Add(Item item)
        {
            Add((T)item);
        }

        private int GetNextIndex()
        {
            return _nextIndex++;
        }

        public void WriteToStream(Stream stream, bool includeCachedValues)
        {
            // An empty list returns before a writer is made, which leaves the stream untouched.
            if (this.FirstOrDefault() == null)
            {
                return;
            }

            var writer = new TsvWriter<T>();
            // Invalid items are only logged by PrimaryIndex. They are still written unless their
            // PrimaryIndex is negative.
            var orphans = this.Where(i => !i.IsValid()).ToArray();
            if (orphans.Length > 0)
            {
                Logging.Error($"ERROR, report your last action that lead to this error to support! There are {orphans.Length} orphan items ({typeof(T)}) {string.Join(",", orphans.Select(x => x.PrimaryIndex.ToString()).ToArray())}", nameof(WriteToStream));
            }
            writer.Write(this.Where(i => i.PrimaryIndex > -1).ToList(), stream, includeCachedValues);
        }

        public global::SearchReview.Batch GetBatch()
        {
            return Batch;
        }

        public void ReadFromStream(Stream stream)
        {
            stream.Length.ToString();
            var reader = new TsvReader<T>();
            Stopwatch.StartNew();
            var items = reader.Read(stream);
            // Read items are linked to this list but keep the PrimaryIndex from the stream, and
            // the counter does not move. ReIndexPrimary afterwards renumbers them from 0 and sets
            // the counter to Count; for three items that gives 0, 1, 2 and next 3.
            items.ForEach(i => i.List = this);
            AddRange(items);
        }

        public void ReIndexPrimary()
        {
            for (var i = 0; i < Count; i++)
            {
                this[i].PrimaryIndex = i;
            }

            _nextIndex = Count;
        }

        public void ReReference()
        {
            // Invalid items are dropped before the rest re-resolve their references, and this
            // removal sets no modified flag.
            var removed = RemoveAll(i => !i.IsValid());
            if (removed > 0)
            {
                Logging.Error($"ERROR, report to support! Removed {removed} orphan items ({typeof(T)})", nameof(ReReference));
            }
            ForEach(i => i.ReReference());
        }

        public void ReIndex()
        {
            ForEach(i => i.ReIndex());
        }

        System.Type IItemList.GetType()
        {
            return GetType();
        }
    }
}
