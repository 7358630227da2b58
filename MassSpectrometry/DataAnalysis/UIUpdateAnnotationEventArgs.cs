/*
 * Carries a data item ID, an annotation list and a dialog flag as event data; the constructor sets
 * all three, and only getter properties expose them afterwards.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class UIUpdateAnnotationEventArgs : EventArgs
    {
        public UIUpdateAnnotationEventArgs(int dataItemID, IAnnotationList annotationList, bool showEditDialog)
        {
            this.m_dataItemID = dataItemID;
            this.m_annotationList = annotationList;
            this.m_showEditDialog = showEditDialog;
        }

        public int DataItemId
        {
            get { return m_dataItemID; }
        }
        private int m_dataItemID;

        public IAnnotationList AnnotationList
        {
            get { return m_annotationList; }
        }
        private IAnnotationList m_annotationList;

        /// <summary>
        /// Returns the showEditDialog value given to the constructor, under a different name.
        /// </summary>
        public bool ShowPropertiesDialog
        {
            get { return m_showEditDialog; }
        }
        private bool m_showEditDialog;
    }
}
