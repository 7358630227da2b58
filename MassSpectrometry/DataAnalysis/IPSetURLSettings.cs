/*
 * Parameter set holding seven identifier strings, such as CasId and KeggId, each a plain get/set
 * property, with typed Clone and Equals.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IPSetURLSettings : IParameterSet
    {
        string CasId { get; set; }
        string KeggId { get; set; }
        string HmpId { get; set; }
        string LipidId { get; set; }
        string MPPID { get; set; }
        string NCBIID { get; set; }
        string SwissProtID { get; set; }
        new IPSetURLSettings Clone();
        new bool Equals(IPSetURLSettings other);
    }
}
