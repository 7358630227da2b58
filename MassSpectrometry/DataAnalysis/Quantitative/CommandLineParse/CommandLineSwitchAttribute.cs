/*
 * Marks a field, property or method as a command line switch named by Key, with at most one per
 * member. In help output, Description is used as a resource key and falls back to its own text.
 * The ParameterType flags decide whether a value is accepted, optional or repeatable, and Hidden
 * leaves the switch out of help.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CommandLineParse
{
    using System;

    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class CommandLineSwitchAttribute : Attribute
    {
        private string m_key;
        private string m_description = null;
        private CommandLineParameterType m_parameterType;
        /// <summary>
        /// In help this shows as a placeholder. For example, key "out" with HasParameter prints
        /// "/out=&lt;Parameter&gt;".
        /// </summary>
        private string m_parameterName = "Parameter";
        private bool m_hidden = false;

        public CommandLineSwitchAttribute(string key)
        {
            this.m_key = key;
        }

        public string Key
        {
            get { return this.m_key; }
        }

        public string Description
        {
            get { return this.m_description; }
            set { this.m_description = value; }
        }

        public CommandLineParameterType ParameterType
        {
            get { return this.m_parameterType; }
            set { this.m_parameterType = value; }
        }

        public string ParameterName
        {
            get { return this.m_parameterName; }
            set { this.m_parameterName = value; }
        }

        /// <summary>
        /// This is true whenever the HasParameter bit is set, whatever other flags are combined
        /// with it.
        /// </summary>
        public bool AllowsParameter
        {
            get { return 0 != (this.m_parameterType & CommandLineParameterType.HasParameter); }
        }
        
        public bool Hidden
        {
            get { return this.m_hidden; }
            set { this.m_hidden = value; }
        }
    }
}
