using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis.MassHunter
{
	/// <summary>
	/// collective informations about how to generate possible compound 
	/// from the given mass list
	/// </summary>
	public interface IChemicalAndIonizationParameters
	{
		/// <summary>
		/// maximal charge consideration
		/// </summary>
		byte MaxChargeCount { get;set;}
		/// <summary>
		/// how to handle isotopes
		/// </summary>
		IsotopeCharacteristics IsotopeCharacteristics { get;set;}
		/// <summary>
		/// what are the possible neutral chemical modifiactions
		/// </summary>
		IList<string> NeutralModifications { get;set;}
		/// <summary>
		/// charge carriers information of positively charged ions
		/// </summary>
		IIonSpeciesGroupingRules IonSpeciesGroupingRulesPositive { get;}
		/// <summary>
		/// charge carriers information of negatively charged ions
		/// </summary>
		IIonSpeciesGroupingRules IonSpeciesGroupingRulesNegative { get;}
		/// <summary>
		/// define masses to look for
		/// </summary>
		ITargetedMassList TargetedMassList { get; }
	}
	/// <summary>
	/// Charge-carrier rules for one ion polarity.
	/// </summary>
	public interface IIonSpeciesGroupingRules
	{
		/// <summary>
		/// charge carriers
		/// </summary>
		IList<UnitChargeCarrier> ChargeCarrierList { get;set;}
		/// <summary>
		/// if there are multiple species with the same charge count, used to define which
		/// the one should be taken as the primary item
		/// </summary>
		string DefaultUnitCharge { get;set;}
	}

	/// <summary>
	/// see also a similar interface defined in BaseTof project 
	/// </summary>
	[System.CLSCompliant(false)]
	public interface IIsotope
	{
		/// <summary>
		/// the retention time when the ion reaches the highest abundance
		/// </summary>
		double RetentionTime { get;}
		/// <summary>
		/// m/z of the ion.
		/// </summary>
		double MZ { get;}
		/// <summary>
		/// a sampling point is counted as saturated when detector can not get enough
		/// samples to reflect the actual abundance of this ion
		/// </summary>
		double Abundance { get;}
		double MaxHeight { get;}
		double RetentionTimePeakWidth { get;}
		/// <summary>
		/// Tells whether the detector saturated on this ion.
		/// </summary>
		bool Saturated { get;}
		float QualityScore { get;}
	}
	/// <summary>
	/// definition for isotope model construction
	/// </summary>
	public enum IsotopeCharacteristics
	{
		/// <summary>
		/// general purpose
		/// </summary>
		Averagine = 0,
		/// <summary>
		/// C, N, O, S, and Halogen
		/// </summary>
		CommonCompound,
		/// <summary>
		/// up to Uranium
		/// </summary>
		AllElements,
		/// <summary>
		/// typically for proteomics, C, H, N, S, C13, N15
		/// </summary>
		Glycan,
		/// <summary>
		/// typically for metabolomics, C, H, N, Li, Na, K, Br
		/// </summary>
		Biological
	}
	/// <summary>
	/// Interface to define target ion list with mass numbers, tolerance, and switch to
	/// specify whether monoisotopic or isotopic mass numbers in the list.
	/// </summary>
	public interface ITargetedMassList
	{
		/// <summary>
		/// list of masses are being looked up usually in the pair
		/// </summary>
		IList<double> MassList { get; set; }
		/// <summary>
		/// Coefficients of the mass tolerance applied to MassList entries.
		/// </summary>
		double[] MassToleranceCoefficients { get; set; }
		/// <summary>
		/// if monoisotopic masses or isotopic masses are used in the list
		/// which determines what is the criterian for searches
		/// </summary>
		bool UseMonoisotopicMass { get; set; }
	}
}
