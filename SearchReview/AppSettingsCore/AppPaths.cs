/*
 * Builds every folder and file path the settings code reads and writes, each rooted in a
 * product-named folder under a special folder. Static readonly fields initialize in textual order,
 * so each root is set before the paths combined from it. The default method folder is
 * CommonDocPath\Methods\default.m\<product name>, and its list files and Settings.xml sit directly
 * inside it. Common and user settings each live in a Settings subfolder of their own root.
 */
using System;
using System.IO;

namespace SearchReview.AppSettingsCore
{
    public static class AppPaths
    {
        /// <summary>
        /// All the roots end in the product folder under the matching Windows special folder, for
        /// example CommonApplicationData\SearchReview.
        /// Elsewhere than Windows (Mono) the common folder is, like CommonDocuments there, relative
        /// to the working folder, since CommonApplicationData (/usr/share) is writable only by root.
        /// </summary>
        public static readonly string CommonAppPath = Path.Combine(Environment.OSVersion.Platform == PlatformID.Win32NT ? Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) : "", ProductNameService.ProductName);
        /// <summary>
        /// The root under LocalApplicationData, which is separate for each account.
        /// </summary>
        public static readonly string UserAppPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), ProductNameService.ProductName);
        public static readonly string CommonDocPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments), ProductNameService.ProductName);
        public static readonly string ProgramPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), ProductNameService.ProductName);

        /// <summary>
        /// Every .tsv path and the method Settings.xml below are combined from this folder, so
        /// changing it moves them all.
        /// </summary>
        public static readonly string DefaultMethodPath = Path.Combine(CommonDocPath, "Methods", "default.m", ProductNameService.ProductName);
        public static readonly string LibraryListFileName = Path.Combine(DefaultMethodPath, "LibraryList.tsv");
        public static readonly string FidQuantitationIstdListFileName = Path.Combine(DefaultMethodPath, "FidQuantitationIstdList.tsv");
        public static readonly string LineupParametersListFileName = Path.Combine(DefaultMethodPath, "LineupParametersList.tsv");
        public static readonly string DefaultMethodFileName = Path.Combine(DefaultMethodPath, "Settings.xml");
        public static readonly string CommonSettingsFileName = Path.Combine(CommonAppPath, "Settings", "CommonSettings.xml");
        public static readonly string UserSettingsFileName = Path.Combine(UserAppPath, "Settings", "UserSettings.xml");
        public static readonly string WellKnownCompoundsFileName = Path.Combine(DefaultMethodPath, "WellKnownCompounds.tsv");
        public static readonly string AlkanesFileName = Path.Combine(DefaultMethodPath, "Alkanes.tsv");

        /// <summary>
        /// Both folders sit directly under CommonDocPath, which AppSettingsService.CreateFolders
        /// also creates.
        /// </summary>
        public static readonly string DefaultLicenseFolder = Path.Combine(CommonDocPath, "License");
        public static readonly string DefaultReportTemplatePath = Path.Combine(CommonDocPath, "Report Templates");
    }
}
