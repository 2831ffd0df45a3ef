using System.Collections.Generic;
using System.Linq;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Entities.SQLite;
using EvlaVia.Configuration.Repository;
using EvlaVia.Helpers;

namespace EvlaVia.Library.Voiders
{
    /// <summary>
    /// Seeds the voider's queue: copies the voids recorded in the EvlaVia database that are not
    /// processed yet into the carrier-void table the Voider reads.
    /// </summary>
    public class CarrierVoidSeeder : BaseVoider
    {
        public void Seed()
        {
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                List<CarrierVoid> carrierVoids = context.CarrierVoids.Where(p => p.IsVoid && !p.IsProcessed).ToList();
                if (carrierVoids.Count == 0)
                {
                    return;
                }

                var carrierVoidRepository = new CarrierVoidRepository();
                foreach (var group in carrierVoids.GroupBy(p => p.CarrierServiceName))
                {
                    carrierVoidRepository.InsertAll(group.Select(p => new CarrierVoid_SQLite
                    {
                        TrackingNumber = p.TrackingNumber,
                        MasterTrackingNumber = p.MasterTrackingNumber,
                        IsVoid = true,
                        IsVoidStr = "Y",
                        ShipDate = p.ShipDate,
                        ParentOrderId = p.ParentOrderId,
                        MultiOrderId = p.MultiOrderId,
                        PublishedFreightCharge = p.PublishedFreightCharge,
                        NegotiatedFreightCharge = p.NegotiatedFreightCharge,
                        ParActualWeight = p.ParActualWeight,
                        IsProcessed = false,
                        CarrierServiceName = p.CarrierServiceName
                    }).ToList(), group.Key);
                }

                carrierVoids.ForEach(p => p.IsProcessed = true);
                context.SaveChanges();
                LogHelper.LogMessage($"{carrierVoids.Count} void(s) seeded for the voider.", voiderLogFileName);
            }
        }
    }
}
