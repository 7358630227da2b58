using System.Drawing;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	/// <summary>
	/// Provides access to a color chemstructure drawing on the system.
	/// </summary>
	public interface IPrintStructure
	{
        /// <summary>
        /// Draws a structure from molecule text into a bitmap file at destinationPath.
        /// </summary>
        void GenerateBMP(string molText, string structureTitle, string destinationPath, Size size, bool includeTitle);
        /// <summary>
        /// Draws the structure of a data item; returns false when no bitmap is made, and gives back
        /// the title used.
        /// </summary>
        bool GenerateBMP(IDataItem dataItem, string destinationPath, Size size, bool includeTitle, out string title);
	}
}
