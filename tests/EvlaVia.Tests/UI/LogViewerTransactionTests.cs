using System;
using System.Collections.Generic;
using System.Linq;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Models;
using EvlaVia.Helpers;
using EvlaVia.Helpers.Serialization;
using Xunit;

namespace EvlaVia.Tests.UI
{
    public class LogViewerTransactionTests
    {
        // Log viewer: Export Transaction writes the ship request and the rows below it as one JSON text; Import Transaction
        // reads it back into a TransactionModel and rebuilds the ship request to re-ship it.
        [Fact]
        public void AnExportedTransactionIsReadBackForReShipping()
        {
            var shipRequest = new ShipRequest { Id = 42, Carrier = "UPS", IsInternational = true, CreatedDate = new DateTime(2026, 3, 4, 5, 6, 7) };
            var orders = new List<Order> { new Order { Id = 7, ShipRequest_Id = 42, CustomerNumber = "C100" } };
            var shipmentInformations = new List<ShipmentInformation> { new ShipmentInformation { ServiceName = "Ground", NumberOfParcels = 2 } };
            var parcels = new List<Parcel> { new Parcel { TrackingNumber = "1Z1" }, new Parcel { TrackingNumber = "1Z2" } };
            var shipTos = new List<ShipTo> { new ShipTo { City = "Toronto" } };
            var erpEntities = new List<ERPEntity> { new ERPEntity { EntityName = "SalesOrder", EntitySerialized = "{}" } };

            shipRequest.Orders = null;
            shipRequest.Parcels = null;
            string exported = "{ \"ShipRequest\": " + JsonSerializationHelper.SerializeExpandoObject(shipRequest)
                + ", \"Orders\": " + JsonSerializationHelper.SerializeExpandoObject(orders)
                + ", \"ShipmentInformations\": " + JsonSerializationHelper.SerializeExpandoObject(shipmentInformations)
                + ", \"Parcels\": " + JsonSerializationHelper.SerializeExpandoObject(parcels)
                + ", \"ShipTos\": " + JsonSerializationHelper.SerializeExpandoObject(shipTos)
                + ", \"ERPEntities\": " + JsonSerializationHelper.SerializeExpandoObject(erpEntities) + " }";

            var dict = JsonSerializationHelper.DeserializeExpandoObject(exported) as Dictionary<string, object>;
            var transactionModel = DictionaryToClassMapper.Map<TransactionModel>(dict);
            var imported = transactionModel.ShipRequest;
            imported.Id = 0;
            imported.Orders = transactionModel.Orders;
            imported.ShipmentInformations = transactionModel.ShipmentInformations;
            imported.Parcels = transactionModel.Parcels;
            imported.ShipTos = transactionModel.ShipTos;
            imported.Entities = transactionModel.ERPEntities;

            Assert.Equal("UPS", imported.Carrier);
            Assert.True(imported.IsInternational);
            Assert.Equal(new DateTime(2026, 3, 4, 5, 6, 7), imported.CreatedDate);
            Assert.Equal("C100", imported.Orders.Single().CustomerNumber);
            Assert.Equal(new[] { "1Z1", "1Z2" }, imported.Parcels.Select(p => p.TrackingNumber));
            Assert.Equal("02", imported.ShipmentInformations.Single().NumberOfParcels.Value.ToString().PadOrderId(2));
            Assert.Equal("Toronto", imported.ShipTos.Single().City);
            Assert.Equal("SalesOrder", imported.Entities.Single().EntityName);
            Assert.Equal("000000000000", imported.Id.ToString().PadOrderId(12));
        }
    }
}
