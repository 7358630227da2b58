/*
 * Declares the interface contracts that connect the data-analysis layer. They cover reading from
 * an opened data file, XY data objects with their stores, limits and peak lists, parameter objects
 * with defaults and limits, and nested result lists for database searches and formula calculation.
 * No behaviour lives here: each interface only fixes the members an implementation must supply.
 * Results nest as lists of lists. Search results hold hit lists that hold hits, and formula
 * results hold formula lists that hold formulas that hold per-peak details. Many interfaces
 * redeclare Clone with new, so a copy comes back typed as the same interface instead of object.
 */
using System.Xml;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System;
using Agilent.MassSpectrometry.DataAnalysis;
using ColorF = System.Drawing.Color;
using RectangleF = System.Drawing.RectangleF;
using System.Collections;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization.Formatters.Binary;
using System.Drawing;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Middle level of the search-result nesting: ICpdDbSearchResults holds these lists, and each
    /// list holds ICpdDbSearchHit items. Beside the list members it adds summary values, ids,
    /// counts and lookups, and it inherits change notification and delay-time adjustment from its
    /// base interfaces.
    /// </summary>
    public interface ICpdDbSearchHitList : ICoreList<ICpdDbSearchHit>, IList<ICpdDbSearchHit>, ICollection<ICpdDbSearchHit>, IEnumerable<ICpdDbSearchHit>, IEnumerable, ICloneable, IConsistency, IChangeNotify, IConvertibleValueContainer, IAdjustDelayTime
    {
        /// <summary>
        /// The Best strings are get-only, so callers cannot write them directly, unlike the counts
        /// and identifiers below, which have setters.
        /// </summary>
        string BestCompoundName { get; }
        string BestIonSpecies { get; }
        string BestFormulaOfMz { get; }
        int CommonHitCount { get; set; }
        string DatabaseName { get; set; }
        string DatabaseVersion { get; set; }
        int HitCount { get; set; }
        int ID { get; set; }
        double Mz { get; set; }
        int UniqueHitCount { get; set; }
        string BestFormulaOfM { get; }

        /// <summary>
        /// Redeclared with new, so a caller holding this interface gets IResultAttributeDefinitions
        /// under this name. An implementation that also meets a base member of the same name may
        /// need explicit interface implementations.
        /// </summary>
        new IResultAttributeDefinitions ItemAttributeDefinitions
        {
            get;
        }

        new IResultAttributeDefinitions ListAttributeDefinitions
        {
            get;
        }

        /// <summary>
        /// Hides ICloneable.Clone, which returns object, so callers get a typed hit list without a
        /// cast. Implementations must still provide the object-returning Clone as well.
        /// </summary>
        new ICpdDbSearchHitList Clone();


        /// <summary>
        /// Looks a hit up by an integer identifier, not by list position, so ids and indexes need
        /// not match.
        /// </summary>
        ICpdDbSearchHit GetById(int id);
        ICpdDbSearchHit BestHit { get; }
        /// <summary>
        /// Takes a compound id rather than an index, so it pairs with GetById and not with the list
        /// indexer.
        /// </summary>
        void SetAsBest(int cpdId);
        /// <summary>
        /// Keyed by DataValueType, so each kind of value can carry its own units and precision
        /// instead of one setting for the whole list.
        /// </summary>
        IUnitsAndPrecision UnitsAndPrecision(DataValueType dvType);


    }
    /// <summary>
    /// One detail row with measured Mz and Height beside CalculatedMz and CalculatedHeight.
    /// Difference, RelativeDifference and the percent values are get-only, so their values must
    /// come from the implementation, not from callers.
    /// </summary>
    public interface ICpdDbSearchMsDetail : IConsistency, IChangeNotify, IConvertibleValueContainer, ICloneable
    {
        double CalculatedHeight { get; set; }
        double CalculatedHeightPercent { get; }
        double CalculatedMz { get; set; }
        double Difference { get; }
        double Height { get; set; }
        double HeightPercent { get; }
        int ID { get; set; }
        double Mz { get; set; }
        double RelativeDifference { get; }
        new ICpdDbSearchMsDetail Clone();

        IResultAttributeDefinitions ListAttributeDefinitions { get; }

        IUnitsAndPrecision UnitsAndPrecision(DataValueType dvType);
    }
    /// <summary>
    /// Top of the search-result nesting, holding ICpdDbSearchHitList items. It also meets the
    /// ICalculatorResults and IResult contracts, so it can be passed wherever those are expected.
    /// </summary>
    public interface ICpdDbSearchResults : ICoreList<ICpdDbSearchHitList>, IList<ICpdDbSearchHitList>, ICollection<ICpdDbSearchHitList>, IEnumerable<ICpdDbSearchHitList>, IEnumerable, IConsistency, IChangeNotify, ICalculatorResults, IResult, IConvertibleValueContainer, IAdjustDelayTime, ICloneable
    {
        void ClearHighlights();
        new ICpdDbSearchResults Clone();
        /// <summary>
        /// Declared with new, so for a caller holding this interface the lookup returns an
        /// ICpdDbSearchHitList.
        /// </summary>
        new ICpdDbSearchHitList GetById(int id);
        /// <summary>
        /// These return bool, unlike the void SetAsBest on ICpdDbSearchHitList, so callers can
        /// check the outcome.
        /// </summary>
        bool SetAsHighlighted(int hitId);
        bool SetAsBest(int hitId);
    }
    /// <summary>
    /// Passed with a compound to IFindCompounds.GetCpdDataObjects, and exposes nothing but a
    /// System.Type for the algorithm.
    /// </summary>
    public interface ICpdDetails
    {
        Type AlgorithmType { get; }
    }
    /// <summary>
    /// Every member is get-set, so the object is a mutable bag of fragment settings, arrays and
    /// flags that the caller fills in.
    /// </summary>
    public interface ICpdFragmentDetails
    {
        FragIonProcessInfo[] FragIonProcessInfo { get; set; }
        double[] XArrayMaster { get; set; }

        double[] FVHighE { get; set; }
        double[] CEHighE { get; set; }


        DeviceType DevType { get; set; }
        bool bMultipleCEs { get; set; }

        DesiredMSStorageType MSStorageType { get; set; }

        bool BConfirmBasedOnAbsNum { get; set; }
        int NumOfConfFragRequired { get; set; }
        int TotalConsolidatedFragIons { get; set; }
        double ConfirmPercentThreshold { get; set; }

        bool bMolecularIonOptional { get; set; }

        bool bUseRefIon { get; set; }
    }
    public interface ICpdMSMSDetails
    {
        /// <summary>
        /// Returns a jagged array for one polarity. Each inner array is its own set of
        /// IMsMsScanInfo, and inner arrays may differ in length.
        /// </summary>
        IMsMsScanInfo[][] MsMsScanInfo(IonPolarity polarity);
    }
    /// <summary>
    /// One found compound with its key chromatogram and the FX data tied to it.
    /// IFindCpdResults.CpdResultList holds these.
    /// </summary>
    public interface ICpdResult
    {
        ICompound Compound { get; set; }
        IChromatogram KeyChromatogram { get; set; }
        ICoreList<IFXData> FxDataList { get; set; }
        int PeakKey { get; set; }


    }
    /// <summary>
    /// Factory for ICoreList&lt;IFXData&gt;. IFindCompounds keeps one in its settable
    /// FXDataCoreListCreator property, so whoever sets that property chooses the list
    /// implementation.
    /// </summary>
    public interface ICreateFXDataList
    {
        ICoreList<IFXData> CreateFXCoreList();
    }
    /// <summary>
    /// A method kept in a directory: ReadMethod and WriteMethod take a directory path, and
    /// parameter sets are reached through a string-keyed indexer. ContentEquals is a separate
    /// comparison from object.Equals.
    /// </summary>
    public interface IDAMethod : ICloneable
    {
        bool ContentEquals(IDAMethod toComapre);
        string OriginalMethodLocation { get; set; }
        bool ExactCopyOfOriginal { get; set; }
        string MethodName { get; set; }
        void ReadMethod(string methodDirPath);
        void WriteMethod(string methodDirPath);
        /// <summary>
        /// Get-only, unlike OriginalMethodLocation, so only the implementation changes it.
        /// </summary>
        string MethodDirectoryPath { get; }
        bool Persisted { get; }
        /// <summary>
        /// Indexed by usage key. Whether an unknown key returns null or throws is left to the
        /// implementation.
        /// </summary>
        IParameterSet this[string usageKey] { get; set; }
        bool IsFactoryInstalledMethod { get; }
    }
    /// <summary>
    /// Plain get-set record of a nucleotide, with its kind given as E_ITEMTYPE.
    /// </summary>
    public interface IDNANucleotide
    {
        string DNANucleotideFormula { get; set; }
        string DNANucleotideName { get; set; }
        string DNANucleotideSymbol { get; set; }
        E_ITEMTYPE DNANucleotideType { get; set; }
    }
    public interface IDNAPointMutation
    {
        E_ITEMTYPE DNAMutationType { get; set; }
        /// <summary>
        /// FromAA and ToAA are free strings; the contract sets no format for them.
        /// </summary>
        string FromAA { get; set; }


        string ToAA { get; set; }
    }
    /// <summary>
    /// Adds file-level members to the inherited chromatogram, spectrum, sample, actuals and
    /// calibration readers. These cover opening, refreshing and closing, time segments, scan
    /// records, delay times and scan rejection flags. BaseDataAccess exposes the underlying
    /// IBDADataAccess.
    /// </summary>
    public interface IDataAccess : IReadChromatogram, IReadSpectra, ISample, IActuals, IUserCalibration
    {
        bool OpenDataFile(string filename);
        /// <summary>
        /// This overload adds bOptimizeFileHandling. Both overloads return bool to report whether
        /// the file opened.
        /// </summary>
        bool OpenDataFile(string filename, bool bOptimizeFileHandling);
        void CloseDataFile();
        /// <summary>
        /// Gives two answers from one call: the bool result, and isNewDataPresent through out,
        /// which every implementation must assign before returning.
        /// </summary>
        bool RefreshDataFile(out bool isNewDataPresent);
        bool IsAcquisitionStatusComplete();
        void SetUnitValue(IPSetUnits psetUnits);
        RangeCollection GetTimeSegmentRanges();
        DoubleParameterLimit MassRangesOverallLimit { get; }
        IBDAFileInformation FileInformation { get; }
        string DataFileName { get; }
        IPSetUnits DataUnit { get; }
        IAcqMetaData AcquisitionMetaData { get; }
        IBdaMsScanRecordCollection GetDataDependentScanInfo();
        bool IsDataDependentScanInfoPresent();
        void UpdateDelayInformation(IPSetDeviceDelayInfo psetDeviceDelay);
        /// <summary>
        /// Try-style call: a bool result plus the delay in dDelay, which must be assigned even when
        /// the method returns false.
        /// </summary>
        bool GetMsDeviceDelayTime(out double dDelay);
        IBdaMsScanRecordCollection GetScanRecordsInfo(MSScanType scanType);
        /// <summary>
        /// Get-set DataTable. Clearing and persisting it are separate calls below.
        /// </summary>
        DataTable ScanRejectionFlagValueTable { get; set; }
        void ClearScanRejectionFlagValueTable();
        void PersistScanRejectionFlagValueTable();
        /// <summary>
        /// As a Dictionary, each double key appears once, so two names at exactly the same key
        /// cannot both be returned for one segment.
        /// </summary>
        Dictionary<double, string> GetElementNameCollection(int timesegmentID);
        /// <summary>
        /// Returns the segment's range and passes the scan count back through out. It takes ids of
        /// the kind GetTimeSegmentsIDArray returns.
        /// </summary>
        IRange GetTimeSegmentDetails(int timesegmentID, out int numOfScans);
        int[] GetTimeSegmentsIDArray();
        string SchemaDefaultDirectory { get; set; }
        DesiredMSStorageType DesiredMSStorageTypeToUse { get; set; }
        bool IsFileOpen();
        IBDADataAccess BaseDataAccess { get; }
    }
    /// <summary>
    /// Pairs an IDataItem with the DataAction to apply to it, on top of IActionItem.
    /// </summary>
    public interface IDataActionItem : IActionItem
    {
        IDataItem DataItem { get; }
        DataAction Action { get; }
    }
    /// <summary>
    /// Identifies an item by parent, item and data-source ids plus type and group. It carries
    /// display preferences and a string-keyed dictionary of overrides.
    /// </summary>
    public interface IDataItem
    {
        int ParentID { get; }
        int ItemID { get; }
        int DataSourceID { get; }
        ItemType ItemType { get; }
        ItemGroup ItemGroup { get; }

        /// <summary>
        /// Both are plain object, so callers must cast them. The contract does not say how DataObj
        /// and InnerDataObject relate.
        /// </summary>
        object DataObj { get; }
        object InnerDataObject { get; }

        IDisplayPreferences DisplayPreferences { get; }

        /// <summary>
        /// Returns an ItemOrder rather than an int, so it does not match IComparable or
        /// Comparison&lt;T&gt;, and sort helpers need an adapter to use it.
        /// </summary>
        ItemOrder Order(IDataItem op2);
        Dictionary<string, IDisplayPreferences> DisplayPreferencesOverrides { get; }
    }
    public interface IDataItemUtilities
    {
        /// <summary>
        /// Builds one IBDAFileInformation from several items. The result for an empty array is left
        /// to the implementation.
        /// </summary>
        IBDAFileInformation CombinedFileInformation(IDataItem[] sources);
    }
    /// <summary>
    /// SourceName and SourceTitle are get-only beside the settable SourcePath and DataSourceType.
    /// WriteXml writes onto an XmlWriter the caller supplies.
    /// </summary>
    public interface IDataSource : IConsistency, ICloneable
    {
        DataSourceType DataSourceType { get; set; }
        string SourcePath { get; set; }

        string SourceName { get; }
        string SourceTitle { get; }
        void WriteXml(XmlWriter writer);
    }
    /// <summary>
    /// Units and value types for both axes, all settable, with a typed Clone.
    /// </summary>
    public interface IDataUnits : IConsistency, ICloneable
    {
        DataUnit XUnit { get; set; }
        DataUnit YUnit { get; set; }
        DataValueType XValueType { get; set; }
        DataValueType YValueType { get; set; }

        new IDataUnits Clone();

    }
    /// <summary>
    /// ActiveDataView can be set, while IsVisibleInActiveDataView can only be read.
    /// </summary>
    public interface IDataViewDependent
    {
        DataView ActiveDataView { get; set; }
        bool IsVisibleInActiveDataView { get; }
    }
    /// <summary>
    /// Adds mass values to IMsPeak. MassDifference is get-only and cannot be assigned by callers.
    /// </summary>
    public interface IDeconvolutedIonSetMsPeak : IMsPeak, IPeak, ICloneable
    {
        double CalculatedMass { get; set; }
        double Mass { get; set; }

        double MassDifference { get; }
    }
    /// <summary>
    /// Extends IMsPeak with width, X bounds, area and fit statistics. FitScore is an int; the other
    /// members are double.
    /// </summary>
    public interface IDeconvolutedMsPeak : IMsPeak, IPeak, ICloneable
    {
        double Width { get; set; }
        int FitScore { get; set; }
        double StartX { get; set; }
        double EndX { get; set; }
        double Area { get; set; }
        double Significance { get; set; }
        double Uncertainty { get; set; }
        double MaximumEntropyPeakHeight { get; set; }
    }
    public interface IDelayTimeContainer
    {
        /// <summary>
        /// The two overloads take either a full IPSetDeviceDelayInfo or a single delay value. Both
        /// return bool, so callers can tell whether the adjustment was applied.
        /// </summary>
        bool AdjustToDelay(IPSetDeviceDelayInfo delayTimes);


        bool AdjustToDelay(double newDelay);
    }
    /// <summary>
    /// Combines a mining algorithm, a data source and a get-only DelayTime. WriteXml writes to a
    /// supplied XmlWriter, as IDataSource.WriteXml does.
    /// </summary>
    public interface IDescription : IConsistency, ICloneable, IConvertibleValueContainer
    {
        CpdMiningAlgorithm CpdMiningAlgorithm { get; set; }
        IDataSource DataSource { get; set; }

        new IDescription Clone();
        void WriteXml(XmlWriter writer);
        double DelayTime { get; }

    }
    /// <summary>
    /// DeviceType and OrdinalNumber are get-only, which fixes the device an instance describes,
    /// while Used, Delay and RT stay editable.
    /// </summary>
    public interface IDeviceDelayInfo : ICloneable
    {
        DeviceType DeviceType { get; }
        int OrdinalNumber { get; }

        bool Used { get; set; }
        double Delay { get; set; }
        double RT { get; set; }

        new IDeviceDelayInfo Clone();
        /// <summary>
        /// A typed overload beside object.Equals. Code that calls object.Equals or relies on
        /// hashing does not reach it unless an implementation routes there.
        /// </summary>
        bool Equals(IDeviceDelayInfo other);

    }
    /// <summary>
    /// Wraps IDeviceDelayInfo as a parameter with Value and DefaultValue, and also exposes Delay,
    /// RetentionTime and Used directly. The two string methods give text forms of the retention
    /// time and the delay.
    /// </summary>
    public interface IDeviceDelayInfoParameter : IParameter, ICollectionElement, ICloneable, IConvertibleValueContainer
    {
        IDeviceDelayInfo DefaultValue { get; set; }
        IDeviceDelayInfo Value { get; set; }

        DeviceType DeviceType { get; }
        int OrdinalNumber { get; }
        double Delay { get; set; }
        double RetentionTime { get; set; }
        bool Used { get; set; }

        string RTValueString();
        string DelayValueString();
        bool Equals(IDeviceDelayInfoParameter other);
        new IDeviceDelayInfoParameter Clone();
    }
    /// <summary>
    /// Pairs a referenced and a sample ICompound with a ratio, averaged mass and retention time,
    /// direction, label and Found value. Every member is get-only, so instances are filled by their
    /// implementation.
    /// </summary>
    public interface IDifferentialCompound : IResultAttributeDefinitions, IResultAttributes, IConvertibleValueContainer, ICloneable
    {
        ICompound ReferencedCompound { get; }
        ICompound SampleCompound { get; }
        int CompoundID { get; }
        double AbundanceRatio { get; }
        double AverageMass { get; }
        double AverageRetentionTime { get; }

        FoldChangeDirection UpDownRegulation { get; }
        string CompoundLabel { get; }
        Found Found { get; }
    }
    /// <summary>
    /// List of differential compounds with one IUnitDictionary for the whole list.
    /// </summary>
    public interface IDifferentialCompoundList : ICloneable, IList<IDifferentialCompound>, ICollection<IDifferentialCompound>, IEnumerable<IDifferentialCompound>, IEnumerable
    {
        IUnitDictionary UnitDictionary { get; }
    }

    public interface IDisplayPreferences : IConsistency, ICloneable
    {
        /// <summary>
        /// Get-only, unlike LineDefinition, so callers cannot assign the color through this
        /// interface.
        /// </summary>
        ColorF PrimaryColor { get; }
        ILineDefinition LineDefinition { get; set; }
        bool Highlighted { get; set; }
        CheckMarkStatus CheckMarkStatus { get; set; }
        ValidationStatus ValidationStatus { get; set; }
        String Description { get; set; }
        bool Exhibit { get; set; }
        new IDisplayPreferences Clone();
        IconStatus IconStatus { set; get; }
        int DisplayGroup { get; set; }
    }
    /// <summary>
    /// List-valued parameter. Limits is read-only and changes only through SetLimits, and
    /// IsValueValid judges a whole list at once.
    /// </summary>
    public interface IDoubleListParameter : IParameter, ICollectionElement, ICloneable
    {
        ICoreList<double> DefaultValue { get; set; }
        ICoreList<double> Value { get; set; }

        DoubleParameterLimit Limits { get; }

        void SetLimits(DoubleParameterLimit limits);

        bool IsValueValid(ICoreList<double> value);
        bool Equals(IDoubleListParameter other);
        new IDoubleListParameter Clone();
    }
    /// <summary>
    /// Scalar counterpart of IDoubleListParameter with the same Limits and SetLimits split.
    /// IsValueValid lets callers test a double before assigning Value, since the contract leaves
    /// the setter's handling of invalid input to implementations.
    /// </summary>
    public interface IDoubleParameter : IParameter, ICollectionElement, ICloneable, IConvertibleValueContainer
    {
        bool IsValueValid(double value);
        DoubleParameterLimit Limits { get; }
        void SetLimits(DoubleParameterLimit limits);
        double Value { get; set; }
        double DefaultValue { get; set; }
        bool Equals(IDoubleParameter other);
        new IDoubleParameter Clone();
    }
    /// <summary>
    /// Plain get-set record of an element's name, symbol, three masses and an E_ITEMTYPE.
    /// </summary>
    public interface IElement
    {
        double ElementApexMass { get; set; }
        double ElementAvgMass { get; set; }
        double ElementMonoMass { get; set; }
        string ElementName { get; set; }
        string ElementSymbol { get; set; }
        E_ITEMTYPE ElemetType { get; set; }
    }
    /// <summary>
    /// MinimumNumber and MaximumNumber are long. IsValid checks the instance, and the contract does
    /// not say whether a minimum above the maximum is accepted.
    /// </summary>
    public interface IElementLimit : ICloneable
    {
        string Element { get; set; }
        long MinimumNumber { get; set; }
        long MaximumNumber { get; set; }
        bool IsValid();
        new IElementLimit Clone();
        bool Equals(IElementLimit other);
    }
    /// <summary>
    /// Parameter whose value is a list of IElementLimit objects, with typed Equals and Clone.
    /// </summary>
    public interface IElementLimitListParameter : IParameter, ICollectionElement, ICloneable
    {
        ICoreList<IElementLimit> DefaultValue { get; set; }
        ICoreList<IElementLimit> Value { get; set; }
        bool Equals(IElementLimitListParameter other);
        new IElementLimitListParameter Clone();
    }
    /// <summary>
    /// Generic parameter over T, with EnumType reporting a System.Type. IsValueValid takes object
    /// rather than T, so a boxed or untyped value can be tested before it is assigned to Value.
    /// </summary>
    public interface IEnumParameter<T> : IParameter, ICollectionElement, ICloneable
    {
        System.Type EnumType { get; }
        bool IsValueValid(object value);
        T Value { get; set; }
        T DefaultValue { get; set; }
        string LocalizedValueString { get; }
        bool Equals(IEnumParameter<T> other);
        new IEnumParameter<T> Clone();
    }
    /// <summary>
    /// The main XY data object. Its points live in XYStore, with limits, description, peak list,
    /// noise result, processing history and normalization info attached to it. IFindPeaks.FindPeaks
    /// takes one of these as input.
    /// </summary>
    public interface IFXData : IXYData, IConsistency, ICloneable, IConvertibleValueContainer, IUnitsConverter
    {
        new IFXData Clone();

        /// <summary>
        /// Settable store. IFXData also exposes its own Limits of the same type as IFXStore.Limits,
        /// and the contract does not say whether the two are one instance.
        /// </summary>
        IFXStore XYStore { get; set; }
        IFXLimits Limits { get; }
        IDescription Description { get; }
        IPeakList PeakList { get; set; }
        INoiseResult NoiseResult { get; set; }
        double SamplingPeriod { get; set; }
        string Title2 { get; }

        bool ClearResults();

        IXYProcessingHistory XYProcessingHistory { get; set; }
        bool CheckDescriptionType(IDescription description);
        /// <summary>
        /// Try-style lookup: returns bool and gives the X of the maximum in the range through
        /// xValue, which must always be assigned.
        /// </summary>
        bool XOfMaximumInRange(IRange range, out double xValue);
        /// <summary>
        /// Declared with new, so callers holding IFXData see this get-set DelayTime in place of any
        /// same-named inherited member.
        /// </summary>
        new double DelayTime { get; set; }
        bool Manufactured { get; }
        void RemoveCompoundInformation();
        void WriteFile(string filePath, string delimitor, bool appendData);
        void WriteXML(XmlWriter writer);

        INormalizationInfo NormalizationInfo { get; }


        /// <summary>
        /// NormalizationInfo is get-only, and this is the only member here that takes an
        /// INormalizationInfo.
        /// </summary>
        void CopyNormalizationInfoFrom(INormalizationInfo info);

        double FindBaselineAdjustedYMax(IRange range);
        IResultList ResultList { get; set; }
    }
    /// <summary>
    /// Extends IXYLimits with the X at the maximum Y and measured X bounds, all settable.
    /// </summary>
    public interface IFXLimits : IXYLimits, IConsistency, ICloneable
    {
        double XAtMaxY { get; set; }
        double MeasuredXMin { get; set; }
        double MeasuredXMax { get; set; }
        new IFXLimits Clone();
    }
    /// <summary>
    /// Point storage behind IFXData.XYStore. IndexAtX maps an X to an index under a ClosestType
    /// rule, and YMinIndex and YMaxIndex return an index between two point indexes rather than a Y
    /// value.
    /// </summary>
    public interface IFXStore : IXYStore, IConsistency, ICloneable, IConvertibleValueContainer
    {
        IFXLimits Limits { get; }

        float DefaultYValue { get; set; }
        double XUncertainty { get; set; }
        UncertaintyType UncertaintyType { get; set; }
        RangeCollection ContiguousXRanges { get; }
        int IndexAtX(double x, ClosestType closeType);
        int YMinIndex(int minPoint, int maxPoint);
        int YMaxIndex(int minPoint, int maxPoint);
        new IFXStore Clone();
    }
    /// <summary>
    /// One candidate as a list of IMsPeakInfo, carrying database fields, a target formula and mass,
    /// and several scores.
    /// </summary>
    public interface IFbfResult : IList<IMsPeakInfo>, ICollection<IMsPeakInfo>, IEnumerable<IMsPeakInfo>, IEnumerable, ICloneable
    {
        DataUnit AcqTimeUnit { get; }
        double AverageObservedMass { get; }
        bool Best { get; set; }
        string BareCompoundName { get; }
        string BareFormula { get; }


        /// <summary>
        /// Get-only, while the IonSpeciesScores array below is settable, so callers cannot assign
        /// the best entry directly.
        /// </summary>
        IIonSpeciesScores BestIonSpeciesScores { get; }
        new IFbfResult Clone();
        string DbCasId { get; set; }
        string DbCompoundName { get; set; }
        string DbDigestEnzyme { get; set; }
        string DbHmpId { get; set; }
        string DbKeggId { get; set; }
        string DbLinks { get; set; }
        string DbLipidId { get; set; }
        string DbLocation { get; set; }
        double DbMass { get; set; }
        string DbMetlinId { get; set; }
        string DbModifications { get; set; }
        string DbNotes { get; set; }
        string DbPredictedModifications { get; set; }
        double DbRT { get; set; }
        string DbSequence { get; set; }
        string DbSequenceName { get; set; }
        string DbSequenceType { get; set; }
        string DbStructure { get; set; }
        string DbSwissProtId { get; set; }
        int DbCompoundId { get; set; }
        bool HasDbValues { get; }
        int ID { get; set; }
        string ReferenceRetentionTimeAvailable { get; }

        IonPolarity IonPolarity { get; set; }
        IIonSpeciesScores[] IonSpeciesScores { get; set; }

        double IsotopeAbundanceScore { get; set; }
        double IsotopeSpacingScore { get; set; }

        double MassScore { get; set; }
        double MatchScore { get; set; }
        double RetentionTimeScore { get; set; }

        string TargetFormula { get; set; }
        double TargetMass { get; set; }
    }
    /// <summary>
    /// List of IFbfResult. GetById and SetAsBest take the int id of IFbfResult.ID, not a list
    /// index.
    /// </summary>
    public interface IFbfResultList : IList<IFbfResult>, ICollection<IFbfResult>, IEnumerable<IFbfResult>, IEnumerable, ICloneable, IResult
    {
        IFbfResult BestHit { get; }

        IFbfResult BestOrFirstHit { get; }

        IFbfResult GetById(int id);

        void SetAsBest(int id);
    }
    /// <summary>
    /// Builds extraction requests both ways. A spectrum request comes from chromatograms,
    /// optionally with retention-time ranges. A chromatogram request comes from spectra, using an
    /// existing request, a type with mass ranges, or a wavelength range.
    /// </summary>
    public interface IFilterPropagator
    {
        IPSetExtractSpectrum CreateSpectrumRequest(DesiredMSStorageType desiredStorageType, IChromatogram[] sourceChromatograms, RangeCollection retentionTimeRanges);
        IPSetExtractSpectrum CreateSpectrumRequest(DesiredMSStorageType desiredStorageType, IChromatogram sourceChromatogram);
        IPSetExtractChrom CreateChromatogramRequest(IPSetExtractChrom psetExtractChrom, ISpectrum[] sourceSpectra);
        IPSetExtractChrom CreateChromatogramRequest(ChromType chromatogramType, RangeCollection includeMassRanges, ISpectrum[] sourceSpectra);
        IPSetExtractChrom CreateChromatogramRequest(IRange signalWavelength, ISpectrum[] sourceSpectra);
    }
    /// <summary>
    /// FindCompounds turns an IFindCompoundsParameters into IFindCpdResults. GetCpdDataObjects
    /// returns a plain List of IFXData for one compound, given its details, a CpdDataObjectType,
    /// data access and result options.
    /// </summary>
    public interface IFindCompounds
    {
        IFindCpdResults FindCompounds(IFindCompoundsParameters findParameters);
        ICreateFXDataList FXDataCoreListCreator { get; set; }
        List<IFXData> GetCpdDataObjects(ICompound compound, ICpdDetails details, CpdDataObjectType type, IDataAccess dataAccess, IParameterSet resultOptions);
    }
    public interface IFindCompoundsParameters
    {
        /// <summary>
        /// DataAccess supplies the data the find runs on. The two First numbers are settable
        /// starting values.
        /// </summary>
        int FirstCompoundNumber { get; set; }
        string AnalysisFileName { get; set; }
        IDataAccess DataAccess { get; set; }
        int FirstGroupNumber { get; set; }
    }
    public interface IFindCpdResults
    {
        /// <summary>
        /// Per-compound results, overall chromatograms and group raw spectra are kept as separate
        /// core lists, next to a settable error string.
        /// </summary>
        ICoreList<ICpdResult> CpdResultList { get; set; }
        ICoreList<IChromatogram> OverallChromatograms { get; set; }
        ICoreList<IFXData> GrpRawSpectra { get; set; }
        int MaxUsedGroupNumber { get; set; }
        string ErrorMessage { get; set; }
    }
    /// <summary>
    /// FindPeaks returns its list through out, so every implementation must assign it. ManualPeak
    /// takes the list by ref, so an existing list goes in and the caller's variable may be
    /// replaced.
    /// </summary>
    public interface IFindPeaks
    {
        void FindPeaks(IFXData data, IFindPeaksParameters parameters, out IPeakList peakList);
        bool SupportsManualPeakFinding { get; }
        IPeak ManualPeak(IFXData data, IFindPeaksParameters parameters, ref IPeakList peakList);
    }
    public interface IFindPeaksParameters
    {
        /// <summary>
        /// Looks a set up by System.Type. What it returns when nothing matches is left to
        /// implementations.
        /// </summary>
        IParameterSet ParameterSetByType(Type desiredType);
        List<IParameterSet> ParameterSets { get; set; }

        IPSetPeakFilter PeakFilterParameters { get; set; }
    }
    /// <summary>
    /// One candidate formula, itself a list of IFormulaMsDetail, with masses, scores, Best and
    /// Highlighted flags. MS/MS details are offered both as a List and as a DataSet. ID is Int64,
    /// while GetById takes an int.
    /// </summary>
    public interface IFormula : ICoreList<IFormulaMsDetail>, IList<IFormulaMsDetail>, ICollection<IFormulaMsDetail>, IEnumerable<IFormulaMsDetail>, IEnumerable, IConsistency, IChangeNotify, IConvertibleValueContainer, ICloneable
    {
        new IResultAttributeDefinitions ItemAttributeDefinitions
        {
            get;
        }

        new IResultAttributeDefinitions ListAttributeDefinitions
        {
            get;
        }

        IUnitsAndPrecision UnitsAndPrecision(DataValueType dvType);

        double AbsoluteRelativeDifference { get; }
        double Coverage { get; set; }
        double CalculatedMass { get; set; }
        double CalculatedMz { get; set; }
        double CrossSpeciesScore { get; set; }
        double Difference { get; }
        double DoubleBondEquivalent { get; set; }
        string MolecularFormula { get; set; }
        Int64 ID { get; set; }
        string IonFormula { get; set; }
        double IsotopeAbundanceMatch { get; set; }
        double IsotopeSpacingMatch { get; set; }
        double MassMatch { get; set; }
        double Mass { get; set; }
        double Mz { get; set; }
        double FragmentMatchScore { get; set; }
        double MatchScore { get; set; }
        double OverallMatchScore { get; set; }
        double RelativeDifference { get; }
        bool Best { get; set; }
        /// <summary>
        /// Returns a formula string for the given ion species, so one IFormula can answer for
        /// several species.
        /// </summary>
        string MolecularFormulaOfSpecies(ISpeciesDefinition ionSpecies);
        bool Highlighted { get; set; }
        new IFormula Clone();
        IFormulaMsDetail GetById(int id);
        List<IFormulaMsMsDetail> MsMsDetails { get; set; }
        DataSet MsMsDataSet { get; }
    }
    /// <summary>
    /// Top of the formula nesting, holding IFormulaList items. Highlighting and selection take a
    /// formula string, while GetById takes an int. Two get-only properties each pick one list.
    /// </summary>
    public interface IFormulaCalculatorResults : ICoreList<IFormulaList>, IList<IFormulaList>, ICollection<IFormulaList>, IEnumerable<IFormulaList>, IEnumerable, IConsistency, IChangeNotify, ICalculatorResults, IResult, IConvertibleValueContainer, IAdjustDelayTime, ICloneable
    {
        void ClearHighlights();
        bool SetAsHighlighted(string formula);
        bool SetAsSelected(string formula);
        IFormulaList FirstListWithBest { get; }
        IFormulaList MostAbundantWithBest { get; }
        new IFormulaCalculatorResults Clone();
        IFormulaList GetById(int id);
    }
    /// <summary>
    /// Extends ISpecialMsPeakResults with a target formula, a target mass and database fields. The
    /// contract does not define the decoration that BareString removes.
    /// </summary>
    public interface IFormulaConfirmResults : ISpecialMsPeakResults, IResult, ICloneable
    {
        new IFormulaConfirmResults Clone();
        string TargetFormula { get; set; }
        double TargetMass { get; set; }
        bool HasDbValues { get; }
        double DbRT { get; set; }
        double DbMass { get; set; }
        string DbCompoundName { get; set; }
        string DbNotes { get; set; }
        string DbCasId { get; set; }
        string DbHmpId { get; set; }
        string DbKeggId { get; set; }
        string DbLipidId { get; set; }
        string DbMetlinId { get; set; }
        double MatchScore { get; set; }
        double AverageObservedMass { get; }

        string BareString(string decoratedString);

    }
    /// <summary>
    /// Middle of the formula nesting, holding IFormula items. SetAsBest and RemoveFormula take the
    /// formula string, while GetById takes an int.
    /// </summary>
    public interface IFormulaList : ICoreList<IFormula>, IList<IFormula>, ICollection<IFormula>, IEnumerable<IFormula>, IEnumerable, IConsistency, IChangeNotify, IConvertibleValueContainer, ICloneable
    {
        new IResultAttributeDefinitions ItemAttributeDefinitions
        {
            get;
        }

        new IResultAttributeDefinitions ListAttributeDefinitions
        {
            get;
        }

        IUnitsAndPrecision UnitsAndPrecision(DataValueType dvType);

        double Abundance { get; }
        string MolecularFormula { get; }
        string FormulaOfM { get; }
        Int64 ID { get; set; }
        double Mz { get; set; }
        string IonSpecies { get; }


        new IFormulaList Clone();

        IFormula GetById(int id);

        void SetAsBest(string formula);
        IFormula BestFormula { get; }

        void RemoveFormula(string formula);
    }
    /// <summary>
    /// Per-peak detail of a formula. The plain and Sum percent values are all get-only, beside the
    /// settable Height and CalculatedHeight.
    /// </summary>
    public interface IFormulaMsDetail : IConsistency, IChangeNotify, IConvertibleValueContainer, ICloneable
    {
        new IResultAttributeDefinitions ItemAttributeDefinitions
        {
            get;
        }

        new IResultAttributeDefinitions ListAttributeDefinitions
        {
            get;
        }

        IUnitsAndPrecision UnitsAndPrecision(DataValueType dvType);
        double CalculatedHeight { get; set; }
        double CalculatedHeightPercent { get; }
        double CalculatedHeightSumPercent { get; }
        double CalculatedMz { get; set; }
        double Difference { get; }
        double Height { get; set; }
        double HeightPercent { get; }
        double HeightSumPercent { get; }
        Int64 ID { get; set; }
        double Mz { get; set; }
        double RelativeDifference { get; }

        new IFormulaMsDetail Clone();
    }
    /// <summary>
    /// One MS/MS fragment row. Unlike in IFormulaMsDetail, HeightPercent has a setter here, while
    /// Difference and RelativeDifference stay get-only.
    /// </summary>
    public interface IFormulaMsMsDetail : ICloneable, IConvertibleValueContainer
    {
        double CalculatedMz { get; set; }
        int ChargeState { get; set; }
        double Difference { get; }
        string IonFormula { get; set; }
        string FormulaDifference { get; set; }
        int GroupID { get; set; }
        double Height { get; set; }
        double HeightPercent { get; set; }
        double Mz { get; set; }
        double NeutralLossMass { get; set; }
        double RelativeDifference { get; }

        new IFormulaMsMsDetail Clone();
        new IResultAttributeDefinitions ItemAttributeDefinitions { get; }
    }
    /// <summary>
    /// List of fragment ion infos. The two counts are get-only, while the confirmed flag and the
    /// average score are settable.
    /// </summary>
    public interface IFragAllIonsResultList : IList<IFragmentIonInfo>, ICollection<IFragmentIonInfo>, IEnumerable<IFragmentIonInfo>, IEnumerable, ICloneable, IResult
    {
        bool ParentCpdConfirmed { get; set; }
        int NumFragIonEvaluated { get; }
        int NumFragConfirmed { get; }
        double AvgFragCoelutionScore { get; set; }


    }
    public interface IFragmentFormulaCalculatorResults : ICoreList<IFormulaList>, IList<IFormulaList>, ICollection<IFormulaList>, IEnumerable<IFormulaList>, IEnumerable, ICloneable, IConsistency, IChangeNotify, IResult
    {
        /// <summary>
        /// Returns void and takes two IFormulaCalculatorResults, so any consolidated output has to
        /// land in this object.
        /// </summary>
        void ConsolidateResults(IFormulaCalculatorResults standardResult, IFormulaCalculatorResults bestIDResult);
        string BestIDMolecularFormula { get; set; }
        new IFragmentFormulaCalculatorResults Clone();
    }
    public interface IFragmentIonInfo : ICloneable
    {
        double MZ { get; set; }
        double Height { get; set; }
        double RetentionTime { get; set; }
        double RetentionTimeDiff { get; set; }
        double SignalToNoise { get; set; }
        double CollisionEnergy { get; set; }
        double FragmentorVoltage { get; set; }
        double CoeultionScore { get; set; }
        string FragmentIonsNotes { get; set; }
        bool IonConfirmed { get; set; }
        string FragIonParentCpdName { get; set; }
        /// <summary>
        /// Takes a note string, beside the settable IonConfirmed and notes members.
        /// </summary>
        void DisqualifyFragIon(string note);


        FragmentIonSource FragIonSource {  set;  get; }

         string DbCpdName {get; set;}
    }
    /// <summary>
    /// IsHit tests a point in canvas coordinates, BodyX and BodyY place the handle, and Draw paints
    /// with a GDI+ Graphics. The cursor is a Windows Forms Cursor.
    /// </summary>
    public interface IGrabHandle
    {
        bool IsHit(double CanvasX, double CanvasY);
        double BodyX { get; set; }
        double BodyY { get; set; }
        Cursor DecoratorCursor { get; set; }
        GrabHandleClickPosition Position { get; }
        void Draw(Graphics g);
    }
    /// <summary>
    /// Adds per-point standard deviation and detector mode, looked up by index, to IFXStore.
    /// </summary>
    public interface IIcpFxStore : IFXStore, IXYStore, IConsistency, ICloneable, IConvertibleValueContainer
    {
        double GetStandardDeviation(int index);
        IonDetectorMode GetDetectorMode(int index);
        new IIcpFxStore Clone();
    }
    /// <summary>
    /// Chromatogram that also carries a get-only Element string.
    /// </summary>
    public interface IIcpMsChromatogram : IMSChromatogram, ISpectralChromatogram, IChromatogram, IFXData, IXYData, IConsistency, ICloneable, IConvertibleValueContainer, IUnitsConverter
    {
        string Element { get; }
    }
    /// <summary>
    /// MS peak with accumulation time, detector mode and a rejection flag.
    /// </summary>
    public interface IIcpMsPeak : IMsPeak, IPeak, ICloneable
    {
        double AccumulationTime { get; set; }
        IonDetectorMode IonDetectorMode { get; set; }
        bool RejectionFlag { get; set; }
    }
    /// <summary>
    /// ID and LastID are both settable long values, while ClassLevel is get-only.
    /// </summary>
    public interface IIdentificationResults : ITableDefinition, IResultAttributeDefinitions, ICloneable, IResultAttributes
{
        string ClassLevel { get; }
        long LastID { get; set; }
        bool HasNextLevel { get; set; }
        long ID { get; set; }
    }
    /// <summary>
    /// Data source with an extra settable ImportTitle.
    /// </summary>
    public interface IImpDataSource : IDataSource, IConsistency, ICloneable
    {
        string ImportTitle { get; set; }
    }

}
