// Stand-in for the 10Tec iGrid control (TenTec.Windows.iGridLib), which cannot be had here:
// styles, enums, small objects and event arguments that the repository uses, written from its callers.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TenTec.Windows.iGridLib
{
    public enum iGContentAlignment { MiddleLeft, MiddleCenter, MiddleRight, TopLeft, TopCenter, TopRight, BottomLeft, BottomCenter, BottomRight }

    [Flags]
    public enum iGLayoutFlags
    {
        AutoFocus = 1, AutoResizeCols = 2, BufferedResize = 4, BufferedSelect = 8, BufferedSort = 16, CanMoveCols = 32,
        CanResizeCols = 64, CanUserResizeCols = 128, CellClick = 256, CellDoubleClick = 512, ColumnMove = 1024,
        ColumnResize = 2048, ContentToAppearance = 4096, CutPreventTruncatedData = 8192, DoubleBufferedRendering = 16384,
        GroupRow = 32768, HeaderClickToSelectCol = 65536, HorizontalScrolling = 131072, OverflowAsEllipsis = 262144,
        ReadOnly = 524288, RowHighlight = 1048576, SortHdrClick = 2097152, VGridVisible = 4194304, VerticalScrolling = 8388608
    }

    public enum iGActions { ClearCurrentCell, ClearSelectionsExceptCurrent, DeselectAllCells, SelectAllCells }
    public enum iGSortType { Default, None, KeysAsDoublesWithNan, SystemType }
    public enum iGSortOrder { None, Ascending, Descending }
    /// <summary>
    /// This stub has no False member, unlike iGrid's iGBool, which has False as well as True and
    /// NotSet.
    /// </summary>
    public enum iGBool { NotSet, True }
    public enum iGSelectionMode { MultiCell, CellBlock, MultiExtended, MultiRange, MultiSelectFree }
    public enum iGControlPaintAppearance { Flat, Office12, Office2010Blue }
    public enum iGCellType { Default, Text, CheckBox }
    public enum iGBorderStyle { None, Flat, Solid, Sunken, OfficeScrollBar2003 }
    public enum iGScrollBarVisibility { Auto, Always }
    [Flags] public enum iGCustomDrawFlags { Foreground = 1 }
    [Flags] public enum iGCellTypeFlags { DrawNoBorder = 1 }

    public class iGStyleBase
    {
        public iGContentAlignment TextAlign { get; set; }
        public string FormatString { get; set; }
    }

    public class iGCellStyle : iGStyleBase
    {
        public iGCellStyle() { }
        public iGCellStyle(bool design) { }
        public Type ValueType { get; set; }
        public iGBool ReadOnly { get; set; }
        public iGCellType Type { get; set; }
        public iGContentAlignment ImageAlign { get; set; }
        public iGDropDownList DropDownControl { get; set; }
        public iGCellTypeFlags TypeFlags { get; set; }
        public iGCustomDrawFlags CustomDrawFlags { get; set; }
    }

    public class iGCellStyleDesign : iGCellStyle { }

    public class iGColHdrStyle : iGStyleBase
    {
        public iGColHdrStyle() { }
        public iGColHdrStyle(bool design) { }
        public Color BackColor { get; set; }
    }

    public class iGColHdrStyleDesign : iGColHdrStyle { }

    /// <summary>
    /// The choices of a drop-down cell; the edit commits the chosen item's Value.
    /// </summary>
    public class iGDropDownList
    {
        public iGDropDownListItemCollection Items { get; } = new iGDropDownListItemCollection();
    }

    public class iGDropDownListItemCollection : List<iGDropDownListItem>
    {
        public iGDropDownListItem Add(object value)
        {
            var item = new iGDropDownListItem { Value = value };
            base.Add(item);
            return item;
        }
    }

    public class iGDropDownListItem
    {
        public object Value { get; set; }
        public string Text { get; set; }
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public override string ToString() => Text ?? $"{Value}";
    }

    public class iGColPattern
    {
        public iGCellStyle CellStyle { get; set; }
        public iGColHdrStyle ColHdrStyle { get; set; }
        public string Key { get; set; }
        public string Text { get; set; }
        public int Width { get; set; } = 60;
        public int MinWidth { get; set; }
        public iGSortOrder SortOrder { get; set; }
        public iGSortType SortType { get; set; }
    }

    public class iGSortItem
    {
        public string Key { get; set; }
        public iGSortOrder SortOrder { get; set; }
    }

    /// <summary>
    /// The sort keys in order of precedence; Sort() applies them.
    /// </summary>
    public class iGSortObject
    {
        internal readonly List<iGSortItem> Items = new List<iGSortItem>();
        public int Count => Items.Count;
        public iGSortItem this[int index] => Items[index];
        public void Clear() => Items.Clear();
        public int IndexOf(string key) => Items.FindIndex(i => i.Key == key);
        public void RemoveAt(int index) => Items.RemoveAt(index);
        public void Add(string key, iGSortOrder order) => Items.Add(new iGSortItem { Key = key, SortOrder = order });
    }

    public class iGFrozenArea
    {
        private readonly iGrid _grid;
        private int _colCount, _rowCount;
        internal iGFrozenArea(iGrid grid) { _grid = grid; }
        public int ColCount { get => _colCount; set { _colCount = value; _grid.ApplyFrozen(); } }
        public int RowCount { get => _rowCount; set { _rowCount = value; _grid.ApplyFrozen(); } }
    }

    /// <summary>
    /// Value is the scrolled distance in pixels.
    /// </summary>
    public class iGScrollBar
    {
        private readonly iGrid _grid;
        private readonly bool _vertical;
        internal iGScrollBar(iGrid grid, bool vertical) { _grid = grid; _vertical = vertical; }
        public iGScrollBarVisibility Visibility { get; set; }

        public int Value
        {
            get => _vertical ? _grid.View.VerticalScrollingOffset : _grid.View.HorizontalScrollingOffset;
            set => _grid.View.ScrollTo(_vertical, value);
        }
    }

    public class iGHeader
    {
        private readonly iGrid _grid;
        internal iGHeader(iGrid grid) { _grid = grid; }
        public int Height { get => _grid.View.ColumnHeadersHeight; set => _grid.View.ColumnHeadersHeight = value; }
    }

    public class iGDefaultCol
    {
        public iGCellStyle CellStyle { get; set; }
        public iGColHdrStyle ColHdrStyle { get; set; }
    }

    public class iGCellEventArgsBase : EventArgs
    {
        public iGCellEventArgsBase(int rowIndex, int colIndex) { RowIndex = rowIndex; ColIndex = colIndex; }
        public int RowIndex { get; }
        public int ColIndex { get; }
    }

    public delegate void iGCellDynamicFormattingEventHandler(object sender, iGCellDynamicFormattingEventArgs e);

    public class iGCellDynamicFormattingEventArgs : iGCellEventArgsBase
    {
        public iGCellDynamicFormattingEventArgs(int r, int c) : base(r, c) { }
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public Font Font { get; set; }
    }

    public class iGCellDynamicContentsEventArgs : iGCellEventArgsBase
    {
        public iGCellDynamicContentsEventArgs(int r, int c) : base(r, c) { }
        public string Text { get; set; }
        public CheckState CheckState { get; set; }
    }

    public class iGCellMouseDownEventArgs : iGCellEventArgsBase
    {
        public iGCellMouseDownEventArgs(int r, int c, MouseButtons button, Point pos) : base(r, c) { Button = button; MousePos = pos; }
        public MouseButtons Button { get; }
        public Point MousePos { get; }
    }

    public class iGCellMouseUpEventArgs : iGCellEventArgsBase { public iGCellMouseUpEventArgs(int r, int c) : base(r, c) { } }
    public class iGCellMouseMoveEventArgs : iGCellEventArgsBase { public iGCellMouseMoveEventArgs(int r, int c) : base(r, c) { } }
    public class iGCellClickEventArgs : iGCellEventArgsBase { public iGCellClickEventArgs(int r, int c) : base(r, c) { } }
    public class iGCellDoubleClickEventArgs : iGCellEventArgsBase { public iGCellDoubleClickEventArgs(int r, int c) : base(r, c) { } }

    public class iGRequestEditEventArgs : iGCellEventArgsBase
    {
        public iGRequestEditEventArgs(int r, int c) : base(r, c) { }
        public bool DoDefault { get; set; } = true;
    }

    public class iGBeforeCommitEditEventArgs : iGCellEventArgsBase
    {
        public iGBeforeCommitEditEventArgs(int r, int c, object newValue) : base(r, c) { NewValue = newValue; }
        public object NewValue { get; set; }
    }

    public class iGCustomDrawCellEventArgs : iGCellEventArgsBase
    {
        public iGCustomDrawCellEventArgs(int r, int c, Graphics g, Rectangle bounds) : base(r, c) { Graphics = g; Bounds = bounds; }
        public Graphics Graphics { get; }
        public Rectangle Bounds { get; }
    }

    public class iGCustomSortEventArgs : EventArgs
    {
        public iGCustomSortEventArgs(int r1, int r2, int c) { RowIndex1 = r1; RowIndex2 = r2; ColIndex = c; }
        public int RowIndex1 { get; }
        public int RowIndex2 { get; }
        public int ColIndex { get; }
        public int Result { get; set; }
    }

    public class iGSelectionChangingEventArgs : EventArgs
    {
        public iGSelectionChangingEventArgs(int r1, int c1, int r2, int c2) { RowIndex1 = r1; ColIndex1 = c1; RowIndex2 = r2; ColIndex2 = c2; }
        public int RowIndex1 { get; }
        public int ColIndex1 { get; }
        public int RowIndex2 { get; }
        public int ColIndex2 { get; }
    }

    public class iGSelectionStartEndChangeEventArgs : EventArgs { public bool DoDefault { get; set; } = true; }
    public class iGCurCellChangeRequestEventArgs : EventArgs { }
    public class iGColDividerDoubleClickEventArgs : EventArgs { }

    public class iGRequestColHdrToolTipTextEventArgs : EventArgs
    {
        public iGRequestColHdrToolTipTextEventArgs(int c) { ColIndex = c; }
        public int ColIndex { get; }
        public string Text { get; set; }
    }

    public class iGColHdrDoubleClickEventArgs : EventArgs
    {
        public iGColHdrDoubleClickEventArgs(int c) { ColIndex = c; }
        public int ColIndex { get; }
    }

    public class iGColHdrClickEventArgs : EventArgs
    {
        public iGColHdrClickEventArgs(int c) { ColIndex = c; }
        public int ColIndex { get; }
        public bool DoDefault { get; set; } = true;
    }

    public class iGColHdrMouseDownEventArgs : EventArgs
    {
        public iGColHdrMouseDownEventArgs(int c, MouseButtons button, Point pos) { ColIndex = c; Button = button; MousePos = pos; }
        public int ColIndex { get; }
        public MouseButtons Button { get; }
        public Point MousePos { get; }
    }
}
