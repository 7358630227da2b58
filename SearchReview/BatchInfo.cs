/*
 * Keeps a batch's summary (user, comment, save time, sample and peak counts) in a small key=value
 * text file under the data path's SearchReview folder. SetExtension fills the static suffixes that
 * both file-name builders append, so it must run before names are built if the suffixes are to
 * appear. ReadFromFile and SaveToFile both wrap their work in StorageCulture, so values are
 * written and parsed under one fixed culture.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Lanraren.Grid;

namespace SearchReview
{
    public class BatchInfo
    {
        public static String InfoFileExtension;
        public static String BatchFileExtension;

        public static String BatchFolder => "SearchReview";


        [GridColumn("Batch"), GridToolTip("Batch name"), GridReadOnly]
        public String Name { get; set; }

        [GridColumn("Data path"), GridToolTip("Path to the folder where the datafiles (.D) are"), GridReadOnly]
        public String DataPath { get; set; }

        [GridColumn("User"), GridToolTip("User that last saved the batch"), GridReadOnly]
        public String LastUser { get; set; }

        [GridColumn("Comment"), GridToolTip("Comment entered when the batch was saved"), GridReadOnly]
        public String LastComment { get; set; }

        [GridColumn("Saved"), GridToolTip("Last saved date and time"), GridFormat("yyyy-MM-dd HH:mm:ss"), GridReadOnly]
        public DateTime LastSaved { get; set; }

        [GridColumn("Samples"), GridToolTip("Sample count"), GridReadOnly]
        public Int32 SampleCount { get; set; }

        [GridColumn("Peaks"), GridToolTip("Peak count"), GridReadOnly]
        public Int32 PeakCount { get; set; }


        public BatchInfo(String dataPath, String name)
        {
            DataPath = dataPath;
            Name = name;
        }

        public Boolean ReadFromFile()
        {
            // Returns false without touching any property when the info file is absent.
            var file = new FileInfo(GetFullInfoFileName(DataPath, Name));
            if (!file.Exists) return false;

            using (new StorageCulture())
            {
                var lines = File.ReadAllLines(file.FullName);
                foreach (var li in lines)
                {
                    // Splits on the first '=' only, so a comment containing '=' stays whole; lines
                    // with no '=', such as the section header, are skipped.
                    var cols = li.Split(new Char[] { '=' }, 2);
                    if (cols.Length < 2) continue;
                    // Unknown keys, including the Name line that SaveToFile writes, are ignored;
                    // Name keeps the constructor's value.
                    switch (cols[0])
                    {
                        case "LastUser":
                            LastUser = cols[1];
                            break;

                        case "LastComment":
                            LastComment = cols[1];
                            break;

                        case "LastSaved":
                            // An unparsable date falls back to the file's last write time, and
                            // unparsable counts become 0.
                            LastSaved = DateTimeExtensions.TryParse(cols[1], out var d) ? d : file.LastWriteTime;
                            break;

                        case "SampleCount":
                            SampleCount = Int32.TryParse(cols[1], out var i1) ? i1 : 0;
                            break;

                        case "PeakCount":
                            PeakCount = Int32.TryParse(cols[1], out var i2) ? i2 : 0;
                            break;
                    }
                }
            }

            return true;
        }

        public void SaveToFile()
        {
            using (new StorageCulture())
            {
                var lines = new List<String>
                {
                    "[BatchInfo]",
                    $"Name={Name}",
                    $"LastUser={LastUser}",
                    $"LastComment={LastComment}",
                    $"LastSaved={LastSaved.ToNumbers()}",
                    $"SampleCount={SampleCount}",
                    $"PeakCount={PeakCount}"
                };

                var file = new FileInfo(GetFullInfoFileName(DataPath, Name));
                if (file.Exists) file.Delete();
                File.WriteAllLines(file.FullName, lines);
            }
        }

        public static String GetFullInfoFileName(String dataPath, String fileNameWithoutExtension)
        {
            // e.g. dataPath D:\data, name run1 and prefix .sr give D:\data\SearchReview\run1.sri;
            // unlike the batch-file builder, this one does no blank check.
            return Path.Combine(dataPath, BatchFolder, fileNameWithoutExtension) + InfoFileExtension;
        }

        public static String GetFullBatchFileName(String dataPath, String fileNameWithoutExtension)
        {
            // Returns null when either part is blank rather than building a path from it.
            return String.IsNullOrWhiteSpace(dataPath) || String.IsNullOrWhiteSpace(fileNameWithoutExtension) ? null : Path.Combine(dataPath, BatchFolder, fileNameWithoutExtension) + BatchFileExtension;
        }

        public static void SetExtension(String extensionPrefix)
        {
            // Both suffixes share the prefix and differ only in the last letter: i for info files
            // and b for batch files.
            InfoFileExtension = extensionPrefix + "i";
            BatchFileExtension = extensionPrefix + "b";
        }
    }
}
