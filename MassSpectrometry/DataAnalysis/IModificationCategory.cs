/*
 * Groups modification names under a named category that carries an integer display order.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IModificationCategory
    {
        string ModificationCategoryName { get; set; }

        int DisplayOrder { get; set; }

        string[] ModificationNames { get; set; }
    }
}
