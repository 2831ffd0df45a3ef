using System.Collections.Generic;
using System.Runtime.Serialization;

namespace EVMETEC.Transactions.Model.V2
{
	/// <summary>
	///   Represents a series of edits.  The primary use is to add data to a row in a data grid.
	/// </summary>
	[DataContract]
	public class Row
	{
		[DataMember]
		public List<Edit> Edits = new List<Edit>();

		[DataMember]
		public List<DateEdit> RelativeDateEdits = new List<DateEdit>();
	}
}
