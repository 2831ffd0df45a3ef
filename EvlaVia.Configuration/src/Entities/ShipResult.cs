/*
 * Bundles the data for one shipment result: shipment information, ship-to details and parcels,
 * plus a parallel sl-prefixed set of the same three kinds. The class derives from
 * ExpandableObjectConverter and names itself as its own TypeConverter, so property grids can
 * expand its nested members.
 */
using EvlaVia.Configuration.Entities.Partials.Extensions;
using System;
using EvlaVia.Configuration.Entities.Partials.Interfaces;
using System.Collections.Generic;
using System.ComponentModel;

namespace EvlaVia.Configuration.Entities
{
    /// <summary>
    /// Contains all attributres needed for the transaction.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ShipResult))]
    public class ShipResult : ExpandableObjectConverter, IExtension
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ShipResult() : base()
        {
            // Fills all six members with new empty objects, so callers can set nested values
            // without null checks.
            ShipmentInformation = new ShipmentInformation();
            ShipTo = new ShipTo();
            Parcels = new List<Parcel>();
            slcShipmentInformation = new SLCShipmentInformation();
            slShipTo = new SLShipTo();
            slParcels = new List<SLParcel>();
            
        }

        public ShipmentInformation ShipmentInformation { get; set; }
        public ShipTo ShipTo { get; set; }
        public List<Parcel> Parcels { get; set; }

        public SLCShipmentInformation slcShipmentInformation { get; set; }
        public SLShipTo slShipTo { get; set; }
        public List<SLParcel> slParcels { get; set; }

    }
}
