using System.Runtime.Serialization;

namespace EVMETEC.Transactions.Model.V2
{
	[DataContract]
	public class TransactionKey
	{
		/// <summary>
		///   The name of the transaction key
		/// </summary>
		[DataMember]
		public string Name;

		/// <summary>
		///   Value to be used in filtering.
		/// </summary>
		[DataMember]
		public string Value;

		public TransactionKey()
		{
		}

		public TransactionKey(string name, string value)
		{
			Name = name;
			Value = value;
		}
	}
}
