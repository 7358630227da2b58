/*
 * Tests how chromatograms and spectra build plot titles, find indexes, report limits and units,
 * convert time units and fill plot preferences. Titles() sets the UI culture to invariant and
 * gives PlotTitles a formatter that returns F2 for every column, so numbers in the expected titles
 * show two decimals. Plot preferences come from Moq mocks that track all properties, so the values
 * the data objects set can be read back.
 */
using System.Collections.Generic;
using System.Globalization;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.CoreDataTypes;
using Moq;
using Xunit;

namespace Tests.Quant
{
    public class SpectraAndChromatogramTests
    {
        class TwoDecimals : INumericFormat
        {
            public bool Contains(string columnName) { return true; }
            public INumericCustomFormat GetFormat(string columnName) { return NumericFormatUtils.FromFormatString("F2"); }
        }

        static PlotTitles Titles()
        {
            // This changes the current thread's UI culture, and the change stays for the rest of
            // the test.
            CultureInfo.CurrentUICulture = CultureInfo.InvariantCulture;
            return new PlotTitles(new TwoDecimals());
        }

        [Fact]
        public void ChromatogramTitleIndexAndUnits()
        {
            IPSetExtractChrom filter = new QuantPSetExtractChrom();
            filter.ChromatogramType = ChromType.TotalIon;
            filter.MSScanTypeFilter = MSScanType.All;
            var chrom = new QuantChromatogram(new ChromSpecData(new[] { 1.0, 2.0, 3.0 }, new float[] { 10, 30, 20 }), "/data/S1.D", filter);
            chrom.InitTitle(Titles(), MSScanType.Scan, IonPolarity.Positive, "/data/S1.D", true);
            // The title joins the polarity sign, TIC, the scan type and the file name without its
            // folder. With the final true argument it also ends in Smooth.
            Assert.Equal("+ TIC Scan S1.D  Smooth", ((IXYData)chrom).Title);

            IFXStore store = chrom;
            // At 2.4 the nearest x is 2.0 (index 1) and the nearest x not below is 3.0 (index 2).
            // At 1.6 the nearest x not above is 1.0 (index 0).
            Assert.Equal(1, store.IndexAtX(2.4, ClosestType.Closest));
            Assert.Equal(2, store.IndexAtX(2.4, ClosestType.ClosestNotLess));
            Assert.Equal(0, store.IndexAtX(1.6, ClosestType.ClosestNotGreater));
            IFXLimits limits = ((IFXData)chrom).Limits;
            Assert.Equal(30.0, ((IXYLimits)limits).YMax);
            Assert.Equal(1.0, ((IXYLimits)limits).XMin);
            Assert.Equal(DataUnit.TimeMinutes, ((IXYStore)chrom).DataUnits.XUnit);
            // Minutes to seconds multiplies by 60, so 2.5 becomes 150, and the reverse conversion
            // divides back.
            Assert.Equal(150.0, ((IUnitsConverter)chrom).Convert(DataUnit.TimeMinutes, DataUnit.TimeSeconds, 2.5));
            Assert.Equal(2.5, ((IUnitsConverter)chrom).Convert(DataUnit.TimeSeconds, DataUnit.TimeMinutes, 150.0));

            var prefs = new Mock<IPlotPreferences>();
            prefs.SetupAllProperties();
            ((IXYData)chrom).InitializePlotPreferences(prefs.Object);
            // The chromatogram asks for line drawing, while the mass spectrum below asks for
            // points.
            Assert.Equal(DrawingMode.Line, prefs.Object.DrawingMode);

            filter.ChromatogramType = ChromType.Signal;
            var empty = new QuantChromatogram(new ChromSpecData(new double[0], new float[0]), "/data/S1.D", filter);
            empty.InitTitle(Titles(), "FID1", "A", "Front", null, null, "/data/S1.D", false);
            // With no points the title gets the NO DATA POINTS marker. The signal title uses the
            // device, signal and location strings in place of polarity and scan type.
            Assert.Equal("FID1 - A:Front S1.D   ***NO DATA POINTS***", ((IXYData)empty).Title);
        }

        [Fact]
        public void ChromSpecDataAddsADictionarySegmentOnce()
        {
            var data = new ChromSpecData(new[] { 1.0, 2.0 }, new float[] { 10, 20 });
            data.AddDataSegment(new ChromSpecData(new Dictionary<double, float> { { 2.0, 5 }, { 3.0, 7 } }));
            Assert.Equal(new[] { 1.0, 2.0, 3.0 }, data.XArray);
            // The segment's point at x = 2.0 adds its 5 to the existing 20, giving 25, and x = 3.0
            // is appended with 7.
            Assert.Equal(new float[] { 10, 25, 7 }, data.YArray);
        }

        [Fact]
        public void MassSpectrumTitleAxesAndDescription()
        {
            IPSetExtractSpectrum filter = new QuantPSetExtractSpectrum();
            filter.MSScanTypeFilter = MSScanType.Scan;
            filter.IonPolarityFilter = IonPolarity.Negative;
            var data = new TofSpecData(new[] { 100.0, 101.0 }, new float[] { 5, 6 }, new[] { 0, 1 },
                new List<DoubleRange> { new DoubleRange(1.0, 1.5) }, 6);
            var spectrum = new QuantMassSpectrum(data, filter, "/d/S2.D", false);
            spectrum.InitTitle(Titles(), "/d/S2.D");
            // The title shows the negative polarity sign, the scan type, the DoubleRange retention
            // range with two decimals, and the scan count 6 passed last to TofSpecData.
            Assert.Equal("- Scan (1.00-1.50 min, 6 scans) S2.D", ((IXYData)spectrum).Title);
            // The saturation map given to TofSpecData comes back unchanged.
            Assert.Equal(new[] { 0, 1 }, spectrum.MzSaturationMap);

            var prefs = new Mock<IPlotPreferences>();
            prefs.SetupAllProperties();
            ((IXYData)spectrum).InitializePlotPreferences(prefs.Object);
            Assert.Equal(DrawingMode.Point, prefs.Object.DrawingMode);
            Assert.Equal("Mass-to-Charge", prefs.Object.XAxisLabel);
            Assert.Equal("m/z", prefs.Object.XAxisUnitLabel);

            ISpecDescription d = ((ISpectrum)spectrum).Description;
            Assert.Equal("/d/S2.D", d.DataSource.SourcePath);
            // The description keeps the data file path and the MS scan type taken from the filter.
            Assert.Equal(MSScanType.Scan, ((MassSpecDescription)d).MSDetails.MSScanType);
        }

        [Fact]
        public void UvSpectrumTitleAndAxes()
        {
            IPSetExtractSpectrum filter = new QuantPSetExtractSpectrum();
            filter.SpectrumType = SpecType.UVSpectrum;
            var ranges = new RangeCollection();
            ranges.Add(new MinMaxRange(2.0, 2.5));
            filter.ScanRange = ranges;
            var spectrum = new QuantSpectrum(new ChromSpecData(new[] { 250.0 }, new float[] { 1 }), filter, "/d/S3.D");
            // The UV title takes its time range from the filter's ScanRange, with two decimals.
            // Only the start of the title is checked, so whatever follows is left open.
            spectrum.InitTitle(Titles(), "/d/S3.D", 0.1);
            Assert.StartsWith("UV (2.00-2.50 min)", ((IXYData)spectrum).Title);

            var prefs = new Mock<IPlotPreferences>();
            prefs.SetupAllProperties();
            ((IXYData)spectrum).InitializePlotPreferences(prefs.Object);
            // UV spectra label the y axis mAU and the x unit nm.
            Assert.Equal("mAU", prefs.Object.YAxisLabel);
            Assert.Equal("nm", prefs.Object.XAxisUnitLabel);
        }
    }
}
