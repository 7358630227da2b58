using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// The ChromDefinitions PSetGroup contains a collection of ExtractedChromParameters PSetGroups
    /// labeled by a key.  The parent PSetGroup for this PSetGroup is a BDA.  The client that creates
    /// this PSetGroup, should also insert the ChromDefinitions PSetGroup into the BDA.
    /// 
    /// The ChromDefinitions PSetGroup is accessible from the BDA via the key "IPSetChromDefinitions".
    /// The ChromDefinitions PSetGroup uses indexing of some header string to allow access to
    /// the ExtractedChromParameters PSetGroups.
    /// 
    /// At the time of creation of the ExtractedChromParameters PSet, the caller must provide the
    /// name of the EIC in the PSet and also the number indicating the order of the chroms.
    /// The ChromDefinitions uses the overloaded operator[] to retreieve the The ExtractedChromParameters PSet.
    /// The class expects part of the string used to specify the PrimaryKey for the PSet to have the
    /// form "0.name ". The seond character indicates that string is to be sorted by the number in the
    /// first character.  The third character is a space.
    /// If one wants to set up a sort order using an integer not from 1-9 then the prefix can be as large
    /// as "-9.nnn ". In this case "-9." indicates the prefix and "nnn " is the name (the space is required).
    /// 
    /// A quick example of what is returned when accessing one of these objects is
    /// returned by indexing is as follows:
    ///
    /// #1 - Chrom 1                              // get the PSet the corresponds to chrom are at index zero.
    /// #2 - Chrom 2                              // get the PSet the corresponds to chrom are at index one.
    /// #3 - Chrom 3                              // get the PSet the corresponds to chrom are at index two.
    ///
    /// The first expects a string that will be the complete PrimaryKey of the PSetChromDefinitions, it is
    /// the caller's responsibility to insure the folder numbers are sequential keys indexed by in increasing
    /// ordinal I.
    ///
    /// The second interface (IPSetExtractChrom this[string usageKey]) returns the appropriate PSet for a
    /// given given extracted chromatogram definition as used by the analysis and the ld files to define how
    /// to open the files for the appropriate bin id.
    ///
    /// </summary>
    public interface IPSetChromDefinitions : IParameterSet, IParameter, ICollectionElement, ICloneable
    {
        #region public interface

        /// <summary>
        /// Appends an ExtractedChromParameter PSetGroup onto the PSetChromDefinitions at the end.
        /// new parameters are appended by placing in the first three
        /// characters the number of definitions in the PSetChromDefinitions.
        /// Note: the first three characters are a prefix attached so that the sort
        /// that PSetChromDefinitions imentation remain sorted.
        /// </summary>
        /// <param name="extractPSet">The ExtractedChromParameters PSetGroup.</param>
        /// <returns>The prefixedname stored among the parameter sets.</returns>
        string Append( IPSetExtractChrom extractPSet );

        /// <summary>
        /// Get name of parameter set located at specified index.
        /// </summary>
        /// <param name="orderIndex">Zero-based index of parameter set.</param>
        /// <returns>Name of parameter needed by ExtractedChromPset to create graph/report key.</returns>
	    /// <exception cref="IndexOutOfRangeException">Value of paremeter is out of range.</exception>		
        string GetKeyForOrderIndex( int orderIndex );

        /// <summary>
        /// Removes the parameter set at the specified position in this cataloging operation list.
        /// </summary>
        /// <param name="orderIndex">Zero-based index of parameter set.</param>
        /// <exception cref="IndexOutOfRangeException">Value of paremeter is out of range.</exception>		
        void RemoveByIndex( int orderIndex );

        /// <summary>
        /// Method is called to move parameter set in this cataloging operation list up.
        /// </summary>
        /// <param name="orderIndex">Zero-based index of ExtractedChromPset.</param>
        /// <exception cref="IndexOutOfRangeException">Value of paremeter is out of range.</exception>		
        void MoveUp( int orderIndex );

        /// <summary>
        /// Method is called to move cataloging operation parameter down.
        /// </summary>
        /// <param name="orderIndex">Zero-based index of parameter set.</param>
        /// <exception cref="IndexOutOfRangeException">Value of paremeter is out of range.</exception>		
        void MoveDown( int orderIndex );

        /// <summary>
        /// Gets the ExtractedChromPset at the specified position in this cataloging operation list.
        /// </summary>
        /// <param name="orderIndex">Zero-based index of 
        /// parameter set.</param>
        /// <returns>The requested parameter set.</returns>
        /// <exception cref="IndexOutOfRangeException">Value of paremeter is out of range.</exception>		
        IPSetExtractChrom GetPSetExtractChrom( int orderIndex );

        /// <summary>
        /// Replace parameter set at specified position in this cataloging operation list with given one.
        /// </summary>
        /// <param name="orderIndex">Zero-based index of parameter set.</param>
        /// <param name="psetExtractChrom">Replacement extracted chromatogram parameter set.</param>
        /// <exception cref="PSetValueOutOfRangeException">Value of paremeter is out of range.</exception>		
        void SetPSetExtractChrom( int orderIndex, IPSetExtractChrom psetExtractChrom );

        /// <summary>
        /// Returns the ExtractPSet at the index given by usageKey including the prefix.
        /// </summary>
		/// <exception cref="KeyNotFoundException">The specifed key was not found.</exception>		
        IPSetExtractChrom this[ string usageKey ]
        {
            // usageKey must include the prefix or KeyNotFoundException is thrown.
            get;
        }// end of IPSetExtractChrom this[ string usageKey ]

        #endregion public interface

        /// <summary>
        /// Returns the typed copy.
        /// </summary>
        new IPSetChromDefinitions Clone();
        bool Equals(IPSetChromDefinitions other);

    }//end of class IPSetChromDefinitions

}//end of namespace
