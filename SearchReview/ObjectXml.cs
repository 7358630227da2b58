/*
 * Reads and writes, through XmlSerializer, any type with a parameterless constructor. Writing
 * overwrites the file unless append is true, and it lets errors propagate. Reading swallows every
 * exception, such as a missing file, bad XML or a type mismatch, and returns new T(), so callers
 * cannot tell a corrupt file from an absent one.
 */
using System.IO;
using System.Xml.Serialization;

namespace SearchReview
{
    public static class ObjectXml
    {
        public static void WriteToXmlFile<T>(this T objectToWrite, string filePath, bool append = false)
            where T : new()
        {
            var serializer = new XmlSerializer(typeof(T));
            using (var textWriter = new StreamWriter(filePath, append))
            {
                serializer.Serialize(textWriter, objectToWrite);
            }
        }

        public static T ReadFromXmlFile<T>(string filePath)
            where T : new()
        {
            try
            {
                var serializer = new XmlSerializer(typeof(T));
                using (var textReader = new StreamReader(filePath))
                {
                    var t = (T)serializer.Deserialize(textReader);
                    textReader.Close();
                    return t;
                }
            }
            catch
            {
                return new T();
            }
        }
    }
}
