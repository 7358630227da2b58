/*
 * Holds one library search hit: the matched compound's name, formula, weight, retention time and
 * database IDs, its match scores, its acquisition conditions and its flags.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface ISpectralLibrarySearchHit : ICloneable
    {
        IonPolarity IonPolarity { get; set; }
        MSScanType MSScanType { get; set; }
        double MzOfInterest { get; set; }
        /// <summary>
        /// LibrarySpectrum and TargetSpectrum are read-only here, unlike the rest of the members,
        /// so callers cannot assign them through this interface.
        /// </summary>
        ISpectrum LibrarySpectrum { get; }

        /// <summary>
        /// ISpectralLibrarySearchResult picks hits by this value in SetAsBest and
        /// SetHighlightedHit.
        /// </summary>
        long ID { get; set; }
        bool Best { get; set; }
        string CompoundName { get; set; }
        string Formula { get; set; }
        double MolecularWeight { get; set; }
        double RetentionTime { get; set; }
        string CasId { get; set; }
        string HmpId { get; set; }
        string KeggId { get; set; }
        string LipidId { get; set; }
        string MetlinId { get; set; }
        bool Highlighted { get; set; }
        string LibraryPath { get; set; }
        string Structure { get; set; }
        double MatchFactor { get; set; }
        double ForwardScore { get; set; }
        double ReverseScore { get; set; }
        double CollisionEnergy { get; set; }
        double FragmentorVoltage { get; set; }
        string InstrumentType { get; set; }
        ISpectrum TargetSpectrum { get; }
        string Notes { get; set; }
        string IonSpecies { get; set; }
        string HitFlags { get; set; }
    }
}
