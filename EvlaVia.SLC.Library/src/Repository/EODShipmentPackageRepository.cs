/*
 * Adds and reads EOD shipment package rows in the central ERP database, opening a new context from
 * the configured connection string on each call, so calls share no state. GetAll fulfils the base
 * repository contract by loading every row and mapping it to SLCShipmentPackage.
 */
using EvlaVia.Configuration;
using AutoMapper;
using EvlaVia.Configuration.Entities.SLC;
using EvlaVia.Configuration.Mappers;
using EvlaVia.SLC.Library.Abstraction;
using System.Collections.Generic;
using System.Linq;

namespace EvlaVia.SLC.Library.Repository
{
    internal class EODShipmentPackageRepository : BaseSLCShipmentPackageRepository
    {
        internal void Insert(EODShipmentPackage eodShipmentPackage)
        {
            using (SLCEntities context = new SLCEntities(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                context.EODShipmentPackages.Add(eodShipmentPackage);
                // The insert is written at once, because the context is disposed when the using
                // block ends.
                context.SaveChanges();
            }
        }

        internal EODShipmentPackage GetLastEodShipmentPackage()
        {
            using (SLCEntities context = new SLCEntities(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                // The row with the highest Id counts as the last one; returns null when the table
                // is empty.
                return context.EODShipmentPackages.OrderByDescending(p => p.Id).FirstOrDefault();
            }
        }

        internal override List<SLCShipmentPackage> GetAll()
        {
            using (SLCEntities context = new SLCEntities(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                // With lazy loading off, mapping does not trigger further queries through
                // navigation properties.
                context.Configuration.LazyLoadingEnabled = false;
                context.Configuration.AutoDetectChangesEnabled = false;
                List<EODShipmentPackage> eodShipmentPackages = context.EODShipmentPackages.ToList();
                // Mapping runs before the context is disposed, while the loaded rows are still in
                // scope.
                return EvlaViaAutoMapper.Configuration.CreateMapper().Map<List<SLCShipmentPackage>>(eodShipmentPackages);
            }
        }
    }
}
