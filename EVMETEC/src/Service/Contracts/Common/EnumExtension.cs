/*
 * Turns an enum value into display text: the Text of its first EnumDescription attribute if the
 * member has one, otherwise the value's name.
 */
using System;
using System.Reflection;

namespace EVMETEC.Service.Contracts.Common
{
    public static class EnumExtension
    {
        public static string ToDescription(this Enum enumeration)
        {
            var typeInfo = enumeration.GetType().GetMember(enumeration.ToString());

            if (typeInfo != null
                && typeInfo.Length > 0)
            {
                var descriptions = typeInfo[0].GetCustomAttributes(typeof(EnumDescription), false);

                if (descriptions != null
                    && descriptions.Length > 0)
                {
                    return ((EnumDescription)descriptions[0]).Text;
                }
            }

            // Also reached for values with no matching member, such as an undefined number whose
            // ToString() gives "5", because GetMember then returns an empty array.
            return enumeration.ToString();
        }
    }
}
