/*
 * Declares request types that address parts of a UI window by its Guid WindowId: a datawindow,
 * page, field, row, cell, tool or tree-view item, with Fq variants that also carry PageName. Most
 * types are bare property bags with an empty constructor and a positional constructor that chains
 * to it and copies each argument. Only ChangeDataCollection, ChangeDataValue and ModifyRowRequest
 * carry data-contract attributes. Those three group ChangeDataValue name/value/row entries for one
 * datawindow or row. The Specification types carry sort, preview, grouping, aggregate, row and
 * row-limit settings for a datawindow.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace EVMETEC.UI.Service.Model.Common.V2
{
    /// <summary>
    /// Identifies its datawindow by a string WindowId, unlike the Guid WindowId of the path types
    /// below, and gathers the field changes in Values.
    /// </summary>
    [DataContract]
    public class ChangeDataCollection
    {
        [DataMember]
        public string WindowId;

        [DataMember]
        public string DatawindowName;

        [DataMember]
        public string PageName;

        /// <summary>
        /// Initialized at the declaration, so every constructor yields an empty, non-null list
        /// ready for Add.
        /// </summary>
        [DataMember]
        public List<ChangeDataValue> Values = new List<ChangeDataValue>();

        public ChangeDataCollection()
        {

        }

        /// <summary>
        /// Leaves PageName null; use the three-argument overload when the page must be named.
        /// </summary>
        public ChangeDataCollection(string windowId, string datawindowName)
        {
            WindowId = windowId;
            DatawindowName = datawindowName;
        }

        /// <summary>
        /// Argument order puts the page name before the datawindow name, the reverse of the field
        /// declaration order, so positional calls must follow this order.
        /// </summary>
        public ChangeDataCollection(string windowId, string pageName, string datawindowName)
        {
            WindowId = windowId;
            PageName = pageName;
            DatawindowName = datawindowName;
        }
    }

    /// <summary>
    /// One field change: the new Value for field Name at Row.
    /// </summary>
    [DataContract]
    public class ChangeDataValue
    {
        [DataMember]
        public string Name;

        [DataMember]
        public string Value;

        [DataMember]
        public int Row;

        public ChangeDataValue()
        {

        }

        /// <summary>
        /// row defaults to 0 when omitted, so new ChangeDataValue("qty", "5") targets row 0.
        /// </summary>
        public ChangeDataValue(string name, string value, int row = 0)
        {
            Name = name;
            Value = value;
            Row = row;
        }
    }

    /// <summary>
    /// Addresses a datawindow within a window; the parameterless constructor leaves WindowId as
    /// Guid.Empty and DatawindowName null.
    /// </summary>
    public class DatawindowPath
    {
        public Guid WindowId { get; set; }
        public string DatawindowName { get; set; }

        public DatawindowPath()
        {
        }

        /// <summary>
        /// Chains to the empty constructor, then copies both arguments; the same pattern repeats in
        /// each path type below.
        /// </summary>
        public DatawindowPath(Guid windowId, string datawindowName) : this()
        {
            WindowId = windowId;
            DatawindowName = datawindowName;
        }
    }

    public class PagePath
    {
        public Guid WindowId { get; set; }
        public string PageName { get; set; }

        public PagePath() { }

        public PagePath(Guid windowId, string pageName) : this()
        {
            WindowId = windowId;
            PageName = pageName;
        }
    }

    public class FieldPath
    {
        public Guid WindowId { get; set; }
        public string DatawindowName { get; set; }
        public string FieldName { get; set; }

        public FieldPath()
        {
        }

        public FieldPath(Guid windowId, string datawindowName, string fieldName) : this()
        {
            WindowId = windowId;
            DatawindowName = datawindowName;
            FieldName = fieldName;
        }
    }

    /// <summary>
    /// Row is stored as given; no range check is made here.
    /// </summary>
    public class RowPath
    {
        public Guid WindowId { get; set; }
        public string DatawindowName { get; set; }
        public int Row { get; set; }

        public RowPath()
        {
        }

        public RowPath(Guid windowId, string datawindowName, int row) : this()
        {
            WindowId = windowId;
            DatawindowName = datawindowName;
            Row = row;
        }
    }

    public class CellPath
    {
        public Guid WindowId { get; set; }
        public string DatawindowName { get; set; }
        public string FieldName { get; set; }
        public int Row { get; set; }

        public CellPath()
        {
        }

        public CellPath(Guid windowId, string datawindowName, string fieldName, int row) : this()
        {
            WindowId = windowId;
            DatawindowName = datawindowName;
            FieldName = fieldName;
            Row = row;
        }
    }

    /// <summary>
    /// Addresses a tool in a window, optionally tied to a datawindow cell via DatawindowName,
    /// FieldName and Row; Text holds the tool's text separately from ToolName.
    /// </summary>
    public class ToolPath
    {
        public Guid WindowId { get; set; }
        public string ToolName { get; set; }
        public string Text { get; set; }
        public string DatawindowName { get; set; }
        public string FieldName { get; set; }
        public int Row { get; set; }

        public ToolPath()
        {
        }

        /// <summary>
        /// Reuses toolName as the text, so ToolPath(id, "Save") sets both ToolName and Text to
        /// "Save".
        /// </summary>
        [Obsolete("Pass tool text to ToolPath constructor")]
        public ToolPath(Guid windowId, string toolName) : this(windowId, toolName, toolName) { }

        /// <summary>
        /// Like the two-argument form, repeats toolName as the text, then forwards the cell
        /// location to the six-argument constructor.
        /// </summary>
        [Obsolete("Pass tool text to ToolPath constructor")]
        public ToolPath(Guid windowId, string toolName, string datawindowName, string fieldName, int row) : this(windowId, toolName, toolName, datawindowName, fieldName, row) { }

        public ToolPath(Guid windowId, string toolName, string toolText) : this()
        {
            WindowId = windowId;
            ToolName = toolName;
            Text = toolText;
        }

        /// <summary>
        /// Chains through the three-argument constructor for window, name and text, then sets the
        /// cell location; without that chain the first three properties would keep their defaults.
        /// </summary>
        public ToolPath(Guid windowId, string toolName, string toolText, string datawindowName, string fieldName, int row) : this(windowId, toolName, toolText)
        {
            DatawindowName = datawindowName;
            FieldName = fieldName;
            Row = row;
        }
    }

    /// <summary>
    /// Fully qualified form of DatawindowPath that adds PageName between the window and the
    /// datawindow.
    /// </summary>
    public class FqDatawindowPath
    {
        public Guid WindowId { get; set; }
        public string PageName { get; set; }
        public string DatawindowName { get; set; }

        public FqDatawindowPath()
        {
        }

        public FqDatawindowPath(Guid windowId, string pageName, string datawindowName) : this()
        {
            WindowId = windowId;
            PageName = pageName;
            DatawindowName = datawindowName;
        }
    }

    public class FqFieldPath
    {
        public Guid WindowId { get; set; }
        public string DatawindowName { get; set; }
        public string FieldName { get; set; }
        public string PageName { get; set; }

        public FqFieldPath()
        {
        }

        /// <summary>
        /// Argument order is windowId, pageName, datawindowName, fieldName, which differs from the
        /// property declaration order; because all three are strings, swapped positional arguments
        /// still compile.
        /// </summary>
        public FqFieldPath(Guid windowId, string pageName, string datawindowName, string fieldName) : this()
        {
            WindowId = windowId;
            PageName = pageName;
            DatawindowName = datawindowName;
            FieldName = fieldName;
        }
    }

    /// <summary>
    /// Pairs one fully qualified row with the field changes for it; Changes has no initializer and
    /// stays null until assigned.
    /// </summary>
    [DataContract]
    public class ModifyRowRequest
    {
        [DataMember]
        public FqRowPath Path { get; set; }

        [DataMember]
        public List<ChangeDataValue> Changes { get; set; }
    }

    public class FqRowPath
    {
        public Guid WindowId { get; set; }
        public string PageName { get; set; }
        public string DatawindowName { get; set; }
        public int Row { get; set; }

        public FqRowPath()
        {
        }

        /// <summary>
        /// Takes pageName before datawindowName, matching the other Fq constructors.
        /// </summary>
        public FqRowPath(Guid windowId, string pageName, string datawindowName, int row) : this()
        {
            WindowId = windowId;
            PageName = pageName;
            DatawindowName = datawindowName;
            Row = row;
        }
    }

    public class FqCellPath
    {
        public Guid WindowId { get; set; }
        public string PageName { get; set; }
        public string DatawindowName { get; set; }
        public string FieldName { get; set; }
        public int Row { get; set; }

        public FqCellPath()
        {
        }

        public FqCellPath(Guid windowId, string pageName, string datawindowName, string fieldName, int row) : this()
        {
            WindowId = windowId;
            PageName = pageName;
            DatawindowName = datawindowName;
            FieldName = fieldName;
            Row = row;
        }
    }

    /// <summary>
    /// A single field change addressed by window, datawindow, field and row, carrying the new Value
    /// inline.
    /// </summary>
    public class ChangeDataPath
    {
        public Guid WindowId { get; set; }
        public string DatawindowName { get; set; }
        public string FieldName { get; set; }

        public string Value { get; set; }

        /// <summary>
        /// An explicit 0, the same as the int default, so a path built without a row targets row 0.
        /// </summary>
        public int Row { get; set; } = 0;

        public ChangeDataPath()
        {
        }

        /// <summary>
        /// Forwards to the five-argument constructor with row 0.
        /// </summary>
        public ChangeDataPath(Guid windowId, string datawindowName, string fieldName, string value) : this(windowId, datawindowName, fieldName, value, 0) { }

        public ChangeDataPath(Guid windowId, string datawindowName, string fieldName, string value, int row) : this()
        {
            WindowId = windowId;
            DatawindowName = datawindowName;
            FieldName = fieldName;
            Value = value;
            Row = row;
        }
    }

    /// <summary>
    /// Names a preference of one object inside a window, with the value held as text.
    /// </summary>
    public class WindowPreference
    {
        public Guid WindowId { get; set; }
        public string ObjectName { get; set; }
        public string PreferenceName { get; set; }
        public string PreferenceValue { get; set; }

        public WindowPreference()
        {
        }

        public WindowPreference(Guid windowId, string objectName, string preferenceName, string preferenceValue) : this()
        {
            WindowId = windowId;
            ObjectName = objectName;
            PreferenceName = preferenceName;
            PreferenceValue = preferenceValue;
        }
    }

    /// <summary>
    /// SortColumn and SortDirection are free text; this type does not limit the direction to any
    /// set of values.
    /// </summary>
    public class SortSpecification
    {
        public Guid WindowId { get; set; }
        public string DatawindowName { get; set; }
        public string SortColumn { get; set; }
        public string SortDirection { get; set; }

        public SortSpecification()
        {
        }

        public SortSpecification(Guid windowId, string datawindowName, string sortColumn, string sortDirection) : this()
        {
            WindowId = windowId;
            DatawindowName = datawindowName;
            SortColumn = sortColumn;
            SortDirection = sortDirection;
        }
    }

    public class PreviewSpecification
    {
        public Guid WindowId { get; set; }
        public string DatawindowName { get; set; }
        /// <summary>
        /// Enabled is a string rather than a bool and is stored exactly as passed.
        /// </summary>
        public string Enabled { get; set; }

        public PreviewSpecification()
        {
        }

        public PreviewSpecification(Guid windowId, string datawindowName, string enabled) : this()
        {
            WindowId = windowId;
            DatawindowName = datawindowName;
            Enabled = enabled;
        }
    }

    public class GroupingSpecification
    {
        public Guid WindowId { get; set; }
        public string DatawindowName { get; set; }
        public string Group { get; set; }

        public GroupingSpecification()
        {
        }

        public GroupingSpecification(Guid windowId, string datawindowName, string group) : this()
        {
            WindowId = windowId;
            DatawindowName = datawindowName;
            Group = group;
        }
    }

    public class AggregatesSpecification
    {
        public Guid WindowId { get; set; }
        public string DatawindowName { get; set; }
        public string Aggregate { get; set; }

        public AggregatesSpecification()
        {
        }

        public AggregatesSpecification(Guid windowId, string datawindowName, string aggregate) : this()
        {
            WindowId = windowId;
            DatawindowName = datawindowName;
            Aggregate = aggregate;
        }
    }

    public class RowsSpecification
    {
        public Guid WindowId { get; set; }
        public string DatawindowName { get; set; }
        public string PageName { get; set; }
        public string RowSpecification { get; set; }

        public RowsSpecification()
        {
        }

        /// <summary>
        /// Unlike the Fq constructors, datawindowName comes before pageName here; RowSpecification
        /// is a string that nothing here interprets.
        /// </summary>
        public RowsSpecification(Guid windowId, string datawindowName, string pageName, string rowSpecification) : this()
        {
            WindowId = windowId;
            DatawindowName = datawindowName;
            PageName = pageName;
            RowSpecification = rowSpecification;
        }
    }

    /// <summary>
    /// StartRow and EndRow are stored as given; the constructor does not compare them or check
    /// their range.
    /// </summary>
    public class RowLimitSpecification
    {
        public Guid WindowId { get; set; }
        public string DatawindowName { get; set; }
        public int StartRow { get; set; }
        public int EndRow { get; set; }

        public RowLimitSpecification()
        {
        }

        public RowLimitSpecification(Guid windowId, string datawindowName, int startRow, int endRow) : this()
        {
            WindowId = windowId;
            DatawindowName = datawindowName;
            StartRow = startRow;
            EndRow = endRow;
        }
    }

    /// <summary>
    /// ItemHandle is kept as a string and is not parsed here.
    /// </summary>
    public class TreeViewItemPath
    {
        public Guid WindowId { get; set; }
        public string TvName { get; set; }
        public string ItemHandle { get; set; }

        public TreeViewItemPath()
        {
        }

        public TreeViewItemPath(Guid windowId, string tvName, string itemHandle) : this()
        {
            WindowId = windowId;
            TvName = tvName;
            ItemHandle = itemHandle;
        }
    }

    /// <summary>
    /// Extends the tree-view item address with the ToolName of a tool on that item.
    /// </summary>
    public class TreeViewToolPath
    {
        public Guid WindowId { get; set; }
        public string TvName { get; set; }
        public string ItemHandle { get; set; }
        public string ToolName { get; set; }

        public TreeViewToolPath()
        {
        }

        public TreeViewToolPath(Guid windowId, string tvName, string itemHandle, string toolName) : this()
        {
            WindowId = windowId;
            TvName = tvName;
            ItemHandle = itemHandle;
            ToolName = toolName;
        }
    }

    /// <summary>
    /// AdditionalJson is carried as raw text; nothing here parses or validates it.
    /// </summary>
    public class LookupProcessData
    {
        public Guid WindowId { get; set; }
        public string DatawindowName { get; set; }
        public string FieldName { get; set; }
        public string AdditionalJson { get; set; }

        public LookupProcessData()
        {
        }

        public LookupProcessData(Guid windowId, string datawindowName, string fieldName, string additionalJson) : this()
        {
            WindowId = windowId;
            DatawindowName = datawindowName;
            FieldName = fieldName;
            AdditionalJson = additionalJson;
        }
    }

    /// <summary>
    /// Holds the same fields as CellPath, as a separate type for a drill-down source cell.
    /// </summary>
    public class DrillDownSourcePath
    {
        public Guid WindowId { get; set; }
        public string DatawindowName { get; set; }
        public string FieldName { get; set; }
        public int Row { get; set; }

        public DrillDownSourcePath()
        {
        }

        public DrillDownSourcePath(Guid windowId, string datawindowName, string fieldName, int row) : this()
        {
            WindowId = windowId;
            DatawindowName = datawindowName;
            FieldName = fieldName;
            Row = row;
        }
    }
}
