/*
 * A cloneable chromatogram of XY data that carries a description and supports unit conversion.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IChromatogram : IFXData, IXYData, IConsistency, ICloneable, IConvertibleValueContainer, IUnitsConverter
	{
		IChromDescription Description  { get; }
        IChromatogram Clone();
	}
}
