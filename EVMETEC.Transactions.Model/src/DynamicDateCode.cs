/*
 * Holds a date code restricted to Start, End or Current. The Value setter enforces this, and each
 * static property returns a new instance.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace EVMETEC.Transactions.Model.V2
{
  [DataContract]
  public class DynamicDateCode
  {
    [XmlIgnore]
    [IgnoreDataMember]
    public string _Value;

    public DynamicDateCode(string value)
    {
      Value = value;
    }

    /// <summary>
    /// Leaves _Value null, so Value reads null until it is set.
    /// </summary>
    public DynamicDateCode()
    {
    }

    [DataMember]
    public string Value
    {
      get { return this._Value; }
      set
      {
        // The check trims and lowercases, so " START " passes and is stored untrimmed; null, blank
        // or other text throws.
        if (String.IsNullOrWhiteSpace(value) || (value.Trim().ToLower() != "start" && value.Trim().ToLower() != "end" && value.Trim().ToLower() != "current"))
          throw new ArgumentException("Invalid DynamicDateCode");

        this._Value = value;
      }
    }

    [IgnoreDataMember]
    public static DynamicDateCode Start
    {
      get { return new DynamicDateCode("Start"); }
    }

    [IgnoreDataMember]
    public static DynamicDateCode End
    {
      get { return new DynamicDateCode("End"); }
    }

    [IgnoreDataMember]
    public static DynamicDateCode Current
    {
      get { return new DynamicDateCode("Current"); }
    }
  }
}
