// Stand-in for the Infragistics Excel library (Infragistics.Documents.Excel), which cannot be had
// here. Workbooks, worksheets, cells, formats and named references hand on to ClosedXML (xlsx).
// Row and column indexes are zero-based, as the callers use them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ClosedXML.Excel;

namespace Infragistics.Documents.Excel
{
  public enum WorkbookFormat { Excel2007 }

  public enum CellReferenceMode { A1 }

  public enum HorizontalCellAlignment { General, Left, Center, Right }

  public enum WorksheetVisibility { Visible }

  public class Workbook
  {
    readonly XLWorkbook _book;

    public Workbook(WorkbookFormat format) : this(new XLWorkbook()) { }

    Workbook(XLWorkbook book)
    {
      _book = book;
      Worksheets = new WorksheetCollection(book);
      NamedReferences = new NamedReferenceCollection(book);
    }

    public static Workbook Load(string fileName) => new Workbook(new XLWorkbook(fileName));

    public void Save(string fileName) => _book.SaveAs(fileName);

    public WorksheetCollection Worksheets { get; }
    public NamedReferenceCollection NamedReferences { get; }
  }

  public class WorksheetCollection : IEnumerable<Worksheet>
  {
    readonly XLWorkbook _book;
    internal WorksheetCollection(XLWorkbook book) { _book = book; }

    public Worksheet Add(string name) => new Worksheet(_book.Worksheets.Add(name));

    public bool Exists(string name) => _book.Worksheets.Contains(name);

    /// <summary>Null when the workbook has no sheet of that name.</summary>
    public Worksheet this[string name] => _book.Worksheets.TryGetWorksheet(name, out var ws) ? new Worksheet(ws) : null;

    public IEnumerator<Worksheet> GetEnumerator() => _book.Worksheets.Select(ws => new Worksheet(ws)).ToList().GetEnumerator();
    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
  }

  public class Worksheet
  {
    readonly IXLWorksheet _sheet;

    internal Worksheet(IXLWorksheet sheet)
    {
      _sheet = sheet;
      Rows = new WorksheetRowCollection(sheet);
      DisplayOptions = new WorksheetDisplayOptions(sheet);
    }

    public string Name => _sheet.Name;
    public WorksheetRowCollection Rows { get; }
    public WorksheetDisplayOptions DisplayOptions { get; }

    public void Protect(string password) => _sheet.Protect(password);

    /// <summary>The region that a name refers to on this sheet (a name of this sheet's own scope
    /// first, then a workbook name); null when there is none.</summary>
    public WorksheetRegion GetRegion(string name)
    {
      IXLDefinedName definedName;
      if (!_sheet.DefinedNames.TryGetValue(name, out definedName) && !_sheet.Workbook.DefinedNames.TryGetValue(name, out definedName))
        return null;
      var range = definedName.Ranges.FirstOrDefault(r => r.Worksheet == _sheet);
      return range == null ? null : new WorksheetRegion(range.RangeAddress.FirstAddress.RowNumber - 1, range.RangeAddress.FirstAddress.ColumnNumber - 1);
    }
  }

  public class WorksheetDisplayOptions
  {
    readonly IXLWorksheet _sheet;
    internal WorksheetDisplayOptions(IXLWorksheet sheet) { _sheet = sheet; }

    public WorksheetVisibility Visibility
    {
      set => _sheet.Visibility = XLWorksheetVisibility.Visible;
    }
  }

  public class WorksheetRegion
  {
    internal WorksheetRegion(int firstRow, int firstColumn) { FirstRow = firstRow; FirstColumn = firstColumn; }
    public int FirstRow { get; }
    public int FirstColumn { get; }
  }

  public class WorksheetRowCollection
  {
    readonly IXLWorksheet _sheet;
    internal WorksheetRowCollection(IXLWorksheet sheet) { _sheet = sheet; }
    public WorksheetRow this[int index] => new WorksheetRow(_sheet, index);
  }

  public class WorksheetRow
  {
    internal WorksheetRow(IXLWorksheet sheet, int index) { Cells = new WorksheetCellCollection(sheet, index); }
    public WorksheetCellCollection Cells { get; }
  }

  public class WorksheetCellCollection
  {
    readonly IXLWorksheet _sheet;
    readonly int _row;
    internal WorksheetCellCollection(IXLWorksheet sheet, int row) { _sheet = sheet; _row = row; }
    public WorksheetCell this[int index] => new WorksheetCell(_sheet.Cell(_row + 1, index + 1));
  }

  public class WorksheetCell
  {
    readonly IXLCell _cell;

    internal WorksheetCell(IXLCell cell)
    {
      _cell = cell;
      CellFormat = new WorksheetCellFormat(cell);
    }

    public int RowIndex => _cell.Address.RowNumber - 1;
    public int ColumnIndex => _cell.Address.ColumnNumber - 1;
    public WorksheetCellFormat CellFormat { get; }

    /// <summary>Numbers, text, dates, times and booleans keep their type (NaN and infinity become
    /// #NUM!); other values (enums and such) are written as their text; null empties the cell.</summary>
    public object Value
    {
      get
      {
        var v = _cell.Value;
        switch (v.Type)
        {
          case XLDataType.Blank: return null;
          case XLDataType.Boolean: return v.GetBoolean();
          case XLDataType.Number: return v.GetNumber();
          case XLDataType.DateTime: return v.GetDateTime();
          case XLDataType.TimeSpan: return v.GetTimeSpan();
          default: return v.ToString();
        }
      }
      set
      {
        switch (value)
        {
          // A cell holds no NaN or infinity: written as #NUM!, as Excel shows such a result.
          case double d when double.IsNaN(d) || double.IsInfinity(d):
            _cell.Value = XLError.NumberInvalid;
            break;
          case null:
          case string _:
          case bool _:
          case DateTime _:
          case TimeSpan _:
          case sbyte _: case byte _: case short _: case ushort _: case int _: case uint _:
          case long _: case ulong _: case float _: case double _: case decimal _:
            _cell.Value = XLCellValue.FromObject(value);
            break;
          default:
            _cell.Value = value.ToString();
            break;
        }
      }
    }
  }

  public class WorksheetCellFormat
  {
    readonly IXLCell _cell;
    internal WorksheetCellFormat(IXLCell cell) { _cell = cell; }

    public HorizontalCellAlignment Alignment
    {
      set
      {
        _cell.Style.Alignment.Horizontal =
          value == HorizontalCellAlignment.Left ? XLAlignmentHorizontalValues.Left :
          value == HorizontalCellAlignment.Center ? XLAlignmentHorizontalValues.Center :
          value == HorizontalCellAlignment.Right ? XLAlignmentHorizontalValues.Right :
          XLAlignmentHorizontalValues.General;
      }
    }

    /// <summary>An Excel number format such as "0.000" or "yyyy-MM-dd HH:mm:ss".</summary>
    public string FormatString
    {
      get => _cell.Style.NumberFormat.Format;
      set => _cell.Style.NumberFormat.Format = value;
    }

    /// <summary>Gives this cell all of the other cell's formatting.</summary>
    public void SetFormatting(WorksheetCellFormat source) => _cell.Style = source._cell.Style;
  }

  public class NamedReferenceCollection
  {
    readonly XLWorkbook _book;
    internal NamedReferenceCollection(XLWorkbook book) { _book = book; }

    /// <summary>A workbook name; the formula is a constant ("=\"text\"", "=3") or a reference
    /// ("=Sheet!$A$1:$C$10"), with or without the leading "=".</summary>
    public NamedReference Add(string name, string formula) => new NamedReference(_book.DefinedNames.Add(name, Strip(formula)));

    public NamedReference Add(string name, string formula, CellReferenceMode cellReferenceMode) => Add(name, formula);

    /// <summary>Null when the workbook has no name of that name.</summary>
    public NamedReference Find(string name) => _book.DefinedNames.TryGetValue(name, out var definedName) ? new NamedReference(definedName) : null;

    internal static string Strip(string formula) => formula != null && formula.StartsWith("=") ? formula.Substring(1) : formula;
  }

  public class NamedReference
  {
    readonly IXLDefinedName _name;
    internal NamedReference(IXLDefinedName name) { _name = name; }

    public void SetFormula(string formula) => _name.SetRefersTo(NamedReferenceCollection.Strip(formula));
  }
}
