using System;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	/// <summary>
	/// Controls information written to peak list XML files.
	/// </summary>
	[Flags()]
	public enum PeakListXmlContents {
		/// <summary>
		/// Header is 3, the same bits as Schema plus Key, so setting Header also sets both of them.
		/// </summary>
		Unspecified = 0,
		Schema = 1,
		Key = 2,
		Header = 3,
		Peaks = 4,
		Spikes = 8,
		PeakTable = Key|Header|Peaks,
		All = Schema|Key|Header|Peaks|Spikes
	}

}
