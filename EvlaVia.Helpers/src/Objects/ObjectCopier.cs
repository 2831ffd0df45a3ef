using System.Reflection;

namespace EvlaVia.Helpers.Objects
{
    public static class ObjectCopier
    {
        /// <summary>A member-wise copy: value fields are copied, referenced objects shared.</summary>
        public static T ShallowClone<T>(T source) where T : class
        {
            if (source == null)
                return null;
            var clone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
            return (T)clone.Invoke(source, null);
        }
    }
}
