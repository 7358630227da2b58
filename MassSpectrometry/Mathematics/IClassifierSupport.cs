/*
 * Declares contracts for reversible classification rules that score a Vector, for weighted
 * multidimensional clustering elements, and for an internal (non-public) SVM kernel provider.
 */
namespace Mathematics
{
	public interface IClassifierDiscrimativeRule
	{
		IClassifierDiscrimativeRule Reversed { get; }
		float Test(Vector unknown);
	}
	public interface IClusteringSequentialElement
	{
		double Weight {get;}
		int DataDimension { get; }
		double GetData(int dimensionIndex);
	}
	interface ISVMKernelProvider
	{
		void Initialize(Vector[] aVectors);
		double NormalizationFactor { get; }
		double K(int i, int j);
	}
}
