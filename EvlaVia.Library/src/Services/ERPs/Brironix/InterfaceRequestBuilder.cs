/*
 * Turns a Brironix freight request dataset into a ShipRequest: ship-to address, notification
 * emails, payment terms, parcels and orders with their line details. BuildInterfaceRequest reads
 * the manifest type from the first MasterPackInfo row and picks one of three initializers. MPACK
 * builds one parcel per MasterPackInfo row, SPACK and MPIND one per PackInfo row, and PPACK one
 * per PhantomPack row. All three share the same order-building path: PopulateOrderDetails,
 * CreateOrderDetail and AddEvlaViaEntity. When the constructor finds a primary SQL Server data
 * source, release repositories also load extra ERP entities for each line and order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.Brironix.Datasets;
using EvlaVia.Brironix.Library.Repository.Release;
using EvlaVia.Helpers.Dynamic;
using EvlaVia.Helpers.Library;
using EvlaVia.WPF.UserControls.Prompts;
using Config = EvlaVia.Configuration.Config;

namespace EvlaVia.Library.Services.ERPs.Brironix
{
    /// <summary>
    /// Keeps no per-request state; the only fields are the data source settings fixed in the
    /// constructor, so one instance can build several requests in turn.
    /// </summary>
    public class InterfaceRequestBuilder
    {
        /// <summary>
        /// True only after the constructor has found a primary connection while
        /// UseSQLServerDataSource is on. PopulateOrderDetails checks it before it creates any
        /// release repository.
        /// </summary>
        private readonly bool isUseDB = false;
        /// <summary>
        /// Owner and schema passed to both release repositories. They keep these defaults unless
        /// the constructor replaces them with the connection's ApiHost and ApiKey values.
        /// </summary>
        private readonly string dbOwner = "ERP";
        private readonly string tableSchema = "ERP";
        /// <summary>
        /// Used only in the constructor, to fetch the primary connection.
        /// </summary>
        private ERPDataSourceRepository erpDataSourceRepository = new ERPDataSourceRepository();

        /// <summary>
        /// The repository is queried only when the Brironix SQL Server flag is set. With the flag
        /// off, or with no primary connection, the builder runs from the dataset alone and the
        /// defaults above stay in place.
        /// </summary>
        public InterfaceRequestBuilder()
        {
            if (!Config.ERP.Brironix.UseSQLServerDataSource)
                return;
            var connection = erpDataSourceRepository.GetPrimaryConnection();
            if (connection != null)
            {
                dbOwner = connection.ApiHost;
                tableSchema = connection.ApiKey;
                isUseDB = true;
            }
        }
        /// <summary>
        /// Dereferences MasterPackInfo row 0 unconditionally, so the dataset must hold at least one
        /// MasterPackInfo row whatever the manifest type is. Each branch then fills the request and
        /// copies the ship date from the table its initializer used for the address.
        /// </summary>
        public ShipRequest BuildInterfaceRequest(FreightInfoRequestDataSet requestFromBrironix)
        {
            var shipRequest = new ShipRequest();
            shipRequest.InitializeObjects();

            // Trim and ToUpper make the match case- and padding-insensitive; for example " mpack "
            // selects the MPACK branch.
            string manifestType = Convert.ToString(requestFromBrironix.MasterPackInfo.Rows[0]["ManifestType"]).Trim().ToUpper();

            // The first OrderInfo row supplies the shipment-level PO number and parent order id,
            // even when several orders are combined; a null PO becomes an empty string.
            if (requestFromBrironix.OrderInfo != null && requestFromBrironix.OrderInfo.Count > 0)
            {
                shipRequest.ShipmentInformation.MultiPoNumber1 = (requestFromBrironix.OrderInfo[0].IsCustPONumberNull()) ? string.Empty : requestFromBrironix.OrderInfo[0].CustPONumber.Trim();

                shipRequest.ShipmentInformation.ParentOrderId = requestFromBrironix.OrderInfo[0].OrderNum.Trim();
            }

            shipRequest.ShipmentInformation.CurrencyCode = "USD";

            // A manifest type other than these four runs no initializer. The request then keeps
            // only what InitializeObjects and the lines above set, and no ship date is copied.
            switch (manifestType)
            {
                case "MPACK":
                    Mpack_Initialize(requestFromBrironix, shipRequest);
                    // MPACK and MPIND both take the ship date from MasterPackInfo, even though
                    // MPIND builds its address and parcels from PackInfo.
                    if (!requestFromBrironix.MasterPackInfo[0].IsShipDateNull())
                    {
                        shipRequest.ShipmentInformation.ShipDate = requestFromBrironix.MasterPackInfo[0].ShipDate.ToString();
                    }
                    break;
                case "MPIND":
                    Spack_Initialize(requestFromBrironix, false, shipRequest);
                    if (!requestFromBrironix.MasterPackInfo[0].IsShipDateNull())
                    {
                        shipRequest.ShipmentInformation.ShipDate = requestFromBrironix.MasterPackInfo[0].ShipDate.ToString();
                    }
                    break;
                case "SPACK":
                    Spack_Initialize(requestFromBrironix, true, shipRequest);
                    if (!requestFromBrironix.PackInfo[0].IsShipDateNull())
                    {
                        shipRequest.ShipmentInformation.ShipDate = requestFromBrironix.PackInfo[0].ShipDate.ToString();
                    }
                    break;
                case "PPACK":
                    Ppack_Initialize(requestFromBrironix, shipRequest);
                    if (!requestFromBrironix.PackInfo[0].IsShipDateNull())
                    {
                        shipRequest.ShipmentInformation.ShipDate = requestFromBrironix.PackInfo[0].ShipDate.ToString();
                    }
                    break;
            }

            // Copies the count again at request level. Each initializer has already set
            // ShipmentInformation.NumberOfParcels to the same value.
            shipRequest.NumberOfParcels = shipRequest.Parcels.Count;

            return shipRequest;
        }


        /// <summary>
        /// Builds the ship-to, emails, international flag, pay account and sold-to fields from
        /// MasterPackInfo row 0. Pay flag, reference notes, Saturday and residential flags and the
        /// carrier come from PackInfo row 0, so PackInfo needs at least one row here too. It
        /// creates one parcel per MasterPackInfo row.
        /// </summary>
        private void Mpack_Initialize(FreightInfoRequestDataSet requestFromBrironix, ShipRequest shipRequest)
        {
            // ShipTo
            shipRequest.ShipTo = new ShipTo
            {
                Company = (requestFromBrironix.MasterPackInfo[0].IsShipToNameNull()) ? string.Empty : requestFromBrironix.MasterPackInfo[0].ShipToName.Trim(),
                Attention = (requestFromBrironix.MasterPackInfo[0].IsShipToAttentionNull()) ? string.Empty : requestFromBrironix.MasterPackInfo[0].ShipToAttention.Trim(),
                Address1 = (requestFromBrironix.MasterPackInfo[0].IsShipToAddressNull()) ? string.Empty : requestFromBrironix.MasterPackInfo[0].ShipToAddress.Trim(),
                Address2 = (requestFromBrironix.MasterPackInfo[0].IsShipToAddress2Null()) ? string.Empty : requestFromBrironix.MasterPackInfo[0].ShipToAddress2.Trim(),
                Address3 = (requestFromBrironix.MasterPackInfo[0].IsShipToAddress3Null()) ? string.Empty : requestFromBrironix.MasterPackInfo[0].ShipToAddress3.Trim(),
                City = (requestFromBrironix.MasterPackInfo[0].IsShipToCityNull()) ? string.Empty : requestFromBrironix.MasterPackInfo[0].ShipToCity.Trim(),
                StateProvinceCounty = (requestFromBrironix.MasterPackInfo[0].IsShipToRegionNull()) ? string.Empty : requestFromBrironix.MasterPackInfo[0].ShipToRegion.Trim(),
                PostalCode = (requestFromBrironix.MasterPackInfo[0].IsShipToPostalCodeNull()) ? string.Empty : requestFromBrironix.MasterPackInfo[0].ShipToPostalCode.Trim(),
                Telephone = (requestFromBrironix.MasterPackInfo[0].IsShipToPhoneNull()) ? string.Empty : requestFromBrironix.MasterPackInfo[0].ShipToPhone.Trim(),
                CountryName = (requestFromBrironix.MasterPackInfo[0].IsShipToCountryNull()) ? string.Empty : requestFromBrironix.MasterPackInfo[0].ShipToCountry.Trim()
            };

            var cRepo = new CountryCodeRepository();

            // Maps the ERP country text to a country record. A null result means the lookup found
            // no match.
            shipRequest.CountryCode = cRepo.GetByERPCountry(shipRequest.ShipTo.CountryName);
            // On this path the raw ERP country name is blanked before the lookup result is
            // applied. An unmatched country therefore leaves both CountryName and CountryCodeIso
            // empty, whereas the SPACK and PPACK paths keep the raw name.
            shipRequest.ShipTo.CountryName = "";
            shipRequest.ShipTo.CountryCodeIso = "";

            if (shipRequest.CountryCode != null)
            {
                shipRequest.ShipTo.CountryName = shipRequest.CountryCode.CountryName;
                shipRequest.ShipTo.CountryCodeIso = shipRequest.CountryCode.CountryCodeISO;
            }


            shipRequest.ASN = new SLASN();
            var emailsList = requestFromBrironix.MasterPackInfo[0].EmailNotificationAddresses.Split(';', ',', '\n', '\r').Where(p => !string.IsNullOrWhiteSpace(p)).ToList();

            // When the UPSQV table is present, addresses from MasterUPSQV rows with the Quantum
            // View flag set and a non-blank address are appended after the pack's own addresses,
            // untrimmed and without splitting.
            if (requestFromBrironix.UPSQV != null)
            {
                foreach (FreightInfoRequestDataSet.MasterUPSQVRow upsqv in requestFromBrironix.MasterUPSQV)
                {
                    if (upsqv.UPSQuantumView && !string.IsNullOrEmpty(upsqv.UPSQVEmailAddrs.Trim()))
                    {
                        emailsList.Add(upsqv.UPSQVEmailAddrs);
                    }
                }
            }

            // The ASN has five address slots and they are filled in list order. With seven
            // addresses, the sixth and seventh are dropped.
            if (emailsList.Count > 0 && !string.IsNullOrWhiteSpace(emailsList[0]))
                shipRequest.ASN.EmailAddress1 = emailsList[0];
            if (emailsList.Count > 1 && !string.IsNullOrWhiteSpace(emailsList[1]))
                shipRequest.ASN.EmailAddress2 = emailsList[1];
            if (emailsList.Count > 2 && !string.IsNullOrWhiteSpace(emailsList[2]))
                shipRequest.ASN.EmailAddress3 = emailsList[2];
            if (emailsList.Count > 3 && !string.IsNullOrWhiteSpace(emailsList[3]))
                shipRequest.ASN.EmailAddress4 = emailsList[3];
            if (emailsList.Count > 4 && !string.IsNullOrWhiteSpace(emailsList[4]))
                shipRequest.ASN.EmailAddress5 = emailsList[4];

            // Memo and notify company come from the first UPSQV row, and only when at least one
            // email address was collected. Without an address these two ASN fields stay unset.
            if (emailsList.Count > 0 && requestFromBrironix.UPSQV != null && requestFromBrironix.UPSQV.Count > 0)
            {
                if (!requestFromBrironix.UPSQV[0].IsUPSQVMemoNull()) shipRequest.ASN.Memo = requestFromBrironix.UPSQV[0].UPSQVMemo;
                if (!requestFromBrironix.UPSQV[0].IsUPSQVShipFromNameNull()) shipRequest.ASN.NotifyCompany1 = requestFromBrironix.UPSQV[0].UPSQVShipFromName;
            }


            shipRequest.IsInternational = !requestFromBrironix.MasterPackInfo[0].IsIntrntlShipNull() && requestFromBrironix.MasterPackInfo[0].IntrntlShip;

            // The raw pay flag is kept as the carrier terms, and its translation becomes
            // FreightPayTerms. An unmapped flag gives an empty FreightPayTerms but a non-empty
            // CarrierFreightPayTerms.
            shipRequest.ShipmentInformation.CarrierFreightPayTerms = requestFromBrironix.PackInfo[0].IsPayFlagNull() ? string.Empty : requestFromBrironix.PackInfo[0].PayFlag.Trim();
            shipRequest.ShipmentInformation.FreightPayTerms = TranslateBrironixPayFlag(shipRequest.ShipmentInformation.CarrierFreightPayTerms);
            shipRequest.ShipmentInformation.FreightPayAccount = requestFromBrironix.MasterPackInfo[0].IsPayAccountNull() ? string.Empty : requestFromBrironix.MasterPackInfo[0].PayAccount.Trim();
            // Uses the generic IsNull check against the column instead of a typed null test; a
            // null or missing note becomes an empty string.
            shipRequest.ShipmentInformation.SpecialInstructionsForDelivery = requestFromBrironix.PackInfo[0].IsNull(requestFromBrironix.PackInfo.ReferenceNotesColumn) ? string.Empty : requestFromBrironix.PackInfo[0].ReferenceNotes.Trim();
            shipRequest.ShipmentInformation.IsSaturdayDel = !requestFromBrironix.PackInfo[0].IsSaturdayDeliveryFlagNull() && requestFromBrironix.PackInfo[0].SaturdayDeliveryFlag;
            shipRequest.ShipmentInformation.IsResidential = !requestFromBrironix.PackInfo[0].IsResidentialDeliveryFlagNull() && requestFromBrironix.PackInfo[0].ResidentialDeliveryFlag;
            // Replaces whatever parcel list InitializeObjects created, so parcels come only from
            // the loop below.
            shipRequest.Parcels = new List<Parcel>();

            // Each master pack row becomes a parcel with its own dimensions, weight, references
            // and delivery confirmation flags.
            foreach (FreightInfoRequestDataSet.MasterPackInfoRow p in requestFromBrironix.MasterPackInfo)
            {
                var parcel = CreateParcel(p);
                shipRequest.Parcels.Add(parcel);
            }
            shipRequest.ShipmentInformation.NumberOfParcels = shipRequest.Parcels.Count;


            // Orders
            if (requestFromBrironix.OrderInfo != null && requestFromBrironix.OrderInfo.Count > 0)
            {
                // Every OrderInfo row becomes an Order. The carrier and sold-to fields are the
                // same for all orders, since they come from the first pack rows and not from the
                // order row.
                foreach (FreightInfoRequestDataSet.OrderInfoRow orderInfo in requestFromBrironix.OrderInfo)
                {
                    var orderRecord = new Order
                    {
                        OrderId = orderInfo.OrderNum.Trim(),
                        SalesOrder = orderInfo.OrderNum.Trim(),
                        Company = orderInfo.Company.Trim(),
                        ShipViaCode = requestFromBrironix.PackInfo[0].IsFreightCarrierNull() ? string.Empty : requestFromBrironix.PackInfo[0].FreightCarrier.Trim(),
                        CustomerNumber = (orderInfo.IsCustIDNull()) ? string.Empty : orderInfo.CustID.Trim(),
                        PoNumber1 = (orderInfo.IsCustPONumberNull()) ? string.Empty : orderInfo.CustPONumber.Trim(),
                        CurrencyCode = "USD",

                        SoldCustomerName = requestFromBrironix.MasterPackInfo[0].IsSoldToNameNull() ? string.Empty : requestFromBrironix.MasterPackInfo[0].SoldToName.Trim(),
                        SoldAddress1 = requestFromBrironix.MasterPackInfo[0].IsSoldToAddressNull() ? string.Empty : requestFromBrironix.MasterPackInfo[0].SoldToAddress.Trim(),
                        SoldAddress2 = requestFromBrironix.MasterPackInfo[0].IsSoldToAddress2Null() ? string.Empty : requestFromBrironix.MasterPackInfo[0].SoldToAddress2.Trim(),
                        SoldAddress3 = requestFromBrironix.MasterPackInfo[0].IsSoldToAddress3Null() ? string.Empty : requestFromBrironix.MasterPackInfo[0].SoldToAddress3.Trim(),
                        SoldCity = requestFromBrironix.MasterPackInfo[0].IsSoldToCityNull() ? string.Empty : requestFromBrironix.MasterPackInfo[0].SoldToCity.Trim(),
                        SoldStateProv = requestFromBrironix.MasterPackInfo[0].IsSoldToRegionNull() ? string.Empty : requestFromBrironix.MasterPackInfo[0].SoldToRegion.Trim(),
                        SoldPostalCode = requestFromBrironix.MasterPackInfo[0].IsSoldToPostalCodeNull() ? string.Empty : requestFromBrironix.MasterPackInfo[0].SoldToPostalCode.Trim().ToUpper(),
                        SoldCountryName = requestFromBrironix.MasterPackInfo[0].IsSoldToCountryNull() ? string.Empty : requestFromBrironix.MasterPackInfo[0].SoldToCountry.Trim()
                    };


                    // Loads the lines whose OrderNum matches this order. When the database source
                    // is on, it also attaches release entities to the lines and to orderRecord.
                    var orderDetails = PopulateOrderDetails(requestFromBrironix, orderInfo, orderRecord);

                    orderRecord.OrderDetails = orderDetails;
                    // Set prop values to the order object

                    if (orderRecord.ERPEntities == null) orderRecord.ERPEntities = new List<EvlaViaEntity>();

                    AddEvlaViaEntity(orderRecord, "OrderInfo", requestFromBrironix.OrderInfo, orderInfo);

                    // The pack-level entities are attached only to the first order. The check runs
                    // before that order is added, so Orders.Count is still 0 for it.
                    if (shipRequest.Orders.Count < 1)
                    {
                        AddEvlaViaEntity(orderRecord, "MasterPackInfo", requestFromBrironix.MasterPackInfo, requestFromBrironix.MasterPackInfo.FirstOrDefault());
                        AddEvlaViaEntity(orderRecord, "PackInfo", requestFromBrironix.PackInfo, requestFromBrironix.PackInfo.FirstOrDefault());
                    }

                    // Must run before Orders.Add. Moving the add above this line would make no
                    // order the parent.
                    orderRecord.IsParent = shipRequest.Orders.Count == 0;
                    // OrderedValue is summed from the details. OrdTotalGoodsCharge sums
                    // TotalLineCharge, which CreateOrderDetail sets as unit price times shipped
                    // quantity.
                    orderRecord.OrderedValue = orderRecord.OrderDetails.Sum(p => p.OrderedValue);
                    orderRecord.OrdTotalGoodsCharge = orderRecord.OrderDetails.Sum(p => p.TotalLineCharge);

                    //Add the order to the request.
                    shipRequest.Orders.Add(orderRecord);
                }

            }

            // Two or more OrderInfo rows mark the shipment as multi-order; with no OrderInfo rows
            // the order list stays as initialized and this is false.
            shipRequest.IsMultiOrder = shipRequest.Orders.Count > 1;
        }

        /// <summary>
        /// Used for SPACK and MPIND. Every shipment-level value, including the sold-to and pay
        /// account, is read from PackInfo row 0, and one parcel is created per PackInfo row. The
        /// isSpack argument is not read in the body.
        /// </summary>
        private void Spack_Initialize(FreightInfoRequestDataSet requestFromBrironix, bool isSpack, ShipRequest shipRequest)
        {
            // ShipTo
            shipRequest.ShipTo = new ShipTo
            {
                Company = (requestFromBrironix.PackInfo[0].IsShipToNameNull()) ? string.Empty : requestFromBrironix.PackInfo[0].ShipToName.Trim(),
                Attention = (requestFromBrironix.PackInfo[0].IsShipToAttentionNull()) ? string.Empty : requestFromBrironix.PackInfo[0].ShipToAttention.Trim(),
                Address1 = (requestFromBrironix.PackInfo[0].IsShipToAddressNull()) ? string.Empty : requestFromBrironix.PackInfo[0].ShipToAddress.Trim(),
                Address2 = (requestFromBrironix.PackInfo[0].IsShipToAddress2Null()) ? string.Empty : requestFromBrironix.PackInfo[0].ShipToAddress2.Trim(),
                Address3 = (requestFromBrironix.PackInfo[0].IsShipToAddress3Null()) ? string.Empty : requestFromBrironix.PackInfo[0].ShipToAddress3.Trim(),
                City = (requestFromBrironix.PackInfo[0].IsShipToCityNull()) ? string.Empty : requestFromBrironix.PackInfo[0].ShipToCity.Trim(),
                StateProvinceCounty = (requestFromBrironix.PackInfo[0].IsShipToRegionNull()) ? string.Empty : requestFromBrironix.PackInfo[0].ShipToRegion.Trim(),
                PostalCode = (requestFromBrironix.PackInfo[0].IsShipToPostalCodeNull()) ? string.Empty : requestFromBrironix.PackInfo[0].ShipToPostalCode.Trim(),
                Telephone = (requestFromBrironix.PackInfo[0].IsShipToPhoneNull()) ? string.Empty : requestFromBrironix.PackInfo[0].ShipToPhone.Trim(),
                CountryName = (requestFromBrironix.PackInfo[0].IsShipToCountryNull()) ? string.Empty : requestFromBrironix.PackInfo[0].ShipToCountry.Trim()
            };

            var cRepo = new CountryCodeRepository();
            // Unlike the MPACK path, ShipTo.CountryName is not cleared first. An unmatched country
            // therefore keeps the raw ERP text and leaves CountryCodeIso as the ShipTo constructor
            // left it.
            shipRequest.CountryCode = cRepo.GetByERPCountry(shipRequest.ShipTo.CountryName);

            if (shipRequest.CountryCode != null)
            {
                shipRequest.ShipTo.CountryName = shipRequest.CountryCode.CountryName;
                shipRequest.ShipTo.CountryCodeIso = shipRequest.CountryCode.CountryCodeISO;
            }

            shipRequest.ASN = new SLASN();
            // Splitting, Quantum View merging and slot filling follow the same rules as in
            // Mpack_Initialize, but the source list here is PackInfo row 0.
            var emailsList = requestFromBrironix.PackInfo[0].EmailNotificationAddresses.Split(';', ',', '\n', '\r').Where(p => !string.IsNullOrWhiteSpace(p)).ToList();

            if (requestFromBrironix.UPSQV != null)
            {
                foreach (FreightInfoRequestDataSet.MasterUPSQVRow upsqv in requestFromBrironix.MasterUPSQV)
                {
                    if (upsqv.UPSQuantumView && !string.IsNullOrEmpty(upsqv.UPSQVEmailAddrs.Trim()))
                    {
                        emailsList.Add(upsqv.UPSQVEmailAddrs);
                    }
                }
            }

            if (emailsList.Count > 0 && !string.IsNullOrWhiteSpace(emailsList[0]))
                shipRequest.ASN.EmailAddress1 = emailsList[0];
            if (emailsList.Count > 1 && !string.IsNullOrWhiteSpace(emailsList[1]))
                shipRequest.ASN.EmailAddress2 = emailsList[1];
            if (emailsList.Count > 2 && !string.IsNullOrWhiteSpace(emailsList[2]))
                shipRequest.ASN.EmailAddress3 = emailsList[2];
            if (emailsList.Count > 3 && !string.IsNullOrWhiteSpace(emailsList[3]))
                shipRequest.ASN.EmailAddress4 = emailsList[3];
            if (emailsList.Count > 4 && !string.IsNullOrWhiteSpace(emailsList[4]))
                shipRequest.ASN.EmailAddress5 = emailsList[4];

            if (emailsList.Count > 0 && requestFromBrironix.UPSQV != null && requestFromBrironix.UPSQV.Count > 0)
            {
                if (!requestFromBrironix.UPSQV[0].IsUPSQVMemoNull()) shipRequest.ASN.Memo = requestFromBrironix.UPSQV[0].UPSQVMemo;
                if (!requestFromBrironix.UPSQV[0].IsUPSQVShipFromNameNull()) shipRequest.ASN.NotifyCompany1 = requestFromBrironix.UPSQV[0].UPSQVShipFromName;
            }

            // Reads the international flag from PackInfo; a null flag counts as domestic.
            shipRequest.IsInternational = !requestFromBrironix.PackInfo[0].IsIntrntlShipNull() && requestFromBrironix.PackInfo[0].IntrntlShip;

            shipRequest.ShipmentInformation.CarrierFreightPayTerms = requestFromBrironix.PackInfo[0].IsPayFlagNull() ? string.Empty : requestFromBrironix.PackInfo[0].PayFlag.Trim();
            shipRequest.ShipmentInformation.FreightPayTerms = TranslateBrironixPayFlag(shipRequest.ShipmentInformation.CarrierFreightPayTerms);
            shipRequest.ShipmentInformation.FreightPayAccount = requestFromBrironix.PackInfo[0].IsPayAccountNull() ? string.Empty : requestFromBrironix.PackInfo[0].PayAccount.Trim();
            shipRequest.ShipmentInformation.SpecialInstructionsForDelivery = requestFromBrironix.PackInfo[0].IsNull(requestFromBrironix.PackInfo.ReferenceNotesColumn) ? string.Empty : requestFromBrironix.PackInfo[0].ReferenceNotes.Trim();
            shipRequest.ShipmentInformation.IsSaturdayDel = !requestFromBrironix.PackInfo[0].IsSaturdayDeliveryFlagNull() && requestFromBrironix.PackInfo[0].SaturdayDeliveryFlag;
            shipRequest.ShipmentInformation.IsResidential = !requestFromBrironix.PackInfo[0].IsResidentialDeliveryFlagNull() && requestFromBrironix.PackInfo[0].ResidentialDeliveryFlag;
            shipRequest.Parcels = new List<Parcel>();

            // One parcel per PackInfo row. Each parcel takes its own row's dimensions, weight,
            // references and delivery confirmation.
            foreach (FreightInfoRequestDataSet.PackInfoRow packInfo in requestFromBrironix.PackInfo)
            {
                var parcel = Spack_CreateParcel(packInfo);
                shipRequest.Parcels.Add(parcel);
            }
            shipRequest.ShipmentInformation.NumberOfParcels = shipRequest.Parcels.Count;


            // Orders
            if (requestFromBrironix.OrderInfo != null && requestFromBrironix.OrderInfo.Count > 0)
            {
                // Same order-building sequence as the MPACK path: details, OrderInfo entity, pack
                // entities on the first order only, parent flag, then the sums.
                foreach (FreightInfoRequestDataSet.OrderInfoRow orderInfo in requestFromBrironix.OrderInfo)
                {
                    var orderRecord = new Order
                    {
                        OrderId = orderInfo.OrderNum.Trim(),
                        SalesOrder = orderInfo.OrderNum.Trim(),
                        Company = orderInfo.Company.Trim(),
                        ShipViaCode = requestFromBrironix.PackInfo[0].IsFreightCarrierNull() ? string.Empty : requestFromBrironix.PackInfo[0].FreightCarrier.Trim(),
                        CustomerNumber = (orderInfo.IsCustIDNull()) ? string.Empty : orderInfo.CustID.Trim(),
                        PoNumber1 = (orderInfo.IsCustPONumberNull()) ? string.Empty : orderInfo.CustPONumber.Trim(),
                        CurrencyCode = "USD",

                        SoldCustomerName = requestFromBrironix.PackInfo[0].IsSoldToNameNull() ? string.Empty : requestFromBrironix.PackInfo[0].SoldToName.Trim(),
                        SoldAddress1 = requestFromBrironix.PackInfo[0].IsSoldToAddressNull() ? string.Empty : requestFromBrironix.PackInfo[0].SoldToAddress.Trim(),
                        SoldAddress2 = requestFromBrironix.PackInfo[0].IsSoldToAddress2Null() ? string.Empty : requestFromBrironix.PackInfo[0].SoldToAddress2.Trim(),
                        SoldAddress3 = requestFromBrironix.PackInfo[0].IsSoldToAddress3Null() ? string.Empty : requestFromBrironix.PackInfo[0].SoldToAddress3.Trim(),
                        SoldCity = requestFromBrironix.PackInfo[0].IsSoldToCityNull() ? string.Empty : requestFromBrironix.PackInfo[0].SoldToCity.Trim(),
                        SoldStateProv = requestFromBrironix.PackInfo[0].IsSoldToRegionNull() ? string.Empty : requestFromBrironix.PackInfo[0].SoldToRegion.Trim(),
                        SoldPostalCode = requestFromBrironix.PackInfo[0].IsSoldToPostalCodeNull() ? string.Empty : requestFromBrironix.PackInfo[0].SoldToPostalCode.Trim().ToUpper(),
                        SoldCountryName = requestFromBrironix.PackInfo[0].IsSoldToCountryNull() ? string.Empty : requestFromBrironix.PackInfo[0].SoldToCountry.Trim()
                    };


                    var orderDetails = PopulateOrderDetails(requestFromBrironix, orderInfo, orderRecord);
                    orderRecord.OrderDetails = orderDetails;

                    if (orderRecord.ERPEntities == null) orderRecord.ERPEntities = new List<EvlaViaEntity>();

                    AddEvlaViaEntity(orderRecord, "OrderInfo", requestFromBrironix.OrderInfo, orderInfo);

                    if (shipRequest.Orders.Count < 1)
                    {
                        AddEvlaViaEntity(orderRecord, "MasterPackInfo", requestFromBrironix.MasterPackInfo, requestFromBrironix.MasterPackInfo.FirstOrDefault());
                        AddEvlaViaEntity(orderRecord, "PackInfo", requestFromBrironix.PackInfo, requestFromBrironix.PackInfo.FirstOrDefault());
                    }

                    // The first order added is the parent, because Orders.Count is read before
                    // this order is added.
                    orderRecord.IsParent = shipRequest.Orders.Count == 0;
                    orderRecord.OrderedValue = orderRecord.OrderDetails.Sum(p => p.OrderedValue);
                    orderRecord.OrdTotalGoodsCharge = orderRecord.OrderDetails.Sum(p => p.TotalLineCharge);


                    shipRequest.Orders.Add(orderRecord);
                }

            }
            shipRequest.IsMultiOrder = shipRequest.Orders.Count > 1;
        }

        /// <summary>
        /// Used for PPACK. Address, emails, payment and order data come from PackInfo row 0.
        /// Parcels come from PhantomPack rows, sorted by the numeric part of their case numbers.
        /// </summary>
        private void Ppack_Initialize(FreightInfoRequestDataSet requestFromBrironix, ShipRequest shipRequest)
        {

            // ShipTo
            shipRequest.ShipTo = new ShipTo
            {
                Company = (requestFromBrironix.PackInfo[0].IsShipToNameNull()) ? string.Empty : requestFromBrironix.PackInfo[0].ShipToName.Trim(),
                Attention = (requestFromBrironix.PackInfo[0].IsShipToAttentionNull()) ? string.Empty : requestFromBrironix.PackInfo[0].ShipToAttention.Trim(),
                Address1 = (requestFromBrironix.PackInfo[0].IsShipToAddressNull()) ? string.Empty : requestFromBrironix.PackInfo[0].ShipToAddress.Trim(),
                Address2 = (requestFromBrironix.PackInfo[0].IsShipToAddress2Null()) ? string.Empty : requestFromBrironix.PackInfo[0].ShipToAddress2.Trim(),
                Address3 = (requestFromBrironix.PackInfo[0].IsShipToAddress3Null()) ? string.Empty : requestFromBrironix.PackInfo[0].ShipToAddress3.Trim(),
                City = (requestFromBrironix.PackInfo[0].IsShipToCityNull()) ? string.Empty : requestFromBrironix.PackInfo[0].ShipToCity.Trim(),
                StateProvinceCounty = (requestFromBrironix.PackInfo[0].IsShipToRegionNull()) ? string.Empty : requestFromBrironix.PackInfo[0].ShipToRegion.Trim(),
                PostalCode = (requestFromBrironix.PackInfo[0].IsShipToPostalCodeNull()) ? string.Empty : requestFromBrironix.PackInfo[0].ShipToPostalCode.Trim(),
                Telephone = (requestFromBrironix.PackInfo[0].IsShipToPhoneNull()) ? string.Empty : requestFromBrironix.PackInfo[0].ShipToPhone.Trim(),
                CountryName = (requestFromBrironix.PackInfo[0].IsShipToCountryNull()) ? string.Empty : requestFromBrironix.PackInfo[0].ShipToCountry.Trim()
            };

            var cRepo = new CountryCodeRepository();
            shipRequest.CountryCode = cRepo.GetByERPCountry(shipRequest.ShipTo.CountryName);

            if (shipRequest.CountryCode != null)
            {
                shipRequest.ShipTo.CountryName = shipRequest.CountryCode.CountryName;
                shipRequest.ShipTo.CountryCodeIso = shipRequest.CountryCode.CountryCodeISO;
            }


            shipRequest.ASN = new SLASN();
            var emailsList = requestFromBrironix.PackInfo[0].EmailNotificationAddresses.Split(';', ',', '\n', '\r').Where(p => !string.IsNullOrWhiteSpace(p)).ToList();

            if (requestFromBrironix.UPSQV != null)
            {
                foreach (FreightInfoRequestDataSet.MasterUPSQVRow upsqv in requestFromBrironix.MasterUPSQV)
                {
                    if (upsqv.UPSQuantumView && !string.IsNullOrEmpty(upsqv.UPSQVEmailAddrs.Trim()))
                    {
                        emailsList.Add(upsqv.UPSQVEmailAddrs);
                    }
                }
            }

            if (emailsList.Count > 0 && !string.IsNullOrWhiteSpace(emailsList[0]))
                shipRequest.ASN.EmailAddress1 = emailsList[0];
            if (emailsList.Count > 1 && !string.IsNullOrWhiteSpace(emailsList[1]))
                shipRequest.ASN.EmailAddress2 = emailsList[1];
            if (emailsList.Count > 2 && !string.IsNullOrWhiteSpace(emailsList[2]))
                shipRequest.ASN.EmailAddress3 = emailsList[2];
            if (emailsList.Count > 3 && !string.IsNullOrWhiteSpace(emailsList[3]))
                shipRequest.ASN.EmailAddress4 = emailsList[3];
            if (emailsList.Count > 4 && !string.IsNullOrWhiteSpace(emailsList[4]))
                shipRequest.ASN.EmailAddress5 = emailsList[4];

            if (emailsList.Count > 0 && requestFromBrironix.UPSQV != null && requestFromBrironix.UPSQV.Count > 0)
            {
                if (!requestFromBrironix.UPSQV[0].IsUPSQVMemoNull()) shipRequest.ASN.Memo = requestFromBrironix.UPSQV[0].UPSQVMemo;
                if (!requestFromBrironix.UPSQV[0].IsUPSQVShipFromNameNull()) shipRequest.ASN.NotifyCompany1 = requestFromBrironix.UPSQV[0].UPSQVShipFromName;
            }


            // Shipment flags are read from PackInfo row 0 only, even when PhantomPack holds
            // several cases.
            shipRequest.IsInternational = !requestFromBrironix.PackInfo[0].IsIntrntlShipNull() && requestFromBrironix.PackInfo[0].IntrntlShip;

            shipRequest.ShipmentInformation.CarrierFreightPayTerms = requestFromBrironix.PackInfo[0].IsPayFlagNull() ? string.Empty : requestFromBrironix.PackInfo[0].PayFlag.Trim();
            shipRequest.ShipmentInformation.FreightPayTerms = TranslateBrironixPayFlag(shipRequest.ShipmentInformation.CarrierFreightPayTerms);
            shipRequest.ShipmentInformation.FreightPayAccount = requestFromBrironix.PackInfo[0].IsPayAccountNull() ? string.Empty : requestFromBrironix.PackInfo[0].PayAccount.Trim();
            shipRequest.ShipmentInformation.SpecialInstructionsForDelivery = requestFromBrironix.PackInfo[0].IsNull(requestFromBrironix.PackInfo.ReferenceNotesColumn) ? string.Empty : requestFromBrironix.PackInfo[0].ReferenceNotes.Trim();
            shipRequest.ShipmentInformation.IsSaturdayDel = !requestFromBrironix.PackInfo[0].IsSaturdayDeliveryFlagNull() && requestFromBrironix.PackInfo[0].SaturdayDeliveryFlag;
            shipRequest.ShipmentInformation.IsResidential = !requestFromBrironix.PackInfo[0].IsResidentialDeliveryFlagNull() && requestFromBrironix.PackInfo[0].ResidentialDeliveryFlag;

            //Need to sort the phantompack records by casenumber for generated pack case
            var ppackList = new List<FreightInfoRequestDataSet.PhantomPackRow>();
            // Copies the typed rows into a list so they can be sorted without changing the table's
            // row order.
            foreach (DataRow row in requestFromBrironix.PhantomPack.Rows)
            {
                ppackList.Add((FreightInfoRequestDataSet.PhantomPackRow)row);
            }

            try
            {
                // Compares case numbers by the integer after the first hyphen. "C-2" sorts before
                // "C-10" although a plain string sort would put "C-10" first. With no hyphen,
                // IndexOf returns -1 and the whole string is parsed as a number.
                ppackList.Sort(delegate (FreightInfoRequestDataSet.PhantomPackRow x, FreightInfoRequestDataSet.PhantomPackRow y)
                {
                    string xcaseNbr = Convert.ToString(x["CaseNumber"]);
                    string ycaseNbr = Convert.ToString(y["CaseNumber"]);

                    int a = Convert.ToInt32(xcaseNbr.Substring(xcaseNbr.IndexOf('-') + 1));
                    int b = Convert.ToInt32(ycaseNbr.Substring(ycaseNbr.IndexOf('-') + 1));

                    return a.CompareTo(b);
                });
            }
            catch (Exception)
            {
                // Any sort failure, such as a suffix that is not an integer, surfaces as this one
                // message and the underlying exception is not passed on.
                throw new Exception("Unable to sort phantom pack cases.");
            }

            // Replaces the initial parcel list, so the parcels follow the sorted case order.
            shipRequest.Parcels = new List<Parcel>();

            foreach (FreightInfoRequestDataSet.PhantomPackRow phantomPack in ppackList)
            {
                // Each case pairs PackInfo row 0, which supplies the package id, references,
                // delivery confirmation and package code, with its own phantom row, which supplies
                // the case number, dimensions, weight, declared value and COD.
                var parcel = Ppack_CreateParcel(requestFromBrironix.PackInfo[0], phantomPack);
                shipRequest.Parcels.Add(parcel);
            }
            // The parcel count equals the number of PhantomPack rows, not the number of PackInfo
            // rows.
            shipRequest.ShipmentInformation.NumberOfParcels = shipRequest.Parcels.Count;

            if (requestFromBrironix.OrderInfo != null && requestFromBrironix.OrderInfo.Count > 0)
            {
                foreach (FreightInfoRequestDataSet.OrderInfoRow orderInfo in requestFromBrironix.OrderInfo)
                {
                    var orderRecord = new Order
                    {
                        OrderId = orderInfo.OrderNum.Trim(),
                        SalesOrder = orderInfo.OrderNum.Trim(),
                        Company = orderInfo.Company.Trim(),
                        ShipViaCode = requestFromBrironix.PackInfo[0].IsFreightCarrierNull() ? string.Empty : requestFromBrironix.PackInfo[0].FreightCarrier.Trim(),
                        CustomerNumber = (orderInfo.IsCustIDNull()) ? string.Empty : orderInfo.CustID.Trim(),
                        PoNumber1 = (orderInfo.IsCustPONumberNull()) ? string.Empty : orderInfo.CustPONumber.Trim(),
                        CurrencyCode = "USD",

                        SoldCustomerName = requestFromBrironix.PackInfo[0].IsSoldToNameNull() ? string.Empty : requestFromBrironix.PackInfo[0].SoldToName.Trim(),
                        SoldAddress1 = requestFromBrironix.PackInfo[0].IsSoldToAddressNull() ? string.Empty : requestFromBrironix.PackInfo[0].SoldToAddress.Trim(),
                        SoldAddress2 = requestFromBrironix.PackInfo[0].IsSoldToAddress2Null() ? string.Empty : requestFromBrironix.PackInfo[0].SoldToAddress2.Trim(),
                        SoldAddress3 = requestFromBrironix.PackInfo[0].IsSoldToAddress3Null() ? string.Empty : requestFromBrironix.PackInfo[0].SoldToAddress3.Trim(),
                        SoldCity = requestFromBrironix.PackInfo[0].IsSoldToCityNull() ? string.Empty : requestFromBrironix.PackInfo[0].SoldToCity.Trim(),
                        SoldStateProv = requestFromBrironix.PackInfo[0].IsSoldToRegionNull() ? string.Empty : requestFromBrironix.PackInfo[0].SoldToRegion.Trim(),
                        SoldPostalCode = requestFromBrironix.PackInfo[0].IsSoldToPostalCodeNull() ? string.Empty : requestFromBrironix.PackInfo[0].SoldToPostalCode.Trim().ToUpper(),
                        SoldCountryName = requestFromBrironix.PackInfo[0].IsSoldToCountryNull() ? string.Empty : requestFromBrironix.PackInfo[0].SoldToCountry.Trim()
                    };


                    var orderDetails = PopulateOrderDetails(requestFromBrironix, orderInfo, orderRecord);
                    orderRecord.OrderDetails = orderDetails;

                    if (orderRecord.ERPEntities == null) orderRecord.ERPEntities = new List<EvlaViaEntity>();

                    AddEvlaViaEntity(orderRecord, "OrderInfo", requestFromBrironix.OrderInfo, orderInfo);

                    if (shipRequest.Orders.Count < 1)
                    {
                        AddEvlaViaEntity(orderRecord, "MasterPackInfo", requestFromBrironix.MasterPackInfo, requestFromBrironix.MasterPackInfo.FirstOrDefault());
                        AddEvlaViaEntity(orderRecord, "PackInfo", requestFromBrironix.PackInfo, requestFromBrironix.PackInfo.FirstOrDefault());
                    }

                    // Parent is decided before the add, so only the first OrderInfo row gets
                    // IsParent true.
                    orderRecord.IsParent = shipRequest.Orders.Count == 0;
                    orderRecord.OrdTotalGoodsCharge = orderRecord.OrderDetails.Sum(p => p.TotalLineCharge);
                    orderRecord.OrderedValue = orderRecord.OrderDetails.Sum(p => p.OrderedValue);

                    shipRequest.Orders.Add(orderRecord);

                }

            }

            shipRequest.IsMultiOrder = shipRequest.Orders.Count > 1;
        }

        /// <summary>
        /// Builds one OrderDetail per OrderLine row of the given order, each with an OrderLine
        /// entity and, when a match exists, a COO entity. When isUseDB is set, it also loads
        /// release entities for every line and then for the order.
        /// </summary>
        private List<OrderDetail> PopulateOrderDetails(FreightInfoRequestDataSet requestFromBrironix, FreightInfoRequestDataSet.OrderInfoRow orderInfo, Order order)
        {
            var orderDetails = new List<OrderDetail>();
            // After the loop it holds the release number of the last line processed, and the
            // order-level load below uses that value. If no lines match, it stays empty.
            string _OrderRelNumber = "";

            // The order number is put into the filter expression without quotes, so the expression
            // compares against OrderNum as a literal; a result set of zero rows leaves the detail
            // list empty.
            DataRow[] orderLines = requestFromBrironix.OrderLine.Select("OrderNum=" + orderInfo.OrderNum);

            foreach (FreightInfoRequestDataSet.OrderLineRow orderLine in orderLines)
            {
                // Captured before the detail is created, so the per-line release load below uses
                // this line's own release number.
                _OrderRelNumber = orderLine.OrderRelNum.ToString();

                var orderDetailRecord = CreateOrderDetail(orderLine);
                orderDetailRecord.ERPEntities = new List<EvlaViaEntity>();

                var orderLineEntityOb = new EvlaViaEntity(EvlaViaEntityType.ERP);
                orderLineEntityOb.EntityName = "OrderLine - WS";
                // The line is wrapped as an ERP entity named "OrderLine - WS", matching the " -
                // WS" suffix that AddEvlaViaEntity adds for order-level entities.
                orderLineEntityOb.EntityObject = DynamicEntityHelper.CreateEntityDataRow(requestFromBrironix.OrderLine, orderLine);
                orderDetailRecord.ERPEntities.Add(orderLineEntityOb);

                //COO
                DataRow[] rows = requestFromBrironix.COO.Select(string.Format("OrderNum={0} and OrderLineNum={1} and OrderRelNum={2}", orderInfo.OrderNum, orderLine.OrderLineNum, orderLine.OrderRelNum));

                // The COO rows for this order, line and release are copied into a standalone
                // table. Only the first match becomes an entity; further matches are ignored.
                DataTable cooTable = ConvertDataRowsToDataTable(rows);

                if (cooTable.Rows.Count > 0)
                {
                    var cooWSEntityOb = new EvlaViaEntity(EvlaViaEntityType.ERP);
                    cooWSEntityOb.EntityName = "COO - WS";
                    cooWSEntityOb.EntityObject = DynamicEntityHelper.CreateEntityDataRow(cooTable, cooTable.Rows[0]);
                    orderDetailRecord.ERPEntities.Add(cooWSEntityOb);
                }
                // A new release detail repository is created for every line, scoped to the order's
                // company and the owner and schema set in the constructor.
                if (isUseDB)
                {
                    ReleaseDetailRepository releaseDetailRepository = new ReleaseDetailRepository(order.Company, dbOwner, tableSchema);
                    releaseDetailRepository.LoadERPEntities(orderDetailRecord, order.OrderId, _OrderRelNumber);

                }
                orderDetails.Add(orderDetailRecord);
            }

            // Runs once per order, after all lines, using the release number of the last line.
            if (isUseDB)
            {
                ReleaseOrderRepository releaseOrderRepository = new ReleaseOrderRepository(order.Company, dbOwner, tableSchema);
                releaseOrderRepository.LoadERPEntitiesByOrderId(order.OrderId, _OrderRelNumber, order);
            }

            return orderDetails;
        }
        /// <summary>
        /// Decides whether an order may join a parent order in a multi-order shipment. When a check
        /// fails it records LoadError, shows an error box and returns false. A configured zip
        /// length of 0 skips every check, including the currency check, and returns true.
        /// </summary>
        private bool IsMultiOrderValidation(Order order, Order parentOrder)
        {
            // The configured number of leading postal-code characters to compare.
            var zipLength = Convert.ToInt32(Config.ERP.OrderOptions.OrderProcessing.MultiOrderValidation.ZipToMatchParentOrder);
            if (zipLength == 0)
            {
                return true;
            }

            var orderZipCode = SLLib.Trim(order.ShipPostalCode);
            var parentOrderZipCode = SLLib.Trim(parentOrder.ShipPostalCode);

            // Both codes are cut to the same prefix. With a length of 5, "12345-6789" and "12345"
            // both become "12345" and pass. A code shorter than the length is compared whole.
            orderZipCode = orderZipCode.Length >= zipLength ? orderZipCode.Substring(0, zipLength) : orderZipCode;
            parentOrderZipCode = parentOrderZipCode.Length >= zipLength ? parentOrderZipCode.Substring(0, zipLength) : parentOrderZipCode;

            if (orderZipCode != parentOrderZipCode)
            {
                order.LoadError = "Zip length doesn't match with parent order";
                // Displays a modal WPF message box, so this validation blocks the calling thread
                // until the user closes it.
                EvlaViaMessageBox.Show(order.LoadError, "Error", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                return false;
            }

            // The customer number and ship-via checks run only when their config switches are on.
            // The checks run in order, and the first failure ends the method.
            if (Config.ERP.OrderOptions.OrderProcessing.MultiOrderValidation.IsCustomerNumberAndMultiShipCode)
            {
                if (order.CustomerNumber != parentOrder.CustomerNumber)
                {
                    order.LoadError = "Customer Number doesn't match with parent order";
                    EvlaViaMessageBox.Show(order.LoadError, "Error", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                    return false;
                }
            }

            if (Config.ERP.OrderOptions.OrderProcessing.MultiOrderValidation.IsShippingInstructionsCode)
            {
                if (order.ShipViaCode != parentOrder.ShipViaCode)
                {
                    order.LoadError = "Shipping instruction code doesn't match with parent order";
                    EvlaViaMessageBox.Show(order.LoadError, "Error", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                    return false;
                }
            }

            // Currency must always match once the zip check is enabled. It is checked last, so an
            // earlier mismatch is reported instead.
            if (order.CurrencyCode != parentOrder.CurrencyCode)
            {
                order.LoadError = "Orders containing multiple currencies cannot be combined for shipment.";
                EvlaViaMessageBox.Show(order.LoadError, "Error", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                return false;
            }

            return true;
        }
        /// <summary>
        /// Appends one ERP entity named "&lt;entityName&gt; - WS" to the order. ERPEntities must
        /// already be a list; the callers create it just before the first call.
        /// </summary>
        private void AddEvlaViaEntity(Order order, string entityName, DataTable dt, DataRow row)
        {
            var evlaViaEntity = new EvlaViaEntity(EvlaViaEntityType.ERP);
            evlaViaEntity.EntityName = entityName + " - WS";
            evlaViaEntity.EntityObject = DynamicEntityHelper.CreateEntityDataRow(dt, row);
            order.ERPEntities.Add(evlaViaEntity);
        }
        /// <summary>
        /// Builds a parcel from a MasterPackInfo row. Null dimensions and weight become 0 and null
        /// references become empty strings. Delivery confirmation flags follow the DeliveryConf
        /// code.
        /// </summary>
        private Parcel CreateParcel(FreightInfoRequestDataSet.MasterPackInfoRow p)
        {
            var parcel = new Parcel
            {
                ERPPackageId = p.PackID.ToString(),
                Length = p.IsLengthNull() ? 0 : Convert.ToDouble(p.Length),
                Width = p.IsWidthNull() ? 0 : Convert.ToDouble(p.Width),
                Height = p.IsHeightNull() ? 0 : Convert.ToDouble(p.Height),
                ParActualWeight = p.IsWeightNull() ? 0 : Convert.ToDouble(p.Weight),
                Reference1 = p.IsReference1Null() ? string.Empty : p.Reference1.Trim(),
                Reference2 = p.IsReference2Null() ? string.Empty : p.Reference2.Trim(),
                Reference3 = p.IsReference3Null() ? string.Empty : p.Reference3.Trim(),
                Reference4 = p.IsReference4Null() ? string.Empty : p.Reference4.Trim(),
                Reference5 = p.IsReference5Null() ? string.Empty : p.Reference5.Trim()
            };

            if (!p.IsDeliveryConfNull())
            {
                // Code 1 sets no-signature, 2 sets adult signature, and 3 or 4 set signature. Any
                // other code leaves all three flags false.
                switch (p.DeliveryConf.ToString())
                {
                    case "1":
                        parcel.IsDelConfirmNoSig = true;
                        break;
                    case "2":
                        parcel.IsDelConfirmAdultSig = true;
                        break;
                    case "3":
                    case "4":
                        parcel.IsDelConfirmSig = true;
                        break;
                }
            }

            // A code 1 parcel with the signature-required flag ends up with both IsDelConfirmNoSig
            // and IsDelConfirmSig true; the no-signature flag is not cleared.
            if (parcel.IsDelConfirmNoSig && !p.IsSignatureRequiredFlagNull() && p.SignatureRequiredFlag == true)
            {
                parcel.IsDelConfirmSig = true;
            }

            parcel.ParType = p.IsPkgCodeNull() ? string.Empty : p.PkgCode.Trim();

            return parcel;
        }
        /// <summary>
        /// Same mapping as CreateParcel, applied to a PackInfo row.
        /// </summary>
        private Parcel Spack_CreateParcel(FreightInfoRequestDataSet.PackInfoRow p)
        {
            var parcel = new Parcel
            {
                ERPPackageId = p.PackID.ToString(),
                Length = p.IsLengthNull() ? 0 : Convert.ToDouble(p.Length),
                Width = p.IsWidthNull() ? 0 : Convert.ToDouble(p.Width),
                Height = p.IsHeightNull() ? 0 : Convert.ToDouble(p.Height),
                ParActualWeight = p.IsWeightNull() ? 0 : Convert.ToDouble(p.Weight),
                Reference1 = p.IsReference1Null() ? string.Empty : p.Reference1.Trim(),
                Reference2 = p.IsReference2Null() ? string.Empty : p.Reference2.Trim(),
                Reference3 = p.IsReference3Null() ? string.Empty : p.Reference3.Trim(),
                Reference4 = p.IsReference4Null() ? string.Empty : p.Reference4.Trim(),
                Reference5 = p.IsReference5Null() ? string.Empty : p.Reference5.Trim()
            };

            if (!p.IsDeliveryConfNull())
            {
                switch (p.DeliveryConf.ToString())
                {
                    case "1":
                        parcel.IsDelConfirmNoSig = true;
                        break;
                    case "2":
                        parcel.IsDelConfirmAdultSig = true;
                        break;
                    case "3":
                    case "4":
                        parcel.IsDelConfirmSig = true;
                        break;
                }
            }

            // As in CreateParcel, the signature-required flag only adds IsDelConfirmSig to a code
            // 1 parcel; codes 2 to 4 ignore it.
            if (parcel.IsDelConfirmNoSig && !p.IsSignatureRequiredFlagNull() && p.SignatureRequiredFlag == true)
            {
                parcel.IsDelConfirmSig = true;
            }

            parcel.ParType = p.IsPkgCodeNull() ? string.Empty : p.PkgCode.Trim();

            return parcel;
        }
        /// <summary>
        /// Combines the shared PackInfo row with one phantom case. Every case from the same pack
        /// gets the same ERPPackageId, so ERPShipmentId, the trimmed case number, is what tells the
        /// parcels apart.
        /// </summary>
        private Parcel Ppack_CreateParcel(FreightInfoRequestDataSet.PackInfoRow p, FreightInfoRequestDataSet.PhantomPackRow ppackRow)
        {
            var parcel = new Parcel
            {
                ERPPackageId = p.PackID.ToString(),
                ERPShipmentId = ppackRow.CaseNumber.Trim(),
                Length = ppackRow.IsLengthNull() ? 0 : Convert.ToDouble(ppackRow.Length),
                Width = ppackRow.IsWidthNull() ? 0 : Convert.ToDouble(ppackRow.Width),
                Height = ppackRow.IsHeightNull() ? 0 : Convert.ToDouble(ppackRow.Height),
                ParActualWeight = ppackRow.IsWeightNull() ? 0 : Convert.ToDouble(ppackRow.Weight),
                Reference1 = p.IsReference1Null() ? string.Empty : p.Reference1.Trim(),
                Reference2 = p.IsReference2Null() ? string.Empty : p.Reference2.Trim(),
                Reference3 = p.IsReference3Null() ? string.Empty : p.Reference3.Trim(),
                Reference4 = p.IsReference4Null() ? string.Empty : p.Reference4.Trim(),
                Reference5 = p.IsReference5Null() ? string.Empty : p.Reference5.Trim(),
                DvAmount = ppackRow.IsDeclaredAmountNull() ? 0 : Convert.ToDouble(ppackRow.DeclaredAmount),
                CodAmount = ppackRow.IsCODAmountNull() ? 0 : Convert.ToDouble(ppackRow.CODAmount)

            };

            // Delivery confirmation and package code come from the pack row, so every phantom case
            // gets identical flags and package type.
            if (!p.IsDeliveryConfNull())
            {
                switch (p.DeliveryConf.ToString())
                {
                    case "1":
                        parcel.IsDelConfirmNoSig = true;
                        break;
                    case "2":
                        parcel.IsDelConfirmAdultSig = true;
                        break;
                    case "3":
                    case "4":
                        parcel.IsDelConfirmSig = true;
                        break;
                }
            }
            if (parcel.IsDelConfirmNoSig && !p.IsSignatureRequiredFlagNull() && p.SignatureRequiredFlag == true)
            {
                parcel.IsDelConfirmSig = true;
            }

            parcel.ParType = p.IsPkgCodeNull() ? string.Empty : p.PkgCode.Trim();

            return parcel;
        }
        /// <summary>
        /// Maps an order line to a detail. Ordered and shipped quantity both come from QtyShip, and
        /// the item and discount price both come from UnitPrice. It throws when the shipped
        /// quantity is "0", including the case where QtyShip is null.
        /// </summary>
        private OrderDetail CreateOrderDetail(FreightInfoRequestDataSet.OrderLineRow orderLine)
        {
            var orderDetail = new OrderDetail
            {
                PartNumber = orderLine.IsPartNumNull() ? string.Empty : orderLine.PartNum.Trim(),
                LineNumber = orderLine.OrderLineNum.ToString(),
                PartDesc = orderLine.IsPartDescriptionNull() ? string.Empty : CleanString(orderLine.PartDescription.Trim()),
                ItemUom = orderLine.IsQTYShipUOMNull() ? string.Empty : orderLine.QTYShipUOM.Trim(),
                OrderQty = orderLine.IsQtyShipNull() ? "0" : orderLine.QtyShip.ToString(),
                ShipQty = orderLine.IsQtyShipNull() ? "0" : orderLine.QtyShip.ToString(),
                ItemPrice = orderLine.IsUnitPriceNull() ? decimal.Zero : orderLine.UnitPrice,
                ItemDiscPrice = orderLine.IsUnitPriceNull() ? decimal.Zero : orderLine.UnitPrice,
                TariffCode = orderLine.IsHTSNull() ? string.Empty : orderLine.HTS
            };

            // Only the detail's description is cut to 50 characters; the inventory record below
            // keeps the full cleaned text.
            if (orderDetail.PartDesc.Length > 50)
            {
                orderDetail.PartDesc = orderDetail.PartDesc.Substring(0, 50);
            }

            // The test is on the string value, so only a quantity whose text is exactly "0" is
            // rejected. The exception stops the whole build, not just this line.
            if (orderDetail.ShipQty == "0")
            {
                throw new Exception("Part " + orderDetail.PartNumber + " with zero quantity is not allowed. ");
            }

            // set an inventory object
            orderDetail.EvlaViaInvMaster = new EvlaViaInvMaster
            {
                CountryOfOrigin = orderLine.IsNAFTAOrigCountryNull() ? string.Empty : orderLine.NAFTAOrigCountry,
                Description = orderLine.IsPartDescriptionNull() ? string.Empty : CleanString(orderLine.PartDescription.Trim()),
                StockCode = orderLine.IsPartNumNull() ? string.Empty : orderLine.PartNum.Trim()
            };

            // Only the weight value is used; the unit of measure in Item2 is discarded here.
            var wt = DetermineUnitWeightOfPart(orderLine);
            orderDetail.ItemWeight = wt.Item1.ToString();
            orderDetail.CountryOfOrigin = orderLine.IsOrigCountryNull() ? string.Empty : orderLine.OrigCountry;
            orderDetail.IsCommodity = true;


            // TotalLineCharge is set only when the price has a value and ShipQty parses as a
            // decimal. For example, 2.50 times "4" gives 10.00; an unparsable quantity leaves the
            // charge unset.
            if (orderDetail.ItemDiscPrice.HasValue &&
                decimal.TryParse(orderDetail.ShipQty, out var qty))
            {
                orderDetail.TotalLineCharge = orderDetail.ItemDiscPrice * qty;
            }

            return orderDetail;
        }

        /// <summary>
        /// Chooses the per-unit weight according to the UserOrderLineWeight setting: gross or net
        /// weight with its unit from the order line. Any other setting gives 0 and an empty unit.
        /// Null weights become 0 and null units become empty.
        /// </summary>
        private Tuple<Decimal, string> DetermineUnitWeightOfPart(FreightInfoRequestDataSet.OrderLineRow orderLine)
        {
            Decimal Weight = 0;
            string WeightUOM = string.Empty;

            Decimal NetWeight = 0;
            string NetWeightUOM = string.Empty;

            Decimal GrossWeight = 0;
            string GrossWeightUOM = string.Empty;

            // The setting is upper-cased, so "net" and "Net" both select net weight. A null
            // setting would throw here.
            string method = Config.ERP.OrderOptions.OrderProcessing.UserOrderLineWeight.ToUpper();

            if (method == "NET" || method == "GROSS")
            {
                NetWeight = orderLine.IsNetWeightNull() ? 0 : orderLine.NetWeight;
                NetWeightUOM = orderLine.IsNetWeightUOMNull() ? string.Empty : orderLine.NetWeightUOM;

                GrossWeight = orderLine.IsGrossWeightNull() ? 0 : orderLine.GrossWeight;
                GrossWeightUOM = orderLine.IsGrossWeightUOMNull() ? string.Empty : orderLine.GrossWeightUOM;
            }

            switch (method)
            {
                case "GROSS":
                    Weight = GrossWeight;
                    WeightUOM = GrossWeightUOM;
                    break;
                case "NET":
                    Weight = NetWeight;
                    WeightUOM = NetWeightUOM;
                    break;
                default:
                    Weight = 0;
                    WeightUOM = string.Empty;
                    break;
            }

            return new Tuple<Decimal, string>(Weight, WeightUOM);
        }

        /// <summary>
        /// Maps Brironix pay flags to FreightPayTerms names. CON, FEDCOLL and UPSCON map to Sender,
        /// TP to ThirdParty, and FEDREC and UPSFRCOL to Recipient. The comparison is case-sensitive
        /// and any other flag, including empty, returns an empty string.
        /// </summary>
        private string TranslateBrironixPayFlag(string brironixPayFlag)
        {
            var payFlag = string.Empty;

            if (brironixPayFlag == "CON" || brironixPayFlag == "FEDCOLL" || brironixPayFlag == "UPSCON")
            {
                payFlag = FreightPayTerms.Sender.ToString();
            }
            else if (brironixPayFlag == "TP")
            {
                payFlag = FreightPayTerms.ThirdParty.ToString();
            }
            else if (brironixPayFlag == "FEDREC" || brironixPayFlag == "UPSFRCOL")
            {
                payFlag = FreightPayTerms.Recipient.ToString();
            }

            return payFlag;
        }

        /// <summary>
        /// Collapses every run of whitespace, including tabs and newlines, into one space;
        /// "Steel\t\n bolt" becomes "Steel bolt".
        /// </summary>
        private string CleanString(string p)
        {
            return Regex.Replace(p, @"\s+", " ");
        }

        /// <summary>
        /// Copies the given rows into a new standalone table with the column names and types of the
        /// first row's table. An empty array gives a table with no columns and no rows, which
        /// PopulateOrderDetails treats as no COO data.
        /// </summary>
        private DataTable ConvertDataRowsToDataTable(DataRow[] dataRows)
        {
            DataTable dataTable = new DataTable();

            if (dataRows.Length > 0)
            {
                foreach (DataColumn column in dataRows[0].Table.Columns)
                {
                    dataTable.Columns.Add(column.ColumnName, column.DataType);
                }
            }

            // Rows are added by value through ItemArray, so the new table holds copies and the
            // source rows keep their original table.
            foreach (DataRow row in dataRows)
            {
                dataTable.Rows.Add(row.ItemArray);
            }


            return dataTable;
        }

    }
}
