/*
 * Scripting compiles C# source into an assembly and finds a type in it that implements a named
 * interface. ComponentManager reads component.config.xml beside its own assembly and compiles the
 * script listed for an interface into the configured dll. It then returns an instance, the same
 * one on later calls, or null when the interface or instance name has no usable entry.
 */
using System.IO;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Xunit;

namespace Tests.Quant
{
    /// <summary>
    /// Public, so compiled scripts can implement it by referencing this test assembly.
    /// </summary>
    public interface IQuantScriptProbe
    {
        double Twice(double x);
    }

    public class ComponentTests
    {
        const string Script = "public class Probe : Tests.Quant.IQuantScriptProbe { public double Twice(double x) { return 2 * x; } }";

        /// <summary>
        /// The {0} placeholder becomes this test assembly's path so the script can see the
        /// interface. The "other" entry points at none.cs, which is never written.
        /// </summary>
        const string Config = @"<components>
  <defaultnamespace>Probe</defaultnamespace>
  <references><reference assembly=""System.dll"" framework=""true"" /></references>
  <interface name=""IQuantScriptProbe"">
    <implementation assembly=""QuantProbe.dll"">
      <script name=""QuantProbe.cs""><references><reference assembly=""{0}"" framework=""false"" /></references></script>
    </implementation>
  </interface>
  <interface name=""IQuantScriptProbe"" instanceName=""other"">
    <implementation assembly=""Other.dll""><script name=""none.cs"" /></implementation>
  </interface>
</components>";

        [Fact]
        public void ScriptIsCompiledAndItsImplementationFound()
        {
            string dir = Path.GetDirectoryName(typeof(ComponentManager).Assembly.Location);
            var dll = Scripting.CompileScript(Script, new[] { typeof(IQuantScriptProbe).Assembly.Location }, null);
            var probe = (IQuantScriptProbe)Scripting.FindInterface(dll, "IQuantScriptProbe");
            Assert.Equal(3.0, probe.Twice(1.5));
            // Source with a compile error gives null, while a warning alone, here an unused local,
            // still gives an assembly.
            Assert.Null(Scripting.CompileScript("public class Broken {", new string[0], null));
            Assert.NotNull(Scripting.CompileScript("public class Warned { void F() { int unused; } }", new string[0], null));

            // Both files go beside ComponentManager's assembly, where it looks for them, and are
            // deleted in the finally block.
            File.WriteAllText(Path.Combine(dir, "component.config.xml"), Config.Replace("{0}", typeof(IQuantScriptProbe).Assembly.Location));
            File.WriteAllText(Path.Combine(dir, "QuantProbe.cs"), Script);
            try
            {
                var component = (IQuantScriptProbe)ComponentManager.GetInterface(typeof(IQuantScriptProbe));
                Assert.Equal(5.0, component.Twice(2.5));
                // Compiling the script wrote the assembly named in the config.
                Assert.True(File.Exists(Path.Combine(dir, "QuantProbe.dll")));
                // A second lookup returns the same instance.
                Assert.Same(component, ComponentManager.GetInterface(typeof(IQuantScriptProbe)));
                Assert.Null(ComponentManager.GetInterface(typeof(IQuantScriptProbe), "other"));
                // An interface with no entry in the config gives null.
                Assert.Null(ComponentManager.GetInterface(typeof(System.IDisposable)));
            }
            finally
            {
                File.Delete(Path.Combine(dir, "component.config.xml"));
                File.Delete(Path.Combine(dir, "QuantProbe.cs"));
            }
        }
    }
}
