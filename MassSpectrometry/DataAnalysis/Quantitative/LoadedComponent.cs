using System;
using System.Reflection;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Contains info on a dynamically loaded component.
    /// </summary>
    internal class LoadedComponent
    {
        /// <summary>
        /// Holds the spec, reflected type and created object of one component for the manager's
        /// cache.
        /// </summary>
        private ComponentSpec spec;
        private Type type;
        private Object instance;

        /// <summary>
        /// Const.
        /// </summary>
        /// <param name="spec">Component specification.</param>
        /// <param name="type">Reflection type info of the implementation.</param>
        /// <param name="instance">Object created using the Reflection type.</param>
        internal LoadedComponent(ComponentSpec spec, Type type, object instance)
        {
            this.spec = spec;
            this.type = type;
            this.instance = instance;
        }

        internal ComponentSpec Spec
        {
            get { return spec; }
        }

        /// <summary>
        /// Gets an instance for this component.
        /// </summary>
        internal Object Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Component's type.
        /// </summary>
        internal Type Type
        {
            get { return type; }
        }

        /// <summary>
        /// Assembly that contains this component.
        /// </summary>
        internal Assembly Assembly
        {
            // Derived from the type, so it is the assembly the implementation was found in,
            // whether loaded or compiled.
            get { return type.Assembly; }
        }
    }
}
