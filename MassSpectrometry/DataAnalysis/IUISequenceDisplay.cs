using System.Data;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Sequence display: settings editors, sequence state and clipboard operations.
    /// </summary>
    public interface IUISequenceDisplay
    {
        // ********************************************************************************
        // ChangeSelectedSequenceDefintionEvent
        // ********************************************************************************
        /// <summary>
        /// Event sent when a new digest process is selected
        /// </summary>
        event UISelectedSequenceDefintionChangedEventHandler ChangeSelectedSequenceDefintionEvent;

        // ********************************************************************************
        // DataItem
        // ********************************************************************************
        /// <summary>
        /// Get the IDataItem for which the table displays data
        /// </summary>
        IDataItem DataItem
        {
            // The data item whose data the display shows.
            get;
        }

        /// <summary>
        /// Data items the display uses.
        /// </summary>
        List<IDataItem> DataItem1
        {
            get;
        }

        /// <summary>
        /// Compound data items shown by the display.
        /// </summary>
        List<IDataItem> CompoundList
        {
            get;
        }
        // ********************************************************************************
        // AppendFileName
        // ********************************************************************************
        /// <summary>
        /// Gets or sets wether to show the file name as a column
        /// </summary>

        bool AppendFileName
        {
            // Controls whether the file name is shown as a column.
            get;
            set;
        }
        // ********************************************************************************
        // CurrentChain
        // ********************************************************************************
        /// <summary>
        /// Gets or sets the current chain
        /// </summary>

        int CurrentChain
        {
            // Index of the chain currently shown.
            get;
            set;
        }

        // ********************************************************************************
        // Modifications
        // ********************************************************************************
        /// <summary>
        /// Run Modifications SettingsEditor
        /// </summary>
        /// <returns>True when dialog is Ok.</returns>
        bool Modifications(BioAnnotationAction action);
                
        // ********************************************************************************
        // Links
        // ********************************************************************************
        /// <summary>
        /// Run Links SettingsEditor
        /// </summary>
        /// <returns>True when dialog is Ok.</returns>
        bool Links(BioAnnotationAction action);

        // ********************************************************************************
        // Digest
        // ********************************************************************************
        /// <summary>
        /// Run Digest SettingsEditor
        /// </summary>
        /// <returns>True when dialog is Ok.</returns>
        bool Digest(BioAnnotationAction action);

        // ********************************************************************************
        // Chains
        // ********************************************************************************
        /// <summary>
        /// Run Chains SettingsEditor
        /// </summary>
        /// <returns>True when dialog is Ok.</returns>
        bool Chains(BioAnnotationAction action);

        // ********************************************************************************
        // MatchRules
        // ********************************************************************************
        /// <summary>
        /// Run MatchRules SettingsEditor
        /// </summary>
        /// <returns>True when dialog is Ok.</returns>
        bool MatchRules();

        // ********************************************************************************
        // SequenceDescription
        // ********************************************************************************
        /// <summary>
        /// Run SequenceDescription SettingsEditor
        /// </summary>
        /// <returns>True when dialog is Ok.</returns>
        bool SequenceDescription();

        // ********************************************************************************
        // SequenceEmpty
        // ********************************************************************************
        /// <summary>
        /// Returns true if the sequence is empty
        /// </summary>
        bool SequenceEmpty();

        // ********************************************************************************
        // FlushUserData
        // ********************************************************************************
        /// <summary>
        /// Flush User Data
        /// </summary>
        void FlushUserData();

        // ********************************************************************************
        // CurrentSequence
        // ********************************************************************************
        /// <summary>
        /// Get the currently displayed sequence in the sequence display
        /// </summary>
        string CurrentSequence { get; set; }

        // ********************************************************************************
        // CurrentSequenceDefinition
        // ********************************************************************************
        /// <summary>
        /// Get the currently displayed sequence definition in the sequence display
        /// </summary>
        IParameterSet CurrentSequenceDefinition
        {
            // Read-only; it changes through the editors, not by assignment.
            get;
        }

        // ********************************************************************************
        // DialogSettingsDataItem
        // ********************************************************************************
        /// <summary>
        /// Get the currently displayed compound in the dialog 
        /// </summary>
        IDataItem DialogSettingsDataItem
        {
            get;
            set;
        }

        // ********************************************************************************
        // DefineLinkMode
        // ********************************************************************************
        /// <summary>
        /// Set or Returns if the DefineLinkMode
        /// </summary>
        bool DefineLinkMode
        {
            // Turns link definition mode on or off.
            get;
            set;
        }

        // ********************************************************************************
        // MassSubSequence
        // ********************************************************************************
        /// <summary>
        /// Run SubSequence SettingsEditor
        /// </summary>
        /// <returns>True when dialog is Ok.</returns>
        bool MassSubSequence();

        // ********************************************************************************
        // Paste
        // ********************************************************************************
        void Paste();

        // ********************************************************************************
        // Cut
        // ********************************************************************************
        void Cut();

        // ********************************************************************************
        // Copy
        // ********************************************************************************
        void Copy();

        // ********************************************************************************
        // Print
        // ********************************************************************************
        /// <summary>
        /// Routes the print call to the display.
        /// </summary>
        void Print(IParameterSet pset);

        // ********************************************************************************
        // ShowLinkDialogEvent
        // ********************************************************************************
        /// <summary>
        /// Event sent when the link dialog is to be shown
        /// </summary>
        event UIShowLinkDialogEventHandler ShowLinkDialogEvent;
    }
}
