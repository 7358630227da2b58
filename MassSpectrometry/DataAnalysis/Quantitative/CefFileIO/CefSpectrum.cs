/*
 * Holds a compound's chosen spectrum as CefFileReaderImp fills it. The constructor creates an
 * empty peak list and sets ScanType to "Scan", which stays unless an MSDetails scanType attribute
 * replaces it.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CefFileIO
{
	/// <summary>
	/// Lock down access of CefSpectrum  as internal class
	/// </summary>
	internal class CefSpectrum : ICefSpectrum
	{
		public CefSpectrum()
		{
			Peaks = new List<ICefPeak>();
			ScanType = "Scan";
		}

		public string Type { get; set; }

		public IonPolarity IonPolarity { get; set; }

		public double MzOfInterest { get; set; }

		public List<ICefPeak> Peaks { get; set; }

		public string ScanType { get; set; }

		public double? CollisionEnergy { get; set; }

		public double? FragmentorVoltage { get; set; }
	}
}
