/*
 * Moves the items that match a predicate out of a List and hands them back.
 */
using System;
using System.Collections.Generic;

namespace EVMETEC.Common.Collections
{
    public static class LinqExtensions
    {
        public static IEnumerable<T> Extract<T>(this List<T> list, Predicate<T> match)
        {
            List<T> extracted = list.FindAll(match);

            foreach (T item in extracted)
            {
                // Each matched entry gets one Remove call, so two equal matching items are both
                // removed.
                list.Remove(item);
            }
            
            return extracted;
        }
    }
}
