using System;
using System.Xml.Serialization;
using IComparable=System.IComparable;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CefFileIO
{
	/// <summary>
	/// <para>Lock down access of CefPeak  as internal class</para>
	/// </summary>
	internal class CefPeak : ICefPeak, IComparable
	{
		public CefPeak(double mz)
		{
			MZ = mz;
		}

		public CefPeak()
		{
		}

		/// <summary>
		/// Orders peaks by MZ only. Null sorts first, and a non-ICefPeak argument throws
		/// ArgumentException.
		/// </summary>
		public int CompareTo(object obj)
		{
			if (obj == null)
			{
				return 1;
			}

			var otherPeak = obj as ICefPeak;
			if (otherPeak != null)
			{
				return MZ.CompareTo(otherPeak.MZ);
			}
			throw new ArgumentException("Object is not a Peak");
		}

		/// <summary>
		/// This is the MZ value
		/// </summary>
		public double MZ { get; set; }

		/// <summary>
		/// This is the signal value
		/// </summary>
		public double Intensity { get; set; }
	}
}
