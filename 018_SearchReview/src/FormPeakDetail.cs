namespace SearchReview
{
    /// <summary>
    /// Details of the current peak. A shell for now.
    /// </summary>
    public class FormPeakDetail : BatchWindow<FormPeakDetail>
    {
        public FormPeakDetail(Batch batch) : base(batch, "Peak detail", true)
        {
        }
    }
}
