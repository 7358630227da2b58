namespace SearchReview
{
    /// <summary>
    /// Hit review of the current peak: its hits and spectra. A shell for now.
    /// </summary>
    public class FormHit : BatchWindow<FormHit>
    {
        public FormHit(Batch batch) : base(batch, "Hit review", true)
        {
        }
    }
}
