using System.Drawing;
using System.Windows.Forms;

namespace SearchReview
{
    /// <summary>
    /// Assigns a well-known compound to the selected peaks. A shell for now: the chromatogram
    /// window opens it modeless at the cursor.
    /// </summary>
    public class FormSetKnownCompound : FormWithSettings
    {
        private readonly Batch _batch;

        public FormSetKnownCompound(Batch batch)
        {
            _batch = batch;
            Text = "Set well known compound";
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            StartPosition = FormStartPosition.Manual;
            ClientSize = new Size(300, 200);
        }
    }
}
