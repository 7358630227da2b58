namespace SearchReview
{
    /// <summary>
    /// Batch and sample reports. A shell for now.
    /// </summary>
    public class FormReport : BatchWindow<FormReport>
    {
        public FormReport(Batch batch) : base(batch, "Report", false)
        {
        }
    }
}
