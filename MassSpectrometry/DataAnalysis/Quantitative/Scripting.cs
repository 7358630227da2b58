using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Reflection;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Globalization;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Provides on-the-fly code compilation/execution for external user scripts
    /// using .NET framework.
    /// </summary>
    public class Scripting
    {
        /// <summary>
        /// Languages supported by Scripting object
        /// </summary>
        public enum Languages { VB, CSharp };

        /// <summary>
        /// Compiles the given script to a .NET assembly using C# code provider.
        /// </summary>
        /// <param name="source">Source script</param>
        /// <param name="dllPath">Path of .NET assembly dll to be generated</param>
        /// <returns>.NET assembly object</returns>
        public static Assembly CompileScript(string source, string[] references, string dllPath)
        {
            // Defaults to C# when no language is given.
            return CompileScript(source, references, dllPath, Languages.CSharp);
        }

        /// <summary>
        /// Compiles the given script to a .NET assembly using specified language.
        /// </summary>
        /// <param name="source">Source script</param>
        /// <param name="dllPath">Path of .NET assembly dll to be generated</param>
        /// <param name="language">Script language</param>
        /// <returns>.NET assembly object</returns>
        public static Assembly CompileScript(string source, string[] references, 
            string dllPath, Languages language)
        {
            CodeDomProvider provider = null;
            Dictionary<string, string> providerOptions = new Dictionary<string, string>();
            // set compiler version to 4.0
            providerOptions.Add("CompilerVersion", "v4.0");
            // An enum value outside both cases leaves provider null and the call below throws.
            switch (language)
            {
                case Languages.VB:
                    provider = new Microsoft.VisualBasic.VBCodeProvider(providerOptions);
                    break;
                case Languages.CSharp:
                    provider = new Microsoft.CSharp.CSharpCodeProvider(providerOptions);
                    break;
            }

            return CompileScript(source, references, dllPath, provider);
        }

        /// <summary>
        /// Compiles specified script using given language provider, creates in-memory
        /// .NET assembly object from compiled script.
        /// </summary>
        /// <param name="source">Source code to be compiled and executed.</param>
        /// <param name="references">List of referenced assemblies.</param>
        /// <param name="provider">Compiler language provider</param>
        /// <returns>.NET Assembly object</returns>
        public static Assembly CompileScript(string source, string[] references, 
            string dllPath, CodeDomProvider provider)
        {
            // compiler setup
            CompilerParameters parms = new CompilerParameters();
            // if no dll path is specified, sets the generation of an in-memory assembly
            parms.GenerateExecutable = false;
            // A path naming an existing directory and a file name writes a DLL; otherwise the
            // assembly is built in memory.
            if (IsDllPathValid(dllPath))
            {
                parms.OutputAssembly = dllPath;
                parms.GenerateInMemory = false;
            }
            else
                parms.GenerateInMemory = true;

            // Keeping temp files retains the generated source and symbols so a debugger can step
            // into the script.
            parms.IncludeDebugInformation = CustomConfig.DebugScript;
            if (parms.IncludeDebugInformation)
                parms.TempFiles.KeepFiles = true;

            // get list of required assemblies
            foreach (string reference in references)
            {
                // Null and empty entries are skipped, so a blank reference attribute does no harm.
                if (reference != null && reference.Length > 0)
                    parms.ReferencedAssemblies.Add(reference);
            }
            // always add default
            parms.ReferencedAssemblies.Add("System.dll");

            Trace.WriteLine("Compiling script");
            // perform compilation
            CompilerResults results = provider.CompileAssemblyFromSource(parms, new string[] { source });
            // diagnostic output
            TraceCompilationResults(results);
            Assembly dll = null;
            // Any error yields a null assembly; warnings alone do not.
            if (!results.Errors.HasErrors)
            {
                if (parms.GenerateInMemory)
                    dll = results.CompiledAssembly;
                else
                {
                    // load dll from file
                    try
                    {
                        // LoadFile loads by exact path, so a same-named assembly loaded elsewhere
                        // is not reused.
                        dll = Assembly.LoadFile(dllPath);
                    }
                    catch (Exception exc)
                    {
                        Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "Failed to load assembly {0}: {1}", dllPath, exc.Message));
                    }
                }
            }
            return dll;
        }

        /// <summary>
        /// Find instance of specified interface in given .NET assembly object.
        /// </summary>
        /// <param name="interfaceName"></param>
        /// <returns></returns>
        public static object FindInterface(Assembly dll, string interfaceName)
        {
            foreach (Type type in dll.GetTypes())
            {
                if (type.GetInterface(interfaceName, true) != null)
                {
                    // Returns an instance of the first matching type in GetTypes order, or null if
                    // none matches.
                    return dll.CreateInstance(type.FullName);
                }
            }
            return null;
        }

        private static bool IsDllPathValid(string dllPath)
        {
            bool valid = false;
            if (dllPath != null)
            {
                string dir = Path.GetDirectoryName(dllPath);
                string name = Path.GetFileName(dllPath);
                // A path with no directory part gives an empty dir, which Directory.Exists
                // rejects.
                valid = Directory.Exists(dir) && name != string.Empty;
            }
            return valid;
        }

        /// <summary>
        /// Sends compilation errors to Trace.
        /// </summary>
        /// <param name="results">Compilation results object</param>
        private static void TraceCompilationResults(CompilerResults results)
        {
            if (results.Errors.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                foreach (CompilerError compErr in results.Errors)
                {
                    sb.Append("Line ");
                    sb.Append(compErr.Line);
                    sb.Append(", Error ");
                    sb.Append(compErr.ErrorNumber);
                    sb.Append(": ");
                    sb.Append(compErr.ErrorText);
                    Trace.WriteLine(sb.ToString());
                    // The builder is cleared after each error so each trace line holds one
                    // message.
                    sb.Remove(0, sb.Length);
                }
            }
        }
    }
}
