/*
 * Machine-wide settings, namely the license folder and the date of first use.
 */
using System;

namespace SearchReview.AppSettingsCore
{
    public interface ICommonSettings
    {
        string LicenseFolder { get; set; }
        DateTime FirstUseDate { get; set; }
    }
}
