using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Reflection;
using System.Diagnostics;
using System.Globalization;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Implmentation of COM-style component architecture for .NET,
    /// mainly by loading components dynamically, either from pre-built
    /// assemblies or by compiling source code on the fly.
    /// </summary>
	public class ComponentManager
	{
        // category constants for trace statements
        private const string CatDebug = "[DEBUG] ComponentManager";
        /// <summary>
        /// Categories tag trace output so log filters can separate severity levels.
        /// </summary>
        private const string CatInfo = "[INFO] ComponentManager";
        private const string CatError = "[ERROR] ComponentManager";

        // component configuration object
        private static ComponentConfig config;
        // component cache
        private static Dictionary<ComponentSpec, LoadedComponent> componentCache;

        /// <summary>
        /// Internal class constructor
        /// </summary>
        static ComponentManager()
        {
            // Runs once per AppDomain; if configuration loading throws here, every later use of
            // this class fails with a type initialization error.
            config = new ComponentConfig(CustomConfig.ComponentConfigFile);
            componentCache = new Dictionary<ComponentSpec, LoadedComponent>();
        }

        /// <summary>
        /// Gets implementation of given interface.
        /// If there is no dynamically loaded implementation assembly, tries 
        /// to load it, if there is an implementation script available, tries
        /// to compile it. 
        /// </summary>
        /// <param name="interfaceType">Interface type, e.g. IComputation.</param>
        /// <returns></returns>
        public static object GetInterface(Type interfaceType)
        {
            // Only this overload checks for null; the two-argument overload dereferences
            // interfaceType directly.
            if (interfaceType == null)
                return null;
            return GetInterface(interfaceType, null);
        }

        public static object GetInterface(Type interfaceType, string instanceName)
        {
            object comp = null;
            // name of interface is the same as the type name
            string ifName = interfaceType.Name;
            // All failures are traced and turned into a null result, so callers must check for
            // null.
            try
            {
                // verify that the component configuration supports this interface
                ComponentSpec compSpec = config.GetComponentSpec(ifName, instanceName);
                if (compSpec != null)
                {
                    // look for cached component
                    comp = GetComponent(compSpec);
                    // Cache lookup comes first so each spec yields one shared instance after its
                    // first creation.
                    if (comp == null)
                    {
                        comp = CreateComponent(compSpec);
                        Trace.WriteLineIf(ts.TraceInfo,
                            "Instantiated implementation for " + GetTraceString(ifName, instanceName), CatInfo);
                    }
                }
            }
            catch (Exception progExc)
            {
                Trace.WriteLineIf(ts.TraceError,
                    "Failed to instantiate " + GetTraceString(ifName, instanceName) + ": " + progExc.Message, CatError);
            }

            return comp;
        }

        private static string GetTraceString(string interfaceName, string instanceName)
        {
            StringBuilder traceStr = new StringBuilder();
            traceStr.Append("interface ");
            traceStr.Append(interfaceName);
            if (instanceName != null)
            {
                traceStr.Append(", instance name = ");
                traceStr.Append(instanceName);
            }
            return traceStr.ToString();
        }

        /// <summary>
        /// Creates the implementation of given interface.
        /// </summary>
        /// <param name="compSpec">Interface specification</param>
        /// <returns>Component object</returns>
        private static object CreateComponent(ComponentSpec compSpec)
        {
            // look for component assembly with specified name
            string assemblyName = compSpec.AssemblyName;
            // An already loaded assembly whose simple name matches wins over compiling the script.
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                string s = a.GetName().Name;
                if (s == assemblyName)
                    return CreateComponent(a, compSpec);
            }

            // haven't found the assembly, see if a script file is available
            // to compile the custom component on the fly
            Assembly scriptDll = null;
            // The compiled output goes to ExecDir under the configured assembly name, e.g.
            // "CustomExpressions.dll".
            string outDllName = Path.Combine(ComponentConfig.ExecDir, compSpec.AssemblyName);

            // determine script file and compile
            string scriptFile = compSpec.ScriptFile;
            // An empty ScriptFile combines to ExecDir itself, which File.Exists reports as
            // missing.
            if (!Path.IsPathRooted(scriptFile))
                scriptFile = Path.Combine(ComponentConfig.ExecDir, scriptFile);
            if (!File.Exists(scriptFile))
                Trace.WriteLineIf(ts.TraceInfo, "Cannot find script file " + scriptFile, CatInfo);
            else
            {
                try
                {
                    StreamReader rdr = new StreamReader(scriptFile);
                    string source = rdr.ReadToEnd();
                    rdr.Close();
                    scriptDll = Scripting.CompileScript(source, compSpec.GetReferences(), outDllName);
                    if (null != scriptDll)
                        Trace.WriteLineIf(ts.TraceInfo, "Successfully compiled script " + scriptFile, CatInfo);
                    else
                        Trace.WriteLineIf(ts.TraceInfo, "Failed to compile script " + scriptFile, CatInfo);
                }
                catch (Exception exc)
                {
                    Trace.WriteLineIf(ts.TraceError, "Script processing error: " + exc.Message, CatError);
                }
            }
            // Returns null when compilation failed or no script exists; no type lookup is
            // attempted then.
            return scriptDll != null ? CreateComponent(scriptDll, compSpec) : null;
        }

        /// <summary>
        /// Searches list of component assemblies from cache.
        /// </summary>
        /// <param name="compSpec">Interface specification</param>
        /// <returns></returns>
        private static object GetComponent(ComponentSpec compSpec)
        {
            object comp = null;
            // Keyed by ComponentSpec reference, so only the same spec object from the config table
            // hits the cache.
            lock (componentCache)
            {
                if (componentCache.ContainsKey(compSpec))
                    comp = componentCache[compSpec].Instance;
            }
            return comp;
        }

        /// <summary>
        /// Creates a component instance from given assembly, if the assembly includes
        /// an instantiable class that implements the specified interface.
        /// </summary>
        /// <param name="dll">.NET assembly</param>
        /// <param name="compSpec">Interface specification.</param>
        /// <returns></returns>
        private static object CreateComponent(Assembly dll, ComponentSpec compSpec)
        {
            object comp = null;
            if (null != dll)
            {
                foreach (Type type in dll.GetTypes())
                {
                    // Interface lookup is by name and ignores case, so any type with a matching
                    // interface name qualifies.
                    if (type.GetInterface(compSpec.InterfaceName, true) != null)
                    {
                        // found the first class that implements this interface
                        comp = dll.CreateInstance(type.FullName);
                        // make sure this component hasn't been added concurrently by another thread
                        lock (componentCache)
                        {
                            if (componentCache.ContainsKey(compSpec))
                                comp = componentCache[compSpec].Instance;
                            else
                                componentCache.Add(compSpec, new LoadedComponent(compSpec, type, comp));
                        }
                        break;
                    }
                }
            }
            return comp;
        }

        /// <summary>
        /// Creates instance of this component by invoking its default constructor
        /// </summary>
        /// <returns>Created instance</returns>
        private static object CreateInstance(LoadedComponent component)
        {
            // Requires a public parameterless constructor; otherwise the error is traced and null
            // returned.
            object instance = null;
            Type type = component.Type;
            if (null != type)
            {
                // since we're trying lo load arbitrary classes, we must restrict ourselves to a default constructor
                ConstructorInfo constr = type.GetConstructor(Type.EmptyTypes);
                if (constr != null)
                {
                    instance = constr.Invoke(new object[] { }); // empty param list
                }
                else
                    Trace.WriteLineIf(ts.TraceError, string.Format(CultureInfo.InvariantCulture, 
                        "Failed to create instance of component {0}: no default constructor", type.Name), CatError);
            }
            return instance;
        }
	}
}
