// Stand-in for the 10Tec iGrid control (TenTec.Windows.iGridLib), which cannot be had here:
// columns, rows, cells and the layout text, written from the repository's callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace TenTec.Windows.iGridLib
{
    /// <summary>
    /// Columns by index (the order they were added or inserted in). Each column is shown by a
    /// DataGridView column of the same index; Order is the display position.
    /// </summary>
    public class iGColCollection : IEnumerable<iGCol>
    {
        private readonly iGrid _grid;
        internal iGColCollection(iGrid grid) { _grid = grid; }

        public int Count => _grid.ColList.Count;
        public iGCol this[int index] => _grid.ColList[index];
        public iGCol this[string key] => _grid.ColList.First(c => c.Key == key);
        public bool KeyExists(string key) => _grid.ColList.Any(c => c.Key == key);
        public iGCol FromIndex(int index) => _grid.ColList[index];
        public iGCol FromOrder(int order) => _grid.OrderList[order];

        /// <summary>
        /// The visible column under the x coordinate of the client area, or null.
        /// </summary>
        public iGCol FromX(int x)
        {
            return _grid.OrderList.Where(c => c.Visible).FirstOrDefault(c =>
            {
                var r = _grid.View.GetColumnDisplayRectangle(c.Index, false);
                return r.Width > 0 && x >= r.Left && x < r.Right;
            });
        }

        public iGCol Add() => Insert(Count);

        public iGCol Add(string key, string text)
        {
            var col = Add();
            col.Key = key;
            col.Text = text;
            return col;
        }

        public iGCol Insert(int index)
        {
            var col = new iGCol(_grid);
            _grid.ColList.Insert(index, col);
            _grid.OrderList.Add(col);
            _grid.View.Columns.Insert(index, col.Dgv);
            _grid.ColumnsChanged();
            return col;
        }

        public void AddRange(iGColPattern[] patterns)
        {
            foreach (var p in patterns)
            {
                var col = Add(p.Key, p.Text);
                col.CellStyle = p.CellStyle ?? new iGCellStyle();
                col.ColHdrStyle = p.ColHdrStyle ?? new iGColHdrStyle();
                col.Width = Math.Max(p.Width, p.MinWidth);
                col.MinWidth = p.MinWidth;
                col.SortType = p.SortType;
            }
        }

        public void RemoveAt(string key)
        {
            var col = this[key];
            _grid.ColList.Remove(col);
            _grid.OrderList.Remove(col);
            _grid.View.Columns.Remove(col.Dgv);
            foreach (var row in _grid.RowList)
            {
                row.CellMap.Remove(col);
            }
            _grid.Selection.RemoveWhere(c => c.Col == col);
            if (_grid.CurCell?.Col == col)
            {
                _grid.CurCell = null;
            }
            _grid.ColumnsChanged();
        }

        /// <summary>
        /// Sizes every column to its header and content.
        /// </summary>
        public void AutoWidth()
        {
            foreach (var col in _grid.ColList)
            {
                col.AutoWidth(true);
            }
        }

        public IEnumerator<iGCol> GetEnumerator() => _grid.ColList.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class iGCol
    {
        private readonly iGrid _grid;
        private iGColHdrStyle _hdrStyle = new iGColHdrStyle();
        internal readonly DataGridViewTextBoxColumn Dgv = new DataGridViewTextBoxColumn { SortMode = DataGridViewColumnSortMode.Programmatic, MinimumWidth = 2 };

        internal iGCol(iGrid grid) { _grid = grid; }

        public object Tag { get; set; }
        public string Key { get; set; }
        public string Text { get => Dgv.HeaderText; set => Dgv.HeaderText = value; }
        public int Index { get; internal set; }
        public int Width { get => Dgv.Width; set => Dgv.Width = Math.Max(value, Math.Max(MinWidth, 2)); }
        internal int MinWidth { get; set; }
        public bool Visible { get => Dgv.Visible; set => Dgv.Visible = value; }
        public bool AllowMoving { get; set; } = true;
        public iGSortType SortType { get; set; }
        public iGCellStyle CellStyle { get; set; } = new iGCellStyle();

        public iGColHdrStyle ColHdrStyle
        {
            get => _hdrStyle;
            set
            {
                _hdrStyle = value;
                Dgv.HeaderCell.Style.BackColor = value.BackColor;
            }
        }

        /// <summary>
        /// Display position among all columns; setting it shifts the columns in between.
        /// </summary>
        public int Order
        {
            get => _grid.OrderList.IndexOf(this);
            set
            {
                _grid.OrderList.Remove(this);
                _grid.OrderList.Insert(Math.Max(0, Math.Min(value, _grid.OrderList.Count)), this);
                _grid.SyncOrder();
            }
        }

        public IEnumerable<iGCell> Cells => _grid.RowList.Select(r => r.Cell(this)).ToArray();

        /// <summary>
        /// Sizes the column to the widest cell text, and to the header text when includeHeader is set.
        /// </summary>
        public void AutoWidth(bool includeHeader)
        {
            var font = _grid.View.Font;
            var width = includeHeader ? TextRenderer.MeasureText(Text ?? "", font).Width + 12 : 0;
            foreach (var row in _grid.RowList)
            {
                width = Math.Max(width, TextRenderer.MeasureText(row.Cell(this).Text, font).Width + 8);
            }
            Width = Math.Max(width, 16);
        }
    }

    public class iGRowCollection : IEnumerable<iGRow>
    {
        private readonly iGrid _grid;
        internal iGRowCollection(iGrid grid) { _grid = grid; }

        public iGRow this[int index] => _grid.RowList[index];

        /// <summary>
        /// Setting the count adds empty rows or removes rows at the end.
        /// </summary>
        public int Count
        {
            get => _grid.RowList.Count;
            set
            {
                while (_grid.RowList.Count < value)
                {
                    _grid.RowList.Add(new iGRow(_grid));
                }
                while (_grid.RowList.Count > value)
                {
                    _grid.Forget(_grid.RowList[_grid.RowList.Count - 1]);
                    _grid.RowList.RemoveAt(_grid.RowList.Count - 1);
                }
                _grid.RowsChanged();
            }
        }

        public iGRow Add()
        {
            var row = new iGRow(_grid);
            _grid.RowList.Add(row);
            _grid.RowsChanged();
            return row;
        }

        public void RemoveAt(int index)
        {
            _grid.Forget(_grid.RowList[index]);
            _grid.RowList.RemoveAt(index);
            _grid.RowsChanged();
        }

        public void Clear() => Count = 0;

        public IEnumerator<iGRow> GetEnumerator() => _grid.RowList.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class iGRow
    {
        private readonly iGrid _grid;
        internal readonly Dictionary<iGCol, iGCell> CellMap = new Dictionary<iGCol, iGCell>();

        internal iGRow(iGrid grid)
        {
            _grid = grid;
            Cells = new iGRowCellCollection(this, grid);
        }

        public object Tag { get; set; }
        public int Index { get; internal set; }
        /// <summary>
        /// Every row reports the template height in this stub and it cannot be set, whereas iGrid
        /// rows carry their own height, which can be set.
        /// </summary>
        public int Height => _grid.View.RowTemplate.Height;
        public Rectangle HdrBounds => Index < _grid.View.RowCount ? _grid.View.GetRowDisplayRectangle(Index, false) : Rectangle.Empty;
        public iGRowCellCollection Cells { get; }

        internal iGCell Cell(iGCol col)
        {
            if (!CellMap.TryGetValue(col, out var cell))
            {
                cell = new iGCell(_grid, this, col);
                CellMap[col] = cell;
            }
            return cell;
        }

        /// <summary>
        /// Moves the row in front of the row now at newIndex (newIndex may be Count, the end), so
        /// moving down to newIndex leaves the row at newIndex - 1.
        /// </summary>
        public void Move(int newIndex)
        {
            var list = _grid.RowList;
            var old = Index;
            list.Insert(newIndex, this);
            list.RemoveAt(newIndex <= old ? old + 1 : old);
            _grid.RowsChanged();
            if (CellMap.Values.Any(c => c.Selected))
            {
                _grid.ReportSelectionChange();
            }
        }
    }

    public class iGRowCellCollection : IEnumerable<iGCell>
    {
        private readonly iGRow _row;
        private readonly iGrid _grid;
        internal iGRowCellCollection(iGRow row, iGrid grid) { _row = row; _grid = grid; }
        public iGCell this[int colIndex] => _row.Cell(_grid.ColList[colIndex]);
        public IEnumerator<iGCell> GetEnumerator() => _grid.ColList.Select(_row.Cell).ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class iGCellCollection
    {
        private readonly iGrid _grid;
        internal iGCellCollection(iGrid grid) { _grid = grid; }
        public iGCell this[int rowIndex, int colIndex] => _grid.RowList[rowIndex].Cell(_grid.ColList[colIndex]);
        public iGCell this[int rowIndex, string colKey] => _grid.RowList[rowIndex].Cell(_grid.Cols[colKey]);

        /// <summary>
        /// The cell under a point of the client area, or null.
        /// </summary>
        public iGCell FromPoint(int x, int y)
        {
            var hit = _grid.View.HitTest(x, y);
            return hit.Type == DataGridViewHitTestType.Cell && hit.RowIndex < _grid.RowList.Count ? this[hit.RowIndex, hit.ColumnIndex] : null;
        }
    }

    public class iGCell
    {
        private readonly iGrid _grid;

        internal iGCell(iGrid grid, iGRow row, iGCol col)
        {
            _grid = grid;
            Row = row;
            Col = col;
        }

        public iGRow Row { get; }
        public iGCol Col { get; }
        public int RowIndex => Row.Index;
        public int ColIndex => Col.Index;
        public string ColKey => Col.Key;
        public object Value { get; set; }
        public iGBool ReadOnly { get; set; }

        public bool Selected
        {
            get => _grid.Selection.Contains(this);
            set => _grid.SetSelected(this, value);
        }

        /// <summary>
        /// The text shown, as the CellDynamicContents handlers leave it; never null.
        /// </summary>
        public string Text => _grid.CellContents(this).Text ?? "";

        public iGCellType EffectiveType => Col.CellStyle.Type == iGCellType.Default ? iGCellType.Text : Col.CellStyle.Type;

        public Rectangle Bounds => RowIndex < _grid.View.RowCount && Col.Visible ? _grid.View.GetCellDisplayRectangle(ColIndex, RowIndex, false) : Rectangle.Empty;

        public void EnsureVisible() => _grid.EnsureVisible(this);
    }

    /// <summary>
    /// Text holds each column's key, display order, width and visibility in a format of this
    /// stand-in: "iG1;key,order,width,visible;..." (keys are URL-escaped). Layouts of the original
    /// control do not load: setting such a text throws FormatException.
    /// </summary>
    public class iGLayout
    {
        private const string Version = "iG1";
        private readonly iGrid _grid;
        internal iGLayout(iGrid grid) { _grid = grid; }

        public iGLayoutFlags Flags { get; set; }

        public string Text
        {
            get => string.Join(";", new[] { Version }.Concat(_grid.ColList.Where(c => !string.IsNullOrEmpty(c.Key))
                .Select(c => $"{Uri.EscapeDataString(c.Key)},{c.Order},{c.Width},{(c.Visible ? 1 : 0)}")));
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    return;
                }
                var parts = value.Split(';');
                if (parts[0] != Version)
                {
                    throw new FormatException("Not a layout text of this grid");
                }
                var entries = parts.Skip(1).Select(p => p.Split(',')).Select(f => new
                {
                    Key = Uri.UnescapeDataString(f[0]),
                    Order = int.Parse(f[1], CultureInfo.InvariantCulture),
                    Width = int.Parse(f[2], CultureInfo.InvariantCulture),
                    Visible = f[3] == "1"
                }).ToArray();
                foreach (var e in entries.Where(e => _grid.Cols.KeyExists(e.Key)).OrderBy(e => e.Order))
                {
                    var col = _grid.Cols[e.Key];
                    col.Order = e.Order;
                    col.Width = e.Width;
                    col.Visible = e.Visible;
                }
            }
        }
    }
}
