/*
 * Switches the current thread to en-US while inside a using block and restores the earlier culture
 * on Dispose, so stored numbers and dates share one format.
 */
using System;
using System.Globalization;
using System.Threading;

namespace SearchReview
{
    public class StorageCulture : IDisposable
    {
        readonly CultureInfo _originalCultureInfo;

        public StorageCulture()
        {
            _originalCultureInfo = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture("en-US");
        }

        public void Dispose()
        {
            Thread.CurrentThread.CurrentCulture = _originalCultureInfo;
        }
    }
}
