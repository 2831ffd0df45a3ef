using EVMETEC.UI.Service.Model.Common.V1.Query;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace EVMETEC.Transactions.Model.V2
{
	/// <summary>
	///   Contains the aggregated transactions to be executed.
	/// </summary>
	[DataContract]
	public class TransactionSet
	{
		[DataMember]
		public string Name { get; set; } //the name of the service

		[DataMember]
		public List<Transaction> Transactions { get; set; } = new List<Transaction>();

		[DataMember]
		public bool UseCodeValues { get; set; } //This property was put in place to handle a conditional select for a data element.
		// An example is if a user selects 'Y', allow data entry into field A and B else field C.
		// Meaning use the items key value (i.e. caiton_id=3 => 'Y').

		[DataMember]
		public List<FieldMap> FieldMap { get; set; } = new List<FieldMap>();		

		[DataMember]
		public bool IgnoreDisabled { get; set; }

		[DataMember]
		public SplitMethod TransactionSplitMethod { get; set; } = SplitMethod.Standard;

		[DataMember]
		public Query Query { get; set; } // Store the raw query name and parameters for re-use later

		[DataMember]
		public string Parameters { get; set; }
		
	}
}
