// Stand-in for the Excel application driven through Office COM (Microsoft.Office.Interop.Excel),
// which cannot run here. It opens a workbook file, runs no macro and quits.
using System.IO;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
  public class Application
  {
    public Application() { Workbooks = new Workbooks(); }

    public bool Visible { get; set; }
    public Workbooks Workbooks { get; }

    /// <summary>Runs nothing: there is no Excel to run the macro in. Returns null.</summary>
    public object Run(object macro, params object[] arguments) => null;

    public void Quit() => Workbooks.CloseAll();
  }

  public class Workbooks
  {
    readonly System.Collections.Generic.List<Workbook> _open = new System.Collections.Generic.List<Workbook>();

    /// <summary>Opens the file for reading as Excel would; the further arguments are Excel's open
    /// options and are not used. A missing file throws as in Excel.</summary>
    public Workbook Open(string filename, params object[] options)
    {
      if (!File.Exists(filename)) throw new COMException($"'{filename}' could not be found.");
      var workbook = new Workbook(this, File.Open(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
      _open.Add(workbook);
      return workbook;
    }

    internal void Closed(Workbook workbook) => _open.Remove(workbook);

    internal void CloseAll()
    {
      foreach (var workbook in _open.ToArray()) workbook.Close(false);
    }
  }

  public class Workbook
  {
    readonly Workbooks _owner;
    readonly Stream _file;

    internal Workbook(Workbooks owner, Stream file) { _owner = owner; _file = file; }

    /// <summary>Closes the file; nothing is ever changed, so there is nothing to save.</summary>
    public void Close(object saveChanges)
    {
      _file.Dispose();
      _owner.Closed(this);
    }
  }
}
