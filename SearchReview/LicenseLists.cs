/*
 * Keeps the licensed serial numbers read from zipped *.lic files and the unlicensed serials kept
 * in a text file in the license folder. A reload reads the license files first, then replaces the
 * unlicensed set from its file, then removes licensed serials from it. This order matters because
 * the second step discards the previous unlicensed set. Serials seen without a license are added
 * to the set, and the whole file is then rewritten.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Lanraren.Logging;
using Lanraren.Utils;

namespace SearchReview;

public class LicenseLists
{
    /// <summary>
    /// This field is static, so all instances share it; while it is blank, it is filled from the
    /// first entry of a license file read.
    /// </summary>
    public static string Company;
    private readonly string _productName;
    private readonly string _licenseFolder;
    private readonly string _withoutLicenseFileName;
    private const string WithoutLicenseName = "withoutlicense.txt";

    public Dictionary<string, DateTime> CachedFileTimes = new Dictionary<string, DateTime>();

    public LicenseLists(string productName, string licenseFolder)
    {
        _productName = productName;
        _licenseFolder = licenseFolder;
        _withoutLicenseFileName = Path.Combine(licenseFolder, WithoutLicenseName);
    }

    public HashSet<string> WithLicense = new HashSet<string>();
    public HashSet<string> WithoutLicense = new HashSet<string>();

    public void UpdateLicenseListsFromDisk()
    {
        ReadActiveLicenses();

        ReadMissingLicenses();

        WithoutLicense.ExceptWith(WithLicense);
    }

    private LicenseEntry[] ReadLicenseFile(string licenseFile)
    {
        var dataSet = ZipDataSet.ReadFromZip(licenseFile);

        try
        {
            // Only rows whose Product matches the product name ignoring case, and whose ExpireDate
            // is still in the future, are kept; a missing table or column, or a non-date
            // ExpireDate, ends in the catch and yields no entries.
            return dataSet.Tables["License"].Select()
                .Where(r => $"{r["Product"]}".Equals(_productName, StringComparison.InvariantCultureIgnoreCase) &&
                            (DateTime)r["ExpireDate"] > DateTime.Now)
                .Select(dr =>
                    new LicenseEntry
                    {
                        SerialNumber = $"{dr["SerialNumber"]}",
                        Company = $"{dr["Company"]}",
                    }).ToArray();
        }
        catch (Exception e)
        {
            if (!LicenseChecker.IsDomainLicense)
                Logging.Error("Invalid table: " + licenseFile);
            return new LicenseEntry[0];
        }
    }

    private void ReadActiveLicenses()
    {
        try
        {
            Directory.CreateDirectory(_licenseFolder);
        }
        catch (Exception e)
        {
            Logging.Error("Unable to create the license folder, " + _licenseFolder + ", " + e.Message);
        }

        var files = Directory.GetFiles(_licenseFolder, "*.lic");
        foreach (var licenseFile in files)
        {
            var lastWriteTime = File.GetLastWriteTime(licenseFile);
            if (CachedFileTimes.TryGetValue(licenseFile, out var cachedTime))
            {
                // A file is skipped when its write time is earlier than, or less than one second
                // after, the time cached for it.
                if ((lastWriteTime - cachedTime).TotalSeconds < 1d)
                {
                    continue;
                }
            }

            try
            {
                var license = ReadLicenseFile(licenseFile);
                // Serials are only added here, so the set keeps serials from files read earlier.
                WithLicense.UnionWith(license.Select(l => l.SerialNumber));
                if (string.IsNullOrWhiteSpace(Company))
                {
                    Company = license.FirstOrDefault()?.Company;
                }
            }
            catch (Exception e)
            {
                if (!LicenseChecker.IsDomainLicense)
                    Logging.Error("Invalid file: " + licenseFile);
            }
        }
    }

    private void ReadMissingLicenses()
    {
        var withoutLicenseFile = _withoutLicenseFileName;
        var lastWriteTime = File.GetLastWriteTime(withoutLicenseFile);
        if (CachedFileTimes.TryGetValue(withoutLicenseFile, out var cachedTime))
        {
            if ((lastWriteTime - cachedTime).TotalSeconds < 1d)
            {
                return;
            }
        }

        // A missing file gives an empty set, and blank lines are ignored.
        var withoutLicense = new HashSet<string>();

        try
        {
            if (File.Exists(withoutLicenseFile))
            {
                foreach (var l in File.ReadLines(withoutLicenseFile).Where(l => !string.IsNullOrWhiteSpace(l)))
                {
                    withoutLicense.Add(l);
                }
            }
        }
        catch
        {
            if (!LicenseChecker.IsDomainLicense)
                Logging.Error("Unable to read: " + _withoutLicenseFileName);
        }

        WithoutLicense = withoutLicense;
    }

    public void AddSerialNumberToWithoutLicense(string serialNumber)
    {
        // Add returns false for a serial already in the set, so the file is only rewritten when
        // the set grows.
        if (!WithoutLicense.Add(serialNumber))
        {
            return;
        }

        try
        {
            // The whole set is written, one serial per line, replacing the file's previous
            // contents.
            File.WriteAllLines(_withoutLicenseFileName, WithoutLicense);
        }
        catch (Exception e)
        {
            if (!LicenseChecker.IsDomainLicense)
                Logging.Error("Unable to write: " + _withoutLicenseFileName);
        }
    }
}
