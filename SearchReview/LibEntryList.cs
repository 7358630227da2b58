/*
 * Holds a batch's library entries; NewLibEntry constructs one with this list.
 */
namespace SearchReview
{
  public class LibEntryList : ItemList<LibEntry>
  {
    public LibEntryList(Batch batch) : base(batch) { }
    internal LibEntry NewLibEntry() => new LibEntry(this);
  }
}
