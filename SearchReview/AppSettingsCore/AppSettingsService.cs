/*
 * Creates the settings folder tree, then loads and saves the three settings objects as XML files
 * at the paths AppPaths gives. CreateFolders should run before Save, because the writer opens each
 * file directly and throws if its folder is missing. The Load methods instead fall back to a
 * freshly constructed object when a file is missing or unreadable. On Windows the common roots
 * give the built-in Users group Modify rights, so every account can write the shared files.
 */
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using SearchReview;
using SearchReview.AppSettingsCore;

namespace SearchReview.AppSettingsCore
{
    public class AppSettingsService
    {
        public void CreateFolders()
        {
            // The user folder is created without the ACL step that CreateFolder applies.
            Directory.CreateDirectory(Path.Combine(AppPaths.UserAppPath, "Settings"));
            CreateFolder(AppPaths.CommonAppPath, "Settings", "Methods", "License");
            CreateFolder(AppPaths.CommonDocPath, "License", "Report Templates");
            // This folder is created after CommonDocPath has its inheritable rule, so on Windows
            // it picks up the Users Modify right. CreateDirectory also makes the intermediate
            // Methods and default.m folders.
            Directory.CreateDirectory(AppPaths.DefaultMethodPath);
        }

        static void CreateFolder(string fullPath, params string[] folderNames)
        {
            Directory.CreateDirectory(fullPath);
            // Folder ACLs exist only on Windows; elsewhere the folder keeps its default rights.
            if (System.Environment.OSVersion.Platform == System.PlatformID.Win32NT) GrantAccess(fullPath);
            // The subfolders are created after the rule is set, and on Windows they inherit it
            // through the ContainerInherit and ObjectInherit flags.
            foreach (var f in folderNames) Directory.CreateDirectory(Path.Combine(fullPath, f));
        }

        /// <summary>
        /// Gives the built-in Users group Modify rights, inherited by files and subfolders.
        /// The inheritance reaches all descendants, not only direct children.
        /// </summary>
        static void GrantAccess(string fullPath)
        {
            var dInfo = new DirectoryInfo(fullPath);
            var dSecurity = dInfo.GetAccessControl();
            var account = new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null);
            var accessRule = new FileSystemAccessRule(account,
                    FileSystemRights.Modify,
                    InheritanceFlags.ObjectInherit | InheritanceFlags.ContainerInherit,
                    PropagationFlags.None,
                    AccessControlType.Allow);
            dSecurity.AddAccessRule(accessRule);
            dInfo.SetAccessControl(dSecurity);
        }

        public TUserSettings LoadUserSettings<TUserSettings>()
            where TUserSettings : IUserSettings, new()
        {
            return ObjectXml.ReadFromXmlFile<TUserSettings>(AppPaths.UserSettingsFileName);
        }

        public TCommonSettings LoadCommonSettings<TCommonSettings>()
            where TCommonSettings : ICommonSettings, new()
        {
            return ObjectXml.ReadFromXmlFile<TCommonSettings>(AppPaths.CommonSettingsFileName);
        }

        public TMethodSettings LoadMethodSettings<TMethodSettings>()
            where TMethodSettings : IMethodSettings, new()
        {
            return ObjectXml.ReadFromXmlFile<TMethodSettings>(AppPaths.DefaultMethodFileName);
        }

        /// <summary>
        /// Writes the user, common and method files in that order. An exception from one write
        /// propagates and leaves the later files unwritten.
        /// </summary>
        public static void Save<TUserSettings, TCommonSettings, TMethodSettings>(TUserSettings user, TCommonSettings common, TMethodSettings method)
            where TUserSettings : IUserSettings, new()
            where TCommonSettings : ICommonSettings, new()
            where TMethodSettings : IMethodSettings, new()
        {
            user.WriteToXmlFile(AppPaths.UserSettingsFileName);
            common.WriteToXmlFile(AppPaths.CommonSettingsFileName);
            method.WriteToXmlFile(AppPaths.DefaultMethodFileName);
        }
    }
}
