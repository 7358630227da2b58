/*
 * Holds two parameter groups in the Data namespace: the RT margin for matching TIC peaks within
 * FID peaks, and general computing options. ComputingSettings turns its ParallelProcessing flag
 * into a new ParallelOptions object on each read.
 */
using System.ComponentModel;
using System.Threading.Tasks;

namespace SearchReview.Data
{
    public class CorrelationParameters
    {
        [Browsable(true)]
        [Category("Margin")]
        [Description("Extra margin to match TIC within FID an peak")]
        [DisplayName("RT Margin")]
        public double RtCorrelationMargin { get; set; } = 0.05;
    }

    public class ComputingSettings
    {
        [Browsable(true)]
        [Category("General")]
        [Description("MS Spectrum libraries will be pre-loaded at launch. This might slow down the application initially. Try to minimize the number of libraries.")]
        [DisplayName("Preload libraries")]
        public bool PreloadLibraries { get; set; }

        [Browsable(true)]
        [Category("General")]
        [Description("Use 7zip will create srb batch files smaller and faster")]
        [DisplayName("Use 7zip storage")]
        public bool Use7ZipStorage { get; set; } = true;

        /// <summary>
        /// Hidden from the property grid, because its value is derived from ParallelProcessing.
        /// </summary>
        [Browsable(false)]
        public ParallelOptions ParallelOptions
        {
            get
            {
                // With parallel processing on, one processor is left free but the limit never
                // drops below 1: 8 processors give 7, 1 processor gives 1; with it off the limit
                // is 1.
                return new ParallelOptions() { MaxDegreeOfParallelism = ParallelProcessing ? System.Math.Max(System.Environment.ProcessorCount - 1, 1) : 1 };
            }
        }

        [Browsable(true)]
        [Category("General")]
        [Description("Parallel processing will speed up many functions")]
        [DisplayName("Use parallel procession")]
        public bool ParallelProcessing { get; set; } = true;
    }
}
