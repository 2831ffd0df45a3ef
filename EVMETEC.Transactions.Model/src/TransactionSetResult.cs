using System.Collections.Generic;
using System.Runtime.Serialization;

namespace EVMETEC.Transactions.Model.V2
{
	/// <summary>
	///   Wraps the result of a TransactionSet.  This way we can apply a summary and other reporting calculations.
	/// </summary>
	[DataContract]
	public class TransactionSetResult
	{
		[DataMember]
		public TransactionSet Results = new TransactionSet();

		[DataMember]
		public List<string> Messages = new List<string>();

		/// <summary>
		///   Collects a summary of pass/fail tries.
		/// </summary>
		[DataMember]
		public TransactionSetResultSummary Summary = new TransactionSetResultSummary();
	}
}
