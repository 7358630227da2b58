namespace SearchReview
{
    /// <summary>
    /// The line-up table of the batch. A shell for now.
    /// </summary>
    public class FormLineup : BatchWindow<FormLineup>
    {
        public FormLineup(Batch batch) : base(batch, "Lineup table", true)
        {
        }
    }
}
