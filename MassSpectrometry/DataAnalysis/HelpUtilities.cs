using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using System.IO;
using System.Diagnostics;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Resolves help files for the current UI culture by probing culture folders, then opens them
    /// through WinForms Help.
    /// </summary>
    public sealed class HelpUtilities
    {
        /// <summary>
        /// Given the file name and an optional sub directory, return the located
        /// help file if it exists, otherwise return the given file name.
        /// </summary>
        public static string GetHelpFile(string helpFileName, string subDir)
        {
            string strFile = LocateHelpFile(helpFileName, subDir);
            if (strFile.Length > 0)
                return strFile;
            else
                return helpFileName; 
        }
        /// <summary>
        /// If the file is not located, GetHelpFile falls back to the bare name. So the trace branch
        /// below runs only for an empty or whitespace name.
        /// </summary>
        public static void ShowHelpWindow(Control parent, string helpFileName, string key)
        {
            //get the full path for help file (locale specific)
            string strFile = GetHelpFile(helpFileName, key);
            if (strFile.Trim().Length > 0)
            {
                Help.ShowHelp(parent, strFile);
            }
            else
            {
                Trace.WriteLine("Help file not found: " + helpFileName);
            }
        }
        /// <summary>
        /// Opens the help file at a topic id. The key names the sibling subfolder of the
        /// application base to search, not a help keyword.
        /// </summary>
        public static void ShowHelpWindowById(Control parent, string helpFileName, string id, string key)
        {
            //get the full path for help file (locale specific)
            string strFile = GetHelpFile(helpFileName, key);
            if (strFile.Trim().Length > 0)
            {
                Help.ShowHelp(parent, strFile, HelpNavigator.TopicId, id);
            }
            else
            {
                Trace.WriteLine("Help file not found: " + helpFileName);
            }
        }

        // Given the path and filename, return the filename if the 
        // path resolves and the file exists, otherwise return an empty string
        private static string LocateHelpFile(string fileName, string subDir)
        {   
            // Build the actual reference to the help file.
            // Adding the four culture consideration is complicated by
            // the possibilities of up to three branch cultures that
            // will split from the invariant (root) culture.  The culture
            // search will go from the currentculture depth first
            // until the root is found.
            //
            // Examples:
            //
            //                Invariant
            //                   |
            //    -----------------------------------------
            //     |                                     |
            //    en                                     ja
            //     |                                     |
            // --------------------------       ---------------------------
            //  |            |           |    |            |              |
            // US           AU           GB   JP     Language Neutral    ...
            //


            string filename, path, folder;
            bool blnExists = false;
            bool blnReject = true;
            path = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;

            // subDir is taken as a sibling of the application base folder. For example, base
            // C:\App\bin\ with subDir "Help" probes C:\App\Help. The sibling is used only if it
            // exists, and any path error quietly keeps the base.
            if (null != subDir && subDir.Length > 0)
            {
                string oneDown = path;
                try
                {
                    int ind = oneDown.LastIndexOf(Path.DirectorySeparatorChar);
                    DirectoryInfo dirUpLevel = Directory.GetParent(oneDown);
                    // ApplicationBase usually ends with a separator. GetParent of "C:\App\bin\"
                    // would return bin itself, so the trailing separator is removed first to move
                    // one level up.
                    if (ind == oneDown.Length - 1)
                    {
                        dirUpLevel = Directory.GetParent(oneDown.Remove(ind));
                    }
                    oneDown = Path.Combine(dirUpLevel.FullName, subDir);
                    if (Directory.Exists(oneDown))
                    {
                        path = oneDown;
                    }
                }
                catch (System.Exception)
                {
                }
            }
            CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentUICulture;
            // Walks up the culture chain, for example en-US, then en, then invariant. The
            // invariant culture has an empty Name, which ends the loop after a final probe
            // directly in the base path. If that probe also fails, an empty string is returned.
            do {

                folder = ci.Name.Trim();
                if (folder.Length > 0)
                {
                    filename = System.IO.Path.Combine(path, folder);
                    filename = System.IO.Path.Combine(filename, fileName);
                    System.Diagnostics.Trace.WriteLine("Probe: " + filename);

                    blnExists = System.IO.File.Exists(filename);
                    if (blnExists == false)
                    {
                        ci = ci.Parent;
                    }
                    else
                    {
                        blnReject = false;
                    }
                }
                else
                {
                    filename = System.IO.Path.Combine(path, fileName);
                    System.Diagnostics.Trace.WriteLine("Probe: " + filename);

                    blnExists = System.IO.File.Exists(filename);
                    if (!blnExists)
                    {
                        filename = "";
                    }
                    blnReject = false;
                }
            } while (blnReject);
            
            System.Diagnostics.Trace.WriteLine("returning " + filename);
            return filename;
        }
    }
}
