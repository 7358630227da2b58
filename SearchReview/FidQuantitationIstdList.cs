/*
 * Manages the internal standard table for FID quantitation, which is read from and written to a
 * TSV file at an application path. A static cached instance serves shared reads. Loading links
 * each row back to its list, and edits through AddNewItem or a row's SetModified set the Modified
 * flag, which raises OnModified.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Lanraren.Grid;
using SearchReview;
using TenTec.Windows.iGridLib;

namespace SearchReview
{
  public class FidQuantitationIstdList : List<FidQuantitationIstd>
  {
    private static DateTime _cacheFileTime;
    private static FidQuantitationIstdList _cached;
    
    bool _modified;
    /// <summary>
    /// The setter raises OnModified on every assignment, even when the value does not change.
    /// </summary>
    public bool Modified { get => _modified; set { _modified = value; OnModified?.Invoke(this, EventArgs.Empty); } }
    public EventHandler OnModified { get; set; }

    void WriteToFile(string fileName)
    {
      new TsvWriter<FidQuantitationIstd>().WriteToFile(this, fileName);
      Modified = false;
    }
    public void WriteToFile()
    {
      WriteToFile(AppSettingsCore.AppPaths.FidQuantitationIstdListFileName);
    }
    public static FidQuantitationIstdList FromFile()
    { 
      var newList = new FidQuantitationIstdList();
      newList.LoadFromFile();
      return newList;
    }
    
    /// <summary>
    /// Replaces the contents from the file, sets each row's List, and clears Modified. An empty
    /// file yields one row with the property initializer values, such as Methyl octanoate with
    /// factor 1 and concentration 1. In that case Modified is left true because AddNewItem sets it.
    /// </summary>
    public void LoadFromFile()
    {
      var reader = new TsvReader<FidQuantitationIstd>();
      Clear();
      AddRange(reader.ReadFromFile(AppSettingsCore.AppPaths.FidQuantitationIstdListFileName));
      ForEach(i => i.List = this);
      Modified = false;
      if (Count < 1) AddDefaultItem();
    }
    
    /// <summary>
    /// Loads on the first call and then returns the same instance until RefreshCache replaces it,
    /// so edits to that instance are seen by all callers.
    /// </summary>
    public static FidQuantitationIstdList FromCache() 
    {
      if (_cached == null) RefreshCache();
      return _cached; 
    }
    public static void RefreshCache() 
    {
      var file = new FileInfo(AppSettingsCore.AppPaths.FidQuantitationIstdListFileName);
      _cached = FromFile(); 
      _cacheFileTime = file.LastWriteTime; 
    }

    public FidQuantitationIstd AddNewItem()
    {
      var newItem = new FidQuantitationIstd(this);
      Add(newItem);
      Modified = true;
      return newItem;
    }

    public void AddDefaultItem()
    { 
      AddNewItem().SetDefaultValues();
    }
  }

  public class FidQuantitationIstd 
  {
    public FidQuantitationIstdList List;
    public object LockObj = new object();
    // Persisted
    [GridColumn("On")]
    [GridToolTip("Enabled")]
    [Tsv(null)]
    public bool Enabled { get; set; } = true;

    [GridColumn("Compound")]
    [GridToolTip("Compound name")]
    [Tsv(null)]
    public string CompoundName { get; set; } = "Methyl octanoate";

    [GridColumn("Abbr")]
    [GridToolTip("Abbreviation")]
    [Tsv(null)]
    public string Abbreviation { get; set; } = "MO";

    [GridColumn("CAS")]
    [GridContentAlign(iGContentAlignment.MiddleCenter)]
    [GridToolTip("CAS number")]
    [Tsv(null)]
    public string Cas { get; set; } = "111-11-5";

    /// <summary>
    /// The zero section of the format is just #, so a factor of 0 shows as an empty cell; the same
    /// applies to Concentration.
    /// </summary>
    [GridColumn("MOFactor")]
    [GridToolTip("Relative response factor, compared to Methyl octanoate")]
    [GridFormat("0.00000;#;#")]
    [Tsv(null)]
    public double MoFactor { get; set; } = 1;

    [GridColumn("Conc")]
    [GridToolTip("ISTD concentration")]
    [GridFormat("0.000;#;#")]
    [Tsv(null)]
    public double Concentration { get; set; } = 1;

    public FidQuantitationIstd()
    {
    }
    public FidQuantitationIstd(FidQuantitationIstdList list)
    {
      List = list;
    }
    /// <summary>
    /// Needs List to be set. Rows read by the TSV reader get it in LoadFromFile, and rows from
    /// AddNewItem get it through the list constructor.
    /// </summary>
    public void SetModified()
    {
      List.Modified = true;
    }

    [GridColumn("Comment")]
    [GridToolTip("User comment")]
    [Tsv(null)]
    public string Comment { get; set; }

    public void SetDefaultValues()
    {
    }

  }
}
