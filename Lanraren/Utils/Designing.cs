using System.ComponentModel;

namespace Lanraren.Utils
{
    public static class Designing
    {
        /// <summary>
        /// True while a forms designer hosts the code, so settings are not read or written.
        /// </summary>
        public static bool IsInDesignMode => LicenseManager.UsageMode == LicenseUsageMode.Designtime;
    }
}
