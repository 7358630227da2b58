/*
 * Checks how PrecisionLibrary formats values by type and unit, and how RangeCollection merges,
 * prints and writes ranges to XML and guards its unit. Each test gets a new instance, so the
 * constructor sets the invariant culture for that test and Dispose puts back the culture saved in
 * m_culture.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Xml;
using Agilent.MassSpectrometry.DataAnalysis;
using Xunit;

namespace Tests.Interface
{
    public class UnitsAndRangesTests : IDisposable
    {
        /// <summary>
        /// Captured before the constructor body runs, so it holds the culture from before the test.
        /// </summary>
        private readonly CultureInfo m_culture = Thread.CurrentThread.CurrentCulture;

        public UnitsAndRangesTests()
        {
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        }

        public void Dispose()
        {
            Thread.CurrentThread.CurrentCulture = m_culture;
        }

        [Fact]
        public void ValuesAreFormattedAtThePrecisionOfTheirTypeAndUnit()
        {
            // Mass in Daltons shows three decimals and in AMU one, while the wavelength in
            // nanometres keeps every digit given.
            Assert.Equal("123.457", PrecisionLibrary.Format(123.45678, DataValueType.Mass, DataUnit.Daltons));
            Assert.Equal("123.5", PrecisionLibrary.Format(123.45678, DataValueType.Mass, DataUnit.AMU));
            Assert.Equal("123.45678", PrecisionLibrary.Format(123.45678, DataValueType.Wavelength, DataUnit.Nanometers));
        }

        [Fact]
        public void SignificantDigitsCountAllDigits()
        {
            // SetPrecision changes the library's setting for Response in Volts; four significant
            // digits turn 123.45678 into 123.5.
            PrecisionLibrary.SetPrecision(DataValueType.Response, DataUnit.Volts, DisplayPrecisionType.SignificantDigits, 4);
            Assert.Equal("123.5", PrecisionLibrary.Format(123.45678, DataValueType.Response, DataUnit.Volts));
        }

        /// <summary>
        /// Bounds are read in pairs, start then end; the unit is set after the ranges are added.
        /// </summary>
        private static RangeCollection Minutes(params double[] bounds)
        {
            RangeCollection ranges = new RangeCollection();
            for (int i = 0; i < bounds.Length; i += 2)
                ranges.Add(new MinMaxRange(bounds[i], bounds[i + 1]));
            ranges.DataUnit = DataUnit.TimeMinutes;
            return ranges;
        }

        [Fact]
        public void RangesAreMergedFormattedAndWrittenToXml()
        {
            RangeCollection ranges = Minutes(4, 6, 1, 5, 8, 9);
            ranges.Sort(SortDirection.Ascending);
            // 4-6 and 1-5 overlap and merge into 1-6, while 8-9 stays apart.
            RangeCollection merged = ranges.FlattenedRangeCollection;

            Assert.Equal("1.00-6.00, 8.00-9.00 min", merged.ValueString(0, true));
            // A limit of 1 prints the first range and an ellipsis; a limit of 0 prints them all.
            Assert.Equal("1.00-6.00 ... min", merged.ValueString(1, true));
            Assert.Equal(1.0, merged.OverallRange.Start);
            Assert.Equal(9.0, merged.OverallRange.End);
            // Unsorted ranges flatten the same way.
            Assert.Equal("1.00-6.00, 8.00-9.00 min", Minutes(8, 9, 4, 6, 1, 5).FlattenedRangeCollection.ValueString(0, true));

            StringWriter text = new StringWriter();
            using (XmlWriter writer = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }))
                merged.WriteXml(writer);
            // The XML writes the bounds as plain numbers, without the two decimals of the display
            // string.
            Assert.Equal("<RangeCollection><DataUnit>TimeMinutes</DataUnit>"
                + "<Range><Start>1</Start><End>6</End></Range><Range><Start>8</Start><End>9</End></Range></RangeCollection>", text.ToString());
        }

        [Fact]
        public void UnitOfRangesInUseChangesOnlyByConversion()
        {
            RangeCollection ranges = Minutes(1, 2);
            // A collection that already holds ranges in minutes refuses a plain switch to seconds.
            Assert.Throws<InvalidOperationException>(() => ranges.DataUnit = DataUnit.TimeSeconds);
            // An empty collection prints nothing, not even its unit.
            Assert.Equal(string.Empty, new RangeCollection().ValueString(0, true));

            // Making the outer collection consistent clears the changes made inside it.
            RangeCollectionCollection all = new RangeCollectionCollection();
            all.Add(ranges);
            ranges[0].Start = 0.5;
            all.MakeConsistent();
            Assert.False(all.HasChanged);
        }
    }
}
