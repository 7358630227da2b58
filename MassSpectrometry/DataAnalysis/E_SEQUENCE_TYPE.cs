namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// 
    ///	<summary> 
    /// 	Describes  the available item types in the protein database
    ///	</summary>
    /// 
    public enum E_SEQUENCE_TYPE
    {
        /// 
        ///	<summary>
        /// 	Database contains proteins.
        /// </summary>
        /// 
        ITEM_PROTEIN,

        /// 
        ///	<summary>
        /// 	 Database contains synthetic peptides.
        /// </summary>
        /// 
        ITEM_SYNTHETIC_PEPTIDE,

        /// 
        /// 	<summary>
        /// 	Database contains protein digests.
        /// 	</summary>
        /// 
        ITEM_PROTEIN_DIGEST,

        /// 
        /// 	<summary>
        /// 	Database contains Oligonucleotides.
        /// 	</summary>
        /// 
        ITEM_OLIGONUCLEOTIDE,
        /// <summary>
        /// DNA sequences. These values are implicit positions following the oligonucleotide entry,
        /// so new members go after RNA.
        /// </summary>
        ITEM_DNA,
        /// <summary>
        /// RNA sequences.
        /// </summary>
        ITEM_RNA,
    }
}
