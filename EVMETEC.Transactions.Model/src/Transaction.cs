using System.Collections.Generic;
using System.Runtime.Serialization;

namespace EVMETEC.Transactions.Model.V2
{
	/// <summary>
	///   Represents one or more instances of data elements.
	/// </summary>
	[DataContract]
	public class Transaction
	{
		/// <summary>
		///   Identifies the transaction status.
		/// </summary>
		[DataMember] public TransactionStatus Status = TransactionStatus.New;

		/// <summary>
		///   List of data elements that will be executed in an aggregate.
		/// </summary>
		[DataMember] public List<DataElement> DataElements = new List<DataElement>();

		/// <summary>
		///   List of attached documents.
		/// </summary>
		[DataMember] public List<FormsAndReporting.Model.Document> Documents = null;
	}
}
