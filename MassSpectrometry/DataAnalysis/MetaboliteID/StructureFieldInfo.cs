using System.ComponentModel;

namespace Agilent.MassSpectrometry.DataAnalysis.MetaboliteID
{
    /// <summary>
    /// Structure field information.
    /// </summary>
    public class StructureFieldInfo
    {
        private string m_FieldName;
        private int m_FieldNumber;
        private string m_ExternalRegistry;
        private string m_InternalRegistry;
        /// <summary>
        /// Structure field information.
        /// </summary>
        public StructureFieldInfo()
        {
        }
        /// <summary>
        /// Structure field information.
        /// </summary>
        /// <param name="fieldName"></param>
        public StructureFieldInfo(string fieldName)
        {
            m_FieldName = fieldName;
        }
        /// <summary>
        /// Field name.
        /// </summary>
        [Description("Field name.")]
        public string Name
        {
            get { return m_FieldName; }
            set { m_FieldName = value; }
        }
        /// <summary>
        /// Field number.
        /// </summary>
        [Description("Field number.")]
        public int Number
        {
            get { return m_FieldNumber; }
            set { m_FieldNumber = value; }
        }
        /// <summary>
        /// External registry.
        /// </summary>
        [Description("External registry.")]
        public string ExternalRegistry
        {
            get { return m_ExternalRegistry; }
            set { m_ExternalRegistry = value; }
        }
        /// <summary>
        /// Internal registry.
        /// </summary>
        [Description("Internal registry.")]
        public string InternalRegistry
        {
            get { return m_InternalRegistry; }
            set { m_InternalRegistry = value; }
        }
        /// <summary>
        /// Performs equals.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // Equality uses the field name only; number and registries are ignored, so fields
            // differing only in those are the same dictionary key.
            if (obj == null) return false;
            // Exact type match, so a subclass instance never equals a base instance with the same
            // name.
            if (obj.GetType() != GetType()) return false;

            StructureFieldInfo info = obj as StructureFieldInfo;
            return string.Equals(info.m_FieldName, m_FieldName);
        }
        /// <summary>
        /// Gets hash code.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Matches Equals: built from the name alone, and 0 for a null name, so two unnamed
            // fields are equal keys.
            return m_FieldName == null ? 0 : m_FieldName.GetHashCode();
        }
    }
}
