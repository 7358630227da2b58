/*
 * Reads one data file through the platform's data access object. Open must be called first,
 * because every other method goes through the Access instance it creates. GetAverageSpectrum
 * averages positive-polarity MS scan spectra over one range and hands the points to SpectrumPoints
 * with the default method's peak limit. GetChromatogram returns either the FID signal, found by
 * trying several signal names, or the total ion chromatogram, and returns null when no
 * chromatogram is found.
 */
using System;
using System.Linq;
using Agilent.MassSpectrometry.DataAnalysis;

namespace SearchReview
{
	public class DataAccess
	{
		/// <summary>
		/// Null until Open runs; each call to Open replaces it with a new instance.
		/// </summary>
		private IDataAccess _dataAccess;
		public IDataAccess Access { get { return _dataAccess; } }

		public void Open(string dataFileName)
		{
			_dataAccess = new Agilent.MassSpectrometry.DataAnalysis.DataAccess();
			Access.OpenDataFile(dataFileName, true);
		}

		public SpectrumPoints GetAverageSpectrum(DataRange dataRange)
		{
			IPSetExtractSpectrum pSetExtractSpectrum = new Agilent.MassSpectrometry.DataAnalysis.Quantitative.CoreDataTypes.QuantPSetExtractSpectrum();
			pSetExtractSpectrum.SpectrumType = Agilent.MassSpectrometry.DataAnalysis.SpecType.MassSpectrum;
			pSetExtractSpectrum.MSScanTypeFilter = MSScanType.Scan;
			pSetExtractSpectrum.MSLevelFilter = MSLevel.MS;
			pSetExtractSpectrum.IonPolarityFilter = IonPolarity.Positive;
			// The range's Min and Max become the only scan range, so the result is one spectrum
			// averaged over that whole range.
			var mMR = new MinMaxRange(dataRange.Min, dataRange.Max);
			pSetExtractSpectrum.ScanRange.Add(mMR);
			pSetExtractSpectrum.OrdinalNumber = 1L;
			pSetExtractSpectrum.AverageSpectrum = true;

			// Throws when no spectrum falls in the range, because FirstOrDefault then returns
			// null.
			var iFXArrayStore = Access.ReadSpectrum(pSetExtractSpectrum).FirstOrDefault().XYStore as IFXArrayStore;
            return new SpectrumPoints(iFXArrayStore.GetXArray(), iFXArrayStore.GetYArray(), AppSettings.Instance.DefaultMethod.SpectrumExtraction.MaxSpectrumPeakCount);
		}

		public ChromatogramPoints GetChromatogram(ChromatogramType chromatogramType)
		{
			switch (chromatogramType)
			{
				// The FID signal is searched for first as FID1A, then FID1B, then FID2B.
				case ChromatogramType.Fid: 
                    // With the default arguments this looks up device "FID", ordinal 1, signal
                    // "A".
                    var points = GetOtherChromatogram("FID");
                    if (points == null || !points.HasData())
                        points = GetOtherChromatogram("FID", 1, "B");
                    if (points == null || !points.HasData())
                        points = GetOtherChromatogram("FID", 2, "B");
                    // Each fallback overwrites points. If FID1A has no data and FID1B is missing,
                    // points becomes null before FID2B is tried. So null here means the last
                    // lookup found nothing, and a chromatogram returned below may still hold no
                    // data.
                    if (points == null)
                        return null;

                    // Points are reduced to the desired data rate only when the default method
                    // enables it.
                    if (AppSettings.Instance.DefaultMethod.FidExtractChromatogramParameters.ReducePointsEnabled)
                        points.ReduceDataRate(AppSettings.Instance.DefaultMethod.FidExtractChromatogramParameters.DesiredDataRate);

                    // Only the device and signal tag, such as "FID1A", is kept as the description.
                    points.Description = points.Description.Split(' ').FirstOrDefault();
                    return points;
				case ChromatogramType.Tic: return GetTotalIonChromatogram();
			}
			// Unknown, and any value not handled above, gives null.
			return null;
		}

		private ChromatogramPoints GetOtherChromatogram(string deviceName, int ordinal = 1, string signalName = "A")
		{
			IBDAChromFilter iBDAChromFilter = new BDAChromFilter();
			iBDAChromFilter.ChromatogramType = ChromType.Signal;
			iBDAChromFilter.DeviceName = deviceName;
			iBDAChromFilter.OrdinalNumber = ordinal;
			iBDAChromFilter.SignalName = signalName;

            // Only the first chromatogram matching the filter is used; null means that signal is
            // not in the file.
            var chromData = Access.BaseDataAccess.GetChromatogram(iBDAChromFilter).FirstOrDefault();
            if (chromData == null)
                return null;
		    // The description is made from the device, ordinal and signal, then the signal text,
		    // for example "FID1A <description>".
		    return new ChromatogramPoints(chromData.XArray, chromData.YArray, String.Format("{0}{1}{2} {3}", deviceName, ordinal, signalName, chromData.SignalDescription));
		}

		private ChromatogramPoints GetTotalIonChromatogram()
		{
			IPSetExtractChrom pSetExtractChrom = new Agilent.MassSpectrometry.DataAnalysis.Quantitative.CoreDataTypes.QuantPSetExtractChrom();
			pSetExtractChrom.ChromatogramType = ChromType.TotalIon;
			pSetExtractChrom.MSLevelFilter = MSLevel.MS;
			pSetExtractChrom.MSScanTypeFilter = MSScanType.Scan;
			pSetExtractChrom.IonPolarityFilter = IonPolarity.Positive;
			pSetExtractChrom.OrdinalNumber = 1L;
			pSetExtractChrom.DoCycleSum = true;

            var tic = Access.ReadChromatogram(pSetExtractChrom).FirstOrDefault();
		    if (tic == null)
                return null;
            var chromArrayStore = tic.XYStore as IFXArrayStore;
            var description = pSetExtractChrom.Description;
            // Each Y value is converted to double before the arrays are handed to
            // ChromatogramPoints.
            return new ChromatogramPoints(chromArrayStore.GetXArray(), Array.ConvertAll(chromArrayStore.GetYArray(), y => (double)y), description);
        }
	}
}
