/*
 * Gives typed access to two kinds of rows in the freight-information dataset. Order-line rows get
 * null tests, null setters and navigation to their kit-component and COO child rows. COO rows get
 * read and write properties over their columns. Every member goes through the DataRow column
 * indexer, using a column object taken from the row's typed table, so typed and untyped access
 * share the same current values, change tracking and column validation. Child navigation looks up
 * a relation by name on each call and returns an empty array when that relation is not registered.
 * A COO property read throws when its cell holds DBNull, so code that may meet missing values has
 * to test for null first.
 */
namespace EvlaVia.Brironix.Datasets
{
public partial class FreightInfoRequestDataSet : global::System.Data.DataSet
{
    public partial class OrderLineRow : global::System.Data.DataRow
    {
        #region Methods
        /// <summary>
        /// Answers through DataRow.IsNull for the PartShortChar09 column, so it is true only while
        /// the cell holds DBNull, for example after SetPartShortChar09Null. The DebuggerNonUserCode
        /// attribute makes the debugger step over this member under Just My Code, and the same
        /// holds for every member in this file.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public bool IsPartShortChar09Null()
        {
            return this.IsNull(this.tableOrderLine.PartShortChar09Column);
        }
        
        /// <summary>
        /// Clears PartShortChar09 by storing Convert.DBNull, which is the same object as
        /// DBNull.Value. The write goes through the ordinary indexer, so it raises the table's
        /// column-changing and column-changed events. Outside an explicit edit it also moves an
        /// Unchanged row to Modified. It throws NoNullAllowedException if the column has
        /// AllowDBNull set to false.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public void SetPartShortChar09Null()
        {
            this[this.tableOrderLine.PartShortChar09Column] = global::System.Convert.DBNull;
        }
        
        /// <summary>
        /// Same null test as the PartShortChar09 pair, but against the PartShortChar10 column. The
        /// two columns are independent, so clearing one never changes the answer for the other.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public bool IsPartShortChar10Null()
        {
            return this.IsNull(this.tableOrderLine.PartShortChar10Column);
        }
        
        /// <summary>
        /// Writes DBNull into PartShortChar10 through the indexer. It is subject to the same
        /// events, row-state change and AllowDBNull check as SetPartShortChar09Null.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public void SetPartShortChar10Null()
        {
            this[this.tableOrderLine.PartShortChar10Column] = global::System.Convert.DBNull;
        }
        
        /// <summary>
        /// True only while the RowIdent cell holds DBNull. It looks only at the current value, so a
        /// row whose RowIdent was cleared but not yet accepted already reports true.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public bool IsRowIdentNull()
        {
            return this.IsNull(this.tableOrderLine.RowIdentColumn);
        }
        
        /// <summary>
        /// Clears RowIdent. If RowIdent takes part in a unique constraint or primary key on the
        /// table, storing DBNull is checked against that constraint like any other write.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public void SetRowIdentNull()
        {
            this[this.tableOrderLine.RowIdentColumn] = global::System.Convert.DBNull;
        }
        
        /// <summary>
        /// Tests RowMod for DBNull in the same way as the other Is...Null members, by delegating to
        /// DataRow.IsNull with the cached column object.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public bool IsRowModNull()
        {
            return this.IsNull(this.tableOrderLine.RowModColumn);
        }
        
        /// <summary>
        /// Sets RowMod to DBNull through the indexer. Any handler attached to the table's
        /// column-change events sees this as a normal change whose proposed value is DBNull.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public void SetRowModNull()
        {
            this[this.tableOrderLine.RowModColumn] = global::System.Convert.DBNull;
        }
        
        /// <summary>
        /// True only when BOLClass holds DBNull. A caller can check this before reading BOLClass
        /// through a typed accessor, so that a missing value does not surface as an exception.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public bool IsBOLClassNull()
        {
            return this.IsNull(this.tableOrderLine.BOLClassColumn);
        }
        
        /// <summary>
        /// Stores DBNull in BOLClass. This is the way to mark the value as absent, as opposed to
        /// storing some placeholder value in the cell.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public void SetBOLClassNull()
        {
            this[this.tableOrderLine.BOLClassColumn] = global::System.Convert.DBNull;
        }
        
        /// <summary>
        /// Reports whether FairMarketValue is DBNull. A stored zero is a real value, so a cell
        /// holding 0 returns false here.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public bool IsFairMarketValueNull()
        {
            return this.IsNull(this.tableOrderLine.FairMarketValueColumn);
        }
        
        /// <summary>
        /// Clears FairMarketValue to DBNull. Afterwards IsFairMarketValueNull returns true until a
        /// new value is assigned to the cell.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public void SetFairMarketValueNull()
        {
            this[this.tableOrderLine.FairMarketValueColumn] = global::System.Convert.DBNull;
        }
        
        /// <summary>
        /// Null test for NetWeight. NetWeight and NetWeightUOM are separate columns, so a weight
        /// can be present while its unit is null, or the other way round; test both when both are
        /// needed.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public bool IsNetWeightNull()
        {
            return this.IsNull(this.tableOrderLine.NetWeightColumn);
        }
        
        /// <summary>
        /// Clears only NetWeight and leaves NetWeightUOM as it was. A caller that wants both gone
        /// calls SetNetWeightUOMNull as well.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public void SetNetWeightNull()
        {
            this[this.tableOrderLine.NetWeightColumn] = global::System.Convert.DBNull;
        }
        
        /// <summary>
        /// True only while NetWeightUOM holds DBNull. It is independent of whether NetWeight itself
        /// is set.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public bool IsNetWeightUOMNull()
        {
            return this.IsNull(this.tableOrderLine.NetWeightUOMColumn);
        }
        
        /// <summary>
        /// Stores DBNull in NetWeightUOM through the indexer, with the usual column-change events
        /// and AllowDBNull check.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public void SetNetWeightUOMNull()
        {
            this[this.tableOrderLine.NetWeightUOMColumn] = global::System.Convert.DBNull;
        }
        
        /// <summary>
        /// Null test for GrossWeight. Like the net pair, the gross weight and its unit column are
        /// tracked separately.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public bool IsGrossWeightNull()
        {
            return this.IsNull(this.tableOrderLine.GrossWeightColumn);
        }
        
        /// <summary>
        /// Clears GrossWeight only. GrossWeightUOM keeps its current value until
        /// SetGrossWeightUOMNull is called.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public void SetGrossWeightNull()
        {
            this[this.tableOrderLine.GrossWeightColumn] = global::System.Convert.DBNull;
        }
        
        /// <summary>
        /// True only while GrossWeightUOM holds DBNull. It says nothing about whether GrossWeight
        /// has a value.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public bool IsGrossWeightUOMNull()
        {
            return this.IsNull(this.tableOrderLine.GrossWeightUOMColumn);
        }
        
        /// <summary>
        /// Writes DBNull into GrossWeightUOM. This follows the same indexer path as every other
        /// setter here, so the row state and events change the same way.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public void SetGrossWeightUOMNull()
        {
            this[this.tableOrderLine.GrossWeightUOMColumn] = global::System.Convert.DBNull;
        }
        
        /// <summary>
        /// Tests DBRowIdent, a column distinct from RowIdent; the two are checked and cleared
        /// independently.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public bool IsDBRowIdentNull()
        {
            return this.IsNull(this.tableOrderLine.DBRowIdentColumn);
        }
        
        /// <summary>
        /// Clears DBRowIdent through the indexer. RowIdent is left untouched, so one of the two
        /// identifiers can be null while the other is set.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public void SetDBRowIdentNull()
        {
            this[this.tableOrderLine.DBRowIdentColumn] = global::System.Convert.DBNull;
        }
        
        /// <summary>
        /// Returns the kit-component rows linked to this order line through the relation named
        /// OrderToKit. The result is never null: it is an empty array when the relation is missing,
        /// and an empty array when the relation exists but no child row matches.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public KitComponentRow[] GetKitComponentRows()
        {
            // DataRelationCollection's string indexer returns null for a name it does not hold
            // rather than throwing. This check therefore lets the method work on a table that has
            // no OrderToKit relation registered.
            if ((this.Table.ChildRelations["OrderToKit"] == null))
            {
                // A fresh zero-length array is returned so that callers can iterate or read Length
                // without a null check. In that case nothing in the dataset is consulted.
                return new KitComponentRow[0];
            }
            else
            {
                // GetChildRows matches child rows on the relation's key columns using the rows'
                // current values. The cast to KitComponentRow[] succeeds only when the child table
                // produces an array of that row type. With three matching children the result has
                // length 3.
                return ((KitComponentRow[])(base.GetChildRows(this.Table.ChildRelations["OrderToKit"])));
            }
        }
        
        /// <summary>
        /// Returns the COO rows that belong to this order line through the relation named
        /// OrderLineToCOO. It follows the same pattern as GetKitComponentRows, so the array may be
        /// empty but is never null.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public COORow[] GetCOORows()
        {
            // The relation is looked up by name on each call, once for this test and again for the
            // fetch below. A relation added to or removed from the table after the row was created
            // is therefore picked up.
            if ((this.Table.ChildRelations["OrderLineToCOO"] == null))
            {
                // When OrderLineToCOO is not present the line is treated as having no COO rows.
                // The method returns a zero-length array instead of failing.
                return new COORow[0];
            }
            else
            {
                // Fetches the children under OrderLineToCOO and casts the array to COORow[]. For
                // example, an order line with two COO rows whose key columns match returns an
                // array of length 2, and the array follows the child table's row order.
                return ((COORow[])(base.GetChildRows(this.Table.ChildRelations["OrderLineToCOO"])));
            }
        }
        #endregion
    }
    
    public partial class COORow : global::System.Data.DataRow
    {
        /// <summary>
        /// Holds this row's owning table already cast to COODataTable. It is set once in the
        /// constructor, and every property reads its column object from it instead of looking the
        /// column up by name on each access.
        /// </summary>
        private COODataTable tableCOO;
        #region Constructors
        /// <summary>
        /// Rows are created only through a DataRowBuilder, which the owning table supplies when it
        /// makes a new row, so this constructor is internal. Code outside the assembly gets COO
        /// rows from the table rather than constructing them.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        internal COORow(global::System.Data.DataRowBuilder rb) : 
                base(rb)
        {
            // The cast runs once, after base(rb) has attached the row to its table. It throws
            // InvalidCastException if the row's table is not a COODataTable.
            this.tableCOO = ((COODataTable)(this.Table));
        }
        #endregion

        #region Properties
        /// <summary>
        /// Reads and writes the Company column. This getter has no try/catch, so a DBNull cell
        /// raises a plain InvalidCastException from the string cast, not the StrongTypingException
        /// used by the later properties.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public string Company
        {
            get
            {
                return ((string)(this[this.tableCOO.CompanyColumn]));
            }
            set
            {
                this[this.tableCOO.CompanyColumn] = value;
            }
        }
        
        /// <summary>
        /// MasterpackPackID is unboxed straight to int. The cell must hold a boxed Int32; DBNull
        /// makes the getter throw InvalidCastException, with no wrapping.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public int MasterpackPackID
        {
            get
            {
                return ((int)(this[this.tableCOO.MasterpackPackIDColumn]));
            }
            set
            {
                this[this.tableCOO.MasterpackPackIDColumn] = value;
            }
        }
        
        /// <summary>
        /// Typed int access to PackID, unwrapped like the other properties that come before
        /// CountryDescription. The setter boxes the int and hands it to the indexer.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public int PackID
        {
            get
            {
                return ((int)(this[this.tableCOO.PackIDColumn]));
            }
            set
            {
                this[this.tableCOO.PackIDColumn] = value;
            }
        }
        
        /// <summary>
        /// OrderNum is a string column accessed without a null guard. Reading it when the cell is
        /// DBNull throws InvalidCastException directly from the cast.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public string OrderNum
        {
            get
            {
                return ((string)(this[this.tableCOO.OrderNumColumn]));
            }
            set
            {
                this[this.tableCOO.OrderNumColumn] = value;
            }
        }
        
        /// <summary>
        /// Unboxes OrderLineNum to int. Assigning a value goes through the indexer, so the table's
        /// column-change events and any constraint checks run as for other writes.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public int OrderLineNum
        {
            get
            {
                return ((int)(this[this.tableCOO.OrderLineNumColumn]));
            }
            set
            {
                this[this.tableCOO.OrderLineNumColumn] = value;
            }
        }
        
        /// <summary>
        /// Typed int access to OrderRelNum. Like the properties above it, a DBNull cell makes the
        /// getter throw an InvalidCastException rather than a StrongTypingException.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public int OrderRelNum
        {
            get
            {
                return ((int)(this[this.tableCOO.OrderRelNumColumn]));
            }
            set
            {
                this[this.tableCOO.OrderRelNumColumn] = value;
            }
        }
        
        /// <summary>
        /// OrigCountry is stored and returned as an int. It is read without the DBNull wrapper used
        /// by CountryDescription below.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public int OrigCountry
        {
            get
            {
                return ((int)(this[this.tableCOO.OrigCountryColumn]));
            }
            set
            {
                this[this.tableCOO.OrigCountryColumn] = value;
            }
        }
        
        /// <summary>
        /// CountryDescription begins the pattern used by every later property in this class. An
        /// InvalidCastException from the cast, which a DBNull cell causes, is caught and rethrown
        /// as StrongTypingException with the original as its inner exception.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public string CountryDescription
        {
            get
            {
                // The try covers only the indexer read and cast. An exception of any type other
                // than InvalidCastException passes through the catch unchanged.
                try
                {
                    return ((string)(this[this.tableCOO.CountryDescriptionColumn]));
                }
                catch (global::System.InvalidCastException e)
                {
                    // The message always names the column and the COO table and states that the
                    // value is DBNull. The caught exception is kept as the inner exception for
                    // diagnosis.
                    throw new global::System.Data.StrongTypingException("The value for column \'CountryDescription\' in table \'COO\' is DBNull.", e);
                }
            }
            // The setter has no guard: the indexer stores what it is given, subject to the
            // column's type, length and null rules.
            set
            {
                this[this.tableCOO.CountryDescriptionColumn] = value;
            }
        }
        
        /// <summary>
        /// Typed string access to PartNum, throwing StrongTypingException when the cell holds
        /// DBNull. To test for a missing value without an exception, call DataRow.IsNull with the
        /// column first.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public string PartNum
        {
            get
            {
                try
                {
                    return ((string)(this[this.tableCOO.PartNumColumn]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'PartNum\' in table \'COO\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tableCOO.PartNumColumn] = value;
            }
        }
        
        /// <summary>
        /// QtyPerc is unboxed to int, so a stored 40 reads back as 40. A DBNull cell produces
        /// StrongTypingException. The code places no range limit on the value; any bound comes only
        /// from the column definition.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public int QtyPerc
        {
            get
            {
                try
                {
                    return ((int)(this[this.tableCOO.QtyPercColumn]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'QtyPerc\' in table \'COO\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tableCOO.QtyPercColumn] = value;
            }
        }
        
        /// <summary>
        /// ValuePerc works the same way as QtyPerc: an int with no range check here, wrapped in
        /// StrongTypingException on DBNull. The two columns are separate and neither is derived
        /// from the other.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public int ValuePerc
        {
            get
            {
                try
                {
                    return ((int)(this[this.tableCOO.ValuePercColumn]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'ValuePerc\' in table \'COO\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tableCOO.ValuePercColumn] = value;
            }
        }
        
        /// <summary>
        /// Primary is unboxed to bool. A DBNull cell is not read as false; it throws
        /// StrongTypingException, so false and missing stay distinct.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public bool Primary
        {
            get
            {
                try
                {
                    return ((bool)(this[this.tableCOO.PrimaryColumn]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'Primary\' in table \'COO\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tableCOO.PrimaryColumn] = value;
            }
        }
        
        /// <summary>
        /// String access to RelatedToFile with the DBNull wrapper. Writing through the setter
        /// follows the same indexer path as every other column.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public string RelatedToFile
        {
            get
            {
                try
                {
                    return ((string)(this[this.tableCOO.RelatedToFileColumn]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'RelatedToFile\' in table \'COO\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tableCOO.RelatedToFileColumn] = value;
            }
        }
        
        /// <summary>
        /// Character01 is the first of ten string columns that share one shape: a string cast
        /// wrapped for DBNull, and a plain indexer write.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public string Character01
        {
            get
            {
                try
                {
                    return ((string)(this[this.tableCOO.Character01Column]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'Character01\' in table \'COO\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tableCOO.Character01Column] = value;
            }
        }
        
        /// <summary>
        /// Character02 behaves like Character01. Reading it while its cell holds DBNull throws
        /// StrongTypingException naming Character02.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public string Character02
        {
            get
            {
                try
                {
                    return ((string)(this[this.tableCOO.Character02Column]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'Character02\' in table \'COO\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tableCOO.Character02Column] = value;
            }
        }
        
        /// <summary>
        /// String access to Character03. Each CharacterNN property reads only its own column, so a
        /// null in one does not affect the others.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public string Character03
        {
            get
            {
                try
                {
                    return ((string)(this[this.tableCOO.Character03Column]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'Character03\' in table \'COO\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tableCOO.Character03Column] = value;
            }
        }
        
        /// <summary>
        /// Typed read and write for Character04, with the same DBNull-to-StrongTypingException
        /// conversion.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public string Character04
        {
            get
            {
                try
                {
                    return ((string)(this[this.tableCOO.Character04Column]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'Character04\' in table \'COO\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tableCOO.Character04Column] = value;
            }
        }
        
        /// <summary>
        /// Character05 uses the shared string pattern. The setter's value reaches the row unchanged
        /// through the indexer.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public string Character05
        {
            get
            {
                try
                {
                    return ((string)(this[this.tableCOO.Character05Column]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'Character05\' in table \'COO\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tableCOO.Character05Column] = value;
            }
        }
        
        /// <summary>
        /// Character06 throws StrongTypingException on DBNull and otherwise returns the stored
        /// string as is.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public string Character06
        {
            get
            {
                try
                {
                    return ((string)(this[this.tableCOO.Character06Column]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'Character06\' in table \'COO\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tableCOO.Character06Column] = value;
            }
        }
        
        /// <summary>
        /// String access to Character07, wrapped in the same way as the other CharacterNN
        /// properties.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public string Character07
        {
            get
            {
                try
                {
                    return ((string)(this[this.tableCOO.Character07Column]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'Character07\' in table \'COO\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tableCOO.Character07Column] = value;
            }
        }
        
        /// <summary>
        /// Character08 reads and writes its own column through the cached column object on
        /// tableCOO.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public string Character08
        {
            get
            {
                try
                {
                    return ((string)(this[this.tableCOO.Character08Column]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'Character08\' in table \'COO\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tableCOO.Character08Column] = value;
            }
        }
        
        /// <summary>
        /// Typed access to Character09. A missing value surfaces as StrongTypingException, not as
        /// an empty or null string.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public string Character09
        {
            get
            {
                try
                {
                    return ((string)(this[this.tableCOO.Character09Column]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'Character09\' in table \'COO\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tableCOO.Character09Column] = value;
            }
        }
        
        /// <summary>
        /// Character10 is the last of the string columns in the set and follows the identical
        /// pattern.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public string Character10
        {
            get
            {
                try
                {
                    return ((string)(this[this.tableCOO.Character10Column]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'Character10\' in table \'COO\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tableCOO.Character10Column] = value;
            }
        }
        
        /// <summary>
        /// CheckBox01 is the first of five bool columns. An unset cell holding DBNull throws
        /// instead of reading as false.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public bool CheckBox01
        {
            get
            {
                try
                {
                    return ((bool)(this[this.tableCOO.CheckBox01Column]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'CheckBox01\' in table \'COO\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tableCOO.CheckBox01Column] = value;
            }
        }
        
        /// <summary>
        /// Bool access to CheckBox02 with the DBNull wrapper. The setter boxes the bool before
        /// storing it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public bool CheckBox02
        {
            get
            {
                try
                {
                    return ((bool)(this[this.tableCOO.CheckBox02Column]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'CheckBox02\' in table \'COO\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tableCOO.CheckBox02Column] = value;
            }
        }
        
        /// <summary>
        /// CheckBox03 follows the CheckBox01 pattern. True, false and DBNull are three distinct
        /// states of the cell.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public bool CheckBox03
        {
            get
            {
                try
                {
                    return ((bool)(this[this.tableCOO.CheckBox03Column]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'CheckBox03\' in table \'COO\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tableCOO.CheckBox03Column] = value;
            }
        }
        
        /// <summary>
        /// Typed bool read and write for CheckBox04, throwing StrongTypingException when the cell
        /// is DBNull.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public bool CheckBox04
        {
            get
            {
                try
                {
                    return ((bool)(this[this.tableCOO.CheckBox04Column]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'CheckBox04\' in table \'COO\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tableCOO.CheckBox04Column] = value;
            }
        }
        
        /// <summary>
        /// CheckBox05, the last bool column, works the same way as the four before it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public bool CheckBox05
        {
            get
            {
                try
                {
                    return ((bool)(this[this.tableCOO.CheckBox05Column]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'CheckBox05\' in table \'COO\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tableCOO.CheckBox05Column] = value;
            }
        }
        
        /// <summary>
        /// Date01 unboxes the cell to DateTime. DBNull throws StrongTypingException, so there is no
        /// default date for a missing value.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public System.DateTime Date01
        {
            get
            {
                try
                {
                    return ((global::System.DateTime)(this[this.tableCOO.Date01Column]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'Date01\' in table \'COO\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tableCOO.Date01Column] = value;
            }
        }
        
        /// <summary>
        /// DateTime access to Date02. The stored value is returned as it is, with no conversion of
        /// its Kind in this getter.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public System.DateTime Date02
        {
            get
            {
                try
                {
                    return ((global::System.DateTime)(this[this.tableCOO.Date02Column]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'Date02\' in table \'COO\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tableCOO.Date02Column] = value;
            }
        }
        
        /// <summary>
        /// Date03 follows the Date01 pattern: an unboxing cast wrapped for DBNull, and a plain
        /// write.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public System.DateTime Date03
        {
            get
            {
                try
                {
                    return ((global::System.DateTime)(this[this.tableCOO.Date03Column]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'Date03\' in table \'COO\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tableCOO.Date03Column] = value;
            }
        }
        
        /// <summary>
        /// Typed access to Date04. Each DateNN property covers one column and is independent of the
        /// others.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public System.DateTime Date04
        {
            get
            {
                try
                {
                    return ((global::System.DateTime)(this[this.tableCOO.Date04Column]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'Date04\' in table \'COO\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tableCOO.Date04Column] = value;
            }
        }
        
        /// <summary>
        /// Date05 is the last DateTime column and follows the shared date pattern.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public System.DateTime Date05
        {
            get
            {
                try
                {
                    return ((global::System.DateTime)(this[this.tableCOO.Date05Column]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'Date05\' in table \'COO\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tableCOO.Date05Column] = value;
            }
        }
        
        /// <summary>
        /// Number01 unboxes to decimal, which needs a boxed decimal in the cell. A DBNull cell
        /// throws StrongTypingException rather than reading as zero.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public decimal Number01
        {
            get
            {
                try
                {
                    return ((decimal)(this[this.tableCOO.Number01Column]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'Number01\' in table \'COO\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tableCOO.Number01Column] = value;
            }
        }
        
        /// <summary>
        /// Decimal access to Number02 with the same DBNull wrapper. The setter boxes the decimal
        /// and stores it through the indexer.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public decimal Number02
        {
            get
            {
                try
                {
                    return ((decimal)(this[this.tableCOO.Number02Column]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'Number02\' in table \'COO\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tableCOO.Number02Column] = value;
            }
        }
        
        /// <summary>
        /// Number03 follows the decimal pattern set by Number01.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public decimal Number03
        {
            get
            {
                try
                {
                    return ((decimal)(this[this.tableCOO.Number03Column]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'Number03\' in table \'COO\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tableCOO.Number03Column] = value;
            }
        }
        
        /// <summary>
        /// Typed decimal read and write for Number04. Zero is a real stored value and is distinct
        /// from DBNull.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public decimal Number04
        {
            get
            {
                try
                {
                    return ((decimal)(this[this.tableCOO.Number04Column]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'Number04\' in table \'COO\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tableCOO.Number04Column] = value;
            }
        }
        
        /// <summary>
        /// Number05 uses the shared decimal accessor shape, with the StrongTypingException naming
        /// Number05.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public decimal Number05
        {
            get
            {
                try
                {
                    return ((decimal)(this[this.tableCOO.Number05Column]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'Number05\' in table \'COO\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tableCOO.Number05Column] = value;
            }
        }
        
        /// <summary>
        /// Decimal access to Number06. A missing value surfaces as an exception, not as a default.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public decimal Number06
        {
            get
            {
                try
                {
                    return ((decimal)(this[this.tableCOO.Number06Column]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'Number06\' in table \'COO\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tableCOO.Number06Column] = value;
            }
        }
        
        /// <summary>
        /// Number07 reads and writes only its own column, through the column object cached on
        /// tableCOO.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public decimal Number07
        {
            get
            {
                try
                {
                    return ((decimal)(this[this.tableCOO.Number07Column]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'Number07\' in table \'COO\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tableCOO.Number07Column] = value;
            }
        }
        
        /// <summary>
        /// Typed decimal access to Number08, wrapped for DBNull like the rest.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public decimal Number08
        {
            get
            {
                try
                {
                    return ((decimal)(this[this.tableCOO.Number08Column]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'Number08\' in table \'COO\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tableCOO.Number08Column] = value;
            }
        }
        
        /// <summary>
        /// Number09 follows the same decimal pattern. A caller that needs to tolerate nulls should
        /// call DataRow.IsNull with the column before reading.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public decimal Number09
        {
            get
            {
                try
                {
                    return ((decimal)(this[this.tableCOO.Number09Column]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'Number09\' in table \'COO\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tableCOO.Number09Column] = value;
            }
        }
        
        /// <summary>
        /// Number10 is the last typed property on COORow. Like every property from
        /// CountryDescription on, it converts the InvalidCastException from a DBNull cell into a
        /// StrongTypingException.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public decimal Number10
        {
            get
            {
                try
                {
                    return ((decimal)(this[this.tableCOO.Number10Column]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'Number10\' in table \'COO\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tableCOO.Number10Column] = value;
            }
        }
        #endregion
    }
}
}
