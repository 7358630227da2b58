namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Defines implementation of an interface.
	/// </summary>
	internal class ComponentSpec
	{
		// interface name
        private string interfaceName;
        // name of component instance, used when there is more than one 
        // implmentation of the interface
        private string instanceName;
		// assembly name of component library
		private string assemblyName;
		// script file name 
		private string scriptFile;
		// referenced assemblies
		private string[] references;

		/// <summary>
		/// Instance name is null when the XML entry gave none; references include the default list
		/// followed by script-specific ones.
		/// </summary>
		internal ComponentSpec(string interfaceName, string instanceName, string assemblyName, 
			string scriptFile, string[] references)
		{
			this.interfaceName = interfaceName;
            this.instanceName = instanceName;
            this.assemblyName = assemblyName;
			this.scriptFile = scriptFile;
			this.references = references;
		}

		/// <summary>
		/// Gets interface name
		/// </summary>
		internal string InterfaceName
		{
			get { return interfaceName; } 
		}
        /// <summary>
        /// Gets instance name; is null if not defined
        /// </summary>
        internal string InstanceName
        {
            get { return instanceName; }
        }
		/// <summary>
		/// Gets assembly name of component library
		/// </summary>
		internal string AssemblyName
		{
			get { return assemblyName; } 
		}
		/// <summary>
		/// Gets source file of component for dynamical compile/load
		/// </summary>
		internal string ScriptFile
		{
			get { return scriptFile; } 
		}
        /// <summary>
        /// Gets list of referenced assemblies
        /// </summary>
        /// <returns></returns>
        internal string[] GetReferences()
        {
            // Returns the stored array itself, so changes by the caller affect this spec.
            return references;
        }
	}
}
