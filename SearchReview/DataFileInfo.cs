/*
 * Holds the metadata of one acquisition data folder as a grid row, and each displayed property
 * carries its column, tooltip, format and read-only attributes. FileName is the path of the data
 * folder, and the derived properties read the file system on every access. Two import methods fill
 * the rest from XML inside the AcqData subfolder: ImportFromSampleInfoValues reads sample_info.xml
 * and the TIC and FID RI calibrations, and ImportFromSequenceValues reads the first row of
 * sequence.xml. Each returns quietly when its file is absent. Properties both set keep the values
 * of whichever import ran last.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Lanraren.Grid;
using Lanraren.Logging;

namespace SearchReview
{
    /// <summary>
    /// FileName must be set before any derived property or import method is used, because each of
    /// them builds its paths from it.
    /// </summary>
    public class DataFileInfo
    {
        /// <summary>
        /// The data "file" is a folder with this extension, which is why FileName is combined with
        /// sub-paths and passed to Directory calls below.
        /// </summary>
        public const string FileExtension = ".d";

        /// <summary>
        /// Subfolder of the data folder that holds the XML files read by both import methods.
        /// </summary>
        public const string AcqDataFolder = "AcqData";
        public const string DevicesXml = "devices.xml";
        public const string SampleInfoXml = "sample_info.xml";
        public const string SequenceXml = "sequence.xml";

        public string FileName { get; set; }

        /// <summary>
        /// Strips folder and extension, so a FileName of C:\runs\S01.d shows as S01.
        /// </summary>
        [GridColumn("File")]
        [GridToolTip("Data file name")]
        [GridReadOnly]
        public string FileNameWithoutExtension { get { return Path.GetFileNameWithoutExtension(FileName); } }

        [GridColumn("Copy result")]
        [GridToolTip("Result of copy action")]
        [GridReadOnly]
        public string CopyResult { get; set; }

        /// <summary>
        /// True when the AcqData subfolder does not exist and false when it does. This is a
        /// directory check made each time the grid reads the value.
        /// </summary>
        [GridColumn("T")]
        [GridToolTip("Translation will be attempted, missing MassHunter AcqData sub folder")]
        [GridReadOnly]
        public bool MassHunterData { get => !Directory.Exists(Path.Combine(FileName, AcqDataFolder)); }

        [GridColumn("B")]
        [GridToolTip("Is the sample already in the Batch")]
        [GridReadOnly]
        public bool InBatch { get; set; }

        [GridColumn("Type")]
        [GridToolTip("Sample type")]
        [GridReadOnly]
        public string SampleType { get; set; }

        [GridColumn("Level")]
        [GridToolTip("Level name")]
        [GridReadOnly]
        public string LevelName { get; set; }

        [GridColumn("TIC")]
        [GridToolTip("Contains a TIC signal")]
        [GridReadOnly]
        public bool ContainsTic { get; set; }

        [GridColumn("TRI")]
        [GridToolTip("Valid TIC RI calibration")]
        [GridReadOnly]
        public bool TicRiCalValid { get; set; }

        [GridColumn("FID")]
        [GridToolTip("Contains an FID signal")]
        [GridReadOnly]
        public bool ContainsFid { get; set; }

        [GridColumn("FRI")]
        [GridToolTip("Valid FID RI calibration")]
        [GridReadOnly]
        public bool FidRiCalValid { get; set; }

        /// <summary>
        /// Custom format sections are positive;negative;zero, so 1.5 shows as 1.5000, and zero
        /// shows blank because "#" prints no digits for 0.
        /// </summary>
        [GridColumn("Dil")]
        [GridToolTip("Dilution factor")]
        [GridFormat("0.0000;#;#")]
        [GridReadOnly]
        public double Dilution { get; set; }

        [GridColumn("Amount")]
        [GridToolTip("Sample amount")]
        [GridFormat("0.0000;#;#")]
        [GridReadOnly]
        public double Amount { get; set; }

        /// <summary>
        /// Filled from the sample info acquisition time, or from the folder's creation time when
        /// that time cannot be parsed.
        /// </summary>
        [GridColumn("Acquired")]
        [GridToolTip("Date time when data was acquired")]
        [GridFormat("yyyy-MM-dd HH:mm:ss")]
        [GridReadOnly]
        public DateTime AcqDateTime { get; set; }

        [GridColumn("Sample")]
        [GridToolTip("Sample name")]
        [GridReadOnly()]
        public string SampleName { get; set; }

        [GridColumn("Operator")]
        [GridToolTip("Acquisition operator")]
        [GridReadOnly]
        public string OperatorName { get; set; }

        [GridColumn("Instrument")]
        [GridToolTip("Instrument name")]
        [GridReadOnly]
        public string Instrument { get; set; }

        [GridColumn("Info")]
        [GridToolTip("sample information")]
        [GridReadOnly]
        public string SampleInformation { get; set; }

        [GridColumn("Comment")]
        [GridToolTip("sample comment")]
        [GridReadOnly]
        public string Comment { get; set; }

        [GridColumn("AcqMethod")]
        [GridToolTip("AcqMethod")]
        [GridReadOnly]
        public string AcqMethod { get; set; }

        [GridColumn("AcqMethodPath")]
        [GridToolTip("AcqMethodPath")]
        [GridReadOnly]
        public string AcqMethodPath { get; set; }

        [GridColumn("UserDef")]
        [GridToolTip("User defined")]
        [GridReadOnly]
        public string UserDefined { get; set; }

        [GridColumn("UserDef1")]
        [GridToolTip("User defined 1")]
        [GridReadOnly]
        public string UserDefined1 { get; set; }

        [GridColumn("UserDef2")]
        [GridToolTip("User defined 2")]
        [GridReadOnly]
        public string UserDefined2 { get; set; }

        [GridColumn("UserDef3")]
        [GridToolTip("User defined 3")]
        [GridReadOnly]
        public string UserDefined3 { get; set; }

        [GridColumn("UserDef4")]
        [GridToolTip("User defined 4")]
        [GridReadOnly]
        public string UserDefined4 { get; set; }

        [GridColumn("UserDef5")]
        [GridToolTip("User defined 5")]
        [GridReadOnly]
        public string UserDefined5 { get; set; }

        [GridColumn("UserDef6")]
        [GridToolTip("User defined 6")]
        [GridReadOnly]
        public string UserDefined6 { get; set; }

        [GridColumn("UserDef7")]
        [GridToolTip("User defined 7")]
        [GridReadOnly]
        public string UserDefined7 { get; set; }

        [GridColumn("UserDef8")]
        [GridToolTip("User defined 8")]
        [GridReadOnly]
        public string UserDefined8 { get; set; }

        [GridColumn("UserDef9")]
        [GridToolTip("User defined 9")]
        [GridReadOnly]
        public string UserDefined9 { get; set; }

        [GridColumn("Barcode")]
        [GridToolTip("Barcode")]
        [GridReadOnly]
        public string Barcode { get; set; }

        [GridColumn("ExpectedBarcode")]
        [GridToolTip("Expected barcode")]
        [GridReadOnly]
        public string ExpectedBarcode { get; set; }

        [GridColumn("PlateCode")]
        [GridToolTip("Plate code")]
        [GridReadOnly]
        public string PlateCode { get; set; }

        [GridColumn("RackCode")]
        [GridToolTip("Rack code")]
        [GridReadOnly]
        public string RackCode { get; set; }

        [GridColumn("PlatePosition")]
        [GridToolTip("Plate position")]
        [GridReadOnly]
        public string PlatePosition { get; set; }

        [GridColumn("SamplePosition")]
        [GridToolTip("SamplePosition")]
        [GridReadOnly]
        public string SamplePosition { get; set; }

        [GridColumn("Vial")]
        [GridToolTip("Vial")]
        [GridReadOnly]
        public string Vial { get; set; }

        /// <summary>
        /// Parent folder of the data folder, so C:\runs\S01.d gives C:\runs.
        /// </summary>
        public string DataPath { get { return Path.GetDirectoryName(FileName); } }


        /// <summary>
        /// Copies sample-level values from AcqData\sample_info.xml into this row, then loads both
        /// RI calibrations to set the TRI and FRI flags.
        /// </summary>
        public void ImportFromSampleInfoValues()
        {
            var sampleInfoXml = Path.Combine(FileName, AcqDataFolder, SampleInfoXml);
            // Without sample_info.xml nothing is touched, including the RI calibration flags,
            // which keep their previous values.
            if (!File.Exists(sampleInfoXml))
                return;

            var sampleInfoDataSet = new SampleInfoDataSet();
            sampleInfoDataSet.ReadXml(sampleInfoXml);

            SampleName = sampleInfoDataSet.SampleName;
            Comment = sampleInfoDataSet.Comment;
            OperatorName = sampleInfoDataSet.OperatorName;
            SampleType = sampleInfoDataSet.SampleType;

            DateTime acqDateTime;
            // Falls back to the folder's creation time when no acquisition time can be read.
            AcqDateTime = sampleInfoDataSet.TryGetAcqTime(out acqDateTime) ? acqDateTime : Directory.GetCreationTime(FileName);

            double sampleAmount;
            // Amount and Dilution change only when they parse. Otherwise they keep their earlier
            // value, which is 0 for a new instance and shows blank in the grid.
            if (sampleInfoDataSet.TryGetSampleAmount(out sampleAmount))
                Amount = sampleAmount;

            double dilution;
            if (sampleInfoDataSet.TryGetDilution(out dilution))
                Dilution = dilution;

            Instrument = sampleInfoDataSet.InstrumentName;
            Barcode = sampleInfoDataSet.Barcode;
            ExpectedBarcode = sampleInfoDataSet.ExpectedBarcode;
            SamplePosition = sampleInfoDataSet.SamplePosition;
            AcqMethod = sampleInfoDataSet.Method;
            RackPosition = sampleInfoDataSet.RackPosition;
            PlatePosition = sampleInfoDataSet.PlatePosition;
            RackCode = sampleInfoDataSet.RackCode;
            PlateCode = sampleInfoDataSet.PlateCode;

            // A TIC calibration and an FID calibration are each read for the same data folder.
            // Only their IsValid results are kept.
            var ticRiCal = new RiCal(FileName, ChromatogramType.Tic);
            ticRiCal.ReadFromFile_WithKovats();
            var fidRiCal = new RiCal(FileName, ChromatogramType.Fid);
            fidRiCal.ReadFromFile_WithKovats();
            TicRiCalValid = ticRiCal.IsValid;
            FidRiCalValid = fidRiCal.IsValid;
        }

        /// <summary>
        /// Set only from sample info. It has no grid attributes, so it is not one of the displayed
        /// columns.
        /// </summary>
        public string RackPosition { get; set; }

        /// <summary>
        /// Copies run-level values from the first row of AcqData\sequence.xml. Comment, SampleType,
        /// AcqMethod, SamplePosition, PlatePosition, RackCode, PlateCode and ExpectedBarcode
        /// overlap with ImportFromSampleInfoValues, so calling this one afterwards replaces those
        /// values.
        /// </summary>
        public void ImportFromSequenceValues()
        {
            var sequenceXml = Path.Combine(FileName, AcqDataFolder, SequenceXml);
            if (!File.Exists(sequenceXml))
                return;

            var sequenceDataSet = new SequenceDataSet();
            var xml = File.ReadAllText(sequenceXml);
            // XML Schema booleans accept only lowercase true/false (or 1/0), so capitalised quoted
            // values are lowered before the typed dataset parses them. Any double-quoted "True" or
            // "False" in the file is changed, not just boolean attributes.
            xml = xml.Replace("\"False\"", "\"false\"").Replace("\"True\"", "\"true\"");
            // Parsing the rewritten text from memory leaves the file on disk unchanged.
            using (var xmlstream = new MemoryStream(Encoding.UTF8.GetBytes(xml)))
            {
                try
                {
                    sequenceDataSet.ReadXml(xmlstream);
                }
                catch (Exception ex)
                {
                    // A file that does not parse is logged with the message and the data file
                    // name. The method then returns without changing any property.
                    Logging.Debug(ex.Message + " " + FileNameWithoutExtension, "ImportFromSequenceValues");
                    return;
                }
                xmlstream.Close();
            }

            var sequenceRows = sequenceDataSet.Sequence;

            // Only the first sequence row is used, and an empty table leaves every property as it
            // was.
            var sequenceRow = sequenceRows.FirstOrDefault();
            if (sequenceRow == null)
                return;

            // These assignments copy the row's values as they are, without checking for empty
            // values.
            SampleInformation = sequenceRow.SampleInformation;
            Comment = sequenceRow.Comment;
            AcqMethod = sequenceRow.AcqMethodFileName;
            AcqMethodPath = sequenceRow.AcqMethodPathName;
            LevelName = sequenceRow.LevelName;
            SampleType = sequenceRow.SampleType;
            UserDefined = sequenceRow.UserDefined;
            UserDefined1 = sequenceRow.UserDefined1;
            UserDefined2 = sequenceRow.UserDefined2;
            UserDefined3 = sequenceRow.UserDefined3;
            UserDefined4 = sequenceRow.UserDefined4;
            UserDefined5 = sequenceRow.UserDefined5;
            UserDefined6 = sequenceRow.UserDefined6;
            UserDefined7 = sequenceRow.UserDefined7;
            UserDefined8 = sequenceRow.UserDefined8;
            UserDefined9 = sequenceRow.UserDefined9;
            SamplePosition = sequenceRow.SamplePosition;
            Vial = sequenceRow.Vial;
            PlatePosition = sequenceRow.PlatePosition;
            RackCode = sequenceRow.RackCode;
            PlateCode = sequenceRow.PlateCode;
            ExpectedBarcode = sequenceRow.ExpectedBarcode;
        }
    }
}
