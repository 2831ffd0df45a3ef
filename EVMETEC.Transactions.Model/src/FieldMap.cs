/*
 * Links a data element's field name to a database column name.
 */
using System.Runtime.Serialization;

namespace EVMETEC.Transactions.Model.V2
{
	public class FieldMap
	{
		[DataMember]
		public string DataElementName;

		[DataMember]
		public string FieldName;

		[DataMember]
		public string DbColumnName;
	}
}
