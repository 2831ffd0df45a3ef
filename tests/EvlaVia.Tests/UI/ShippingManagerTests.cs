using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Mappers;
using EvlaVia.Configuration.Repository;
using EvlaVia.Formulas.Core;
using EvlaVia.Library.Services.PackingIntegration.EvlaViaPack.Managers;
using EvlaVia.P21Cloud.Library.API;
using EvlaVia.Prinetra.Library.API.Models;
using EvlaVia.Stubs.Carriers.USPS;
using EvlaVia.Stubs.P21Cloud;
using EvlaVia.Tests.Configuration;
using EvlaVia.UI.AppCode.Managers;
using Newtonsoft.Json.Linq;
using Xunit;

namespace EvlaVia.Tests.UI
{
    /// <summary>
    /// EvlaVia.UI's ShippingManager, which the workstation and the auto-shipper hand their requests to. It is internal, and EvlaVia.UI
    /// can't name friends under Mono (its WPF assembly attributes don't load), so the test reaches it by reflection.
    /// </summary>
    [Collection("Config")]
    public class ShippingManagerTests
    {
        // A P21Cloud pick ticket shipped with ship via 77, which the carrier matches make USPS Ground Advantage, by the
        // USPS API; a before-carrier formula, as a user sets one up, gives the box its weight and the addresses their ZIP codes.
        [Fact]
        public void AnAutomatedShipmentReachesUspsAndItsResultIsSavedInEvlaViaDB()
        {
            using (var usps = new UspsStub("usps-key", "usps-secret").Start())
            using (var p21 = new P21CloudStub("api", "pw"))
            {
                p21.Start();
                SetUpPickTicket(p21, new CarrierService { Carrier = "USPS", ServiceName = "USPS Ground Advantage", ServiceCode = "GA", ApiServiceId = "USPS_GROUND_ADVANTAGE" },
                    "shipRequest.ShipFrom.PostalCode = \"53703\"; shipRequest.ShipTo.PostalCode = shipRequest.ParentOrder.ShipPostalCode; shipRequest.Parcels[0].ParActualWeight = 3; result = \"\";");
                var setup = Config.SystemSetup.CarrierOptions.USPS;
                setup.BaseUrl = usps.BaseUrl;
                setup.UserId = "usps-key";
                setup.Password = "usps-secret";
                setup.Mode = "Demo";
                new UspsRoleRepository().Insert(new UspsRole { RoleName = "PAYER", CRID = "56982563", MID = "904128936", ManifestMID = "904128936", AccountType = "EPS", AccountNumber = "1000405525" });

                var shipRequest = ShipPickTicket(1, out bool isShipped);

                Assert.True(isShipped, shipRequest.ErrorMessage);
                var saved = new ShipRequestRepository().GetShipRequestByPK(shipRequest.Id);
                Assert.Equal("USPS", saved.Carrier);
                Assert.Equal("5001", Assert.Single(saved.Orders).OrderId);
                var result = new ShipRequestRepository().GetShipResultByPK(shipRequest.Id);
                Assert.Equal("5001", result.ShipmentInformation.ParentOrderId);
                Assert.Equal(Assert.Single(result.Parcels).TrackingNumber, result.ShipmentInformation.MasterTrackingNumber);
                Assert.True(result.ShipmentInformation.ShipmentPublishedCharge > 0);
                Assert.Equal(result.ShipmentInformation.ShipmentPublishedCharge, result.Parcels.Sum(p => p.ParPublishedCharge));
            }
        }

        /// <summary>A licensed start with the P21Cloud API as its ERP (pick tickets), pick ticket 5001 on the stand-in with ship
        /// via 77, matched to the carrier service, the ship-to's country mapped from the order, and a before-carrier formula.</summary>
        internal static void SetUpPickTicket(P21CloudStub p21, CarrierService service, string beforeCarrierFormula)
        {
            EvlaViaDbFixture.NewDatabase();
            EvlaViaAutoMapper.Configure();
            Config.License.HasSwanLeapParcel = Config.License.HasFreightPOParcel = false;
            Config.License.ERPName = ERPName.P21Cloud.GetEnumDescription();
            new ERPDataSourceRepository().Insert(new ERPDataSource { IsPrimary = true, DataSourceType = 1, ApiHost = p21.BaseUrl, ApiUsername = "api", ApiPassword = "pw" });
            Config.ERP.P21Cloud.ApiAuthMode = P21ApiAuthMode.ApiUserLogin;
            Config.ERP.P21Cloud.IsAPIsOnly = true;
            Config.ERP.Prinetra.Mode = PrinetraConfigMode.PickTicket;
            P21CloudToken.ClearAccessToken();
            p21.AddRow("evmetec_view_oe_pick_ticket", new { company_id = "ACME", pick_ticket_no = 5001, order_no = "1001", carrier_id = 77, location_id = 10, delete_flag = "N", pick_and_hold = "N" });
            p21.AddRow("evmetec_view_address", new { id = 77, name = service.ServiceName.ToUpper() });
            p21.Resources["api/sales/orders/1001"] = JObject.FromObject(new OrderHeader { OrderNo = "1001", CompanyId = "ACME", CustomerId = 123, PoNo = "PO-9", ShipToAddress1 = "1 Main Street", ZipCode = "63101", ShipToCountry = "United States" });
            p21.Resources["api/entity/customers/ACME_123"] = JObject.FromObject(new CustomerEntity { CompanyId = "ACME", CustomerId = 123 });
            FormulaUsings.Save(FormulaUsings.Defaults.Where(p => !p.StartsWith("System.Windows") && !p.StartsWith("EvlaVia.WPF")));
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                service.PCId = Config.License.CustomerPC.Id;
                context.CarrierServices.Add(service);
                context.SaveChanges();
                context.CarrierMatches.Add(new CarrierMatch { Match = "77", CarrierService_Id = service.Id, PCId = Config.License.CustomerPC.Id });
                context.Formulas.Add(new Formula { Name = "Boxed", FormulaType = "UserDefined", FormulaCategoryType = ActionFormulaType.BeforeCarrierSchema.ToString(), IsEnabled = true, PCId = Config.License.CustomerPC.Id,
                    FormulaText = beforeCarrierFormula });
                context.SaveChanges();
            }
            Config.ERP.OrderOptions.GeneralSetup.ShipTo.Country = "EvlaVia.ShipRequest.ParentOrder.SoldCountryName";
            Config.LoadSettings();
            new EvlaViaCompiler().CompileAndLoadAssembly(Config.FormulaList, Config.EvlaViaClassList);
        }

        /// <summary>Ships pick ticket 5001 (or the one given) as AutoShippingManager.ExecuteShipment builds it (the boxes asked for,
        /// the loaded order as the parent) through EvlaVia.UI's ShippingManager, and saves the request's state as it does.</summary>
        internal static ShipRequest ShipPickTicket(int numberOfParcels, out bool isShipped, string pickTicketNo = "5001")
        {
            var orderManager = new OrderManager();
            var order = orderManager.GetOrderByOrderId(pickTicketNo);
            Assert.True(orderManager.IsOrderLoaded, order.LoadError);
            var shipRequest = new ShipRequest { IsAutomatedShipping = true, NumberOfParcels = numberOfParcels };
            order.IsParent = true;
            shipRequest.Orders.Add(order);
            var managerType = typeof(IndependentThreadManager).Assembly.GetType("EvlaVia.UI.AppCode.Managers.ShippingManager");
            object shippingManager = Activator.CreateInstance(managerType, true);

            isShipped = (bool)managerType.GetMethod("Ship").Invoke(shippingManager, new object[] { shipRequest, new AutoResetEvent(false), null, null });
            new ShipRequestRepository().UpdateShipRequest(shipRequest);
            return shipRequest;
        }
    }
}
