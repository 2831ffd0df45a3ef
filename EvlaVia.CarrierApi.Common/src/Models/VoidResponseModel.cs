/*
 * Result of a void request: success flag, error list and exception text.
 */
using System.Collections.Generic;

namespace EvlaVia.CarrierApi.Common.Models
{
    public class VoidResponseModel
    {
        public bool IsSuccess { get; set; }
        public List<ErrorModel> Errors { get; set; }
        public string Exception { get; set; }
    }
}
