/*
 * Plain holder pairing an item list with a MemoryStream.
 */
using System.IO;

namespace SearchReview
{
    public class ListAndStream
    {
        public IItemList List;
        public MemoryStream Stream;
    }
}
