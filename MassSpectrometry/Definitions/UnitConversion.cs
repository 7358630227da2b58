/*
 * Holds a retention-time factor of 60 and a volume factor that is 1 unless the static old-scaling
 * flag is set, then 10000.
 */
namespace Definitions
{
	public class UnitConversion
	{
		public const float RetentionTime = 60.0f;
		private readonly static float m_volume = 10000f;
		private static bool m_oldVolumeScaling = false;
		static public float Volume
		{
			get
			{
				if (m_oldVolumeScaling == false)
				{
					return 1;
				}
				return m_volume;
			}
		}
		static public bool UseOldVoluemScaling
		{ 
			get
			{
				return m_oldVolumeScaling;
			}
			set
			{
				m_oldVolumeScaling = value;
			}
		}
	}
}
