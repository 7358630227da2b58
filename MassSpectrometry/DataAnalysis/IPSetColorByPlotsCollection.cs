using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// The ColorByPlotCollection contains a collection of PSetColorByPlots
    /// labeled by a key. The parent PSetGroup for this PSetGroup is a BDA.  The
    /// collient that creates this PSetGroup, should also isert the colorbyplot pset into BDA.
    /// 
    /// The ColorByPlotCollection PSetGroup is accessable from the BDA via the key "PSetColorByPlotsCollection". 
    /// The PSetColorByPlotCollection uses indexing of some header string to allow access to the IPSetColorByPlot.
    ///
    /// At the time of creation of the ExtractedChromParameters PSet, the caller must provide the
    /// name of the EIC in the PSet and also the number indicating the order of the chroms.
    /// The PSetChromDefinitions uses the overloaded operator[] to retreieve the The ExtractedChromParameters PSet.
    /// The class expects part of the string used to specify the PrimaryKey for the PSet to have the
    /// form "0.name ". The seond character indicates that string is to be sorted by the number in the
    /// first character.  The third character is a space.
    /// If one wants to set up a sort order using an integer not rom 1-9 then the prefix can be as large
    /// as "-9.nnn ". In this case "-9." indicates the prefex and "nnn " is the name. Note: there
    /// must be a space befor the string used to retreive the PSet.
    /// 
    /// A quick example of waht is returned when accessing one of these objects is
    /// returned by indexing is as follows:
    /// 
    /// #1 - Chrom 1                              // get the PSet the correponds to chrom are at index zero.
    /// #2 - Chrom 2                              // get the PSet the corresponds to chrom are at index one.
    /// #3 - Chrom 3                              // get the PSet the corresponds to chrom are at index two.
    /// 
    /// The first expects a string that will be the complete PrimaryKey of the PSetChromDefinitions, it is
    /// the caller's responsibility to insure the folder numbers are sequential keys indexed by in increasing
    /// ordinal I.
    /// 
    /// The second interface (IPSetExtractChrom  this[ string usageKey ] returns the appropriate PSet for a
    /// given given extracted chromatogram definition as used by the analysis and the ld files to define how
    /// to open the files for the appropriate bin id.
    /// 
    /// The second interface Append(...) allows the user to append a new coloring method into 
    /// the PSet collection.
    /// </summary>
    public interface IPSetColorByPlotsCollection : IParameterSet, IParameter, ICollectionElement, ICloneable
    {
        #region public interface

        /// <summary>
        /// Gets the list of plot coloring parameter sets.
        /// </summary>
        /// <returns>The list of plot coloring parameter sets.
        /// </returns>
        ICoreList<T> GetColorForPlots<T>() where T : IPSetColorByPlots;

        /// <summary>
        /// Sets the list of plot coloring parameter sets.
        /// </summary>
        /// <param name="eventTable">The list of plot coloring parameter sets.</param>
        void SetColorForPlots<T>(ICoreList<T> eventTable) where T : IPSetColorByPlots;
        #endregion public interface
    }
}
