#region

using System.Collections.Generic;

#endregion

namespace EVMETEC.DomainObject.Common
{
    /// <summary>
    /// Internal Contract for AsyncRequestService
    ///
    /// Allows us to change the external contract for AsyncRequest without breaking the processing rules.
    /// </summary>
    public class AsyncRequestInternal
    {
        #region Property Getters/Setters

        public string RequestUrl { get; set; }

        public string RequestMethod { get; set; }

        public string RequestBody { get; set; }

        public Dictionary<string, string> RequestHeaders { get; set; }

        public string CallbackBody { get; set; }

        public string CallbackUrl { get; set; }

        public string CallbackMethod { get; set; }

        public Dictionary<string, string> CallbackHeaders { get; set; }

        #endregion
    }
}
