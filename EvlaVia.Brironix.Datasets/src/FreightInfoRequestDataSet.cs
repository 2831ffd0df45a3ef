/*
 * Defines the in-memory shape of freight order information as one table. Its rows carry forwarder
 * and bill-to address fields, shipping document flags, an order value with its currency, and
 * numbered blocks of extra text, number, date and flag fields. InitClass builds the columns in a
 * fixed order, adds a four-column primary key, marks the key columns non-nullable and sets display
 * captions. NewOrderInfoRow, NewRowFromBuilder and GetRowType make the table create and report
 * OrderInfoRow instances instead of plain DataRow objects. The three On... overrides let the base
 * table raise its own events first, then re-raise the same change as typed OrderInfoRow events for
 * any subscribers.
 */
namespace EvlaVia.Brironix.Datasets {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("FreightInfoRequestDataSet")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class FreightInfoRequestDataSet : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class OrderInfoDataTable : global::System.Data.TypedTableBase<OrderInfoRow> {
            /// <summary>
            /// Builds the table schema in one pass, in this order: create and append each column,
            /// add the key constraint, then set nullability and captions. It must run once per
            /// table instance, before any row is added. A second call would fail at the first
            /// Columns.Add, because a column with that name already exists. Until it runs, the
            /// column fields it assigns stay null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            private void InitClass() {
                // Each column is built with a null expression, so it stores values instead of
                // computing them. MappingType.Element makes XML written from the data set put each
                // value in a child element named after the column. The type passed here is
                // enforced on assignment, so a value that cannot be converted to bool is rejected
                // with an exception.
                this.columnCertOfOrigin = new global::System.Data.DataColumn("CertOfOrigin", typeof(bool), null, global::System.Data.MappingType.Element);
                // The order of Columns.Add calls fixes each column's ordinal, and index-based
                // access such as row[0] depends on it. When the collection starts empty,
                // CertOfOrigin is ordinal 0, CommercialInvoice 1 and CustPONumber 2.
                base.Columns.Add(this.columnCertOfOrigin);
                this.columnCommercialInvoice = new global::System.Data.DataColumn("CommercialInvoice", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCommercialInvoice);
                // Text columns are left at the default MaxLength of -1, so strings of any length
                // are accepted in memory.
                this.columnCustPONumber = new global::System.Data.DataColumn("CustPONumber", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCustPONumber);
                // Boolean columns keep AllowDBNull at its default of true, so each flag holds one
                // of three states: true, false, or DBNull when never set.
                this.columnDropShip = new global::System.Data.DataColumn("DropShip", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDropShip);
                // The FF-prefixed columns that start here form one address and contact group. The
                // PayBT-prefixed columns further down form a second group of the same kind.
                this.columnFFCity = new global::System.Data.DataColumn("FFCity", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFFCity);
                this.columnFFCompName = new global::System.Data.DataColumn("FFCompName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFFCompName);
                this.columnFFContact = new global::System.Data.DataColumn("FFContact", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFFContact);
                this.columnFFCountry = new global::System.Data.DataColumn("FFCountry", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFFCountry);
                // FFID is plain text with no uniqueness rule of its own, so several rows may share
                // the same value.
                this.columnFFID = new global::System.Data.DataColumn("FFID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFFID);
                this.columnFFPhoneNum = new global::System.Data.DataColumn("FFPhoneNum", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFFPhoneNum);
                this.columnFFAddress1 = new global::System.Data.DataColumn("FFAddress1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFFAddress1);
                this.columnFFAddress2 = new global::System.Data.DataColumn("FFAddress2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFFAddress2);
                this.columnFFState = new global::System.Data.DataColumn("FFState", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFFState);
                this.columnFFZip = new global::System.Data.DataColumn("FFZip", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFFZip);
                // IntrntlShip sits apart from the other document flags in ordinal order, between
                // FFZip and JobNumber, because columns are numbered strictly in the order they are
                // added.
                this.columnIntrntlShip = new global::System.Data.DataColumn("IntrntlShip", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIntrntlShip);
                this.columnJobNumber = new global::System.Data.DataColumn("JobNumber", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJobNumber);
                this.columnLetterOfInstr = new global::System.Data.DataColumn("LetterOfInstr", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLetterOfInstr);
                // OrderNum is the only key column stored as text. Key comparisons follow the
                // table's CaseSensitive setting, which is false by default. With that default,
                // "A100" and "a100" count as the same value when the other three key values also
                // match.
                this.columnOrderNum = new global::System.Data.DataColumn("OrderNum", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOrderNum);
                // PayAccount and PayFlag are separate text columns with no rule tying one to the
                // other, so either may be set while the other stays DBNull.
                this.columnPayAccount = new global::System.Data.DataColumn("PayAccount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPayAccount);
                // The PayBT address group holds a second, independent address. Nothing in the
                // table copies values between it and the FF group.
                this.columnPayBTCity = new global::System.Data.DataColumn("PayBTCity", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPayBTCity);
                this.columnPayBTCountry = new global::System.Data.DataColumn("PayBTCountry", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPayBTCountry);
                this.columnPayBTAddress1 = new global::System.Data.DataColumn("PayBTAddress1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPayBTAddress1);
                this.columnPayBTAddress2 = new global::System.Data.DataColumn("PayBTAddress2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPayBTAddress2);
                this.columnPayBTState = new global::System.Data.DataColumn("PayBTState", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPayBTState);
                this.columnPayBTZip = new global::System.Data.DataColumn("PayBTZip", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPayBTZip);
                // PayFlag is stored as free text, not a bool, so any string is accepted and no set
                // of allowed values is enforced here.
                this.columnPayFlag = new global::System.Data.DataColumn("PayFlag", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPayFlag);
                // ShipExprtDeclartn is another three-state flag like the other bool columns: true,
                // false, or DBNull.
                this.columnShipExprtDeclartn = new global::System.Data.DataColumn("ShipExprtDeclartn", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnShipExprtDeclartn);
                // Decimal keeps base-10 amounts exact, so a value such as 1234.50 round-trips
                // without binary rounding. The currency it is expressed in is kept in the separate
                // text column that follows, and nothing links the two.
                this.columnTotalOrderValue = new global::System.Data.DataColumn("TotalOrderValue", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalOrderValue);
                this.columnTotalOrderValueCurrencyUOM = new global::System.Data.DataColumn("TotalOrderValueCurrencyUOM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalOrderValueCurrencyUOM);
                this.columnOrderType = new global::System.Data.DataColumn("OrderType", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOrderType);
                // PartList is a single text column, so any list it holds is stored as one string
                // and the table does not split or validate it.
                this.columnPartList = new global::System.Data.DataColumn("PartList", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPartList);
                // CustID is ordinary text and takes no part in the key, so the same customer may
                // appear on many rows.
                this.columnCustID = new global::System.Data.DataColumn("CustID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCustID);
                this.columnPayBTName = new global::System.Data.DataColumn("PayBTName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPayBTName);
                this.columnPayBTAddress3 = new global::System.Data.DataColumn("PayBTAddress3", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPayBTAddress3);
                this.columnFFAddress3 = new global::System.Data.DataColumn("FFAddress3", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFFAddress3);
                this.columnPayBTPhone = new global::System.Data.DataColumn("PayBTPhone", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPayBTPhone);
                // Company is the first of the four key columns and is stored as text.
                this.columnCompany = new global::System.Data.DataColumn("Company", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCompany);
                // MasterpackPackID and PackID are int columns, so they hold 32-bit whole numbers.
                // A value outside that range or with a fractional part cannot be stored as given.
                this.columnMasterpackPackID = new global::System.Data.DataColumn("MasterpackPackID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMasterpackPackID);
                this.columnPackID = new global::System.Data.DataColumn("PackID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPackID);
                // PackslipComments is unconstrained text and may be DBNull.
                this.columnPackslipComments = new global::System.Data.DataColumn("PackslipComments", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPackslipComments);
                // The next ten columns are a numbered block of extra text fields. The Number,
                // Date, CheckBox and ShortChar blocks that follow repeat the pattern for decimal,
                // DateTime, bool and another set of text values.
                this.columnCharacter01 = new global::System.Data.DataColumn("Character01", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCharacter01);
                this.columnCharacter02 = new global::System.Data.DataColumn("Character02", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCharacter02);
                this.columnCharacter03 = new global::System.Data.DataColumn("Character03", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCharacter03);
                this.columnCharacter04 = new global::System.Data.DataColumn("Character04", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCharacter04);
                this.columnCharacter05 = new global::System.Data.DataColumn("Character05", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCharacter05);
                this.columnCharacter06 = new global::System.Data.DataColumn("Character06", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCharacter06);
                this.columnCharacter07 = new global::System.Data.DataColumn("Character07", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCharacter07);
                this.columnCharacter08 = new global::System.Data.DataColumn("Character08", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCharacter08);
                this.columnCharacter09 = new global::System.Data.DataColumn("Character09", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCharacter09);
                this.columnCharacter10 = new global::System.Data.DataColumn("Character10", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCharacter10);
                // The Number block has twenty decimal columns, Number01 through Number20, added in
                // numeric order. Each allows DBNull, so an unset field reads as DBNull, not zero.
                this.columnNumber01 = new global::System.Data.DataColumn("Number01", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumber01);
                this.columnNumber02 = new global::System.Data.DataColumn("Number02", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumber02);
                this.columnNumber03 = new global::System.Data.DataColumn("Number03", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumber03);
                this.columnNumber04 = new global::System.Data.DataColumn("Number04", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumber04);
                this.columnNumber05 = new global::System.Data.DataColumn("Number05", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumber05);
                this.columnNumber06 = new global::System.Data.DataColumn("Number06", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumber06);
                this.columnNumber07 = new global::System.Data.DataColumn("Number07", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumber07);
                this.columnNumber08 = new global::System.Data.DataColumn("Number08", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumber08);
                this.columnNumber09 = new global::System.Data.DataColumn("Number09", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumber09);
                this.columnNumber10 = new global::System.Data.DataColumn("Number10", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumber10);
                this.columnNumber11 = new global::System.Data.DataColumn("Number11", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumber11);
                this.columnNumber12 = new global::System.Data.DataColumn("Number12", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumber12);
                this.columnNumber13 = new global::System.Data.DataColumn("Number13", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumber13);
                this.columnNumber14 = new global::System.Data.DataColumn("Number14", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumber14);
                this.columnNumber15 = new global::System.Data.DataColumn("Number15", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumber15);
                this.columnNumber16 = new global::System.Data.DataColumn("Number16", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumber16);
                this.columnNumber17 = new global::System.Data.DataColumn("Number17", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumber17);
                this.columnNumber18 = new global::System.Data.DataColumn("Number18", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumber18);
                this.columnNumber19 = new global::System.Data.DataColumn("Number19", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumber19);
                this.columnNumber20 = new global::System.Data.DataColumn("Number20", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumber20);
                // The Date block has twenty DateTime columns. Their DateTimeMode is left at its
                // default, UnspecifiedLocal, which governs how the values are written to and read
                // back from XML.
                this.columnDate01 = new global::System.Data.DataColumn("Date01", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDate01);
                this.columnDate02 = new global::System.Data.DataColumn("Date02", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDate02);
                this.columnDate03 = new global::System.Data.DataColumn("Date03", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDate03);
                this.columnDate04 = new global::System.Data.DataColumn("Date04", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDate04);
                this.columnDate05 = new global::System.Data.DataColumn("Date05", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDate05);
                this.columnDate06 = new global::System.Data.DataColumn("Date06", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDate06);
                this.columnDate07 = new global::System.Data.DataColumn("Date07", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDate07);
                this.columnDate08 = new global::System.Data.DataColumn("Date08", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDate08);
                this.columnDate09 = new global::System.Data.DataColumn("Date09", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDate09);
                this.columnDate10 = new global::System.Data.DataColumn("Date10", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDate10);
                this.columnDate11 = new global::System.Data.DataColumn("Date11", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDate11);
                this.columnDate12 = new global::System.Data.DataColumn("Date12", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDate12);
                this.columnDate13 = new global::System.Data.DataColumn("Date13", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDate13);
                this.columnDate14 = new global::System.Data.DataColumn("Date14", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDate14);
                this.columnDate15 = new global::System.Data.DataColumn("Date15", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDate15);
                this.columnDate16 = new global::System.Data.DataColumn("Date16", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDate16);
                this.columnDate17 = new global::System.Data.DataColumn("Date17", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDate17);
                this.columnDate18 = new global::System.Data.DataColumn("Date18", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDate18);
                this.columnDate19 = new global::System.Data.DataColumn("Date19", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDate19);
                this.columnDate20 = new global::System.Data.DataColumn("Date20", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDate20);
                // The CheckBox block adds bool columns, each with the same three states as the
                // other flags.
                this.columnCheckBox01 = new global::System.Data.DataColumn("CheckBox01", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCheckBox01);
                this.columnCheckBox02 = new global::System.Data.DataColumn("CheckBox02", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCheckBox02);
                this.columnCheckBox03 = new global::System.Data.DataColumn("CheckBox03", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCheckBox03);
                this.columnCheckBox04 = new global::System.Data.DataColumn("CheckBox04", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCheckBox04);
                this.columnCheckBox05 = new global::System.Data.DataColumn("CheckBox05", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCheckBox05);
                this.columnCheckBox06 = new global::System.Data.DataColumn("CheckBox06", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCheckBox06);
                this.columnCheckBox07 = new global::System.Data.DataColumn("CheckBox07", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCheckBox07);
                this.columnCheckBox08 = new global::System.Data.DataColumn("CheckBox08", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCheckBox08);
                this.columnCheckBox09 = new global::System.Data.DataColumn("CheckBox09", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCheckBox09);
                this.columnCheckBox10 = new global::System.Data.DataColumn("CheckBox10", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCheckBox10);
                this.columnCheckBox11 = new global::System.Data.DataColumn("CheckBox11", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCheckBox11);
                this.columnCheckBox12 = new global::System.Data.DataColumn("CheckBox12", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCheckBox12);
                this.columnCheckBox13 = new global::System.Data.DataColumn("CheckBox13", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCheckBox13);
                this.columnCheckBox14 = new global::System.Data.DataColumn("CheckBox14", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCheckBox14);
                this.columnCheckBox15 = new global::System.Data.DataColumn("CheckBox15", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCheckBox15);
                this.columnCheckBox16 = new global::System.Data.DataColumn("CheckBox16", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCheckBox16);
                this.columnCheckBox17 = new global::System.Data.DataColumn("CheckBox17", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCheckBox17);
                this.columnCheckBox18 = new global::System.Data.DataColumn("CheckBox18", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCheckBox18);
                // CheckBox20 is appended directly after CheckBox18, and CheckBox19 is only
                // appended after the ShortChar block. The ordinal order of the flags therefore
                // does not run 01 to 20, and code that reaches them by index must use their actual
                // positions.
                this.columnCheckBox20 = new global::System.Data.DataColumn("CheckBox20", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCheckBox20);
                // The ShortChar block adds ten more text columns. As with the other text columns,
                // MaxLength is left at the default, so no length limit is applied.
                this.columnShortChar01 = new global::System.Data.DataColumn("ShortChar01", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnShortChar01);
                this.columnShortChar02 = new global::System.Data.DataColumn("ShortChar02", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnShortChar02);
                this.columnShortChar03 = new global::System.Data.DataColumn("ShortChar03", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnShortChar03);
                this.columnShortChar04 = new global::System.Data.DataColumn("ShortChar04", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnShortChar04);
                this.columnShortChar05 = new global::System.Data.DataColumn("ShortChar05", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnShortChar05);
                this.columnShortChar06 = new global::System.Data.DataColumn("ShortChar06", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnShortChar06);
                this.columnShortChar07 = new global::System.Data.DataColumn("ShortChar07", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnShortChar07);
                this.columnShortChar08 = new global::System.Data.DataColumn("ShortChar08", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnShortChar08);
                this.columnShortChar09 = new global::System.Data.DataColumn("ShortChar09", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnShortChar09);
                this.columnShortChar10 = new global::System.Data.DataColumn("ShortChar10", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnShortChar10);
                // Appending CheckBox19 here places it after ShortChar10 in ordinal order.
                this.columnCheckBox19 = new global::System.Data.DataColumn("CheckBox19", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCheckBox19);
                // RowIdent and RowMod are ordinary text columns with no constraint. They take no
                // part in the key.
                this.columnRowIdent = new global::System.Data.DataColumn("RowIdent", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRowIdent);
                this.columnRowMod = new global::System.Data.DataColumn("RowMod", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRowMod);
                // DBRowIdent holds byte arrays. It allows DBNull and, like every column except the
                // four key columns, has no uniqueness rule.
                this.columnDBRowIdent = new global::System.Data.DataColumn("DBRowIdent", typeof(byte[]), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDBRowIdent);
                // The final true argument makes this constraint the table's PrimaryKey, so
                // Rows.Find takes an object array in this column order: company, masterpack id,
                // pack id, order number. With EnforceConstraints on, adding a row that repeats all
                // four values throws ConstraintException. For example, (C1, 0, 7, "100") and (C1,
                // 0, 7, "101") can coexist, but a second (C1, 0, 7, "100") is rejected. A row only
                // needs to differ in one of the four values to be accepted. The constraint is
                // added before any row exists, so it never has to check existing data here.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("OrderInfoPackOrderInfo", new global::System.Data.DataColumn[] {
                                this.columnCompany,
                                this.columnMasterpackPackID,
                                this.columnPackID,
                                this.columnOrderNum}, true));
                // Captions are display text only. Column indexers, XML element names and Find all
                // use ColumnName, so changing a caption does not affect data access or
                // serialization.
                this.columnCertOfOrigin.Caption = "Cert Of Origin";
                this.columnCommercialInvoice.Caption = "Commercial Invoice";
                this.columnDropShip.Caption = "Drop  Ship";
                // FFCity and PayBTCity share the caption "City", so a caption alone cannot tell
                // the two columns apart. Use ColumnName for that.
                this.columnFFCity.Caption = "City";
                this.columnFFCompName.Caption = "FF Comp Name";
                this.columnFFContact.Caption = "FF Contact";
                this.columnFFCountry.Caption = "FF Country";
                this.columnFFID.Caption = "FF ID";
                this.columnFFPhoneNum.Caption = "FF Phone";
                // FFAddress1 and FFAddress2 share the caption "Address", as do PayBTAddress1 and
                // PayBTAddress2. Four columns therefore show the same header text in a bound grid.
                this.columnFFAddress1.Caption = "Address";
                this.columnFFAddress2.Caption = "Address";
                this.columnFFState.Caption = "FF State/Prov";
                this.columnFFZip.Caption = "FF Postal Code";
                this.columnJobNumber.Caption = "Job";
                // With AllowDBNull false, adding a row or committing an edit that leaves OrderNum
                // as DBNull throws NoNullAllowedException. Because a new row starts as DBNull
                // here, the value must be set before Rows.Add.
                this.columnOrderNum.AllowDBNull = false;
                this.columnOrderNum.Caption = "Order Num";
                // The PayAccount caption mentions Pay Flag, but the column has no link to PayFlag
                // beyond this text.
                this.columnPayAccount.Caption = "Pay Flag Account Number";
                this.columnPayBTCity.Caption = "City";
                this.columnPayBTCountry.Caption = "Country";
                this.columnPayBTAddress1.Caption = "Address";
                this.columnPayBTAddress2.Caption = "Address";
                this.columnPayBTState.Caption = "State/Prov";
                this.columnPayBTZip.Caption = "Postal Code";
                this.columnPayFlag.Caption = "Pay Flag";
                // The caption "Insurance Value" differs from the column name. Columns["Insurance
                // Value"] finds nothing, because the indexer matches on ColumnName, so lookups
                // must use "TotalOrderValue".
                this.columnTotalOrderValue.Caption = "Insurance Value";
                this.columnTotalOrderValueCurrencyUOM.Caption = "Currency UOM";
                this.columnOrderType.Caption = "Order Type";
                this.columnPartList.Caption = "Part List";
                // The caption text includes a period, which appears only in display and never in
                // the column name.
                this.columnCustID.Caption = "Cust. ID";
                this.columnPayBTName.Caption = "Name";
                this.columnPayBTAddress3.Caption = "Address 3";
                this.columnFFAddress3.Caption = "FFAddress 3";
                this.columnPayBTPhone.Caption = "Billing Phone";
                // Company, MasterpackPackID and PackID below also reject DBNull. Together with
                // OrderNum, all four key values must be present before a row can join the table.
                this.columnCompany.AllowDBNull = false;
                // Only null is barred here, so zero is a valid value. A row with MasterpackPackID
                // 0 is accepted as long as the full four-value key is unique.
                this.columnMasterpackPackID.AllowDBNull = false;
                this.columnMasterpackPackID.Caption = "Masterpack Pack ID";
                // PackID follows the same rule: it must be present, and any int value, including
                // zero or a negative number, is accepted.
                this.columnPackID.AllowDBNull = false;
                this.columnPackID.Caption = "Pack ID";
                // PackslipComments keeps AllowDBNull true, so only the caption changes here.
                this.columnPackslipComments.Caption = "Packslip Comments";
                // The Character block captions insert a space before the number. They are for
                // display only and leave the column names unchanged.
                this.columnCharacter01.Caption = "Character 01";
                this.columnCharacter02.Caption = "Character 02";
                this.columnCharacter03.Caption = "Character 03";
                this.columnCharacter04.Caption = "Character 04";
                this.columnCharacter05.Caption = "Character 05";
                this.columnCharacter06.Caption = "Character 06";
                this.columnCharacter07.Caption = "Character 07";
                this.columnCharacter08.Caption = "Character 08";
                this.columnCharacter09.Caption = "Character 09";
                this.columnCharacter10.Caption = "Character 10";
                // Number captions follow the same pattern of name, space and two-digit number.
                this.columnNumber01.Caption = "Number 01";
                this.columnNumber02.Caption = "Number 02";
                this.columnNumber03.Caption = "Number 03";
                this.columnNumber04.Caption = "Number 04";
                this.columnNumber05.Caption = "Number 05";
                this.columnNumber06.Caption = "Number 06";
                this.columnNumber07.Caption = "Number 07";
                this.columnNumber08.Caption = "Number 08";
                this.columnNumber09.Caption = "Number 09";
                this.columnNumber10.Caption = "Number 10";
                this.columnNumber12.Caption = "Number 12";
                this.columnNumber13.Caption = "Number 13";
                this.columnNumber14.Caption = "Number 14";
                this.columnNumber15.Caption = "Number 15";
                this.columnNumber16.Caption = "Number 16";
                this.columnNumber17.Caption = "Number 17";
                this.columnNumber18.Caption = "Number 18";
                this.columnNumber19.Caption = "Number 19";
                this.columnNumber20.Caption = "Number 20";
                // Date captions are assigned in the same numeric order as the Date columns were
                // added.
                this.columnDate01.Caption = "Date 01";
                this.columnDate02.Caption = "Date 02";
                this.columnDate03.Caption = "Date 03";
                this.columnDate04.Caption = "Date 04";
                this.columnDate05.Caption = "Date 05";
                this.columnDate06.Caption = "Date 06";
                this.columnDate07.Caption = "Date 07";
                this.columnDate08.Caption = "Date 08";
                this.columnDate09.Caption = "Date 09";
                this.columnDate10.Caption = "Date 10";
                this.columnDate11.Caption = "Date 11";
                this.columnDate12.Caption = "Date 12";
                this.columnDate13.Caption = "Date 13";
                this.columnDate14.Caption = "Daet 14";
                this.columnDate15.Caption = "Date 15";
                this.columnDate16.Caption = "Date 16";
                this.columnDate17.Caption = "Date 17";
                this.columnDate18.Caption = "Date 18";
                this.columnDate19.Caption = "Date 19";
                this.columnDate20.Caption = "Date 20";
                // CheckBox captions are set in block order. They do not affect where each flag
                // sits among the column ordinals.
                this.columnCheckBox01.Caption = "CheckBox 01";
                this.columnCheckBox02.Caption = "CheckBox 02";
                this.columnCheckBox03.Caption = "CheckBox 03";
                this.columnCheckBox05.Caption = "CheckBox 05";
                this.columnCheckBox06.Caption = "Checkbox 06";
                this.columnCheckBox07.Caption = "CheckBox 07";
                this.columnCheckBox08.Caption = "CheckBox 08";
                this.columnCheckBox09.Caption = "CheckBox 09";
                this.columnCheckBox10.Caption = "CheckBox 10";
                this.columnCheckBox11.Caption = "CheckBox 11";
                this.columnCheckBox12.Caption = "CheckBox 12";
                this.columnCheckBox13.Caption = "CheckBox 13";
                this.columnCheckBox14.Caption = "CheckBox 14";
                this.columnCheckBox15.Caption = "CheckBox 15";
                this.columnCheckBox16.Caption = "CheckBox 16";
                this.columnCheckBox17.Caption = "CheckBox 17";
                this.columnCheckBox18.Caption = "CheckBox 18";
                this.columnCheckBox20.Caption = "CheckBox 20";
                // ShortChar captions follow the same name, space and number pattern as the other
                // blocks.
                this.columnShortChar01.Caption = "ShortChar 01";
                this.columnShortChar02.Caption = "ShortChar 02";
                this.columnShortChar03.Caption = "ShortChar 03";
                this.columnShortChar04.Caption = "ShortChar 04";
                this.columnShortChar05.Caption = "ShortChar 05";
                this.columnShortChar06.Caption = "ShortChar 06";
                this.columnShortChar07.Caption = "ShortChar 07";
                this.columnShortChar08.Caption = "ShortChar 08";
                this.columnShortChar09.Caption = "ShortChar 09";
                this.columnShortChar10.Caption = "ShortChar 10";
                // CheckBox19's caption is set last, matching the late point at which its column
                // was added.
                this.columnCheckBox19.Caption = "CheckBox 19";
            }
            /// <summary>
            /// Gives callers a typed way to get a fresh row without casting the result of NewRow
            /// themselves.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public OrderInfoRow NewOrderInfoRow() {
                // NewRow goes through NewRowFromBuilder, so this cast always succeeds. The
                // returned row is detached: it is not in Rows until Rows.Add is called. Its four
                // key columns start as DBNull and must be filled in before it is added.
                return ((OrderInfoRow)(this.NewRow()));
            }
            
            /// <summary>
            /// The base table calls this hook whenever it creates a row, including during loads,
            /// merges and XML reads.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                // Building OrderInfoRow here is what lets the event overrides below cast e.Row to
                // OrderInfoRow.
                return new OrderInfoRow(builder);
            }
            
            /// <summary>
            /// Reports the row class to the base table for places where it needs the row type, such
            /// as creating row arrays.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Type GetRowType() {
                // Must name the same class that NewRowFromBuilder constructs. Otherwise arrays the
                // base table creates would not match the rows placed in them.
                return typeof(OrderInfoRow);
            }
            
            /// <summary>
            /// Runs after a change to a row has been applied, for actions such as Add, Change,
            /// Commit and Rollback.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                // Calling the base first makes the untyped RowChanged handlers run before the
                // typed ones. Without this call, the untyped event would not be raised.
                base.OnRowChanged(e);
                // When no handler is attached, the typed event is skipped. This avoids invoking a
                // null delegate.
                if ((this.OrderInfoRowChanged != null)) {
                    // e.Action is passed through unchanged, so after Rows.Add a subscriber
                    // receives DataRowAction.Add along with the same row instance.
                    this.OrderInfoRowChanged(this, new OrderInfoRowChangeEvent(((OrderInfoRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Runs before a change to a row is applied, so handlers see the row before the change
            /// takes effect.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                // Untyped RowChanging handlers run before the typed ones, in the same order as
                // OnRowChanged.
                base.OnRowChanging(e);
                // Skips raising the typed event when there is no subscriber.
                if ((this.OrderInfoRowChanging != null)) {
                    // An exception thrown by a handler here propagates to the code that made the
                    // change.
                    this.OrderInfoRowChanging(this, new OrderInfoRowChangeEvent(((OrderInfoRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Runs after a row has been deleted from the table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                // The base call raises the untyped RowDeleted event before the typed one.
                base.OnRowDeleted(e);
                // Skips raising the typed event when there is no subscriber.
                if ((this.OrderInfoRowDeleted != null)) {
                    // For a row now in the Deleted state, reading a column's current value throws
                    // DeletedRowInaccessibleException. Handlers must read values with
                    // DataRowVersion.Original instead.
                    this.OrderInfoRowDeleted(this, new OrderInfoRowChangeEvent(((OrderInfoRow)(e.Row)), e.Action));
                }
            }
        }
    }
}
