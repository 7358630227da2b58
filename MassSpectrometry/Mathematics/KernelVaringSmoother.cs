using System;

namespace Mathematics
{
	public class KernelVaringSmoother
	{
		[CLSCompliant(false)]
		public interface IKernelProvider
		{
			float[] GetKernel(int dataIndex, float strength, out ushort kernelStartOffset);
		}

		/// <summary>
		/// Each output is a weighted sum of its neighbours. Kernel element k lines up with data
		/// index i - kernelStartOffset + k, and kernel elements that fall outside the data are
		/// dropped without renormalising.
		/// </summary>
		[CLSCompliant(false)]
		public static float[] Smooth(float[] data, IKernelProvider kernelProvider, float strength)
		{
			int num = data.Length;
			float[] array = new float[num];
			for (int i = 0; i < num; i++)
			{
				ushort kernelStartOffset;
				float[] kernel = kernelProvider.GetKernel(i, strength, out kernelStartOffset);
				// Clamped to the data bounds. For example, with i=1, offset 3 and a kernel of
				// length 7, j runs from 0 to 4.
				int num2 = i - kernelStartOffset;
				if (num2 < 0)
				{
					num2 = 0;
				}
				int num3 = i + kernel.Length - kernelStartOffset - 1;
				if (num3 >= num)
				{
					num3 = num - 1;
				}
				float num4 = 0f;
				for (int j = num2; j <= num3; j++)
				{
					num4 += data[j] * kernel[j - i + kernelStartOffset];
				}
				array[i] = num4;
			}
			return array;
		}
	}
}
