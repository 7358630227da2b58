/*
 * Wraps spectrum XY data together with the spectrum-extraction settings it was built from. The
 * constructor stores those settings and clears an m/z-of-interest filter that holds only the
 * single range 0–0. The stored settings then drive InitTitle and the Description property, which
 * turns them into a mass-spec description. Clone, BkgrndIndicator and PeakId throw
 * NotSupportedException.
 */
using System;


namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CoreDataTypes
{
	using Resources = Agilent.MassSpectrometry.DataAnalysis.Quantitative.CoreDataTypes.Properties.Resources;

	public class QuantSpectrum : QuantXYData, ISpectrum
	{
		private IPSetExtractSpectrum m_specFilter;

		/// <summary>
		/// Creates an empty Spectrum Object.
		/// </summary>
		public QuantSpectrum()
		{}

		public QuantSpectrum(IChromSpecData specData, IPSetExtractSpectrum filter, string dataSourcePath): base(specData, dataSourcePath)
		{
			m_specFilter = filter;
			// Must run after m_specFilter is assigned, since it reads the filter's m/z collection.
			RemoveZeroDefaultMzOfInterest();
		}

		public IPSetExtractSpectrum SpecFilter
		{
            get { return m_specFilter; }
		}

		/// <summary>
		/// Needs a filter from the three-argument constructor; after the empty constructor
		/// m_specFilter is null. UV spectra pass whether the spectrum has no points, MS spectra
		/// pass scanStep, and any other type leaves msg null for SetTitle.
		/// </summary>
		public void InitTitle(PlotTitles titles, string dataDirectory, double scanStep)
		{
			string msg = null;
			switch(m_specFilter.SpectrumType)
			{
				case SpecType.UVSpectrum:
					msg = titles.GetUVSpectrumTitle(null, SpecFilter, dataDirectory, (this.Count == 0) );
					break;
				case SpecType.Spectrum:
					msg = titles.GetSpectrumTitle(null, SpecFilter, dataDirectory, scanStep);
					break;
				default:
					break;
			}

			SetTitle(msg);
		}

		#region ISpectrum Members

		bool ISpectrum.BkgrndIndicator
		{
			get
			{
				throw new System.NotSupportedException();
			}
			set
			{
				throw new System.NotSupportedException();
			}
		}

		ISpectrum ISpectrum.Clone()
		{
			throw new System.NotSupportedException();
		}

        ISpecDescription ISpectrum.Description
		{
			get
			{
                // conversion of IPSetExtractSpectrum to ISpecDescription
                MassSpecDescription description = new MassSpecDescription()
                {
                    AcqTimeRanges = m_specFilter.ScanRange,
                    DataSource = new QuantDataSource()
                };

                // Takes the source path from this object's own IFXData description, so both
                // descriptions name the same data source.
                description.DataSource.SourcePath = ((IFXData)this).Description.DataSource.SourcePath;
                
                MSDetails additionalDetails = new MSDetails()
                {
                    MSScanType = m_specFilter.MSScanTypeFilter,
                    IonPolarity = m_specFilter.IonPolarityFilter,
                    MZOfInterest = m_specFilter.MzOfInterestFilter,
                };

				if (m_specFilter.CollisionEnergy != null && !m_specFilter.CollisionEnergy.IsEmpty())
				{
					// Uses the midpoint of the collision-energy range: for example, 10–30 gives
					// 20. A null or empty range leaves CollisionEnergy unset.
					additionalDetails.CollisionEnergy = 0.5 * (m_specFilter.CollisionEnergy.Start + m_specFilter.CollisionEnergy.End);
				}

                description.MSDetails = additionalDetails;
                
                ((IXYData)this).DefaultDrawingMode = DrawingMode.Connected;
                // Reading Description also sets the default drawing mode to Connected on each
                // call, before the description is returned.
                return description;
			}
		}

		protected override void InitPlotPreferences(IPlotPreferences prefs)
		{
			prefs.DrawingMode = DrawingMode.Line;
			prefs.YAxisLabel = Resources.MilliAbsorbanceUnits; 
			prefs.XAxisLabel = Resources.WavelengthAxisLabel; 
			prefs.XAxisUnitLabel = Resources.WavelengthUnitsLabel; 
		}


		/// <summary>
		/// Only one exact 0.0–0.0 range counts as a placeholder and is cleared. A single range such
		/// as 0–100, or two ranges, is kept, and so is a null collection.
		/// </summary>
		private void RemoveZeroDefaultMzOfInterest()
		{
			RangeCollection defaultMz = m_specFilter.MzOfInterestFilter;
			if( defaultMz != null && defaultMz.Count==1 )
			{
				IRange aRange = defaultMz[0];
				if( aRange.Start == 0.0 && aRange.End == 0.0 )
				{
					defaultMz.Clear(); 
				}
			}
		}

		int ISpectrum.PeakId
		{
			get
			{
				throw new System.NotSupportedException();
			}
			set
			{
				throw new System.NotSupportedException();
			}
		}

		#endregion
	}
}
