using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Metadata for a settings editor entry: names, parent key, menu placement, buttons, parameter
    /// sets and control classes.
    /// </summary>
    public interface ISettingsEditorItem
    {
        // ********************************************************************************
        // DisplayName
        // ********************************************************************************
        /// <summary>
        /// Gets the SettingsEditorItem's display name.
        /// </summary>
        string DisplayName
        {
            // Localized text shown to users; DisplayNameResourceKey is the key it is looked up by.
            get;
        }
        // ********************************************************************************
        // TitleName
        // ********************************************************************************
        /// <summary>
        /// Gets the SettingsEditorItem's Title name.
        /// </summary>
        /// <remarks>
        ///     Normally the title name equals to display name.
        ///     However, in some cases, such as TOF Spec Acquired 
        /// </remarks>
        string TitleName
        {
            // Usually equals DisplayName; callers must not assume so, as some items title
            // differently.
            get;
        }
        // ********************************************************************************
        // DisplayNameResourceKey
        // ********************************************************************************
        /// <summary>
        /// Gets the SettingsEditorItem's resource key for its display name.
        /// </summary>
        string DisplayNameResourceKey
        {
            get;
        }
        // ********************************************************************************
        // SettingsEditorKey
        // ********************************************************************************
        /// <summary>
        /// Gets the SettingsEditorItem's editor key.
        /// </summary>
        string SettingsEditorKey
        {
            // SettingsEditorKey identifies this item, and ParentSettingsEditorKey points at
            // another item's key to form the hierarchy.
            get;
        }
        // ********************************************************************************
        // ParentSettingsEditorKey
        // ********************************************************************************
        /// <summary>
        ///Gets the SettingsEditorItem's parent editor key.
        /// </summary>
        string ParentSettingsEditorKey
        {
            // Must match another item's SettingsEditorKey for the parent link to resolve.
            get;
        }
        // ********************************************************************************
        // ShowInMenus
        // ********************************************************************************
        /// <summary>
        /// if true it will be show in COMMAND.NET context menus, links menu, settings menu, etc.
        /// </summary>
        bool ShowInMenus
        {
            // False keeps the item out of context, links and settings menus.
            get;
        }
        // ********************************************************************************
        // HelpStrings
        // ********************************************************************************
        /// <summary>
        /// Gets the help strings for the settings editor item.
        /// </summary>
        string[] HelpStrings
        {
            get;
        }
        // ********************************************************************************
        // ShowOnlyInThisMenu
        // ********************************************************************************
        /// <summary>
        /// Gets the name of the context menu where this item will be shown.  If empty it will be shown in all context menus.
        /// </summary>
        string ShowOnlyInThisMenu
        {
            // Empty means every context menu shows the item; otherwise only the named menu does.
            get;
        }
        // ********************************************************************************
        // ShowButtons
        // ********************************************************************************
        /// <summary>
        /// Gets which buttons should be displayed on the bottom of the dialog.
        /// </summary>
        DialogButtons ShowButtons
        {
            get;
        }
        // ********************************************************************************
        // IsChild
        // ********************************************************************************
        /// <summary>
        /// True if the SettingsEditorItem needs to be a part of the MultiControl hierarchy.
        /// </summary>
        bool IsChild
        {
            // True places the item inside the MultiControl hierarchy instead of showing it on its
            // own.
            get;
        }
        // ********************************************************************************
        // RunButtonOperationDefined
        // ********************************************************************************
        /// <summary>
        /// Gets if run button operation is defined in this SettingsEditorItem or in its imbedded MultiControl.
        /// </summary>
        bool RunButtonOperationDefined
        {
            // True when either this item or its embedded MultiControl supplies a run button
            // operation.
            get;
        }

        // ********************************************************************************
        // RunButtonNames
        // ********************************************************************************
        string[] RunButtonNames
        {
            // Names of the run buttons offered by this editor item.
            get;
        }

        // ********************************************************************************
        // PSetUseKeyNames
        // ********************************************************************************
        string[] PSetUseKeyNames
        {
            // Key names of the parameter sets this item uses.
            get;
        }

        // ********************************************************************************
        // PSetUseKeyNameLists
        // ********************************************************************************
        List<List<string>> PSetUseKeyNameLists
        {
            // Groups of parameter set key names, one list per group.
            get;
        }

        // ********************************************************************************
        // PSets
        // ********************************************************************************
        PSetReferences[] PSets
        {
            // Parameter set references edited by this item.
            get;
        }

        // ********************************************************************************
        // PSetSortedLists
        // ********************************************************************************
        List<List<PSetReferences>> PSetSortedLists
        {
            // Parameter set references arranged into sorted groups.
            get;
        }

        // ********************************************************************************
        // UIParamControlClassNames
        // ********************************************************************************
        string[] UIParamControlClassNames
        {
            // Class names of the parameter controls to create for this item.
            get;
        }

        // ********************************************************************************
        // UIParamControlClassDisplayNames
        // ********************************************************************************
        string[] UIParamControlClassDisplayNames
        {
            // Display names for the controls in UIParamControlClassNames.
            get;
        }

        // ********************************************************************************
        // AllowInvalidPSetInDialogBoxes
        // ********************************************************************************
        /// <summary>
        /// To check whether the editor item will allow invalid psets in the dialog boxes.
        /// </summary>
        bool AllowInvalidPSetInDialogBoxes
        {
            // True lets dialogs open with parameter sets that fail validation.
            get;
        }

    }
}
