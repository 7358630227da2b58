using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Contains the attributes, relevant to higher levels, of an item of type MSPeak.
    /// </summary>
    public interface IMsPeak : IPeak, ICloneable
    {
        #region Public Properties

        /// <summary>
        /// A value set by a user indicating how close to calculatedMz this peak point is.
        /// This value is expected to be recalculated when property getter is called, but this could only be guaranteed whenever calculatedMz has been set.
        /// </summary>
        double AbsoluteMzDifference
        {
            // Read-only; only dependable after CalculatedMz has been set.
            get;
        }//end of property AbsoluteMzDifference

        /// <summary>
        /// The calculated mz value assigned to this peak.
        /// When CalculatedMzIsAnchor is true, this value will not be re-computed during charge state assignment.
        /// </summary>
        double CalculatedMz
        {
            // Not recomputed during charge assignment while CalculatedMzIsAnchor is true.
            get;
            set;
        }//end of property CalculatedMz

        /// <summary>
        /// Indicates whether the calculatedMz value can be adjusted during a charge state assignment recompute operation.
        /// </summary>
        bool CalculatedMzIsAnchor
        {
            // Set to true to keep CalculatedMz fixed during recomputation.
            get;
            set;
        }//end of property CalculatedMzIsAnchor

        /// <summary>
        /// The charge state calculated for this peak.
        /// </summary>
        int ChargeState
        {
            // Charge found for the peak.
            get;
            set;
        }//end of property ChargeState

        /// <summary>
        /// The name of the compound calculated for this peak.
        /// </summary>
        string CompoundName
        {
            get;
            set;
        }//end of property CompoundName

        /// <summary>
        /// The generated ionspecies calculated for this peak.
        /// </summary>
        string GeneratedFormulaIonSpecies
        {
            get;
            set;
        }

        /// <summary>
        /// The generated molecular formula calculated for this peak.
        /// </summary>
        string GeneratedMolecularFormula
        {
            get;
            set;
        }//end of property GeneratedMolecularFormula

        /// <summary>
        /// The ion species of this MsPeak.
        /// </summary>
        string IonSpecies
        {
            // Read-only here; ReferenceIonSpecies can be set.
            get;
        }//end of property IonSpecies

        /// <summary>
        /// Isotope group number.
        /// </summary>
        int IsotopeCluster
        {
            // Isotope group number.
            get;
            set;
        }//end of property IsotopeCluster

        /// <summary>
        /// The normalized intensity level.
        /// </summary>
        double NormalizedHeightPct
        {
            // Height as a percent of the normalising peak.
            get;
            set;
        }//end of property NormalizedHeightPct

        /// <summary>
        /// The ion species selected by the user as the reference species.
        /// </summary>
        string ReferenceIonSpecies
        {
            get;
            set;
        }//end of property ReferenceIonSpecies

        /// <summary>
        /// The molecular formula selected by the user as the reference molecular formula.
        /// </summary>
        string ReferenceMolecularFormula
        {
            get;
            set;
        }//end of property ReferenceMolecularFormula

        /// <summary>
        /// A relative mass difference factor that indicates how close this peak's radio value is to the calculatedMz value.
        /// </summary>
        double RelativeMzDifference
        {
            // Read-only; relative version of AbsoluteMzDifference.
            get;
        }//end of property RelativeMzDifference

        /// <summary>
        /// Indicates whether or not the this peak was found during a non-saturated part of the measurement.
        /// </summary>
        bool SaturationWarning
        {
            // Read the flag by its name, as a saturation warning; the summary text states the
            // reverse.
            get;
            set;
        }//end of property SaturationWarning

        /// <summary>
        /// The molecular formula (or molecular formulas) that can possibly be assigned to this peak.
        /// </summary>
        string SummaryMolecularFormula
        {
            // May hold more than one formula.
            get;
        }//end of property SummaryMolecularFormula

        /// <summary>
        /// Assigned by compound charge state calculation function, for example, 
        /// store compound charge state's ion species result in this peak list.
        /// </summary>
        string TargetCpdIonSpecies
        {
            // Filled by compound charge state calculation.
            get;
            set;
        }//end of property TargetCpdIonSpecies

        /// <summary>
        /// The calculated molecular formula of this species.
        /// </summary>
        string TargetMolecularFormula
        {
            get;
            set;
        }//end of property TargetMolecularFormula

        /// <summary>
        /// Mass of a particular product ion.
        /// </summary>
        double ProductIonMass
        {
            // Mass of a particular product ion.
            get;
            set;
        }

        /// <summary>
        /// Charge of a particular product ion.
        /// </summary>
        int ProductIonCharge
        {
            get;
            set;
        }

        /// <summary>
        /// Name of a particular product ion.
        /// </summary>
        string ProductIonName
        {
            get;
            set;
        }

        /// <summary>
        /// FormulaPlusIonSpecies.
        /// </summary>
        string FormulaPlusIonSpecies
        {
            // Read-only combination of formula and ion species.
            get;
        }

        /// <summary>
        /// Neutral Loss Formula.
        /// </summary>
        string NeutralLossFormula
        {
            get;
            set;
        }

        /// <summary>
        /// Mass of a particular compound neutral losses.
        /// </summary>
        double NeutralLossMass
        {
            // Read-only; follows from NeutralLossFormula.
            get;
        }

        /// <summary>
        /// Type of observed ion.
        /// </summary>
        ObservedIonType ObservedIonType
        {
            // Type of the observed ion.
            get;
            set;
        }

        #endregion Public Properties
    }
}
