/*
 * Row model for a column-settings grid: each property becomes a grid column through the Grid
 * attributes, and Visible is the only one without GridReadOnly, so only it is left editable.
 */
using System.ComponentModel;
using System.Windows.Forms;
using TenTec.Windows.iGridLib;

namespace Lanraren.Grid.Dialogs
{
    public class Column
    {
        [GridColumn("Vis")]
        [GridToolTip("Visible")]
        public bool Visible { get; set; }

        [GridColumn("Name")]
        [GridToolTip("Internal column name")]
        [GridReadOnly]
        public string Key { get; set; }

        [GridColumn("Header")]
        [GridToolTip("Header text")]
        [GridReadOnly]
        public string Header { get; set; }

        [GridColumn("Description")]
        [GridToolTip("Description")]
        [GridReadOnly]
        public string Description { get; set; }
    }
}
