/*
 * Turns the iGrid control into a grid where each row's Tag holds a bound item and most cell
 * content is computed when needed. Column keys name properties or DataRow columns. GetValue reads
 * them for display, sorting, copying and fill down, and SetValue writes edits, pastes and clears
 * back through reflection or the DataRow indexer. InitLayout has to run before anything that uses
 * CellContextMenu, the header styles or the header freeze item, because it creates all of them.
 * Keyboard shortcuts and menu items call the same helpers. Selection and row-drag state live in
 * the rectangle fields and in _movingRow/_movingRows, and the mouse, selection and painting
 * overrides read them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Lanraren.Extensions;
using Lanraren.Grid.Dialogs;
using TenTec.Windows.iGridLib;
using static System.Char;

namespace Lanraren.Grid
{
    public class Grid : iGrid
    {
        /// <summary>
        /// Key of the leading row-number column. GetValue returns the one-based row number for it,
        /// IsCellReadOnly treats it as read-only, and SortColumn and the header Hide item ignore
        /// it.
        /// </summary>
        public const string RowNumberKey = "RowNumber";
        /// <summary>
        /// Created in SetupEditContextMenu, so it stays null until InitLayout has run.
        /// MergeContextMenu depends on it.
        /// </summary>
        public ContextMenuStrip CellContextMenu;
        public ContextMenuStrip ColHeaderContextMenu;
        /// <summary>
        /// Last mouse position of a cell or header press. The header menu items pass its X to
        /// Cols.FromX to find the column that was right-clicked.
        /// </summary>
        private Point _mouseDownPoint;
        /// <summary>
        /// While true, the next paint that finds at least one row auto-sizes every column and then
        /// clears the flag. RestoreLayoutFromText sets it false after a non-empty layout has been
        /// applied.
        /// </summary>
        public bool IsAutoWidthRequired = true;
        public iGProgressBarCellManager ProgressBarCellManager;
        /// <summary>
        /// Raised after MoveSelectedRows, FreezeRows and SortColumn, and on mouse up after a row
        /// drag started.
        /// </summary>
        public EventHandler RowOrderChanged;
        /// <summary>
        /// Raised after FillDown, Paste and ClearSelection, which change values without going
        /// through the grid's edit commit.
        /// </summary>
        public EventHandler AfterCommitWithoutEdit;
        /// <summary>
        /// Raised at the end of the cell menu's Opening handler, with the menu as sender, after the
        /// built-in items have been enabled or disabled, so a handler can adjust them further.
        /// </summary>
        public EventHandler ContextMenuOpening;
        /// <summary>
        /// Checked first by IsCellReadOnly. Setting Cancel in the handler makes the cell read-only,
        /// whatever the other rules say.
        /// </summary>
        public GridCanEditEventHandler OnCanEdit;
        private bool _isSingleRowHeader;
        /// <summary>
        /// Header style put on the right-clicked column while the header menu is open. _hdrNormal
        /// is put back on every column when the menu closes.
        /// </summary>
        private iGColHdrStyle _hdrActive;
        private iGColHdrStyle _hdrNormal;
        /// <summary>
        /// Anchor cell for keyboard range selection. Pressing Shift alone records the current cell
        /// here, and SelectCells replaces it whenever Shift is not held or no anchor exists.
        /// </summary>
        private iGCell _shiftKeyDownCell;
        /// <summary>
        /// Freeze item of the header menu. ShowColHeaderContextMenu refreshes its check mark before
        /// each showing.
        /// </summary>
        private ToolStripMenuItem _tsmiFreezeColumn;
        /// <summary>
        /// When not blank, cells whose text contains it in any letter case are tinted yellow, and
        /// SearchTextToFind looks for it.
        /// </summary>
        public string TextToFind;
        /// <summary>
        /// Range being dragged over, in column-order and row-index units: X is a column's Order, Y
        /// a row index. OnSelectionEndChange empties it.
        /// </summary>
        private Rectangle _selectingSelection = Rectangle.Empty;
        /// <summary>
        /// Same range as _selectingSelection, but when the drag starts in the row-number column it
        /// is widened to the last column order, so whole rows are highlighted.
        /// </summary>
        private Rectangle _selectingHighlight = Rectangle.Empty;
        /// <summary>
        /// Row indexes selected after the last drag step. OnSelectionChanged reselects them once
        /// and then sets the field back to null.
        /// </summary>
        private int[] _movingRows;
        private ContextMenuStrip _mergedContextMenu;
        /// <summary>
        /// Row under the mouse during a row drag, or -1 when no drag is in progress. While it is
        /// zero or more, OnSelectionStartChange suppresses the default selection start.
        /// </summary>
        private int _movingRow = -1;

        public Grid()
        {
        }

        /// <summary>
        /// Sets the grid's look and behaviour, then builds both context menus, the header styles
        /// and the sort types. The order matters only for callers: nothing that uses these menus or
        /// styles works before this override has run.
        /// </summary>
        protected override void InitLayout()
        {
            base.InitLayout();
            BorderStyle = iGBorderStyle.OfficeScrollBar2003;
            LayoutObject.Flags = iGLayoutFlags.VGridVisible | iGLayoutFlags.CanMoveCols | iGLayoutFlags.RowHighlight | iGLayoutFlags.CanResizeCols | iGLayoutFlags.CutPreventTruncatedData;
            SelectionMode = iGSelectionMode.MultiCell;
            // Built-in highlighting is off. GetForeAndBackColor tints selected cells itself, using
            // SelCellsBackColor's RGB with its own alpha.
            HighlightSelCells = false;
            Appearance = iGControlPaintAppearance.Flat;
            ImmediateRowResizing = false;
            // The same colours are used with and without focus, so a selection looks the same when
            // the grid loses focus.
            SelCellsBackColor = Color.DodgerBlue;
            SelCellsForeColor = Color.Black;
            SelCellsBackColorNoFocus = Color.DodgerBlue;
            SelCellsForeColorNoFocus = Color.Black;
            ProgressBarCellManager = new iGProgressBarCellManager();
            SetupEditContextMenu();
            SetupColHeaderContextMenu();
            SetupColumnStyles();
            // Affects only the columns that exist now. AddRowNumberColumn and AddColumn set
            // SortType on the columns they add later.
            SetupColumnSorting();
        }

        /// <summary>
        /// Inserts a 30-pixel "#" column at index 0 and display order 0, and keys it RowNumberKey
        /// so GetValue fills it with row numbers. It sets FrozenArea.ColCount to exactly 1,
        /// replacing any earlier frozen count. AllowMoving false also keeps the column out of
        /// HideColumns and FreezeColumns. A null Tag means GetColumnHeaderToolTip returns no
        /// tooltip for it.
        /// </summary>
        public void AddRowNumberColumn()
        {
            var column = Cols.Insert(0);
            column.Width = 30;
            column.Text = "#";
            column.Order = 0;
            column.AllowMoving = false;
            column.SortType = iGSortType.KeysAsDoublesWithNan;
            FrozenArea.ColCount = 1;
            column.Key = RowNumberKey;
            column.Tag = null;
            column.ColHdrStyle.TextAlign = iGContentAlignment.MiddleCenter;
            column.CellStyle.TextAlign = iGContentAlignment.MiddleRight;
        }

        /// <summary>
        /// True shows both scroll bars permanently and hides the row-number column if it exists.
        /// False brings back automatic scroll bars and shows the column again.
        /// </summary>
        public bool IsSingleRowHeader
        {
            get { return _isSingleRowHeader; }
            set
            {
                _isSingleRowHeader = value;
                VScrollBar.Visibility = _isSingleRowHeader ? iGScrollBarVisibility.Always : iGScrollBarVisibility.Auto;
                HScrollBar.Visibility = _isSingleRowHeader ? iGScrollBarVisibility.Always : iGScrollBarVisibility.Auto;
                if (Cols.KeyExists(RowNumberKey))
                {
                    Cols[RowNumberKey].Visible = !_isSingleRowHeader;
                }
            }
        }

        public void SelectFirstRow()
        {
            SelectRow(0);
        }

        /// <summary>
        /// Selects only cell 0 of the row. OnSelectionChanged then extends the selection to every
        /// cell in that row. An r past the last row, or a grid with no columns, does nothing.
        /// </summary>
        public void SelectRow(int r)
        {
            if (Rows.Count - 1 < r || Cols.Count < 1)
            {
                return;
            }
            Rows[r].Cells[0].Selected = true;
        }

        /// <summary>
        /// Casts every row's Tag to T in row order. A Tag that cannot be cast to T makes the whole
        /// call throw.
        /// </summary>
        public T[] GetItems<T>()
        {
            return Rows.Cast<iGRow>().Select(r => (T)r.Tag).ToArray();
        }

        /// <summary>
        /// With no current cell the index becomes -1, and GetItem returns default(T).
        /// </summary>
        public T GetCurrentItem<T>()
        {
            return GetItem<T>(CurCell?.RowIndex ?? -1);
        }

        /// <summary>
        /// Returns default(T) for an index outside the rows and for a row whose DataRow Tag fails
        /// IsValid. Otherwise it returns the Tag cast to T.
        /// </summary>
        public T GetItem<T>(int index)
        {
            if (index < 0)
            {
                return default(T);
            }
            if (index >= Rows.Count)
            {
                return default(T);
            }
            if (!IsDataRowValid(index))
            {
                return default(T);
            }
            return (T)Rows[index].Tag;
        }

        public bool IsDataRowValid(int index)
        {
            return IsDataRowValid(Rows[index]);
        }

        /// <summary>
        /// A Tag that is not a DataRow, including null, counts as valid. Only DataRow tags are
        /// checked with the IsValid extension.
        /// </summary>
        public bool IsDataRowValid(iGRow row)
        {
            return !(row.Tag is DataRow r) || r.IsValid();
        }

        /// <summary>
        /// One entry per distinct selected row, in ascending row order. Rows holding an invalid
        /// DataRow give default(T).
        /// </summary>
        public T[] GetSelectedItems<T>()
        {
            return SelectedCellsRows.Select(GetItem<T>).ToArray();
        }

        /// <summary>
        /// Moves every selected row by i positions, negative meaning up, and does nothing while
        /// StaySorted is set. For a downward move the rows are handled bottom-up and the target is
        /// one past the offset. For example, rows 2 and 3 moved down by 2 become sr = [3, 2] and i
        /// = 3, so row 3 moves to 6 and row 2 to 5.
        /// </summary>
        public void MoveSelectedRows(int i)
        {
            if (StaySorted)
            {
                return;
            }
            var sr = SelectedCellsRows;
            if (i > -1)
            {
                sr = sr.Reverse().ToArray();
                i++;
            }
            // Only the first row handled is range-checked: the top row when moving up, the bottom
            // row when moving down. A target below 0 or beyond Rows.Count cancels the whole move.
            var row = sr[0] + i;
            if (row < 0)
            {
                return;
            }
            if (row > Rows.Count)
            {
                return;
            }
            foreach (var r in sr)
            {
                Rows[r].Move(r + i);
            }
            RowOrderChanged?.Invoke(this, EventArgs.Empty);
            // The manual order no longer matches any sort, so the sort keys are dropped.
            SortObject.Clear();
        }

        /// <summary>
        /// Applies a saved layout string. A non-empty string that applies without error keeps the
        /// saved widths. An empty string, or one that throws, leaves IsAutoWidthRequired true, so
        /// the next paint with rows auto-sizes the columns.
        /// </summary>
        public void RestoreLayoutFromText(string text)
        {
            try
            {
                LayoutObject.Text = text;
                IsAutoWidthRequired = string.IsNullOrEmpty(text);
            }
            catch
            {
                IsAutoWidthRequired = true;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Auto-width waits for a paint that has rows because the widths depend on cell
            // contents. With no rows the flag stays set for a later paint.
            if (IsAutoWidthRequired && Rows.Count > 0)
            {
                Cols.AutoWidth();
                IsAutoWidthRequired = false;
            }
            base.OnPaint(e);
        }

        /// <summary>
        /// Appends a separator and then the given menu's items to the cell menu, and keeps a
        /// reference to the source menu. In WinForms an item has only one owner, so the items leave
        /// the source menu. ToArray takes a copy first, so the source collection is not enumerated
        /// while it shrinks.
        /// </summary>
        public void MergeContextMenu(ContextMenuStrip contextMenu)
        {
            _mergedContextMenu = contextMenu;
            CellContextMenu.Items.Add(new ToolStripSeparator());
            CellContextMenu.Items.AddRange(contextMenu.Items.Cast<ToolStripItem>().ToArray());
        }

        /// <summary>
        /// The new row keeps only the item in its Tag. Its cells stay empty, and their text comes
        /// from GetValue through OnCellDynamicContents.
        /// </summary>
        public void Add(object item)
        {
            Rows.Add().Tag = item;
        }

        public void AddRange(IEnumerable<object> items)
        {
            foreach (var item in items)
            {
                Add(item);
            }
        }

        /// <summary>
        /// Rows whose Tag equals one of the items are collected and removed from the highest index
        /// down. Removing a row therefore never shifts an index that is still waiting to be
        /// removed.
        /// </summary>
        public void Remove(IEnumerable<object> items)
        {
            (from r in Rows.Cast<iGRow>()
                join i in items on r.Tag equals i
                orderby r.Index descending
                select r.Index).ToList().ForEach(i => Rows.RemoveAt(i)
            );
        }

        /// <summary>
        /// Moves the current cell by offset rows in the same column, wrapping at either end, and
        /// selects only that cell. With 10 rows, current row 1 and offset -3, the row becomes -2,
        /// then 10 + -2 = 8. Going past the end jumps to row 0 rather than wrapping by the
        /// remainder: row 8 plus 5 gives 0. Without a current cell the start is -1, so offset 1
        /// lands on row 0. It returns false when there are no rows or columns, or when a negative
        /// offset exceeds the row count.
        /// </summary>
        public bool Navigate(int offset)
        {
            var row = (CurCell?.RowIndex ?? -1) + offset;
            var col = CurCell?.ColIndex ?? 0;
            if (col >= Cols.Count)
            {
                return false;
            }
            if (row < 0)
            {
                row = Rows.Count + row;
            }
            if (row < 0)
            {
                return false;
            }
            if (row >= Rows.Count)
            {
                row = 0;
            }
            if (row >= Rows.Count)
            {
                return false;
            }
            CurCell = Cells[row, col];
            PerformAction(iGActions.DeselectAllCells);
            CurCell.Selected = true;
            Invalidate();
            return true;
        }

        /// <summary>
        /// Removes all rows. Any exception thrown while clearing is swallowed, so the caller is
        /// never told about it.
        /// </summary>
        public void Clear()
        {
            try
            {
                Rows.Clear();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Matches by reference (== on object), unlike Remove and SetSelectedItems, which use
        /// Equals. Returns null when no row holds obj.
        /// </summary>
        public iGRow FindItemRow(object obj)
        {
            return Rows.Cast<iGRow>().FirstOrDefault(r => r.Tag == obj);
        }

        /// <summary>
        /// Raised by FreezeColumns after it has changed the frozen column count.
        /// </summary>
        public event EventHandler FrozenColumnChanged;

        protected virtual void OnFrozenColumnChanged()
        {
            FrozenColumnChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Right-clicking a cell outside the selection replaces the selection with that cell and
        /// makes it current. Right-clicking inside the selection keeps it, so the context menu then
        /// acts on every selected cell.
        /// </summary>
        private void RightClickSelect(iGCellMouseDownEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            var cell = Cells[e.RowIndex, e.ColIndex];
            if (cell.Selected)
            {
                return;
            }
            PerformAction(iGActions.DeselectAllCells);
            CurCell = cell;
            CurCell.Selected = true;
        }

        /// <summary>
        /// The whole control is repainted so the dynamic colours refresh. While a row drag is in
        /// progress (_movingRow &gt;= 0) the default selection start is cancelled, so the drag
        /// moves rows instead of starting a new selection.
        /// </summary>
        protected override void OnSelectionStartChange(iGSelectionStartEndChangeEventArgs e)
        {
            Invalidate(true);
            e.DoDefault = _movingRow < 0;
            base.OnSelectionStartChange(e);
        }

        /// <summary>
        /// Emptying both rectangles when the drag ends stops GetForeAndBackColor from drawing the
        /// in-progress tints. Committed selection colours take over after that.
        /// </summary>
        protected override void OnSelectionEndChange(iGSelectionStartEndChangeEventArgs e)
        {
            Invalidate(true);
            _selectingSelection = Rectangle.Empty;
            _selectingHighlight = Rectangle.Empty;
            base.OnSelectionEndChange(e);
        }

        protected override void OnCurCellChangeRequest(iGCurCellChangeRequestEventArgs e)
        {
            Invalidate(true);
            base.OnCurCellChangeRequest(e);
        }

        /// <summary>
        /// Converts the dragged range from column indexes to column orders, so the rectangles match
        /// the on-screen layout after columns have been moved. Dragging from order 3, row 7 to
        /// order 1, row 4 gives Rectangle(1, 4, 3, 4). The old highlight is invalidated before it
        /// is replaced, so cells that leave the range repaint too.
        /// </summary>
        protected override void OnSelectionChanging(iGSelectionChangingEventArgs e)
        {
            base.OnSelectionChanging(e);
            var col1 = Math.Min(Cols.FromIndex(e.ColIndex1).Order, Cols.FromIndex(e.ColIndex2).Order);
            var col2 = Math.Max(Cols.FromIndex(e.ColIndex1).Order, Cols.FromIndex(e.ColIndex2).Order);
            var row1 = Math.Min(e.RowIndex1, e.RowIndex2);
            var row2 = Math.Max(e.RowIndex1, e.RowIndex2);
            InvalidateCells(_selectingHighlight);
            _selectingSelection = new Rectangle(col1, row1, col2 - col1 + 1, row2 - row1 + 1);
            // When Cols[col1] is the row-number column, col2 becomes the last column order, so the
            // highlight spans full rows.
            if (Cols[col1].Key == RowNumberKey)
            {
                col2 = Cols.Count - 1;
            }
            _selectingHighlight = new Rectangle(col1, row1, col2 - col1 + 1, row2 - row1 + 1);
            InvalidateCells(_selectingHighlight);
        }

        /// <summary>
        /// Finds the row by reference through FindItemRow and repaints it.
        /// </summary>
        public void InvalidateRow(object obj)
        {
            var row = FindItemRow(obj);
            InvalidateRow(row.Index);
        }

        /// <summary>
        /// Indexes outside the existing rows are ignored.
        /// </summary>
        public void InvalidateRow(int index)
        {
            if (index < 0 || index > Rows.Count - 1)
            {
                return;
            }
            var row = Rows[index];
            InvalidateRow(row);
        }

        /// <summary>
        /// Repaints a strip that starts at the row header's bounds and is widened to the full
        /// control width, child controls included. A null row is ignored.
        /// </summary>
        public void InvalidateRow(iGRow row)
        {
            if (row == null)
            {
                return;
            }
            var rect = row.HdrBounds;
            rect.Width = Width;
            Invalidate(rect, true);
        }

        /// <summary>
        /// Chooses a cell's colours. Later steps override earlier ones. First comes the colour of
        /// an enum value, then the drag tints (alpha 50 inside the dragged range, 85 in the widened
        /// highlight), otherwise the alpha-50 tint for committed selection. A find match then
        /// blends the result toward yellow. The foreground is always ContrastColor of the final
        /// background.
        /// </summary>
        private void GetForeAndBackColor(iGCellDynamicFormattingEventArgs e)
        {
            var backColor = Color.White;
            var cell = Cells[e.RowIndex, e.ColIndex];
            var value = GetValue(cell.RowIndex, cell.ColIndex);
            var valueType = cell.Col.CellStyle.ValueType;
            // For enum columns, the enum member named by the value's text is looked up. A
            // GridEnumColorAttribute on it gives a named colour, blended with white by .7 through
            // the Blend extension.
            if (valueType != null && valueType.IsEnumType() && value != null)
            {
                var attr = ((Nullable.GetUnderlyingType(valueType) ?? valueType).GetMember($"{value}"))
                    .First()
                    .GetCustomAttribute<GridEnumColorAttribute>();
                if (attr != null)
                {
                    backColor = Color.FromName(attr.ColorName).Blend(Color.White, .7);
                }
            }

            // Column Order is used as X so the point is in the same units as the rectangles.
            if (_selectingSelection.Contains(new Point(cell.Col.Order, cell.RowIndex)))
            {
                backColor = Color.FromArgb(50, SelCellsBackColor.R, SelCellsBackColor.G, SelCellsBackColor.B);
            }
            else if (_selectingHighlight.Contains(new Point(cell.Col.Order, cell.RowIndex)))
            {
                backColor = Color.FromArgb(85, SelCellsBackColor.R, SelCellsBackColor.G, SelCellsBackColor.B);
            }
            else
            {
                var color = Color.FromArgb(50, SelCellsBackColor.R, SelCellsBackColor.G, SelCellsBackColor.B);
                // Outside any drag range, the row-number cell is tinted when its row lies in the
                // highlight's rows, so the row header stays marked. Any selected cell is tinted,
                // and so is the row-number cell of any row that has a selected cell.
                if (cell.ColKey == RowNumberKey && _selectingHighlight.Contains(new Point(_selectingHighlight.Left, cell.RowIndex)))
                {
                    backColor = color;
                }
                else if (cell.Selected)
                {
                    backColor = color;
                }
                else if (cell.ColKey == RowNumberKey && SelectedCellsRows.Contains(cell.RowIndex))
                {
                    backColor = color;
                }
                
            }

            // Both texts are lowered, so the search ignores case.
            if (!string.IsNullOrWhiteSpace(TextToFind) && cell.Text.ToLower().Contains(TextToFind.ToLower()))
            {
                // Yellow is blended on top of whatever colour was chosen above, so a match inside
                // a selection keeps a trace of the selection tint.
                backColor = backColor.Blend(Color.Yellow, .5);
            }

            e.BackColor = backColor;
            e.ForeColor = backColor.ContrastColor();
        }

        /// <summary>
        /// Repaints the cells of a rectangle given in column orders and row indexes, clipped to the
        /// existing rows and columns. It also repaints each row's row-number cell when that column
        /// exists. lastOrder is only tested for being zero or more, which means the row-number
        /// column is present.
        /// </summary>
        private void InvalidateCells(Rectangle rect)
        {
            var lastOrder = Cols.KeyExists(RowNumberKey) ? Cols[RowNumberKey].Order : -1;
            for (var r = rect.Top; r <= Math.Min(rect.Bottom, Rows.Count - 1); r++)
            {
                for (var c = rect.Left; c <= Math.Min(rect.Right, Cols.Count - 1); c++)
                {
                    var col = Cols.FromOrder(c);
                    Invalidate(Cells[r, col.Key].Bounds);
                }
                if (lastOrder >= 0)
                {
                    Invalidate(Cells[r, RowNumberKey].Bounds);
                }
            }
        }

        /// <summary>
        /// After the default handling, a Ctrl+double-click on a column divider auto-sizes every
        /// column, not just the one next to the divider.
        /// </summary>
        protected override void OnColDividerDoubleClick(iGColDividerDoubleClickEventArgs e)
        {
            base.OnColDividerDoubleClick(e);
            if (!ModifierKeys.HasFlag(Keys.Control))
            {
                return;
            }
            Cols.AutoWidth();
        }

        /// <summary>
        /// Compares two rows' values in one column, both read with GetValue, when both values have
        /// the same type. NaN doubles are replaced by a huge negative constant, so they sort below
        /// ordinary values. Enums are converted to their underlying type and subtracted, strings
        /// compare ordinally, false sorts before true, and DateTimes use DateTime.Compare. Any
        /// other pair falls through to the null rule at the end.
        /// </summary>
        private void SortOnValue(iGCustomSortEventArgs e)
        {
            var a = this.GetValue(e.RowIndex1, e.ColIndex);
            var b = this.GetValue(e.RowIndex2, e.ColIndex);
            if (a is double ad)
            {
                if (b is double bd)
                {
                    if (double.IsNaN(ad))
                    {
                        ad = -1.7976931348623158E+307;
                    }
                    if (double.IsNaN(bd))
                    {
                        bd = -1.7976931348623158E+307;
                    }
                    // Math.Sign turns the double difference into -1, 0 or 1, so 2.5 against 1.0
                    // gives 1 and no large difference is cast to int.
                    e.Result = (int)Math.Sign(ad - bd);
                    return;
                }
            }
            if (a is int ia)
            {
                if (b is int ib)
                {
                    e.Result = ia - ib;
                    return;
                }
            }
            if (a is Enum ae)
            {
                if (b is Enum be)
                {
                    var av = Convert.ChangeType(ae, ae.GetTypeCode());
                    var bv = Convert.ChangeType(be, be.GetTypeCode());
                    e.Result = (int)av - (int)bv;
                    return;
                }
            }
            if (a is string sa)
            {
                if (b is string sb)
                {
                    e.Result = string.CompareOrdinal(sa, sb);
                    return;
                }
            }
            if (a is bool bda)
            {
                if (b is bool bdb)
                {
                    e.Result = (bda ? 1 : 0) - (bdb ? 1 : 0);
                    return;
                }
            }
            if (a is DateTime dt)
            {
                if (b is DateTime dtb)
                {
                    e.Result = DateTime.Compare(dt, dtb);
                    return;
                }
            }
            // Fallback when the types differ or are not handled above: null sorts before non-null,
            // two nulls are equal, and two non-null values of different types also count as equal
            // (0).
            e.Result = !ReferenceEquals(a, null) || (b != null) ? !ReferenceEquals(a, null) ? (b != null ? 0 : 1) : -1 : 0;
        }

        /// <summary>
        /// Only columns created by AddColumn hold a PropertyInfo in Tag. The tooltip is that
        /// property's GridToolTipAttribute value, or null, meaning no tooltip.
        /// </summary>
        public string GetColumnHeaderToolTip(int c)
        {
            if (!(this.Cols[c].Tag is PropertyInfo p))
            {
                return null;
            }
            var a = p.GetCustomAttribute<GridToolTipAttribute>();
            return a?.Value;
        }

        /// <summary>
        /// Returns the object behind a cell. That is null for a column without a key, for the
        /// row-number column, and when the row has no item and the cell holds nothing or only a
        /// system or enum value. Otherwise it is the cell's stored value if set, else the row's
        /// item. OnBeforeCommitEdit uses a non-null result to tell that an edit went to an object.
        /// </summary>
        public object GetObject(int r, int c)
        {
            // Only the part of the key before the first space is used, so a column keyed "Name 2"
            // still binds to the Name property.
            var key = Cols[c].Key?.Split(' ').FirstOrDefault();
            if (key == null)
            {
                return null;
            }
            if (key.Equals(RowNumberKey))
            {
                return null;
            }
            var cellValue = this.Cells[r, c].Value;
            var isSystemValue = cellValue?.GetType().IsSystemOrEnum() ?? true;
            var item = this.GetItem<object>(r);
            if (item == null && isSystemValue)
            {
                return null;
            }
            return cellValue ?? item;
        }

        /// <summary>
        /// Resolves a cell's value. If the row has no item and the cell holds nothing or a system
        /// or enum value, the stored cell value is returned. Otherwise the source is the stored
        /// cell value when non-null, else the row item. A DataRow source returns null when it is
        /// invalid. Otherwise it reads the table column named by the key, with DBNull turned into
        /// null. Any other source is read through the public property named by the key, and no such
        /// property gives null.
        /// </summary>
        public object GetValue(int r, int c)
        {
            var key = Cols[c].Key?.Split(' ').FirstOrDefault();
            if (key == null)
            {
                return null;
            }
            if (key.Equals(RowNumberKey))
            {
                return r + 1;
            }
            var cellValue = this.Cells[r, c].Value;
            var isSystemValue = cellValue?.GetType().IsSystemOrEnum() ?? true;
            var item = this.GetItem<object>(r);
            if (item == null && isSystemValue)
            {
                return cellValue;
            }
            var o = cellValue ?? item;
            switch (o)
            {
                case null:
                    return this.Cells[r, c].Value;
                case DataRow row:
                {
                    if (!row.IsValid())
                    {
                        return null;
                    }
                    // A key that is not a column of the row's table is read as a property of the
                    // DataRow object itself.
                    return row.Table.Columns.Contains(key) ? row.IsNull(key) ? null : row[key] : o.GetType().GetProperty(key)?.GetValue(o, null);
                }
                default:
                {
                    var prop = o.GetType().GetProperty(key);
                    return prop?.GetValue(o, null);
                }
            }
        }

        /// <summary>
        /// Produces a cell's display text. A DateTime before the fixed cutoff year shows as empty
        /// text, so DateTime.MinValue displays nothing. Enum values show their
        /// GridEnumFriendlyNameAttribute name, or their ToString when there is none.
        /// </summary>
        private void GetValue(iGCellDynamicContentsEventArgs e)
        {
            var col = this.Cols[e.ColIndex];
            var cellValue = this.GetValue(e.RowIndex, e.ColIndex);
            if (cellValue is DateTime date)
            {
                if (date < new DateTime(1650, 1, 1))
                {
                    e.Text = null;
                    return;
                }
            }
            var valueType = col.CellStyle.ValueType;
            if (valueType != null && valueType.IsEnumType() && cellValue != null)
            {
                var attr = ((Nullable.GetUnderlyingType(valueType) ?? valueType).GetMember($"{cellValue}"))
                    .First()
                    .GetCustomAttribute<GridEnumFriendlyNameAttribute>();
                e.Text = attr == null ? $"{cellValue}" : attr.FriendlyName;
                return;
            }
            // Checkbox cells take their check state from the value as a bool. A null or non-bool
            // value shows unchecked.
            if (col.CellStyle.Type == iGCellType.CheckBox)
            {
                e.Text = $"{cellValue}";
                e.CheckState = (cellValue as bool?) ?? false ? CheckState.Checked : CheckState.Unchecked;
                return;
            }
            // A column FormatString is placed in a composite format item under the current
            // culture. For example, "N2" turns 1234.5 into a two-decimal number with group
            // separators. Without one, the value's ToString is used, and null gives an empty
            // string.
            e.Text = string.IsNullOrWhiteSpace(col.CellStyle.FormatString)
                ? $"{cellValue}"
                : string.Format("{0:" + col.CellStyle.FormatString + "}", cellValue);
        }

        /// <summary>
        /// Returns at the first rule that applies. OnCanEdit's Cancel, grid ReadOnly, cell ReadOnly
        /// and column-style ReadOnly all make a cell read-only, and so does the row-number column.
        /// A column without a key is editable, and so is a cell whose row has no item and whose
        /// value is empty or a system value. Otherwise the cell is editable when its DataRow has a
        /// writable column for the key, or when the source object has a property with a setter
        /// named by the first word of the key.
        /// </summary>
        public bool IsCellReadOnly(int r, int c)
        {
            var eventArgs = new GridCanEditEventArgs(r, c);
            if (this.OnCanEdit != null)
            {
                this.OnCanEdit(this, eventArgs);
                if (eventArgs.Cancel)
                {
                    return true;
                }
            }
            if (this.ReadOnly)
            {
                return true;
            }
            if (this.Rows[r].Cells[c].ReadOnly == iGBool.True)
            {
                return true;
            }
            var column = this.Cols[c];
            if (column.CellStyle.ReadOnly == iGBool.True)
            {
                return true;
            }
            var key = column.Key?.Split(' ').FirstOrDefault();
            if (string.Equals(key, RowNumberKey))
            {
                return true;
            }
            if (key == null)
            {
                return false;
            }
            var cellValue = this.Cells[r, c].Value;
            var isSystemValue = cellValue?.GetType().IsSystemOrEnum() ?? true;
            var item = this.GetItem<object>(r);
            if (item == null && isSystemValue)
            {
                return false;
            }
            var o = cellValue ?? item;
            // This DataRow test uses the full column key, while the property lookup below uses
            // only the key's first word. A DataRow whose column is read-only falls through to that
            // property lookup on the DataRow type.
            if (o is DataRow row && row.Table.Columns.Contains(column.Key) && !row.Table.Columns[column.Key]
                .ReadOnly)
            {
                return false;
            }
            var prop = o.GetType().GetProperty(key);
            if (prop == null)
            {
                return true;
            }
            if (prop.SetMethod == null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Writes a value back to wherever GetValue reads it, and returns silently for read-only
        /// cells. Plain cells, meaning no row item and an empty or system value, store it in the
        /// cell. A DataRow column receives it, with null stored as DBNull. Otherwise the public
        /// property named by the key is set through reflection. Any exception during the conversion
        /// or the set is swallowed, so the property keeps its old value.
        /// </summary>
        private void SetValue(int r, int c, object newValue)
        {
            if (this.IsCellReadOnly(r, c))
            {
                return;
            }
            var cellValue = this.Cells[r, c].Value;
            var isSystemValue = cellValue?.GetType().IsSystemOrEnum() ?? true;
            var item = this.GetItem<object>(r);
            if (item == null && isSystemValue)
            {
                this.Cells[r, c].Value = newValue;
                return;
            }
            var obj = cellValue ?? item;
            // Calls a public parameterless method named SetModified on the target, if it has one,
            // to mark it changed. DataRows are skipped. Both branches below call it only when the
            // value really differs.
            void SetModified()
            {
                if (obj is DataRow)
                {
                    return;
                }
                obj.GetType().GetMethod("SetModified")?.Invoke(obj, new object[]{});
            }

            if (obj == null)
            {
                this.Cells[r, c].Value = newValue;
                return;
            }

            var key = Cols[c].Key?.Split(' ').FirstOrDefault();
            if (obj is DataRow row && row.Table.Columns.Contains(key))
            {
                row[key] = newValue ?? DBNull.Value;
                return;
            }

            var prop = obj.GetType().GetProperty(key);
            if (prop == null)
            {
                return;
            }
            if (prop.SetMethod == null)
            {
                return;
            }
            try
            {
                var t = Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType;
                // For enum properties a null value changes nothing. The text is parsed with
                // Enum.Parse, which accepts member names or numbers. A parsed value that is not a
                // defined member becomes the enum's zero value, so "7" for an enum with members 0
                // to 3 stores 0. Unlike the other branch, the setter is called even when the value
                // is unchanged.
                if (t.IsEnum)
                {
                    if (newValue == null)
                    {
                        return;
                    }
                    var value = prop.GetValue(obj);
                    object checkedValue = Enum.Parse(t, $"{newValue}");
                    if (!t.IsEnumDefined(checkedValue))
                    {
                        checkedValue = Activator.CreateInstance(t);
                    }
                    if (!Equals(value, checkedValue))
                    {
                        SetModified();
                    }
                    prop.SetValue(obj, checkedValue);
                }
                else
                {
                    var value = prop.GetValue(obj);
                    // Convert.ChangeType turns pasted text into the property type, so "42" becomes
                    // 42 for an int property. Text that cannot be converted throws, and the outer
                    // catch drops the edit.
                    var newForm = newValue == null ? null : Convert.ChangeType(newValue, t);
                    if (!Equals(value, newForm))
                    {
                        // An exception thrown by the object's SetModified is ignored, so the new
                        // value is still assigned.
                        try
                        {
                            SetModified();
                        }
                        catch
                        {
                            /* no need to set modified */
                        }

                        prop.SetValue(obj, newForm);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Maps key combinations to the same helpers the cell menu uses. It runs from OnKeyDown
        /// before the base handling, and only the Ctrl+arrow cases mark the key as handled.
        /// </summary>
        private void ShortcutEditKeys(KeyEventArgs e)
        {
            switch (e.KeyData)
            {
                case Keys.Control | Keys.T:
                    FreezeColumns(this.SelectedCellsColumns);
                    break;
                case Keys.Control | Keys.Shift | Keys.T:
                    FreezeRows(this.SelectedCellsRows);
                    break;
                case Keys.Control | Keys.C:
                case Keys.Control | Keys.Insert:
                    CopyToClipboard();
                    break;
                case Keys.Control | Keys.X:
                case Keys.Shift | Keys.Delete:
                    CopyToClipboard();
                    this.ClearSelection();
                    break;
                case Keys.Control | Keys.V:
                case Keys.Shift | Keys.Insert:
                    Paste();
                    break;
                case Keys.Control | Keys.A:
                    SelectAllCells();
                    break;
                case Keys.Control | Keys.D:
                    FillDown();
                    break;
                case Keys.Control | Keys.F:
                    SearchTextToFind(0, 0);
                    break;
                case Keys.F3:
                    SearchTextToFind(1, 1);
                    break;
                case Keys.Shift | Keys.F3:
                    SearchTextToFind(-1, -1);
                    break;
                case Keys.Delete:
                    this.ClearSelection();
                    break;
                // Ctrl+arrow jumps to the last or first row, or the last or first column, from the
                // current cell. SelectCells turns it into a range from the anchor when Shift is
                // held.
                case Keys.Control | Keys.Down:
                case Keys.Control | Keys.Shift | Keys.Down:
                    // These jumps start from the current cell and do nothing without one.
                    if (this.CurCell == null) break;
                    SelectCells(this.Cells[this.Rows.Count - 1, this.CurCell.ColIndex]);
                    e.Handled = true;
                    break;
                case Keys.Control | Keys.Right:
                case Keys.Control | Keys.Shift | Keys.Right:
                    if (this.CurCell == null) break;
                    SelectCells(this.Cells[this.CurCell.RowIndex, this.Cols.Count - 1]);
                    e.Handled = true;
                    break;
                case Keys.Control | Keys.Up:
                case Keys.Control | Keys.Shift | Keys.Up:
                    if (this.CurCell == null) break;
                    SelectCells(this.Cells[0, this.CurCell.ColIndex]);
                    e.Handled = true;
                    break;
                case Keys.Control | Keys.Left:
                case Keys.Control | Keys.Shift | Keys.Left:
                    if (this.CurCell == null) break;
                    SelectCells(this.Cells[this.CurCell.RowIndex, 0]);
                    e.Handled = true;
                    break;
                // Pressing Shift on its own sets KeyData to Shift|ShiftKey, which records the
                // current cell as the anchor for a later Ctrl+Shift+arrow.
                case Keys.Shift | Keys.ShiftKey:
                    this._shiftKeyDownCell = this.CurCell;
                    break;
                case Keys.Control | Keys.C | Keys.Shift:
                case Keys.Control | Keys.Insert | Keys.Shift:
                    CopyToClipboard(true);
                    break;
            }
        }

        /// <summary>
        /// With a blank TextToFind or direction 0, it only creates a SearchForm for this grid
        /// inside a using block. Otherwise it checks at most Rows.Count rows. It starts at the
        /// current row plus startOffset, steps by direction and wraps at both ends, and makes
        /// current the first cell, in index order, of the first row whose text matches in any
        /// letter case. With 5 rows and current row 3, F3 checks rows 4, 0, 1, 2, 3 and Shift+F3
        /// checks 2, 1, 0, 4, 3.
        /// </summary>
        public void SearchTextToFind(int direction, int startOffset)
        {
            if (string.IsNullOrWhiteSpace(TextToFind) || direction == 0)
            {
                using (new SearchForm(this)) { }
                return;
            }

            if (string.IsNullOrWhiteSpace(TextToFind))
            {
                Invalidate();
                return;
            }

            var row = (CurCell?.RowIndex ?? 0) + startOffset;
            for (int i = 0; i < Rows.Count; i++)
            {
                if (row >= Rows.Count)
                {
                    row = 0;
                }
                if (row < 0)
                {
                    row = Rows.Count - 1;
                }
                var foundCell = Rows[row].Cells.Cast<iGCell>().FirstOrDefault(c => c.Text.ToLower().Contains(TextToFind.ToLower()));
                row += direction;
                if (foundCell != null)
                {
                    CurCell = foundCell;
                    break;
                }
            }
            Invalidate();
        }

        /// <summary>
        /// Hides the given columns, skipping any whose AllowMoving is false, so the row-number
        /// column stays visible.
        /// </summary>
        private void HideColumns(params int[] colIdxs)
        {
            foreach (var c in colIdxs.Select(c => Cols[c]).Where(c => c.AllowMoving).OrderBy(c => c.Order).ToArray())
            {
                c.Visible = false;
            }
        }

        /// <summary>
        /// Toggles freezing for the given movable columns. If the leftmost one, by order, is
        /// outside the frozen area, every given unfrozen column is moved to the end of that area in
        /// order and the count grows. With one frozen column and columns at orders 3 and 5, they
        /// move to orders 1 and 2, and the count becomes 3. Otherwise each given frozen column is
        /// moved to order ColCount - 1 and the count shrinks, leaving it just outside the area.
        /// </summary>
        private void FreezeColumns(params int[] colIdxs)
        {
            var cols = colIdxs.Select(c => Cols[c]).Where(c => c.AllowMoving).OrderBy(c => c.Order).ToArray();
            if (cols.Length == 0)
            {
                return;
            }
            if (cols[0].Order >= FrozenArea.ColCount)
            {
                var colsTmp = cols.Where(c => c.Order >= FrozenArea.ColCount).ToArray();
                for (var i = 0; i < colsTmp.Length; i++)
                {
                    if (FrozenArea.ColCount + i > 0)
                    {
                        colsTmp[i].Order = FrozenArea.ColCount + i;
                    }
                }
                FrozenArea.ColCount += colsTmp.Length;
            }
            else
            {
                var colsTmp = cols.Where(c => c.Order < FrozenArea.ColCount).ToArray();
                for (var i = 0; i < colsTmp.Length; i++)
                {
                    if (FrozenArea.ColCount - i > 0)
                    {
                        colsTmp[i].Order = FrozenArea.ColCount - 1;
                    }
                }
                FrozenArea.ColCount -= colsTmp.Length;
            }
            OnFrozenColumnChanged();
        }

        /// <summary>
        /// Toggles freezing for the given rows, which arrive ascending from SelectedCellsRows. If
        /// the first row is unfrozen, each unfrozen row is moved to the end of the frozen area.
        /// With nothing frozen, rows 4 and 6 move to 0 and 1, and the count becomes 2. Otherwise
        /// each frozen row is moved to index FrozenArea.RowCount. j subtracts one for every row
        /// already moved out from above, since each move shifts the later rows up by one.
        /// </summary>
        private void FreezeRows(params int[] rows)
        {
            if (rows.Length == 0)
            {
                return;
            }
            if (rows[0] >= FrozenArea.RowCount)
            {
                var rowsTmp = rows.Where(r => r >= FrozenArea.RowCount).ToArray();
                for (var i = 0; i < rowsTmp.Length; i++)
                {
                    Rows[rowsTmp[i]].Move(FrozenArea.RowCount + i);
                }
                FrozenArea.RowCount += rowsTmp.Length;
            }
            else
            {
                var rowsTmp = rows.Where(r => r < FrozenArea.RowCount).ToArray();
                var j = 0;
                for (var i = 0; i < rowsTmp.Length; i++)
                {
                    Rows[rowsTmp[i] - j++].Move(FrozenArea.RowCount - 0);
                }
                FrozenArea.RowCount -= rowsTmp.Length;
            }
            RowOrderChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Column indexes of the selected cells, without duplicates, ordered by display order from
        /// left to right. Copy, paste, fill down, clear, freeze and hide all work on this list.
        /// </summary>
        private int[] SelectedCellsColumns => this.SelectedCells.Cast<iGCell>().Select(c => c.ColIndex).OrderBy(r => r).Distinct().ToArray().OrderBy(i => i).Select(i => Cols[i]).OrderBy(c => c.Order).Select(r => r.Index).ToArray();

        /// <summary>
        /// Re-entry guard. While it is true, OnSelectionChanged returns at once without raising the
        /// event, so selection changes made inside that handler or OnColHdrClick do not recurse.
        /// </summary>
        public bool DisableOnSelectionChanged { get; set; }

        /// <summary>
        /// After a row drag it reselects the moved rows. Then any row whose cell at index 0 is
        /// selected gets all its cells selected, so clicking the row-number cell selects the whole
        /// row. The base event is raised once, after these changes.
        /// </summary>
        protected override void OnSelectionChanged(EventArgs e)
        {
            if (DisableOnSelectionChanged)
            {
                return;
            }
            DisableOnSelectionChanged = true;
            try
            {
                if (_movingRows != null)
                {
                    PerformAction(iGActions.DeselectAllCells);
                    foreach (var row in _movingRows)
                    {
                        Cells[row, 0].Selected = true;
                    }
                    _movingRows = null;
                }

                for (var i = 0; i < Rows.Count; i++)
                {
                    if (Cells[i, 0].Selected)
                    {
                        foreach (var cell in
                            Rows[i].Cells.Cast<iGCell>().Where(c => !c.Selected))
                        {
                            cell.Selected = true;
                        }
                    }
                }
                base.OnSelectionChanged(e);
            }
            finally
            {
                DisableOnSelectionChanged = false;
            }
        }

        /// <summary>
        /// Releasing the mouse after a row drag started raises RowOrderChanged even if no row was
        /// moved, then ends the drag.
        /// </summary>
        protected override void OnCellMouseUp(iGCellMouseUpEventArgs e)
        {
            if (_movingRow >= 0)
            {
                RowOrderChanged?.Invoke(this, EventArgs.Empty);
            }
            _movingRow = -1;
            base.OnCellMouseUp(e);
        }

        /// <summary>
        /// While the left button is held during a row drag and the pointer reaches another row, the
        /// selected rows move by the difference. A drag from row 5 now over row 7 calls
        /// MoveSelectedRows(2) and updates _movingRow to 7. Before moving, it scrolls by one row
        /// height up or down when the first or last selected row comes near the start or end cell
        /// reported by GetStartEndCells.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            var cell = Cells.FromPoint(e.X, e.Y);
            if (cell != null && e.Button == MouseButtons.Left && _movingRow > -1 && _movingRow != cell.RowIndex)
            {
                this.GetStartEndCells(out var start, out var startRect, out var end, out var endRect);
                if (SelectedCellsRows.First() < start.RowIndex + 3)
                {
                    VScrollBar.Value -= Rows[SelectedCellsRows.First()].Height;
                }
                if (SelectedCellsRows.Last() > end.RowIndex - 2)
                {
                    VScrollBar.Value += Rows[SelectedCellsRows.Last()].Height;
                }

                this.MoveSelectedRows(cell.RowIndex - _movingRow);
                // The grid may reselect after the move, so the moved rows are kept for
                // OnSelectionChanged to restore.
                this._movingRows = SelectedCellsRows;
                _movingRow = cell.RowIndex;
            }
            base.OnMouseMove(e);
        }

        /// <summary>
        /// Distinct row indexes of the selected cells, in ascending order.
        /// </summary>
        private int[] SelectedCellsRows => this.SelectedCells.Cast<iGCell>().Select(c => c.RowIndex).OrderBy(r => r).Distinct().OrderBy(r => r).ToArray();

        /// <summary>
        /// Matches the rows to a collection. Rows whose Tag the keyed Except extension leaves
        /// outside objects are removed, highest index first. Objects without a row are then added
        /// and sorted through AddItems. A null collection leaves the grid unchanged.
        /// </summary>
        public void SetItems(IEnumerable<object> objects)
        {
            if (objects == null)
            {
                return;
            }
            foreach (var r in this.Rows.Cast<iGRow>().Except(objects, r => r.Tag, o => o).OrderByDescending(r => r.Index))
            {
                this.Rows.RemoveAt(r.Index);
            }
            var newObjects = objects.Except(this.Rows.Cast<iGRow>(), o => o, r => r.Tag);
            this.AddItems(newObjects);
        }

        /// <summary>
        /// Adds a row per object inside BeginUpdate/EndUpdate, so the additions and the sort
        /// repaint once. It then puts the horizontal scroll position back to its earlier value. A
        /// sort that throws is ignored, and the new rows stay where they were added.
        /// </summary>
        public void AddItems(IEnumerable<object> objects)
        {
            var hScroll = this.HScrollBar.Value;
            this.BeginUpdate();
            this.AddRange(objects);
            try
            {
                Sort();
            }
            catch
            {
                //IGNORE
            }
            this.EndUpdate();
            this.HScrollBar.Value = hScroll;
        }

        /// <summary>
        /// Clears the selection and selects every row whose Tag equals one of the objects. Each row
        /// is fully selected through SelectRow and OnSelectionChanged. The last matched row is
        /// scrolled into view first and the first one after it, so the top row is shown when both
        /// do not fit. The column used is the current cell's, or the leftmost displayed one.
        /// </summary>
        public void SetSelectedItems(IEnumerable<object> selectedObjects)
        {
            this.PerformAction(iGActions.DeselectAllCells);
            if (selectedObjects == null)
            {
                return;
            }
            var rows = selectedObjects.Join(this.Rows.Cast<iGRow>(), s => s, r => r.Tag, (s, r) => r).ToArray();
            if (rows.Length == 0)
            {
                return;
            }

            var min = rows.Select(r => r.Index).Min(r => r);
            var max = rows.Select(r => r.Index).Max(r => r);

            foreach (var r in rows)
            {
                SelectRow(r.Index);
            }

            var colIdx = CurCell?.ColIndex ?? Cols.FromOrder(0).Index;
            Cells[max, colIdx].EnsureVisible();
            Cells[min, colIdx].EnsureVisible();
        }

        /// <summary>
        /// Makes current the first row whose Tag is obj by reference, keeping the current column,
        /// or column 0 when there is no current cell. It returns without change when that row's
        /// item is already current.
        /// </summary>
        public void SetCurrentItem(object obj)
        {
            var hScroll = this.HScrollBar.Value;
            for (var r = 0; r < this.Rows.Count; r++)
            {
                if (this.Rows[r].Tag != obj)
                {
                    continue;
                }
                if (this.CurCell?.Row.Tag == obj)
                {
                    return;
                }
                this.CurCell = this.Cells[r, this.CurCell?.ColIndex ?? 0];
                return;
            }

            try
            {
                this.HScrollBar.Value = hScroll;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Optionally adds the row-number column, then one column per public property of T that has
        /// GridColumnAttribute, titled with the attribute's value. A property is editable only
        /// without GridReadOnlyAttribute, and GridFormatAttribute and GridContentAlignAttribute
        /// supply the format and alignment.
        /// </summary>
        public void SetupColumns<T>(bool includeRowNumberColumn = true)
        {
            if (includeRowNumberColumn)
            {
                AddRowNumberColumn();
            }
            var type = typeof(T);
            foreach (var p in type.GetProperties())
            {
                var attr = p.GetCustomAttribute<GridColumnAttribute>();
                if (attr == null)
                {
                    continue;
                }
                this.AddColumn(type, p.Name, attr.Value, p.GetCustomAttribute<GridReadOnlyAttribute>() != null, p.GetCustomAttribute<GridFormatAttribute>()?.Value, p.GetCustomAttribute<GridContentAlignAttribute>()?.Value);
            }
        }

        /// <summary>
        /// Binds a new column to a property of type. The key is the property name, which GetValue
        /// reads. Tag holds the PropertyInfo used for tooltips. ValueType is the non-nullable
        /// property type, used for enum text and colours. An unknown property name adds no column.
        /// Numeric, non-enum types are right-aligned even when an alignment was passed in, and
        /// booleans become centred check boxes.
        /// </summary>
        public void AddColumn(Type type,  string key, string title, bool readOnly = true, string format = null, iGContentAlignment? alignment = null)
        {
            var info = type.GetProperty(key);
            if (info == null)
            {
                return;
            }
            var column = this.Cols.Add();
            column.Text = title;
            column.Key = key;
            column.Tag = info;
            if (readOnly)
            {
                column.CellStyle.ReadOnly = iGBool.True;
            }
            if (!string.IsNullOrWhiteSpace(format))
            {
                column.CellStyle.FormatString = format;
            }
            column.CellStyle.TextAlign = alignment ?? iGContentAlignment.MiddleLeft;
            var propType = info.PropertyType;
            column.ColHdrStyle.TextAlign = iGContentAlignment.MiddleCenter;
            column.CellStyle.ValueType = Nullable.GetUnderlyingType(propType) ?? propType;
            column.SortType = iGSortType.KeysAsDoublesWithNan;
            if (propType.IsBoolType())
            {
                column.CellStyle.Type = iGCellType.CheckBox;
                column.CellStyle.ImageAlign = iGContentAlignment.MiddleCenter;
            }
            else
            {
                column.CellStyle.Type = iGCellType.Default;
                if (propType.IsNumericType() && !propType.IsEnumType())
                {
                    column.CellStyle.TextAlign = iGContentAlignment.MiddleRight;
                }
                // Enum columns get a drop-down list with every enum value. Each item takes the
                // member's friendly name and blended colour from its attributes, matching how
                // GetForeAndBackColor and GetValue show the cell.
                if (propType.IsEnumType())
                {
                    var eType = Nullable.GetUnderlyingType(propType) ?? propType;
                    var dropDownList = new iGDropDownList();
                    column.CellStyle.DropDownControl = dropDownList;
                    column.CellStyle.TypeFlags = iGCellTypeFlags.DrawNoBorder;
                    foreach (var e in Enum.GetValues(eType))
                    {
                        var memInfo = eType.GetMember($"{e}").First();
                        var colorAttr = memInfo.GetCustomAttribute<GridEnumColorAttribute>();
                        var nameAttr = memInfo.GetCustomAttribute<GridEnumFriendlyNameAttribute>();
                        var item = dropDownList.Items.Add(e);
                        if (colorAttr != null)
                        {
                            item.BackColor = Color.FromName(colorAttr.ColorName).Blend(Color.White, .7);
                            item.ForeColor = item.BackColor.ContrastColor();
                        }
                        if (nameAttr != null)
                        {
                            item.Text = nameAttr.FriendlyName;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Passed to OnCanEdit with the cell's indexes. A handler sets Cancel to make that cell
        /// read-only.
        /// </summary>
        public class GridCanEditEventArgs : EventArgs
        {
            public readonly int RowIndex;
            public readonly int ColIndex;
            public bool Cancel;
            public GridCanEditEventArgs(int rowIndex, int colIndex)
            {
                RowIndex = rowIndex;
                ColIndex = colIndex;
                Cancel = false;
            }
        }

        public delegate void GridCanEditEventHandler(object sender, GridCanEditEventArgs e);

        /// <summary>
        /// Selects every cell, then sets DisableOnSelectionChanged back to false even if the action
        /// throws.
        /// </summary>
        private void SelectAllCells()
        {
            try
            {
                PerformAction(iGActions.SelectAllCells);
            }
            finally
            {
                this.DisableOnSelectionChanged = false;
            }
        }

        /// <summary>
        /// Selects the block between the anchor and cell, using row and column indexes rather than
        /// display order, and makes cell current. Without Shift the anchor becomes cell, so only
        /// that cell is selected. With anchor (2, 1) and 10 rows, Ctrl+Shift+Down selects rows 2 to
        /// 9 of column 1.
        /// </summary>
        private void SelectCells(iGCell cell)
        {
            if ((Control.ModifierKeys & Keys.Shift) != Keys.Shift || _shiftKeyDownCell == null)
            {
                _shiftKeyDownCell = cell;
            }
            this.CurCell = cell;
            PerformAction(iGActions.DeselectAllCells);
            var (startRow, endRow, startCol, endCol) = (
                Math.Min(this._shiftKeyDownCell.RowIndex, cell.RowIndex),
                Math.Max(this._shiftKeyDownCell.RowIndex, cell.RowIndex),
                Math.Min(this._shiftKeyDownCell.ColIndex, cell.ColIndex),
                Math.Max(this._shiftKeyDownCell.ColIndex, cell.ColIndex)
            );
            for (var i = startRow; i <= endRow; i++)
            {
                for (var j = startCol; j <= endCol; j++)
                {
                    this.Cells[i, j].Selected = true;
                }
            }
        }

        /// <summary>
        /// The menu's Opening handler uses this overload. The iGRequestEditEventArgs overload
        /// applies the same IsCellReadOnly rules to in-place editing.
        /// </summary>
        private bool CanEdit(iGCell cell)
        {
            return !this.IsCellReadOnly(cell.RowIndex, cell.ColIndex);
        }

        private void CanEdit(iGRequestEditEventArgs e)
        {
            e.DoDefault = !this.IsCellReadOnly(e.RowIndex, e.ColIndex);
        }

        /// <summary>
        /// Sends the committed value to SetValue, which writes it to the bound item or the cell.
        /// </summary>
        private void CommitEdit(iGBeforeCommitEditEventArgs e)
        {
            this.SetValue(e.RowIndex, e.ColIndex, e.NewValue);
        }

        /// <summary>
        /// Builds the cell menu. The Opening handler finds items by their Text, so changing an
        /// item's text also changes which enable and check rules apply to it.
        /// </summary>
        private void SetupEditContextMenu()
        {
            this.CellContextMenu = new ContextMenuStrip();
            this.CellContextMenu.Opening += (sender, args) =>
            {
                // readOnly ends up true only when the grid is not ReadOnly and at least one
                // selected cell is editable. While it is false, Cut, Paste, Fill down and Clear
                // are disabled.
                var readOnly = false;
                if (!this.ReadOnly)
                {
                    readOnly = this.SelectedCells.Cast<iGCell>().Any(this.CanEdit);
                }
                foreach (ToolStripItem item in this.CellContextMenu.Items)
                {
                    // Every item, merged ones included, is enabled first, so the rules that follow
                    // can only disable it.
                    item.Enabled = true;
                    switch (item.Text)
                    {
                        case "Freeze row":
                        {
                            // Freeze row shows a check mark when the top selected row is already
                            // frozen, the same test FreezeRows uses to decide whether to unfreeze.
                            var rows = this.SelectedCellsRows;
                            if (rows.Length < 1)
                            {
                                item.Enabled = false;
                                break;
                            }

                            (item as ToolStripMenuItem).Checked = rows[0] < this.FrozenArea.RowCount;
                            break;
                        }
                        case "Freeze column":
                        {
                            // Freeze column is checked when the leftmost selected column, by
                            // order, is inside the frozen area. This is FreezeColumns' toggle
                            // test.
                            var cols = this.SelectedCellsColumns.Select(c => this.Cols[c]).OrderBy(c => c.Order).ToArray();
                            if (cols.Length < 1)
                            {
                                item.Enabled = false;
                                break;
                            }

                            (item as ToolStripMenuItem).Checked = cols[0].Order < this.FrozenArea.ColCount;
                            break;
                        }
                        case "Hide column(s)":
                            var hides = this.SelectedCellsColumns.Select(c => this.Cols[c]).OrderBy(c => c.Order).ToArray();
                            if (hides.Length < 1)
                            {
                                item.Enabled = false;
                            }
                            break;
                    }

                    if (!readOnly)
                    {
                        switch (item.Text)
                        {
                            case "Cut":
                            case "Paste":
                            case "Fill down":
                            case "Clear":
                                item.Enabled = false;
                                break;
                        }
                    }

                    // Paste is disabled while the clipboard holds no text.
                    if (!Clipboard.ContainsText() && item.Text == "Paste")
                    {
                        item.Enabled = false;
                    }

                    // Fill down needs at least two selected rows, as reported by the
                    // TenGridExtensions helper.
                    if (TenGridExtensions.SelectedCellsRows(this).Count < 2 && item.Text == "Fill down")
                    {
                        item.Enabled = false;
                    }
                }
                ContextMenuOpening?.Invoke(this.CellContextMenu, EventArgs.Empty);
            };

            // FREEZE ROW
            var tsmi = new ToolStripMenuItem
            {
                Text = "Freeze row",
                Tag = true,
                ShortcutKeys = Keys.Control | Keys.Shift | Keys.T
            };
            this.CellContextMenu.Items.Add(tsmi);
            tsmi.Click += (sender, args) => { FreezeRows(this.SelectedCellsRows); };

            // FREEZE COLUMN
            tsmi = new ToolStripMenuItem
            {
                Text = "Freeze column",
                Tag = true,
                ShortcutKeys = Keys.Control | Keys.T
            };
            this.CellContextMenu.Items.Add(tsmi);
            tsmi.Click += (sender, args) => { FreezeColumns(this.SelectedCellsColumns); };

            // HIDE COLUMNS
            tsmi = new ToolStripMenuItem
            {
                Text = "Hide column(s)",
                Tag = true,
            };
            this.CellContextMenu.Items.Add(tsmi);
            tsmi.Click += (sender, args) => { HideColumns(this.SelectedCellsColumns); };

            this.CellContextMenu.Items.Add(new ToolStripSeparator());

            // CUT
            tsmi = new ToolStripMenuItem
            {
                Text = "Cut",
                Tag = true,
                ShortcutKeys = Keys.Control | Keys.X
            };
            this.CellContextMenu.Items.Add(tsmi);
            tsmi.Click += (sender, args) =>
            {
                this.CopyToClipboard();
                this.ClearSelection();
            };

            // COPY
            tsmi = new ToolStripMenuItem
            {
                Text = "Copy",
                Tag = false,
                ShortcutKeys = Keys.Control | Keys.C
            };
            this.CellContextMenu.Items.Add(tsmi);
            tsmi.Click += (sender, args) => { this.CopyToClipboard(); };

            tsmi = new ToolStripMenuItem
            {
                Text = "Copy with header",
                Tag = false,
                ShortcutKeys = Keys.Control | Keys.Shift | Keys.C
            };
            this.CellContextMenu.Items.Add(tsmi);
            tsmi.Click += (sender, args) => { this.CopyToClipboard(true); };

            // PASTE
            tsmi = new ToolStripMenuItem
            {
                Text = "Paste",
                Tag = true,
                ShortcutKeys = Keys.Control | Keys.V
            };
            this.CellContextMenu.Items.Add(tsmi);
            tsmi.Click += (sender, args) => { this.Paste(); };

            // CLEAR
            tsmi = new ToolStripMenuItem
            {
                Text = "Clear",
                Tag = true,
                ShortcutKeys = Keys.Delete
            };
            this.CellContextMenu.Items.Add(tsmi);
            tsmi.Click += (sender, args) => { this.ClearSelection(); };


            // SELECT ALL
            this.CellContextMenu.Items.Add(new ToolStripSeparator());

            tsmi = new ToolStripMenuItem
            {
                Text = "Select all",
                Tag = false,
                ShortcutKeys = Keys.Control | Keys.A
            };
            this.CellContextMenu.Items.Add(tsmi);
            tsmi.Click += (sender, args) => { this.SelectAllCells(); };

            // FILL DOWN
            tsmi = new ToolStripMenuItem
            {
                Text = "Fill down",
                Tag = true,
                ShortcutKeys = Keys.Control | Keys.D
            };
            this.CellContextMenu.Items.Add(tsmi);
            tsmi.Click += (sender, args) => { this.FillDown(); };

            // FIND TEXT
            tsmi = new ToolStripMenuItem
            {
                Text = "Find text",
                Tag = true,
                ShortcutKeys = Keys.Control | Keys.F
            };
            this.CellContextMenu.Items.Add(tsmi);
            tsmi.Click += (sender, args) => { this.SearchTextToFind(0, 0); };
        }

        /// <summary>
        /// Builds the header menu. Its items find their column by passing the X of _mouseDownPoint,
        /// recorded on header mouse-down, to Cols.FromX. Closing the menu puts the normal header
        /// style back on every column.
        /// </summary>
        private void SetupColHeaderContextMenu()
        {
            ColHeaderContextMenu = new ContextMenuStrip();
            ColHeaderContextMenu.Closed += (sender, args) =>
            {
                foreach (iGCol col in Cols)
                {
                    col.ColHdrStyle = _hdrNormal;
                }
                Invalidate();
            };
            var tsmi = new ToolStripMenuItem
            {
                Text = "Sort",
            };
            // The Sort item is shown in bold. Double-clicking a header also calls SortColumn.
            tsmi.Font = new Font(tsmi.Font, FontStyle.Bold);
            ColHeaderContextMenu.Items.Add(tsmi);
            tsmi.Click += (sender, args) =>
            {
                var p = this._mouseDownPoint;
                var col = Cols.FromX(p.X);
                this.SortColumn(col);
            };

            // AUTO WIDTH
            tsmi = new ToolStripMenuItem
            {
                Text = "Auto width all columns"
            };
            ColHeaderContextMenu.Items.Add(tsmi);
            tsmi.Click += (sender, args) => { this.Cols.AutoWidth(); };

            var tsmiFreezeColumn = new ToolStripMenuItem
            {
                Text = "Freeze column"
            };
            _tsmiFreezeColumn = tsmiFreezeColumn;
            ColHeaderContextMenu.Items.Add(_tsmiFreezeColumn);
            tsmiFreezeColumn.Click += (sender, args) =>
            {
                var p = this._mouseDownPoint;
                var col = Cols.FromX(p.X);
                if (col == null)
                {
                    return;
                }
                FreezeColumns(col.Index);
            };
            ColHeaderContextMenu.Items.Add(new ToolStripSeparator());

            tsmi = new ToolStripMenuItem
            {
                Text = "Show/Hide columns ..."
            };
            ColHeaderContextMenu.Items.Add(tsmi);
            tsmi.Click += (sender, args) =>
            {
                // Opens the column chooser modally over the active form.
                var d = new ChooseColumnsForm(this);
                d.ShowDialog(Form.ActiveForm);
            };

            tsmi = new ToolStripMenuItem
            {
                Text = "Show all columns"
            };
            ColHeaderContextMenu.Items.Add(tsmi);
            // Makes every column visible and auto-sizes any narrower than 5 pixels, so shown
            // columns have usable width.
            tsmi.Click += (sender, args) =>
            {
                foreach (iGCol col in this.Cols)
                {
                    col.Visible = true;
                    if (col.Width < 5)
                    {
                        col.AutoWidth(false);
                    }
                }
            };

            tsmi = new ToolStripMenuItem
            {
                Text = "Hide"
            };
            ColHeaderContextMenu.Items.Add(tsmi);
            // Hides the clicked column. The row-number column cannot be hidden here.
            tsmi.Click += (sender, args) =>
            {
                var p = this._mouseDownPoint;
                var col = Cols.FromX(p.X);
                if (col == null)
                {
                    return;
                }
                if (string.Equals(col.Key, RowNumberKey))
                {
                    return;
                }
                col.Visible = false;
            };
        }

        /// <summary>
        /// Clicking a column already in the sort flips its direction, otherwise it sorts ascending.
        /// Without Ctrl the column replaces all sort keys, and with Ctrl it is added as the last
        /// key. A temporary IndexKey column holding each row's current position is added as the
        /// final key and removed after sorting, so rows that compare equal keep their order.
        /// Clicking a Name column sorted ascending again makes it descending.
        /// </summary>
        public void SortColumn(iGCol col)
        {
            if (string.IsNullOrEmpty(col?.Key))
            {
                return;
            }
            if (col.Key.Equals(RowNumberKey))
            {
                return;
            }
            var sortOrder = iGSortOrder.Ascending;
            var sortIdx = this.SortObject.IndexOf(col.Key);
            if (sortIdx > -1)
            {
                sortOrder = this.SortObject[sortIdx].SortOrder == iGSortOrder.Ascending ? iGSortOrder.Descending : iGSortOrder.Ascending;
                this.SortObject.RemoveAt(sortIdx);
            }
            if ((ModifierKeys & Keys.Control) != Keys.Control)
            {
                this.SortObject.Clear();
            }
            this.SortObject.Add(col.Key, sortOrder);
            this.Cols.Add("IndexKey", "IndexKey").CellStyle = new iGCellStyle { ValueType = typeof(int) };
            for (var i = 0; i < this.Rows.Count; i++)
            {
                this.Cells[i, "IndexKey"].Value = i;
            }
            this.SortObject.Add("IndexKey", iGSortOrder.Ascending);
            this.Sort();
            this.Cols.RemoveAt("IndexKey");
            RowOrderChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Shows the cell menu at the screen mouse position for a right-click on a real column.
        /// </summary>
        private void ShowCellContextMenu(iGCellMouseDownEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            if (e.ColIndex < 0)
            {
                return;
            }
            this.CellContextMenu.Show(Control.MousePosition);
        }

        /// <summary>
        /// Marks the clicked header with _hdrActive after resetting every header to _hdrNormal. It
        /// sets the freeze item's check from whether that column's order is inside the frozen area,
        /// then shows the menu at the mouse.
        /// </summary>
        private void ShowColHeaderContextMenu(iGColHdrMouseDownEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            if (e.ColIndex < 0)
            {
                return;
            }
            var column = Cols[e.ColIndex];
            column.ColHdrStyle = _hdrActive;
            foreach (iGCol col in Cols)
            {
                col.ColHdrStyle = _hdrNormal;
            }
            Cols[e.ColIndex].ColHdrStyle = _hdrActive;
            Invalidate();
            _tsmiFreezeColumn.Checked = column.Order < FrozenArea.ColCount;
            ColHeaderContextMenu.Show(Control.MousePosition);
        }

        /// <summary>
        /// Sets sort types for the columns that exist when it is called: none for the row-number
        /// column, doubles with NaN for the rest.
        /// </summary>
        public void SetupColumnSorting()
        {
            foreach (iGCol c in Cols)
            {
                c.SortType = string.Equals(c.Key, RowNumberKey) ? iGSortType.None : iGSortType.KeysAsDoublesWithNan;
            }
        }

        private void SetupColumnStyles()
        {
            // The active header background is white blended with DodgerBlue by .3, using the Blend
            // extension.
            this._hdrActive = new iGColHdrStyle { TextAlign = iGContentAlignment.MiddleCenter };
            var c = Color.White;
            c = c.Blend(Color.DodgerBlue, .3);
            _hdrActive.BackColor = c;
            _hdrNormal = new iGColHdrStyle { TextAlign = iGContentAlignment.MiddleCenter };
        }

        /// <summary>
        /// The top selected row's value is copied into every row below it, up to the last selected
        /// row, in each selected column. Read-only cells
        /// are skipped, and rows in the range that were not selected are filled too.
        /// </summary>
        private void FillDown()
        {
            // Nothing happens while a cell editor is open. The value copied comes from GetValue,
            // so bound rows pass the property value to SetValue, not the display text.
            if (this.IsEditing)
            {
                return;
            }

            var rows = this.SelectedCellsRows;
            if (rows.Length < 2)
            {
                return;
            }
            var cols = this.SelectedCellsColumns;
            if (cols.Length < 1)
            {
                return;
            }

            foreach (var c in cols)
            {
                var col = c;
                var r = rows.First();
                var cell = this.Cells[r, col];
                var value = this.GetValue(cell.RowIndex, cell.ColIndex);
                for (var r2 = r + 1; r2 <= rows.Last(); r2++)
                {
                    if (this.IsCellReadOnly(r2, col))
                    {
                        continue;
                    }
                    this.SetValue(r2, col, value);
                }
            }
            this.Invalidate();
            AfterCommitWithoutEdit?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// While a cell is being edited, the clipboard text, flattened by NoBreakNoTab, replaces
        /// the editor's selected text. Otherwise the text is split into lines and tab-separated
        /// fields, padded to a rectangle, and written through SetValue from the first selected row
        /// and the leftmost selected column. Columns are taken in display order, and read-only
        /// cells or cells past the grid's edge are skipped.
        /// </summary>
        private void Paste()
        {
            if (this.IsEditing)
            {
                this.TextBox.SelectedText = Clipboard.GetText(TextDataFormat.UnicodeText).NoBreakNoTab();
                return;
            }


            // TrimEnd with an empty array trims trailing whitespace, so the final line break that
            // spreadsheets add does not become an extra empty row.
            var s = Clipboard.GetText(TextDataFormat.UnicodeText).TrimEnd(new char[] { });
            // When the text contains CR, every LF is removed, so a CRLF pair separates one line:
            // "a\tb\r\nc\td" gives the lines "a\tb" and "c\td".
            if (s.Contains("\r"))
            {
                s = s.Replace("\n", "");
            }
            var srows = s.Split(new[] {'\r', '\n'});

            var srowCount = srows.Length;
            var srowCols = 0;
            var srs = new List<List<string>>(srowCount);
            foreach (var row in srows)
            {
                var tmpcol = row.Split(new[] {'\t'});
                srs.Add(tmpcol.ToList());
                srowCols = Math.Max(srowCols, tmpcol.Length);
            }
            foreach (var row in srs)
            {
                while (row.Count < srowCols)
                {
                    row.Add("");
                }
            }

            var selRows = this.SelectedCellsRows;
            if (selRows.Length < 1)
            {
                return;
            }
            var selCols = this.SelectedCellsColumns;
            if (selCols.Length < 1)
            {
                return;
            }

            // A single selected cell lets the paste grow to the clipboard's size. A larger
            // selection limits it to whichever is smaller, the clipboard or the selection.
            if (selCols.Length * selRows.Length == 1)
            {
                srowCols = Math.Max(srowCols, selCols.Length);
                srowCount = Math.Max(srowCount, selRows.Length);
            }
            else
            {
                srowCols = Math.Min(srowCols, selCols.Length);
                srowCount = Math.Min(srowCount, selRows.Length);
            }

            var colIdx = 0;
            // A single clipboard line is repeated down every selected row. For "x" with rows 3 to
            // 6 selected, x is written into rows 3, 4, 5 and 6. Several lines fill that many rows,
            // starting at the first selected row.
            var rows = (srows.Length == 1 ? selRows.Last() - selRows.First() + 1 : srows.Length);
            for (var r1 = selRows.First(); r1 < selRows.First() + rows; r1++)
            {
                var rowIdx = 0;
                for (var c1 = 0; c1 < srowCols; c1++)
                {
                    var col = this.Cols[selCols[0]];
                    // colIdx picks the clipboard line and rowIdx the field within it. The target
                    // column is found by display order, counting from the leftmost selected
                    // column.
                    var cix= this.Cols.FromOrder(col.Order + c1).Index;
                    if (this.Cols.Count > cix && this.Rows.Count > r1 && !this.IsCellReadOnly(r1, cix))
                    {
                        this.SetValue(r1, cix, srs[colIdx][rowIdx]);
                    }
                    if (++rowIdx > srowCols) break;
                }
                // Only multi-line clips advance to the next clipboard line, and the loop stops
                // once srowCount lines have been used.
                if (srows.Length > 1) colIdx++;
                if (colIdx >= srowCount) break;
            }
            this.Invalidate();

            AfterCommitWithoutEdit?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// While editing, copies the editor's selected text, or clears the clipboard when that is
        /// blank. Otherwise it writes tab-separated text covering the first to the last selected
        /// row and every selected column in display order. An unselected cell in that block gives
        /// an empty field. With A in (row 0, column 0) and B in (1, 1) selected, the result is
        /// "A\t" and "\tB" on two lines. Values are GetValue results turned into strings, not
        /// formatted display text.
        /// </summary>
        public void CopyToClipboard(bool includeHeaders = false)
        {
            if (this.IsEditing)
            {
                if (string.IsNullOrWhiteSpace(this.TextBox.SelectedText))
                {
                    Clipboard.Clear();
                }
                else
                {
                    Clipboard.SetText(this.TextBox.SelectedText);
                }
                return;
            }

            var s = "";

            var rows = this.SelectedCellsRows;
            if (rows.Length < 1)
            {
                return;
            }

            var cols = this.SelectedCellsColumns;
            if (cols.Length < 1)
            {
                return;
            }
            var done = false;

            if (includeHeaders)
            {
                var hasTabs = false;
                foreach (var colIdx in cols)
                {
                    var col = this.Cols[colIdx];
                    s += col.Text;
                    s += "\t";
                    hasTabs = true;
                }
                if (hasTabs)
                {
                    // The trailing tab after the last column is cut off, and the final newline is
                    // removed after the loop, so the text ends on the last value.
                    s = s.Substring(0, s.Length - 1);
                }
                s += Environment.NewLine;
                done = true;
            }

            for (var r = rows.First(); r <= rows.Last(); r++)
            {
                var hasTabs = false;
                foreach (var colIdx in cols)
                {
                    var col = this.Cols[colIdx];
                    if (this.Cells[r, col.Index].Selected) s += this.GetValue(r, col.Index);
                    s += "\t";
                    hasTabs = true;
                }
                if (hasTabs)
                {
                    s = s.Substring(0, s.Length - 1);
                }
                s += Environment.NewLine;
                done = true;
            }
            if (done)
            {
                s = s.Substring(0, s.Length - Environment.NewLine.Length);
            }
            // Text that is empty or whitespace clears the clipboard instead of placing a blank
            // string on it.
            if (string.IsNullOrWhiteSpace(s))
            {
                Clipboard.Clear();
            }
            else
            {
                Clipboard.SetText(s, TextDataFormat.UnicodeText);
            }

            Invalidate();
        }

        /// <summary>
        /// While editing, it only widens an empty text selection to one character and returns.
        /// Otherwise it passes null to SetValue for each selected cell in visible selected columns.
        /// Plain cells are emptied, DataRow columns get DBNull, and enum properties are left
        /// unchanged because SetValue ignores null for them.
        /// </summary>
        private void ClearSelection()
        {
            if (this.IsEditing)
            {
                if (this.TextBox.SelectionLength == 0)
                {
                    this.TextBox.SelectionLength = 1;
                }
                return;
            }

            var rows = this.SelectedCellsRows;
            if (rows.Length < 1)
            {
                return;
            }

            var cols = this.SelectedCellsColumns;
            if (cols.Length < 1)
            {
                return;
            }

            for (var r = rows.First(); r <= rows.Last(); r++)
            {
                foreach (var c in cols)
                {
                    if (!this.Cols[c].Visible)
                    {
                        continue;
                    }
                    if (this.Cells[r, c].Selected)
                    {
                        this.SetValue(r, c, null);
                    }
                }
            }
            this.Invalidate();
            AfterCommitWithoutEdit?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnRequestColHdrToolTipText(iGRequestColHdrToolTipTextEventArgs e)
        {
            // The header tooltip comes from the column property's GridToolTipAttribute.
            e.Text = GetColumnHeaderToolTip(e.ColIndex);
            base.OnRequestColHdrToolTipText(e);
        }

        protected override void OnColHdrDoubleClick(iGColHdrDoubleClickEventArgs e)
        {
            // Double-clicking a header sorts by that column, and holding Ctrl adds it as a further
            // key.
            SortColumn(Cols[e.ColIndex]);
            base.OnColHdrDoubleClick(e);
        }

        protected override void OnColHdrMouseDown(iGColHdrMouseDownEventArgs e)
        {
            // The position is stored before the menu opens, because the header menu handlers read
            // it later to find the column.
            _mouseDownPoint = e.MousePos;
            ShowColHeaderContextMenu(e);
            base.OnColHdrMouseDown(e);
        }

        protected override void OnCellMouseDown(iGCellMouseDownEventArgs e)
        {
            // A right-click selects the cell if needed and shows the menu. A left press on an
            // already selected cell at column index 0 starts a row drag; any other left press
            // clears it.
            _mouseDownPoint = e.MousePos;
            RightClickSelect(e);
            ShowCellContextMenu(e);

            if (e.Button == MouseButtons.Left)
            {
                _movingRow = (e.ColIndex == 0 && Cells[e.RowIndex, 0].Selected)
                    ? e.RowIndex
                    : -1;
            }
            base.OnCellMouseDown(e);
        }

        /// <summary>
        /// Clicking the header of column index 0 selects every cell. Any other header selects its
        /// whole column. The guard keeps OnSelectionChanged from widening that selection to full
        /// rows, and the base handler raises the event once. DoDefault false stops iGrid's own
        /// header-click handling, so sorting happens through double-click or the Sort menu item.
        /// </summary>
        protected override void OnColHdrClick(iGColHdrClickEventArgs e)
        {
            if (e.ColIndex == 0)
            {
                PerformAction(iGActions.SelectAllCells);
                return;
            }

            PerformAction(iGActions.DeselectAllCells);
            this.DisableOnSelectionChanged = true;
            this.BeginUpdate();
            try
            {
                foreach (iGCell cell in Cols[e.ColIndex].Cells)
                {
                    cell.Selected = true;
                }
                base.OnSelectionChanged(e);
            }
            finally
            {
                this.DisableOnSelectionChanged = false;
                this.EndUpdate();
            }
            e.DoDefault = false;
            base.OnColHdrClick(e);
        }

        protected override void OnCustomSort(iGCustomSortEventArgs e)
        {
            // Only pairs with two real row indexes are compared. Other pairs go to the base
            // handler without a result.
            if (e.RowIndex1 > -1 && e.RowIndex2 > -1)
            {
                SortOnValue(e);
            }

            base.OnCustomSort(e);
        }

        protected override void OnCellDynamicFormatting(iGCellDynamicFormattingEventArgs e)
        {
            // Runs for every cell as it is drawn, so the selection, drag and find colours follow
            // the current state without being stored in cell styles.
            GetForeAndBackColor(e);
            base.OnCellDynamicFormatting(e);
        }

        protected override void OnCellDynamicContents(iGCellDynamicContentsEventArgs e)
        {
            // Cell text is produced here from the bound item each time it is needed, rather than
            // kept in the cells.
            GetValue(e);
            base.OnCellDynamicContents(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            ShortcutEditKeys(e);
            base.OnKeyDown(e);
        }

        protected override void OnRequestEdit(iGRequestEditEventArgs e)
        {
            // Opens the editor only for cells that IsCellReadOnly allows.
            CanEdit(e);
            base.OnRequestEdit(e);
        }

        protected override void OnBeforeCommitEdit(iGBeforeCommitEditEventArgs e)
        {
            // A checkbox commit flips the current bound value, with null counting as false. If the
            // cell maps to an object (GetObject read before the commit), SetValue has already
            // written it there, and NewValue is reset to the old stored value. For a false bound
            // property the property becomes true, the cell keeps its empty Value, and it shows
            // checked through dynamic contents.
            var cell = Cells[e.RowIndex, e.ColIndex];
            if (cell.EffectiveType == iGCellType.CheckBox)
            {
                e.NewValue = !((bool?) GetValue(e.RowIndex, e.ColIndex) ?? false);
            }
            var oldValue = cell.Value;
            var obj = GetObject(e.RowIndex, e.ColIndex);
            CommitEdit(e);
            if (obj != null)
            {
                e.NewValue = oldValue;
            }

            base.OnBeforeCommitEdit(e);
        }
    }
}
