using System.Runtime.Serialization;

namespace EVMETEC.Transactions.Model.V2
{
  /// <summary>
  ///   Represents an edit in progress.
  /// </summary>
  [DataContract]
  public class DateEdit
  {
    /// <summary>
    ///   Name is a reference to the control name or field name that is on a form.
    /// </summary>
    [DataMember] public string Name;

    [DataMember] public DynamicDate Value;
  }
}
