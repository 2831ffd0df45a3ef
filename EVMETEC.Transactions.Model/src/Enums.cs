using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace EVMETEC.Transactions.Model.V2
{
	/// <summary>
	///   Indicates the underlying tannsaction type
	/// </summary>
	[DataContract]
	[JsonConverter(typeof(StringEnumConverter))]
	public enum DataElementType
	{
		/// <summary>
		///   Indicates that this data element is represented by a form view.
		/// </summary>
		[EnumMember] Form,

		/// <summary>
		///   Indicates that this data element is represented by a list view.
		/// </summary>
		[EnumMember] List,

		[EnumMember] Other
	}

	[DataContract]
	public enum SplitMethod
	{
		[EnumMember] Standard,

		[EnumMember] NoSplit
	}

	/// <summary>
	///   Represents the execution status of a transaction.
	/// </summary>
	[DataContract]
	[JsonConverter(typeof(StringEnumConverter))]
	public enum TransactionStatus
	{
		/// <summary>
		///   New transaction that has not been executed yet.
		/// </summary>
		[EnumMember] New,

		/// <summary>
		///   Transaction was not successfull when executed.
		/// </summary>
		[EnumMember] Failed,

		/// <summary>
		///   Transaction was successful when executed.
		/// </summary>
		[EnumMember] Passed
	}
}
