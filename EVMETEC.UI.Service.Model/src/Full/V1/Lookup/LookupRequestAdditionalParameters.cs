/*
 * Carries the extra state of a lookup popup request: the typed partial key and page, column and
 * parameter filters with sort columns, extra SQL parameters, and a fast-edit block of pending
 * changes across tabs. All child types are nested in this one class, so the filter and sort types
 * share the two enums declared at the top. The constructor creates most collections and child
 * objects, and nested types that hold more lists start them in their own constructors. Some lists
 * are never initialised and stay null until a caller sets them: ColumnFilter.Filters, UserKey's
 * two lists and Dependence.KeyColumns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace EVMETEC.UI.Service.Model.Full.V1.Lookup
{
    public class LookupRequestAdditionalParameters
    {
        public string PartialKey { get; set; }

        public int Page { get; set; }

        public bool IsEnterRequestStarted { get; set; }

        public Parameter Parameters { get; set; }

        public int PopupIndexUid { get; set; }

        public int LinkedPopupParent { get; set; }

        public bool RetrieveDataOnly { get; set; }

        public List<AdditionalSqlParameters> SqlParameters { get; set; }

        public string ExpandedFieldName { get; set; }

        public FastEditAdditionalParameters FastEditParameters { get; set; }

        public List<int> SearchableColumns { get; set; }

        public bool InitialRequest { get; set; }

        public Guid ModalWindowUID { get; set; }

        public string PopupRequestGUID { get; set; }

        public LookupRequestTypeEnum RequestType { get; set; }

        /// <summary>
        /// New requests default to an empty partial key, page 1 and RequestType None. The int ids
        /// stay 0, the flags stay false and ModalWindowUID is Guid.Empty.
        /// </summary>
        public LookupRequestAdditionalParameters()
        {
            PartialKey = string.Empty;
            Page = 1;
            RequestType = LookupRequestTypeEnum.None;
            // Child objects are created up front, so callers can add filters, SQL parameters,
            // searchable columns or fast-edit tab names without null checks. ExpandedFieldName and
            // PopupRequestGUID stay null.
            Parameters = new Parameter();
            SqlParameters = new List<AdditionalSqlParameters>();
            FastEditParameters = new FastEditAdditionalParameters();
            SearchableColumns = new List<int>();
        }

        #region enum
        /// <summary>
        /// Conditions a column filter can hold; None is first, so it is the value of an unset
        /// Filter.Condition (0).
        /// </summary>
        public enum FilterConditionEnum
        {
            None,
            IsLike,
            IsNotLike,
            IsLessThan,
            IsLessThanOrEqualTo,
            IsEqualTo,
            IsNotEqualTo,
            IsGreaterThanOrEqualTo,
            IsGreaterThan,
            StartsWith,
            EndsWith,
            Contains,
            NotContains,
            IsNull,
            IsNotNull,
            IsContainedIn,
            IsNotContainedIn,
            In,
            Custom,
            DateIsEqualTo,
            DateIsNotEqualTo,
            DateIn
        }

        /// <summary>
        /// AND is 0, so any unset operator or union operator reads as AND.
        /// </summary>
        public enum FilterOperatorEnum
        {
            AND,
            OR
        }
        #endregion enum

        #region childs
        /// <summary>
        /// Groups the popup's column filters, parameter filters and sort columns, and the
        /// constructor starts all three lists empty.
        /// </summary>
        public class Parameter
        {
            public List<ColumnFilter> ColumnFilters { get; set; }

            public List<ParameterFilter> ParameterFilters { get; set; }

            public List<SortColumn> SortColumns { get; set; }

            public Parameter()
            {
                ColumnFilters = new List<ColumnFilter>();
                ParameterFilters = new List<ParameterFilter>();
                SortColumns = new List<SortColumn>();
            }

            #region childs
            /// <summary>
            /// One value bound to a column, identified both by column name and by popup field uid.
            /// </summary>
            public class ParameterFilter
            {
                public string ColumnName { get; set; }

                public int PopupFieldUid { get; set; }

                public string Value { get; set; }
            }

            /// <summary>
            /// Filters on one column, combined with the UnionOperator. Filters has no initialiser,
            /// unlike the lists in Parameter, so it is null until set.
            /// </summary>
            public class ColumnFilter
            {
                public string ColumnName { get; set; }

                public int PopupFieldUid { get; set; }

                public FilterOperatorEnum UnionOperator { get; set; }

                public List<Filter> Filters { get; set; }

                /// <summary>
                /// An unset Filter has Condition None, Operator AND and a null Value.
                /// </summary>
                public class Filter
                {
                    public FilterConditionEnum Condition { get; set; }

                    public string Value { get; set; }

                    public FilterOperatorEnum Operator { get; set; }
                }
            }

            /// <summary>
            /// Action uses System.ComponentModel.CollectionChangeAction, whose members Add, Remove
            /// and Refresh are numbered 1 to 3. An unset Action is therefore 0, which is none of
            /// the named values.
            /// </summary>
            public class SortColumn
            {
                public string ColumnName { get; set; }

                public int PopupFieldUid { get; set; }

                public string SortType { get; set; }

                public CollectionChangeAction Action { get; set; }
            }
            #endregion childs
        }

        /// <summary>
        /// One extra SQL parameter with its name, type, value and description all held as strings;
        /// the empty constructor leaves every one null.
        /// </summary>
        public class AdditionalSqlParameters
        {
            public AdditionalSqlParameters()
            {
            }

            public string Description { get; set; }
            public string Name { get; set; }
            public string Type { get; set; }
            public string Value { get; set; }
        }

        /// <summary>
        /// The constructor creates only FieldTabsName, so ChangesInfo stays null and
        /// UseLegacyFiltering stays false until assigned.
        /// </summary>
        public class FastEditAdditionalParameters
        {
            public List<string> FieldTabsName { get; set; }

            public string ParentTabName { get; set; }

            public ChangesInfo ChangesInfo { get; set; }

            public bool UseLegacyFiltering { get; set; }

            public FastEditAdditionalParameters() => this.FieldTabsName = new List<string>();
        }

        /// <summary>
        /// A batch of pending changes for a window: user keys per data element, column changes per
        /// tab, tab layout info, a job id, a token and a server URL. The constructor starts the
        /// three lists empty.
        /// </summary>
        public class ChangesInfo
        {
            public ChangesInfo()
            {
                this.Changes = new List<Change>();
                this.TabsInfo = new List<TabInfo>();
                this.UserKeys = new List<UserKey>();
            }

            public string WindowName { get; set; }

            public string MainFieldName { get; set; }

            public string MainTabName { get; set; }

            public List<UserKey> UserKeys { get; set; }

            public List<Change> Changes { get; set; }

            public List<TabInfo> TabsInfo { get; set; }

            /// <summary>
            /// Typed as object, so this model enforces no structure on it.
            /// </summary>
            public Object DataElementDefinitions { get; set; }

            public int NewJobId { get; set; }

            public string Token { get; set; }

            public string UIServerUrl { get; set; }

            /// <summary>
            /// Neither list is initialised here, so both are null until a caller sets them.
            /// </summary>
            public class UserKey
            {
                public string DataElmentName { get; set; }

                public List<string> UserKeyList { get; set; }

                public List<string> UserKeyDataTypes { get; set; }
            }

            /// <summary>
            /// One change to a tab column; Operations starts empty and OperationType starts as
            /// None.
            /// </summary>
            public class Change
            {
                public Change() => Operations = new List<string>();

                public string TabName { get; set; }

                public string ColumnName { get; set; }

                public string Value { get; set; }

                public CalculatedOperationType OperationType { get; set; }

                public List<string> Operations { get; set; }

                /// <summary>
                /// Explicit numbers keep each member's value fixed even if members are reordered;
                /// for example, Concat is always 2, and None is 0 and so the default.
                /// </summary>
                public enum CalculatedOperationType
                {
                    None = 0,
                    Replace = 1,
                    Concat = 2,
                    Numeric = 3,
                    Conditional = 4
                }
            }

            /// <summary>
            /// This nested TabInfo hides the namespace-level Lookup TabInfo inside ChangesInfo, so
            /// the TabsInfo list above holds this type.
            /// </summary>
            public class TabInfo
            {
                /// <summary>
                /// Connection columns and the custom column sequence start empty, while
                /// DependenceInfo is left null.
                /// </summary>
                public TabInfo()
                {
                    this.ConnectionColumns = new List<ConnectionColumn>();
                    this.CustomColumnSequence = new List<string>();
                }

                public string TabName { get; set; }

                public bool IsMain { get; set; }

                public string TabId { get; set; }

                public bool HasSharedTab { get; set; }

                public string SharedTabName { get; set; }

                public string ParentTabName { get; set; }

                public List<ConnectionColumn> ConnectionColumns { get; set; }

                public bool Loaded { get; set; }

                /// <summary>
                /// Maps a column of this tab to a named column in a foreign tab.
                /// </summary>
                public class ConnectionColumn
                {
                    public string ColumnName { get; set; }

                    public string ForeignTab { get; set; }

                    public string ForeignColumnName { get; set; }
                }

                public List<string> CustomColumnSequence { get; set; }

                /// <summary>
                /// Names a data element, what it depends on and its key columns; KeyColumns is not
                /// initialised and starts null.
                /// </summary>
                public class Dependence
                {
                    public string DataElement { get; set; }
                    public string DependsOf { get; set; }
                    public List<string> KeyColumns { get; set; }
                }

                public Dependence DependenceInfo { get; set; }
            }
        }
        #endregion childs
    }
}
