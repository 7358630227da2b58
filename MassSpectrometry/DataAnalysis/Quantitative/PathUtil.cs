using System;
using System.IO;
using System.Reflection;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public static class PathUtil
    {
		public static readonly string ExecDir;

		static PathUtil()
		{
            ExecDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
			// The trailing backslash lets callers append file names directly.
			if( !ExecDir.EndsWith("\\"))
			{
				ExecDir += "\\";
			}
		}

        /// <summary>
        /// Return the log files folder for quantitative analysis.
        /// </summary>
        public static string QuantLogDir
        {
            get
            {
                // Reads the home folder from the local-machine registry. If the value is missing,
                // homeValue is null and Path.Combine throws.
                string homeValue = Microsoft.Win32.Registry.GetValue("HKEY_LOCAL_MACHINE\\Software\\Agilent\\MassHunter", "CustomerHome", null) as string;
                string logDir = Path.Combine(homeValue, @"log\Quant");

                if (!Directory.Exists(logDir))
                {
                    // Creates the log folder on first access, so reading the property has a side
                    // effect.
                    Directory.CreateDirectory(logDir);
                }

                return logDir;
            }
        }

        public static string GetLogFilePath(string logSubDirName, string logFileName)
        {
            string homeValue= Microsoft.Win32.Registry.GetValue("HKEY_LOCAL_MACHINE\\Software\\Agilent\\MassHunter", "CustomerHome", null) as string;
            string logDir = Path.Combine(homeValue, @"log\Quant", logSubDirName);

            if(!Directory.Exists(logDir))
            {
                Directory.CreateDirectory(logDir);
            }

            return Path.Combine(logDir,logFileName);
        }

        public static string GetTempFileName(string directory, string prefix, int unique)
        {
            // kernel32 is absent under Mono, so a unique name is made here. The file is not
            // created: Mono's Configuration.SaveAs cannot write over an empty file.
            return Path.Combine(directory, prefix + Guid.NewGuid().ToString("N") + ".tmp");
        }
    }
}
