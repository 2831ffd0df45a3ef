using System.Runtime.Serialization;

namespace EVMETEC.Transactions.Model.V2
{
	/// <summary>
	///   Base service class that defines the TransactionDefinition, Data template, and service name.
	/// </summary>
	[DataContract]
	public class ServiceDefinition
	{
		/// <summary>
		///   TransactionServiceName.
		/// </summary>
		[DataMember]
		public string Name;

		[DataMember]
		public TransactionDefinition TransactionDefinition;

		[DataMember]
		public DataTemplate Template;
	}
}
