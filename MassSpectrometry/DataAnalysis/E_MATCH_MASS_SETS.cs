
namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Describes the item types in the peptide database 
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum E_MATCH_MASS_SETS
    {
        /// <summary>
        /// 	Databases contain Synthetic Peptides.
        /// </summary>
        [DisplayTextResource("E_MATCH_MASS_SETS_ITEM_INTACT_PEPTIDE")]
        ITEM_INTACT_PEPTIDE,

        /// <summary>
        /// 	Databases contain Synthetic Peptides and protein digests.
        /// </summary>
        [DisplayTextResource("E_MATCH_MASS_SETS_ITEM_PROTEIN_DIGEST")]
        ITEM_PROTEIN_DIGEST,
        /// <summary>
        /// Databases contain peptides from incomplete digests. Values here have no explicit
        /// numbers, so each member's value is its position in the list; inserting or reordering
        /// members shifts every later value.
        /// </summary>
        [DisplayTextResource("E_MATCH_MASS_SETS_ITEM_INCOMPLETE_DIGEST")]
        ITEM_INCOMPLETE_DIGEST,
        /// <summary>
        /// Databases contain peptides with DNA point mutations. Keep new members at the end so that
        /// stored numeric values keep their meaning.
        /// </summary>
        [DisplayTextResource("E_MATCH_MASS_SETS_ITEM_DNA_POINT_MUTATION")]
        ITEM_DNA_POINT_MUTATION,

        /// <summary>
        /// 	Databases contain peptides with missing amino acids.
        /// </summary>
        [DisplayTextResource("E_MATCH_MASS_SETS_ITEM_MISSING_AMINO_ACID")]
        ITEM_MISSING_AMINO_ACID,

        /// <summary>
        /// 	Databases contain peptides with extra amino acids.
        /// </summary>
        [DisplayTextResource("E_MATCH_MASS_SETS_ITEM_EXTRA_AMINO_ACID")]
        ITEM_EXTRA_AMINO_ACID,

        /// <summary>
        /// 	Databases contain peptides with FMOC modifications.
        /// </summary>
        [DisplayTextResource("E_MATCH_MASS_SETS_ITEM_FMOC")]
        ITEM_FMOC,

        /// <summary>
        /// 	Databases contain peptides with TBOC modifications.
        /// </summary>
        [DisplayTextResource("E_MATCH_MASS_SETS_ITEM_TBOC")]
        ITEM_TBOC,

        /// <summary>
        /// 	Databases contain peptides with sample artifacts.
        /// </summary>
        [DisplayTextResource("E_MATCH_MASS_SETS_ITEM_SAMPLE_ARTIFACTS")]
        ITEM_SAMPLE_ARTIFACTS,
        /// <summary>
        /// No match against any mass set. The members after this one are protein and
        /// oligonucleotide search modes, and they rely on this member keeping its position.
        /// </summary>
        [DisplayTextResource("E_MATCH_MASS_SETS_ITEM_NOT_MATCH")]
        ITEM_NOT_MATCH,

        /// <summary>
        /// Intact protein search mode
        /// </summary>
        [DisplayTextResource("E_MATCH_MASS_SETS_ITEM_INTACT_PROTEIN")]
        ITEM_INTACT_PROTEIN,

        /// <summary>
        /// Protein modifications search mode 
        /// </summary>
        [DisplayTextResource("E_MATCH_MASS_SETS_ITEM_PROTEIN_MODIFICATIONS")]
        ITEM_PROTEIN_MODIFICATIONS,

        /// <summary>
        /// Protein truncations search mode 
        /// </summary>
        [DisplayTextResource("E_MATCH_MASS_SETS_ITEM_PROTEIN_TRUNCATIONS")]
        ITEM_PROTEIN_TRUNCATIONS,

        /// <summary>
        /// Immunoglobulin glyco forms protein search mode
        /// </summary>
        [DisplayTextResource("E_MATCH_MASS_SETS_ITEM_IMMUNOGLOBULINGLYCOFORMS")]
        ITEM_IMMUNOGLOBULINGLYCOFORMS,

        /// <summary>
        /// Mass match protein search mode
        /// </summary>
        [DisplayTextResource("E_MATCH_MASS_SETS_ITEM_MASS_MATCH")]
        ITEM_MASS_MATCH,

        /// <summary>
        /// Intact oligonucleotide search mode
        /// </summary>
        [DisplayTextResource("E_MATCH_MASS_SETS_ITEM_INTACT_OLIGONUCLEOTIDE")]
        ITEM_INTACT_OLIGONUCLEOTIDE,

        /// <summary>
        /// Oligonucleotide truncations search mode
        /// </summary>
        [DisplayTextResource("E_MATCH_MASS_SETS_ITEM_OLIGONUCLEOTIDE_TRUNCATIONS")]
        ITEM_OLIGONUCLEOTIDE_TRUNCATIONS,

        /// <summary>
        /// Protein prediced modifications protein search mode
        /// </summary>
        [DisplayTextResource("E_MATCH_MASS_SETS_ITEM_PREDICTED_MODIFICATIONS")]
        ITEM_PREDICTED_MODIFICATIONS,

        /// <summary>
        /// No Enzyme Digestion
        /// </summary>
        [DisplayTextResource("E_MATCH_MASS_SETS_ITEM_No_ENZYME_DIGESTION")]
        ITEM_NO_ENZYME_DIGESTION,
    }
}
