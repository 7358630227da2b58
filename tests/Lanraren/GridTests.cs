/*
 * Tests the Lanraren Grid control without user input. Each test gets a fresh form holding a
 * TestGrid, whose columns come from Item's GridColumn attributes and whose rows are the three
 * items in _items. The test then calls the grid's protected key, request-edit and commit overrides
 * through TestGrid's helpers. It asserts on the bound objects, cell texts, the clipboard or the
 * column layout. xUnit builds a new GridTests for each test, so no test sees another's edits. The
 * shared "WinForms" collection keeps these tests from running at the same time, which matters
 * because they share the system clipboard.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Lanraren.Grid;
using TenTec.Windows.iGridLib;
using Xunit;

namespace Tests.Lanraren
{
    /// <summary>
    /// Alpha is 0, the default. It is what item c shows, having no Kind set, and what an enum text
    /// that fails to parse turns into.
    /// </summary>
    public enum Kind
    {
        [GridEnumFriendlyName("Alpha kind")] Alpha,
        [GridEnumColor("Red")] Beta
    }

    /// <summary>
    /// Modified has no GridColumn, so it gets no column. It counts SetModified calls, which the
    /// edit tests read to see whether a commit changed the item.
    /// </summary>
    public class Item
    {
        [GridColumn("Name")] public string Name { get; set; }
        [GridColumn("Count")] public int Count { get; set; }
        /// <summary>
        /// N1 shows 2.25 as "2.3" and 1 as "1.0". GridReadOnly makes RequestEdit answer false, and
        /// paste skips this column.
        /// </summary>
        [GridColumn("Area"), GridFormat("N1"), GridReadOnly] public double Area { get; set; }
        [GridColumn("Ok")] public bool Ok { get; set; }
        [GridColumn("Kind")] public Kind Kind { get; set; }
        public int Modified;
        public void SetModified() => Modified++;
    }

    /// <summary>
    /// Lets EditRules check that a Kind? property parses like Kind.
    /// </summary>
    public class OptionalKind
    {
        [GridColumn("Kind")] public Kind? Kind { get; set; }
    }

    /// <summary>
    /// Hands the key and edit calls that the grid control makes on to the Grid's overrides.
    /// </summary>
    public class TestGrid : Grid
    {
        /// <summary>
        /// Raises the key handler directly, so shortcuts run without keyboard focus or a message
        /// loop.
        /// </summary>
        public void Key(Keys keys) => OnKeyDown(new KeyEventArgs(keys));
        /// <summary>
        /// The value stands for what an editor would send: a string for text cells, a bool for
        /// check boxes.
        /// </summary>
        public void Commit(int r, string key, object value) => OnBeforeCommitEdit(new iGBeforeCommitEditEventArgs(r, Cols[key].Index, value));

        /// <summary>
        /// DoDefault stays true only if the grid allows the edit; false here means it refused.
        /// </summary>
        public bool RequestEdit(int r, string key)
        {
            var e = new iGRequestEditEventArgs(r, Cols[key].Index);
            OnRequestEdit(e);
            return e.DoDefault;
        }

        /// <summary>
        /// Clears every selection first, so only this block is selected. Rows run from row1 to row2
        /// inclusive. The current cell becomes (row1, first key), so keys must not be empty.
        /// </summary>
        public void Select(int row1, int row2, params string[] keys)
        {
            PerformAction(iGActions.DeselectAllCells);
            for (var r = row1; r <= row2; r++)
            {
                foreach (var k in keys)
                {
                    Cells[r, k].Selected = true;
                }
            }
            CurCell = Cells[row1, keys[0]];
        }
    }

    [Collection("WinForms")]
    public class GridTests : IDisposable
    {
        private readonly Form _form = new Form();
        private readonly TestGrid _grid = new TestGrid { Dock = DockStyle.Fill };
        /// <summary>
        /// Counts 10, 9 and 100 sort differently as numbers than as text, which SortsByValue relies
        /// on.
        /// </summary>
        private readonly Item[] _items =
        {
            new Item { Name = "a", Count = 10, Area = 2.25, Kind = Kind.Alpha },
            new Item { Name = "b", Count = 9, Area = 1, Ok = true, Kind = Kind.Beta },
            new Item { Name = "c", Count = 100, Area = 3 }
        };

        public GridTests()
        {
            _form.Controls.Add(_grid);
            _grid.SetupColumns<Item>();
            _grid.AddItems(_items);
            _form.Show();
            // Lets pending window messages run before any test starts.
            Application.DoEvents();
        }

        public void Dispose() => _form.Dispose();

        /// <summary>
        /// The Text of one column's cells in row order.
        /// </summary>
        private string[] Column(string key) => _grid.Rows.Cast<iGRow>().Select(r => _grid.Cells[r.Index, key].Text).ToArray();

        [Fact]
        public void ShowsObjectsInAttributeColumns()
        {
            // The row-number column comes first, then the attribute columns in declaration order.
            Assert.Equal(new[] { "#", "Name", "Count", "Area", "Ok", "Kind" }, _grid.Cols.Cast<iGCol>().Select(c => c.Text));
            Assert.Equal(new[] { "1", "2", "3" }, Column(Grid.RowNumberKey));
            Assert.Equal(new[] { "2.3", "1.0", "3.0" }, Column("Area"));
            Assert.Equal(new[] { "Alpha kind", "Beta", "Alpha kind" }, Column("Kind"));
            Assert.Equal(iGCellType.CheckBox, _grid.Cols["Ok"].CellStyle.Type);
            Assert.Equal(iGContentAlignment.MiddleRight, _grid.Cols["Count"].CellStyle.TextAlign);
            // The DataGridView that shows the grid gets the same texts.
            var view = (DataGridView)_grid.Controls[0];
            Assert.Equal("b", view.Rows[1].Cells[_grid.Cols["Name"].Index].Value);
        }

        [Fact]
        public void EditIsWrittenBackToTheObject()
        {
            // Expects the number to be stored only on the item: one SetModified call, and the
            // cell's own Value stays null.
            Assert.True(_grid.RequestEdit(0, "Count"));
            _grid.Commit(0, "Count", "42");
            Assert.Equal(42, _items[0].Count);
            Assert.Equal(1, _items[0].Modified);
            Assert.Null(_grid.Cells[0, "Count"].Value);
        }

        [Fact]
        public void EditRules()
        {
            Assert.False(_grid.RequestEdit(0, "Area"));
            Assert.False(_grid.RequestEdit(0, Grid.RowNumberKey));
            // Text that does not convert leaves the value; the same value does not mark it modified.
            _grid.Commit(0, "Count", "x");
            _grid.Commit(0, "Count", "10");
            // "x" cannot convert, so Count stays 10. "10" equals it, so Modified stays 0.
            Assert.Equal(10, _items[0].Count);
            Assert.Equal(0, _items[0].Modified);
            // A check box toggles the bound value whatever the editor sends.
            _grid.Commit(1, "Ok", true);
            // Item b starts with Ok true, so committing true still turns it false.
            Assert.False(_items[1].Ok);
            // Enums parse by name; a number that is no member gives the default.
            _grid.Commit(0, "Kind", "Beta");
            Assert.Equal(Kind.Beta, _items[0].Kind);
            _grid.Commit(0, "Kind", "7");
            // The commit before set Beta, so Alpha here shows the reset to the default, not a
            // value left unchanged.
            Assert.Equal(Kind.Alpha, _items[0].Kind);
            // A nullable enum parses as its enum.
            var optional = new OptionalKind();
            // This grid is never placed on a form; the commit still reaches the object.
            using (var other = new TestGrid())
            {
                other.SetupColumns<OptionalKind>();
                other.AddItems(new[] { optional });
                other.Commit(0, "Kind", "Beta");
            }
            Assert.Equal(Kind.Beta, optional.Kind);
            // An edit veto of the form wins.
            _grid.OnCanEdit += (s, e) => e.Cancel = true;
            Assert.False(_grid.RequestEdit(0, "Count"));
        }

        [Fact]
        public void CopiesAndPastesABlock()
        {
            _grid.Select(0, 1, "Name", "Count");
            _grid.Key(Keys.Control | Keys.C);
            // Rows join with the platform line break and cells with tabs.
            Assert.Equal("a\t10" + Environment.NewLine + "b\t9", Clipboard.GetText());
            _grid.Select(1, 1, "Name");
            _grid.Key(Keys.Control | Keys.V);
            // The 2×2 block is pasted from the current cell at (1, Name) and grows past the one
            // selected cell: row 1 gets a,10 and row 2 gets b,9.
            Assert.Equal(new[] { "a", "a", "b" }, _items.Select(i => i.Name));
            Assert.Equal(new[] { 10, 10, 9 }, _items.Select(i => i.Count));
        }

        [Fact]
        public void CopyAndPasteRules()
        {
            // Copy with header; a cell not selected inside the block stays empty.
            _grid.Select(0, 0, "Name");
            _grid.Cells[1, "Count"].Selected = true;
            _grid.Key(Keys.Control | Keys.Shift | Keys.C);
            // The selected cells (0,Name) and (1,Count) span rows 0–1 and both columns, giving
            // "a\t" and "\t9".
            Assert.Equal(string.Join(Environment.NewLine, "Name\tCount", "a\t", "\t9"), Clipboard.GetText());
            // One line is pasted into every selected row; read-only cells are skipped.
            Clipboard.SetText("z\t5\t7.5");
            _grid.Select(1, 2, "Name", "Count", "Area");
            _grid.Key(Keys.Control | Keys.V);
            Assert.Equal(new[] { "a", "z", "z" }, _items.Select(i => i.Name));
            Assert.Equal(new[] { 10, 5, 5 }, _items.Select(i => i.Count));
            // Item b keeps Area 1 rather than 7.5, while both rows take Name z and Count 5.
            Assert.Equal(1, _items[1].Area);
            // Cut copies, then clears.
            _grid.Select(2, 2, "Name");
            _grid.Key(Keys.Control | Keys.X);
            // Row 2's Name is z after the paste above.
            Assert.Equal("z", Clipboard.GetText());
            Assert.Null(_items[2].Name);
            // A jump key without a current cell does nothing.
            _grid.CurCell = null;
            _grid.Key(Keys.Control | Keys.Down);
            Assert.Null(_grid.CurCell);
        }

        [Fact]
        public void FillDownAndClearFollowTheColumnsOnScreen()
        {
            // Kind is shown before Name, although its column index is higher.
            _grid.Cols["Kind"].Order = 1;
            _grid.Select(0, 2, "Name", "Kind");
            _grid.Key(Keys.Control | Keys.D);
            // Fill down copies row 0 of the selection into rows 1–2. Count is outside the
            // selection and keeps its values.
            Assert.Equal(new[] { "a", "a", "a" }, _items.Select(i => i.Name));
            Assert.Equal(new[] { 10, 9, 100 }, _items.Select(i => i.Count));
            Assert.All(_items, i => Assert.Equal(Kind.Alpha, i.Kind));
            _grid.Select(1, 2, "Name", "Kind");
            _grid.Key(Keys.Delete);
            Assert.Equal(new[] { "a", null, null }, _items.Select(i => i.Name));
            Assert.Equal(new[] { 10, 9, 100 }, _items.Select(i => i.Count));
        }

        [Fact]
        public void SortsByValue()
        {
            _grid.SortColumn(_grid.Cols["Count"]);
            // Ascending by number gives 9, 10, 100; sorting the text would give "10", "100", "9".
            // The second call on the same column reverses the order.
            Assert.Equal(new[] { 9, 10, 100 }, _grid.GetItems<Item>().Select(i => i.Count));
            _grid.SortColumn(_grid.Cols["Count"]);
            Assert.Equal(new[] { 100, 10, 9 }, _grid.GetItems<Item>().Select(i => i.Count));
        }

        [Fact]
        public void SortRules()
        {
            // Rows equal on the key keep their order; NaN comes before every number.
            _items[0].Area = double.NaN;
            _items[2].Area = 1;
            _grid.SortColumn(_grid.Cols["Area"]);
            // a (NaN) comes first, and b and c tie at 1 and keep their order.
            Assert.Equal(new[] { "a", "b", "c" }, _grid.GetItems<Item>().Select(i => i.Name));
            // Enums sort by value; the row-number column does not sort.
            _grid.SortColumn(_grid.Cols["Kind"]);
            // Kind values are a=Alpha, b=Beta and c=Alpha, so a stable sort gives a, c, b.
            Assert.Equal(new[] { "a", "c", "b" }, _grid.GetItems<Item>().Select(i => i.Name));
            _grid.SortColumn(_grid.Cols[Grid.RowNumberKey]);
            Assert.Equal(new[] { "a", "c", "b" }, _grid.GetItems<Item>().Select(i => i.Name));
        }

        [Fact]
        public void FindsTextAndHighlightsIt()
        {
            _items[2].Name = "Beta";
            _grid.TextToFind = "Beta";
            _grid.CurCell = _grid.Cells[0, "Name"];
            _grid.SearchTextToFind(1, 0);
            // "Beta" is row 1's Kind text and row 2's Name. The calls move to row 1, then row 2,
            // then back to row 1, and the backward call returns to row 2.
            Assert.Equal(1, _grid.CurCell.RowIndex);
            _grid.SearchTextToFind(1, 1);
            Assert.Equal(2, _grid.CurCell.RowIndex);
            _grid.SearchTextToFind(1, 1);
            Assert.Equal(1, _grid.CurCell.RowIndex);
            _grid.SearchTextToFind(-1, -1);
            Assert.Equal(2, _grid.CurCell.RowIndex);

            var backColor = Color.Empty;
            _grid.CellDynamicFormatting += (s, e) => backColor = e.BackColor;
            var view = (DataGridView)_grid.Controls[0];
            // Reading FormattedValue makes the view format the cell, which raises
            // CellDynamicFormatting for the found cell.
            _ = view.Rows[2].Cells[_grid.Cols["Name"].Index].FormattedValue;
            Assert.Equal(Color.FromArgb(255, 255, 127), backColor);
        }

        [Fact]
        public void FreezesAColumnAndRestoresTheLayout()
        {
            _grid.Select(0, 0, "Kind");
            _grid.Key(Keys.Control | Keys.T);
            // The frozen area now holds the row-number column and Kind, and Kind moves to order 1,
            // right after it.
            Assert.Equal(2, _grid.FrozenArea.ColCount);
            Assert.Equal(1, _grid.Cols["Kind"].Order);
            _grid.Cols["Name"].Width = 77;
            _grid.Cols["Area"].Visible = false;

            using (var form = new Form())
            {
                var other = new Grid { Dock = DockStyle.Fill };
                form.Controls.Add(other);
                other.SetupColumns<Item>();
                other.RestoreLayoutFromText(_grid.LayoutObject.Text);
                // The frozen count is copied by hand; the test does not rely on the layout text to
                // carry it.
                other.FrozenArea.ColCount = _grid.FrozenArea.ColCount;
                Assert.Equal(_grid.Cols.Cast<iGCol>().Select(c => (c.Key, c.Order, c.Width, c.Visible)),
                    other.Cols.Cast<iGCol>().Select(c => (c.Key, c.Order, c.Width, c.Visible)));
                Assert.False(other.IsAutoWidthRequired);
                // A layout the grid cannot read leaves the columns and asks for auto width.
                other.RestoreLayoutFromText("garbage");
                Assert.True(other.IsAutoWidthRequired);
                // Width 77 shows the columns keep what the earlier restore set.
                Assert.Equal(77, other.Cols["Name"].Width);
            }

            // The same key again moves the frozen column back out.
            _grid.Select(0, 0, "Kind");
            _grid.Key(Keys.Control | Keys.T);
            Assert.Equal(1, _grid.FrozenArea.ColCount);
        }

        [Fact]
        public void ItemsFollowTheirRows()
        {
            var d = new Item { Name = "d" };
            _grid.SetItems(new object[] { _items[2], d, _items[0] });
            // The list passed is c, d, a, yet GetItems is expected to give a, c, d.
            Assert.Equal(new[] { "a", "c", "d" }, _grid.GetItems<Item>().Select(i => i.Name));
            _grid.SetSelectedItems(new[] { d });
            Assert.Equal(new[] { d }, _grid.GetSelectedItems<Item>());
            // A selected row-number cell selects its whole row.
            Assert.True(_grid.Cells[2, "Kind"].Selected);
            _grid.SetCurrentItem(_items[2]);
            Assert.Same(_items[2], _grid.GetCurrentItem<Item>());
        }

        [Fact]
        public void ShowsDataRowsAndSkipsDeletedOnes()
        {
            var table = new DataTable();
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Count", typeof(int));
            table.Rows.Add("x", 1);
            table.Rows.Add("y", DBNull.Value);
            // AcceptChanges leaves the rows Unchanged, so Delete below only marks row 0 Deleted
            // and keeps it in the table. A row still Added would be removed outright.
            table.AcceptChanges();
            _grid.SetItems(table.Rows.Cast<object>());
            Assert.Equal(new[] { "x", "y" }, Column("Name"));
            // DBNull reads back as null.
            Assert.Null(_grid.GetValue(1, _grid.Cols["Count"].Index));
            _grid.Commit(1, "Count", "5");
            Assert.Equal(5, table.Rows[1]["Count"]);
            table.Rows[0].Delete();
            Assert.Null(_grid.GetItem<DataRow>(0));
            // The deleted row stays in the grid but yields no item and empty text.
            Assert.Equal("", _grid.Cells[0, "Name"].Text);
        }
    }
}
