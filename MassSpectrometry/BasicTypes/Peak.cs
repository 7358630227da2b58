/*
 * Models a peak as a location, a height and one byte of quality flags that can be set, cleared and
 * tested bitwise. Peak2D adds a second location and an area. It answers IIsotope with its location
 * as m/z, its height as both abundance and max height, and NaN for retention time, width and
 * quality score. CreatePeakAt makes a zero-height peak flagged SoftwareIntroduced at a given
 * location, and Peak2D overrides it to return a Peak2D.
 */
using Agilent.MassSpectrometry.DataAnalysis;
using Mathematics;
using Agilent.MassSpectrometry.DataAnalysis.MassHunter;


namespace BasicTypes
{
	public class Peak
	{
		public Peak()
		{
		}

        public Peak(double loc, float height, Tag qualityCode)
        {
            this.m_locationInSpectrum  = loc;
            this.m_height    = height;
            this.m_qualityCode = qualityCode;
        }

        public virtual Peak CreatePeakAt(double location)
        {
            Peak p = new Peak(location, 0, Tag.SoftwareIntroduced);
            return p;
        }
        
        public virtual Tag QualityCode
        {
            get { return m_qualityCode; }
        }

        public void PutTag(Tag tag)
        {
            // OR keeps flags already set: adding Saturated (1) and then MzOverlapping (2) leaves
            // 3.
            this.m_qualityCode |= tag;
        }
        
        public void RemoveTag(Tag tag)
        {
            // Clears only the bits in tag, so removing Forbiden, which has all eight bits set,
            // resets the code to Normal.
            this.m_qualityCode &= ~tag;
        }

        public static bool CodeForSaturated(Tag code)
        {
            // The literal 1 is the Saturated bit; other flags set alongside it do not change the
            // result.
            return ((1 & (byte) code) != 0);
        }

        public static bool CodeForOverlapping(Tag code)
        {
            const byte MASK = (byte)Tag.MzOverlapping;
            return ((MASK & (byte) code) != 0);
        }

        public bool Saturated
        {
            get { return CodeForSaturated(this.QualityCode); }
        }

        public bool Overlapping
        {
            get { return CodeForOverlapping(this.QualityCode); }
        }

        /// <summary>
        /// Normal is zero and the named flags are single bits, except Forbiden, which has all bits
        /// set.
        /// </summary>
        public enum Tag:byte
        {
            Normal                       = (byte)(             0),
            Saturated                    = (Normal |           1),    // bit 0
            MzOverlapping                = (Normal |           2),    // bit 1
            PotentialDetectorRing        = (Normal |           4),    // bit 2
            SoftwareIntroduced           = (Normal |           8),    // software introduced peak
            StatisticsOnConstituentNeeded= (Normal |         128),    // for summary report
            Forbiden                     = (byte)      (0xFF)         // 1111_1111
        };

        public virtual double Location
        {
            get { return m_locationInSpectrum; }
        }

        public virtual float Height
        {
            get { return m_height; }
            set { m_height = value; }
        }

        public virtual double Intensity
        {
            get { return this.Height; }
        }

		protected float m_height;

        // loc in mz value if spectral data; loc in time value if X-Y data
        protected double m_locationInSpectrum;
        protected Tag m_qualityCode; // a bit field - naturally aligned, closest storage type to byte
	}

    public class Peak2D : Peak, IIsotope
    {
        private double m_alternativeLocation;
        private float m_area;
        public Peak2D() : base ()
        {
        }

        public Peak2D(double loc, double alternativeLocation, float height, Tag errorCode) :base(loc, height, errorCode)
        {
            this.m_alternativeLocation = alternativeLocation;
        }

        /// <summary>
        /// Copies a peak scaled in abundance: height 200 and area 50 with scale 0.5 give 100 and
        /// 25, and the locations and flags are unchanged.
        /// </summary>
        public Peak2D(Peak2D p, float abundanceScale) : base(p.Location, p.Height * abundanceScale, p.QualityCode)
        { 
            this.m_alternativeLocation = p.AlternativeLocation;
            this.m_area = p.m_area * abundanceScale;
        }

        public override Peak CreatePeakAt(double location)
        {
            // Both locations are set to the requested one.
            Peak2D p = new Peak2D(location, location, 0, Tag.SoftwareIntroduced);
            return p;
        }

        public float Area
        {
            get { return this.m_area; }
            set { this.m_area = value; }
        }

        public double AlternativeLocation
        {
            get { return this.m_alternativeLocation; }
        }

        /// <summary>
        /// Only the primary location changes. A PeakList holding this peak keeps its cached
        /// sorted-by-location flag, so it will not re-sort on its own.
        /// </summary>
        public void SetLocation(double value)
        {
            m_locationInSpectrum = value;
        }

        #region MassHunter.IIsotope Members

        double IIsotope.RetentionTime
        {
            get { return double.NaN; }
        }

        double IIsotope.RetentionTimePeakWidth
        {
            get { return double.NaN; }
        }

        double IIsotope.MZ
        {
            get { return this.Location; }
        }

        double IIsotope.Abundance
        {
            get { return this.Intensity; }
        }

        double IIsotope.MaxHeight
        {
            get { return this.Intensity; }
        }

        float IIsotope.QualityScore
        {
            get { return float.NaN; }
        }

        #endregion
    }
}
