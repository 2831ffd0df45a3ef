/*
 * Pairs a StatInfo with an untyped value, plus a generic subclass that casts the same stored value
 * to T.
 */
namespace EVMETEC.Common.Diagnostics
{
    public class StatValue
    {
        public StatInfo StatInfo { get; protected set; }

        public object Value { get; set; }

        public StatValue(string name, StatTypes type, ReportingUnit unit, string statCategory = "", object initialValue = null)
        {
            StatInfo = new StatInfo(name, type, statCategory, unit);
            Value = initialValue;
        }
    }

    public class StatValue<T> : StatValue
    {
        new public T Value
        {
            // base.Value may be set through the untyped class, so a value of another type throws
            // InvalidCastException here. A null value with a value-type T throws
            // NullReferenceException.
            get => (T)base.Value;
            set => base.Value = value;
        }

        public StatValue(string name, StatTypes type, ReportingUnit unit, string statCategory = "", T initialValue = default)
        : base(name, type, unit, statCategory, initialValue)
        {
        }
    }
}
