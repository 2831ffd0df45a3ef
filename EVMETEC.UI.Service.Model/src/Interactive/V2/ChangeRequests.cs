using System;
using System.Collections.Generic;

namespace EVMETEC.UI.Service.Model.Interactive.V2
{
    public class ChangeRequests
    {
        public Guid WindowId { get; set; }
        public List<ChangeRequest> List { get; set; } = new List<ChangeRequest>();

        public ChangeRequests() { }

        public ChangeRequests(Guid windowId) : this()
        {
            WindowId = windowId;
        }
    }

    public class ChangeRequest
    {
        public string TabName { get; set; }
        public string DatawindowName { get; set; }
        public string FieldName { get; set; }
        public string Value { get; set; }
    }
}
