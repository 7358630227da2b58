using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Lanraren.Grid.Dialogs;
using TenTec.Windows.iGridLib;

namespace Lanraren.Grid
{
    /// <summary>
    /// Lists the grid's columns in display order (the row-number column left out) with a Visible
    /// check box each; OK shows and hides the columns accordingly.
    /// </summary>
    public class ChooseColumnsForm : Form
    {
        public ChooseColumnsForm(Grid grid)
        {
            Text = "Show/Hide columns";
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            ClientSize = new Size(460, 400);
            var columns = grid.Cols.Cast<iGCol>()
                .Where(c => c.Key != Grid.RowNumberKey)
                .OrderBy(c => c.Order)
                .Select(c => new Column { Visible = c.Visible, Key = c.Key, Header = c.Text, Description = grid.GetColumnHeaderToolTip(c.Index) })
                .ToArray();
            var list = new Grid { Dock = DockStyle.Fill };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            Controls.Add(list);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
            list.SetupColumns<Column>(false);
            list.AddRange(columns);
            FormClosed += (sender, args) =>
            {
                if (DialogResult != DialogResult.OK)
                {
                    return;
                }
                foreach (var column in columns)
                {
                    grid.Cols[column.Key].Visible = column.Visible;
                }
            };
        }
    }
}
