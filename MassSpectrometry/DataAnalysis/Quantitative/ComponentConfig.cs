using System;
using System.IO;
using System.Xml;
using System.Reflection;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Encapsulates the configuration of component library,
	/// including interface-implementation mapping.
	/// </summary>
	internal class ComponentConfig
	{
		// execution directory of the current process
		internal static readonly string ExecDir;
        // path of the component config file
        private string configFile;
        // list of interfaces supported by component library
		private Dictionary<string, ComponentSpec> componentSpecs;
        // name of default namespace of component library
        private string defaultNamespace;
        // default referenced assemblies
        private string[] defaultReferences;

		/// <summary>
		/// Const.
		/// </summary>
		static ComponentConfig()
		{
			// The trailing separator lets later code join file names to this directory by plain
			// concatenation as well as Path.Combine.
			ExecDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
			if (!ExecDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
				ExecDir += Path.DirectorySeparatorChar;
		}
		/// <summary>
		/// A relative configFile is resolved against the executing assembly's directory; a rooted
		/// one is used as given, since Path.Combine drops ExecDir then.
		/// </summary>
		internal ComponentConfig(string configFile)
		{
            this.configFile = Path.Combine(ExecDir, configFile);
			componentSpecs = new Dictionary<string,ComponentSpec>();
			// Reading happens in the constructor, so a missing file throws here, while a malformed
			// one only leaves the table empty.
			ReadConfigFile();
		}

		/// <summary>
		/// Retrieves the component specification defined by an interface.
		/// </summary>
		/// <param name="interfaceName"></param>
		/// <returns></returns>
		internal ComponentSpec GetComponentSpec(string interfaceName, string instanceName)
		{
            // Returns null when no entry matches; callers treat null as "interface not
            // configured".
            ComponentSpec compSpec = null;
            string key = GetComponentKey(interfaceName, instanceName);
            if (componentSpecs.ContainsKey(key))
                compSpec = componentSpecs[key];
			return compSpec;
		}

		/// <summary>
		/// Reads the component configuration data and populates the table of supported interfaces.
		/// </summary>
		private void ReadConfigFile()
		{
            if (!File.Exists(configFile))
                throw new ApplicationException(string.Format(CultureInfo.InvariantCulture, "Cannot find component configuration file {0}", configFile));

            // Any parse or load failure is traced and swallowed, so the object can exist with no
            // specs and null defaults.
            XmlDataDocument configDoc = null;
            try
            {
                configDoc = new XmlDataDocument();
                // A null resolver stops the load from fetching external DTDs or entities named in
                // the file.
                configDoc.XmlResolver = null;
                configDoc.Load(configFile);
                ParseConfigurationData(configDoc);
            }
            catch (Exception exc)
            {
                Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "Error reading component configuration file {0}\r\n{1}",
                    configFile, exc));
            }
		}

		/// <summary>
		/// Parse the component configuration data and fill the data structures.
		/// </summary>
		/// <param name="configDoc"></param>
		private void ParseConfigurationData(XmlDataDocument configDoc)
		{
            XmlNode root = configDoc.DocumentElement;
            defaultNamespace = XmlUtil.GetElementText(root, "defaultnamespace");
            // Must run before ParseInterfaces, which copies defaultReferences into every spec.
            defaultReferences = ParseReferences(root).ToArray();
            ParseInterfaces(root);
		}

        /// <summary>
        /// Parses script settings, which include referenced assemblies.
        /// </summary>
        /// <param name="parent">XML node that holds the referenced assemblies</param>
        /// <returns>List of referenced assemblies</returns>
        private List<string> ParseReferences(XmlNode parent)
        {
            XmlNodeList refList = parent.SelectNodes("references/reference");
            List<string> refs = new List<string>();
            foreach (XmlNode refNode in refList)
            {
                string assemblyPath = XmlUtil.GetAttributeText(refNode, "assembly");
                // The "framework" attribute is required; bool.Parse throws on a missing or
                // non-boolean value, which aborts the whole parse.
                bool frameworkAssembly = bool.Parse(XmlUtil.GetAttributeText(refNode, "framework"));
                // Framework assemblies are left as bare names so the compiler resolves them; other
                // relative paths become relative to ExecDir.
                if (!frameworkAssembly && !Path.IsPathRooted(assemblyPath))
                    assemblyPath = Path.Combine(ExecDir, assemblyPath);
                refs.Add(assemblyPath);
            }
            return refs;
        }

        /// <summary>
        /// Parse configuration info for supported interfaces
        /// </summary>
        /// <param name="parent">XML root of configuration data</param>
        private void ParseInterfaces(XmlNode parent)
        {
            XmlNodeList ifList = parent.SelectNodes("interface");
            foreach (XmlNode ifNode in ifList)
            {
                string ifName = XmlUtil.GetAttributeText(ifNode, "name");
                // get optional instance name, used when there is more than 
                // one implmentation of the same interface
                string instanceName = null;
                XmlAttribute nameAttr = ifNode.Attributes["instanceName"];
                if (nameAttr != null)
                    instanceName = nameAttr.InnerText;

                XmlNode implNode = ifNode.SelectSingleNode("implementation");
                // Every interface must have an implementation element; a missing one makes
                // implNode null and ends parsing of later interfaces.
                string assemblyName = XmlUtil.GetAttributeText(implNode, "assembly");

                string scriptFile = null;
                List<string> refs = new List<string>(defaultReferences);
                XmlNode scriptNode = implNode.SelectSingleNode("script");
                if (scriptNode != null)
                {
                    // script file may be a stand-alone xml or an embedded block of code
                    scriptFile = XmlUtil.GetAttributeText(scriptNode, "name");
                    // An empty string marks script code embedded in the XML rather than a separate
                    // file.
                    if (scriptFile == null)
                        scriptFile = string.Empty;
                    refs.AddRange(ParseReferences(scriptNode));
                }

                // This check uses the bare interface name, so it also fires when a second entry
                // differs only by instance name; the later entry still overwrites an equal key.
                if (componentSpecs.ContainsKey(ifName))
                    Trace.WriteLine(string.Format(CultureInfo.InvariantCulture,
                        "Component configuration error: interface {0} specified more than once", ifName));
                string key = GetComponentKey(ifName, instanceName);
                componentSpecs[key] = new ComponentSpec(ifName, instanceName, assemblyName, scriptFile, refs.ToArray());
            }
        }

        /// <summary>
        /// Example: interface "ICalc" with instance "Fast" gives key "ICalc_Fast"; with no instance
        /// the key is just "ICalc".
        /// </summary>
        private string GetComponentKey(string interfaceName, string instanceName)
        {
            if (instanceName == null)
                return interfaceName;
            return interfaceName + '_' + instanceName;
        }
	}
}
