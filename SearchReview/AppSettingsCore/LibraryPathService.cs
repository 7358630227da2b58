/*
 * Picks the library folder once, on first use of the class. It prefers the customer home folder's
 * Library subfolder if that home folder exists, then D:\database if present, and otherwise
 * C:\database without checking it.
 */
using System.IO;
using Lanraren.MassHunter;

namespace SearchReview.AppSettingsCore
{
    public class LibraryPathService
    {
        public static string LibraryPath;

        static LibraryPathService()
        {
            LibraryPath = GetLibraryPath();
        }

        public static string GetLibraryPath()
        {
            if (Directory.Exists(MassHunter.CustomerHomeDirectoryName))
                return Path.Combine(MassHunter.CustomerHomeDirectoryName, "Library");
           
            var path = @"D:\database";
            var library = Directory.Exists(path) ? path : @"C:\database";
            return library;
        }
    }
}
