namespace Biochemistry
{
    /// <summary>
    /// Carbon content fractions by weight.
    /// </summary>
    public class EmpiricalConstants
    {
        // used to determine whether a mass could be complex organic or inorganic
        public static readonly float MinCarbonWeightContent = 0.1f;

        // assumptions that are only little smarter than Averagine:
        //  this carbon content * P(T) (=P(8))- >= estimated (m/z)*Z*(68%-3sd)
        // where 68% means A0 only contributes 68% of the total intensity (ad-hoc)
        public static readonly float MinCarbonWeightContentAveragine = 0.49f;
    }
}
