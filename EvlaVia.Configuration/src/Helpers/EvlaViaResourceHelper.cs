/*
 * Reads resource mappings of a given type through a new EvlaViaResourceRepository on each call,
 * returning either one mapping's value or the names of all mappings of that type.
 */
using EvlaVia.Configuration.Repository;

namespace EvlaVia.Configuration.Helpers
{
    public static class EvlaViaResourceHelper
    {
        public static string GetResourceValue(string type, string resourceName)
        {
            var repository = new EvlaViaResourceRepository();
            var mapping = repository.GetEvlaViaResourceMappingByNameAndType(type, resourceName);

            if (mapping == null)
            {
                // An unknown type and name pair yields an empty string rather than null.
                return string.Empty;
            }

            return mapping.ResourceValue;
        }

        public static System.Collections.Generic.List<string> GetAllResourceNames(string type)
        {
            var repository = new EvlaViaResourceRepository();
            var resources = repository.GetAllEvlaViaResourceMappingByType(type);

            if (resources.Count > 0)
            {
                return System.Linq.Enumerable.ToList(System.Linq.Enumerable.Select(resources, m => m.ResourceName));
            }

            // With no mappings the result is null, not an empty list.
            return null;
        }
    }
}
