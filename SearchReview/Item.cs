/*
 * Base for every record kept in an ItemList: it holds a back-reference to its list, a PrimaryIndex
 * number and a Deleted flag that can only be turned on, and it sends change reports and batch
 * lookups through that list.
 */
namespace SearchReview
{
    public abstract class Item
    {
        public IItemList List;
        public bool Deleted { get; private set; }

        [Tsv(null, null, null, null, null, false)]
        public int PrimaryIndex { get; set; }

        /// <summary>
        /// Calling this more than once has no further effect: only the first call sets Deleted and
        /// runs the OnDelete hook.
        /// </summary>
        public void Delete()
        {
            if (Deleted)
            {
                return;
            }

            Deleted = true;
            OnDelete();
        }

        public void OnModified()
        {
            List?.SetItemModified();
        }

        public abstract void ReReference();

        public abstract void ReIndex();

        public virtual bool IsValid() => true;

        protected virtual void OnDelete() { }

        public Batch Batch => List?.GetBatch();

        public Item SetList(IItemList list)
        {
            List = list;
            return this;
        }
    }
}
