using System.Runtime.Serialization;

namespace EVMETEC.Transactions.Model.V2
{
  /// <summary>
  ///   Represents a summation of execution attempts.
  /// </summary>
  [DataContract]
  public class TransactionSetResultSummary
  {
    [DataMember] public int Failed;

    [DataMember] public int Succeeded;

    [DataMember] public int Other;
  }
}
