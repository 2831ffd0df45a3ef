/*
 * Base for shipment package repositories in which every member is virtual with a do-nothing
 * default: lookups return null, inserts return 0, and deletes and updates do nothing, so derived
 * classes override only what they support.
 */
using System;
using System.Collections.Generic;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Models.Pack;

namespace EvlaVia.SLC.Library.Abstraction
{
    internal abstract class BaseSLCShipmentPackageRepository
    {
        internal virtual List<SLCShipmentPackage> GetAll()
        {
            return null;
        }

        /// <summary>
        /// Returns null for any package id and dimensions, so callers get null unless a derived
        /// class overrides this.
        /// </summary>
        internal virtual SLCShipmentPackage GetShipmentPackage(int packageId, decimal weight, decimal height, decimal width)
        {
            return null;
        }

        internal virtual void InsertAll(string connectionString, List<SLCShipmentPackage> lstShipmentPackages) { }

        internal virtual int Insert(SLCShipmentPackage slcShipmentPackage)
        {
            return 0;
        }

        internal virtual long InsertPackageContent(SLCShipmentPackageContent slcShipmentPackageContent)
        {
            return 0;
        }

        internal virtual void DeleteShipmentPackage(int shipmentPackageId) { }

        internal virtual void DeleteShipmentPackageAndContent(string cartonId) { }

        internal virtual void UpdatePackDetails(Nullable<long> slcShipmentInformationId, PackOriginContext origin) { }
    }
}
