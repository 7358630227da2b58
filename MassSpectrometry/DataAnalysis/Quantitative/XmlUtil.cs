/*
 * Reads text and typed values from XML nodes found by XPath, and writes single-line XML elements
 * and comments to a stream. The readers come in two kinds: strict ones throw ApplicationException
 * when the node or attribute is missing, and lenient ones return a default or null and write a
 * Trace line instead. ElementToColumn uses the lenient text reader and fills a DataRow column
 * according to the column's DataType. WriteElement formats numbers with the invariant culture that
 * the numeric readers parse with, and XML-escapes the text. Each method is static and none shares
 * state.
 */
using System;
using System.Data;
using System.Xml;
using System.Diagnostics;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using System.IO;
using System.Globalization;
using System.Security;


namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public class XmlUtil
    {
        /// <summary>
        /// Passes mustExist as true, so a missing element throws instead of returning null.
        /// </summary>
        public static string GetElementText(XmlNode parentNode, string elementName)
        {
            return GetElementText(parentNode, elementName, true);
        }

        /// <summary>
        /// Names are XPath expressions relative to parentNode. A missing node throws only when
        /// mustExist is true and otherwise returns null.
        /// </summary>
        public static string GetElementText( XmlNode parentNode, string elementName, bool mustExist )
        {
            string result = null;
            // When the XPath matches several nodes, SelectSingleNode takes the first in document
            // order.
            XmlNode node = parentNode.SelectSingleNode( elementName );
            // An element that is present but empty still gives a string, not null. InnerText joins
            // the text of all descendants, so an element with child elements returns their texts
            // run together.
            if( node == null )
            {
                if( mustExist )
                    throw new ApplicationException( 
                        string.Format( CultureInfo.InvariantCulture, Properties.Resources.XMLElementNotFound, elementName, parentNode.Name ) );
            }
            else
                result = node.InnerText;

            return result;
        }

        /// <summary>
        /// Parsing uses the invariant culture, so a decimal point is expected. Missing or malformed
        /// values return defaultValue and write a trace line.
        /// </summary>
        public static double GetElementValueAsDouble(XmlNode parentNode, string elementName, double defaultValue)
        {
            // Starting from defaultValue means a missing node and a parse failure both give the
            // same result. For example, "abc" gives defaultValue, while "1.5e3" parses to 1500.
            double result = defaultValue;
            XmlNode node = parentNode.SelectSingleNode(elementName);
            if (node != null)
            {
                try {
                // Default number styles let leading and trailing whitespace and an exponent
                // through. Empty text throws FormatException, which is caught below.
                result = double.Parse(node.InnerText, CultureInfo.InvariantCulture);
                }
                catch (Exception) {
                    Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "Element {0} has value {1} cannot be parsed as double; using default {2}", elementName, node.InnerText, defaultValue));
                }
            }
            else
            {
                Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "Element {0} not found in parent node {1}", elementName, parentNode.Name));
            }
            return result;
        }

        public static int GetElementValueAsInt32(XmlNode parentNode, string elementName, int defaultValue)
        {
            int result = defaultValue;
            XmlNode node = parentNode.SelectSingleNode(elementName);
            if (node != null)
            {
                try
                {
                    // Text such as "2.0" or a value outside the Int32 range throws and falls back
                    // to defaultValue.
                    result = int.Parse(node.InnerText, CultureInfo.InvariantCulture);
                }
                catch (Exception)
                {
                    Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "Element {0} has value {1} cannot be parsed as Int32; using default {2}", elementName, node.InnerText, defaultValue));
                }
            }
            else
            {
                Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "Element {0} not found in parent node {1}", elementName, parentNode.Name));
            }
            return result;
        }

        public static bool GetElementValueAsBoolean(XmlNode parentNode, string elementName, bool defaultValue)
        {
            bool result = defaultValue;
            XmlNode node = parentNode.SelectSingleNode(elementName);
            if (node != null)
            {
                try
                {
                    // bool.Parse accepts only "True" or "False" in any case, with surrounding
                    // whitespace allowed.
                    result = bool.Parse(node.InnerText);
                }
                catch (Exception)
                {
                    Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "Element {0} has value {1} cannot be parsed as Boolean; using default {2}", elementName, node.InnerText, defaultValue));
                }
            }
            else
            {
                Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "Element {0} not found in parent node {1}", elementName, parentNode.Name));
            }
            return result;
        }

        public static string GetAttributeText(XmlNode elementNode, string attributeName)
        {
            // Unlike the element readers, there is no default or mustExist switch here, so a
            // missing attribute always throws.
            XmlAttribute attribute = elementNode.Attributes[attributeName];
            if ( attribute == null)
                throw new ApplicationException( 
                    string.Format( CultureInfo.InvariantCulture, Properties.Resources.XMLAttributeNotFound, attributeName, elementNode.Name ) );
            return attribute.InnerText;
        }

        /// <summary>
        /// Missing elements set DBNull. Values that fail to parse leave the column unchanged, and
        /// unlisted column types are silently skipped.
        /// </summary>
        public static void ElementToColumn( DataRow dataRow, DataColumn column, XmlNode parentNode, string elementName )
        {
            // Passing false turns a missing element into null, which selects the DBNull branch
            // below.
            string valueText = GetElementText( parentNode, elementName, false );
            if( valueText != null )
            {
                try
                {
                    // Only string, Double, Int32, Boolean and DateTime columns are written. Int32
                    // and DateTime parse with the current culture, while Double uses the invariant
                    // one.
                    if( typeof( string ) == column.DataType )
                        dataRow[column.ColumnName] = valueText;
                    else if( typeof( Double ) == column.DataType )
                        dataRow[column.ColumnName] = Double.Parse( valueText, CultureInfo.InvariantCulture );
                    else if( typeof( Int32 ) == column.DataType )
                        dataRow[column.ColumnName] = Int32.Parse( valueText );
                    else if( typeof( Boolean ) == column.DataType )
                        dataRow[column.ColumnName] = Boolean.Parse( valueText );
                    else if( typeof( DateTime ) == column.DataType )
                        dataRow[column.ColumnName] = DateTime.Parse( valueText );
                }
                catch (Exception)
                {
                    Trace.WriteLineIf( ts.TraceWarning, "Failed to parse element " + elementName + "='" + valueText + "' in " + parentNode.BaseURI );
                }
            }
            else
            {
                // This assignment is outside the try block, so a column that disallows nulls
                // throws to the caller rather than being logged.
                dataRow[column.ColumnName] = DBNull.Value;
                Trace.WriteLineIf( ts.TraceWarning, "Element " + elementName + " not found in " + parentNode.BaseURI );
            }
        }

        public static void WriteComment( StreamWriter sw, String indent, String comment )
        {
            // Writes the comment text as given, without escaping. For example, an indent of two
            // spaces and the comment "x" give "  <!-- x -->".
            sw.WriteLine( "{0}<!-- {1} -->", indent, comment );
        }

        public static void WriteElement( StreamWriter sw, String indent, String elementName, Object value )
        {
            // "G" is the general format specifier. For example, 0.1 is written as "0.1".
            WriteElement( sw, indent, elementName, value, "G" );
        }
        public static void WriteElement( StreamWriter sw, String indent, String elementName, Object value, String format)
        {
            // Numbers use the invariant culture the readers parse with; dates keep the current
            // culture that ElementToColumn reads them with, so stored dates read back unchanged.
            IFormatProvider provider = value is DateTime ? CultureInfo.CurrentCulture : CultureInfo.InvariantCulture;
            // A null format falls back to plain "{0}" formatting with the same provider.
            if (format == null)
                sw.WriteLine("{0}<{1}>{2}</{1}>", indent, elementName, SecurityElement.Escape(string.Format(provider, "{0}", value)));
            else
            {
                // Formats the value with the caller's specifier. For example, "F2" gives "{0:F2}".
                // Values are XML-escaped.
                string text = string.Format(provider, "{0:" + format + "}", value);
                // Escaping keeps markup characters out of the element. For example, "a<b" becomes
                // "a&lt;b".
                sw.WriteLine("{0}<{1}>{2}</{1}>", indent, elementName, SecurityElement.Escape(text));
            }
        }
    }
}
