/*
 * Item list of Spectrum records for one batch. NewSpectrum constructs a Spectrum, passing this
 * list to it.
 */
namespace SearchReview
{
    public class SpectrumList : ItemList<Spectrum>
    {
        public SpectrumList(Batch batch)
            : base(batch)
        {
        }

        internal Spectrum NewSpectrum()
        {
            return new Spectrum(this);
        }
    }
}
