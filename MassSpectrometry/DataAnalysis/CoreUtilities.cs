/*
 * Resolves the folders an application uses under a registry-configured home directory, checks and
 * creates method folders, shortens file paths for display, builds DataSets from nested table
 * definitions, orders result attributes for display and writes data items with spectrum metadata
 * to an XML string. Most folder helpers append one fixed name to GetCustomerHomePath, which
 * rereads the registry on every call. AddTables builds the DataSet schema, keys and relations
 * first; FillRows then walks the same definition tree adding rows, and each level passes its
 * foreign keys down to its children. Path shortening works in stages: equal file names, then equal
 * drive parts, then equal parent folders.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Runtime;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml;
    using Microsoft.Win32;
    using Obmezo.Utilities;

    /// <summary>
    /// Every member is static, and the only state is static caches (the executable path, the type
    /// lookup table and the comparer's category tables), so every caller in a process shares them.
    /// </summary>
    public class CoreUtilities
    {
        /// <summary>
        /// Registry locations of the acquisition settings. The configuration readers try
        /// Acq_Location, the native view, first and fall back to Acq_Location_32, the Wow6432Node
        /// view that Windows uses for 32-bit programs on a 64-bit system.
        /// </summary>
        const string Acq_Location_32 = @"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\Agilent\MassHunter\Workstation\Acq";
        const string Acq_Location = @"HKEY_LOCAL_MACHINE\SOFTWARE\Agilent\MassHunter\Workstation\Acq";

        #region "Path Utilities"
        /// <summary>
        /// Determines the Data Analysis path
        /// </summary>
        /// <returns>The module installed directory path</returns>
        public static string GetCustomerHomePath()
        {
            // Registry.GetValue returns the supplied default ("default") when the key exists but
            // the value is missing, and null when the key itself is missing; the check below
            // handles both cases.
            string keyRoot = @"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\Agilent\MassHunter";
            string regKey = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Agilent\\MassHunter";
            string homePath;

            // Only the presence of the Wow6432Node key decides which location is read. If that key
            // exists but has no CustomerHome value, the native key is never consulted and the
            // executable-folder fallback below is used.
            if (Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\Agilent\MassHunter") != null)
            {
                homePath = (string)Registry.GetValue(keyRoot, "CustomerHome", "default");
            }
            else 
            {
                homePath = (string)Registry.GetValue(regKey, "CustomerHome", "default");
            }

            // Fallback is the folder of the running executable with a trailing "\bin" removed, so
            // an install laid out as home\bin resolves to home.
            if (homePath == null || homePath == "default")
            {
                // Lowercasing makes the "\bin" test case-insensitive, but it also lowercases the
                // returned path. For example, "C:\Apps\Tool\Bin\x.exe" gives "c:\apps\tool\bin"
                // and then "c:\apps\tool".
                homePath = Path.GetDirectoryName(Application.ExecutablePath).ToLower(CultureInfo.CurrentUICulture);
                if (homePath.EndsWith(@"\bin", StringComparison.Ordinal))
                {
                    homePath = homePath.Remove(homePath.Length - 4);
                }
            }

            // A trailing separator is dropped so callers can append a separator and a folder name
            // without doubling it. For example, a registry value "D:\Home\" becomes "D:\Home", and
            // GetDAScriptDirectoryPath then yields "D:\Home\Scripts".
            if (homePath.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
            {
                homePath = homePath.Remove(homePath.Length - 1);
            }

            return homePath;
        }

        public static string GetProteinSequencePath()
        {
            // Only builds the string; neither this helper nor the other folder helpers check for
            // or create the directory. For example, home "D:\Home" gives
            // "D:\Home\ProteinSequences".
            return GetCustomerHomePath() + Path.DirectorySeparatorChar + m_proteinSequencesFolderName;
        }

        public static string GetDADefaultDataPath()
        {
            return GetCustomerHomePath() + Path.DirectorySeparatorChar + m_defaultDataFolderName;
        }

        /// <summary>
        /// Folder and file names used by the path helpers. They are static fields rather than
        /// constants, and static field initializers run before any of them is read, so methods may
        /// use fields declared further down the file.
        /// </summary>
        private static string m_csvCpdDbExtension = ".csv";
        private static string m_metlinCpdDbExtension = ".mtl";
        private static string m_defaultCpdDbName = "default.csv";
        static string m_defaultDataFolderName = "Data";
        static string m_proteinSequencesFolderName = "ProteinSequences";

        /// <summary>
        /// Obtain a List of the file extensions that MsFileLib will read as compound databases.
        /// </summary>
        /// <returns>String List</returns>
        public static List<string> CpdDatabaseFileExtensions()
        {
            // A new list is built on every call, so a caller may change it without affecting later
            // calls. The order is always the .csv extension, then .mtl.
            var DBfileExtensions = new List<string>();
            DBfileExtensions.Add(m_csvCpdDbExtension);
            DBfileExtensions.Add(m_metlinCpdDbExtension);

            return DBfileExtensions;
        }

        public static string DefaultCpdDatabaseName()
        {
            return m_defaultCpdDbName;
        }

        public static string DefaultMetlinName()
        {
            // Bare file name with no folder part, as is the AMRT name below.
            return "Metlin_AM_PCDL.cdb";
        }

        public static string DefaultMetlinAMRTName()
        {
            return "Metlin_AMRT_PCDL.cdb";
        }


        /// <summary>
        /// Determine location of the compound database
        /// </summary>
        /// <returns>
        /// The location of the compound database.
        /// </returns>
        static string m_databaseFolderName = "databases";
        /// <summary>
        /// The summary above describes this method even though it sits on the field. The result is
        /// home plus "databases", for example "D:\Home\databases".
        /// </summary>
        public static string CpdDatabasePath()
        {
            return GetCustomerHomePath() + Path.DirectorySeparatorChar + m_databaseFolderName;
        }

        public static string AMRTDatabasePath()
        {
            // Uses m_defaultPCDLFolderName, which is declared further down, so the result is home
            // plus "PCDL".
            return GetCustomerHomePath() + Path.DirectorySeparatorChar + m_defaultPCDLFolderName;
        }
           

        /// <summary>
        /// Determine location of the miniature spectral database
        /// </summary>
        /// <returns>
        /// The location of the directory containing the miniature spectral database files
        /// </returns>
        static string m_libraryFolderName = "Library";
        public static string MhSpecLibraryPath()
        {
            // Home plus "Library", for example "D:\Home\Library".
            return GetCustomerHomePath() + Path.DirectorySeparatorChar + m_libraryFolderName;
        }

        /// <summary>
        /// Unlike the other helpers, this one ignores the home directory and always returns the
        /// fixed folder "C:\DATABASE".
        /// </summary>
        public static string CsSpecLibraryPath()
        {
            return @"C:" + Path.DirectorySeparatorChar + "DATABASE";
        }

        static string m_defaultNistLibName = "NIST08.L";
        static string m_defaultPCDLFolderName = "PCDL";

        /// <summary>
        /// Get the default NIST library name.
        /// </summary>
        /// <returns>NIST library name.</returns>
        public static string DefaultNistLibraryName()
        {
            return m_defaultNistLibName;
        }

        static string m_ReportFolderName = "reports";

        /// <summary>
        /// Gets the default path for reports directory
        /// </summary>
        /// <returns>Default Destination Report Path</returns>
        public static string GetDefaultReportDestinationPath()
        {
            // Home plus "reports"; the folder is not created here.
            return GetCustomerHomePath() + Path.DirectorySeparatorChar + m_ReportFolderName;
        }

        static string m_scriptFolderName = "Scripts";
        /// <summary>
        /// Determine location of Script directory
        /// </summary>
        /// <returns>The path of the Script directory</returns>
        public static string GetDAScriptDirectoryPath()
        {
            return GetCustomerHomePath() + Path.DirectorySeparatorChar + m_scriptFolderName;
        }

        static string m_wizardFolderName = "Wizards";
        /// <summary>
        /// Determine location of Wizard directory
        /// </summary>
        /// <returns>The path of the Wizard directory.</returns>
        public static string GetDAWizardDirectoryPath()
        {
            return GetCustomerHomePath() + Path.DirectorySeparatorChar + m_wizardFolderName;
        }
        static string m_CurrentExePath = string.Empty;
        /// <summary>
        /// Computed once from the application domain's base directory and cached for the life of
        /// the process. Unlike GetCustomerHomePath, the result always ends with a backslash, so
        /// file names can be appended directly.
        /// </summary>
        public static string CurrentExecutablePath
        {
            get
            {
                if (string.IsNullOrEmpty(m_CurrentExePath))
                {
                    string sCurrentPath = AppDomain.CurrentDomain.BaseDirectory;

                    if (!sCurrentPath.EndsWith(@"\", StringComparison.Ordinal))
                    {
                        sCurrentPath = sCurrentPath + @"\";
                    }
                    m_CurrentExePath = sCurrentPath;
                }
                return m_CurrentExePath;
            }
        }

        /// <summary>
        /// Starts with a backslash because GetUserSettingsSubDirForAssembly returns a folder
        /// without a trailing separator, and GetCommonAppSettingsFilePath joins the two by plain
        /// concatenation.
        /// </summary>
        static string m_commonSettingsFile = @"\CommonAppSettings.xml";

        /// <summary>
        /// Method Directory Extension ('.m')
        /// </summary>
        public static string MethodDirExtension
        {
            get { return m_MethodDirExtension; }
        }

        /// <summary>
        /// Data Directory Extension ('.d')
        /// </summary>
        public static string DataDirExtension
        {
            get { return m_DataDirExtension; }
        }

        /// <summary>
        /// Checks if method is storing in data directory.
        /// </summary>
        /// <param name="methodPath">path of the method</param>
        /// <returns>true if data directory, false otherwise.</returns>
        public static bool IsDataDirMethod(string methodPath)
        {
            // Only the empty string is rejected here. The path must yield a ".m" component, and
            // the method counts as stored in a data directory when it also yields a ".d"
            // component.
            if (methodPath == string.Empty)
            {
                throw new ArgumentException(Resources.Method_Path_Is_Empty);
            }

            // An empty result from StripPathToExtension is taken as a malformed method path and
            // throws, so false is returned only for paths that pass this ".m" check.
            string methodDirName = BaseUtilities.StripPathToExtension(methodPath, m_MethodDirExtension);

            if (methodDirName == string.Empty)
            {
                throw new ArgumentException(Resources.Invalid_Method_Path_Format);
            }

            // Same helper with ".d": any non-empty result is read as the method lying inside a
            // data directory.
            string dataDirName = BaseUtilities.StripPathToExtension(methodPath, m_DataDirExtension);

            if (dataDirName != string.Empty)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Extensions returned by the properties above and used by IsDataDirMethod.
        /// ValidateOrCreateMethodPath repeats ".m" as a literal, so changing this field does not
        /// change that check.
        /// </summary>
        static string m_MethodDirExtension = ".m";
        static string m_DataDirExtension = ".d";

        /// <summary>
        /// Gets the method directory path.
        /// </summary>
        /// <returns>method root directory path</returns>
        public static string GetMethodDirectoryPath()
        {
            // The result is home plus "Methods", for example "D:\Home\Methods"; the folder is not
            // created.
            string path = GetCustomerHomePath();
            StringBuilder methodPath = new StringBuilder();
            methodPath.Append(path);
            methodPath.Append(Path.DirectorySeparatorChar);
            methodPath.Append("Methods");
            return methodPath.ToString();
        }

        /// <summary>
        /// Validates the or create method path.
        /// </summary>
        /// <param name="methodPath">The method path.</param>
        /// <param name="createIfNotFound">if set to <c>true</c> [create if not found].</param>
        /// <returns>validated method path</returns>
        public static string ValidateOrCreateMethodPath(string methodPath, bool createIfNotFound)
        {
            // Runs the same two checks as IsDataDirMethod, then checks existence. The input string
            // is returned unchanged, not normalized.
            if (methodPath == string.Empty)
            {
                throw new ArgumentException(Resources.Method_Path_Is_Empty);
            }

            string methodDirName = BaseUtilities.StripPathToExtension(methodPath, ".m");

            if (methodDirName == string.Empty)
            {
                throw new ArgumentException(Resources.Invalid_Method_Path_Format);
            }

            if (!Directory.Exists(methodPath))
            {
                if (createIfNotFound)
                {
                    // CreateDirectory also creates any missing parent folders, so a deep new
                    // method path is built in one call.
                    Directory.CreateDirectory(methodPath);
                }
                else
                {
                    throw new ArgumentException(Resources.Method_Path_Not_Found);
                }
            }

            return methodPath;
        }

        public static string ValidateOrCreateDAMethodPath(string methodPath, bool createIfNotFound)
        {
            // The return value is ignored; the call is made for its checks and its folder
            // creation. Any exception it throws stops this method before the DaMethod subfolder is
            // touched.
            ValidateOrCreateMethodPath(methodPath, createIfNotFound);

            StringBuilder daMethodPath = new StringBuilder();
            daMethodPath.Append(methodPath);
            daMethodPath.Append(Path.DirectorySeparatorChar);
            daMethodPath.Append(m_DaMethodPath);

            string daPath = daMethodPath.ToString();
            // The DA path is the method folder plus "DaMethod", for example
            // "D:\Home\Methods\A.m\DaMethod". It is created when missing and creation is allowed;
            // otherwise an ArgumentException is thrown.
            if (!Directory.Exists(daPath))
            {
                if (createIfNotFound)
                {
                    Directory.CreateDirectory(daPath);
                }
                else
                {
                    throw new ArgumentException(Resources.Invalid_Method_Path_For_DAMethod_Dir);
                }
            }

            return daPath;
        }

        static string m_DaMethodPath = "DaMethod";

        /// <summary>
        /// Does the acq method exists.
        /// </summary>
        /// <param name="methodPath">The method path.</param>
        /// <returns>true if acq method exist</returns>
        public static bool DoesAcqMethodExists(string methodPath)
        {
            // A method counts as having an acquisition part only when its folder holds an
            // "info.xml" file; for example, "X.m" is tested as "X.m\info.xml". A missing method
            // folder simply gives false.
            StringBuilder infoFile = new StringBuilder();
            infoFile.Append(methodPath);
            infoFile.Append(Path.DirectorySeparatorChar);
            infoFile.Append("info.xml");
            bool retVal = File.Exists(infoFile.ToString());
            return retVal;
        }

        /// <summary>
        /// Copies the contents of an existing method file and writes them to a new method file
        /// </summary>
        /// <param name="sourceMethodPath">An existing method file to be copied</param>
        /// <param name="destinationMethodPath">The destination method file</param>
        public static void CopyMethod(string sourceMethodPath, string destinationMethodPath)
        {
            // Equal strings mean there is nothing to copy. The test is an exact ordinal match, so
            // the same folder written with different case or a trailing separator still goes on to
            // the copy.
            if (sourceMethodPath == destinationMethodPath)
            {
                return;
            }

            // Copies the source method folder to the destination using the imported utility
            // library's directory copy.
            Obmezo.Utilities.xDirectory.Copy(sourceMethodPath, destinationMethodPath, true);
        }

        /// <summary>
        /// Gets the acq data DA method paths.
        /// </summary>
        /// <param name="dataDirectoryPath">The data directory path.</param>
        /// <returns>DA Methods in .d directory</returns>
        public static List<string> GetAcqDataDAMethodPaths(string dataDirectoryPath)
        {
            // Returns four candidate folders in a fixed order without checking that any of them
            // exist. For example, "E:\S.d" gives "E:\S.d\Reprocessing\MethodDA",
            // "E:\S.d\Reprocessing\", "E:\S.d\AcqData\MethodDA" and "E:\S.d\AcqData\"; the second
            // and fourth keep their trailing separator.
            List<string> path = new List<string>();

            // An empty string throws ArgumentNullException. A null path passes this test, and
            // Directory.Exists returns false for null, so it ends in the ArgumentException below.
            if (string.Empty == dataDirectoryPath)
            {
                throw new ArgumentNullException("Data path");
            }
            if (!Directory.Exists(dataDirectoryPath))
            {
                throw new ArgumentException("Data path does not exists.");
            }

            StringBuilder methodPath = new StringBuilder(dataDirectoryPath);
            methodPath.Append(Path.DirectorySeparatorChar);
            methodPath.Append("Reprocessing");
            methodPath.Append(Path.DirectorySeparatorChar);
            StringBuilder daMethodPath = new StringBuilder();
            daMethodPath.Append(methodPath);
            daMethodPath.Append("MethodDA");
            string mp = daMethodPath.ToString();
            path.Add(mp);
            string mp2 = methodPath.ToString();
            path.Add(mp2);


            StringBuilder oldmethodPath = new StringBuilder(dataDirectoryPath);
            oldmethodPath.Append(Path.DirectorySeparatorChar);
            oldmethodPath.Append("AcqData");
            oldmethodPath.Append(Path.DirectorySeparatorChar);
            daMethodPath = new StringBuilder();
            daMethodPath.Append(oldmethodPath);
            daMethodPath.Append("MethodDA");
            string dp = daMethodPath.ToString();
            path.Add(dp);
            string dp2 = oldmethodPath.ToString();
            path.Add(dp2);
            return path;
        }

        /// <summary>
        /// Gets the common app settings file path.
        /// </summary>
        /// <returns>settings file path</returns>
        public static string GetCommonAppSettingsFilePath()
        {
            string assemblyName = Assembly.GetExecutingAssembly().GetName().Name;
            string assemblyVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            StringBuilder commonAppSettingsPath = new StringBuilder(GetUserSettingsSubDirForAssembly(assemblyName, assemblyVersion));
            commonAppSettingsPath.Append(m_commonSettingsFile);

            return commonAppSettingsPath.ToString();
        }

        /// <summary>
        /// Gets the user settings sub dir for assembly.
        /// </summary>
        /// <param name="assemblyName">Name of the assembly.</param>
        /// <param name="assemblyVersion">The assembly version.</param>
        /// <returns>user settings path</returns>
        public static string GetUserSettingsSubDirForAssembly(string assemblyName, string assemblyVersion)
        {
            string companyDirName = GetCompanyDirectoryName();
            string theAppDataPath = Application.UserAppDataPath;
            // Cuts off the last segment (the version). The example gives
            // "C:\U\AppData\Roaming\Example Co\Qual", and dirToDelete becomes the product folder
            // name "Qual".
            int lastIdx = theAppDataPath.LastIndexOf('\\');
            string appDataMinusBuildNumPath = theAppDataPath.Substring(0, lastIdx);
            int lastSLIdx = appDataMinusBuildNumPath.LastIndexOf('\\');
            string dirToDelete = appDataMinusBuildNumPath.Substring(lastSLIdx + 1);
            string startPathToCheckForDelete;
            if (Directory.Exists(theAppDataPath))
            {
                // Runs only when the versioned folder exists. The prefix runs up to and including
                // the company name, for example "C:\U\AppData\Roaming\Example Co"; this is the
                // folder that is checked and possibly deleted.
                startPathToCheckForDelete = theAppDataPath.Substring(0, theAppDataPath.IndexOf(Application.CompanyName, StringComparison.Ordinal) + Application.CompanyName.Length);

                try
                {
                    // IsDeleteAppDirAllowed returns true only when the company folder holds
                    // nothing but the product folder, and then the whole company folder is
                    // deleted. Any failure, including one during the check, is only traced, so the
                    // method still goes on to build the settings folder.
                    if (IsDeleteAppDirAllowed(startPathToCheckForDelete, dirToDelete))
                    {
                        Directory.Delete(startPathToCheckForDelete, true);
                    }
                }
                catch (Exception e)
                {
                    Trace.WriteLine("Deleting : " + startPathToCheckForDelete + " FAILED with exception : " + e.Message);
                }
            }
            // get the parent folder
            StringBuilder subDirPath = new StringBuilder(theAppDataPath.Substring(0, theAppDataPath.IndexOf(Application.CompanyName, StringComparison.Ordinal)));
            // The company part comes from GetCompanyDirectoryName, so spaces become underscores
            // and the example yields "C:\U\AppData\Roaming\Example_Co\<assembly>\<version>". This
            // is a different folder from the space-named one examined above whenever the company
            // name contains a space.
            subDirPath.Append( "\\" + companyDirName + "\\" + assemblyName + "\\" + assemblyVersion);
            if (!Directory.Exists(subDirPath.ToString()))
            {
                // Created on demand together with all missing parents, so the returned folder
                // exists whenever the call succeeds.
                Directory.CreateDirectory(subDirPath.ToString());
            }
            return subDirPath.ToString();
        }

        /// <summary>
        /// Predicate with a side effect. It walks the top-level subfolders and, at the first one
        /// not named qualSubToDelete, deletes dirNameWithSpaces\qualSubToDelete if present and
        /// returns false. It returns true only when every subfolder has that name or there are
        /// none. For example, "Example Co" holding "Qual" and "Other" loses "Qual" and the caller
        /// keeps "Example Co"; holding only "Qual", the caller deletes all of "Example Co".
        /// </summary>
        private static bool IsDeleteAppDirAllowed(string dirNameWithSpaces, string qualSubToDelete)
        {
            System.IO.DirectoryInfo directoryNameWithSpaces = new System.IO.DirectoryInfo(dirNameWithSpaces);
            DirectoryInfo[] qualDirs = directoryNameWithSpaces.GetDirectories("*.*", System.IO.SearchOption.TopDirectoryOnly);
            foreach (DirectoryInfo info in qualDirs)
            {
                if (info.Name != qualSubToDelete)
                {
                    string versionDir = dirNameWithSpaces + "\\" + qualSubToDelete;
                    if (Directory.Exists(versionDir))
                        Directory.Delete(versionDir, true);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Gets the name of the company directory.
        /// </summary>
        private static string GetCompanyDirectoryName()
        {
            // For example, "Example Co" becomes "Example_Co"; only spaces are replaced.
            return Application.CompanyName.Replace(' ', '_');
        }

        /// <summary>
        /// Get the abbreviated full file name
        /// </summary>
        public static void GetAbbreviatedFilesNames(String[] fullFileNames)
        {
            // Rewrites the array in place for display. A path whose file name occurs once becomes
            // that bare name, and each set of paths sharing a file name goes to
            // AbbreviateSameFileNames, which keeps enough of each path to tell them apart. For
            // example, {"C:\a\x.d", "D:\b\x.d", "C:\c\y.d"} becomes {"C:...x.d", "D:...x.d",
            // "y.d"}. Null or empty input is left alone.
            if (fullFileNames == null || fullFileNames.Length == 0)
            {
                return;
            }
            int numFileNames = fullFileNames.Length;

            // Maps each original path to a "handled" flag. Add throws ArgumentException if the
            // same full path appears twice in the input.
            Dictionary<string, bool> fileList = new Dictionary<string, bool>();
            // Let's initialize the file name dictionary
            for (int k = 0; k < numFileNames; k++)
            {
                fileList.Add(fullFileNames[k], false);
            }

            ArrayList sameFileNameList = null;
            bool bSameFileNameFound = true;
            String startFileName = String.Empty;
            String startFileOnlyName = String.Empty;
            string nextCompFileName = String.Empty;
            string nextOnlyFileName = String.Empty;

            // Lets go thru all the files starting at the index position
            for (int i = 0; i < numFileNames; i++)
            {
                // Let's start with the fresh set of variables. We are doing the full processing of one file
                // in one loop.
                bSameFileNameFound = true;
                // The ContainsKey test also skips entries already rewritten by an earlier group,
                // because their new short text is not a key.
                startFileName = fullFileNames[i];
                // Check if this file name has been flaged as one that has needed to be changed.
                if (fileList.ContainsKey(startFileName) &&
                    fileList[startFileName] == false)
                {
                    // Get the only file name out of the given full file name
                    startFileOnlyName = Path.GetFileName(startFileName);
                    for (int j = (i + 1); j < numFileNames;j++ )
                    {
                        nextCompFileName = fullFileNames[j];
                        if (fileList.ContainsKey(nextCompFileName) &&
                            fileList[nextCompFileName] == false)
                        {
                            // Get the full file name out of the given full file name
                            nextOnlyFileName = Path.GetFileName(nextCompFileName);
                            // Let's see if startFileOnlyName and nextOnlyFileName are same
                            if (String.Compare(startFileOnlyName, nextOnlyFileName, false, CultureInfo.CurrentUICulture) == 0)
                            {
                                // bSameFileNameFound stays true while no duplicate has been seen.
                                // The first match flips it and starts the group with entry i, so
                                // each group is collected once, from its earliest index. Later
                                // members are flagged so they never start a group of their own.
                                if (bSameFileNameFound)
                                {
                                    bSameFileNameFound = false;
                                    sameFileNameList = new ArrayList();
                                    sameFileNameList.Add(fullFileNames[i]);
                                }
                                sameFileNameList.Add(fullFileNames[j]);
                                // Set the flag saying that it has been done
                                fileList[nextCompFileName] = true;
                            }
                        }
                    }
                    fileList[startFileName] = true;
                    // No duplicate was found, so only the file name is kept.
                    if (bSameFileNameFound == true)
                    {
                        fullFileNames[i] = Path.GetFileName(fullFileNames[i]);
                    }
                    else
                    {
                        string[] fNames = (string[])sameFileNameList.ToArray(typeof(String));
                        AbbreviateSameFileNames(fNames, fullFileNames);
                    }
                }
            }
        }

        /// <summary>
        /// Abbreviate file string fomr the same file names
        /// </summary>
        private static void AbbreviateSameFileNames(string[] sameNamesList, string[] fullFileNames)
        {
            // Splits each path of one same-name group on the separator; segment 0 is the drive
            // part, for example "C:" for "C:\a\x.d". A path whose drive part is unique within the
            // group is shortened here; paths that share a drive part are passed on as a subgroup
            // to processSameDriveSameName.
            int numsNames = sameNamesList.Length;
            char[] delimStr = { Path.DirectorySeparatorChar };
            Dictionary<string, string[]> fileProcessInfo = new Dictionary<String, String[]>();
            Dictionary<string, bool> fileProcessed = new Dictionary<String, bool>();

            bool bUseTwoDrives = false;
            // Have to see if the drive letters are same
            bool bUseDriveLetters = false;
            string drivePath = string.Empty;

            ArrayList processInfo = null;
            for (int i = 0; i < numsNames; i++)
            {
                string[] pInfo = sameNamesList[i].Split((char)delimStr[0]);
                fileProcessInfo.Add(sameNamesList[i], pInfo);
                // Lets set the process as processed. We will do it at the end
                // taking into account abbreviated file name
                fileProcessed.Add(sameNamesList[i], false);
                if (i == 0)
                {
                    drivePath = pInfo[0];
                }
                else
                {
                    // bUseDriveLetters records whether the group spans more than one drive part.
                    // This is an exact string comparison, while the grouping below ignores case.
                    if (pInfo[0] != drivePath)
                    {
                        bUseDriveLetters = true;
                    }
                }
            }

            string startProcessInfo = string.Empty;
            string nextProcessInfo = string.Empty;
            // pInfo[0] has the drive letter
            string driveLetter = String.Empty;

            for (int i = 0; i < numsNames; i++)
            {
                // Let's start with the fresh set of variables. We are doing the full processing of one file
                // in one loop.
                bUseTwoDrives = false;
                startProcessInfo = sameNamesList[i];
                // Lets see if this file is already processed
                if (fileProcessed[startProcessInfo] == false)
                {
                    driveLetter = fileProcessInfo[startProcessInfo][0];
                    for (int j = (i + 1); j < numsNames; j++)
                    {
                        nextProcessInfo = sameNamesList[j];
                        if (fileProcessed.ContainsKey(nextProcessInfo) &&
                            fileProcessed[nextProcessInfo] == false)
                        {
                            // pInfo[0] has the drive letter
                            string ndriveLetter = fileProcessInfo[nextProcessInfo][0];
                            // Match the drive letters
                            if (String.Compare(driveLetter, ndriveLetter, true, CultureInfo.CurrentUICulture) == 0)
                            {
                                if (!bUseTwoDrives)
                                {
                                    bUseTwoDrives = true;
                                    // Now lets collect all this file list with 2 drives
                                    processInfo = new ArrayList();
                                    processInfo.Add(startProcessInfo);
                                }
                                processInfo.Add(nextProcessInfo);
                                // Set the processed flag now
                                fileProcessed[nextProcessInfo] = true;
                            }
                        }
                    }
                    fileProcessed[startProcessInfo] = true;
                    // The drive part is unique in the group, so the name becomes the drive, then
                    // "\" if the path had only two segments or "..." otherwise, then the file
                    // name. For example, "D:\x.d" stays "D:\x.d", and "D:\b\c\x.d" becomes
                    // "D:...x.d".
                    if (!bUseTwoDrives)
                    {
                        // This is the simple computation becuase we are going to display only the
                        // Drive Letter and the Minmal number of wildcard characters
                        StringBuilder newFileName = new StringBuilder();

                        // Now get path info to build up
                        string[] fInfo = fileProcessInfo[startProcessInfo];
                        int fInfoLen = fInfo.Length;

                        newFileName.Append(fInfo[0]);

                        // Get the minimal number of wildcard characters	
                        if (fInfoLen == 2)
                        {
                            newFileName.Append(Path.DirectorySeparatorChar);
                        }
                        else
                        {
                            newFileName.Append(@"...");
                        }
                        newFileName.Append(fInfo[fInfoLen - 1]);

                        // Find in the oringal string and change it as you go along
                        for (int idx = 0; idx < fullFileNames.Length; idx++)
                        {
                            // Replaces the first array entry equal to the original path (compared
                            // case-sensitively) and stops. Inputs are unique, so at most one entry
                            // matches.
                            if (String.Compare(startProcessInfo, fullFileNames[idx], false, CultureInfo.CurrentUICulture) == 0)
                            {
                                fullFileNames[idx] = newFileName.ToString();
                                break;
                            }
                        }
                    }
                    else
                    {
                        string[] dualDriveFiles = (string[])processInfo.ToArray(typeof(String));
                        // Subgroups start only from their earliest unprocessed member, and the
                        // other members are already flagged, so each subgroup is passed on once.
                        processSameDriveSameName(dualDriveFiles, fullFileNames, bUseDriveLetters);
                    }
                }	
            }
        }

        private static void processSameDriveSameName(string[] sameDriveNames, string[] fullFileNames, bool bUseDriveLetter)
        {
            // Works on paths that share both file name and drive part, and compares their parent
            // folder, the second-to-last segment. A path whose parent folder name is unique in the
            // subgroup becomes drive, "...", parent folder, separator and file name; for example,
            // "C:\a\p\x.d" and "C:\b\q\x.d" give "C:...p\x.d" and "C:...q\x.d".
            int numsNames = sameDriveNames.Length;
            char[] delimStr = { Path.DirectorySeparatorChar };
            Dictionary<string, string[]> fileProcessInfo = new Dictionary<String, String[]>();
            Dictionary<string, bool> fileProcessed = new Dictionary<String, bool>();

            for (int i = 0; i < numsNames; i++)
            {
                string[] pInfo = sameDriveNames[i].Split((char)delimStr[0]);
                fileProcessInfo.Add(sameDriveNames[i], pInfo);
                // Lets set the process as processed. We will do it at the end
                // As we get abbreviated file name
                fileProcessed.Add(sameDriveNames[i], false);
            }

            bool bUseAbbprFolder= false;
            string startProcessInfo = String.Empty;
            string nextProcessInfo = String.Empty;
            int sFileLen = 0;
            int nFileLen = 0;

            // Lets go thru all the files starting at the index position
            for (int i = 0; i < numsNames; i++)
            {
                // Let's start with the fresh set of variables. We are doing the full processing of one file
                // in one loop.
                bUseAbbprFolder = false;
                startProcessInfo = sameDriveNames[i];
                // Lets see if this file is already processed
                if (fileProcessed[startProcessInfo] == false)
                {
                    string[] drive1Info = fileProcessInfo[startProcessInfo];
                    sFileLen = drive1Info.Length;
                    for (int j = (i + 1); j < numsNames; j++)
                    {
                        nextProcessInfo = sameDriveNames[j];
                        if (fileProcessed.ContainsKey(nextProcessInfo) &&
                            fileProcessed[nextProcessInfo] == false)
                        {
                            string[] drive2Info = fileProcessInfo[nextProcessInfo];
                            nFileLen = drive2Info.Length;

                            // Parent folders are compared case-sensitively. On a match the later
                            // path is only flagged, and bUseAbbprFolder stops the start path from
                            // being rewritten, so both keep their full text; for example,
                            // "C:\a\p\x.d" and "C:\b\p\x.d" stay unchanged.
                            if (String.Compare(drive1Info[sFileLen - 2], drive2Info[nFileLen - 2], false, CultureInfo.CurrentUICulture) == 0)
                            {
                                bUseAbbprFolder = true;
                                fileProcessed[nextProcessInfo] = true;
                            }
                        }
                    }
                    if (!bUseAbbprFolder)
                    {
                        // This is the simple computation becuase we are going to display only the
                        // Drive Letter and the Minmal number of wildcard characters
                        StringBuilder newFileName = new StringBuilder();

                        // With exactly two segments, such as "C:\x.d", the "..." and parent part
                        // are skipped and the name is rebuilt as "C:\x.d".
                        newFileName.Append(drive1Info[0]);

                        // Get the minimal number of wildcard characters	
                        if (sFileLen != 2)
                        {
                            newFileName.Append(@"...");
                            newFileName.Append(drive1Info[sFileLen - 2]);								
                        }
                        newFileName.Append(Path.DirectorySeparatorChar);
                        newFileName.Append(drive1Info[sFileLen - 1]);

                        // Find in the oringal string and change it as you go along
                        for (int idx = 0; idx < fullFileNames.Length; idx++)
                        {
                            if (String.Compare(startProcessInfo, fullFileNames[idx], false, CultureInfo.CurrentUICulture) == 0)
                            {
                                fullFileNames[idx] = newFileName.ToString();
                                break;
                            }
                        }
                    }
                    // Set current string as processed as we have used this as starting point
                    fileProcessed[startProcessInfo] = true;
                }
            }
        }

        private static bool IsSameDriveLetter(Dictionary<string, string[]> processInfo, string[] fullFileNames)
        {
            bool bStatus = true;
            string driveLetter = null;
            string[] fInfo = null;

            for (int i = 0; i < fullFileNames.Length; i++)
            {
                fInfo = processInfo[fullFileNames[i]];
                if (i == 0)
                {
                    driveLetter = fInfo[0];
                }
                else
                {
                    if (String.Compare(driveLetter, fInfo[0], true, CultureInfo.CurrentUICulture) != 0)
                    {
                        bStatus = false;
                        break;
                    }
                }
            }

            return bStatus;
        }

        /// <summary>
        /// Returns path+filename only
        /// </summary>
        private static string[] GetFileNames(string[] fullFileNames)
        {
            if (fullFileNames == null)
            {
                throw new NullReferenceException("Invalid Args!");
            }

            int numFileNames = fullFileNames.Length;
            string[] fileStrings = new string[numFileNames];

            for (int i = 0; i < fullFileNames.Length; i++)
            {
                fileStrings[i] = Path.GetFileName(fullFileNames[i]);
            }
            return fileStrings;
        }

        #endregion

        #region "Layout Utilities"

        static string m_windowLayoutFolderName = "Layouts";

        /// <summary>
        /// Returns the full path to the Window Layout directory in CH
        /// </summary>
        public static string GetWindowLayoutPath()
        {
            // Home plus "Layouts", for example "D:\Home\Layouts".
            return GetCustomerHomePath() + Path.DirectorySeparatorChar + m_windowLayoutFolderName;
        }

        #endregion

        #region "Configuration Utilities"
        static string m_configurationFolderName = "configuration";
        
        public static string GetConfigurationPath()
        {
            // Home plus "configuration"; the folder is not created.
            return GetCustomerHomePath() + Path.DirectorySeparatorChar + m_configurationFolderName;
        }
        public static string GetSpecialTestFlags()
        {
            RegistryKey localMachine = Registry.LocalMachine;
            // Reads only the native-view key, with no Wow6432Node fallback unlike the acquisition
            // readers. A missing key (null) or a missing value ("default") gives an empty string.
            string specialFlags= (string)Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Agilent\MassHunter\Workstation\Qual", "SpecialTestFlags", "default");

            if (specialFlags == null || specialFlags == "default")
            {
                specialFlags = string.Empty;
            }

            return specialFlags;
        }

        public static string GetConfiguredMsDevice()
        {
            string device = string.Empty;
            // Any exception from the registry read or from the string cast is swallowed, and the
            // current value of device is returned.
            try
            {
                RegistryKey localMachine = Registry.LocalMachine;
                // "none" comes back when the value is missing and null when the key is missing.
                // Either one triggers the 32-bit view, and if both lookups fail the result is an
                // empty string.
                device = (string)Registry.GetValue(Acq_Location, "ConfiguredMsDevice", "none");
                if (device == null || device == "none")
                {
                    device = (string)Registry.GetValue(Acq_Location_32, "ConfiguredMsDevice", "none");
                    if (device == null || device == "none")
                    {
                        device = string.Empty;
                    }
                }
            }
            catch (Exception)
            {
            }
            return device;
        }

        public static string GetConfiguredSeparationTechnique()
        {
            string technique = string.Empty;
            try
            {
                RegistryKey localMachine = Registry.LocalMachine;
                // Same lookup order and "none" handling as GetConfiguredMsDevice, applied to the
                // SeparationTechnique value.
                technique = (string)Registry.GetValue(Acq_Location, "SeparationTechnique", "none");
                if (technique == null || technique == "none")
                {
                    technique = (string)Registry.GetValue(Acq_Location_32, "SeparationTechnique", "none");
                    if (technique == null || technique == "none")
                    {
                        technique = string.Empty;
                    }
                }
            }
            catch (Exception)
            {
            }

            return technique;
        }

        /// <summary>
        /// Returns true only for an absolute local path written with backslashes, and sets
        /// fullPath. A path is rejected if it contains "\\" or "//" (so UNC paths fail), contains
        /// any "/", starts with a separator, has a drive part not followed by a separator, or is
        /// not rooted. Null, empty input, or a path that Path.GetFullPath rejects lands in the
        /// catch and gives false.
        /// </summary>
        public static bool ValidatePath(string pathString, out string fullPath)
        {
            bool bRet = true;
            fullPath = pathString;
            bool adjustPath = true;

            try
            {
                // For example, "\\server\share" and "C:\a\\b" both fail here.
                if ((pathString.Contains(@"\\")) || (pathString.Contains("//"))) 
                {
                    bRet = false;
                }
                else if (pathString.Contains("/"))
                {
                    bRet = false;
                }
                else if (pathString[0].Equals(Path.DirectorySeparatorChar))
                {
                    bRet = false;
                }
                else if (pathString.Length >= 3)  // At least the root needs to be c:\
                {
                    string[] ldrvs = Directory.GetLogicalDrives();
                    // Check that the root has the correct format
                    foreach (string drive in ldrvs)
                    {
                        // Each logical drive, such as "C:\", is compared on its first two
                        // characters ignoring case; "c:data" fails because its third character is
                        // not a separator.
                        if ((string.Compare(pathString.Substring(0, 2), drive.Substring(0, 2), true, CultureInfo.CurrentUICulture)==0) &&
                            (!(pathString[2].Equals(Path.DirectorySeparatorChar))))
                        {
                            bRet = false;
                            break;
                        }
                    }
                }
                if (bRet) 
                {
                    if (!Path.IsPathRooted(pathString))
                    {
                        bRet = false;
                    }
                    else if (!pathString.Contains(".") && !pathString.Contains("..")) // Don't want to use this if the path has to be adjusted
                    {
                        adjustPath = false;
                    }
                }
                if (bRet)
                {
                    if (adjustPath)
                    {
                        fullPath = Path.GetFullPath(pathString);
                    }
                } 
            }
            catch 
            {
                bRet = false;
            }
            return bRet;
        }

        #endregion

        #region "Installed File Utilities"
        /// <summary>
        /// Checks for existence of a file that is installed by the Deconvolution module
        /// </summary>
        /// <returns>True if the file exists, False otherwise.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static bool IsDeconvolutionInstalled()
        {
            // CircumventDeconvolutionCheck short-circuits to true. Otherwise the answer is whether
            // a fixed DLL file exists in the executable's folder, checked again on every call.
            if( CircumventDeconvolutionCheck )
            {
                return true;
            }
            string installPath;
            bool bRet = false;

            installPath = System.IO.Path.GetDirectoryName(Application.ExecutablePath);
            bRet = File.Exists(Path.Combine(installPath, "rzrmopx.dll"));

            return bRet;
        }

        /// <summary>
        /// Allows user interface functions etc to stop reporting capability for
        /// deconvolution if the deconvolution module is not installed.
        /// </summary>
        public static bool CircumventDeconvolutionCheck { get; set; }
        #endregion

        /// <summary>
        /// Looks up a type by name: first in the cache, then in each assembly loaded in the
        /// application domain, in the order GetAssemblies returns them, stopping at the first that
        /// knows the name. Only hits are cached, so an unknown name rescans every assembly on each
        /// call and ends in TypeLoadException. Assembly.GetType expects the namespace-qualified
        /// name, for example "System.Text.StringBuilder".
        /// </summary>
        public static Type GetTypeInfo(string psTypeName)
        {
            bool bFound = false;

            Type loadType = null;
            loadType = SearchTypeInfoInList(psTypeName);

            if (null == loadType)
            {
                // Look through the assemblies already loaded
                foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                {
                    string strName = a.FullName;
                    loadType = a.GetType(psTypeName);
                    if (loadType != null)
                    {
                        bFound = true;
                        break;
                    }
                }
                
                if (bFound == true)
                {
                    StoreTypeInfoInList(psTypeName, ref loadType);
                }
            }

            if (null != loadType)
            {
                return loadType;
            }
            else
            {
                throw new TypeLoadException();
            }
        }

        /// <summary>
        /// Name-to-type cache, null until the first successful lookup stores an entry.
        /// </summary>
        static Dictionary<string, Type> m_TypeInfoList = null;

        private static void StoreTypeInfoInList(string psTypeName, ref Type objType)
        {
            if (m_TypeInfoList == null)
            {
                m_TypeInfoList = new Dictionary<String, Type>();
            }
            // The first type stored for a name is kept; later stores for the same name are
            // ignored.
            if (!m_TypeInfoList.ContainsKey(psTypeName))
            {
                // Anyway setting the current type
                m_TypeInfoList.Add(psTypeName, objType);
            }
        }

        private static Type SearchTypeInfoInList(string psTypeName)
        {
            if (m_TypeInfoList == null)
            {
                return null;
            }
            if (m_TypeInfoList.ContainsKey(psTypeName))
            {
                return m_TypeInfoList[psTypeName];
            }

            return null;
        }

        /// <summary>
        /// Shorthand that passes limitOnRows -1, meaning no row limit.
        /// </summary>
        public static void RefreshDataSet(string externalKeyName, int externalkeyValue, ITableDefinition topMostTableDefinition, DataSet dataSet)
        {
            RefreshDataSet(externalKeyName, externalkeyValue, topMostTableDefinition, dataSet, -1);
        }

        /// <summary>
        /// Refreshes the data for one external key value. Rows carrying that value are removed from
        /// every table, the schema is extended where needed, then the definition tree is written
        /// again with that value in every row's external key column. Rows with other external key
        /// values are left as they are.
        /// </summary>
        public static void RefreshDataSet(string externalKeyName, int externalkeyValue, ITableDefinition topMostTableDefinition, DataSet dataSet, int limitOnRows)
        {
            // Removal must come first. The external key is part of each table's primary key, so
            // adding the rows again would repeat existing keys, and the DataTable would throw
            // ConstraintException.
            DeleteRows(dataSet, topMostTableDefinition, externalKeyName, externalkeyValue);

            // This column is only a template. CreateTable copies its name into new int, non-null
            // columns, so this object is never added to a table itself.
            DataColumn fkeyCol = new DataColumn(externalKeyName);
            fkeyCol.AllowDBNull = false;
            fkeyCol.DataType = typeof(int);
            List<DataColumn> fKeys = new List<DataColumn>();
            fKeys.Add(fkeyCol);
            // Tables already present are not rebuilt, but AddTables still computes the key lists
            // that pass keys on to child tables.
            AddTables(dataSet, topMostTableDefinition, fKeys);

            List<string> fKeyNames = new List<string>();
            List<int> fKeyValues = new List<int>();
            fKeyNames.Add(externalKeyName);
            fKeyValues.Add(externalkeyValue);
            FillRows(dataSet, topMostTableDefinition, fKeyNames, fKeyValues, limitOnRows);
        }

        public static DataSet CreateDataSet(string dataSetname, string externalKeyName, int externalkeyValue, ITableDefinition topMostTableDefinition, DataSet ds)
        {
            // Shorthand that passes limitOnRows -1, meaning no row limit.
            return CreateDataSet(dataSetname, externalKeyName, externalkeyValue, topMostTableDefinition, ds, -1);
        }

        public static DataSet CreateDataSet(string dataSetname, string externalKeyName, int externalkeyValue, ITableDefinition topMostTableDefinition, DataSet ds, int limitOnRows)
        {
            // With a null ds a new DataSet is created; otherwise tables are added to the given
            // one, and tables already in it keep their schema.
            if (ds == null)
            {
                ds = new DataSet(dataSetname);
                ds.Locale = CultureInfo.CurrentUICulture;
            }

            // As in RefreshDataSet, a template whose name every table in the tree receives as a
            // primary key column, filled with externalkeyValue.
            DataColumn fkeyCol = new DataColumn(externalKeyName);
            fkeyCol.AllowDBNull = false;
            fkeyCol.DataType = typeof(int);
            List<DataColumn> fKeys = new List<DataColumn>();
            fKeys.Add(fkeyCol);
            AddTables(ds, topMostTableDefinition, fKeys);

            List<string> fKeyNames = new List<string>();
            List<int> fKeyValues = new List<int>();
            fKeyNames.Add(externalKeyName);
            fKeyValues.Add(externalkeyValue);
            FillRows(ds, topMostTableDefinition, fKeyNames, fKeyValues, limitOnRows);

            return ds;
        }

        public static DataSet CreateDataSet(string dataSetname, ITableDefinition topMostTableDefinition)
        {
            // Shorthand that passes limitOnRows -1, meaning no row limit.
            return CreateDataSet(dataSetname, topMostTableDefinition, -1);
        }

        /// <summary>
        /// Without an external key, the top table's primary key holds only its own key column, and
        /// foreign key names are numbered from 0. A top table "T" passes its children a key name
        /// formatted from "T0"; with one external key it would be "T1".
        /// </summary>
        public static DataSet CreateDataSet(string dataSetname, ITableDefinition topMostTableDefinition, int limitOnRows)
        {
            DataSet myDataSet = new DataSet(dataSetname);
            myDataSet.Locale = CultureInfo.CurrentUICulture;
            AddTables(myDataSet, topMostTableDefinition, new List<DataColumn>());

            List<string> fKeyNames = new List<string>();
            List<int> fKeyValues = new List<int>();
            FillRows(myDataSet, topMostTableDefinition, fKeyNames, fKeyValues, limitOnRows);

            return myDataSet;
        }

        /// <summary>
        /// Builds the schema depth first. CreateTable fills pKeyCols with this table's primary key
        /// columns and nextCols with the keys its children inherit; then each row value that is
        /// itself a table definition is added with nextCols as its foreign keys and linked by a
        /// relation. Row values that are plain attribute sets add no table.
        /// </summary>
        internal static void AddTables(DataSet ds, ITableDefinition tableDefinition, List<DataColumn> fKeyCols)
        {
            List<DataColumn> pKeyCols = new List<DataColumn>();
            List<DataColumn> nextCols = new List<DataColumn>();
            List<DataColumn> dataCols = new List<DataColumn>();
            CreateTable(ds, tableDefinition, fKeyCols, pKeyCols, nextCols, dataCols);
            if (tableDefinition.RowValues != null && tableDefinition.RowValues.Count > 0)
            {
                ITableDefinition childTableDef;
                foreach (IResultAttributes ira in tableDefinition.RowValues)
                {
                    childTableDef = ira as ITableDefinition;
                    if (childTableDef != null)
                    {
                        // Every child gets the same nextCols list. CreateTable copies those
                        // columns rather than adding them, so sharing the list never puts one
                        // DataColumn into two tables.
                        AddTables(ds, childTableDef, nextCols);
                        SetParentChildDataRelation(ds, tableDefinition, pKeyCols, nextCols, childTableDef);
                    }
                }
            }
        }

        /// <summary>
        /// Links the parent table's full primary key to the child's inherited key columns. For
        /// example, parent "T" has primary key [ID, ext] and child "C" has [ID, fkT, ext]; dropping
        /// the child's first column (its own key) leaves [fkT, ext], which lines up with [T.ID,
        /// T.ext].
        /// </summary>
        private static void SetParentChildDataRelation(DataSet ds, ITableDefinition tableDefinition, List<DataColumn> pKeyCols, List<DataColumn> nextCols, ITableDefinition childTableDef)
        {
            // There is nothing to link when the parent passes no keys down.
            if (nextCols == null || nextCols.Count <= 0)
            {
                return;
            }
            // The name is formatted from a resource string with both table names. A relation
            // already present under that name is kept, so running AddTables again during a refresh
            // adds no duplicate.
            string relationshipName = string.Format(CultureInfo.InvariantCulture, BaseUtilities.GetResourceString("CoreUtilities_ForeignKeyRelationShip", false), new object[] { tableDefinition.TableName, childTableDef.TableName });
            if (ds.Relations.Contains(relationshipName))
            {
            }
            else
            {
                DataTable parentTable = ds.Tables[tableDefinition.TableName];
                DataTable nextTable = ds.Tables[childTableDef.TableName];
                // Index 0 is the child's own key column, which CreateTable adds before the
                // inherited ones, so it is dropped and the rest are matched in order against the
                // parent's key. DataRelation requires both sides to have equal column counts and
                // matching types.
                var comps = (from v in nextTable.PrimaryKey select v)
                                .Select((v, k) => new { c = k, v })
                                .Where(x => x.c != 0)
                                .Select(x => x.v)
                                .ToArray();
                DataRelation dataRelation = new DataRelation(relationshipName,
                                                                parentTable.PrimaryKey,
                                                                comps);

                ds.Relations.Add(dataRelation);
            }
        }

        private static void CreateTable(DataSet ds, ITableDefinition tableDefinition, List<DataColumn> fKeyCols, List<DataColumn> pKeyCols, List<DataColumn> nextCols, List<DataColumn> dataCols)
        {
            // pKeyColsTemp holds this table's own copies of the inherited key columns, and
            // nextCols gets separate copies for the children. A DataColumn can belong to only one
            // table, which is why two new columns are made per inherited key.
            List<DataColumn> pKeyColsTemp = new List<DataColumn>();
            if (fKeyCols != null)
            {
                DataColumn fKeyCol, newFKeyCol;
                foreach (DataColumn dc in fKeyCols)
                {
                    fKeyCol = new DataColumn(dc.ColumnName);
                    fKeyCol.AllowDBNull = false;
                    fKeyCol.DataType = typeof(int);
                    nextCols.Add(fKeyCol);

                    newFKeyCol = new DataColumn(dc.ColumnName);
                    newFKeyCol.AllowDBNull = false;
                    newFKeyCol.DataType = typeof(int);
                    pKeyColsTemp.Add(newFKeyCol);
                }
            }

            IResultAttributeDefinitions ridef = tableDefinition.ColumnDefinitions;
            string columnName, shortName;
            Type type;
            DataColumn dataCol, key;
            string keyColumnName = string.Empty;
            // Only attributes that pass SuitableForTable become columns. FillRows applies the same
            // filter, so row values line up with the columns.
            foreach (ResultAttribute ra in ridef.SupportedAttributes)
            {
                if (ridef.SuitableForTable(ra))
                {
                    columnName = GetColumnNameFromAttribute(tableDefinition, ra);
                    type = ridef.Type(ra);
                    // Enum-typed attributes become string columns, and FillSingleRow then stores
                    // their ValueString text.
                    if (type.BaseType == typeof(Enum))
                    {
                        type = typeof(string);
                    }
                    dataCol = new DataColumn(columnName, type);
                    dataCol.AllowDBNull = true;

                    shortName = ridef.AbbreviatedName(ra);
                    dataCol.Caption = shortName;

                    // The key attribute column is forced to int and comes first in the primary
                    // key. A new foreign key for the children, formatted from the table name plus
                    // the count of inherited keys, goes to the front of nextCols. For example,
                    // table "T" with one inherited key gives a name from "T1", matching the name
                    // FillRows builds from fKeys.Count.
                    if (ra == tableDefinition.KeyAttribute)
                    {
                        dataCol.DataType = typeof(int);
                        pKeyCols.Add(dataCol);
                        // add the next column
                        key = new DataColumn(string.Format(CultureInfo.InvariantCulture, BaseUtilities.GetResourceString("CoreUtilities_ForeignKey", false), tableDefinition.TableName + nextCols.Count.ToString()), type);
                        key.DataType = typeof(int);
                        nextCols.Insert(0, key);
                        dataCols.Add(dataCol);
                        keyColumnName = columnName;
                    }
                    else
                    {
                        dataCols.Add(dataCol);
                    }
                }
            }
            // Primary key order is the table's own key first, then the inherited keys in the
            // parent's nextCols order; SetParentChildDataRelation depends on this order.
            pKeyCols.AddRange(pKeyColsTemp);

            // Returning only here, after the lists are filled, lets an existing table still supply
            // keys and relations for its children.
            if (ds.Tables.Contains(tableDefinition.TableName))
            {
                return;
            }

            DataTable dt = new DataTable(tableDefinition.TableName);
            dt.Locale = CultureInfo.CurrentUICulture;
            dt.Columns.AddRange(pKeyColsTemp.ToArray());
            dt.Columns.AddRange(dataCols.ToArray());
            // Setting PrimaryKey also makes those columns non-null and unique, so a row that
            // repeats a key combination is rejected.
            dt.PrimaryKey = pKeyCols.ToArray();
            // Records which column holds the key attribute, stored under the name of
            // ResultAttribute.ID.
            dt.ExtendedProperties.Add(((ResultAttribute.ID)).ToString(), keyColumnName);

            ds.Tables.Add(dt);
        }

        private static string GetColumnNameFromAttribute(ITableDefinition tableDefinition, ResultAttribute attr)
        {
            // The column name is the attribute's enum name; for example, ResultAttribute.Mass
            // gives "Mass". CreateTable and FillSingleRow both use this, so their names agree.
            string retVal = attr.ToString();

            return retVal;
        }

        /// <summary>
        /// Every table in the set that has the key column loses its rows whose value in that column
        /// equals keyValue; tables without the column are untouched.
        /// </summary>
        public static void DeleteRows(DataSet ds, ITableDefinition tableDefinition, string keyColumnName, int keyValue)
        {
            List<DataRow> rlist;
            foreach (DataTable dt in ds.Tables)
            {
                if (dt.Columns.Contains(keyColumnName))
                {
                    // Rows are copied to a list first, because removing from dt.Rows while
                    // enumerating it would throw.
                    List<DataRow> tList = (from DataRow dr in dt.Rows select dr).ToList();
                    // The cast expects int values; the key columns built in this class are int and
                    // non-null.
                    rlist = tList.FindAll(r => (int)r[keyColumnName] == keyValue);

                    foreach (DataRow row in rlist)
                    {
                        dt.Rows.Remove(row);
                    }
                }
            }
        }

        internal static void FillRows(DataSet ds, ITableDefinition tableDefinition, List<string> fKeys, List<int> fKeyValues, int limitOnRows)
        {
            // Writes rows depth first along the same tree AddTables walked. fKeys and fKeyValues
            // are parallel lists naming the inherited key columns and their values, and each level
            // passes longer copies down to its children.
            DataTable dt = null;
            dt = ds.Tables[tableDefinition.TableName];

            // A definition with no table in the set is skipped together with its whole subtree.
            if (dt == null)
            {
                return;
            }

            List<ResultAttribute> attrList = new List<ResultAttribute>(tableDefinition.ColumnDefinitions.SupportedAttributes);
            IResultAttributeDefinitions rid = tableDefinition.ColumnDefinitions;
            // Walks backwards so RemoveAt does not shift entries that have not been visited yet.
            // The filter is the one CreateTable used, so every remaining attribute has a column.
            for (int attrIdx = attrList.Count - 1; attrIdx >= 0; attrIdx--)
            {
                if (!rid.SuitableForTable(attrList[attrIdx]))
                {
                    attrList.RemoveAt(attrIdx);
                }
            }
            // Copies, so adding this level's key never changes the caller's lists, which are
            // shared across sibling calls.
            List<string> nextFKeys = new List<string>(fKeys);
            List<int> nextFKeyValues = new List<int>(fKeyValues);

            IResultAttributes ira = tableDefinition as IResultAttributes;
            // A definition that is itself a result row writes its own row with the inherited keys.
            // It then adds its foreign key, named from the table name plus fKeys.Count and valued
            // with its ID, for everything below it.
            if (ira != null)
            {
                FillSingleRow(fKeys, fKeyValues, dt, tableDefinition, attrList, ira);
                nextFKeys.Add(string.Format(CultureInfo.InvariantCulture, BaseUtilities.GetResourceString("CoreUtilities_ForeignKey", false), tableDefinition.TableName + fKeys.Count.ToString()));
                object value = ira.Value(ResultAttribute.ID);
                nextFKeyValues.Add(Convert.ToInt32(value));
            }

            int rowCount = 0;
            ITableDefinition childTable;
            foreach (IResultAttributes childIRA in tableDefinition.RowValues)
            {
                // Every row value, whether a table or a plain row, counts toward the limit. A
                // limit of 0 writes none and a negative limit writes all; for example, a limit of
                // 2 with five row values handles only the first two. The count restarts at each
                // level of the tree.
                if (limitOnRows >= 0 && rowCount == limitOnRows)
                {
                    return;
                }
                rowCount++;


                childTable = childIRA as ITableDefinition;
                if (childTable != null && childTable.ColumnDefinitions != null)
                {
                    // Child table definitions fill their own table, found by their own name.
                    FillRows(ds, childTable, nextFKeys, nextFKeyValues, limitOnRows);
                }
                else
                {
                    FillSingleRow(nextFKeys, nextFKeyValues, dt, tableDefinition, attrList, childIRA);
                }
            }
        }

        private static void FillSingleRow(List<string> fKeys, List<int> fKeyValues, DataTable table, ITableDefinition tableDefinition, List<ResultAttribute> attrList, IResultAttributes ira)
        {
            // Builds one row: the keys are set by name from the parallel lists, then each
            // attribute that has a value is set. Attributes without a value stay DBNull, which
            // data columns allow.
            if (ira == null)
            {
                return;
            }

            DataRow tableRow = table.NewRow();
            for (int i = 0; i < fKeys.Count; i++)
            {
                tableRow[fKeys[i]] = fKeyValues[i];
            }

            string colName;
            Type colType;
            foreach (ResultAttribute attr in attrList)
            {
                colName = GetColumnNameFromAttribute(tableDefinition, attr);
                colType = table.Columns[colName].DataType;
                if (ira.HasValue(attr))
                {
                    // String columns, including enum attributes converted by CreateTable, get
                    // ValueString; all other columns get RoundedValue.
                    if (colType == typeof(string) && table.Columns.Contains(colName))
                    {
                        tableRow[colName] = ira.ValueString(attr);
                    }
                    else
                    {
                        tableRow[colName] = ira.RoundedValue(attr);
                    }
                }
            }
            // Rows.Add enforces the primary key, so a repeated key combination throws
            // ConstraintException here.
            table.Rows.Add(tableRow);
        }

        /// <summary>
        /// Sorts the list in place by display category, then by position within the category lists.
        /// List.Sort is unstable, so attributes that compare equal, such as two that appear in no
        /// list, may come out in either order.
        /// </summary>
        public static void SuggestAttributeDisplayOrder(ref List<ResultAttribute> attributesToOrder)
        {
            attributesToOrder.Sort(new ResultAttributeComparer());
        }

        /// <summary>
        /// Orders attributes by RADisplayCategory in declaration order, then by their index in the
        /// joined lists. Name, Formula, DBDetails and MFGDetails have no list, so no attribute is
        /// ever placed in them. For example, Mz (Mass) sorts before RetentionTime (RT), and Height
        /// sorts before Area within Abundance.
        /// </summary>
        private class ResultAttributeComparer : IComparer<ResultAttribute>
        {
            /// <summary>
            /// The declaration order of these values is the display order of the categories.
            /// </summary>
            enum RADisplayCategory
            {
                Summary,
                Name,
                Formula,
                Mass,
                RT,
                Abundance,
                Score,
                DBDetails,
                MFGDetails,
                PurityDetails,
                Bioconfirm,
                AcqMethod,
                AccessionNums,
                Misc
            }

            /// <summary>
            /// Each list sets both an attribute's category and its order within that category. An
            /// attribute may appear in only one list, because the category dictionary is built with
            /// Add, which would throw on a repeat.
            /// </summary>
            static private ResultAttribute[] m_summaryList = { ResultAttribute.Best,
                                                              ResultAttribute.CompoundNumber,
                                                              ResultAttribute.ID,
                                                              ResultAttribute.Label,
                                                              ResultAttribute.CompoundName,
                                                              ResultAttribute.SequenceName,
                                                              ResultAttribute.Location,
                                                              ResultAttribute.SummaryMolecularFormula,
                                                              ResultAttribute.IonSpecies,
                                                              ResultAttribute.IonFormula,
                                                              ResultAttribute.PurityResult,
                                                              ResultAttribute.MergedIDOverallMatchScore};
            
            
            static private ResultAttribute[] m_purityList = { ResultAttribute.PurityValue,
                                                             ResultAttribute.PurityComments, 
                                                             ResultAttribute.PurityByADCPctArea,
                                                             ResultAttribute.PurityByADCPctHeight,
                                                             ResultAttribute.PurityByEICTICPctArea,
                                                             ResultAttribute.PurityByEICTICPctHeight,
                                                             ResultAttribute.PurityByTICPctArea,
                                                             ResultAttribute.PurityByTICPctHeight,
                                                             ResultAttribute.PurityByTWCPctArea,
                                                             ResultAttribute.PurityByTWCPctHeight,
                                                             ResultAttribute.PurityByUVAPctArea,
                                                             ResultAttribute.PurityByUVAPctHeight,
                                                             ResultAttribute.PurityByUVBPctArea,
                                                             ResultAttribute.PurityByUVBPctHeight,
                                                             ResultAttribute.PurityByUVCPctArea,
                                                             ResultAttribute.PurityByUVCPctHeight };

            static private ResultAttribute[] m_bioconfirmList = { ResultAttribute.Sequence, ResultAttribute.SequenceType, 
                                                                 ResultAttribute.Coverage, ResultAttribute.DigestEnzyme, 
                                                                 ResultAttribute.MissedCleavages, ResultAttribute.PredictedModifications, 
                                                                 ResultAttribute.Modifications, ResultAttribute.Links};

            static private ResultAttribute[] m_massList = {  ResultAttribute.Mz,
                                                            ResultAttribute.CalculatedMz,
                                                            ResultAttribute.Mass,
                                                            ResultAttribute.AverageMass,
                                                            ResultAttribute.MassStdDev,
                                                            ResultAttribute.ChargeState,
                                                            ResultAttribute.TargetFormulaMass,
                                                            ResultAttribute.TargetMassToMatch,
                                                            ResultAttribute.NeutralLossMass, 
                                                            ResultAttribute.ReferenceMass, 
                                                            ResultAttribute.CalculatedMass,
                                                            ResultAttribute.RelativeDifference,
                                                            ResultAttribute.AbsoluteValue,
                                                            ResultAttribute.Difference,
                                                            ResultAttribute.RelativeGeneratedMassDifference,
                                                            ResultAttribute.GeneratedMassDifference,
                                                            ResultAttribute.FormulaDifference, 
                                                            ResultAttribute.DoubleBondEquivalent, 
                                                            ResultAttribute.BioMatchDeltaPPM, 
                                                            ResultAttribute.BasePeakMz, 
                                                            ResultAttribute.SignificantIonMz, 
                                                            ResultAttribute.ProductIonMZ,
                                                            ResultAttribute.IonPolarity, 
                                                            ResultAttribute.MaxZ,
                                                            ResultAttribute.MinZ};

            
            static private ResultAttribute[] m_abundanceList = {  ResultAttribute.Height,
                                                                 ResultAttribute.MaxY, 
                                                                 ResultAttribute.CalculatedHeight,
                                                                 ResultAttribute.HeightPercent,
                                                                 ResultAttribute.CalculatedHeightPercent,
                                                                 ResultAttribute.HeightSumPercent,
                                                                 ResultAttribute.CalculatedHeightSumPercent, 
                                                                 ResultAttribute.NormalizedHeightPct, 
                                                                 ResultAttribute.Abundance,
                                                                 ResultAttribute.Width, 
                                                                 ResultAttribute.Area,
                                                                 ResultAttribute.Volume, 
                                                                 ResultAttribute.RelativeVolumePct, 
                                                                 ResultAttribute.IonCount,
                                                                 ResultAttribute.ZCount, 
                                                                 ResultAttribute.SaturationWarning};
            
            static private ResultAttribute[] m_RTList = {    ResultAttribute.CenterX, 
                                                            ResultAttribute.StartTime, 
                                                            ResultAttribute.RetentionTime,
                                                            ResultAttribute.EndTime,
                                                            ResultAttribute.TgtRetentionTime,
                                                            ResultAttribute.ReferenceRetentionTimeAvailable, 
                                                            ResultAttribute.ReferenceRetentionTime,
                                                            ResultAttribute.RetentionTimeDifference,
                                                            ResultAttribute.RtMatchProbability };

            
            static private ResultAttribute[] m_scoreList = { ResultAttribute.IdentificationSourceBest, 
                                                            ResultAttribute.IdentificationSourceAll, 
                                                            ResultAttribute.IdentificationSource, 
                                                            ResultAttribute.OverallMatchScore,
                                                            ResultAttribute.MatchScore,
                                                            ResultAttribute.CrossScore, 
                                                            ResultAttribute.FragmentMatchScore, 
                                                            ResultAttribute.MassMatchProbability,
                                                            ResultAttribute.IsotopeAbundanceMatchProbability,
                                                            ResultAttribute.IsotopeSpacingMatchProbability, 
                                                            ResultAttribute.ManualIDScore, 
                                                            ResultAttribute.TgtMatchScore,
                                                            ResultAttribute.LibMatchScore, 
                                                            ResultAttribute.DbMatchScore, 
                                                            ResultAttribute.HitCount,
                                                            ResultAttribute.UniqueHitCount,
                                                            ResultAttribute.CommonHitCount, 
                                                            ResultAttribute.NumSpectra, 
                                                            ResultAttribute.MfgMatchScore, 
                                                            ResultAttribute.TgtMfgHit, 
                                                            ResultAttribute.TgtMfgScoreChange, 
                                                            ResultAttribute.BioCombinedScore};

            static private ResultAttribute[] m_acqMethodList = { ResultAttribute.AcqMethodMatchScore, 
                                                                ResultAttribute.AcqMethodPrecursor,
                                                                ResultAttribute.AcqMethodProduct};

            static private ResultAttribute[] m_accesssionList = { ResultAttribute.CompoundId, 
                                                                ResultAttribute.CasId, 
                                                                ResultAttribute.HmpId,
                                                                ResultAttribute.KeggId, 
                                                                ResultAttribute.LipidId, 
                                                                ResultAttribute.MetlinId, 
                                                                ResultAttribute.SwissProtID};

            static private ResultAttribute[] m_miscList = { ResultAttribute.AlgorithmName, 
                                                           ResultAttribute.GroupNumber, 
                                                           ResultAttribute.CpdsInGroup, 
                                                           ResultAttribute.DataFileName, 
                                                           ResultAttribute.Description, 
                                                           ResultAttribute.Notes };

            /// <summary>
            /// Static caches, built lazily on first use and shared by all comparer instances.
            /// </summary>
            static private Dictionary<ResultAttribute, RADisplayCategory> m_categoryDict;


            static private List<ResultAttribute> m_completeAttrList;

            #region IComparer<ResultAttribute> Members

            int IComparer<ResultAttribute>.Compare(ResultAttribute attrLeft, ResultAttribute attrRight)
            {
                RADisplayCategory categoryLeft = GetRADisplayCat(attrLeft);
                RADisplayCategory categoryRight = GetRADisplayCat(attrRight);

                /* Compare left and right using display category and ordinal in attr group */
                if (categoryLeft < categoryRight)
                    return -1;

                if (categoryLeft > categoryRight)
                    return 1;

                // Within the same category, list positions decide. An unlisted attribute has index
                // -1 and category Misc, so it sorts before listed Misc attributes such as Notes.
                return GetAttrIndex(attrLeft).CompareTo(GetAttrIndex(attrRight));
            }

            #endregion

            private RADisplayCategory GetRADisplayCat(ResultAttribute attr)
            {
                if (null == m_categoryDict)
                {
                    // The insertion order here does not need to follow the enum; only the category
                    // value stored for each attribute matters.
                    m_categoryDict = new Dictionary<ResultAttribute, RADisplayCategory>();

                    foreach (ResultAttribute rAttr in m_summaryList)
                    { m_categoryDict.Add(rAttr, RADisplayCategory.Summary); }

                    foreach (ResultAttribute rAttr in m_bioconfirmList)
                    { m_categoryDict.Add(rAttr, RADisplayCategory.Bioconfirm); }

                    foreach (ResultAttribute rAttr in m_purityList)
                    { m_categoryDict.Add(rAttr, RADisplayCategory.PurityDetails); }

                    foreach (ResultAttribute rAttr in m_massList)
                    { m_categoryDict.Add(rAttr, RADisplayCategory.Mass); }

                    foreach (ResultAttribute rAttr in m_RTList)
                    { m_categoryDict.Add(rAttr, RADisplayCategory.RT); }

                    foreach (ResultAttribute rAttr in m_scoreList)
                    { m_categoryDict.Add(rAttr, RADisplayCategory.Score); }

                    foreach (ResultAttribute rAttr in m_acqMethodList)
                    { m_categoryDict.Add(rAttr, RADisplayCategory.AcqMethod); }

                    foreach (ResultAttribute rAttr in m_accesssionList)
                    { m_categoryDict.Add(rAttr, RADisplayCategory.AccessionNums); }

                    foreach (ResultAttribute rAttr in m_miscList)
                    { m_categoryDict.Add(rAttr, RADisplayCategory.Misc); }

                    foreach (ResultAttribute rAttr in m_abundanceList)
                    { m_categoryDict.Add(rAttr, RADisplayCategory.Abundance); }
                }

                RADisplayCategory retVal;

                /* Return the category if found, default to Misc if no category is found */
                if (!m_categoryDict.TryGetValue(attr, out retVal)) 
                { return RADisplayCategory.Misc; }
                
                return retVal;
            }

            private int GetAttrIndex(ResultAttribute attr)
            {
                // The joined order differs from the category order, but within one category the
                // indices keep the list's own order, which is all Compare needs.
                if (null == m_completeAttrList)
                {
                    m_completeAttrList = new List<ResultAttribute>();

                    m_completeAttrList.AddRange(m_summaryList);
                    m_completeAttrList.AddRange(m_bioconfirmList);
                    m_completeAttrList.AddRange(m_purityList);
                    m_completeAttrList.AddRange(m_massList);
                    m_completeAttrList.AddRange(m_RTList);
                    m_completeAttrList.AddRange(m_scoreList);
                    m_completeAttrList.AddRange(m_acqMethodList);
                    m_completeAttrList.AddRange(m_accesssionList);
                    m_completeAttrList.AddRange(m_miscList);
                    m_completeAttrList.AddRange(m_abundanceList);
                }

                // IndexOf is a linear search and runs twice per comparison.
                return m_completeAttrList.IndexOf(attr);
            }
        }

        public static string[] ParseCsvString(string s)
        {
            // Forwards unchanged to BaseUtilities.ParseCsvString.
            return BaseUtilities.ParseCsvString(s);
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2", Justification = "Bug in FxCop does not check for null argument at 2nd position")]
        public static string ConvertFXDatatoXMLString(ClipboardDataFlag flag, IDataItem[] dataItems)
        {
            // Builds an XML document whose root element is named after flag. Each item becomes a
            // "details" element with a name attribute taken from its title, spectrum metadata when
            // the inner object is a mass spectrum, and an "IFxData" element holding the object's
            // own XML. For example: <Flag><details
            // name="T"><MSStorageFormat>..</MSStorageFormat>..<IFxData>..</IFxData></details></Flag>.
            if (dataItems == null)
            {
                throw new ArgumentException("dataItems cannot be null");
            }

            string retVal = string.Empty;
            Stream memStream = new MemoryStream();
            // Writes UTF-8 into the memory stream; WriteStartDocument emits the XML declaration.
            XmlTextWriter writer = new XmlTextWriter(memStream, Encoding.UTF8);

            writer.WriteStartDocument();
            writer.WriteStartElement(flag.ToString());

            IFXData fxd;
            IMassSpectrum m;

            foreach (IDataItem d in dataItems)
            {
                // The title is read from the cast result, so every item's DataObj must implement
                // IFXData. The spectrum part is optional.
                fxd = d.DataObj as IFXData;
                m = d.InnerDataObject as IMassSpectrum;

                writer.WriteStartElement("details");
                writer.WriteAttributeString("name", fxd.Title);
                /* Add supporting mass spectral data if the incoming item is a mass spectrum */
                if (m != null)
                {
                    WriteSpectrumMetaData(writer, m);
                }
                writer.WriteStartElement("IFxData");
                fxd.WriteXML(writer);
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            writer.WriteEndDocument();
            // Flush pushes buffered text into the stream before it is rewound and read; without it
            // the returned string could be cut short.
            writer.Flush();

            // Writing leaves Position at the end, so reading starts again from the beginning.
            memStream.Position = 0;
            retVal = StreamToString(memStream);

            writer.Close();
            memStream.Dispose();

            return retVal;
        }


        /// <summary>
        /// Element names written by WriteSpectrumMetaData. They are public static fields rather
        /// than constants.
        /// </summary>
        public static string IONIZATION_MODE_TAG = "IonizationMode";
        public static string IONPOLARITY_TAG = "IonPolarity";
        public static string CE_TAG = "CollisionEnergy";
        public static string FV_TAG = "FragmentorVoltage";
        public static string INSTRUMENT_TYPE_TAG = "InstrumentType";
        public static string SELECT_MZ_TAG = "SelectedMz";
        public static string RT_TAG = "RetentionTime";
        public static string SCAN_TYPE_TAG = "ScanType";
        public static string MEASURED_XMIN_TAG = "MeasuredXMin";
        public static string MEASURED_XMAX_TAG = "MeasuredXMax";
        public static string MS_STORAGE_FORMAT_TAG = "MSStorageFormat";
        public static string MS_STAGE_TAG = "MSStage";
        public static string YMAX_TAG = "YMax";

        private static void WriteSpectrumMetaData(XmlWriter xmlWriter, IMassSpectrum spec)
        {
            // Writes child elements in a fixed order. MSStorageFormat and MSStage are always
            // written; the others appear only when their value is known, meaning not Unspecified,
            // nonzero, not dynamic, or present. Numbers use the invariant culture, so the decimal
            // separator is always ".".
            IMSDetails msDetails = spec.Description.MSDetails;
            xmlWriter.WriteElementString(MS_STORAGE_FORMAT_TAG, msDetails.MSStorageMode.ToString());

            int ymaxIdx;
            // An empty spectrum has no maximum, so YMax is skipped; otherwise it is the y value at
            // the index that YMaxIndex returns.
            if (spec.Count > 0)
            {
                ymaxIdx = spec.XYStore.YMaxIndex(0, 0);
                double ymax = spec.XYStore.GetY(ymaxIdx);
                xmlWriter.WriteElementString(YMAX_TAG, ymax.ToString(CultureInfo.InvariantCulture));
            }

            if (msDetails.IonizationMode != IonizationMode.Unspecified)
            {
                xmlWriter.WriteElementString(IONIZATION_MODE_TAG, msDetails.IonizationMode.ToString());
            }
            // Both is treated like Unspecified because it names no single polarity.
            if (!(msDetails.IonPolarity == IonPolarity.Unspecified ||
                  msDetails.IonPolarity == IonPolarity.Both))
            {
                xmlWriter.WriteElementString(IONPOLARITY_TAG, msDetails.IonPolarity.ToString());
            }
            // only if not dynamic and CE is not default 0.0
            if (!msDetails.CollisionEnergyIsDynamic && msDetails.CollisionEnergy != 0.0)
            {
                // only if non-zero
                xmlWriter.WriteElementString(CE_TAG, msDetails.CollisionEnergy.ToString(CultureInfo.InvariantCulture));
            }
            if (!msDetails.FragmentorIsDynamic && msDetails.FragmentorVoltage != 0.0)
            {
                // only if non-zero
                xmlWriter.WriteElementString(FV_TAG, msDetails.FragmentorVoltage.ToString(CultureInfo.InvariantCulture));
            }

            // The instrument type is written only when the description's source is an acquisition
            // data source with a known device type.
            IAcqDataSource acqSource = spec.Description.DataSource as IAcqDataSource;
            if (acqSource != null && acqSource.DeviceType != DeviceType.Unknown)
            {
                xmlWriter.WriteElementString(INSTRUMENT_TYPE_TAG, acqSource.DeviceType.ToString());
            }
            xmlWriter.WriteElementString(MS_STAGE_TAG, msDetails.MSStage.ToString(CultureInfo.InvariantCulture));

            RangeCollection mzoi = msDetails.MZOfInterest;
            // SelectedMz is written only for exactly one range that is a single nonzero point. For
            // example, [500.3, 500.3] writes "500.3", while [100, 200] or two ranges write
            // nothing.
            if (mzoi != null && mzoi.Count == 1)
            {
                IRange mzrange = mzoi[0];
                if (mzrange.Start == mzrange.End && mzrange.Start != 0.0)
                {
                    xmlWriter.WriteElementString(SELECT_MZ_TAG, mzrange.Start.ToString(CultureInfo.InvariantCulture));
                }
            }
            IMassSpecDescription specDesc = spec.Description;
            RangeCollection acqRange = specDesc.AcqTimeRanges;
            // RetentionTime is written only for exactly one acquisition time range that is a
            // single point, and always in minutes. Seconds go through spec.Convert (90 s gives
            // 1.5); cycles are divided by 60 (120 gives 2); any other unit is written unchanged.
            if (acqRange != null && !acqRange.IsEmpty() && acqRange.Count == 1)
            {
                double rt = 0.0;
                double scanstart = 0.0;
                if (acqRange[0].Start == acqRange[0].End)
                {
                    scanstart = acqRange[0].Start;
                    if (acqRange.DataUnit == DataUnit.TimeSeconds)
                    {
                        rt = spec.Convert(DataUnit.TimeSeconds, DataUnit.TimeMinutes, scanstart);
                    }
                    else if (acqRange.DataUnit == DataUnit.Cycles)
                    {
                        // assume cycle time is 60 s
                        rt = scanstart / 60.0;
                    }
                    else
                    {
                        rt = scanstart;
                    }
                    xmlWriter.WriteElementString(RT_TAG, rt.ToString(CultureInfo.InvariantCulture));
                }
            }
            if (msDetails.MSScanType != MSScanType.Unspecified)
            {
                xmlWriter.WriteElementString(SCAN_TYPE_TAG, msDetails.MSScanType.ToString());
            }
            IFXLimits data = spec.XYStore.Limits;

            // The measured x limits are written only when the store provides a limits object.
            if (data != null)
            {
                xmlWriter.WriteElementString(MEASURED_XMIN_TAG, data.MeasuredXMin.ToString(CultureInfo.InvariantCulture));
                xmlWriter.WriteElementString(MEASURED_XMAX_TAG, data.MeasuredXMax.ToString(CultureInfo.InvariantCulture));
            }
        }

        public static XmlReader XmlStreamReader(Stream stream, ConformanceLevel conformance)
        {
            // This and the three helpers below forward unchanged to the matching BaseUtilities
            // methods.
            return BaseUtilities.XmlStreamReader(stream, conformance);
        }
        
        public static XmlWriter XmlStreamWriter(Stream stream, bool omitXmlDeclaration)
        {
            return BaseUtilities.XmlStreamWriter(stream, omitXmlDeclaration);
        }

        public static MemoryStream StringToStream(string source)
        {
            return BaseUtilities.StringToStream(source);
        }

        public static string StreamToString(Stream stream)
        {
            return BaseUtilities.StreamToString(stream);
        }
    }
}
