using System;
using System.Xml.Serialization;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CefFileIO
{
	internal class CefFragmentIonPeak : ICefFragmentIonPeak, ICefPeak, IComparable
	{
		public CefFragmentIonPeak(double mz)
		{
			MZ = mz;
		}

		/// <summary>
		/// Default constructor for serialization
		/// </summary>
		public CefFragmentIonPeak()
		{
		}

		public int CompareTo(object obj)
		{
			if (obj == null)
			{
				return 1;
			}

			// Any object that implements ICefFragmentIonPeak is compared by its MZ.
			var otherPeak = obj as ICefFragmentIonPeak;
			if (otherPeak != null)
			{
				return MZ.CompareTo(otherPeak.MZ);
			}
			else
			{
				throw new ArgumentException("Object is not a Peak");
			}
		}

		public double MZ { get; set; }

		/// <summary>
		/// This is the signal value
		/// </summary>
		public double Intensity { get; set; }

		// Note for msd 4.2 clients so far this isn't being used and will be null as it wasn't serialized past 3.1R1 
		public double? FragmentorVoltage { get; set; }

		// Note for msd 4.2 clients so far this isn't being used and will be null as it wasn't serialized past 3.1R1 
		public double? CollisionEnergy { get; set; }

		// TOF MSD V4.2.8xx.x element of cef confirmation format
		public double? CoelutionScore { get; set; }

		// TOF MSD V4.2.8xx.xelement of cef confirmation format
		public double? LibraryAbundance { get; set; }
	}
}
