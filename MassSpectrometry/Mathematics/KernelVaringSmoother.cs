/*
 * Smooths a series by replacing each point with a weighted sum of its neighbours, using a kernel
 * that a provider may choose separately for each index and strength.
 */
using System;

namespace Mathematics
{
	public class KernelVaringSmoother
	{
		[CLSCompliant(false)]
		public interface IKernelProvider
		{
			/// <summary>
			/// kernelStartOffset is the position in the returned kernel that lines up with
			/// dataIndex.
			/// </summary>
			float[] GetKernel(int dataIndex, float strength, out ushort kernelStartOffset);
		}

		[CLSCompliant(false)]
		public static float[] Smooth(float[] data, IKernelProvider kernelProvider, float strength)
		{
			int dataLength = data.Length;
			float[] smoothed = new float[dataLength];
			for (int i = 0; i < dataLength; i++)
			{
				ushort kernelStartOffset;
				float[] kernel = kernelProvider.GetKernel(i, strength, out kernelStartOffset);
				// Kernel taps that fall outside the data are dropped and the remaining weights are
				// not rescaled. With i = 1, offset 2 and a 5-tap kernel, start is clipped from -1
				// to 0, end is 3, and data[0] uses kernel[1].
				int start = i - kernelStartOffset;
				if (start < 0)
				{
					start = 0;
				}
				int end = i + kernel.Length - kernelStartOffset - 1;
				if (end >= dataLength)
				{
					end = dataLength - 1;
				}
				float sum = 0f;
				for (int j = start; j <= end; j++)
				{
					sum += data[j] * kernel[j - i + kernelStartOffset];
				}
				smoothed[i] = sum;
			}
			return smoothed;
		}
	}
}
