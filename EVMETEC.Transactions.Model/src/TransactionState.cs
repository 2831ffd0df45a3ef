using System.Collections.Generic;
using System.Runtime.Serialization;

namespace EVMETEC.Transactions.Model.V2
{
  /// <summary>
  /// This data structure is used to filter a TransactionSetResults object.  The general idea is to take this object
  /// and pass it into the RetrieveTransactionSetResults for a service.  We can then filter on the transactions that
  /// are returned.  The filter is built by setting the data element name and a list of key names and values.
  /// </summary>
  [DataContract]
  public class TransactionState
  {
    /// <summary>
    /// Name of the data element to search against.  If not setDataElementName property is set, this will be ignored.
    /// </summary>
    [DataMember]
    public string DataElementName;

    /// <summary>
    /// List of keys to identity the state of the transaction.
    /// </summary>
    [DataMember]
    public List<TransactionKey> Keys;


    public TransactionState()
    {
      Keys = new List<TransactionKey>();
    }

    public TransactionState(string dataElementName, string keyName, string keyValue) : this()
    {
      this.DataElementName = dataElementName;
      this.Keys.Add(new TransactionKey(keyName, keyValue));
    }


  }
}
