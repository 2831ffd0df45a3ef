/*
 * Writes pack events and finds the most recent event of a given type for an order within a
 * session, with each call opening and disposing its own database context.
 */
using System.Linq;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Models.Pack.Projections;

namespace EvlaVia.Configuration.Repository
{
    public class PackEventRepository
    {
        public long Insert(PackEvent packEvent)
        {
            using (EvlaViaDBContext context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                context.PackEvents.Add(packEvent);
                context.SaveChanges();
                // Id is read after SaveChanges, once Entity Framework has written back any
                // store-generated key.
                return packEvent.Id;
            }
        }

        public PackEventSummary GetLastEventForOrder(string orderNumber, PackEventType eventType, long sessionId)
        {
            // A null, empty or whitespace order number returns null without querying.
            if (string.IsNullOrWhiteSpace(orderNumber)) return null;

            using (EvlaViaDBContext context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // The enum is turned into its name before the query because events store their
                // type as a string.
                var eventTypeString = eventType.ToString();
                // The newest RequestAt wins, and only five fields are loaded into the summary.
                return context.PackEvents
                    .Where(p => p.SessionId == sessionId
                        && p.OrderNumber == orderNumber
                        && p.EventType == eventTypeString)
                    .OrderByDescending(p => p.RequestAt)
                    .Select(p => new PackEventSummary
                    {
                        Id = p.Id,
                        UserId = p.UserId,
                        UserName = p.UserName,
                        RequestAt = p.RequestAt,
                        OrderNumber = p.OrderNumber
                    })
                    .FirstOrDefault();
            }
        }
    }
}
