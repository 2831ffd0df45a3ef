/*
 * Holds a transaction's key definitions and data element definitions. Both lists start empty
 * rather than null, so items can be added directly.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace EVMETEC.Transactions.Model.V2
{
	[DataContract]
	public class TransactionDefinition
	{
		[DataMember]
		public List<TransactionKeyDefinition> KeyDefinitions { get; set; } = new List<TransactionKeyDefinition>();

		[DataMember]
		public List<DataElementDefinition> DataElementDefinitions { get; set; } = new List<DataElementDefinition>();
	}
}
