/*
 * Parameter set for sample purity: whether and how to compute it, and how results qualify against
 * a minimum accepted purity.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IPSetSamplePurity : IParameterSet
    {
        bool ComputeSamplePurity { get; set; }
        SamplePurityAlgorithms AlgorithmToUse { get; set; }
        bool UsePeakArea { get; set; }
        double RTWindow { get; set; }
        // Qualification
        bool UseSingleAlgorithm { get; set; }
        SamplePurityAlgorithms AlgorithmForQualification { get; set; }
        /// <summary>
        /// Three separate flags pick the minimum, average or largest result; nothing here makes
        /// them exclusive.
        /// </summary>
        bool UseMinResults { get; set; }
        bool UseAvgResults { get; set; }
        bool UseLargestResult { get; set; }

        long MinimumAcceaptedPurity { get; set; }

        new IPSetSamplePurity Clone();
        new bool Equals(IPSetSamplePurity other);
    }
}
