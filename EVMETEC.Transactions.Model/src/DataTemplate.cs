using System.Runtime.Serialization;

namespace EVMETEC.Transactions.Model.V2
{
  /// <summary>
  ///   Class to wrap TransactionSet in case we need to add more properties
  /// </summary>
  [DataContract]
  public class DataTemplate
  {
    [DataMember] public TransactionSet TransactionSet;
  }
}
