using Agilent.MassSpectrometry.DataAnalysis;

namespace Biochemistry
{
	/// <summary>
	/// Physical constants.
	/// </summary>
	/// <remarks>
	/// <para>This class provides a number of chemical physical constants.</para></remarks>
	public class Constants
	{   
        /// <summary>
        /// Ion masses are computed once in the static constructor from the neutral atom mass minus
        /// one electron, so each equals the singly charged cation.
        /// </summary>
        private static readonly double _protonMass;
        private static readonly double _NaIonMass;
        private static readonly double _KIonMass;
        static Constants()
        {
            _protonMass = PeriodicTable.GetMass("H", (byte)0) - ElectronMass;
            _NaIonMass = PeriodicTable.GetMass("Na", (byte)0) - ElectronMass;
            _KIonMass = PeriodicTable.GetMass("K", (byte)0) - ElectronMass;
            // NaN is assigned first so the field holds NaN if the Averagine call below throws
            // inside the constructor.
            m_averageIsotopeMassIncrement = float.NaN;
            Averagine averagineTemp = new Averagine();
            // The offset between the first isotope peaks is taken for a 500 Da averagine, so it is
            // one fixed value for all masses.
            m_averageIsotopeMassIncrement = averagineTemp.GetIsotopeMassOffset(1, 500);
        }

		 private static readonly float m_averageIsotopeMassIncrement;
        /// <summary>
        /// Isotope mass increment of the Averagine model distribution.
        /// </summary>
	    public static float AverageIsotopeMassIncrement
	    {
	     get { return m_averageIsotopeMassIncrement; }
	    }
	    
        /// <summary>
        /// Mass of an electronic particle.
        /// </summary>
        public static double ElectronMass
        {
          get { return 0.0005485802; }
        }

        /// <summary>
        /// Mass of a proton.
        /// </summary>
        public static double ProtonMass
        {
            get { return _protonMass; }
        }
        public static double NaIonMass
        {
            get { return _NaIonMass; }
        }
        public static double KIonMass
        {
            get { return _KIonMass; }
        }
	}
}
