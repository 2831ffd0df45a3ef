using System.Runtime.Serialization;

namespace EVMETEC.Transactions.Model.V2
{
  /// <summary>
  ///   Represents an edit in progress.
  /// </summary>
  [DataContract]
  public class Edit
  {
    /// <summary>
    ///   Name is a reference to the control name or field name that is on a form.
    /// </summary>
    [DataMember] public string Name;

    /// <summary>
    ///   Value is set to the string value that will be assigned to a form control or field.
    /// </summary>
    [DataMember] public string Value;

    [DataMember]
    public bool IgnoreIfEmpty;

    public Edit()
    {
    }

    public Edit(string name, string value)
    {
      this.Name = name;
      this.Value = value;
    }

    public Edit(string name, string value, bool ignoreIfEmpty)
    {
      this.Name = name;
      this.Value = value;
      this.IgnoreIfEmpty = ignoreIfEmpty;
    }
  }
}
