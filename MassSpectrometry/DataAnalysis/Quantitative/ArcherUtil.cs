/*
 * Static helpers that inspect a sample data folder by reading files under its AcqData subfolder:
 * instrument type and name, chromatography type, operator name, acquisition status, time segments,
 * and whether centroid, profile or mass-calibration files exist. Most readers catch any exception,
 * trace it and return a fallback (Unknown, null, GC, or an empty or partly filled result) instead
 * of throwing. IsSampleDataAcquisitionCompleted and FileCompare let errors propagate. Time
 * segments come from MSTS.xml in three shapes: a RangeCollection, a DoubleRange array, and a list
 * of start times found by plain string scanning, which falls back to the RangeCollection reader on
 * any exception. No state is shared, and every call reads the files again.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public class ArcherUtil
    {
        /// <summary>
        /// ReadInstrumentType maps only TandemQuadrupole to QQQ and returns any other name exactly
        /// as found, so the remaining constants match only when the file holds that same text.
        /// </summary>
        public const string QQQ_TOOL_TYPE = "QQQ";
        public const string QTOF_TOOL_TYPE = "QTOF";
        public const string TOF_TOOL_TYPE = "TimeOfFlight";
        public const string UNKNOWN_TOOL_TYPE = "Unknown";

        /// <summary>
        /// Relative to the sample folder and combined with it by each time-segment reader.
        /// </summary>
        public const string MSTS_FILE = "AcqData/MSTS.xml";

        /// <summary>
        /// Reads Devices.xml as raw text rather than parsing it as XML, and returns Unknown if
        /// anything fails.
        /// </summary>
        public static string ReadInstrumentType(string sampleDataPath)
        {
            string toolType = UNKNOWN_TOOL_TYPE;

            try
            {
                string file = Path.Combine(sampleDataPath, "AcqData/Devices.xml");

                // FileShare.ReadWrite lets the file be read even while another process holds it
                // open for writing.
                StreamReader reader = new StreamReader(new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
                string content = reader.ReadToEnd();
                reader.Close();

                // Look for the first instrument. 
                string temp = content.Substring(content.IndexOf("<Name>") + "<Name>".Length);
                // temp starts just after the first "<Name>", so for
                // "<Device><Name>TandemQuadrupole</Name>" the result is TandemQuadrupole, which is
                // then mapped to QQQ.
                toolType = temp.Substring(0, temp.IndexOf("</Name>"));

                if ("TandemQuadrupole" == toolType)
                {
                    toolType = QQQ_TOOL_TYPE;
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceWarning, "Failed to read instrument type from sample data: " + ex.Message);
            }

            return toolType;
        }


        /// <summary>
        /// Returns the InstrumentName element under the Contents.xml root element, or null when the
        /// file cannot be read.
        /// </summary>
        public static string ReadInstrumentName(string sampleDataPath)
        {
            string instName = null;

            try
            {
                string file = Path.Combine(sampleDataPath, "AcqData/Contents.xml");

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(file);
                XmlNode parentNode = xmlDoc.DocumentElement;

                instName = XmlUtil.GetElementText(parentNode, "InstrumentName", false);
                // An empty name is turned into null, so callers test only for null.
                if (string.Empty == instName)
                {
                    instName = null;
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceWarning, "Failed to read instrument name from sample data: " + ex.Message);
            }

            return instName;
        }


        /// <summary>
        /// Starts from GC and switches to LC on the first device name or model-number prefix that
        /// matches. Both paths are relative to the root element, so only Device elements that are
        /// its direct children are checked.
        /// </summary>
        public static ChromatographyType GetChromatographyType(string sampleDataPath)
        {
            ChromatographyType chromType = ChromatographyType.GC;

            try
            {
                string file = Path.Combine(sampleDataPath, "AcqData/Devices.xml");

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(file);
                XmlNode parentNode = xmlDoc.DocumentElement;

                XmlNodeList ndDeviceNames = parentNode.SelectNodes("Device/Name");
                foreach (XmlNode ndDeviceName in ndDeviceNames)
                {
                    string strDeviceName = ndDeviceName.InnerText;
                    if (strDeviceName == "TCC") // Tray in cartridge compartment
                    {
                        chromType = ChromatographyType.LC;
                        break;
                    }
                }

                // if still cannot decide which type then try model number to see if it is G64xx or G65xx (1200 and 1100 modules used for LC)

                if (ChromatographyType.GC == chromType)
                {
                    // This second pass runs only when no device name matched.
                    XmlNodeList ndDeviceModelNumbers = parentNode.SelectNodes("Device/ModelNumber");
                    foreach (XmlNode ndDeviceModelNumber in ndDeviceModelNumbers)
                    {
                        string strDeviceModelNumber = ndDeviceModelNumber.InnerText;
                        if (strDeviceModelNumber.StartsWith("G64") || strDeviceModelNumber.StartsWith("G65"))
                        {
                            chromType = ChromatographyType.LC;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any load or query failure yields GC, the same result as finding no LC device.
                Trace.WriteLineIf(ts.TraceError, "Failed to get chromatography type: " + ex.Message);

                // use GC by default
                chromType = ChromatographyType.GC;
            }

            return chromType;
        }


        /// <summary>
        /// Only the existence of DefaultMassCal.xml decides the result; its contents are not read.
        /// </summary>
        public static bool IsTofData(string sampleDataPath)
        {
            string deviceFile = Path.Combine(sampleDataPath, "AcqData/DefaultMassCal.xml");
            return File.Exists(deviceFile);
        }


        public static bool IsCentroidDataPresent(string sampleDataPath)
        {
            // if we can find centroid file, assume centroid data is available, not bothering to read the contents

            const string CENTROID_FILE = "AcqData/MSPeak.bin";

            // A missing file, or a folder that does not exist, gives false.
            return (File.Exists(Path.Combine(sampleDataPath, CENTROID_FILE)));
        }


        public static bool IsProfileDataPresent(string sampleDataPath)
        {
            // if we can find profile file, assume profile data is available, not bothering to read the contents

            const string PROFILE_FILE = "AcqData/MSProfile.bin";

            return (File.Exists(Path.Combine(sampleDataPath, PROFILE_FILE)));
        }


        /// <summary>
        /// Read the Contents.xml file within the data file and check for 
        /// System Acquisition Status Code = 2: MS_ACQ_FINISHED
        /// Return true if this tag exists, otherwise return false.
        /// </summary>
        /// <param name="sampleDir"></param>
        /// <returns></returns>
        public static bool IsSampleDataAcquisitionCompleted(string sampleDir)
        {
            // The check is an exact substring search, so a different status value or any
            // whitespace inside the tag gives false.
            bool bAcqCompleted = false;

            string szContentPath = System.IO.Path.Combine(sampleDir, "AcqData/Contents.xml");

            // A missing Contents.xml gives false; read errors on an existing file are not caught.
            if (System.IO.File.Exists(szContentPath))
            {
                using (System.IO.StreamReader sr = new System.IO.StreamReader(szContentPath))
                {
                    string szLine = sr.ReadToEnd();
                    if (szLine.Contains("<AcqStatus>2</AcqStatus>"))
                    {
                        bAcqCompleted = true;
                    }
                }
            }

            return bAcqCompleted;
        }


        /// <summary>
        /// Returns a single span from the earliest start to the latest end. For example, segments
        /// [0, 5] and [4.5, 12] give [0, 12]; gaps between segments are not reflected. An empty
        /// collection gives null.
        /// </summary>
        public static IRange GetFullChromatographicRange(RangeCollection timeSegments)
        {
            IRange timeRange = null;

            if (timeSegments.Count > 0)
            {
                double dStart = double.MaxValue;
                double dEnd = double.MinValue;
                foreach (IRange segmentRange in timeSegments)
                {
                    dStart = Math.Min(dStart, segmentRange.Start);
                    dEnd = Math.Max(dEnd, segmentRange.End);
                }

                timeRange = new MinMaxRange(dStart, dEnd);
            }
            
            return timeRange;
        }


        /// <summary>
        /// The collection is created with its unit and value type first, so a missing file still
        /// returns an empty, typed collection. A parse error keeps the segments already added and
        /// skips the rest.
        /// </summary>
        public static RangeCollection ReadTimeSegments(string sampleDataPath)
        {
            RangeCollection ranges = new RangeCollection();
            ranges.DataUnit = DataUnit.TimeMinutes;
            ranges.DataValueType = DataValueType.Double;

            try
            {
                string file = Path.Combine(sampleDataPath, MSTS_FILE);

                if (File.Exists(file))
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.XmlResolver = null;
                    xmlDoc.Load(file);
                    XmlNodeList ndTimeSegments = xmlDoc.DocumentElement.SelectNodes("TimeSegment");

                    foreach (XmlNode ndTimeSegment in ndTimeSegments)
                    {
                        // A TimeSegment lacking StartTime or EndTime throws on InnerText, which
                        // ends the loop through the catch below.
                        XmlNode ndStart = ndTimeSegment.SelectSingleNode("StartTime");
                        XmlNode ndEnd = ndTimeSegment.SelectSingleNode("EndTime");

                        IRange timeRange = new MinMaxRange(double.Parse(ndStart.InnerText, CultureInfo.InvariantCulture),
                            double.Parse(ndEnd.InnerText, CultureInfo.InvariantCulture));

                        timeRange.DataUnit = DataUnit.TimeMinutes;
                        timeRange.DataValueType = DataValueType.Double;
                        ranges.Add(timeRange);
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, "Failed to read time segments: " + ex.Message);
            }

            return ranges;
        }


        /// <summary>
        /// Returns null when MSTS.xml is absent or fails to load. If a segment fails to parse, the
        /// array is still returned, holding the entries filled so far.
        /// </summary>
        public static DoubleRange[] ReadTimeSegmentRanges(string sampleDataPath)
        {
            DoubleRange[] timeRanges = null;
            
            try
            {
                string file = Path.Combine(sampleDataPath, MSTS_FILE);

                if (File.Exists(file))
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.XmlResolver = null;
                    xmlDoc.Load(file);
                    XmlNodeList ndTimeSegments = xmlDoc.DocumentElement.SelectNodes("TimeSegment");

                    timeRanges = new DoubleRange[ndTimeSegments.Count];
                    int i = 0;
                    foreach (XmlNode ndTimeSegment in ndTimeSegments)
                    {
                        XmlNode ndStart = ndTimeSegment.SelectSingleNode("StartTime");
                        XmlNode ndEnd = ndTimeSegment.SelectSingleNode("EndTime");

                        DoubleRange timeRange = new DoubleRange(double.Parse(ndStart.InnerText, CultureInfo.InvariantCulture),
                            double.Parse(ndEnd.InnerText, CultureInfo.InvariantCulture));

                        timeRanges[i] = timeRange;
                        i++;
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, "Failed to read time segments: " + ex.Message);
            }

            return timeRanges;
        }


        /// <summary>
        /// Scans the raw text for start tags instead of loading XML. For
        /// "&lt;StartTime&gt;1.5&lt;/StartTime&gt;", start moves past the 11 characters of
        /// "&lt;StartTime&gt;", index finds the next '&lt;', and the substring "1.5" is parsed.
        /// Only start times are collected, but the matching end value must also parse, or the
        /// fallback reader is used.
        /// </summary>
        public static List<double> ReadTimeSegmentsFast(string sampleDataPath)
        {
            List<double> startingTimes = new List<double>();
            
            try
            {
                string file = Path.Combine(sampleDataPath, MSTS_FILE);

                // A missing file throws here, so the fallback runs; it returns an empty list for a
                // missing file.
                StreamReader reader = new StreamReader(file);
                string content = reader.ReadToEnd();
                reader.Close();

                int index = 0;
                int start = 0;
                while (true)
                {
                    start = content.IndexOf("<Start", index);
                    if (start < 0)
                        break;

                    start += "<StartTime>".Length;
                    index = content.IndexOf('<', start);
                
                    // Skips a value when no '<' follows it or when the value is empty.
                    if (index <= start)
                    {
                        // ignore corrupt data
                        continue;
                    }

                    double startTime = double.Parse(content.Substring(start, index - start), CultureInfo.InvariantCulture);

                    // The end tag is searched for after the start value, so each end pairs with
                    // the start just read.
                    start = content.IndexOf("<End", index);
                    if (start < 0)
                    {
                        continue;
                    }

                    start += "<EndTime>".Length;
                    index = content.IndexOf('<', start);
                
                    if (index <= start)
                    {
                        // ignore corrupt data
                        continue;
                    }

                    double endTime = double.Parse(content.Substring(start, index - start), CultureInfo.InvariantCulture);

                    startingTimes.Add(startTime);
                }
            }
            catch (Exception)
            {
                // read time segments the old fashion
                RangeCollection timeRanges = ReadTimeSegments(sampleDataPath);
                // The fallback replaces whatever the scan had collected with the start of every
                // range the XML reader returns.
                if (timeRanges != null)
                {
                    startingTimes = new List<double>(timeRanges.Count);
                    foreach (IRange timeRange in timeRanges)
                    {
                        startingTimes.Add(timeRange.Start);
                    }
                }
            }

            return startingTimes;
        }

        /// <summary>
        /// Returns the Value of the OperatorName field in sample_info.xml, or null when the file is
        /// absent, unreadable, or has no such field or more than one.
        /// </summary>
        public static string ReadOperatorName(string sampleDataPath)
        {
            string operatorName = null;
            
            try
            {
                string file = Path.Combine(sampleDataPath, "AcqData/sample_info.xml");

                if (File.Exists(file))
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.XmlResolver = null;
                    xmlDoc.Load(file);
                    XmlNode parentNode = xmlDoc.DocumentElement;
                    // The leading "//" searches the whole document for Field elements whose Name
                    // child is OperatorName.
                    XmlNodeList fields = parentNode.SelectNodes("//Field[Name=\"OperatorName\"]");
                    if (fields.Count == 1)
                    {
                        operatorName = XmlUtil.GetElementText(fields[0], "Value", true);
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceWarning, "Failed to read operator name from sample data: " + ex.Message);
            }

            return operatorName;
        }

        /// <summary>
        /// Equal path strings return true without opening anything. The comparison is ordinal, so
        /// two different spellings of the same file are opened and compared byte by byte.
        /// </summary>
        public static bool FileCompare(string file1, string file2)
        {
            if (file1 == file2)
                return true;

            using (FileStream fs1 = new FileStream(file1, FileMode.Open, FileAccess.Read))
            using (FileStream fs2 = new FileStream(file2, FileMode.Open, FileAccess.Read))
            {
                // A length mismatch decides the result without reading any content.
                if (fs1.Length != fs2.Length)
                {
                    return false;
                }

                // Read and compare a byte from each file until either a
                // non-matching set of bytes is found or until the end of
                // file1 is reached.
                int file1byte = 0;
                int file2byte = 0;
                // Because the lengths are equal, both streams reach -1 together. For two identical
                // 3-byte files, the loop reads three equal pairs and then -1 and -1, so the result
                // is true.
                while (file1byte == file2byte && file1byte != -1)
                {
                    // Read one byte from each file.
                    file1byte = fs1.ReadByte();
                    file2byte = fs2.ReadByte();
                }

                // Return the success of the comparison. "file1byte" is 
                // equal to "file2byte" at this point only if the files are 
                // the same.
                return (file1byte == file2byte);
            }
        }
    }
}
