using System;
using System.Runtime.Serialization;

namespace EVMETEC.Transactions.Model.V2
{
  public class DynamicDate : ICloneable
  {
    /// <summary>
    ///   Offset to be applied to the month value.  Valid range is -999...999
    /// </summary>
    [DataMember]
    public string MonthOffsetValue { get; set; }

    /// <summary>
    ///   Offset to be applied to the DayOfMonth value.  Valid range is -999...999
    /// </summary>
    [DataMember]
    public string DayOffsetValue { get; set; }

    [DataMember]
    public DynamicDateCode DayOfMonth { get; set; }

    [DataMember]
    public DynamicDateCode TimeOfDay { get; set; }

    [DataMember]
    public bool? OverrideDate { get; set; }

    public DynamicDate()
    {
      MonthOffsetValue = "0";
      DayOffsetValue = "0";
      DayOfMonth = DynamicDateCode.Current;
      TimeOfDay = DynamicDateCode.Current;
      OverrideDate = false;
    }

    public object Clone()
    {
      return MemberwiseClone();
    }
  }
}
