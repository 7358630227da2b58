/*
 * Writes peaks into a library XML file as new compound and spectrum entries, and removes compounds
 * that match search hits from editable library files. Both public methods follow the same cycle.
 * They flag libraries for reload, build a typed dataset with two extra Double columns and read the
 * existing file with constraints off. They then make sure a dataset row and a library row exist,
 * change the rows, and rewrite the generated XML with a fixed declaration and root element.
 * AppendCompound builds the rows for each peak on behalf of Append.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Agilent.MassSpectrometry.DataAnalysis;
using SearchReview.AppSettingsCore;

namespace SearchReview
{
	public class AppendLibrary
	{
		/// <summary>
		/// Extra Compound columns added at run time; AppendCompound writes the same rounded
		/// retention index into both of them and into RetentionIndex.
		/// </summary>
		public static string RetentionTimeColumnName = "RetentionTimeRTL";
		public static string UserIndexColumnName = "UserIndex";

	    /// <summary>
	    /// Adds one compound per peak to fileName, creating the file when it does not exist; the
	    /// whole file is read and rewritten on each call.
	    /// </summary>
	    public static void Append(string fileName, IEnumerable<Peak> peaks)
		{
			SpectrumSearch.SetReloadLibrariesFlag();

			var librarySet = new NewDataSet();
			librarySet.DataSetName = "LibraryDataSet";
			var compoundTable = librarySet.Compound;
			// Columns are added before reading so the read can fill them, and only when absent,
			// because adding an existing column name throws DuplicateNameException.
			if (!compoundTable.Columns.Contains(RetentionTimeColumnName))
				compoundTable.Columns.Add(RetentionTimeColumnName, typeof(Double));
			if (!compoundTable.Columns.Contains(UserIndexColumnName))
				compoundTable.Columns.Add(UserIndexColumnName, typeof(Double));

			if (File.Exists(fileName))
			{
				// Constraints are turned off before reading so file content that breaks keys or
				// relations in the typed schema can still be loaded.
				librarySet.EnforceConstraints = false;
				librarySet.ReadXml(fileName);
			}

			var dataSetTable = librarySet.LibraryDataSet;
			// A new file gets one dataset row with the value "2" and one library row named after
			// the file without extension; an existing file reuses its first rows, and every new
			// compound is attached to that first library row.
			var librarySetRow = dataSetTable.Count > 0 ? dataSetTable[0] : dataSetTable.AddLibraryDataSetRow("2");
			var libraryTable = librarySet.Library;
			var libraryRow = libraryTable.Count > 0 ? libraryTable[0] : libraryTable.AddLibraryRow(librarySetRow, DateTime.Now, "", false, DateTime.Now, Path.GetFileNameWithoutExtension(fileName), ProductNameService.ProductName);

			foreach (var peak in peaks)
			{
				AppendCompound(peak, librarySet, libraryRow);
			}

			// GetXml emits no declaration, so one is inserted at index 0; the generated opening
			// element moves to index 1 and is replaced by one carrying SchemaVersion and the
			// namespace, and RemoveAt(2) drops the line that followed it.
			var strings = librarySet.GetXml().Split(new string[] { Environment.NewLine}, StringSplitOptions.None).ToList();
			strings.Insert(0, "<?xml version=\"1.0\" encoding=\"utf-8\"?>");
			strings[1] = "<LibraryDataSet SchemaVersion=\"2\" xmlns=\"Quantitation.LibraryDatabase\">";
			strings.RemoveAt(2);
			// Every line containing the closing tag is removed, then a single closing tag is
			// appended as the last line.
			strings.RemoveAll(l => l.Contains("</LibraryDataSet>"));
			strings.Add("</LibraryDataSet>");

			File.WriteAllLines(fileName, strings, System.Text.Encoding.UTF8);
		}

		/// <summary>
		/// Builds one Compound row and one child Spectrum row for a peak and stamps the library
		/// row's edit time; the compound is linked to libraryRow before it is added to the table.
		/// </summary>
		private static void AppendCompound(Peak peak, NewDataSet libraryDataSet, NewDataSet.LibraryRow libraryRow)
		{
			SpectrumSearch.SetReloadLibrariesFlag();
	        libraryRow.LastEditDateTime = DateTime.Now;

			var compoundTable = libraryDataSet.Compound;
			var spectrumTable = libraryDataSet.Spectrum;

			var compoundRow = compoundTable.NewCompoundRow();
			compoundRow.LibraryRow = libraryRow;
			compoundTable.AddCompoundRow(compoundRow);

			// Boiling and melting points start as null; BoilingPoint is set again below only when
			// the peak has a name.
			compoundRow.SetBoilingPointNull();
			compoundRow.SetMeltingPointNull();

			// Name, CAS, ring count and formula are written only when the peak has a compound
			// name. Each nonblank or nonzero extra field adds a suffix in this order, e.g. name
			// "X" with JalmetoFema 12 and JalmetoRrf 0.5 gives "X (=Fema : 12) (=RRF 0.50000)".
			if (!String.IsNullOrWhiteSpace(peak.CompoundName))
			{
				var name = "";

				if (!String.IsNullOrWhiteSpace(peak.CompoundName))
					name = peak.CompoundName;

				if (!String.IsNullOrWhiteSpace(peak.JalmetoIupac))
					name += " (=" + peak.JalmetoIupac + ")";

				if (peak.JalmetoFema != 0)
					name += String.Format(" (=Fema : {0})", peak.JalmetoFema);

				if (peak.JalmetoItemNumber != 0)
					name += String.Format(" (= Item Number : {0})", peak.JalmetoItemNumber);

				if (peak.JalmetoRrf != 0)
					name += String.Format(" (=RRF {0:F5})", peak.JalmetoRrf);

				if (peak.JalmetoCid != 0)
					name += String.Format(" (=CID-{0})", peak.JalmetoCid);

				if (peak.JalmetoCoc != 0)
					name += String.Format(" (=COC-{0})", peak.JalmetoCoc);

				if (!String.IsNullOrWhiteSpace(name))
					compoundRow.CompoundName = name;

				if (!String.IsNullOrWhiteSpace(peak.Cas))
					compoundRow.CASNumber = peak.Cas;

				compoundRow.BoilingPoint = peak.AromaticRingCount; // a way of a storing ring-count value

				if (!String.IsNullOrWhiteSpace(peak.Formula))
				{
					compoundRow.Formula = peak.Formula;
					// Stores the average mass computed from the formula; if the dictionary throws,
					// MolecularWeight is left unset here. A positive, non-NaN peak.Mw later
					// overwrites this value.
					try
					{
						double monoisotopicMw, averageMw, nominalMw;
						ChemDataDictionaryStore.Dictionary.GetFormulaMass(compoundRow.Formula, out monoisotopicMw, out averageMw, out nominalMw);
						compoundRow.MolecularWeight = averageMw;
					}
					catch (Exception)
					{
					}
				}
			}

			// Description records sample, instrument, source file name and the current OS user.
			compoundRow.Description = "Sample:" + peak.Chromatogram.Sample.SampleName + " Instrument:" + peak.Chromatogram.Sample.Instrument + " File:" + Path.GetFileNameWithoutExtension(peak.Chromatogram.Sample.FileNameWithoutExtension) + " User:" + Environment.UserName;

            // A NaN retention index clears all three index columns.
            if (Double.IsNaN(peak.Ri))
            {
                compoundRow.SetRetentionIndexNull();
                compoundRow[RetentionTimeColumnName] = DBNull.Value;
                compoundRow[UserIndexColumnName] = DBNull.Value;
            }
            else
            {
                // Rounds Ri half up (for non-negative Ri, since the cast truncates toward zero)
                // and packs RiQuality in as tenths: Ri 1234.6 with RiQuality 7 gives 1235 + 0.7 =
                // 1235.7. A RiQuality of 10 or more spills into the integer part.
                var riSpin = (Int32)(peak.Ri + 0.5) + (peak.RiQuality / 10.0);
                compoundRow.RetentionIndex = riSpin;
                compoundRow[RetentionTimeColumnName] = riSpin;
                compoundRow[UserIndexColumnName] = riSpin;
            }

			if (!Double.IsNaN(peak.Mw) && peak.Mw > 0)
				compoundRow.MolecularWeight = peak.Mw;

			compoundRow.LastEditDateTime = DateTime.Now;

			var spectrumRow = spectrumTable.NewSpectrumRow();
			spectrumRow.CompoundRowParent = compoundRow;
			spectrumTable.AddSpectrumRow(spectrumRow);

			// Abundances are scaled relative to the spectrum Height, so a point equal to Height
			// becomes 9.999: Y 500 with Height 1000 gives 4.9995.
			var points = peak.Spectrum.SpectrumPoints.DataPoints;
			var abundances = points.Select(p => p.Y/peak.Spectrum.SpectrumPoints.Height*9.999).ToArray();
			var mzvalues = points.Select(p => p.X).ToArray();

			spectrumRow.Origin = Path.GetFileNameWithoutExtension(peak.Chromatogram.Sample.FileNameWithoutExtension) ?? "";
			spectrumRow.Owner = Environment.UserName ?? "";
			spectrumRow.ScanType = "Scan";

			spectrumRow.InstrumentType = "MS";
			spectrumRow.SeparationType = "GC";
			spectrumRow.IonizationType = "EI";
			spectrumRow.UserDefined = "";
			spectrumRow.IonPolarity = "Positive";
			spectrumRow.IonizationEnergy = 70;
			spectrumRow.AcqRetentionTime = peak.Rt;

			// LowestMz and HighestMz take the first and last points, so the points must be in
			// ascending m/z order; an empty spectrum makes First and Max throw
			// InvalidOperationException.
			spectrumRow.NumberOfPeaks = mzvalues.Length;
			spectrumRow.AbundanceValues = Base64Converter.ToBase64(abundances);
			spectrumRow.MzValues = Base64Converter.ToBase64(mzvalues);
			spectrumRow.LowestMz = mzvalues.First();
			spectrumRow.HighestMz = mzvalues.Last();

		    // The base peak is the largest scaled abundance; on a tie, IndexOf picks the earliest
		    // point.
		    var abundanceValue = abundances.Max();
            spectrumRow.BasePeakAbundance = abundanceValue;
		    spectrumRow.BasePeakMZ = mzvalues[Array.IndexOf(abundances, abundanceValue)];
			spectrumRow.LastEditDateTime = DateTime.Now;
		}

		/// <summary>
		/// Removes the compound each hit refers to from its library file, with one
		/// read-modify-write pass per distinct file.
		/// </summary>
		public static void Delete(IEnumerable<Hit> hits)
		{
			SpectrumSearch.SetReloadLibrariesFlag();

			var hitsByLibrary = hits.GroupBy(h => h.LibraryFileName).ToList();
			var libraries = LibraryDefinitionList.FromCache();
			foreach (var hitByLibrary in hitsByLibrary)
			{
				var fileName = hitByLibrary.Key;
				// Files that the cached library definitions do not list as editable (paths
				// compared case-insensitively) and files missing on disk are skipped silently.
				if (!libraries.Any(l => l.AllowEdit && String.Equals(l.FileName, fileName, StringComparison.OrdinalIgnoreCase)))
					continue;

			    if (!File.Exists(fileName))
			        continue;

			    var deleteHits = hitByLibrary.ToList();
			    var libraryDataSet = new NewDataSet();
			    libraryDataSet.DataSetName = "LibraryDataSet";
			    var compoundTable = libraryDataSet.Compound;
			    if (!compoundTable.Columns.Contains(RetentionTimeColumnName))
			        compoundTable.Columns.Add(RetentionTimeColumnName, typeof (Double));
			    if (!compoundTable.Columns.Contains(UserIndexColumnName))
			        compoundTable.Columns.Add(UserIndexColumnName, typeof (Double));
			    libraryDataSet.EnforceConstraints = false;
			    libraryDataSet.ReadXml(fileName);
			    
                var dataSetTable = libraryDataSet.LibraryDataSet;
			    var librarySetRow = dataSetTable.Count > 0 ? dataSetTable[0] : dataSetTable.AddLibraryDataSetRow("2");
			    var libraryTable = libraryDataSet.Library;
			    var libraryRow = libraryTable.Count > 0 ? libraryTable[0] : libraryTable.AddLibraryRow(librarySetRow, DateTime.Now, "", false, DateTime.Now, Path.GetFileNameWithoutExtension(fileName), ProductNameService.ProductName);

			    foreach (var hit in deleteHits)
			    {
			        // A compound must match both the hit's EntryID and its exact ordinal name;
			        // only the first match is deleted, and hits with no match are ignored.
			        var cr = libraryDataSet.Compound.Rows.Cast<NewDataSet.CompoundRow>().FirstOrDefault(r => r.CompoundID == hit.EntryID && String.Equals(r.CompoundName, hit.CompoundName));
			        if (cr == null)
			            continue;
			        cr.Delete();
			    }

			    // AcceptChanges commits the deletions so the rows are removed from the table
			    // before the XML is generated.
			    libraryDataSet.AcceptChanges();

			    // Same header and closing-tag rewrite as in Append.
			    var strings = libraryDataSet.GetXml().Split(new string[] {Environment.NewLine}, StringSplitOptions.None).ToList();
			    strings.Insert(0, "<?xml version=\"1.0\" encoding=\"utf-8\"?>");
			    strings[1] = "<LibraryDataSet SchemaVersion=\"2\" xmlns=\"Quantitation.LibraryDatabase\">";
			    strings.RemoveAt(2);
			    strings.RemoveAll(l => l.Contains("</LibraryDataSet>"));
			    strings.Add("</LibraryDataSet>");

			    File.WriteAllLines(fileName, strings, System.Text.Encoding.UTF8);
			}
		}
	}
}
