using System.Collections.Generic;
using System.Runtime.Serialization;

namespace EVMETEC.Transactions.Model.V2
{
  /// <summary>
  /// Object used to retrieve a calculated transaction set by filtering the services transaction set results.
  /// </summary>
  [DataContract]
  public class TransactionStateRequest
  {
    /// <summary>
    /// Name of the service to run.
    /// </summary>
    [DataMember]
    public string ServiceName;

    [DataMember]
    public bool UseCodeValues { get; set; }

    /// <summary>
    /// List of the filter objects.
    /// </summary>
    [DataMember]
    public List<TransactionState> TransactionStates;

    public TransactionStateRequest()
    {
      TransactionStates = new List<TransactionState>();
    }

    public TransactionStateRequest(string serviceName) : this()
    {
      ServiceName = serviceName;
    }

    public TransactionStateRequest(string serviceName, TransactionState state) : this(serviceName)
    {
      TransactionStates.Add(state);
    }
  }
}
