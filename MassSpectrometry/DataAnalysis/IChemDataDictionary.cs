namespace Agilent.MassSpectrometry.DataAnalysis
{

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;

    /// <summary>
    /// Chemical reference data, made of elements, amino acids, nucleotides, modifications, links,
    /// reagents and profiles, together with formula and mass arithmetic.
    /// </summary>
    public interface IChemDataDictionary
    {
        #region Get Data

        /// <summary>
        /// This function retrieves ALL chemical data from the DataDictionary.
        /// </summary>
        /// <remarks>
        /// The user of the IChemDataDictionary object can use this function
        /// to populate a DataSet for easier data binding, such as in a
        /// control.
        /// </remarks>
        /// <returns>
        /// A DataSet containing all chemical data.
        /// </returns>
        DataSet GetDataDictionary();

        /// <summary>
        /// Returns only the user-defined part of the dictionary, which is the part written by
        /// SaveCustomDataDictionary.
        /// </summary>
        DataSet GetCustomDataDictionary();

        #endregion

        #region Get Elements

        /// <summary>
        /// Retrieves an IElement from the DataDictionary based upon the
        /// input Symbol.
        /// </summary>
        /// <param name="symbol">
        /// The chemical element symbol of the IElement to be retrieved.
        /// </param>
        /// <returns>
        /// An IElement based upon the input Symbol.
        /// </returns>
        /// <exception cref="DataAnalysisException">
        /// An error occurred retrieving the element requested.
        /// </exception>
        IElement GetElement(string symbol);

        /// <summary>
        /// Retrieves all of the IElements from the DataDictionary.
        /// </summary>
        /// <returns>
        /// An IElement array consisting of all of the IElements in
        /// the DataDictionary.
        /// </returns>
        IElement[] GetAllElement();

        #endregion

        #region Get AminoAcids

        /// <summary>
        /// Retrieves an AminoAcid from the DataDictionary
        /// based upon the input Chemical Name.
        /// </summary>
        /// <param name="symbolSingleLetter">
        /// The symbol of the AminoAcid to be retrieved.
        /// </param>
        /// <returns>
        /// An AminoAcid based upon the input ChemicalName.
        /// </returns>
        /// <exception cref="DataAnalysisException">
        /// An error occurred retrieving the AminoAcid
        /// requested.
        /// </exception>
        IAminoAcid GetAminoAcid(string symbolSingleLetter);

        /// <summary>
        /// Retrieves all of the Amino Acids from the DataDictionary
        /// that are NC terminal groups.
        /// </summary>
        /// <returns>
        /// An IAminoAcid array consisting of all of the Amino Acids,
        /// which are NC terminal groups, in the DataDictionary.
        /// </returns>
        IAminoAcid[] GetAllAminoAcidNCTerm();

        /// <summary>
        /// Retrieves all of the Amino Acids from the DataDictionary.
        /// </summary>
        /// <returns>
        /// An IAminoAcid array consisting of all of the AminoAcids
        /// in the DataDictionary.
        /// </returns>
        IAminoAcid[] GetAllAminoAcid();
        #endregion

        #region Get Modifications

        /// <summary>
        /// Retrieves an IModification from the DataDictionary based
        /// upon the input Chemical Name.
        /// </summary>
        /// <param name="modName">
        /// The Chemical Name of the IModification to be retrieved.
        /// </param>
        /// <returns>
        /// An IModification based upon the input Chemical Name.
        /// </returns>
        /// <exception cref="DataAnalysisException">
        /// An error occurred retrieving the IModification requested.
        /// </exception>
        IModification GetModification(string modName);

        /// <summary>
        /// Retrieves all of the IModifications from the DataDictionary.
        /// </summary>
        /// <returns>
        /// An IModification array consisting of all of the
        /// IModifications in the DataDictionary.
        /// </returns>
        IModification[] GetAllModification();
        #endregion

        #region Get Links

        /// <summary>
        /// Retrieves an ILink from the DataDictionary based upon the
        /// input Chemical Name.
        /// </summary>
        /// <param name="linkName">
        /// The Chemical Name of the ILink to be retrieved.
        /// </param>
        /// <returns>An ILink based upon the input Chemical Name.</returns>
        /// <exception cref="DataAnalysisException">
        /// An error occurred retrieving the ILink requested.
        /// </exception>
        ILink GetLink(string linkName);

        /// <summary>
        /// Retrieves all of the ILinks from DataDictionary.
        /// </summary>
        /// <returns>An ILink array consisting of all of the ILinks in
        /// the DataDictionary.</returns>
        ILink[] GetAllLink();

        #endregion

        #region Get Reagents

        /// <summary>
        /// Retrieves an IReagent from the DataDictionary based upon the
        /// input Chemical Name.
        /// </summary>
        /// <param name="reagentName">
        /// The Chemical Name of the IReagent to be retrieved.
        /// </param>
        /// <returns>An IReagent based upon the input Chemical Name.</returns>
        /// <exception cref="DataAnalysisException">
        /// An error occurred retrieving the IReagent requested.
        /// </exception>
        IReagent GetReagent(string reagentName);

        /// <summary>
        /// Retrieves all of the IReagents from DataDictionary.
        /// </summary>
        /// <returns>An IReagent array consisting of all of the IReagents
        /// in the DataDictionary.</returns>
        IReagent[] GetAllReagent();

        #endregion

        #region Get Other
        /// <summary>
        /// Retrieves all of the Modification Chemical Names from
        /// DataDictionary based upon the input target AminoAcid SingleLetter.
        /// </summary>
        /// <param name="keyAA">
        /// An SingleLetter Symbol.
        /// </param>
        /// <returns>
        /// The corresponding Modification Chemical Names
        /// found in the DataDictionary.
        /// </returns>
        string[] GetModsOfAA(string keyAA);

        /// <summary>
        /// This function is used to retrieve the E_MATCH_MASS_SETS array for
        /// Protein Digest Search
        /// </summary>
        /// <returns>An E_MATCH_MASS_SETS array that contains the match sets
        /// combination for protein digest search.</returns>
        /// <exception cref="DataAnalysisException">GetMatchSetsForProteinDigest function
        /// failed.</exception>
        E_MATCH_MASS_SETS[] GetMatchSetsForProteinDigest();

        /// <summary>
        /// This function is used to retrieve the E_MATCH_MASS_SETS array for
        /// Synthetic Polypeptides
        /// </summary>
        /// <returns>An E_MATCH_MASS_SETS array that contains the match sets
        /// combination for synthetic polypeptides.</returns>
        /// <exception cref="DataAnalysisException">GetMatchSetsForSynthetic function
        /// failed.</exception>
        E_MATCH_MASS_SETS[] GetMatchSetsForSynthetic();

        /// <summary>
        /// This function is used to retrieve the E_MATCH_MASS_SETS array for
        /// Proteins
        /// </summary>
        /// <returns>An E_MATCH_MASS_SETS array that contains the match sets
        /// combination for proteins.</returns>
        /// <exception cref="DataAnalysisException">GetMatchSetsForProtein function
        /// failed.</exception>
        E_MATCH_MASS_SETS[] GetMatchSetsForProtein();

        /// <summary>
        /// This function is used to retrieve the E_MATCH_MASS_SETS array for
        /// Oligo Nucleotide searches
        /// </summary>
        /// <returns>An E_MATCH_MASS_SETS array that contains the match sets
        /// combination for oligo nucleotides.</returns>
        /// <exception cref="DataAnalysisException">GetMatchSetsForOligoNucleotide function
        /// failed.</exception>
        E_MATCH_MASS_SETS[] GetMatchSetsForOligoNucleotide();

        #endregion

        #region Get ModificationProfile
        /// <summary>
        /// This function is used retrieve an instance of the
        /// IModificationProfile based on the input ProfileID.
        /// </summary>
        /// <param name="profileID">
        /// ProfileID parameter used to identify the
        /// IModificationProfile instance.
        /// </param>
        /// <returns>An instance of the IModificationProfile,
        /// based on the input ProfileID.</returns>
        /// <exception cref="DataAnalysisException">GetModificationProfile
        /// failed.</exception>
        IModificationProfile GetModificationProfile(Guid profileID);

        /// <summary>
        /// This function is used retrieve an instance of the
        /// IModificationProfile based on the input Profile Name.
        /// </summary>
        /// <param name="profileName">
        /// ProfileName parameter used to identify the IModificationProfile instance.
        /// </param>
        /// <returns>An instance of the IModificationProfile,
        /// based on the input ProfileName.</returns>
        /// <exception cref="DataAnalysisException">GetModificationProfile
        /// function failed.</exception>
        IModificationProfile GetModificationProfile(string profileName);

        /// <summary>
        /// This function is used retrieve all of the
        /// IModificationProfiles instances from the DataDictionary.
        /// </summary>
        /// <returns>An IModificationProfile array that contains all
        /// IModificationProfile instances from the DataDictionary.</returns>
        /// <exception cref="DataAnalysisException">GetModificationProfile
        /// function failed.</exception>
        IModificationProfile[] GetAllModificationProfiles();
        #endregion

        #region Get/Query ModificationCategories

        /// <summary>
        /// Looks up a category by its name.
        /// </summary>
        IModificationCategory GetModificationCategory(string categoryName);
        /// <summary>
        /// Returns every category that has been defined.
        /// </summary>
        IEnumerable<IModificationCategory> GetAllModificationCategories();

        /// <summary>
        /// Returns the modifications that belong to no category.
        /// </summary>
        IEnumerable<IModification> GetAllUncategorizedModifications();



        /// <summary>
        /// returns category names.  collection is empty if named modification
        /// is totally not categorized.
        /// </summary>
        /// <param name="modificationName"></param>
        /// <returns></returns>
        IEnumerable<string> GetAllCategoriesForModification(string modificationName);

        #endregion

        #region Add/Modify/Delete/CopyFrom

        /// <summary>
        /// Adds an entry to the in-memory dictionary. Call SaveCustomDataDictionary to keep it.
        /// </summary>
        void AddModification(IModification objModification);

        void AddLink(ILink objLink);

        void AddReagent(IReagent objReagent);

        void AddModificationProfile(IModificationProfile profile);

        /// <summary>
        /// The entry is found by its old name, so the new item may rename it.
        /// </summary>
        void ModifyModification(string oldModName, IModification newMod);

        /// <summary>
        /// Renaming works the same way as in ModifyModification: the old name finds the entry.
        /// </summary>
        void ModifyLink(string oldName, ILink newItem);

        /// <summary>
        /// Renaming works the same way as in ModifyModification: the old name finds the entry.
        /// </summary>
        void ModifyReagent(string oldName, IReagent newItem);

        /// <summary>
        /// This is the function used to modify an existing IModificationProfile
        /// in the DataDictionary.
        /// </summary>
        /// <param name="newProfile">
        /// The IModificationProfile instance that contains the modified
        /// data.  This is needed in order to know which instance to modify
        /// in the DataDictionary.
        /// </param>
        /// <exception cref="DataAnalysisException">ModifyModificationProfile
        /// failed.</exception>
        void ModifyModificationProfile(IModificationProfile newProfile);

        /// <summary>
        /// The category to replace is identified from newCategory itself.
        /// </summary>
        void ModifyModificationCategory(IModificationCategory newCategory);

        /// <summary>
        /// Deletes the entry with the given name.
        /// </summary>
        void DeleteModification(string deleteItem);

        void DeleteLink(string deleteItem);

        void DeleteReagent(string deleteItem);

        /// <summary>
        /// This is the function used to delete an existing
        /// IModificationProfile object in the DataDictionary.
        /// </summary>
        /// <param name="profileID">
        /// The ProfidleID of the IModificationProfile instance that
        /// should be updated in the DataDictionary.  This is needed in
        /// order to know which instance to modify in the DataDictionary.
        /// </param>
        /// <exception cref="DataAnalysisException">ModifyModificationProfile
        /// failed.</exception>
        void DeleteModificationProfile(Guid profileID);

        /// <summary>
        /// Instructs the library to remove any categories associated with
        /// the given modification.
        /// </summary>
        /// <param name="modificationName"></param>
        void UncategorizeModification(string modificationName);

        /// <summary>
        /// Writes the custom entries to storage. Changes made with Add, Modify and Delete only live
        /// in memory until this is called.
        /// </summary>
        void SaveCustomDataDictionary();

        /// <summary>
        /// This function is used to reload the chemical data from the
        /// DataDictionary into memory.
        /// </summary>
        /// <returns>
        /// The DataSet containing the chemical data that was
        /// retrieved from the DataDictionary.
        /// </returns>
        DataSet ReLoadDataDictionary();

        /// <summary>
        /// This function copies the IChemDataDictionary instance information
        /// from the input source IChemDataDictionary to this IChemDataDictionary.
        /// </summary>
        /// <param name="source">
        /// The IChemDataDictionary to copy from.
        /// </param>
        void CopyFrom(IChemDataDictionary source);

        /// <summary>
        /// This function copies the IChemDataDictionary instance information
        /// from this IChemDataDictionary to the input destination
        /// IChemDataDictionary.
        /// </summary>
        /// <param name="destination">
        /// The IChemDataDictionary to copy to.
        /// </param>
        void CopyTo(ref IChemDataDictionary destination);

        /// <summary>
        /// This function compares to IChemDataDictionary instances for
        /// equivalency.
        /// </summary>
        /// <param name="chemDataDictionary">
        /// The IChemDataDictionary to be compared with.
        /// </param>
        /// <returns>
        /// true: if the two IChemDataDictionary instances are equivalent.
        /// false: if the two IChemDataDictionary instances are not equivalent.
        /// </returns>
        bool Equal(IChemDataDictionary chemDataDictionary);

        #endregion

        #region Element Counts & Formula
        /// <summary>
        /// This function gets the element counts for a given formula.
        /// </summary>
        /// <param name="formula">The formula to use.</param>
        /// <param name="elementCountsList">The element counts.</param>
        /// <returns>true if the formula is valid, false if otherwise.</returns>
        bool GetElementCountsList(string formula, out SortedList elementCountsList);

        /// <summary>
        /// This function adds two element counts lists together.
        /// </summary>
        /// <param name="targetElementCountsList">The source/target element counts.</param>
        /// <param name="gainElementCountsList">The element counts to add.</param>
        void AddElementCountsList(ref SortedList targetElementCountsList, SortedList gainElementCountsList);

        /// <summary>
        /// This function computes the mass difference of two formulas.
        /// </summary>
        /// <param name="strLossFormula">The loss formula.</param>
        /// <param name="strGainFormula">The gain formula.</param>
        /// <param name="dDeltaMonoM">The monoisotopic mass difference.</param>
        /// <param name="dDeltaAvgM">The average mass difference.</param>
        /// <param name="dDeltaApexM">The most abundant mass difference.</param>
        void ComputeDeltaMass(string strLossFormula, string strGainFormula, out double dDeltaMonoM, out double dDeltaAvgM, out double dDeltaApexM);

        /// <summary>
        /// This function computes the masses of a given formula.
        /// </summary>
        /// <param name="strFormula">The formula to use.</param>
        /// <param name="dMonoMass">The monoisotopic mass.</param>
        /// <param name="dAvgMass">The average mass.</param>
        /// <param name="dApexMass">The most abundant mass.</param>
        void GetFormulaMass(string strFormula, out double dMonoMass, out double dAvgMass, out double dApexMass);

        /// <summary>
        /// This function computes the chemical formula for a given sequence, 
        /// sequence type, and a flag indicating to add OH/H or not.
        /// </summary>
        /// <param name="seqType">The sequence type.</param>
        /// <param name="sequence">The sequences.</param>
        /// <param name="bAddNCTerm">true if desired to add OH and H, false if otherwise.</param>
        /// <param name="formula">The resulting formula for the given sequence.</param>
        void GetSequenceFormula(E_SEQUENCE_TYPE seqType, string[] sequence, bool bAddNCTerm, out string formula);

        /// <summary>
        /// This function subtracts one element counts list from another.
        /// </summary>
        /// <param name="targetElementCountsList">The element counts to subtract from.</param>
        /// <param name="lossElementCountsList">The element counts to subtract.</param>
        void SubtractElementCountsList(ref SortedList targetElementCountsList, SortedList lossElementCountsList);

        /// <summary>
        /// This function validates the formula and breaks it into elements and counts.
        /// </summary>
        /// <param name="formula">The formula to validate.</param>
        /// <param name="elements">The elements in the formula.</param>
        /// <param name="counts">The counts of the elements.</param>
        /// <returns>true if formula passes validation, false if not.</returns>
        bool ValidateParseFormula(string formula, out string[] elements, out int[] counts);
        #endregion

        /// <summary>
        /// Returns names for the protecting-group and artifact lists that the sequence tools use.
        /// </summary>
        string[] GetAllFmoc();
        string[] GetAllTboc();
        string[] GetAllSampleArtifacts();

        // for Synthetic and Digest Oligo Nucleotide
        IDNAPointMutation[] GetAllDNAMutation();

        /// <summary>
        /// Returns the modifications that apply to intact proteins.
        /// </summary>
        IIntactProteinModification[] GetAllIntactProteinModification();

        /// <summary>
        /// Returns the upper limits that apply when modifications are predicted.
        /// </summary>
        IPredictedModificationMaxLimit GetPredictedModificationMaxLimit();

        IDNANucleotide GetDNANucleotide(string symbol);

        IDNANucleotide[] GetAllDNANucleotide();

        /// <summary>
        /// The NoNCTerm variants leave out terminal groups and return only the residue building
        /// blocks.
        /// </summary>
        IDNANucleotide[] GetAllDNANucleotideNoNCTerm();

        IRNANucleotide GetRNANucleotide(string symbol);

        IRNANucleotide[] GetAllRNANucleotide();

        IRNANucleotide[] GetAllRNANucleotideNoNCTerm();

        /// <summary>
        /// Checks a nucleotide sequence string against the nucleotides in the dictionary.
        /// </summary>
        bool ValidateOligoNucleotideSequence(string strSeqStringAA);

        /// <summary>
        /// Checks an amino acid sequence string against the symbols in the dictionary.
        /// </summary>
        bool ValidateSequenceStringAAs(string strSeqStringAA);

        /// <summary>
        /// Returns true only if every listed name is present in the dictionary.
        /// </summary>
        bool ValidateModifications(string[] arrModName);

        /// <summary>
        /// Returns true only if every listed name is present in the dictionary.
        /// </summary>
        bool ValidateLinks(string[] arrLinkName);
    }
}
