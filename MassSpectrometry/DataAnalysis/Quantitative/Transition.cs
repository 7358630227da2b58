/*
 * Describes one mass-spectrometry transition as a scan type, a polarity, a precursor m/z and a
 * product m/z, all fixed at construction. The shorter constructors fill in defaults: Scan with
 * equal m/z values, or SelectedIon, and Positive polarity. They all feed the four-argument
 * constructor, which rejects unsupported scan types, Both or Unspecified polarity, a Scan whose
 * two m/z values differ, and any zero m/z. Key turns the four values into a string.
 */
using System;

using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public class Transition
    {
        /// <summary>
        /// IsLossOfWater compares against this with exact equality, so it matches only when the two
        /// m/z values differ by exactly this amount as doubles.
        /// </summary>
        public const double LOSS_OF_WATER = 18.0;

        private MSScanType scanType;
        private IonPolarity polarity;
        private double precursorMz;
        private double productMz;

        public Transition(double mz) : this(MSScanType.Scan, IonPolarity.Positive, mz, mz) { }
		public Transition(IonPolarity polarity, double mz) : this(MSScanType.Scan, polarity, mz, mz) { }
        public Transition(double precursorMz, double productMz) : this(MSScanType.SelectedIon, IonPolarity.Positive, precursorMz, productMz) { }
		public Transition(IonPolarity polarity, double precursorMz, double productMz) : this(MSScanType.SelectedIon, polarity, precursorMz, productMz) { }

        public Transition(MSScanType scanType, IonPolarity polarity, double selectedMz, double mz)
        {
            this.scanType = scanType;
			this.polarity = polarity;

			// The fields are assigned before this check, but the throw means no object is ever
			// produced with these polarities.
			if (polarity == IonPolarity.Both || polarity == IonPolarity.Unspecified)
				throw new ApplicationException("Invalid polarity for transition: " + Enums.GetIonPolarityString(polarity));

            switch (scanType)
            {
                case MSScanType.SelectedIon:
                case MSScanType.EnhancedSIM:
                case MSScanType.MultipleIonMonitoring:
                case MSScanType.MultipleIonMonitoringEMSN:
                    precursorMz = selectedMz;
                    productMz = mz;
                    break;
                // A full scan has one m/z, so selectedMz and mz must be identical; for example,
                // Scan with 300.0 and 301.0 throws.
                case MSScanType.Scan:
                    precursorMz = selectedMz;
                    productMz = mz;
                    if (precursorMz != productMz)
                        throw new ApplicationException(InvalidTransitionMessage);
                    break;
                case MSScanType.ProductIon:
                    precursorMz = selectedMz;
                    productMz = mz;
                    break;
				default:
					throw new ApplicationException("Invalid scan type for transition: " + Enums.GetMSScanTypeString(scanType));
            }

            // Runs after the switch, so InvalidTransitionMessage reads assigned fields. A zero in
            // either m/z is rejected for every scan type.
            if (precursorMz == 0 || productMz == 0)
                throw new ApplicationException(InvalidTransitionMessage);
        }

        private string InvalidTransitionMessage
        {
            get { return "Invalid " + Enums.GetMSScanTypeString(scanType) + " transition: " +  precursorMz.ToString() + "->" + productMz.ToString(); }
        }

        public double PrecursorMz
        {
            get { return precursorMz; }
        }

        public double ProductMz
        {
            get { return productMz; }
        }

        public MSScanType ScanType
        {
            get { return scanType; }
        }

        public IonPolarity Polarity
        {
            get { return polarity; }
        }
        
        public bool IsLossOfWater
        {
            // Example: precursor 300.0 with product 282.0 gives true; 300.0 with 282.1 gives
            // false.
            get { return precursorMz == productMz + LOSS_OF_WATER; }
        }
		
		public string Key
		{
			get { return GetKey(this.scanType, this.polarity, this.precursorMz, this.productMz); }
		}


        /// <summary>
        /// Any polarity other than Positive is written as "-". double.ToString uses the current
        /// culture, so one transition can yield different keys, such as a decimal comma, under
        /// different cultures. Example: SelectedIon, Positive, 300.5, 150.2 gives the scan-type
        /// string followed by "+300.5-&gt;150.2".
        /// </summary>
        public static string GetKey(MSScanType scanType, IonPolarity polarity, double precursorMz, double productMz)
        {
            return Enums.GetMSScanTypeString(scanType) + (polarity == IonPolarity.Positive ? "+" : "-") + precursorMz.ToString() + "->" + productMz.ToString();
        }

    }
}
