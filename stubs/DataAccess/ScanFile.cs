// Part of the stand-in for the vendor instrument data access (see DataAccess.cs). Reads the plain
// text files that the stand-in keeps in a sample's .D folder:
//   AcqData/MSScans.txt  one MS scan per line: retention time (min), then "m/z:abundance" pairs;
//   AcqData/<signal>.txt  one signal, e.g. FID1A.txt: a first line "# <name> <description>",
//                        then lines "retention time (min) value".
// Lines starting with '#' are comments; numbers use the invariant culture.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    internal class ScanFile
    {
        public const string ScansFileName = "MSScans.txt";

        public double[] Times = new double[0];
        public double[][] Mz = new double[0][];
        public float[][] Abundance = new float[0][];

        public static ScanFile Read(string dataFolder)
        {
            var file = new ScanFile();
            var path = Path.Combine(dataFolder, "AcqData", ScansFileName);
            if (!File.Exists(path))
                return file;
            var times = new List<double>();
            var mzs = new List<double[]>();
            var abundances = new List<float[]>();
            foreach (var line in File.ReadLines(path))
            {
                if (line.StartsWith("#") || string.IsNullOrWhiteSpace(line))
                    continue;
                var parts = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                times.Add(Parse(parts[0]));
                var pairs = parts.Skip(1).Select(p => p.Split(':')).ToArray();
                mzs.Add(pairs.Select(p => Parse(p[0])).ToArray());
                abundances.Add(pairs.Select(p => (float)Parse(p[1])).ToArray());
            }
            file.Times = times.ToArray();
            file.Mz = mzs.ToArray();
            file.Abundance = abundances.ToArray();
            return file;
        }

        public float[] TotalIon() => Abundance.Select(a => a.Sum()).ToArray();

        /// <summary>
        /// Indices of the scans in [start, end]; a range that holds no scan gives the scan nearest
        /// to its middle.
        /// </summary>
        public IEnumerable<int> ScansIn(double start, double end)
        {
            var inside = Enumerable.Range(0, Times.Length).Where(i => Times[i] >= start && Times[i] <= end).ToList();
            if (inside.Count == 0 && Times.Length > 0)
            {
                double middle = (start + end) / 2;
                inside.Add(Enumerable.Range(0, Times.Length).OrderBy(i => Math.Abs(Times[i] - middle)).First());
            }
            return inside;
        }

        /// <summary>Mean abundance per m/z over the given scans, in ascending m/z.</summary>
        public void Average(IList<int> scans, out double[] mz, out float[] abundance)
        {
            var sum = new SortedDictionary<double, double>();
            foreach (var s in scans)
                for (int i = 0; i < Mz[s].Length; i++)
                    sum[Mz[s][i]] = (sum.TryGetValue(Mz[s][i], out var v) ? v : 0) + Abundance[s][i];
            mz = sum.Keys.ToArray();
            abundance = sum.Values.Select(v => (float)(v / Math.Max(1, scans.Count))).ToArray();
        }

        /// <summary>Reads AcqData/&lt;device&gt;&lt;ordinal&gt;&lt;signal&gt;.txt; false when there is no such file.</summary>
        public static bool ReadSignal(string dataFolder, string name, out double[] x, out double[] y, out string description)
        {
            x = null;
            y = null;
            description = null;
            var path = Path.Combine(dataFolder, "AcqData", name + ".txt");
            if (!File.Exists(path))
                return false;
            var xs = new List<double>();
            var ys = new List<double>();
            foreach (var line in File.ReadLines(path))
            {
                if (line.StartsWith("#"))
                {
                    var words = line.TrimStart('#', ' ').Split(new[] { ' ' }, 2);
                    if (description == null && words[0] == name)
                        description = words.Length > 1 ? words[1] : "";
                    continue;
                }
                var parts = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length < 2)
                    continue;
                xs.Add(Parse(parts[0]));
                ys.Add(Parse(parts[1]));
            }
            x = xs.ToArray();
            y = ys.ToArray();
            description = description ?? "";
            return true;
        }

        private static double Parse(string s) => double.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture);
    }
}
