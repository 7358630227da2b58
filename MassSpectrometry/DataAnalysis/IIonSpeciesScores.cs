/*
 * Holds an ion species label with its score values; the new Clone gives callers a typed copy
 * without casting.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IIonSpeciesScores : ICloneable
    {
        string Species { get; set; }
        double AbundWtdMsScore { get; set; }
        double MassScore { get; set; }
        double AbundanceScore { get; set; }
        double SpacingScore { get; set; }
        double MsScore { get; set; }

        new IIonSpeciesScores Clone();
    }
}
