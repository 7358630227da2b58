/*
 * Decides whether a device serial number may be used, using serial lists loaded through
 * LicenseLists plus a domain license derived from the user and domain environment variables. The
 * constructor loads the lists and then runs the domain check, whose static flags are shared by
 * every instance and also read by LicenseLists when deciding whether to log errors. A trial period
 * counted from the first-use date, and an age limit for data files, permit use without a license.
 */
using System;
using System.Linq;
using Lanraren.Logging;

namespace SearchReview;

public class LicenseChecker
{
    public int InstallationGraceDays = 21;
    public int DataFileFreeLicenseAfterDays = 30;
    private DateTime _firstUseDate;
    private static bool _checkedDomain;

    private LicenseLists _licenseLists;

    public LicenseChecker(string licenseFolder, DateTime firstUseDate)
    {
        _firstUseDate = firstUseDate;

        _licenseLists = new LicenseLists(AppSettingsCore.ProductNameService.ProductName, licenseFolder);

        _licenseLists.UpdateLicenseListsFromDisk();

        CheckDomainLicense();
    }

    public bool IsInInstallationGraceTime => (DateTime.Now - _firstUseDate).TotalDays <= InstallationGraceDays;

    private LicenseLists LicenseLists => _licenseLists;

    public string Company => LicenseLists.Company;

    public string[] WithLicense => LicenseLists.WithLicense.ToArray();

    public string[] WithoutLicense => LicenseLists.WithoutLicense.ToArray();

    public string LicensedCompany => IsDomainLicense ? _domainLicenseCompany : LicenseLists.Company;

    public static bool IsDomainLicense;

    public static bool IsJalmetoLicense;

    private static string _domainLicenseCompany;

    /// <summary>
    /// The cast truncates fractional days and negative results are clamped to zero: 5.7 days
    /// elapsed gives 15.3, returned as 15, while 30 days elapsed gives -9, returned as 0.
    /// </summary>
    public int DemoDaysLeft => (int)Math.Max(InstallationGraceDays - (DateTime.Now - _firstUseDate).TotalDays, 0);

    public void CheckDomainLicense()
    {
        // The flag is static, so the environment is inspected once per process; later instances
        // reuse the static result and keep their own first-use date.
        if (_checkedDomain) return;
        _checkedDomain = true;

        // Upper-casing makes the key checks case-insensitive, and a missing variable becomes
        // empty, so it matches none of the keys.
        var userDnsDomain = Environment.GetEnvironmentVariable("USERDNSDOMAIN")?.ToUpper() ?? string.Empty;
        var userDomain = Environment.GetEnvironmentVariable("USERDOMAIN")?.ToUpper() ?? string.Empty;
        var userName = Environment.GetEnvironmentVariable("USERNAME")?.ToUpper() ?? string.Empty;

        bool CheckDomainName(string key)
        {
            return userDomain.Contains(key) || userDnsDomain.Contains(key);
        }

        bool CheckUserName(string key)
        {
            return userName.Contains(key);
        }

        Logging.Info($"UDD={userDnsDomain}");
        Logging.Info($"UD={userDomain}");

        // Branches are tried in order and the first match wins; some branches also replace the
        // first-use date and grant the domain license only while the current time is before that
        // date.
        if (CheckDomainName("JALMETO.COM"))
        {
            _domainLicenseCompany = "Jalmeto";
            IsDomainLicense = true;
            IsJalmetoLicense = true;
        }
        else if (CheckDomainName("HOLMGARD"))
        {
            _domainLicenseCompany = "Holmgard";
            IsDomainLicense = true;
            IsJalmetoLicense = true;
        }
        else if (CheckUserName("DURANDE"))
        {
            _domainLicenseCompany = "Alice Durande";
            _firstUseDate = new DateTime(2024, 5, 1);
            IsDomainLicense = DateTime.Now < _firstUseDate;
            IsJalmetoLicense = false;
        }
        else if (CheckDomainName("ALSALIN-UVE"))
        {
            _domainLicenseCompany = "ALSALIN";
            _firstUseDate = new DateTime(2022, 8, 1);
            IsDomainLicense = DateTime.Now < _firstUseDate;
        }
        else if (CheckUserName("OSKAR"))
        {
            _domainLicenseCompany = "Oskar";
            IsDomainLicense = true;
        }

        if (IsDomainLicense)
        {
            Logging.Info($"CL={_domainLicenseCompany}");
        }

        if (IsJalmetoLicense)
        {
            Logging.Info($"FM={IsJalmetoLicense}");
        }
    }

    public void UpdateLicenseListsFromDisk()
    {
        LicenseLists.UpdateLicenseListsFromDisk();
    }

    public bool IsSerialNumberLicensed(string serialNumber)
    {
        var licensed = LicenseLists.WithLicense.Contains(serialNumber);
        if (!licensed)
        {
            // Every unlicensed serial is recorded, even when a domain license makes this method
            // return true.
            LicenseLists.AddSerialNumberToWithoutLicense(serialNumber);
        }

        return IsDomainLicense || licensed;
    }

    public bool AllowedOlderData(DateTime acqDateTime)
    {
        // The comparison is strict: data acquired exactly 30 days ago is not allowed, while data
        // acquired 30.5 days ago is.
        return (DateTime.Now - acqDateTime).TotalDays > DataFileFreeLicenseAfterDays;
    }
}
