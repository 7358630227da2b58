/*
 * Saves and loads a list of peak records as tab-separated text: one header line of column names,
 * then one line per peak. Writing takes the header from the first peak and each body line from
 * SaveToBodyLine. Reading splits the first line into headers and passes them with each later line
 * to a new PeakValues, which matches values to fields by column name. Numbers are formatted and
 * parsed with the thread's current culture, so a file round-trips when it is read under the
 * culture it was written in.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace SearchReview
{
    public class PeakValuesList : List<PeakValues>
    {

        public void WriteToFile(String fn)
        {
            // CreateText overwrites an existing file; an empty list leaves it empty, with no
            // header.
            using(var fs = File.CreateText(fn))
            {
                var count = 0;
                foreach(var pv in this)
                {
                    if (count++ == 0)
                        fs.WriteLine(pv.SaveToHeaderLine());
                    fs.WriteLine(pv.SaveToBodyLine());
                }
            }
        }

        public void ReadFromFile(String fn)
        {
            // Appends to whatever the list already holds rather than replacing it.
            var lines = File.ReadAllLines(fn);
            String[] headers = null;
            for (var i = 0; i < lines.Length; i++)
            {
                var li = lines[i];
                if( i == 0)
                {
                    headers = li.Split('\t');
                    continue;
                }
                // Each body line needs at least as many tab fields as the header, or indexing
                // values throws.
                var values = li.Split('\t');
                var pv = new PeakValues();
                pv.ReadBodyLinesValues(headers, values);
                this.Add(pv);
            }
        }
    }

    public class PeakValues
    {
        public Double Area;
        public Double Width;
        public Double Height;
        public Double Rt;
        public Double StartX, EndX, StartY, EndY, StartBl, EndBl;
        public Boolean Deconvoluted;


        /// <summary>
        /// Base64 text contains no tab, so these strings fit in a single column.
        /// </summary>
        public String ChromatogramBase64;
        public String SpectrumBase64;

        public void ReadBodyLinesValues(String[] headers, String[] values)
        {
           
            // Columns are matched by header name, so their order in the file may differ from
            // SaveToHeaderLine's; unknown headers are ignored.
            for (var i = 0; i < headers.Length; i++)
            {
                var val = values[i];
                var hdr = headers[i];
                switch (hdr)
                {
                    case "Deconvoluted":
                        // Relies on FromShortText reading back what ToShortText writes.
                        this.Deconvoluted = BoolExtensions.FromShortText(val);
                        break;

                    case "Rt":
                        // A value that fails to parse leaves the field at its previous value,
                        // which is 0 for a new PeakValues.
                        if (Double.TryParse(val, out var valRt))
                            this.Rt = valRt;
                        break;

                    case "Area":
                        if (Double.TryParse(val, out var valArea))
                            this.Area = valArea;
                        break;

                    case "Width":
                        if (Double.TryParse(val, out var valWid))
                            this.Width = valWid;
                        break;

                    case "Height":
                        if (Double.TryParse(val, out var valHei))
                            this.Height = valHei;
                        break;

                    case "StartX":
                        if (Double.TryParse(val, out var startX))
                            this.StartX = startX;
                        break;

                    case "EndX":
                        if (Double.TryParse(val, out var endX))
                            this.EndX = endX;
                        break;

                    case "StartY":
                        if (Double.TryParse(val, out var startY))
                            this.StartY = startY;
                        break;

                    case "EndY":
                        if (Double.TryParse(val, out var endY))
                            this.EndY = endY;
                        break;

                    case "StartBl":
                        if (Double.TryParse(val, out var startBl))
                            this.StartBl = startBl;
                        break;

                    case "EndBl":
                        if (Double.TryParse(val, out var endBl))
                            this.EndBl = endBl;
                        break;

                    case "ChromatogramBase64":
                        this.ChromatogramBase64 = val;
                        break;

                    case "SpectrumBase64":
                        this.SpectrumBase64 = val;
                        break;
                }
            }
        }

        public String SaveToBodyLine()
        {
            // Columns must stay in the same order as SaveToHeaderLine, because the reader pairs
            // each value with the header at its index; a null Base64 string is written as an empty
            // field.
            return String.Join("\t", new[] {
                                this.Deconvoluted.ToShortText(),
                                $"{Rt}",
                                $"{Area}",
                                $"{Width}",
                                $"{Height}",
                                $"{StartX}",
                                $"{EndX}",
                                $"{StartY}",
                                $"{EndY}",
                                $"{StartBl}",
                                $"{EndBl}",
                                $"{this.ChromatogramBase64 ?? ""}",
                                $"{this.SpectrumBase64 ?? ""}" });
                    
        }

        /// <summary>
        /// These names are the keys that ReadBodyLinesValues switches on.
        /// </summary>
        public String SaveToHeaderLine()
        {
            return String.Join("\t", new[]{
                                "Deconvoluted",
                                "Rt",
                                "Area",
                                "Width",
                                "Height",
                                "StartX",
                                "EndX",
                                "StartY",
                                "EndY",
                                "StartBl",
                                "EndBl",
                                "ChromatogramBase64",
                                "SpectrumBase64"});
        }
    }

}
