/*
 * Keeps key/value pairs in an in-memory list where SetKey never adds a second entry for the same
 * key. Every lookup scans the list in order, so cost grows with the number of keys.
 */
using System.Collections.Generic;
using System.Linq;

namespace EvlaVia.Configuration.Cache
{
    public class EvlaViaCache
    {
        readonly System.Collections.Generic.List<EvlaViaCacheKeyValue> Keys;
        public EvlaViaCache()
        {
            Keys = new List<EvlaViaCacheKeyValue>();
        }
        public void ClearAll()
        {
            Keys.Clear();
        }
        public void SetKey(string key, object value)
        {
            // Updates a matching entry in place or appends a new one; a null key matches an entry
            // whose key is null.
            var obj = Keys.FirstOrDefault(p => p.Key == key);
            if (obj == null)
            {
                obj = new EvlaViaCacheKeyValue { Key = key };
                Keys.Add(obj);
            }
            obj.Value = value;
        }
        public EvlaViaCacheKeyValue GetKey(string key)
        {
            // Returns the whole entry, not its value, or null when the key is absent.
            return Keys.FirstOrDefault(p => p.Key == key);
        }
        public void RemoveKey(string key)
        {
            // With no match, Remove receives null and the list is unchanged.
            Keys.Remove(Keys.FirstOrDefault(p => p.Key == key));
        }
    }
    public class EvlaViaCacheKeyValue
    {
        public string Key { get; set; }
        public object Value { get; set; }
    }
}
