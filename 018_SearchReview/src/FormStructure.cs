namespace SearchReview
{
    /// <summary>
    /// Structure of the current peak or hit. A shell for now.
    /// </summary>
    public class FormStructure : BatchWindow<FormStructure>
    {
        public FormStructure(Batch batch) : base(batch, "Structure", false)
        {
        }
    }
}
