/*
 * Attribute holding an SDKVisibility value. The parameterless constructor uses Public, and the
 * private setter fixes the value after construction.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	public class SDKVisibleAttribute: Attribute
	{
		public SDKVisibleAttribute() 
		{
			this.Visibility = SDKVisibility.Public;
		}

		public SDKVisibleAttribute(SDKVisibility visibility)
		{
			this.Visibility = visibility;
		}

		public SDKVisibility Visibility 
		{
			get; private set;
		}
	}
}
