/*
 * Lets XmlSerializer read and write a list by wrapping each item's own serialized XML in a value
 * element.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace SearchReview
{
    [XmlRoot("dictionary")]
    public class SerializableList<TValue> : List<TValue>, IXmlSerializable
    {
        public XmlSchema GetSchema()
        {
            return (null);
        }

        /// <summary>
        /// An empty wrapper element holds no items and is consumed whole. Otherwise items are read
        /// until the wrapper's end element, which is then consumed as well.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            XmlSerializer _valueSer = new XmlSerializer(typeof(TValue));

            bool wasEmpty = reader.IsEmptyElement;
            reader.Read();
            if (wasEmpty) return;

            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.ReadStartElement("value");
                var value = (TValue)_valueSer.Deserialize(reader);
                reader.ReadEndElement();

                this.Add(value);
                reader.MoveToContent();
            }
            reader.ReadEndElement();
        }

        /// <summary>
        /// Writes only the value elements; XmlSerializer writes the enclosing element around them.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            XmlSerializer _valueSer = new XmlSerializer(typeof(TValue));

            foreach (var value in this)
            {
                writer.WriteStartElement("value");
                _valueSer.Serialize(writer, value);
                writer.WriteEndElement();
            }
        }
    }

}
