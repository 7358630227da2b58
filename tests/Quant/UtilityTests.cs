using System;
using System.Globalization;
using System.IO;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.NumericFormat;
using Xunit;

namespace Tests.Quant
{
    public class UtilityTests
    {
        [Fact]
        public void QuantitationEnumsConvertAndParse()
        {
            Assert.Equal("DoubleBlank", Enums.GetSampleTypeString(SampleType.DoubleBlank));
            Assert.True(Enums.IsBlankSample("DoubleBlank"));
            Assert.Equal(ScanType.MRM, Enums.ToScanType(MSScanType.MultipleReaction));
            // Scan plus MRM maps to Ms2Scan. NeutralLoss plus ProductIon has no mapping and
            // throws.
            Assert.Equal(ScanType.Ms2Scan, Enums.ToScanType(MSScanType.Scan | MSScanType.MultipleReaction));
            Assert.Throws<ArgumentException>(() => Enums.ToScanType(MSScanType.NeutralLoss | MSScanType.ProductIon));
            Assert.Equal(new[] { MSScanType.Scan, MSScanType.MultipleReaction },
                Enums.ParseScanTypes(MSScanType.Scan | MSScanType.MultipleReaction));
            // Unparseable text falls back to MRM here, and to Relative below, rather than
            // throwing.
            Assert.Equal(ScanType.MRM, Enums.ParseScanType("no such scan"));
            Assert.Equal(UncertaintyMode.Absolute, Enums.ParseUncertaintyMode("Absolute"));
            Assert.Equal(UncertaintyMode.Relative, Enums.ParseUncertaintyMode("bad"));
        }

        [Fact]
        public void RangesAndSets()
        {
            var r = new DoubleRange(2, 5);
            Assert.Equal(3.5, r.Center);
            Assert.Equal(3, r.Width);
            // Bounds are closed: 5 lies inside, and a range touching at 5 overlaps.
            Assert.True(r.Contains(5));
            Assert.True(r.Overlaps(5, 9));
            DoubleRange o = r.GetOverlap(1, 10);
            Assert.Equal(2, o.Min);
            Assert.Equal(5, o.Max);
            // Disjoint ranges give a null overlap, not an empty range.
            Assert.Null(r.GetOverlap(6, 7));

            var i = new IntRange(3, 7);
            // Integer ranges count both ends: 3..7 is 5 points.
            Assert.Equal(5, i.NumberOfPoints);
            IntRange u = i.GetUnion(6, 10);
            Assert.Equal(3, u.Min);
            Assert.Equal(10, u.Max);
            Assert.Equal(6, i.GetOverlap(new IntRange(6, 10)).Min);

            var set = new DoubleSet();
            Assert.True(set.Contains(100));   // empty set: no restriction
            set.Add(new DoubleRange(1, 2));
            // A single value becomes its own range, so the conversion yields 2 ranges.
            set.Add(4.0);
            Assert.True(set.Contains(4.0));
            Assert.False(set.Contains(3.0));
            RangeCollection rc = set.ToRangeCollection(DataUnit.TimeMinutes, DataValueType.RetentionTimeMin);
            Assert.Equal(2, rc.Count);
            var back = new DoubleSet(rc);
            // The round trip keeps range order and bounds.
            Assert.Equal(2, back[0].Max);
        }

        [Fact]
        public void NumericFormats()
        {
            CultureInfo c = CultureInfo.InvariantCulture;
            // Trailing zeros are kept (1.50). Leading zeros don't count as significant (0.0150).
            Assert.Equal("1.50", NumericFormatUtils.ToSignificantDigits(1.5, 3, c));
            Assert.Equal("0.0150", NumericFormatUtils.ToSignificantDigits(0.015, 3, c));
            // "$s4" asks for four significant digits: 1234.567 → 1235. A non-numeric digit count
            // throws.
            Assert.Equal("1235", NumericFormatUtils.ToString(1234.567, NumericFormatUtils.FromFormatString("$s4"), c));
            Assert.Equal("1234.57", NumericFormatUtils.ToString(1234.567, NumericFormatUtils.FromFormatString("F2"), c));
            Assert.Throws<ArgumentException>(() => NumericFormatUtils.FromFormatString("$sx"));
        }

        [Fact]
        public void StringAndPathHelpers()
        {
            double[] d = { 1.5, -2.25 };
            Assert.Equal(d, StringUtil.Base64ToDoubleArray(StringUtil.DoubleArrayToBase64(d)));
            float[] f = { 3.5f };
            Assert.Equal(f, StringUtil.Base64ToFloatArray(StringUtil.FloatArrayToBase64(f)));
            // A null element joins as an empty string.
            Assert.Equal("a,,c", StringUtil.Concat(new[] { "a", null, "c" }, ","));
            // Single quotes are doubled for an SQL literal.
            Assert.Equal("O''Brien", StringUtil.AddSQLStringEscapes("O'Brien"));
            Assert.Equal("abc", StringUtil.RemoveWhiteSpace(" a b\tc\n"));
            string stamped = StringUtil.MakeTimestampedFileName(Path.Combine("dir", "batch.xml"));
            // The timestamp goes before the name in the same folder. The pattern expects the
            // Windows path separator.
            Assert.Matches(@"^dir\\\d{4}-\d\d-\d\d\.\d\d\.\d\d\.\d\d\.batch\.xml$", stamped);

            string dir = Path.GetTempPath();
            // The same prefix and argument twice must still give distinct names.
            string a = PathUtil.GetTempFileName(dir, "cfg", 0);
            string b = PathUtil.GetTempFileName(dir, "cfg", 0);
            Assert.NotEqual(a, b);
            Assert.StartsWith(Path.Combine(dir, "cfg"), a);
        }

        [Fact]
        public void CacheEvictsTheLeastReadEntry()
        {
            var cache = new Cache<string, int>(2);
            cache.Put("a", 1);
            cache.Put("b", 2);
            Assert.Equal(1, cache.Get("a"));
            cache.Put("c", 3);           // "b" was never read: it goes
            // A miss returns default(int), so a stored 0 can't be told apart from a miss.
            Assert.Equal(0, cache.Get("b"));
            Assert.Equal(1, cache.Get("a"));
            Assert.Equal(3, cache.Get("c"));
        }
    }
}
