/*
 * Copies a directory tree. The string overloads trim both paths, and every overload forwards to
 * the last DirectoryInfo version, where a null filter means all entries. That version lists the
 * source's files and subdirectories through the filters and creates the destination if it is
 * absent. It then recurses into each listed subdirectory under a destination folder of the same
 * name and copies the files afterwards. The directory filter applies again at every level, so only
 * matching subdirectories are descended into. With Overwrite false, CopyTo throws when a
 * destination file already exists, and the copy stops there.
 */
using System.IO;

namespace Obmezo.Utilities
{
    public class xDirectory
    {
        public static void Copy(string SourcePath, string DestinationPath, bool Overwrite)
        {
            Copy(new DirectoryInfo(SourcePath.Trim()), new DirectoryInfo(DestinationPath.Trim()), null, null, Overwrite);
        }
        public static void Copy(string SourcePath, string DestinationPath, string SourceFileFilter, bool Overwrite)
        {
            Copy(new DirectoryInfo(SourcePath.Trim()), new DirectoryInfo(DestinationPath.Trim()), null, SourceFileFilter, Overwrite);
        }
        public static void Copy(string SourcePath, string DestinationPath, string SourceDirectoryFilter, string SourceFileFilter, bool Overwrite)
        {
            Copy(new DirectoryInfo(SourcePath.Trim()), new DirectoryInfo(DestinationPath.Trim()), SourceDirectoryFilter, SourceFileFilter, Overwrite);
        }        
        public static void Copy(DirectoryInfo SourceDirectory, DirectoryInfo DestinationDirectory, bool Overwrite)
        {
            Copy(SourceDirectory, DestinationDirectory, null, null, Overwrite);
        }        
        public static void Copy(DirectoryInfo SourceDirectory, DirectoryInfo DestinationDirectory, string SourceFileFilter, bool Overwrite)
        {
            Copy(SourceDirectory, DestinationDirectory, null, SourceFileFilter, Overwrite);
        }
        public static void Copy(DirectoryInfo SourceDirectory, DirectoryInfo DestinationDirectory, string SourceDirectoryFilter, string SourceFileFilter, bool Overwrite)
        {            
            //internal variables
            DirectoryInfo[] arraySourceDirectories;
            FileInfo[] arraySourceFiles;            
            //retrieve list of folders and files from source folder, as per filter
            if (SourceFileFilter != null)
            {
                // The filters are trimmed before use, and both listings are taken before the
                // destination is created.
                arraySourceFiles = SourceDirectory.GetFiles(SourceFileFilter.Trim());
            }
            else
            {
                arraySourceFiles = SourceDirectory.GetFiles();
            }
            if (SourceDirectoryFilter != null)
            {
                arraySourceDirectories = SourceDirectory.GetDirectories(SourceDirectoryFilter.Trim());
            }
            else
            {
                arraySourceDirectories = SourceDirectory.GetDirectories();
            }
            //check if destination folder exists
            if (DestinationDirectory.Exists == false)
            {
                //create destination folder
                DestinationDirectory.Create();
            }            
            //process each source folder recursively            
            for (int intIndex = 0; intIndex < arraySourceDirectories.Length; intIndex++)
            {
                // The same filters and Overwrite flag go down each level, and subdirectories are
                // copied before this level's files.
                Copy(arraySourceDirectories[intIndex], new DirectoryInfo(Path.Combine(DestinationDirectory.FullName, arraySourceDirectories[intIndex].Name)), SourceDirectoryFilter, SourceFileFilter, Overwrite);                
            }
            //process each file in source folder            
            for (int intIndex = 0; intIndex < arraySourceFiles.Length; intIndex++)
            {                
                // Each file keeps its name in the destination folder, and Overwrite is passed on
                // to FileInfo.CopyTo.
                arraySourceFiles[intIndex].CopyTo(Path.Combine(DestinationDirectory.FullName, arraySourceFiles[intIndex].Name), Overwrite);
            }
        }
    }
}
