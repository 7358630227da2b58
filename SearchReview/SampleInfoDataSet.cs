/*
 * Holds the two acquisition XML files of a data file as DataSets. SampleInfoDataSet keeps every
 * field as a Name/Value row and answers each named property by scanning those rows on each call,
 * so nothing is cached and a changed row shows at once. SequenceDataSet keeps one table of string
 * columns whose rows are typed through TypedDataTable and TypedDataRow, and each of its row
 * properties reads the cell of the same name. Parsed values (time, amount, dilution) go through
 * Try methods that use the invariant culture, so the machine's regional settings do not change the
 * result.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;

namespace SearchReview
{
    /// <summary>
    /// AcqData/sample_info.xml of a data file: a list of fields, each with a Name and a Value,
    /// as in &lt;SampleInfo&gt;&lt;Field&gt;&lt;Name&gt;Sample Name&lt;/Name&gt;&lt;Value&gt;A1&lt;/Value&gt;&lt;/Field&gt;...
    /// Names are matched ignoring case and spaces.
    /// </summary>
    public class SampleInfoDataSet : DataSet
    {
        public SampleInfoDataSet() : base("SampleInfo")
        {
            // A DataColumn made with a name only has type string, which is what lets GetValue read
            // cells with as string. A cell holding DBNull reads as null.
            Tables.Add("Field").Columns.AddRange(new[] { new DataColumn("Name"), new DataColumn("Value") });
        }

        /// <summary>
        /// Spaces are removed from the stored name only, and the result is compared ordinally
        /// ignoring case. A row named Sample Name matches GetValue("samplename") but not
        /// GetValue("Sample Name"). Only the space character is dropped, not tabs. With several
        /// matching rows the first in table order wins, and no match gives null.
        /// </summary>
        public string GetValue(string name) => Tables["Field"].Rows.Cast<DataRow>()
            .Where(r => string.Equals((r["Name"] as string)?.Replace(" ", ""), name, StringComparison.OrdinalIgnoreCase))
            .Select(r => r["Value"] as string).FirstOrDefault();

        /// <summary>
        /// Each name is written without spaces, so it matches the stored name whether the file
        /// spells it with or without them.
        /// </summary>
        public string SampleName => GetValue("SampleName");
        public string Comment => GetValue("Comment");
        public string OperatorName => GetValue("OperatorName");
        public string SampleType => GetValue("SampleType");
        public string InstrumentName => GetValue("InstrumentName");
        public string Barcode => GetValue("Barcode");
        public string ExpectedBarcode => GetValue("ExpectedBarcode");
        public string SamplePosition => GetValue("SamplePosition");
        public string Method => GetValue("Method");
        public string RackPosition => GetValue("RackPosition");
        public string PlatePosition => GetValue("PlatePosition");
        public string RackCode => GetValue("RackCode");
        public string PlateCode => GetValue("PlateCode");

        /// <summary>
        /// A missing field gives null, so TryParse returns false and acqTime is left at default. A
        /// text without a time zone is read as local time, and one with an offset is converted to
        /// local.
        /// </summary>
        public bool TryGetAcqTime(out DateTime acqTime) => DateTime.TryParse(GetValue("AcqTime"), CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out acqTime);
        /// <summary>
        /// NumberStyles.Float allows surrounding white space, a leading sign, a decimal point and
        /// an exponent, but no thousands separator. "2.5e1" gives 25, while "1,5" fails and leaves
        /// amount at 0.
        /// </summary>
        public bool TryGetSampleAmount(out double amount) => double.TryParse(GetValue("SampleAmount"), NumberStyles.Float, CultureInfo.InvariantCulture, out amount);
        public bool TryGetDilution(out double dilution) => double.TryParse(GetValue("Dilution"), NumberStyles.Float, CultureInfo.InvariantCulture, out dilution);
    }

    /// <summary>
    /// AcqData/sequence.xml of a data file: &lt;Sequence&gt; rows whose child elements are the
    /// columns below; other elements are ignored.
    /// </summary>
    public class SequenceDataSet : DataSet
    {
        /// <summary>
        /// The field initializer runs before the constructor body, so the table already exists when
        /// the constructor adds it to Tables. Every column is created as string, which is why
        /// SequenceRow reads each one with Get&lt;string&gt;.
        /// </summary>
        public TypedDataTable<SequenceRow> Sequence { get; } = new TypedDataTable<SequenceRow>("Sequence",
            "SampleInformation", "Comment", "AcqMethodFileName", "AcqMethodPathName", "LevelName", "SampleType",
            "UserDefined", "UserDefined1", "UserDefined2", "UserDefined3", "UserDefined4", "UserDefined5",
            "UserDefined6", "UserDefined7", "UserDefined8", "UserDefined9",
            "SamplePosition", "Vial", "PlatePosition", "RackCode", "PlateCode", "ExpectedBarcode");

        public SequenceDataSet() : base("SequenceDataSet")
        {
            // Without this the table belongs to no DataSet. A DataTable can belong to only one, so
            // adding Sequence to a second DataSet would throw.
            Tables.Add(Sequence);
        }

        /// <summary>
        /// TypedDataTable builds rows through Activator.CreateInstance with a DataRowBuilder. This
        /// public constructor taking one must stay, or every new row fails.
        /// </summary>
        public class SequenceRow : TypedDataRow
        {
            public SequenceRow(DataRowBuilder builder) : base(builder) { }
            /// <summary>
            /// Get turns a DBNull cell into null, so a row whose element was absent reads as null
            /// instead of failing the cast.
            /// </summary>
            public string SampleInformation => Get<string>("SampleInformation");
            public string Comment => Get<string>("Comment");
            public string AcqMethodFileName => Get<string>("AcqMethodFileName");
            public string AcqMethodPathName => Get<string>("AcqMethodPathName");
            public string LevelName => Get<string>("LevelName");
            public string SampleType => Get<string>("SampleType");
            public string UserDefined => Get<string>("UserDefined");
            public string UserDefined1 => Get<string>("UserDefined1");
            public string UserDefined2 => Get<string>("UserDefined2");
            public string UserDefined3 => Get<string>("UserDefined3");
            public string UserDefined4 => Get<string>("UserDefined4");
            public string UserDefined5 => Get<string>("UserDefined5");
            public string UserDefined6 => Get<string>("UserDefined6");
            public string UserDefined7 => Get<string>("UserDefined7");
            public string UserDefined8 => Get<string>("UserDefined8");
            public string UserDefined9 => Get<string>("UserDefined9");
            public string SamplePosition => Get<string>("SamplePosition");
            public string Vial => Get<string>("Vial");
            public string PlatePosition => Get<string>("PlatePosition");
            public string RackCode => Get<string>("RackCode");
            public string PlateCode => Get<string>("PlateCode");
            public string ExpectedBarcode => Get<string>("ExpectedBarcode");
        }
    }
}
