namespace Agilent.MassSpectrometry.DataAnalysis {
    #region Namespace Imports

    using System;
    using System.Xml;

    #endregion

    /// <summary>
    /// This interface provides methods to access the CollectionElement
    /// instance.
    /// </summary>
    public interface ICollectionElement : ICloneable {
        #region Instance Methods
        /// <summary>
        /// The XML form written by WriteXml must be readable by ReadXml, so that the element
        /// survives a save and load.
        /// </summary>
        void ReadXml(XmlReader reader);
        void WriteXml(XmlWriter writer);
        /// <summary>
        /// Used before saving, or before adding the element to a collection.
        /// </summary>
        bool IsCollectionElementValid();
        #endregion
    }
}
