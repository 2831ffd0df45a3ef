using System.Collections.Generic;
using System.Runtime.Serialization;

namespace EVMETEC.Transactions.Model.V2
{
	/// <summary>
	///   Stores the definition of a data element field.
	///   This should be constructed automitcally when the transaction service is created.
	/// </summary>
	[DataContract]
	public class FieldDefinition
	{
		/// <summary>
		///   Name that references the control on a form.
		/// </summary>
		[DataMember] public string Name;

		[DataMember] public string DbColumnName;

		/// <summary>
		///   Represents the underlying type of the control or data element field.
		/// </summary>           
		[DataMember] public string DataType;

		/// <summary>
		///   List of valid edit values.  For example, valid date types or valid enumerations.
		/// </summary>
		[DataMember] public List<string> ValidValues;

		/// <summary>
		///   Specifies whether this is a mininum required field.
		/// </summary>
		[DataMember] public bool Required;

		/// <summary>
		///   Literal interpritation of the control value.
		/// </summary>
		[DataMember] public string Label;
	}
}
