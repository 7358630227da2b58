/*
 * Looks up installation folders for the instrument software in HKLM. Each property reads the
 * registry at most until it gets a non-blank value and then returns the cached string. Read
 * failures are swallowed, so callers must handle a null result.
 */
using System;
using System.IO;
using Microsoft.Win32;

namespace Lanraren.MassHunter
{
	public class MassHunter
	{
		private static string _customerHomeDirectoryName;

		private static string _qualBinDirectoryName;

		private static string _quantBinDirectoryName;

		public static string QualBinDirectoryName
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(_qualBinDirectoryName))
					return _qualBinDirectoryName;

				try
				{
					using (var key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Agilent\MassHunter\Workstation\Qual"))
					{
						// A missing key or value concatenates to an empty string, giving the
						// relative "bin". That result is non-blank, so it is cached and never
						// re-read.
						_qualBinDirectoryName = Path.Combine(key?.GetValue("AutomationHome") + "", @"bin");
					}
				}
				catch (Exception)
				{
					// ignored
				}

				return _qualBinDirectoryName;
			}
		}

		public static string QuantBinDirectoryName
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(_quantBinDirectoryName))
					return _quantBinDirectoryName;

				try
				{
					using (var key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Agilent\MassHunter\Workstation\Quant"))
					{
						_quantBinDirectoryName = Path.Combine(key?.GetValue("Home") + "", @"bin");
					}
				}
				catch (Exception)
				{
					// ignored
				}

				return _quantBinDirectoryName;
			}
		}

		public static string CustomerHomeDirectoryName
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(_customerHomeDirectoryName))
					return _customerHomeDirectoryName;

				try
				{
					using (var key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Agilent\MassHunter"))
					{
						// Stays null when the key or value is absent, so the next call queries the
						// registry again. Trailing backslashes are stripped.
						_customerHomeDirectoryName = key?.GetValue("CustomerHome")?.ToString().TrimEnd('\\');
					}
				}
				catch (Exception)
				{
					// ignored
				}

				return _customerHomeDirectoryName;
			}
		}
	}
}
