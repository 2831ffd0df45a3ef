using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace EVMETEC.Transactions.Model.V2
{
	[DataContract]
	public class DataElementDefinition
	{
		[DataMember]
		public string Name { get; set; }

		[DataMember]
		public string ParentText { get; set; }

		/// <summary>
		/// If the data element cannot use the with entity, then use this instead...
		/// </summary>
		[DataMember]
		public string BusinessObjectName { get; set; }

		[DataMember]
		public List<string> KeyFields { get; set; }

		[DataMember]
		public List<FieldDefinition> FieldDefinitions { get; set; }

		[DataMember]
		public DataElementType Type { get; set; }
	}
}
