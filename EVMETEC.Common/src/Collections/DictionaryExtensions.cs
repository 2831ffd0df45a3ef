/*
 * Adds two IDictionary helpers: an unconditional replace of one key, and a bulk merge that either
 * overwrites existing keys or adds strictly.
 */
using System.Collections.Generic;

namespace EVMETEC.Common.Collections
{
    public static class DictionaryExtensions
    {
        public static void Replace<TKey, TValue>(this IDictionary<TKey, TValue> dict, TKey key, TValue value)
        {
            // Remove returns false on a missing key rather than throwing, so Replace works whether
            // or not the key exists.
            dict.Remove(key);
            dict.Add(key, value);
        }

        public static void AddRange<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, IDictionary<TKey, TValue> dictionary2, bool replace = false)
        {
            // A null source dictionary is a no-op.
            if (dictionary2 == null)
            {
                return;
            }

            foreach (var pair in dictionary2)
            {
                if (replace)
                {
                    dictionary[pair.Key] = pair.Value;
                }
                else
                {
                    // Add throws ArgumentException on an existing key, and the pairs merged before
                    // it stay in the target.
                    dictionary.Add(pair);
                }
            }
        }
    }
}
