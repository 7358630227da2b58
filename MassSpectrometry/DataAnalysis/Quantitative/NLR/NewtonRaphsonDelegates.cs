namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.NLR
{
    /// <summary>
    /// New delegate for use in NLR routine
    /// </summary>
    public delegate double Funcs(double x, double[] a, double[] dyda);
}
