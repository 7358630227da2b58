using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// EventArgs for the UIUpdateHighlightEvent
    /// </summary>
    public class UIUpdateHighlightEventArgs : EventArgs
    {
        /// <summary>
        /// Identifies the single element whose highlight is to change.
        /// </summary>
        private Int32 m_ElementID;
        
        /// <summary>
        /// Constructor for UIUpdateHighlightEventArgs
        /// </summary>
        /// <param name="elementID">The unique id of the element to highlight</param>
        public UIUpdateHighlightEventArgs(Int32 elementID)
        {
            m_ElementID = elementID;
        }

        /// <summary>
        /// ElementID
        /// </summary>
        public Int32 ElementId
        {
            get
            {
                return m_ElementID;
            }
        }
    }

    /// <summary>
    /// Event data naming one element to mark.
    /// </summary>
    public class UIUpdateMarkEventArgs : EventArgs
    {
        private Int32 m_ElementID;

        /// <summary>
        /// Constructor for UIUpdateMarkEventArgs
        /// </summary>
        /// <param name="elementID">The unique id of the element to mark</param>
        public UIUpdateMarkEventArgs(Int32 elementID)
        {
            m_ElementID = elementID;
        }

        /// <summary>
        /// ElementID
        /// </summary>
        public Int32 ElementId
        {
            get
            {
                return m_ElementID;
            }
        }
    }

    /// <summary>
    /// EventArgs for the UIUpdateHighlightManyEvent.  This is used when more than one
    /// item changes at a time.
    /// </summary>
    public class UIUpdateHighlightManyEventArgs : EventArgs
    {
        // Items - ItemId, IsHighlighted
        private ItemStateChange[] m_Items;

        /// <summary>
        /// Constructor for UIUpdateHighlightManyEventArgs
        /// </summary>
        /// <param name="items">The items to update</param>
        public UIUpdateHighlightManyEventArgs(ItemStateChange[] items)
        {
            m_Items = items;
        }

        /// <summary>
        /// Gets the items to change
        /// </summary>
        public ItemStateChange[] Items
        {
            get { return m_Items; }
        }
    }

    /// <summary>
    /// Context-menu event data: where the menu opened, the item under it, and any peak numbers. The
    /// arrays are stored as passed, not copied.
    /// </summary>
    public class UIDisplayContextMenuEventArgs : EventArgs
    {
        protected ContextMenuLocation m_location;
        protected IDataItem m_dataItem;
        protected Int32[] m_peakNumbers;

        public UIDisplayContextMenuEventArgs(ContextMenuLocation location, IDataItem dataItem, Int32[] peakNumbers)
        {
            m_location = location;
            m_dataItem = dataItem;
            m_peakNumbers = peakNumbers;
        }

        public ContextMenuLocation Location
        {
            get { return m_location; }
        }

        public IDataItem DataItem
        {
            get { return m_dataItem; }
        }

        public Int32[] PeakNumbers
        {
            get { return m_peakNumbers; }
        }
    }

    /// <summary>
    /// Adds the plot's items, ranges and zoom state, and whether the click landed on an annotation
    /// caliper.
    /// </summary>
    public class UIDisplayPlotContextMenuEventArgs : UIDisplayContextMenuEventArgs
    {
        private IDataItem[] m_items;
        private RangeCollection m_ranges;
        private bool m_unzoom;
        private bool m_AnnotationCaliperClicked;

        public UIDisplayPlotContextMenuEventArgs(ContextMenuLocation location, IDataItem dataItem, Int32[] peakNumbers,
            IDataItem[] items, RangeCollection ranges, bool unzoom, bool annotationCaliperClicked)
            : base(location, dataItem, peakNumbers)
        {
            m_items = items;
            m_ranges = ranges;
            m_unzoom = unzoom;
            m_AnnotationCaliperClicked = annotationCaliperClicked;
        }

        public IDataItem[] Items
        {
            get { return m_items; }
        }

        public RangeCollection Ranges
        {
            get { return m_ranges; }
        }

        public Boolean Unzoom
        {
            get { return m_unzoom; }
        }
  
        public Boolean ClickOnAnnotationCaliper
        {
            get { return m_AnnotationCaliperClicked; }
        }
    }

    /// <summary>
    /// Adds the table level, the hidden and visible column names, the column under the pointer, and
    /// the attribute definitions.
    /// </summary>
    public class UIDisplayTableContextMenuEventArgs : UIDisplayContextMenuEventArgs
    {
        private Int32 m_level;
        private string[] m_hiddenColumns;
        private string[] m_visibleColumns;
        private string m_indicatedColumn;
        private IResultAttributeDefinitions m_resultAttributeDefinitions;

        public UIDisplayTableContextMenuEventArgs(ContextMenuLocation location, IDataItem dataItem, Int32[] peakNumbers,
            Int32 level, string[] hiddenColumns, string[] visibleColumns, string indicatedColumn, IResultAttributeDefinitions resultAttributeDefintions)
            : base(location, dataItem, peakNumbers)
        {
            m_level = level;
            m_hiddenColumns = hiddenColumns;
            m_visibleColumns = visibleColumns;
            m_indicatedColumn = indicatedColumn;
            m_resultAttributeDefinitions = resultAttributeDefintions;
        }

        public Int32 Level
        {
            get { return m_level; }
        }

        public string[] HiddenColumns
        {
            get { return m_hiddenColumns; }
        }

        public string[] VisibleColumns
        {
            get { return m_visibleColumns; }
        }

        public string IndicatedColumn
        {
            get { return m_indicatedColumn; }
        }

        public IResultAttributeDefinitions ResultAttributeDefinitions
        {
            get { return m_resultAttributeDefinitions; }
        }
    }

    /// <summary>
    /// Pairs the double-clicked element with the list of highlight changes it causes.
    /// </summary>
    public class UIDisplayHighlightPeaksEventArgs : EventArgs
    {
        private Int32 m_ElementID;
        // Items - ItemId, IsHighlighted
        private ItemStateChange[] m_Items;

        /// <summary>
        /// Constructor for UIDisplayHighlightPeaksEventArgs
        /// </summary>
        /// <param name="elementID">The elementID in the table that was double-clicked.</param>
        /// <param name="items">The items to update</param>
        public UIDisplayHighlightPeaksEventArgs(Int32 elementID, ItemStateChange[] items)
        {
            m_ElementID = elementID;
            m_Items = items;
        }

        /// <summary>
        /// Gets the items to change
        /// </summary>
        public ItemStateChange[] Items
        {
            get { return m_Items; }
        }

        public Int32 ElementId
        {
            get { return m_ElementID; }
        }
    }

    /// <summary>
    /// Carries a range collection and the item to extract over.
    /// </summary>
    public class UIGraphicsExtractDefaultEventArgs : EventArgs
    {
        private RangeCollection m_RangeCollection;
        private IDataItem m_Item;

        /// <summary>
        /// Constructor for UIGraphicsExtractDefaultEventArgs
        /// </summary>
        public UIGraphicsExtractDefaultEventArgs(RangeCollection rangeCollection, IDataItem item)
        {
            m_RangeCollection = rangeCollection;
            m_Item = item;
        }

        public RangeCollection RangeCollection
        {
            get { return m_RangeCollection; }
        }

        public IDataItem Item
        {
            get { return m_Item; }
        }
    }

    /// <summary>
    /// EventArgs for a mouse mode change
    /// </summary>
    public class UIGraphicsMouseModeEventArgs : EventArgs
    {
        /// <summary>
        /// Holds the mouse tool that was selected on the plot.
        /// </summary>
        private MouseTool m_MouseMode;

        /// <summary>
        /// Constructor for UIGraphicsMouseModeEventArgs
        /// </summary>
        /// <param name="mouseMode">The selected mouse mode.</param>
        public UIGraphicsMouseModeEventArgs(MouseTool mouseMode)
        {
            m_MouseMode = mouseMode;
        }

        public MouseTool MouseMode
        {
            get { return m_MouseMode; }
        }
    }

    /// <summary>
    /// EventArgs for the OverlaidMode
    /// </summary>
    public class UIGraphicsOverlaidModeEventArgs : EventArgs
    {
        private bool m_OverlaidModeEnabled;

        /// <summary>
        /// Constructor for UIGraphicsOverlaidModeEventArgs
        /// </summary>
        /// <param name="OverlaidModeEnabled">Should AnalysisTree be overlaid.</param>
        public UIGraphicsOverlaidModeEventArgs(bool OverlaidModeEnabled)
        {
            m_OverlaidModeEnabled = OverlaidModeEnabled;
        }

        /// <summary>
        /// Gets whether the analysis tree is overlaid or not
        /// </summary>
        public bool OverlaidModeEnabled
        {
            get { return m_OverlaidModeEnabled; }
        }
    }

    /// <summary>
    /// Event args listed for an interactor ROI change.
    /// </summary>
    public class UIGraphicsManualIntegrationEventArgs : EventArgs
    {
        /// <summary>
        /// Carries a manually drawn integration segment for one item as start and end points in
        /// data coordinates.
        /// </summary>
        private int m_itemId;
        private double m_startX;
        private double m_startY;
        private double m_endX;
        private double m_endY;

        public UIGraphicsManualIntegrationEventArgs(int itemId, double startX, double startY, double endX, double endY)
        {
            m_itemId = itemId;
            m_startX = startX;
            m_startY = startY;
            m_endX = endX;
            m_endY = endY;
        }

        public Int32 ItemId
        {
            get { return m_itemId; }
        }

        public double startX
        {
            get { return m_startX; }
        }

        public double startY
        {
            get { return m_startY; }
        }

        public double endX
        {
            get { return m_endX; }
        }

        public double endY
        {
            get { return m_endY; }
        }
    }

    /// <summary>
    /// The new threshold is meaningful only when ChangeThreshold is true.
    /// </summary>
    public class UIGraphicsAdjustPeakThresholdEventArgs : EventArgs
    {
        private bool m_changeThreshold;
        private double m_newThreshold;

        public UIGraphicsAdjustPeakThresholdEventArgs(bool changeThreshold, double newThreshold)
        {
            m_changeThreshold = changeThreshold;
            m_newThreshold = newThreshold;
        }

        public bool ChangeThreshold
        {
            get { return m_changeThreshold; }
        }

        public double NewThreshold
        {
            get { return m_newThreshold; }
        }
    }

    /// <summary>
    /// Event args for a button press on a dialog.
    /// </summary>
    public class UISettingsButtonPressEventArgs : EventArgs
    {
        private ParamControlButtons m_button;
        private ISettingsEditorItem m_SettingsItem;

        /// <summary>
        /// Constructor for UISettingsButtonPressEventArg.
        /// </summary>
        /// <param name="settingsItem">The settings editor item referenced by the dialog.</param>
        /// <param name="button">The button that was pressed.</param>
        public UISettingsButtonPressEventArgs(ISettingsEditorItem settingsItem, ParamControlButtons button)
        {
            m_button = button;
            m_SettingsItem = settingsItem;
        }

        /// <summary>
        /// Which button on the dialog box was pressed.
        /// </summary>
        public ParamControlButtons Button
        {
            get { return m_button; }
        }

        /// <summary>
        /// Settings editor item for this dialog.
        /// </summary>
        public ISettingsEditorItem SettingsEditorItem
        {
            get { return m_SettingsItem; }
        }
    }

    /// <summary>
    /// Carries the data view organization that was selected.
    /// </summary>
    public class UIViewOrganizationChangedEventArgs : EventArgs
    {
        private DataView m_Organization;

        public UIViewOrganizationChangedEventArgs(DataView organization)
        {
            m_Organization = organization;
        }

        public DataView Organization
        {
            get { return m_Organization; }
        }
    }

    public class UIFormulaSelectedChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Says which kind of formula selection changed for the item; Ids lists the affected
        /// formulas.
        /// </summary>
        private ChangeCategoryFlag m_changeCategory;
        private IDataItem m_dataItem;
        private Int32[] m_ids;

        /// <summary>
        /// Values are explicit, so existing numbers must not be reordered.
        /// </summary>
        public enum ChangeCategoryFlag
        {
            BestFormula = 0,
            HighlightedFormula = 1,
            CollisionEnergyFormula = 2
        }

        public UIFormulaSelectedChangedEventArgs(IDataItem dataItem, ChangeCategoryFlag changeCategory, Int32[] ids)
        {
            m_changeCategory = changeCategory;
            m_dataItem = dataItem;
            m_ids = ids;
        }

        public ChangeCategoryFlag ChangeCategory
        {
            get { return m_changeCategory; }
        }

        public IDataItem DataItem
        {
            get { return m_dataItem; }
        }

        public Int32[] Ids
        {
            get { return m_ids; }
        }
    }

    public class UISelectedSequenceDefintionChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initialised to empty, but the constructor overwrites it, so a null argument is kept as
        /// null.
        /// </summary>
        private string m_usageKey = string.Empty;
        public UISelectedSequenceDefintionChangedEventArgs(string usageKey)
        {
            m_usageKey = usageKey;
        }

        public string UsageKey
        {
            get { return m_usageKey; }
        }
    }

    /// <summary>
    /// Event Args class of UIShowLinkDialogEvent and handlers.
    /// </summary>
    public class UIShowLinkDialogEventArgs : EventArgs
    {
        /// <summary>
        /// Initialised to empty, but the constructor overwrites it with whatever usage key is
        /// passed.
        /// </summary>
        private string m_usageKey = string.Empty;
        public UIShowLinkDialogEventArgs(string usageKey)
        {
            m_usageKey = usageKey;
        }

        public string UsageKey
        {
            get { return m_usageKey; }
        }
    }

    /// <summary>
    /// EventArgs for highlighting a fragment ion, identified by its parent item id
    /// and its m/z value.
    /// </summary>
    public class UIFragmentIonChangeHighlightEventArgs : EventArgs
    {
        private int m_dataItemID;
        private double m_mzvalue;

        /// <summary>
        /// The constructor...
        /// </summary>
        /// <param name="dataItemID">The parent item id.</param>
        /// <param name="mzvalue">The m/z value of the fragment ion.</param>
        public UIFragmentIonChangeHighlightEventArgs(int dataItemID, double mzvalue)
        {
            m_dataItemID = dataItemID;
            m_mzvalue = mzvalue;
        }

        public int DataItemID
        {
            get { return m_dataItemID; }
        }

        public double FragementIonMZ
        {
            get { return m_mzvalue; }
        }
    }
}
