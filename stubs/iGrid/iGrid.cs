// Stand-in for the 10Tec iGrid control (TenTec.Windows.iGridLib), which cannot be had here.
// Only the members this repository calls, written from its callers. The grid keeps its own rows,
// columns, cells, selection and current cell, and shows them through a WinForms DataGridView in
// virtual mode: texts come from CellDynamicContents, colours and fonts from CellDynamicFormatting.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace TenTec.Windows.iGridLib
{
    public class iGrid : Control, ISupportInitialize
    {
        internal readonly List<iGCol> ColList = new List<iGCol>();
        internal readonly List<iGCol> OrderList = new List<iGCol>();
        internal readonly List<iGRow> RowList = new List<iGRow>();
        internal readonly HashSet<iGCell> Selection = new HashSet<iGCell>();
        internal readonly GridView View;
        private iGCell _curCell;
        private iGCell _anchor;
        private iGCell _mouseDownCell;
        private bool _dragSelecting;
        private bool _syncing;
        private int _selectionBatch;
        private bool _selectionChanged;
        private int _updating;
        private iGCell _editCell;
        private ComboBox _dropDown;

        public iGrid()
        {
            Cols = new iGColCollection(this);
            Rows = new iGRowCollection(this);
            Cells = new iGCellCollection(this);
            FrozenArea = new iGFrozenArea(this);
            VScrollBar = new iGScrollBar(this, true);
            HScrollBar = new iGScrollBar(this, false);
            LayoutObject = new iGLayout(this);
            Header = new iGHeader(this);
            View = new GridView(this) { Dock = DockStyle.Fill };
            TextBox = new TextBox { Visible = false, BorderStyle = System.Windows.Forms.BorderStyle.None };
            TextBox.Leave += (s, e) => CommitEdit();
            View.Controls.Add(TextBox);
            Controls.Add(View);
            View.CellValueNeeded += (s, e) => e.Value = e.RowIndex < RowList.Count ? CellContents(Cells[e.RowIndex, e.ColumnIndex]).Text : null;
            View.CellFormatting += ViewCellFormatting;
            View.CellPainting += ViewCellPainting;
            View.CellToolTipTextNeeded += ViewToolTipTextNeeded;
            View.ColumnHeaderMouseClick += (s, e) =>
            {
                if (e.Button == MouseButtons.Left)
                {
                    OnColHdrClick(new iGColHdrClickEventArgs(e.ColumnIndex));
                }
            };
            View.ColumnDisplayIndexChanged += (s, e) =>
            {
                if (_syncing)
                {
                    return;
                }
                // The user dragged a column header to another place.
                OrderList.Sort((a, b) => a.Dgv.DisplayIndex.CompareTo(b.Dgv.DisplayIndex));
            };
            View.LostFocus += (s, e) => OnLostFocus(e);
        }

        public event iGCellDynamicFormattingEventHandler CellDynamicFormatting;
        public event EventHandler<iGCellDynamicContentsEventArgs> CellDynamicContents;
        public event EventHandler<iGCustomDrawCellEventArgs> CustomDrawCellForeground;
        public event EventHandler<iGCellMouseMoveEventArgs> CellMouseMove;
        public event EventHandler<iGCellClickEventArgs> CellClick;
        public event EventHandler<iGCellDoubleClickEventArgs> CellDoubleClick;
        public event EventHandler SelectionChanged;
        public event EventHandler CurCellChanged;

        public iGColCollection Cols { get; }
        public iGRowCollection Rows { get; }
        public iGCellCollection Cells { get; }
        public iGSortObject SortObject { get; } = new iGSortObject();
        public iGFrozenArea FrozenArea { get; }
        public iGScrollBar VScrollBar { get; }
        public iGScrollBar HScrollBar { get; }
        public iGLayout LayoutObject { get; }
        public iGHeader Header { get; }
        public iGDefaultCol DefaultCol { get; } = new iGDefaultCol();
        public TextBox TextBox { get; }
        public bool IsEditing => _editCell != null;
        public bool ReadOnly { get; set; }
        public bool StaySorted { get; set; }
        public bool HighlightSelCells { get; set; }
        public bool ImmediateRowResizing { get; set; }
        public iGBorderStyle BorderStyle { get; set; }
        public iGControlPaintAppearance Appearance { get; set; }
        public iGSelectionMode SelectionMode { get; set; }
        public Color SelCellsBackColor { get; set; }
        public Color SelCellsForeColor { get; set; }
        public Color SelCellsBackColorNoFocus { get; set; }
        public Color SelCellsForeColorNoFocus { get; set; }

        /// <summary>
        /// Selected cells by row, then column index.
        /// </summary>
        public IEnumerable SelectedCells => Selection.OrderBy(c => c.RowIndex).ThenBy(c => c.ColIndex).ToArray();

        public iGCell CurCell
        {
            get => _curCell;
            set
            {
                if (value == _curCell)
                {
                    return;
                }
                OnCurCellChangeRequest(new iGCurCellChangeRequestEventArgs());
                _curCell = value;
                _curCell?.EnsureVisible();
                View.Invalidate();
                CurCellChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public void BeginInit() { }
        public void EndInit() { }

        public void BeginUpdate()
        {
            _updating++;
        }

        public void EndUpdate()
        {
            if (--_updating <= 0)
            {
                _updating = 0;
                RowsChanged();
            }
        }

        public void PerformAction(iGActions action)
        {
            BatchSelection(() =>
            {
                switch (action)
                {
                    case iGActions.DeselectAllCells:
                        foreach (var cell in Selection.ToArray())
                        {
                            cell.Selected = false;
                        }
                        break;
                    case iGActions.SelectAllCells:
                        foreach (var row in RowList)
                        {
                            foreach (var col in ColList)
                            {
                                row.Cell(col).Selected = true;
                            }
                        }
                        break;
                    case iGActions.ClearSelectionsExceptCurrent:
                        foreach (var cell in Selection.Where(c => c != _curCell).ToArray())
                        {
                            cell.Selected = false;
                        }
                        break;
                    case iGActions.ClearCurrentCell:
                        CurCell = null;
                        break;
                }
            });
        }

        /// <summary>
        /// Sorts the rows by the keys of SortObject, each compared through CustomSort; rows that
        /// compare equal keep their order. Columns with sort type None are skipped.
        /// </summary>
        public void Sort()
        {
            var keys = SortObject.Items.Where(i => Cols.KeyExists(i.Key))
                .Select(i => (col: Cols[i.Key], sign: i.SortOrder == iGSortOrder.Descending ? -1 : 1))
                .Where(k => k.col.SortType != iGSortType.None).ToArray();
            foreach (var col in ColList)
            {
                var key = keys.FirstOrDefault(k => k.col == col);
                col.Dgv.HeaderCell.SortGlyphDirection = key.col == null ? SortOrder.None : key.sign > 0 ? SortOrder.Ascending : SortOrder.Descending;
            }
            if (keys.Length == 0)
            {
                return;
            }
            var comparer = Comparer<int>.Create((a, b) =>
            {
                foreach (var (col, sign) in keys)
                {
                    var e = new iGCustomSortEventArgs(a, b, col.Index) { Result = DefaultCompare(a, b, col) };
                    OnCustomSort(e);
                    if (e.Result != 0)
                    {
                        return sign * Math.Sign(e.Result);
                    }
                }
                return 0;
            });
            var sorted = Enumerable.Range(0, RowList.Count).OrderBy(i => i, comparer).Select(i => RowList[i]).ToArray();
            RowList.Clear();
            RowList.AddRange(sorted);
            RowsChanged();
        }

        private int DefaultCompare(int a, int b, iGCol col)
        {
            var va = RowList[a].Cell(col).Value;
            var vb = RowList[b].Cell(col).Value;
            if (va != null && vb != null && va.GetType() == vb.GetType() && va is IComparable ca)
            {
                return ca.CompareTo(vb);
            }
            return string.CompareOrdinal(RowList[a].Cell(col).Text, RowList[b].Cell(col).Text);
        }

        protected virtual void OnSelectionStartChange(iGSelectionStartEndChangeEventArgs e) { }
        protected virtual void OnSelectionEndChange(iGSelectionStartEndChangeEventArgs e) { }
        protected virtual void OnCurCellChangeRequest(iGCurCellChangeRequestEventArgs e) { }
        protected virtual void OnSelectionChanging(iGSelectionChangingEventArgs e) { }
        protected virtual void OnSelectionChanged(EventArgs e) => SelectionChanged?.Invoke(this, e);
        protected virtual void OnColDividerDoubleClick(iGColDividerDoubleClickEventArgs e) { }
        protected virtual void OnCellMouseUp(iGCellMouseUpEventArgs e) { }
        protected virtual void OnCellMouseDown(iGCellMouseDownEventArgs e) { }
        protected virtual void OnRequestColHdrToolTipText(iGRequestColHdrToolTipTextEventArgs e) { }
        protected virtual void OnColHdrDoubleClick(iGColHdrDoubleClickEventArgs e) { }
        protected virtual void OnColHdrMouseDown(iGColHdrMouseDownEventArgs e) { }
        protected virtual void OnColHdrClick(iGColHdrClickEventArgs e) { }
        protected virtual void OnCustomSort(iGCustomSortEventArgs e) { }
        protected virtual void OnCellDynamicFormatting(iGCellDynamicFormattingEventArgs e) => CellDynamicFormatting?.Invoke(this, e);
        protected virtual void OnCellDynamicContents(iGCellDynamicContentsEventArgs e) => CellDynamicContents?.Invoke(this, e);
        protected virtual void OnRequestEdit(iGRequestEditEventArgs e) { }
        protected virtual void OnBeforeCommitEdit(iGBeforeCommitEditEventArgs e) { }

        protected override void OnInvalidated(InvalidateEventArgs e)
        {
            base.OnInvalidated(e);
            View.Invalidate(e.InvalidRect);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            View.Focus();
        }

        /// <summary>
        /// The cell's text and check state: the value (formatted with the column's FormatString),
        /// then whatever the CellDynamicContents handlers make of it.
        /// </summary>
        internal iGCellDynamicContentsEventArgs CellContents(iGCell cell)
        {
            var format = cell.Col.CellStyle.FormatString;
            var e = new iGCellDynamicContentsEventArgs(cell.RowIndex, cell.ColIndex)
            {
                Text = string.IsNullOrEmpty(format) ? $"{cell.Value}" : string.Format("{0:" + format + "}", cell.Value),
                CheckState = cell.Value is true ? CheckState.Checked : CheckState.Unchecked
            };
            OnCellDynamicContents(e);
            return e;
        }

        internal void SetSelected(iGCell cell, bool selected)
        {
            if (!(selected ? Selection.Add(cell) : Selection.Remove(cell)))
            {
                return;
            }
            View.Invalidate();
            ReportSelectionChange();
        }

        /// <summary>
        /// Raises SelectionChanged, or marks it for the end of the running batch. Selected cells
        /// that move with their row count as a change too.
        /// </summary>
        internal void ReportSelectionChange()
        {
            if (_selectionBatch > 0)
            {
                _selectionChanged = true;
            }
            else
            {
                OnSelectionChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Runs a change of many cells and raises SelectionChanged once afterwards.
        /// </summary>
        private void BatchSelection(Action action)
        {
            _selectionBatch++;
            try
            {
                action();
            }
            finally
            {
                _selectionBatch--;
            }
            if (_selectionBatch == 0 && _selectionChanged)
            {
                _selectionChanged = false;
                OnSelectionChanged(EventArgs.Empty);
            }
        }

        internal void Forget(iGRow row)
        {
            Selection.RemoveWhere(c => c.Row == row);
            if (_curCell?.Row == row)
            {
                _curCell = null;
            }
            if (_editCell?.Row == row)
            {
                CancelEdit();
            }
        }

        internal void ColumnsChanged()
        {
            for (var i = 0; i < ColList.Count; i++)
            {
                ColList[i].Index = i;
            }
            SyncOrder();
            RowsChanged();
        }

        internal void RowsChanged()
        {
            for (var i = 0; i < RowList.Count; i++)
            {
                RowList[i].Index = i;
            }
            if (_updating > 0)
            {
                return;
            }
            // A DataGridView cannot hold rows without columns.
            var count = ColList.Count == 0 ? 0 : RowList.Count;
            if (View.RowCount != count)
            {
                View.RowCount = count;
            }
            ApplyFrozen();
            View.Invalidate();
        }

        internal void SyncOrder()
        {
            _syncing = true;
            try
            {
                foreach (var col in ColList)
                {
                    col.Dgv.Frozen = false;
                }
                for (var i = 0; i < OrderList.Count; i++)
                {
                    OrderList[i].Dgv.DisplayIndex = i;
                }
            }
            finally
            {
                _syncing = false;
            }
            ApplyFrozen();
        }

        internal void ApplyFrozen()
        {
            var cols = Math.Min(FrozenArea.ColCount, OrderList.Count);
            for (var i = 0; i < OrderList.Count; i++)
            {
                OrderList[i].Dgv.Frozen = i < cols;
            }
            var rows = Math.Min(FrozenArea.RowCount, View.RowCount);
            for (var i = 0; i < View.RowCount && i <= FrozenArea.RowCount; i++)
            {
                View.Rows[i].Frozen = i < rows;
            }
        }

        internal void EnsureVisible(iGCell cell)
        {
            if (cell.RowIndex >= View.RowCount || !View.IsHandleCreated)
            {
                return;
            }
            var height = View.RowTemplate.Height;
            var top = (cell.RowIndex - FrozenArea.RowCount) * height;
            var visible = View.DisplayRectangle.Height - View.ColumnHeadersHeight - FrozenArea.RowCount * height;
            if (top >= 0 && top < View.VerticalScrollingOffset)
            {
                View.ScrollTo(true, top);
            }
            else if (top >= 0 && top + height > View.VerticalScrollingOffset + visible)
            {
                View.ScrollTo(true, top + height - visible);
            }
            if (cell.Col.Visible && !cell.Col.Dgv.Frozen)
            {
                var left = OrderList.TakeWhile(c => c != cell.Col).Where(c => c.Visible && !c.Dgv.Frozen).Sum(c => c.Width);
                var frozen = OrderList.Where(c => c.Visible && c.Dgv.Frozen).Sum(c => c.Width);
                var width = View.DisplayRectangle.Width - frozen;
                if (left < View.HorizontalScrollingOffset || left + cell.Col.Width > View.HorizontalScrollingOffset + width)
                {
                    View.ScrollTo(false, left);
                }
            }
        }

        private void ViewCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.RowIndex >= RowList.Count)
            {
                return;
            }
            var col = ColList[e.ColumnIndex];
            var f = new iGCellDynamicFormattingEventArgs(e.RowIndex, e.ColumnIndex) { BackColor = Color.White, ForeColor = Color.Black, Font = View.Font };
            OnCellDynamicFormatting(f);
            var back = Opaque(f.BackColor);
            e.CellStyle.BackColor = e.CellStyle.SelectionBackColor = back;
            e.CellStyle.ForeColor = e.CellStyle.SelectionForeColor = f.ForeColor.A == 0 ? back : f.ForeColor;
            e.CellStyle.Font = f.Font;
            e.CellStyle.Alignment = (DataGridViewContentAlignment)Enum.Parse(typeof(DataGridViewContentAlignment), col.CellStyle.TextAlign.ToString());
            e.CellStyle.FormatProvider = null;
        }

        /// <summary>
        /// A colour with transparency as it looks over white.
        /// </summary>
        private static Color Opaque(Color c)
        {
            var a = c.A / 255.0;
            return Color.FromArgb((int)(c.R * a + 255 * (1 - a)), (int)(c.G * a + 255 * (1 - a)), (int)(c.B * a + 255 * (1 - a)));
        }

        private void ViewCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.RowIndex >= RowList.Count)
            {
                return;
            }
            var cell = Cells[e.RowIndex, e.ColumnIndex];
            var isCheckBox = cell.EffectiveType == iGCellType.CheckBox;
            var custom = (cell.Col.CellStyle.CustomDrawFlags & iGCustomDrawFlags.Foreground) != 0;
            if (!isCheckBox && !custom)
            {
                return;
            }
            e.PaintBackground(e.ClipBounds, false);
            if (isCheckBox)
            {
                var b = e.CellBounds;
                var box = new Rectangle(b.X + (b.Width - 13) / 2, b.Y + (b.Height - 13) / 2, 13, 13);
                ControlPaint.DrawCheckBox(e.Graphics, box, ButtonState.Flat | (CellContents(cell).CheckState == CheckState.Checked ? ButtonState.Checked : ButtonState.Normal));
            }
            else
            {
                e.PaintContent(e.ClipBounds);
            }
            if (custom)
            {
                CustomDrawCellForeground?.Invoke(this, new iGCustomDrawCellEventArgs(e.RowIndex, e.ColumnIndex, e.Graphics, e.CellBounds));
            }
            e.Handled = true;
        }

        private void ViewToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {
            if (e.RowIndex != -1 || e.ColumnIndex < 0)
            {
                return;
            }
            var t = new iGRequestColHdrToolTipTextEventArgs(e.ColumnIndex);
            OnRequestColHdrToolTipText(t);
            e.ToolTipText = t.Text;
        }

        internal void ViewColHdrMouseDown(int col, MouseEventArgs e)
        {
            CommitEdit();
            OnColHdrMouseDown(new iGColHdrMouseDownEventArgs(col, e.Button, e.Location));
        }

        /// <summary>
        /// A left press selects the cell (Ctrl adds or removes it, Shift selects the block from the
        /// anchor cell) and starts a drag selection, unless OnSelectionStartChange says otherwise.
        /// A click on a check box cell toggles it through the edit cycle.
        /// </summary>
        internal void ViewCellMouseDown(int r, int c, MouseEventArgs e)
        {
            CommitEdit();
            var cell = Cells[r, c];
            _mouseDownCell = cell;
            OnCellMouseDown(new iGCellMouseDownEventArgs(r, c, e.Button, e.Location));
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            var start = new iGSelectionStartEndChangeEventArgs();
            OnSelectionStartChange(start);
            if (start.DoDefault)
            {
                BatchSelection(() =>
                {
                    if ((ModifierKeys & Keys.Control) != 0)
                    {
                        cell.Selected = !cell.Selected;
                        _anchor = cell;
                    }
                    else if ((ModifierKeys & Keys.Shift) != 0 && _anchor != null)
                    {
                        SelectBlock(_anchor, cell);
                    }
                    else
                    {
                        PerformAction(iGActions.DeselectAllCells);
                        cell.Selected = true;
                        _anchor = cell;
                    }
                });
                _dragSelecting = (ModifierKeys & Keys.Control) == 0;
            }
            CurCell = cell;
            if (cell.EffectiveType == iGCellType.CheckBox)
            {
                StartEdit(cell, null);
            }
        }

        internal void ViewMouseMove(MouseEventArgs e)
        {
            var cell = Cells.FromPoint(e.X, e.Y);
            if (cell != null)
            {
                CellMouseMove?.Invoke(this, new iGCellMouseMoveEventArgs(cell.RowIndex, cell.ColIndex));
                if (_dragSelecting && e.Button == MouseButtons.Left && _anchor != null)
                {
                    OnSelectionChanging(new iGSelectionChangingEventArgs(_anchor.RowIndex, _anchor.ColIndex, cell.RowIndex, cell.ColIndex));
                    BatchSelection(() => SelectBlock(_anchor, cell));
                }
            }
            // A row move during the handler (dragging rows by their numbers) is reported as one
            // selection change when the handler is done.
            BatchSelection(() => OnMouseMove(e));
        }

        internal void ViewCellMouseUp(int r, int c)
        {
            OnCellMouseUp(new iGCellMouseUpEventArgs(r, c));
            if (_dragSelecting)
            {
                _dragSelecting = false;
                OnSelectionEndChange(new iGSelectionStartEndChangeEventArgs());
            }
            if (_mouseDownCell == Cells[r, c])
            {
                CellClick?.Invoke(this, new iGCellClickEventArgs(r, c));
            }
        }

        internal void ViewCellDoubleClick(int r, int c)
        {
            CellDoubleClick?.Invoke(this, new iGCellDoubleClickEventArgs(r, c));
            if (Cells[r, c].EffectiveType != iGCellType.CheckBox)
            {
                StartEdit(Cells[r, c], null);
            }
        }

        /// <summary>
        /// Selects only the cells of visible columns in the block between two cells, in display
        /// order.
        /// </summary>
        private void SelectBlock(iGCell a, iGCell b)
        {
            PerformAction(iGActions.DeselectAllCells);
            var (o1, o2) = (Math.Min(a.Col.Order, b.Col.Order), Math.Max(a.Col.Order, b.Col.Order));
            for (var r = Math.Min(a.RowIndex, b.RowIndex); r <= Math.Max(a.RowIndex, b.RowIndex); r++)
            {
                for (var o = o1; o <= o2; o++)
                {
                    if (OrderList[o].Visible)
                    {
                        RowList[r].Cell(OrderList[o]).Selected = true;
                    }
                }
            }
        }

        /// <summary>
        /// Keys go to OnKeyDown first; what it leaves unhandled moves the current cell (Shift
        /// extends the selection), F2 or Space starts an edit.
        /// </summary>
        internal void ViewKeyDown(KeyEventArgs e)
        {
            OnKeyDown(e);
            if (e.Handled || e.Control || e.Alt || RowList.Count == 0 || OrderList.Count == 0)
            {
                return;
            }
            var page = Math.Max(1, View.DisplayedRowCount(false) - 1);
            switch (e.KeyCode)
            {
                case Keys.Up: MoveCurrent(-1, 0, e.Shift); break;
                case Keys.Down: MoveCurrent(1, 0, e.Shift); break;
                case Keys.Left: MoveCurrent(0, -1, e.Shift); break;
                case Keys.Right: MoveCurrent(0, 1, e.Shift); break;
                case Keys.PageUp: MoveCurrent(-page, 0, e.Shift); break;
                case Keys.PageDown: MoveCurrent(page, 0, e.Shift); break;
                case Keys.Home: MoveCurrent(0, -OrderList.Count, e.Shift); break;
                case Keys.End: MoveCurrent(0, OrderList.Count, e.Shift); break;
                case Keys.F2:
                case Keys.Space:
                    StartEdit(CurCell, null);
                    break;
                default:
                    return;
            }
            e.Handled = true;
        }

        internal bool ViewDialogKey(Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Enter when IsEditing:
                    CommitEdit();
                    return true;
                case Keys.Escape when IsEditing:
                    CancelEdit();
                    return true;
                case Keys.Enter when RowList.Count > 0 && OrderList.Count > 0:
                    MoveCurrent(1, 0, false);
                    return true;
            }
            return false;
        }

        private void MoveCurrent(int rows, int cols, bool extend)
        {
            var visible = OrderList.Where(c => c.Visible).ToList();
            if (visible.Count == 0)
            {
                return;
            }
            var cur = CurCell ?? RowList[0].Cell(visible[0]);
            var r = Math.Max(0, Math.Min(RowList.Count - 1, cur.RowIndex + rows));
            var o = Math.Max(0, Math.Min(visible.Count - 1, visible.IndexOf(cur.Col) + cols));
            var cell = RowList[r].Cell(visible[o]);
            CurCell = cell;
            BatchSelection(() =>
            {
                if (extend && _anchor != null)
                {
                    SelectBlock(_anchor, cell);
                    return;
                }
                _anchor = cell;
                PerformAction(iGActions.DeselectAllCells);
                cell.Selected = true;
            });
        }

        /// <summary>
        /// Edits a cell when OnRequestEdit allows it: a check box toggles at once, a cell with a
        /// drop-down list gets a list of its items, any other cell a text box over it.
        /// </summary>
        internal void StartEdit(iGCell cell, string text)
        {
            if (cell == null || IsEditing || ReadOnly)
            {
                return;
            }
            var request = new iGRequestEditEventArgs(cell.RowIndex, cell.ColIndex);
            OnRequestEdit(request);
            if (!request.DoDefault)
            {
                return;
            }
            if (cell.EffectiveType == iGCellType.CheckBox)
            {
                Commit(cell, CellContents(cell).CheckState != CheckState.Checked);
                return;
            }
            cell.EnsureVisible();
            _editCell = cell;
            var list = cell.Col.CellStyle.DropDownControl;
            if (list != null)
            {
                if (_dropDown == null)
                {
                    _dropDown = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
                    _dropDown.SelectionChangeCommitted += (s, e) => CommitEdit();
                    _dropDown.Leave += (s, e) => CommitEdit();
                    View.Controls.Add(_dropDown);
                }
                _dropDown.Items.Clear();
                _dropDown.Items.AddRange(list.Items.ToArray());
                _dropDown.SelectedItem = list.Items.FirstOrDefault(i => Equals(i.Value, cell.Value) || i.ToString() == cell.Text);
                _dropDown.Bounds = cell.Bounds;
                _dropDown.Visible = true;
                _dropDown.Focus();
                return;
            }
            TextBox.Bounds = cell.Bounds;
            TextBox.Text = text ?? cell.Text;
            TextBox.Visible = true;
            TextBox.Focus();
            TextBox.SelectionStart = text == null ? 0 : TextBox.Text.Length;
            TextBox.SelectionLength = text == null ? TextBox.Text.Length : 0;
        }

        /// <summary>
        /// Ends the edit and commits the text (converted to the column's value type; text that does
        /// not convert is dropped) or the chosen list item.
        /// </summary>
        internal void CommitEdit()
        {
            var cell = _editCell;
            if (cell == null)
            {
                return;
            }
            object value = TextBox.Text;
            var type = cell.Col.CellStyle.ValueType;
            var ok = true;
            if (_dropDown != null && _dropDown.Visible)
            {
                value = (_dropDown.SelectedItem as iGDropDownListItem)?.Value;
            }
            else if (TextBox.Text.Length == 0)
            {
                value = null;
            }
            else if (type != null && type != typeof(string))
            {
                try
                {
                    value = type.IsEnum ? Enum.Parse(type, TextBox.Text) : Convert.ChangeType(TextBox.Text, type);
                }
                catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException || ex is ArgumentException)
                {
                    ok = false;
                }
            }
            CancelEdit();
            if (ok)
            {
                Commit(cell, value);
            }
        }

        private void CancelEdit()
        {
            _editCell = null;
            TextBox.Visible = false;
            if (_dropDown != null)
            {
                _dropDown.Visible = false;
            }
            View.Focus();
        }

        private void Commit(iGCell cell, object value)
        {
            var e = new iGBeforeCommitEditEventArgs(cell.RowIndex, cell.ColIndex, value);
            OnBeforeCommitEdit(e);
            cell.Value = e.NewValue;
            View.Invalidate();
        }

        /// <summary>
        /// The DataGridView that shows the grid. Mouse presses on cells and the keys are handled
        /// by the grid; header presses go on to the DataGridView for resizing and moving columns.
        /// </summary>
        internal class GridView : DataGridView
        {
            private readonly iGrid _grid;

            public GridView(iGrid grid)
            {
                _grid = grid;
                VirtualMode = true;
                ReadOnly = true;
                AllowUserToAddRows = false;
                AllowUserToDeleteRows = false;
                AllowUserToResizeRows = false;
                AllowUserToOrderColumns = true;
                RowHeadersVisible = false;
                EditMode = DataGridViewEditMode.EditProgrammatically;
                ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
                StandardTab = true;
                ShowCellToolTips = true;
                EnableHeadersVisualStyles = false;
                ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
                BackgroundColor = SystemColors.Window;
                DoubleBuffered = true;
            }

            /// <summary>
            /// Scrolls to a pixel offset by moving the scroll bar and raising its Scroll event;
            /// Mono's DataGridView scrolls only on that event.
            /// </summary>
            internal void ScrollTo(bool vertical, int offset)
            {
                var bar = vertical ? (ScrollBar)VerticalScrollBar : HorizontalScrollBar;
                if (!bar.Visible)
                {
                    return;
                }
                bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum - bar.LargeChange + 1, offset));
                typeof(ScrollBar).GetMethod("OnScroll", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(bar, new object[] { new ScrollEventArgs(ScrollEventType.ThumbPosition, bar.Value) });
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                _grid.OnPaint(e);
                base.OnPaint(e);
            }

            private bool OnCell(MouseEventArgs e, out HitTestInfo hit)
            {
                hit = HitTest(e.X, e.Y);
                return hit.Type == DataGridViewHitTestType.Cell && hit.RowIndex < _grid.RowList.Count;
            }

            protected override void OnMouseDown(MouseEventArgs e)
            {
                if (OnCell(e, out var hit))
                {
                    Focus();
                    _grid.ViewCellMouseDown(hit.RowIndex, hit.ColumnIndex, e);
                    return;
                }
                if (hit.Type == DataGridViewHitTestType.ColumnHeader)
                {
                    _grid.ViewColHdrMouseDown(hit.ColumnIndex, e);
                }
                base.OnMouseDown(e);
            }

            protected override void OnMouseMove(MouseEventArgs e)
            {
                _grid.ViewMouseMove(e);
                base.OnMouseMove(e);
            }

            protected override void OnMouseUp(MouseEventArgs e)
            {
                if (OnCell(e, out var hit))
                {
                    _grid.ViewCellMouseUp(hit.RowIndex, hit.ColumnIndex);
                    return;
                }
                base.OnMouseUp(e);
            }

            protected override void OnMouseDoubleClick(MouseEventArgs e)
            {
                if (OnCell(e, out var hit))
                {
                    _grid.ViewCellDoubleClick(hit.RowIndex, hit.ColumnIndex);
                    return;
                }
                // Mono's DataGridView raises no header double-click events, so they are told apart
                // here: within 3 pixels of a column's right edge is its divider.
                if (hit.Type == DataGridViewHitTestType.ColumnHeader)
                {
                    var bounds = GetColumnDisplayRectangle(hit.ColumnIndex, false);
                    if (e.X >= bounds.Right - 3)
                    {
                        _grid.OnColDividerDoubleClick(new iGColDividerDoubleClickEventArgs());
                    }
                    else
                    {
                        _grid.OnColHdrDoubleClick(new iGColHdrDoubleClickEventArgs(hit.ColumnIndex));
                    }
                }
                base.OnMouseDoubleClick(e);
            }

            protected override void OnKeyDown(KeyEventArgs e)
            {
                _grid.ViewKeyDown(e);
                if (!e.Handled)
                {
                    base.OnKeyDown(e);
                }
            }

            protected override void OnKeyPress(KeyPressEventArgs e)
            {
                // Typing on a cell starts an edit with the typed character.
                if (!char.IsControl(e.KeyChar) && e.KeyChar != ' ' && !_grid.IsEditing)
                {
                    _grid.StartEdit(_grid.CurCell, e.KeyChar.ToString());
                    e.Handled = true;
                }
                base.OnKeyPress(e);
            }

            protected override bool ProcessDialogKey(Keys keyData)
            {
                return _grid.ViewDialogKey(keyData) || base.ProcessDialogKey(keyData);
            }
        }
    }
}
