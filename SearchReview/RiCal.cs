/*
 * Keeps a calibration table of points pairing an Ri with an Rt value for one signal type, and
 * converts between the two by piecewise linear interpolation. Points come from a CSV file named by
 * the signal type or, failing that, from other files found under DataFileName. Each loading path
 * ends with Validate, which sorts the points and sets IsValid, and with UpdateMinMax, which
 * refreshes the bounds. GetRiFromRt and GetRtFromRi return -1 until Validate has passed.
 * WriteToFile saves the table, and for the Tic type WriteLegacyKovatsFile also writes it as a
 * kovats.mac macro file.
 */
using MoreLinq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace SearchReview
{
    public class RiCal
    {
        public string DataFileName;
        public bool IsValid;
        public List<RiCalPoint> CalPoints;
        public ChromatogramType ChromatogramType;
        /// <summary>
        /// X1/X2 span the Ri values and Y1/Y2 the Rt values; they stay unchanged when there are no
        /// points.
        /// </summary>
        public DataRect MinMax;

        public RiCal(string dataFileName, ChromatogramType chromatogramType)
        {
            CalPoints = new List<RiCalPoint>();
            DataFileName = dataFileName;
            ChromatogramType = chromatogramType;
        }
        /// <summary>
        /// Builds the file suffix for the signal: .rical_FID.csv for Fid, .rical_MS.csv for Tic,
        /// and null for any other type.
        /// </summary>
        string GetFileExtension()
        {
            switch (ChromatogramType)
            {
                case ChromatogramType.Fid:
                    return ".rical_<signal>.csv".Replace("<signal>", "FID");
                case ChromatogramType.Tic:
                    return ".rical_<signal>.csv".Replace("<signal>", "MS");
            }
            return null;
        }
        /// <summary>
        /// Each line must split into exactly four comma fields, in the order AsStrings writes them
        /// (compound, CAS, Ri, Rt). Other lines are skipped, while a four-field line whose numbers
        /// fail to parse throws. Points are appended to any already held.
        /// </summary>
        public void FromStrings(string[] lines)
        {
            using (new StorageCulture())
            {
                CalPoints.AddRange(lines.Select(l => l.Split(','))
                    .Where(p => p.Length == 4)
                    .Select(p => new RiCalPoint(p[0], p[1], double.Parse(p[2]), double.Parse(p[3]))).OrderBy(p => p.Ri));
            }
            Validate();
            UpdateMinMax();
        }
        public void ReadFromFile()
        {
            CalPoints.Clear();
            IsValid = false;
            string fileExt = GetFileExtension();
            // Searches all subdirectories and takes the path that sorts last, which among the
            // date-named files WriteToFile creates is the latest date.
            var dataFn = Directory.GetFiles(DataFileName, "*" + fileExt, SearchOption.AllDirectories).OrderByDescending(f => f).FirstOrDefault();
            if (dataFn != null)
            {
                FromStrings(File.ReadAllLines(dataFn));
                Validate();
                UpdateMinMax();
                return;
            }
            // Fallback when no calibration CSV exists. Only lines matching the pattern are used:
            // the second captured number, times 100, goes into the argument that FromStrings fills
            // from the Ri column, and the first goes into the Rt position.
            dataFn = Directory.GetFiles(DataFileName, "L_V.csv", SearchOption.AllDirectories).FirstOrDefault();
            // File.Exists is false for a null path, so when no file is found the list stays empty
            // and IsValid ends false.
            if (File.Exists(dataFn))
            {
                using (new StorageCulture())
                {                    
                    var lines = File.ReadAllLines(dataFn);
                    var rx = new Regex(@"^(\d+.\d+), ... ,(\d+)$");
                    foreach (var line in lines)
                    {
                        var match = rx.Match(line);
                        if (match.Success && double.TryParse(match.Groups[2].Value, out double rt) && double.TryParse(match.Groups[1].Value, out double ri))
                        {
                            rt *= 100;
                            CalPoints.Add(new RiCalPoint("", "", rt, ri));
                        }
                    }
                }
            }
            Validate();
            UpdateMinMax();
        }
        /// <summary>
        /// Works like ReadFromFile, but a kovats.mac file is tried before L_V.csv.
        /// </summary>
        public void ReadFromFile_WithKovats()
        {
            CalPoints.Clear();
            IsValid = false;
            string fileExt = GetFileExtension();
            var dataFn = Directory.GetFiles(DataFileName, "*" + fileExt, SearchOption.AllDirectories).OrderByDescending(f => f).FirstOrDefault();
            if (dataFn != null)
            {
                FromStrings(File.ReadAllLines(dataFn));
                Validate();
                UpdateMinMax();
                return;
            }
            dataFn = Directory.GetFiles(DataFileName, "kovats.mac", SearchOption.AllDirectories).FirstOrDefault();
            if (File.Exists(dataFn))
            {
                using (new StorageCulture())
                {
                    var lines = File.ReadAllLines(dataFn);
                    // Each RCT[n] = t line becomes a point with Ri n × 100 and Rt t, so RCT[8] =
                    // 5.1234 gives Ri 800.
                    var rx = new Regex(@"RCT\[(\d+)\]\s*\=\s*(\d+\.\d+)");
                    foreach (var line in lines)
                    {
                        var match = rx.Match(line);
                        if (match.Success && double.TryParse(match.Groups[1].Value, out double ri) && double.TryParse(match.Groups[2].Value, out double rt))
                        {
                            CalPoints.Add(new RiCalPoint("", "", ri * 100, rt));
                        }
                    }
                }
            }
            else
            {
                dataFn = Directory.GetFiles(DataFileName, "L_V.csv", SearchOption.AllDirectories).FirstOrDefault();
                if (File.Exists(dataFn))
                {
                    using (new StorageCulture())
                    {
                        var lines = File.ReadAllLines(dataFn);
                        var rx = new Regex(@"^(\d+.\d+), ... ,(\d+)$");
                        foreach (var line in lines)
                        {
                            var match = rx.Match(line);
                            if (match.Success && double.TryParse(match.Groups[2].Value, out double rt) && double.TryParse(match.Groups[1].Value, out double ri))
                            {
                                rt *= 100;
                                CalPoints.Add(new RiCalPoint("", "", rt, ri));
                            }
                        }
                    }
                }
            }
            Validate();
            UpdateMinMax();
        }
        /// <summary>
        /// Sorts by Ri, then requires at least two points with strictly rising Ri and Rt from each
        /// point to the next; any repeat or reversal clears IsValid. The interpolation methods
        /// depend on this order.
        /// </summary>
        public void Validate()
        {
            IsValid = true;
            if (CalPoints.Count < 2)
            {
                IsValid = false;
            }
            CalPoints.Sort((l, r) => Math.Sign(l.Ri - r.Ri));
            for (int i = 1; i < CalPoints.Count; i++)
            {
                if (CalPoints[i - 1].Ri >= CalPoints[i].Ri || CalPoints[i - 1].Rt >= CalPoints[i].Rt)
                {
                    IsValid = false;
                }
            }
        }
        /// <summary>
        /// Stops at the first point whose Rt is above rt and interpolates on the segment ending
        /// there; outside the table the first or last segment is extended. With points (Ri 800, Rt
        /// 5), (900, 7), (1000, 10), rt 8 stops at the third point and gives 900 + 1 × 100 / 3 ≈
        /// 933.3.
        /// </summary>
        public double GetRiFromRt(double rt)
        {
            if (!IsValid)
            {
                return -1;
            }
            RiCalPoint nexti, lowi;
            nexti = lowi = CalPoints[0];
            for (int i = 1; i < CalPoints.Count; i++)
            {
                lowi = nexti;
                nexti = CalPoints[i];
                if (nexti.Rt > rt)
                {
                    break;
                }
            }
            return lowi.Ri + (rt - lowi.Rt) * (nexti.Ri - lowi.Ri) / (nexti.Rt - lowi.Rt);
        }
        /// <summary>
        /// Mirrors GetRiFromRt with the roles of Ri and Rt swapped: the same points map Ri 950 to 7
        /// + 50 × 3 / 100 = 8.5.
        /// </summary>
        public double GetRtFromRi(double ri)
        {
            if (!IsValid)
            {
                return -1;
            }
            RiCalPoint nexti, lowi;
            nexti = lowi = CalPoints[0];
            for (int i = 1; i < CalPoints.Count; i++)
            {
                lowi = nexti;
                nexti = CalPoints[i];
                if (nexti.Ri > ri)
                {
                    break;
                }
            }
            return lowi.Rt + (ri - lowi.Ri) * (nexti.Rt - lowi.Rt) / (nexti.Ri - lowi.Ri);
        }
        private void UpdateMinMax()
        {
            if (CalPoints.Count == 0)
            {
                return;
            }
            MinMax.X1 = CalPoints.Select(p => p.Ri).Min();
            MinMax.X2 = CalPoints.Select(p => p.Ri).Max();
            MinMax.Y1 = CalPoints.Select(p => p.Rt).Min();
            MinMax.Y2 = CalPoints.Select(p => p.Rt).Max();
        }
        /// <summary>
        /// Writes one line per point in the order FromStrings reads them. Commas in the compound
        /// name become underscores so each line keeps four fields; Ri is written with no decimals
        /// and Rt with three.
        /// </summary>
        public string[] AsStrings()
        {
            using (new StorageCulture())
            {
                return CalPoints.Select(p => String.Format("{0},{1},{2:F0},{3:F3}",
                    p.Compound?.Replace(',', '_'), p.Cas, p.Ri, p.Rt))
                    .ToArray();
            }
        }
        /// <summary>
        /// Deletes every file in path with this signal's suffix, so only the new file remains, then
        /// writes a file named by the current date in year-month-day form followed by the suffix.
        /// </summary>
        public void WriteToFile(string path)
        {
            string fileExt = GetFileExtension();
            if (fileExt != null)
            foreach (var file in Directory.GetFiles(path, "*" + fileExt).OrderByDescending(f => f))
            {
                File.Delete(file);
            }
            var fn = string.Format("{0:yyyy-MM-dd}{1}",
                DateTime.Now, fileExt);

            using (new StorageCulture())
            {
                File.WriteAllLines(Path.Combine(path, fn), AsStrings());
            }
        }
        /// <summary>
        /// Writes only for the Tic type. Only points with positive Rt whose whole-number Ri is a
        /// multiple of 100 produce RCT[Ri/100] lines. maxR ends as the smallest such number (at
        /// most 100) and minR as the largest (at least 0); they are inserted after the header as IK
        /// and maxC. Existing .mac files whose lowercased names contain kovats. are deleted before
        /// kovats.mac is written.
        /// </summary>
        public void WriteLegacyKovatsFile(string path, ColumnPhaseType columnPhase)
        {
            if (ChromatogramType != ChromatogramType.Tic)
            {
                return;
            }
            List<string> lines = new List<string> { "Name Kovats" };
            int maxR = 100;
            int minR = 0;
            foreach (var p in CalPoints)
            {
                if (p.Rt > 0)
                {
                    int w = (int)p.Ri;
                    if (w % 100 == 0)
                    {
                        int r = w / 100;
                        maxR = Math.Min(r, maxR);
                        minR = Math.Max(r, minR);
                        lines.Add(string.Format("RCT[{0}] = {1:0.0000}", r, p.Rt));
                    }
                }
            }
            lines.Insert(1, String.Format("IK = {0}", maxR));
            lines.Insert(2, String.Format("maxC = {0}", minR));
            lines.Add(String.Format("Creation_date$ = \"{0:ddd MMM d HH:mm:ss yyyy}\"", DateTime.Now));
            lines.Add(String.Format("Mycolumn$ = \" {0} \"", columnPhase));
            lines.Add("Typenumber = 1");
            lines.Add("Creation_seconds = 1");
            lines.Add("return");
            foreach (string file in Directory.GetFiles(path, "**.mac").OrderByDescending(f => f))
            {
                if (file.ToLower().Contains("kovats."))
                {
                    File.Delete(file);
                }
            }
            File.WriteAllLines(Path.Combine(path, "kovats.mac"), lines);
        }
    }

}
