/*
 * Looks up molecule structure data by CAS number across the structure files of the configured
 * libraries and draws it. Reader setup is lazy and shared through static fields. The static
 * constructor must create the folder map before the singleton, because the instance constructor
 * already runs setup against that map. ReloadStructureFiles empties the cache so the next lookup
 * rebuilds the readers.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;

namespace SearchReview
{
	public class ChemicalStructure
	{
		public static ChemicalStructure Instance;

		public ChemicalStructure()
		{
			SetupStructureLibrary();
		}

		static ChemicalStructure()
		{
			_strucFolders = new Dictionary<long, string>();
			Instance = new ChemicalStructure();
		}

		/// <summary>
		/// Readers are tried in order and the first non-null result wins; a reader that throws is
		/// skipped. With no readers, or when every reader throws, the result is string.Empty.
		/// </summary>
		public string GetMolDataByCas(string cas)
		{
			SetupStructureLibrary();

			var moldata = string.Empty;
			foreach (var reader in _strucReaders)
			{
				try
				{
					moldata = reader.ReadStructureData(cas);
					if (moldata != null)
						break;
				}
				catch
				{
				}
			}
			return moldata;
		}

		public void Draw(Graphics graphics, string molData, Color color, Rectangle rect)
		{
			var viewer = new MolStructureViewer();
			viewer.Draw(graphics, molData, color, rect);
		}

		/// <summary>
		/// Clearing the folder map makes the next SetupStructureLibrary call rebuild the readers
		/// from the current library list.
		/// </summary>
		public void ReloadStructureFiles()
		{
			_strucFolders.Clear();
			_strucReaders.ForEach(r=>r.Dispose());
			_strucReaders.Clear();
		}

		/// <summary>
		/// Since the sdbs don't store the folder they were loaded from, make a collection out of the filesize-to-foldername and use that. Provides/allows sharing of dictionary entries.
		/// </summary>
		private static Dictionary<long, string> _strucFolders;
        private void SetupStructureLibrary()
        {
            // Only an empty map triggers a rebuild, so when no library has a subset.sdb the scan
            // repeats on every lookup.
            if (_strucFolders.Any())
                return;

			var ls = LibraryDefinitionList.FromCache();
			//Go to libraries to try to find it
            foreach (var library in ls)
			{
                var fileInfo =new FileInfo(Path.Combine(library.FileName, "subset.sdb"));
                if (!fileInfo.Exists)
                    continue;

                var len = fileInfo.Length;
                // The first folder seen for a given file length is kept; later libraries whose
                // subset.sdb has the same length are not read.
                if (!_strucFolders.ContainsKey(len))
                {
                    _strucFolders.Add(len, library.FileName);
                }
			}

            _strucReaders = new List<StructureReader>();

            foreach (var folderName in _strucFolders.Values)
            {
                if (!Directory.Exists(folderName))
                    continue;

                try
                {
                    var strucReader = new StructureReader(folderName);
                    // Readers without structure info, and folders whose reader throws while
                    // opening, are left out.
                    if (!strucReader.GotStructureInfo)
                        continue;
                    _strucReaders.Add(strucReader);
                }
                catch
                {
                }
            }
        }
        private static List<StructureReader> _strucReaders;

	}
}
