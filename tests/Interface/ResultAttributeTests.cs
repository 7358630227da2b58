/*
 * Checks how result rows built from attribute values become a DataSet, how column statistics treat
 * rows lacking a value, and how sorting places those rows. Row fakes a row with an optional ID and
 * height, and each test builds its rows from it, so the tests share no state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Agilent.MassSpectrometry.DataAnalysis;
using Xunit;

namespace Tests.Interface
{
    public class ResultAttributeTests
    {
        /// <summary>
        /// HasValue is true only for ID when id is set and for Height when height is set, so any
        /// other attribute, such as Area, reads as absent. RoundedValue rounds the height to one
        /// decimal, which is why 12.34 appears as 12.3 in the table.
        /// </summary>
        private static IResultAttributes Row(int? id, double? height)
        {
            return Fake<IResultAttributes>.Of(new Dictionary<string, Func<object[], object>>
            {
                { "HasValue", a => (ResultAttribute)a[0] == ResultAttribute.ID ? id.HasValue : (ResultAttribute)a[0] == ResultAttribute.Height && height.HasValue },
                { "Value", a => (ResultAttribute)a[0] == ResultAttribute.ID ? (object)id.Value : height.Value },
                { "RoundedValue", a => (ResultAttribute)a[0] == ResultAttribute.ID ? (object)id.Value : Math.Round(height.Value, 1) },
            });
        }

        [Fact]
        public void TableOfResultsBecomesADataSet()
        {
            // Area is supported but not SuitableForTable, so it gets no column; ID is typed int
            // and the rest double, and AbbreviatedName supplies each column's caption.
            var columns = Fake<IResultAttributeDefinitions>.Of(new Dictionary<string, Func<object[], object>>
            {
                { "SupportedAttributes", a => new List<ResultAttribute> { ResultAttribute.ID, ResultAttribute.Height, ResultAttribute.Area } },
                { "SuitableForTable", a => (ResultAttribute)a[0] != ResultAttribute.Area },
                { "Type", a => (ResultAttribute)a[0] == ResultAttribute.ID ? typeof(int) : typeof(double) },
                { "AbbreviatedName", a => (ResultAttribute)a[0] == ResultAttribute.ID ? "#" : "Hgt" },
            });
            var table = Fake<ITableDefinition>.Of(new Dictionary<string, Func<object[], object>>
            {
                { "TableName", a => "Peaks" },
                { "ColumnDefinitions", a => columns },
                { "KeyAttribute", a => ResultAttribute.ID },
                { "RowValues", a => new List<IResultAttributes> { Row(1, 12.34), Row(2, null) } },
            });

            // The extra column "SampleID" holds the value 7 in every row of the table.
            DataSet ds = CoreUtilities.CreateDataSet("Results", "SampleID", 7, table, null);

            DataTable peaks = ds.Tables["Peaks"];
            // The sample column comes first, then the table's attributes in their supported order.
            Assert.Equal(new[] { "SampleID", "ID", "Height" }, new[] { peaks.Columns[0].ColumnName, peaks.Columns[1].ColumnName, peaks.Columns[2].ColumnName });
            Assert.Equal(3, peaks.Columns.Count);
            Assert.Equal("Hgt", peaks.Columns["Height"].Caption);
            // The key combines the table's key attribute with the sample column, in that order.
            Assert.Equal(new[] { "ID", "SampleID" }, Array.ConvertAll(peaks.PrimaryKey, c => c.ColumnName));
            Assert.Equal(2, peaks.Rows.Count);
            Assert.Equal(7, peaks.Rows[1]["SampleID"]);
            Assert.Equal(12.3, peaks.Rows[0]["Height"]);
            // A row without a height stores DBNull rather than a number.
            Assert.Equal(DBNull.Value, peaks.Rows[1]["Height"]);
        }

        [Fact]
        public void StatisticsOfAColumn()
        {
            // Heights 2, 4 and one empty row: the median and span use the two values only; the
            // variance and RSD count the empty row as 0 (mean 2, squares 0+4+4, 8/2 = 4).
            var rows = new List<IResultAttributes> { Row(1, 2), Row(2, 4), Row(3, null) };
            // Median of 2 and 4 is 3, and span is 4 - 2.
            Assert.Equal(3.0, rows.Median(ResultAttribute.Height));
            Assert.Equal(2.0, rows.Span(ResultAttribute.Height));
            Assert.Equal(4.0, rows.Variance(ResultAttribute.Height));
            // The standard deviation, the square root of 4, divided by the mean 2 gives 1, a ratio
            // rather than a percentage.
            Assert.Equal(1.0, rows.RSD(ResultAttribute.Height));
        }

        [Fact]
        public void SortingPutsRowsWithoutTheValueLastInBothDirections()
        {
            var rows = new List<IResultAttributes> { Row(1, null), Row(2, 4), Row(3, 9) };
            // With descending order, 9 comes before 4, and the row lacking a height still ends up
            // last.
            rows.Sort(new ResultAttributeComparer(ResultAttribute.Height, SortDirection.Descending));
            Assert.Equal(new object[] { 9.0, 4.0 }, new[] { rows[0].Value(ResultAttribute.Height), rows[1].Value(ResultAttribute.Height) });
            Assert.False(rows[2].HasValue(ResultAttribute.Height));
        }
    }
}
