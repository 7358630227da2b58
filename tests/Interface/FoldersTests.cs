/*
 * Exercises the method-folder helpers on a scratch directory. They create a method folder and its
 * DaMethod subfolder, copy it into a data file's AcqData folder, and tell data-file methods apart
 * from stand-alone ones. The tests also refuse bad method paths, list the order in which a data
 * file's method folders are searched, and detect the deconvolution module by a file placed beside
 * the executable. xUnit builds a fresh instance for each test and disposes it afterwards, so each
 * test gets its own temporary root.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis;
using Xunit;

namespace Tests.Interface
{
    public class FoldersTests : IDisposable
    {
        private readonly string m_root = Path.Combine(Path.GetTempPath(), "iface-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            // Some tests never create the root, and one asserts it is absent, so the delete is
            // guarded.
            if (Directory.Exists(m_root))
                Directory.Delete(m_root, true);
        }

        [Fact]
        public void MethodFoldersAreMadeAndCopied()
        {
            string method = Path.Combine(m_root, "Methods", "Screen.m");
            // With create set to true, the missing .m folder and its DaMethod subfolder are made,
            // and the DaMethod path is returned.
            string daMethod = CoreUtilities.ValidateOrCreateDAMethodPath(method, true);
            Assert.Equal(Path.Combine(method, "DaMethod"), daMethod);
            File.WriteAllText(Path.Combine(daMethod, "settings.xml"), "<a/>");
            File.WriteAllText(Path.Combine(method, "info.xml"), "<b/>");

            // Data, S1.d and AcqData do not exist yet, so CopyMethod has to create the destination
            // chain before the file reads below.
            string copy = Path.Combine(m_root, "Data", "S1.d", "AcqData", "Copy.m");
            CoreUtilities.CopyMethod(method, copy);

            Assert.Equal("<a/>", File.ReadAllText(Path.Combine(copy, "DaMethod", "settings.xml")));
            Assert.True(CoreUtilities.DoesAcqMethodExists(copy));
            Assert.True(CoreUtilities.IsDataDirMethod(copy));
            // The source lies under Methods rather than inside a .d data folder.
            Assert.False(CoreUtilities.IsDataDirMethod(method));
        }

        [Fact]
        public void MethodPathMustNameAnExistingMethodFolder()
        {
            // Without the .m extension the path is refused even when creation is allowed.
            Assert.Throws<ArgumentException>(() => CoreUtilities.ValidateOrCreateMethodPath(Path.Combine(m_root, "Screen"), true));
            // With the extension but with creation disallowed, the missing folder is refused.
            Assert.Throws<ArgumentException>(() => CoreUtilities.ValidateOrCreateMethodPath(Path.Combine(m_root, "Screen.m"), false));
            // Neither refused call left any folder behind.
            Assert.False(Directory.Exists(m_root));
        }

        [Fact]
        public void DataFileMethodsAreSearchedReprocessingFirst()
        {
            string data = Path.Combine(m_root, "S1.d");
            Directory.CreateDirectory(data);
            // Reprocessing comes before AcqData. Within each, the MethodDA subfolder comes before
            // the folder itself, which ends with a separator.
            string sep = Path.DirectorySeparatorChar.ToString();
            Assert.Equal(new[]
            {
                data + sep + "Reprocessing" + sep + "MethodDA", data + sep + "Reprocessing" + sep,
                data + sep + "AcqData" + sep + "MethodDA", data + sep + "AcqData" + sep,
            }, CoreUtilities.GetAcqDataDAMethodPaths(data));
        }

        [Fact]
        public void DeconvolutionCountsAsInstalledWhenItsModuleIsBesideTheProgram()
        {
            // Application.ExecutablePath is the host process, so the module file goes beside the
            // test runner.
            string module = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "rzrmopx.dll");
            Assert.False(CoreUtilities.IsDeconvolutionInstalled());
            File.WriteAllText(module, "");
            try
            {
                Assert.True(CoreUtilities.IsDeconvolutionInstalled());
            }
            finally
            {
                // Deleting in finally keeps the first assertion true on later runs.
                File.Delete(module);
            }
        }
    }
}
