using System;
using System.Xml.Serialization;


[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="Quantitation.LibraryDatabase")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="Quantitation.LibraryDatabase", IsNullable=false)]
public class LibraryDataSet {
    
    private LibraryDataSetLibrary[] libraryField;
    
    private LibraryDataSetCompound[] compoundField;
    
    private LibraryDataSetSpectrum[] spectrumField;
    
    private string schemaVersionField;
    
    [System.Xml.Serialization.XmlElementAttribute("Library")]
    public LibraryDataSetLibrary[] Library {
        get {
            return this.libraryField;
        }
        set {
            this.libraryField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("Compound")]
    public LibraryDataSetCompound[] Compound {
        get {
            return this.compoundField;
        }
        set {
            this.compoundField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("Spectrum")]
    public LibraryDataSetSpectrum[] Spectrum {
        get {
            return this.spectrumField;
        }
        set {
            this.spectrumField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string SchemaVersion {
        get {
            return this.schemaVersionField;
        }
        set {
            this.schemaVersionField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="Quantitation.LibraryDatabase")]
public class LibraryDataSetLibrary {
    
    private string libraryIDField;
    
    private string creationDateTimeField;
    
    public string LibraryID {
        get {
            return this.libraryIDField;
        }
        set {
            this.libraryIDField = value;
        }
    }
    
    public string CreationDateTime {
        get {
            return this.creationDateTimeField;
        }
        set {
            this.creationDateTimeField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="Quantitation.LibraryDatabase")]
public class LibraryDataSetCompound {
    
    private string libraryIDField;
    
    private string compoundIDField;
    
    private string boilingPointField;
    
    private string cASNumberField;
    
    private string compoundNameField;
    
    private string formulaField;
    
    private string lastEditDateTimeField;
    
    private string meltingPointField;
    
    private string molecularWeightField;
    
    private string molFileField;
    
    private string retentionIndexField;
    
    private string retentionTimeRTLField;
    
    public string LibraryID {
        get {
            return this.libraryIDField;
        }
        set {
            this.libraryIDField = value;
        }
    }
    
    public string CompoundID {
        get {
            return this.compoundIDField;
        }
        set {
            this.compoundIDField = value;
        }
    }
    
    public string BoilingPoint {
        get {
            return this.boilingPointField;
        }
        set {
            this.boilingPointField = value;
        }
    }
    
    public string CASNumber {
        get {
            return this.cASNumberField;
        }
        set {
            this.cASNumberField = value;
        }
    }
    
    public string CompoundName {
        get {
            return this.compoundNameField;
        }
        set {
            this.compoundNameField = value;
        }
    }
    
    public string Formula {
        get {
            return this.formulaField;
        }
        set {
            this.formulaField = value;
        }
    }
    
    public string LastEditDateTime {
        get {
            return this.lastEditDateTimeField;
        }
        set {
            this.lastEditDateTimeField = value;
        }
    }
    
    public string MeltingPoint {
        get {
            return this.meltingPointField;
        }
        set {
            this.meltingPointField = value;
        }
    }
    
    public string MolecularWeight {
        get {
            return this.molecularWeightField;
        }
        set {
            this.molecularWeightField = value;
        }
    }
    
    public string MolFile {
        get {
            return this.molFileField;
        }
        set {
            this.molFileField = value;
        }
    }
    
    public string RetentionIndex {
        get {
            return this.retentionIndexField;
        }
        set {
            this.retentionIndexField = value;
        }
    }
    
    public string RetentionTimeRTL {
        get {
            return this.retentionTimeRTLField;
        }
        set {
            this.retentionTimeRTLField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="Quantitation.LibraryDatabase")]
public class LibraryDataSetSpectrum {
    
    private string libraryIDField;
    
    private string compoundIDField;
    
    private string spectrumIDField;
    
    private string abundanceValuesField;
    
    private string basePeakAbundanceField;
    
    private string basePeakMZField;
    
    private string highestMzField;
    
    private string lastEditDateTimeField;
    
    private string lowestMzField;
    
    private string mzSignatureField;
    
    private string mzValuesField;
    
    private string numberOfPeaksField;
    
    private string uPlusAValuesField;
    
    public string LibraryID {
        get {
            return this.libraryIDField;
        }
        set {
            this.libraryIDField = value;
        }
    }
    
    public string CompoundID {
        get {
            return this.compoundIDField;
        }
        set {
            this.compoundIDField = value;
        }
    }
    
    public string SpectrumID {
        get {
            return this.spectrumIDField;
        }
        set {
            this.spectrumIDField = value;
        }
    }
    
    public string AbundanceValues {
        get {
            return this.abundanceValuesField;
        }
        set {
            this.abundanceValuesField = value;
        }
    }
    
    public string BasePeakAbundance {
        get {
            return this.basePeakAbundanceField;
        }
        set {
            this.basePeakAbundanceField = value;
        }
    }
    
    public string BasePeakMZ {
        get {
            return this.basePeakMZField;
        }
        set {
            this.basePeakMZField = value;
        }
    }
    
    public string HighestMz {
        get {
            return this.highestMzField;
        }
        set {
            this.highestMzField = value;
        }
    }
    
    public string LastEditDateTime {
        get {
            return this.lastEditDateTimeField;
        }
        set {
            this.lastEditDateTimeField = value;
        }
    }
    
    public string LowestMz {
        get {
            return this.lowestMzField;
        }
        set {
            this.lowestMzField = value;
        }
    }
    
    public string MzSignature {
        get {
            return this.mzSignatureField;
        }
        set {
            this.mzSignatureField = value;
        }
    }
    
    public string MzValues {
        get {
            return this.mzValuesField;
        }
        set {
            this.mzValuesField = value;
        }
    }
    
    public string NumberOfPeaks {
        get {
            return this.numberOfPeaksField;
        }
        set {
            this.numberOfPeaksField = value;
        }
    }
    
    public string UPlusAValues {
        get {
            return this.uPlusAValuesField;
        }
        set {
            this.uPlusAValuesField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="Quantitation.LibraryDatabase")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="Quantitation.LibraryDatabase", IsNullable=false)]
public class MsLibraryDataSet {
    
    private LibraryDataSet[] itemsField;
    
    [System.Xml.Serialization.XmlElementAttribute("LibraryDataSet")]
    public LibraryDataSet[] Items {
        get {
            return this.itemsField;
        }
        set {
            this.itemsField = value;
        }
    }
}
