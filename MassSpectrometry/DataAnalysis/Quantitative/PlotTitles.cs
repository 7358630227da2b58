/*
 * Builds one-line display titles for chromatograms, TIC plots, device signals, EWC plots, MS
 * spectra and UV spectra. Each public Get...Title method first clears the shared StringBuilder. It
 * then appends a polarity sign and a label chosen by scan type, followed by m/z, collision energy
 * or retention-time details formatted with the formats taken in the constructor, and finally the
 * last segment of the data directory path. The IsFeatureData, IsQRAIData and BackgroundSubtracted
 * flags are read while a title is built, so set them before calling. Because the builder is
 * instance state, calls on one instance must not overlap.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;


namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{


    public class PlotTitles
	{
		private const string FEATURE_CHROM = "ESM";	// EIC feature's chromatogram
		private const string FEATURE_SPECTRUM = "SM";	// Spectrum on feature's apex

		/// <summary>
		/// Fetched once in the constructor by key. They are used for m/z values, for retention
		/// times and scan ranges, and for collision energy respectively.
		/// </summary>
		private INumericCustomFormat mzFormat;
		private INumericCustomFormat rtFormat;
		private INumericCustomFormat ceFormat;

		/// <summary>
		/// Shared by every title method. Each public method empties it first, so text from an
		/// earlier title never carries into the next one.
		/// </summary>
		private StringBuilder sb;

		/// <summary>
		/// When true, labels gain a "-B" marker, e.g. " EIC (" becomes " EIC-B (" and " TIC "
		/// becomes " TIC-B ".
		/// </summary>
		private bool bgSubtracted;

		/// <summary>
		/// featureData swaps the EIC/Scan labels for ESM or SM in the scan and product-ion cases.
		/// qraiData prints the m/z of interest as a whole-number Start-End range instead of a
		/// formatted center.
		/// </summary>
		private bool featureData;
		private bool qraiData;

		/// <summary>
		/// numberFormat must not be null. 256 is only the initial capacity, and the builder grows
		/// for longer titles.
		/// </summary>
		public PlotTitles(INumericFormat numberFormat)
		{
			mzFormat = numberFormat.GetFormat("MZ");
			rtFormat = numberFormat.GetFormat("RetentionTime");
			ceFormat = numberFormat.GetFormat("CollisionEnergy");
			sb = new StringBuilder(256);
		}

		#region Properties

		public bool IsFeatureData { get { return featureData; } set { featureData = value; } }

		public bool IsQRAIData { get { return qraiData; } set { qraiData = value; } }

		/// <summary>
		/// Property indicating whether the titles are for background subtracted data
		/// </summary>
		public bool BackgroundSubtracted { get { return bgSubtracted; } set { bgSubtracted = value; } }

        #endregion

		/// <summary>
		/// Get the chromatogram title based on the filter of the extraction. 
		/// </summary>
		public string GetChromTitle(IPSetExtractChrom filter, string dataDirectory, 
			int scanCount)
		{
			// Required because sb is reused: without clearing it, the previous title would be left
			// in front of this one.
			sb.Remove(0, sb.Length);

			// Every polarity other than Negative, including Both, is shown as "+".
			string polarity = (filter.IonPolarityFilter == IonPolarity.Negative ? "-" : "+");
			sb.Append(polarity);

			// Scan types with no case here add nothing, so the title is just the polarity followed
			// by the file name. Example for Scan: "+ EIC (150.1) Scan run1.d".
			switch (filter.MSScanTypeFilter)
			{
				case MSScanType.MultipleReaction:
					AddTitleForMRM(filter);
					break;

				case MSScanType.NeutralGain: 
				case MSScanType.NeutralLoss:
					AddTitleForNeutralGainLoss(filter);
					break;

				case MSScanType.PrecursorIon:
					AddTitleForPrecursorIonScan(filter);
					break;

				case MSScanType.ProductIon:
					AddTitleForProductIonScan(filter);
					break;

				case MSScanType.Scan:
					AddTitleForScan(filter);
					break;

				case MSScanType.SelectedIon:
					AddTitleForSIM(filter);
					break;
			}

			// GetFileName keeps only the last path segment, e.g. a directory path ending in
			// "run1.d" contributes "run1.d".
			sb.Append(System.IO.Path.GetFileName(dataDirectory));
	        // The caller's count decides the marker: a zero count appends the no-data text after
	        // the file name.
	        if (scanCount == 0)
	        {
		        sb.Append("   ***NO DATA POINTS***");
	        }

	        return sb.ToString();
		}

		/// <summary>
		/// With a non-empty CE range this yields " MRM CID@20 (", otherwise " MRM (". Both paths
		/// leave a parenthesis open, which AddTransitionString closes.
		/// </summary>
		private void AddTitleForMRM(IPSetExtractChrom filter)
		{
			IRange ceRange = filter.CollisionEnergy;
			if( ceRange != null && ! ceRange.IsEmpty())
			{
				sb.Append(bgSubtracted ? " MRM-B" : " MRM");
				AddCollisionEnergyString(ceRange);
			}
			else
			{
				sb.Append(bgSubtracted ? " MRM-B (" : " MRM (");
			}

			AddTransitionString(filter);
		}

		/// <summary>
		/// Label choice: featureData takes precedence over bgSubtracted, so feature data is always
		/// shown as ESM even when background subtracted. As with MRM, the open parenthesis is
		/// closed by AddTransitionString.
		/// </summary>
		private void AddTitleForProductIonScan(IPSetExtractChrom filter)
		{
			IRange ceRange = filter.CollisionEnergy;
			if( ceRange != null && ! ceRange.IsEmpty())
			{
				if( featureData)
				{
					sb.Append(" ESM Product Ion");
				}
				else
				{
					sb.Append(bgSubtracted ? " EIC-B Product Ion" : " EIC Product Ion");
				}
				AddCollisionEnergyString(ceRange);
			}
			else if(featureData)
			{
				sb.Append(" ESM Product Ion (");
			}
			else
			{
				sb.Append(bgSubtracted ? " EIC-B Product Ion (" : " EIC Product Ion (");
			}

			AddTransitionString(filter);
		}

		private void AddCollisionEnergyString(IRange ceRange)
		{
			sb.Append (" CID@");
			// The collision energy shown is the midpoint of the range. For example, 18 to 22 gives
			// 20.
			double ce = (ceRange.Start + ceRange.End) / 2.0;
			sb.Append(NumericFormatUtils.ToString(ce, ceFormat, CultureInfo.CurrentCulture));
			sb.Append(" (");
		}

		/// <summary>
		/// The precursor comes from the first MzOfInterestFilter range and the products from
		/// IncludeMassRanges, giving e.g. "150.1 -&gt; 90.0, 105.0) ". A missing precursor is shown
		/// as "**".
		/// </summary>
		private void AddTransitionString(IPSetExtractChrom filter)
		{
			string precursorMzString = null;

            if (filter.MzOfInterestFilter != null && filter.MzOfInterestFilter.Count > 0)
            {
                // QRAI mode rounds Start and End to integers with "F0". For example, 149.6 to
                // 150.4 prints "150-150".
                if (qraiData)
                {
                    // Limit to Unit resolution. The 'F' format uses the Current Culture
                    precursorMzString = string.Format("{0}-{1}", filter.MzOfInterestFilter[0].Start.ToString("F0"), filter.MzOfInterestFilter[0].End.ToString("F0"));
                }
                else
                {
                    // A direct cast: a first range that is not an AsymmetricRange throws
                    // InvalidCastException here. AddMzOfInterest uses "as" instead and falls back
                    // to "**".
                    precursorMzString = NumericFormatUtils.ToString(((AsymmetricRange)filter.MzOfInterestFilter[0]).Center, mzFormat, CultureInfo.CurrentUICulture);
                }
            }
			else precursorMzString = "**";
			sb.Append(precursorMzString);
            sb.Append(" -> ");
            AddIncludedIons(filter);
            sb.Append(") ");
        }

        /// <summary>
        /// The order is reversed from product-ion titles: the included ions are listed before the
        /// arrow, and the m/z of interest after it.
        /// </summary>
        private void AddTitleForPrecursorIonScan(IPSetExtractChrom filter)
        {
            sb.Append(bgSubtracted ? " EIC-B Precursor Ion (" : " EIC Precursor Ion (");
            AddIncludedIons(filter);
            sb.Append(" -> ");
            var productMzString = filter.MzOfInterestFilter != null && filter.MzOfInterestFilter.Count > 0 ? NumericFormatUtils.ToString(((AsymmetricRange)filter.MzOfInterestFilter[0]).Center, mzFormat, CultureInfo.CurrentUICulture) : "**";
            sb.Append(productMzString);
            sb.Append(") ");
        }

		/// <summary>
		/// The precursor comes from the first include range, the neutral mass from the first m/z of
		/// interest, and the product is computed. For a loss, 300.0 and 18.0 give " EIC Neutral
		/// Loss (300.0 -[18.0] -&gt; 282.0) "; a gain adds instead.
		/// </summary>
		private void AddTitleForNeutralGainLoss(IPSetExtractChrom filter)
		{
			sb.Append(bgSubtracted ? " EIC-B Neutral " : " EIC Neutral ");
			bool isLoss = (filter.MSScanTypeFilter == MSScanType.NeutralLoss);
			sb.Append(isLoss ? "Loss (" : "Gain (");

			int numMR = filter.IncludeMassRanges ==null ? 0 : filter.IncludeMassRanges.Count;
			AsymmetricRange dr = null;
			double precursorMz = 0.0;
			if( numMR == 0)
			{
				sb.Append("**");
			}
			else
			{ 
                dr = (AsymmetricRange)filter.IncludeMassRanges[0];
			    precursorMz = dr.Center;
				sb.Append(NumericFormatUtils.ToString(precursorMz, mzFormat, CultureInfo.CurrentUICulture));
			}
				
			sb.Append(isLoss ? " -[" : " +[");
			double neutralMz = 0.0;
            if (filter.MzOfInterestFilter != null && filter.MzOfInterestFilter.Count > 0)
            {
                dr = (AsymmetricRange)filter.MzOfInterestFilter[0];
                neutralMz = dr.Center;
                sb.Append(NumericFormatUtils.ToString(neutralMz, mzFormat, CultureInfo.CurrentUICulture));
            }
			else
			{
				sb.Append("**");
			}

			sb.Append("] -> ");

            // The product is printed only when both values are non-zero. A center of exactly 0 is
            // treated as missing and yields "**".
            if (neutralMz != 0.0 && precursorMz != 0)
            {
                double productMz = isLoss ? precursorMz - neutralMz : precursorMz + neutralMz;
                sb.Append(NumericFormatUtils.ToString(productMz, mzFormat, CultureInfo.CurrentUICulture));
            }
            else
            {
                sb.Append("**");
            }

			sb.Append(") ");
	
		}

		/// <summary>
		/// Example: with two include ranges this gives " EIC (150.1, 200.2) Scan ".
		/// </summary>
		private void AddTitleForScan(IPSetExtractChrom filter)
		{
			if (featureData)
			{
				sb.Append(" ESM (");
			}
			else
			{
				sb.Append(bgSubtracted ? " EIC-B (" : " EIC (");
			}
			AddIncludedIons(filter);
			sb.Append(") Scan ");
		}

		private void AddTitleForSIM(IPSetExtractChrom filter)
		{
			sb.Append(bgSubtracted ? " Selected Ion-B (" : " Selected Ion (");
			AddIncludedIons(filter);
			sb.Append(") ");
		}

		/// <summary>
		/// Appends the formatted center of every include range. With no ranges, or a null list, it
		/// appends "**" instead.
		/// </summary>
		private void AddIncludedIons(IPSetExtractChrom filter)
		{
			int numMR = filter.IncludeMassRanges == null ? 0 : filter.IncludeMassRanges.Count;
			if (numMR == 0)
			{
				sb.Append("**");
			}
			else
			{
                int index = 0;
				foreach (IRange range in filter.IncludeMassRanges)
				{
                    AsymmetricRange dzr = (AsymmetricRange)range;
                    string strMz = NumericFormatUtils.ToString(dzr.Center, mzFormat, CultureInfo.CurrentUICulture);
					sb.Append(strMz);
                    index++;
                    // The separator is added only between items, by comparing the 1-based index
                    // with the count, so no trailing comma appears.
                    if (index < numMR) sb.Append(", ");
				}
			}
        }

        /// <summary>
        /// Gets the string for the title of the TIC data.
        /// </summary>
        public string GetTICTitle(MSScanType scanType, 
								IonPolarity polarity, 
								string dataDirectory, 
								int scanCount)
		{
			sb.Remove(0, sb.Length);

			// A polarity value not listed below leaves the sign empty.
			string polarityStr = "";
			switch (polarity)
			{
				case IonPolarity.Positive:
					polarityStr = "+";
					break;
				case IonPolarity.Negative:
					polarityStr = "-";
					break;
				case IonPolarity.Both:
					polarityStr = "+/-";
					break;
			}

			string scanTypeStr = "";
			// MRM, SIM and Scan use fixed short names. ProductIon, PrecursorIon and NeutralLoss
			// ask BaseUtilities.GetEnumString and fall back to GetScanTypeString if it throws. All
			// other values, including NeutralGain and combined flags, go straight to
			// GetScanTypeString.
			if (MSScanType.MultipleReaction == scanType)
			{
				scanTypeStr = "MRM";
			}
			else if (MSScanType.SelectedIon == scanType)
			{
				scanTypeStr = "SIM";
			}
			else if (MSScanType.Scan == scanType)
			{
				scanTypeStr = "Scan";
			}
			else if (MSScanType.ProductIon == scanType || 
					 MSScanType.PrecursorIon == scanType || 
					 MSScanType.NeutralLoss == scanType)
			{
                try
                {
			        scanTypeStr = BaseUtilities.GetEnumString(scanType, false);

                }
                catch (Exception)
                {
                    scanTypeStr = GetScanTypeString(scanType);
                }
			}
			else
			{
                scanTypeStr = GetScanTypeString(scanType);
			}

			sb.Append(polarityStr);
			sb.Append(bgSubtracted ? " TIC-B " : " TIC ");
			sb.Append(scanTypeStr);
			// include the transition for MRM data
			if (MSScanType.MultipleReaction == scanType)
			{
				// A TIC has no single transition, so MRM gets placeholders, e.g. "- TIC MRM (** ->
				// **) run1.d".
				sb.Append(" (** -> **) ");
			}
			else
			{
				sb.Append(" ");
			}
			
			sb.Append(System.IO.Path.GetFileName(dataDirectory));
			if (scanCount == 0)
			{
				sb.Append("   ***NO DATA POINTS***");
			}

			return sb.ToString();
		}

        /// <summary>
        /// Returns a pretty printed list of scan types from the flags.
        /// </summary>
        private static string GetScanTypeString(MSScanType scanType)
        {
            // The first element is appended through the enum's own ToString, so it shows the
            // member name (e.g. "MultipleReaction"). Later elements use the short labels below,
            // joined with " | ". An empty array yields String.Empty.
            MSScanType[] scanTypes = Enums.ParseScanTypes(scanType);
            if (scanTypes.Length > 0)
            {
                StringBuilder scanTypeString = new StringBuilder(64);
                scanTypeString.Append(scanTypes[0]);
                for (int i = 1; i < scanTypes.Length; ++i)
                {
                    scanTypeString.Append(" | ");
                    switch (scanTypes[i])
                    {
                        case MSScanType.MultipleReaction:
                            scanTypeString.Append("MRM");
                            break;
                        case MSScanType.SelectedIon:
                            scanTypeString.Append("SIM");
                            break;
                        case MSScanType.Scan:
                            scanTypeString.Append("Scan");
                            break;
                        case MSScanType.ProductIon:
                            scanTypeString.Append("Product Ion");
                            break;
                        case MSScanType.PrecursorIon:
                            scanTypeString.Append("Precursor Ion");
                            break;
                        case MSScanType.NeutralGain:
                            scanTypeString.Append("Neutral Gain");
                            break;
                        case MSScanType.NeutralLoss:
                            scanTypeString.Append("Neutral Loss");
                            break;
                        default:
                            scanTypeString.Append(BaseUtilities.GetEnumString(scanTypes[i], false));
                            break;
                    }
                }
                return scanTypeString.ToString();
            }
            else return String.Empty;
        }

        /// <summary>
        /// Produces "device - signal:description file", with no numeric formatting and no no-data
        /// marker.
        /// </summary>
        public string GetSignalTitle(string deviceName, string signalName, string signalDescription, string dataDirectory)
        {
            sb.Remove(0, sb.Length);

            sb.Append(deviceName);
            sb.Append(" - ");
            sb.Append(signalName);
            sb.Append(":");
            sb.Append(signalDescription);

            sb.Append(" ");
            sb.Append(System.IO.Path.GetFileName(dataDirectory));

            return sb.ToString();
        }

        public string GetEWCTitle(string deviceName, string signalName, DoubleRange signalRange, DoubleRange referenceRange, string dataDirectory)
        {
            sb.Remove(0, sb.Length);

            sb.Append(deviceName);
            sb.Append(" - ");
            sb.Append(signalName);
            sb.Append(":Sig=");
            // Center and width go through StringBuilder.Append(double), so they use the current
            // culture's default formatting, not the configured formats.
            sb.Append(signalRange.Center);
            sb.Append(",");
            sb.Append(signalRange.Width);

            sb.Append(" ");
            sb.Append(System.IO.Path.GetFileName(dataDirectory));

            return sb.ToString();
        }

        /// <summary>
        /// Get spectrum title, computing the scan count from the scan step
        /// </summary>
        public string GetSpectrumTitle(List<DoubleRange> contributingRtRanges, IPSetExtractSpectrum filter, string dataDirectory, double scanStep)
        {
            sb.Remove(0, sb.Length);

            // Only the first scan range is used. It is null when the list is missing or empty.
            IRange scanRange = (null != filter.ScanRange) && (filter.ScanRange.Count > 0) ? filter.ScanRange[0] : null;
            // Stays 0 for scan types with no case, so those titles end with the no-data marker.
            int scanCount = 0;

            string polarity = (filter.IonPolarityFilter == IonPolarity.Negative ? "-" : "+");
            sb.Append(polarity);

            switch (filter.MSScanTypeFilter)
            {
                case MSScanType.MultipleReaction:
                    sb.Append(bgSubtracted ? " MRM-B " : " MRM ");
                    // Passing the double scanStep selects the computing overload of
                    // AddScanRangeToTitle. The retention-time range is written before the m/z
                    // part, e.g. "+ MRM (1.20-1.50 min, 4 scans) (150.1 -> **) run1.d".
                    scanCount = AddScanRangeToTitle(contributingRtRanges, scanRange, scanStep);
                    sb.Append("(");
                    AddMzOfInterest(filter);
                    sb.Append(" -> **) ");
                    break;

                case MSScanType.NeutralGain:
                    sb.Append(bgSubtracted ? " Neutral Gain-B " : " Neutral Gain ");
                    scanCount = AddScanRangeToTitle(contributingRtRanges, scanRange, scanStep);
                    // Neutral gain and loss spectra show "NG" or "NL" in place of any m/z value.
                    sb.Append("NG ");
                    break;

                case MSScanType.NeutralLoss:
                    sb.Append(bgSubtracted ? " Neutral Loss-B " : " Neutral Loss ");
                    scanCount = AddScanRangeToTitle(contributingRtRanges, scanRange, scanStep);
                    sb.Append("NL ");
                    break;

                case MSScanType.PrecursorIon:
                    sb.Append(bgSubtracted ? " Precursor Ion-B " : " Precursor Ion ");
                    scanCount = AddScanRangeToTitle(contributingRtRanges, scanRange, scanStep);
                    sb.Append("(** -> ");
                    AddMzOfInterest(filter);
                    sb.Append(") ");
                    break;

                case MSScanType.ProductIon:
                    if (featureData)
                    {
                        sb.Append(" SM Product Ion ");
                    }
                    else
                    {
                        sb.Append(bgSubtracted ? " Product Ion-B " : " Product Ion ");
                    }
                    scanCount = AddScanRangeToTitle(contributingRtRanges, scanRange, scanStep);
                    sb.Append("(");
                    AddMzOfInterest(filter);
                    sb.Append(" -> **) ");
                    break;

                case MSScanType.Scan:
                    if (featureData)
                    {
                        sb.Append(" SM Scan ");
                    }
                    else
                    {
                        sb.Append(bgSubtracted ? " Scan-B " : " Scan ");
                    }
                    scanCount = AddScanRangeToTitle(contributingRtRanges, scanRange, scanStep);
                    break;

                case MSScanType.SelectedIon:
                    sb.Append(bgSubtracted ? " SIM-B " : " SIM ");
                    scanCount = AddScanRangeToTitle(contributingRtRanges, scanRange, scanStep);
                    sb.Append("(");
                    AddMzOfInterest(filter);
                    sb.Append(") ");
                    break;
            }

            sb.Append(System.IO.Path.GetFileName(dataDirectory));
			if (scanCount == 0)
			{
				sb.Append("   ***NO DATA POINTS***");
			}

			return sb.ToString();
		}

        /// <summary>
        /// Get spectrum title for a known scan count
        /// </summary>
        public string GetSpectrumTitle(List<DoubleRange> contributingRtRanges, 
			IPSetExtractSpectrum filter, 
			string dataDirectory, 
			int scanCount)
        {
			sb.Remove(0, sb.Length);

			IRange scanRange = (null != filter.ScanRange) && ( filter.ScanRange.Count > 0) ? filter.ScanRange[0] : null;

            string polarity = (filter.IonPolarityFilter == IonPolarity.Negative ? "-" : "+");
			sb.Append(polarity);

			// Here the count is supplied by the caller. The int overload of AddScanRangeToTitle
			// echoes it back and resets it to 0 only when no range is available.
			MSScanType scanType = filter.MSScanTypeFilter;

            switch (scanType)
            {
                case MSScanType.MultipleReaction:
                    sb.Append(bgSubtracted ? " MRM-B " : " MRM ");
                    scanCount = AddScanRangeToTitle(contributingRtRanges, scanRange, scanCount);
                    sb.Append("(");
                    AddMzOfInterest(filter);
                    sb.Append(" -> **) ");
                    break;

                case MSScanType.NeutralGain:
                    sb.Append(bgSubtracted ? " Neutral Gain-B " : " Neutral Gain ");
                    scanCount = AddScanRangeToTitle(contributingRtRanges, scanRange, scanCount);
                    sb.Append("NG ");
                    break;

                case MSScanType.NeutralLoss:
                    sb.Append(bgSubtracted ? " Neutral Loss-B " : " Neutral Loss ");
                    scanCount = AddScanRangeToTitle(contributingRtRanges, scanRange, scanCount);
                    sb.Append("NL ");
                    break;

                case MSScanType.PrecursorIon:
                    sb.Append(bgSubtracted ? " Precursor Ion-B " : " Precursor Ion ");
                    scanCount = AddScanRangeToTitle(contributingRtRanges, scanRange, scanCount);
                    sb.Append("(** -> ");
                    AddMzOfInterest(filter);
                    sb.Append(") ");
                    break;

                case MSScanType.ProductIon:
                    if( featureData)
					{
						sb.Append(" SM Product Ion ");
					}
					else
					{
						sb.Append(bgSubtracted ? " Product Ion-B " : " Product Ion ");
					}
                    IRange ceRange = filter.CollisionEnergy;
                    // Only null is checked here, so the collision-energy text is appended whenever
                    // the filter carries a range.
                    if( ceRange != null)
                    {
                        AddCollisionEnergyString(ceRange);
                    }
                    scanCount = AddScanRangeToTitle(contributingRtRanges, scanRange, scanCount);
                    sb.Append("(");
                    AddMzOfInterest(filter);
                    sb.Append(" -> **) ");
                    break;

				case MSScanType.Scan:
                    // A deconvoluted spectrum forces scanCount to 1, so it never gets the no-data
                    // marker. It shows only the scan range start as a single time in minutes.
                    if (filter.SpectrumType != SpecType.Deconvoluted)
                    {
                        if (featureData)
                        {
                            sb.Append(" SM Scan ");
                        }
                        else
                        {
                            sb.Append(bgSubtracted ? " Scan-B " : " Scan ");
                        }
                        IRange ceRangeScan = filter.CollisionEnergy;
                        if (ceRangeScan != null)
                        {
                            AddCollisionEnergyString(ceRangeScan);
                        }
                        scanCount = AddScanRangeToTitle(contributingRtRanges, scanRange, scanCount);
                    }
                    else
                    {
                        scanCount = 1;
                        if (featureData)
                        {
                            sb.Append(" SM Deconvoluted Scan ");
                        }
                        else
                        {
                            sb.Append(" Deconvoluted Scan");
                        }
                        if (scanRange != null)
                        {
                            sb.Append(" (");
                            sb.Append(NumericFormatUtils.ToString(scanRange.Start, rtFormat, CultureInfo.CurrentUICulture));
                            sb.Append(" min) ");
                        }
                    }
                    break;

                case MSScanType.SelectedIon:
                    sb.Append(bgSubtracted ? " SIM-B " : " SIM ");
                    scanCount = AddScanRangeToTitle(contributingRtRanges, scanRange, scanCount);
                    sb.Append("(");
                    AddMzOfInterest(filter);
                    sb.Append(") ");
                    break;
            } 

			sb.Append(System.IO.Path.GetFileName(dataDirectory));
			if (scanCount == 0)
			{
				sb.Append("   ***NO DATA POINTS***");
			}

			return sb.ToString();
		}

        /// <summary>
        /// Uses "as" rather than a cast, so a first range of another type, like an absent one,
        /// prints "**". QRAI mode prints a rounded Start-End range, as in AddTransitionString.
        /// </summary>
        private void AddMzOfInterest(IPSetExtractSpectrum filter)
        {
		    string mzStr = null;
            if (filter.MzOfInterestFilter != null && filter.MzOfInterestFilter.Count > 0)
            {
                if (qraiData)
                {
                    mzStr = string.Format("{0}-{1}", filter.MzOfInterestFilter[0].Start.ToString("F0"), filter.MzOfInterestFilter[0].End.ToString("F0"));
                }
                else
                {
                    AsymmetricRange mz = filter.MzOfInterestFilter[0] as AsymmetricRange;
                    if( null != mz)
                    {
                        mzStr = NumericFormatUtils.ToString(mz.Center, mzFormat, CultureInfo.CurrentUICulture);
                    }
                }
            }
		    if( null == mzStr) mzStr = "**";
		    sb.Append(mzStr);

        }

        /// <summary>
        /// Each contributing range counts 1 + floor((Max - Min) / scanStep) scans. For example, 2.0
        /// to 3.0 with step 0.25 gives 1 + 4 = 5. The counts of all ranges are summed into the
        /// title and returned.
        /// </summary>
        private int AddScanRangeToTitle(List<DoubleRange> contributingRtRanges, IRange scanRange, double scanStep)
        {
            int scanCount = 0;

            sb.Append("(");
            // Contributing ranges take priority over scanRange. An empty list still writes "( min,
            // 0 scans) " and returns 0.
            if (null != contributingRtRanges)
            {
                int index = 0;
                foreach (DoubleRange contributingRtRange in contributingRtRanges)
                {
                    index++;
                    scanCount += 1 + (int)Math.Floor((contributingRtRange.Max - contributingRtRange.Min) / scanStep);
                    sb.Append(NumericFormatUtils.ToString(contributingRtRange.Min, rtFormat, CultureInfo.CurrentUICulture));
                    sb.Append("-");
                    sb.Append(NumericFormatUtils.ToString(contributingRtRange.Max, rtFormat, CultureInfo.CurrentUICulture));
                    if (index != contributingRtRanges.Count)
                    {
                        sb.Append(", ");
                    }
                }
                sb.Append(" min, ");
                sb.Append(scanCount);
                sb.Append(" scans) ");
            }
            else if (null != scanRange && scanStep > 0)
            {
                scanCount = 1 + (int)Math.Floor((scanRange.End - scanRange.Start) / scanStep);
                sb.Append(NumericFormatUtils.ToString(scanRange.Start, rtFormat, CultureInfo.CurrentUICulture));
                sb.Append("-");
                sb.Append(NumericFormatUtils.ToString(scanRange.End, rtFormat, CultureInfo.CurrentUICulture));
                sb.Append(" min, ");
                sb.Append(scanCount);
                sb.Append(" scans) ");
            }
            else
            {
                scanCount = 0;
                sb.Append("???) ");
            }
            return scanCount;
        }

        /// <summary>
        /// Performs no counting: it writes the ranges and echoes the given count. It returns 0 only
        /// when neither contributing ranges nor a scan range exist.
        /// </summary>
        private int AddScanRangeToTitle(List<DoubleRange> contributingRtRanges, IRange scanRange, int scanCount)
        {
            sb.Append("(");
            if (null != contributingRtRanges)
            {
                int index = 0;
                foreach (DoubleRange contributingRtRange in contributingRtRanges)
                {
                    index++;
                    sb.Append(NumericFormatUtils.ToString(contributingRtRange.Min, rtFormat, CultureInfo.CurrentUICulture));
                    sb.Append("-");
                    sb.Append(NumericFormatUtils.ToString(contributingRtRange.Max, rtFormat, CultureInfo.CurrentUICulture));
                    if (index != contributingRtRanges.Count)
                    {
                        sb.Append(", ");
                    }
                }
                sb.Append(" min, ");
                sb.Append(scanCount);
                sb.Append(" scans) ");
            }
            else if (null != scanRange)
            {
                sb.Append(NumericFormatUtils.ToString(scanRange.Start, rtFormat, CultureInfo.CurrentUICulture));
                sb.Append("-");
                sb.Append(NumericFormatUtils.ToString(scanRange.End, rtFormat, CultureInfo.CurrentUICulture));
                sb.Append(" min, ");
                sb.Append(scanCount);
                sb.Append(" scans) ");
            }
            else
            {
                scanCount = 0;
                sb.Append("???) ");
            }
            return scanCount;
        }

        /// <summary>
        /// UV titles carry no scan count, so the no-data marker depends only on the caller's flag,
        /// e.g. "UV (1.20-1.50 min) run1.d". With neither ranges nor a scan range, the result is
        /// "UV ( min) ".
        /// </summary>
        public string GetUVSpectrumTitle(List<DoubleRange> contributingRtRanges, IPSetExtractSpectrum filter, string dataDirectory, bool noDataPoints)
        {
            sb.Remove(0, sb.Length);
            IRange scanRange = (null != filter.ScanRange) && (filter.ScanRange.Count > 0) ? filter.ScanRange[0] : null;

            sb.Append("UV (");
            if (null != contributingRtRanges)
            {
                int index = 0;
                foreach (DoubleRange contributingRtRange in contributingRtRanges)
                {
                    index++;
                    sb.Append(NumericFormatUtils.ToString(contributingRtRange.Min, rtFormat, CultureInfo.CurrentUICulture));
                    sb.Append("-");
                    sb.Append(NumericFormatUtils.ToString(contributingRtRange.Max, rtFormat, CultureInfo.CurrentUICulture));
                    if (index != contributingRtRanges.Count)
                    {
                        sb.Append(", ");
                    }
                }
            }
            else if (null != scanRange)
            {
                sb.Append(NumericFormatUtils.ToString(scanRange.Start, rtFormat, CultureInfo.CurrentUICulture));
                sb.Append("-");
                sb.Append(NumericFormatUtils.ToString(scanRange.End, rtFormat, CultureInfo.CurrentUICulture));
            }
            sb.Append(" min) ");

            sb.Append(System.IO.Path.GetFileName(dataDirectory));
            if (noDataPoints)
            {
                sb.Append("   ***NO DATA POINTS***");
            }

            return sb.ToString();
        }
    }
}
