using System.Drawing;
using System.Windows.Forms;

namespace Lanraren.Grid
{
    /// <summary>
    /// Asks for the text to find. The constructor shows the dialog and, on OK, sets the grid's
    /// TextToFind and goes to the first match from the current row on; an empty text clears the
    /// search highlight.
    /// </summary>
    public class SearchForm : Form
    {
        public SearchForm(Grid grid)
        {
            Text = "Find text";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 70);
            var textBox = new TextBox { Location = new Point(10, 10), Width = 280, Text = grid.TextToFind };
            var ok = new Button { Text = "Find", DialogResult = DialogResult.OK, Location = new Point(134, 38) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(215, 38) };
            Controls.AddRange(new Control[] { textBox, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            if (ShowDialog(grid.FindForm()) != DialogResult.OK)
            {
                return;
            }
            grid.TextToFind = textBox.Text;
            if (string.IsNullOrWhiteSpace(grid.TextToFind))
            {
                grid.Invalidate();
                return;
            }
            grid.SearchTextToFind(1, 0);
        }
    }
}
