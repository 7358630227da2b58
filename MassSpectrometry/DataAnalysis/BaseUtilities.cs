using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Resource and enum texts, CSV splitting, XML streams and path helpers shared by the
    /// data-analysis libraries.
    /// </summary>
    public static class BaseUtilities
    {
        private static readonly Dictionary<string, ResourceManager> s_managers = new Dictionary<string, ResourceManager>();

        /// <summary>
        /// The text of a key in this library's resources, in the current UI culture when
        /// <paramref name="localized"/> is true, else in the invariant culture.
        /// </summary>
        public static string GetResourceString(string key, bool localized)
        {
            return Resources.ResourceManager.GetString(key, TextCulture(localized));
        }

        /// <summary>
        /// The display text of an enum value, read from the resources that the enum type's
        /// <see cref="DisplayTextResourceAssemblyAttribute"/> names under the key in the member's
        /// <see cref="DisplayTextResourceAttribute"/>. A value with no such text throws
        /// <see cref="ArgumentException"/>.
        /// </summary>
        public static string GetEnumString(Enum value, bool localized)
        {
            string text = EnumText(value, string.Empty, localized);
            if (text == null)
                throw new ArgumentException(value.GetType().Name + "." + value, "value");
            return text;
        }

        /// <summary>
        /// The text for a value in the given unit; <see cref="StringType.EXPRESSION"/> gives the
        /// unit's abbreviation as written after a value.
        /// </summary>
        public static string GetEnumString(DataUnit unit, DataValueType valueType, StringType stringType,
            StringCasing casing, bool localized)
        {
            string text = EnumText(unit, "_A", localized);
            if (text == null)
                throw new ArgumentException(unit.ToString(), "unit");
            return text;
        }

        private static string EnumText(Enum value, string suffix, bool localized)
        {
            Type type = value.GetType();
            FieldInfo field = type.GetField(value.ToString(), BindingFlags.Public | BindingFlags.Static);
            if (field == null)
                return null;
            DisplayTextResourceAttribute key = (DisplayTextResourceAttribute)Attribute.GetCustomAttribute(field, typeof(DisplayTextResourceAttribute));
            DisplayTextResourceAssemblyAttribute baseName = (DisplayTextResourceAssemblyAttribute)Attribute.GetCustomAttribute(type, typeof(DisplayTextResourceAssemblyAttribute));
            if (key == null || baseName == null)
                return null;
            ResourceManager manager;
            lock (s_managers)
            {
                string id = baseName.BaseName + "," + type.Assembly.FullName;
                if (!s_managers.TryGetValue(id, out manager))
                {
                    manager = new ResourceManager(baseName.BaseName, type.Assembly);
                    s_managers.Add(id, manager);
                }
            }
            return manager.GetString(key.ResourceKey + suffix, TextCulture(localized));
        }

        private static CultureInfo TextCulture(bool localized)
        {
            return localized ? CultureInfo.CurrentUICulture : CultureInfo.InvariantCulture;
        }

        /// <summary>
        /// Splits one line of comma-separated values. A value in double quotes may hold commas,
        /// and a doubled quote inside it stands for one quote.
        /// </summary>
        public static string[] ParseCsvString(string s)
        {
            List<string> fields = new List<string>();
            StringBuilder field = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (quoted)
                {
                    if (c != '"')
                        field.Append(c);
                    else if (i + 1 < s.Length && s[i + 1] == '"')
                        field.Append(s[++i]);
                    else
                        quoted = false;
                }
                else if (c == '"')
                    quoted = true;
                else if (c == ',')
                {
                    fields.Add(field.ToString());
                    field.Length = 0;
                }
                else
                    field.Append(c);
            }
            fields.Add(field.ToString());
            return fields.ToArray();
        }

        public static XmlReader XmlStreamReader(Stream stream, ConformanceLevel conformance)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.ConformanceLevel = conformance;
            return XmlReader.Create(stream, settings);
        }

        public static XmlWriter XmlStreamWriter(Stream stream, bool omitXmlDeclaration)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.OmitXmlDeclaration = omitXmlDeclaration;
            settings.Encoding = new UTF8Encoding(false);
            return XmlWriter.Create(stream, settings);
        }

        /// <summary>A stream at position 0 holding the text in UTF-8.</summary>
        public static MemoryStream StringToStream(string source)
        {
            return new MemoryStream(new UTF8Encoding(false).GetBytes(source));
        }

        /// <summary>The text from the stream's current position to its end.</summary>
        public static string StreamToString(Stream stream)
        {
            return new StreamReader(stream, Encoding.UTF8).ReadToEnd();
        }

        /// <summary>
        /// The part of a path up to and including the first folder whose name ends with the
        /// extension (for example ".m" or ".d"); an empty string when there is none.
        /// </summary>
        public static string StripPathToExtension(string path, string extension)
        {
            string[] parts = path.Split('\\', '/');
            for (int i = 0; i < parts.Length; i++)
            {
                if (parts[i].Length > extension.Length && parts[i].EndsWith(extension, StringComparison.OrdinalIgnoreCase))
                    return string.Join(Path.DirectorySeparatorChar.ToString(), parts, 0, i + 1);
            }
            return string.Empty;
        }
    }
}
