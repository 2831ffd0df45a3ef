/*
 * Voids a shipment in the Prinetra database, parcel by parcel, through one database context. Every
 * clippership_return_10004 row whose tracking number matches the parcel is flagged as deleted.
 * When configured, the same tracking number is also cleared from matching pick tickets.
 */
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Entities.Models;
using EvlaVia.Prinetra.Library.Entities;
using System.Linq;

namespace EvlaVia.Prinetra.Library
{
    public class PrinetraVoider
    {
        public void Void(VoidShipment voidShipment)
        {

            using (var prinetraEntities = new PrinetraEntities(Config.ERP.Prinetra.GetConnectionString()))
            {
                foreach (SLParcel parcel in voidShipment.ShipResult.slParcels)
                {
                    var trackingNumber = parcel.TrackingNumber;

                    var parcels = prinetraEntities.clippership_return_10004
                            .Where(p => p.tracking_no == trackingNumber).ToList();
                        

                    if (parcels == null) { return; }

                    foreach( var P21Parcel in parcels)
                    {
                        // Rows are only flagged with "Y" and stay in the table.
                        P21Parcel.delete_flag = "Y";
                    }
                    
                    // Changes are saved per parcel, so a failure on a later parcel leaves earlier
                    // parcels already voided.
                    prinetraEntities.SaveChanges();

                    // Pick tickets are matched on the same tracking number and have it set to an
                    // empty string, not null.
                    if (Config.ERP.Prinetra.OrderOptions.OrderProcessing.ShippingWindow.IsUpdatePickTicket)
                    {
                        var pickticks = prinetraEntities.oe_pick_ticket.Where(p => p.tracking_no == trackingNumber);
                        foreach (var ptk in pickticks)
                        {
                            ptk.tracking_no = "";
                        }

                        prinetraEntities.SaveChanges();
                    }
                }
            }
        }
    }

    
}
