using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace EVMETEC.Transactions.Model.V2
{
	/// <summary>
	///   Represents an instance of the underlying data element.
	/// </summary>
	[DataContract]
	public class DataElement
	{
		/// <summary>
		///   The 'key' used to identify the DataElement definition.
		/// </summary>
		[DataMember] public string Name;

		[DataMember] public string BusinessObjectName;

		/// <summary>
		///   Describes the underlying data element type.
		/// </summary>
		[DataMember] public DataElementType Type;

		/// <summary>
		///   List of keys fields that identify a unique instance of the data element.
		/// </summary>
		[DataMember] public List<string> Keys = new List<string>();

		[DataMember] public List<Row> Rows = new List<Row>();
	}
}
