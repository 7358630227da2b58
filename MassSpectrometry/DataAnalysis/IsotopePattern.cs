using System;
using Agilent.MassSpectrometry.DataAnalysis;
using IsotopePatternCalculator;


namespace Agilent.MassSpectrometry.DataAnalysis
{
	/// <summary>
	/// Holds the centroided peaks of an isotope cluster computed by an isotope pattern
	/// engine, and gives access to the engine's profile spectrum.
	/// </summary>
	public class IsotopePattern
	{
		/// <summary>
		/// Filled once in the constructor. The profile values below are read from the engine only
		/// when first asked for.
		/// </summary>
		public SpectralPeak[] Peaks;
		private double[] m_profileSpectrumData;
		private IIsotopePattern m_engine;
		private double m_profileSpectrumStartingMZ = double.NaN;
		private double m_profileSpectrumDeltaMZ = double.NaN;

		/// <summary>
		///  Array of doubles that contains the computed profile spectrum
		/// </summary>
		public double[] ProfileSpectrumData
		{
			get
			{
				// The profile comes from the engine on first access, and the engine reference is
				// held for as long as this object lives.
				if (m_profileSpectrumData == null)
					ConstructProfileSpectrum();

				return m_profileSpectrumData;
			}
		}

		/// <summary>
		///  Double value that contains the profile spectrum minimum mass value computed
		/// </summary>
		public double ProfileSpectrumStartingMZ
		{
			get
			{
				// NaN marks the starting m/z as not yet fetched. If the engine returns NaN, every
				// later access fetches from it again.
				if (double.IsNaN(m_profileSpectrumStartingMZ))
				{
					ConstructProfileSpectrum();
				}
				return m_profileSpectrumStartingMZ;
			}
		}

		/// <summary>
		///  Double value that contains the profile spectrum mass spacing value computed
		/// </summary>
		public double ProfileSpectrumDeltaMZ
		{
			get
			{
				if (double.IsNaN(m_profileSpectrumDeltaMZ))
				{
					ConstructProfileSpectrum();
				}
				return m_profileSpectrumDeltaMZ;
			}
		}

		public double MZOfClusterCentroid;
		public double MZAtClusterMaxHeight;

		#region public methods

		/// <summary>
		/// IsotopePattern constructor copies the computed peaks and cluster values from the engine.
		/// </summary>
		public IsotopePattern(IIsotopePattern engine)
		{
			#region transfer results from internal format to BML
			BasicTypes.PeakList peaks = engine.Peaks;
			int len = peaks.Length;
			Peaks = new SpectralPeak[len];
			for (int i = 0; i < len; i++)
			{
				// Assumes every engine peak is a Peak2D. Any other kind throws
				// InvalidCastException.
				BasicTypes.Peak2D pk = (BasicTypes.Peak2D)peaks[i];
				Peaks[i].CentroidMZ = pk.Location;
				Peaks[i].Height = pk.Height;
			}
			#endregion transfer results from internal format to BML

			m_engine = engine;
			MZOfClusterCentroid = engine.MZCentroid;
			MZAtClusterMaxHeight = engine.MZAtMax;
		}

		private void ConstructProfileSpectrum()
		{
			m_profileSpectrumData = m_engine.Spectrum;
			m_profileSpectrumStartingMZ = m_engine.StartMZ;
			m_profileSpectrumDeltaMZ = m_engine.DeltaMZ;
		}

		#endregion public methods
	}
}
