using System;

namespace Agilent.MassSpectrometry.DataAnalysis.MetaboliteID
{
    /// <summary>
    /// Atom attribute, used to store computation-related attributes, such as color, CIP code, etc
    /// </summary>
    public class AtomAttribute
    {
        int m_IntValue;
        double m_DoubleValue;
        string m_StringValue = string.Empty;
        object m_ObjectValue;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="orig"></param>
        public AtomAttribute(AtomAttribute orig)
        {
            // ObjectValue is copied by reference, so a clone shares that object with its source.
            this.m_StringValue = orig.m_StringValue;
            this.m_IntValue = orig.m_IntValue;
            this.m_DoubleValue = orig.m_DoubleValue;
            this.m_ObjectValue = orig.m_ObjectValue;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="stringValue"></param>
        public AtomAttribute(string stringValue)
        {
            // Each value constructor sets one field; the others keep 0, 0.0, an empty string or
            // null. A string argument binds here, not to the object overload.
            this.m_StringValue = stringValue;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="intValue"></param>
        public AtomAttribute(int intValue)
        {
            this.m_IntValue = intValue;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="doubleValue"></param>
        public AtomAttribute(double doubleValue)
        {
            this.m_DoubleValue = doubleValue;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="objectValue"></param>
        public AtomAttribute(Object objectValue)
        {
            // A bare null argument does not compile; cast it to pick an overload.
            this.m_ObjectValue = objectValue;
        }

        /// <summary>
        /// String value
        /// </summary>
        public string StringValue
        {
            set { m_StringValue = value; }
            get { return m_StringValue; }
        }

        /// <summary>
        /// Integer value
        /// </summary>
        public int IntValue
        {
            set { m_IntValue = value; }
            get { return m_IntValue; }
        }

        /// <summary>
        /// Double value
        /// </summary>
        public double DoubleValue
        {
            set { m_DoubleValue = value; }
            get { return m_DoubleValue; }
        }

        /// <summary>
        /// Object value
        /// </summary>
        public object ObjectValue
        {
            set { m_ObjectValue = value; }
            get { return m_ObjectValue; }
        }

        /// <summary>
        /// Clones an atom attribute
        /// </summary>
        /// <returns></returns>
        public AtomAttribute Clone()
        {
            return new AtomAttribute(this);
        }

    }
}
