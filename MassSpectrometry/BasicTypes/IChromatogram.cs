
/*
 * Declares the kinds of ionization charge and a spectrum contract that exposes an image over a bin
 * range, a signal count, retention time, summed heights and a calibration.
 */
namespace BasicTypes
{
	public enum IonizationChargeType
	{
		Unkonwn,
		Proton,
		Electron
	}
	public interface ISpectrum
	{
		float[] GetImage(Mathematics.RangeInt binRange);
		int SignalCount { get;}
		float RT { get ;set;}
		float SummedHeight { get;}
		float CalculateSummmedHeight(Mathematics.RangeDouble XRange, ref int searchStartSignalIndex);

		TOFCalib Calib { get;set;}
	}
}
