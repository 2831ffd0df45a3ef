/*
 * Asks for details of loads by integer id; LoadIds starts empty, while other load ids in these
 * models are strings.
 */
using System.Collections.Generic;

namespace EvlaVia.Library.Shippers.Banyan.Api.Models
{
    public class LoadDetailsRequest
    {
        public AuthenticationData AuthenticationData { get; set; } = new AuthenticationData();
        public List<int> LoadIds { get; set; } = new List<int>();
    }
}
