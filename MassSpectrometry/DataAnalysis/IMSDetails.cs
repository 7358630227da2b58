using System;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Description of mass spectrum details.
    /// </summary>
    public interface IMSDetails : IConsistency, ICloneable
    {
        /// <summary>
        /// True if filtered on ion polarity.
        /// </summary>
        bool FilteredOnIonPolarity
        {
            // Each Filtered flag records whether the matching value took part in filtering.
            get;
            set;
        }//end of property FilteredOnIonPolarity

        /// <summary>
        /// True if filtered on ionization mode.
        /// </summary>
        bool FilteredOnIonizationMode
        {
            get;
            set;
        }//end of property FilteredOnIonizationMode

        /// <summary>
        /// True if filtered on fragmentor.
        /// </summary>
        bool FilteredOnFragmentor
        {
            get;
            set;
        }//end of property FilteredOnFragmentor

        /// <summary>
        /// True if filtered on collision energy.
        /// </summary>
        bool FilteredOnCollisionEnergy
        {
            get;
            set;
        }//end of property FilteredOnCollisionEnergy

        /// <summary>
        /// True if filtered on compensation field.
        /// </summary>
        bool FilteredOnCompensationField
        {
            get;
            set;
        }//end of property FilteredOnCompensationField

        /// <summary>
        /// True if filtered on dispersion field.
        /// </summary>
        bool FilteredOnDispersionField
        {
            get;
            set;
        }//end of property FilteredOnDispersionField

        /// <summary>
        /// True if collision energy is dynamic.
        /// </summary>
        bool CollisionEnergyIsDynamic
        {
            // When dynamic, CollisionEnergy may not be one fixed value.
            get;
            set;
        }//end of property CollisionEnergyIsDynamic

        /// <summary>
        /// Collision energy.
        /// </summary>
        double CollisionEnergy
        {
            // Collision energy used, to be read with CollisionEnergyIsDynamic.
            get;
            set;
        }//end of property CollisionEnergy

        /// <summary>
        /// Compensation field.
        /// </summary>
        float CompensationField
        {
            // Float, unlike the double voltages in this interface.
            get;
            set;
        }//end of property CompensationField

        /// <summary>
        /// Dispersion field.
        /// </summary>
        float DispersionField
        {
            get;
            set;
        }//end of property DispersionField

        /// <summary>
        /// True if fragmentor is dynamic.
        /// </summary>
        bool FragmentorIsDynamic
        {
            // When dynamic, FragmentorVoltage may not be one fixed value.
            get;
            set;
        }//end of property FragmentorIsDynamic

        /// <summary>
        /// Fragmentor voltage.
        /// </summary>
        double FragmentorVoltage
        {
            get;
            set;
        }//end of property FragmentorVoltage

        /// <summary>
        /// True if collision energy comes from the acquisition method.
        /// </summary>
        bool IsCollisionEnergyFromAcqMethod
        {
            // True when CollisionEnergy was taken from the acquisition method.
            get;
            set;
        }//end of property IsCollisionEnergyFromAcqMethod

        /// <summary>
        /// True if fragmentor voltage comes from the acquisition method.
        /// </summary>
        bool IsFragmentorVoltageFromAcqMethod
        {
            get;
            set;
        }//end of property IsFragmentorVoltageFromAcqMethod

        /// <summary>
        /// Fragmentation mode.
        /// </summary>
        FragmentationMode FragmentationMode
        {
            get;
            set;
        }//end of property FragmentationMode

        /// <summary>
        /// Ion polarity.
        /// </summary>
        IonPolarity IonPolarity
        {
            get;
            set;
        }//end of property IonPolarity

        /// <summary>
        /// Ionization mode.
        /// </summary>
        IonizationMode IonizationMode
        {
            get;
            set;
        }//end of property IonizationMode

        /// <summary>
        /// Isotope width.
        /// </summary>
        double IsotopeWidth
        {
            get;
            set;
        }//end of property IsotopeWidth

        /// <summary>
        /// MS scan type.
        /// </summary>
        MSScanType MSScanType
        {
            get;
            set;
        }//end of property MSScanType

        /// <summary>
        /// MS stage.
        /// </summary>
        int MSStage
        {
            // MS stage number, for example 2 for MS/MS.
            get;
            set;
        }//end of property MSStage

        /// <summary>
        /// MS storage mode.
        /// </summary>
        MSStorageMode MSStorageMode
        {
            get;
            set;
        }//end of property MSStorageMode

        /// <summary>
        /// MZ ranges of interest.
        /// </summary>
        RangeCollection MZOfInterest
        {
            // m/z ranges of interest as a collection, so more than one range may be given.
            get;
            set;
        }//end of property MZOfInterest

        /// <summary>
        /// Create a deep copy of this object.
        /// </summary>
        /// <returns>Clone.</returns>
        new IMSDetails Clone();

        /// <summary>
        /// Abundance limit.
        /// </summary>
        double AbundanceLimit
        {
            // Abundance limit used during extraction.
            get;
            set;
        }//end of property AbundanceLimit

        /// <summary>
        /// Number of scans for extracting the spectrum.
        /// </summary>
        int NumScanForExtractSpectrum
        {
            // Count of scans used to extract the spectrum.
            get;
            set;
        }//end of property NumScanForExtractSpectrum

        /// <summary>
        /// Charge state.
        /// </summary>
        int ChargeState
        {
            get;
            set;
        }//end of property ChargeState

        /// <summary>
        /// Scan ID.
        /// </summary>
        int ScanID
        {
            // Scan this description comes from.
            get;
            set;
        }//end of property ScanID

        /// <summary>
        /// Parent scan ID.
        /// </summary>
        int ParentScanID
        {
            // Precursor scan of ScanID.
            get;
            set;
        }//end of property ParentScanID

        /// <summary>
        /// True if primary.
        /// </summary>
        bool IsPrimary
        {
            // True when this is the primary description.
            get;
            set;
        }//end of property IsPrimary

        /// <summary>
        /// Writes this object as XML.
        /// </summary>
        /// <param name="writer">Xml writer.</param>
        void WriteXml(XmlWriter writer);
    }
}
