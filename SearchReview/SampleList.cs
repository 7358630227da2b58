/*
 * Sample collection for a batch that creates new samples and adds them to itself.
 */
namespace SearchReview
{
    public class SampleList : ItemList<Sample>
    {
        public SampleList(Batch batch) : base(batch) { }
        public Sample NewSample()
        {
            // The new sample receives this list before being added, then is returned.
            var s = new Sample(this);
            this.Add(s);
            return s;
        }
    }
}
