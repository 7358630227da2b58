/*
 * Declares a per-column numeric format lookup keyed by column name, returning a format string
 * together with its IFormatProvider. Both interfaces are marked InternalOnly.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	[SDKVisible(SDKVisibility.InternalOnly)]
	public interface INumericCustomFormat
	{
		string FormatString { get; }

		IFormatProvider FormatProvider { get; }
	}

	[SDKVisible(SDKVisibility.InternalOnly)]
	public interface INumericFormat
	{
		bool Contains(string columnName);

		INumericCustomFormat GetFormat(string columnName);
	}
}
