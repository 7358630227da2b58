using System;

namespace Agilent.MassSpectrometry.DataAnalysis.MetaboliteID.GlycanStructure
{
	internal class GlycanStructureParser :
		GlycanParser
	{
		public GlycanTree ParseStructureSpec(string StructureSpec)
		{
			// GlycoCT starts with "RES", LINUCS with "[]" and KEGG KCF with "ENTRY"; any other input
			// returns null.
			if (StructureSpec.Trim().StartsWith("RES")) return new GlycanGlycoCTParser().ParseStructureSpec(StructureSpec);
			if (StructureSpec.Trim().StartsWith("[]")) return new GlycanLinucsParser().ParseStructureSpec(StructureSpec.Trim());
			if (StructureSpec.Trim().StartsWith("ENTRY")) return new GlycanKeggParser().ParseStructureSpec(StructureSpec);
			return null;
		}
	}
}
