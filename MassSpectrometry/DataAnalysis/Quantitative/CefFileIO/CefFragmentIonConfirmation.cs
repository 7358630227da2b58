/*
 * Holds the polarity and fragment ion peaks that CefFileReaderImp fills from a
 * FragmentIonConfirmation element. The constructor creates the list, so the reader can append
 * peaks without checking for null.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CefFileIO
{
	/// <summary>
	/// Lock down access of CefFragmentIonConfirmation  as internal class
	/// </summary>
	internal class CefFragmentIonConfirmation : ICefFragmentIonConfirmation
	{
		public CefFragmentIonConfirmation()
		{
			FragmentIonPeaks = new List<ICefFragmentIonPeak>();
		}

		public IonPolarity IonPolarity { get; set; }

		public List<ICefFragmentIonPeak> FragmentIonPeaks { get; set; }
	}
}
