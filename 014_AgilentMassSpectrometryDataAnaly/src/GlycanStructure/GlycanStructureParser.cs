using System;

namespace Agilent.MassSpectrometry.DataAnalysis.MetaboliteID.GlycanStructure
{
	internal class GlycanStructureParser :
		GlycanParser
	{
		public GlycanTree ParseStructureSpec(string StructureSpec)
		{
			// Only specs whose trimmed text starts with "RES" are parsed; any other input returns
			// null.
			if (StructureSpec.Trim().StartsWith("RES")) return new GlycanGlycoCTParser().ParseStructureSpec(StructureSpec);
			return null;
		}
	}
}
