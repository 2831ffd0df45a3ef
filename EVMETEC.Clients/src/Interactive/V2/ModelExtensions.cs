/*
 * Turns a blocked Result into a Window when the server reports an opened window.
 */
using System;
using EVMETEC.UI.Service.Model.Interactive.V2;

namespace EVMETEC.Clients.Interactive.V2
{
    public static class ModelExtensions
    {
        /// <summary>
        /// Returns null unless the status is Blocked and an event named windowopened exists. That
        /// event's first data value must parse as a Guid, or Guid.Parse throws.
        /// </summary>
        public static Window GetResponseWindow(this Result result, InteractiveRestClient session)
        {
            if (result.Status == ResultStatus.Blocked)
            {
                var wndOpened = result.Events.Find(e => e.Name == "windowopened");
                if (wndOpened != null)
                {
                    return new Window(session, Guid.Parse(wndOpened.Data[0].Value));
                }
            }

            return null;
        }
    }
}
