using System.Runtime.Serialization;

namespace EVMETEC.Transactions.Model.V2
{
	/// <summary>
	///   Defines the name/location of the key data element. Used to create a TransactionKey
	/// </summary>
	[DataContract]
	public class TransactionKeyDefinition
	{
		[DataMember]
		public string Location { get; set; }

		[DataMember]
		public string Name { get; set; }

		public TransactionKeyDefinition()
		{
		}

		public TransactionKeyDefinition(string location, string name)
		{
			Name = name;
			Location = location;
		}
	}
}
