/*
 * Builds one shared AutoMapper configuration that turns shipment, order, parcel and end-of-day
 * site-close entities into SLC records and email message models, and maps the main entities to and
 * from their SQLite twins in both directions. Configure fills a MapperConfigurationExpression and
 * then freezes it into the static Configuration property, so it must run before anything reads
 * that property. Most maps rely on AutoMapper's same-name convention, and explicit ForMember rules
 * cover renamed members and type changes. The private helpers do those type changes: string or
 * double sources become nullable decimals or dates, with unparseable input giving null, while the
 * email map turns nulls into zero or the current time.
 */
using AutoMapper;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Entities.SQLite;
using SLCShipmentInformation = EvlaVia.Configuration.Entities.SLCShipmentInformation;
using SLCShipmentByOrder = EvlaVia.Configuration.Entities.SLCShipmentByOrder;
using SLCShipmentDetail = EvlaVia.Configuration.Entities.SLCShipmentDetail;
using SLCEmailDetail = EvlaVia.Configuration.Entities.SLCEmailDetail;
using SLCShipmentPackage = EvlaVia.Configuration.Entities.SLCShipmentPackage;
using System;
using EvlaVia.Common.Models.EOD;
using AutoMapper.Configuration;
using Order = EvlaVia.Configuration.Entities.Order;
using Parcel = EvlaVia.Configuration.Entities.Parcel;

namespace EvlaVia.Configuration.Mappers
{
    /// <summary>
    /// Static holder, so every caller shares the single configuration that Configure last built.
    /// </summary>
    public static class EvlaViaAutoMapper
    {
        /// <summary>
        /// Holds no configuration until Configure runs or a caller assigns one; it has a public
        /// setter, so it can also be replaced from outside.
        /// </summary>
        public static MapperConfiguration Configuration { get; set; }
        /// <summary>
        /// Registers every map on a fresh expression and builds it only at the end, so a call
        /// either replaces Configuration with a full set of maps or, if building throws, leaves the
        /// earlier value in place.
        /// </summary>
        public static void Configure()
        {
            // The expression only collects map definitions; nothing can be mapped with it until it
            // is passed to MapperConfiguration.
            var config = new MapperConfigurationExpression();

            // Destination members not named in a ForMember below are filled by name from the
            // source; the rules here rename members or convert types, with each conversion calling
            // whichever ConvertIntoNullableDecimal overload matches the source member's type.
            config.CreateMap<Entities.ShipmentInformation, Entities.SLCShipmentInformation>().ForMember(
                slc => slc.BolNumber, shipmentInformation =>
                {
                    shipmentInformation.MapFrom(src => src.BOL);
                })
            .ForMember(
                slc => slc.ProNumber, shipmentInformation =>
                {
                    // ProNumber and TrackingNumber below both take MasterTrackingNumber, so the
                    // two always hold the same value after mapping.
                    shipmentInformation.MapFrom(src => src.MasterTrackingNumber);
                })
            .ForMember(
                slc => slc.TrackingNumber, shipmentInformation =>
                {
                    shipmentInformation.MapFrom(src => src.MasterTrackingNumber);
                })
            .ForMember(
                slc => slc.TrackingUrl, shipmentInformation =>
                {
                    shipmentInformation.MapFrom(src => src.TrackingUrl);
                })
            .ForMember(
                slc => slc.CarrierServiceName, shipmentInformation =>
                {
                    shipmentInformation.MapFrom(src => src.ServiceName);
                })
            .ForMember(
                slc => slc.CarrierName, shipmentInformation =>
                {
                    shipmentInformation.MapFrom(src => src.Carrier);
                })
            .ForMember(
                slc => slc.PalletQty, shipmentInformation =>
                {
                    shipmentInformation.MapFrom(src => src.NumberOfParcels);
                })
            .ForMember(
                slc => slc.ShipDate, shipmentInformation =>
                {
                    // A ship date that is missing or cannot be parsed becomes null instead of
                    // making the map throw.
                    shipmentInformation.MapFrom(src => ConvertToNullableDateTime(src.ShipDate));
                })
            .ForMember(
                slc => slc.TrkOrgEstDeliveryDate, shipmentInformation =>
                {
                    shipmentInformation.MapFrom(src => ConvertToNullableDateTime(src.ExpDelDate));
                })
            .ForMember(
                slc => slc.Weight, shipmentInformation =>
                {
                    // Weight reads the same source as ShipActualWeight further down, so both
                    // destination members end up equal.
                    shipmentInformation.MapFrom(src => ConvertIntoNullableDecimal(src.ShipActualWeight));
                })
            .ForMember(
                slc => slc.ShipmentAndHandlingPublishedCharge, shipmentInformation =>
                {
                    shipmentInformation.MapFrom(src => ConvertIntoNullableDecimal(src.ShipmentAndHandlingPublishedCharge));
                })
            .ForMember(
                slc => slc.ShipmentAndHandlingNegotiatedCharge, shipmentInformation =>
                {
                    shipmentInformation.MapFrom(src => ConvertIntoNullableDecimal(src.ShipmentAndHandlingNegotiatedCharge));
                })
            .ForMember(
                slc => slc.ShipmentPublishedCharge, shipmentInformation =>
                {
                    shipmentInformation.MapFrom(src => ConvertIntoNullableDecimal(src.ShipmentPublishedCharge));
                })
            .ForMember(
                slc => slc.ShipmentNegotiatedCharge, shipmentInformation =>
                {
                    shipmentInformation.MapFrom(src => ConvertIntoNullableDecimal(src.ShipmentNegotiatedCharge));
                })
            .ForMember(
                slc => slc.ErpFreightCharge, shipmentInformation =>
                {
                    shipmentInformation.MapFrom(src => ConvertIntoNullableDecimal(src.ErpFreightCharge));
                })
            .ForMember(
                slc => slc.ErpFreightCost, shipmentInformation =>
                {
                    shipmentInformation.MapFrom(src => ConvertIntoNullableDecimal(src.ErpFreightCost));
                })
            .ForMember(
                slc => slc.ShipDimWeight, shipmentInformation =>
                {
                    shipmentInformation.MapFrom(src => ConvertIntoNullableDecimal(src.ShipDimWeight));
                })
            .ForMember(
                slc => slc.ShipActualWeight, shipmentInformation =>
                {
                    shipmentInformation.MapFrom(src => ConvertIntoNullableDecimal(src.ShipActualWeight));
                })
            .ForMember(
                slc => slc.ShipTotalGoodsCharge, shipmentInformation =>
                {
                    shipmentInformation.MapFrom(src => ConvertIntoNullableDecimal(src.ShipTotalGoodsCharge));
                })
            .ForMember(
                slc => slc.ShipTotalGoodsCost, shipmentInformation =>
                {
                    shipmentInformation.MapFrom(src => ConvertIntoNullableDecimal(src.ShipTotalGoodsCost));
                })
            .ForMember(
                slc => slc.ShipTotalInvoiceCharge, shipmentInformation =>
                {
                    shipmentInformation.MapFrom(src => ConvertIntoNullableDecimal(src.ShipTotalInvoiceCharge));
                })
            .ForMember(
                slc => slc.ShipAdjTotalGoodsCharge, shipmentInformation =>
                {
                    shipmentInformation.MapFrom(src => ConvertIntoNullableDecimal(src.ShipAdjTotalGoodsCharge));
                })
            .ForMember(
                slc => slc.ShipAdjTotalInvoiceCharge, shipmentInformation =>
                {
                    shipmentInformation.MapFrom(src => ConvertIntoNullableDecimal(src.ShipAdjTotalInvoiceCharge));
                })
            .ForMember(
                slc => slc.HandlingChargeFlatRate, shipmentInformation =>
                {
                    shipmentInformation.MapFrom(src => ConvertIntoNullableDecimal(src.HandlingChargeFlatRate));
                })
            .ForMember(
                slc => slc.HandlingChargePercentage, shipmentInformation =>
                {
                    shipmentInformation.MapFrom(src => ConvertIntoNullableDecimal(src.HandlingChargePercentage));
                })
            .ForMember(
                slc => slc.DvAmount, shipmentInformation =>
                {
                    shipmentInformation.MapFrom(src => ConvertIntoNullableDecimal(src.DvAmount));
                })
            .ForMember(
                slc => slc.DvAmountOrdCurr, shipmentInformation =>
                {
                    shipmentInformation.MapFrom(src => ConvertIntoNullableDecimal(src.DvAmountOrdCurr));
                })
            .ForMember(
                slc => slc.InsuredValueCharge, shipmentInformation =>
                {
                    shipmentInformation.MapFrom(src => ConvertIntoNullableDecimal(src.InsuredValueCharge));
                })
            .ForMember(
                slc => slc.AltDvAmount, shipmentInformation =>
                {
                    shipmentInformation.MapFrom(src => ConvertIntoNullableDecimal(src.AltDvAmount));
                })
            .ForMember(
                slc => slc.AltDvCharge, shipmentInformation =>
                {
                    shipmentInformation.MapFrom(src => ConvertIntoNullableDecimal(src.AltDvCharge));
                })
            .ForMember(
                slc => slc.CODAmount, shipmentInformation =>
                {
                    shipmentInformation.MapFrom(src => ConvertIntoNullableDecimal(src.CODAmount));
                })
            .ForMember(
                slc => slc.CODAmountOrdCurr, shipmentInformation =>
                {
                    shipmentInformation.MapFrom(src => ConvertIntoNullableDecimal(src.CODAmountOrdCurr));
                })
            .ForMember(
                slc => slc.GoodsExchRate, shipmentInformation =>
                {
                    shipmentInformation.MapFrom(src => ConvertIntoNullableDecimal(src.GoodsExchRate));
                }
                )
            .ForMember(
                slc => slc.ChargesExchRate, shipmentInformation =>
                {
                    shipmentInformation.MapFrom(src => ConvertIntoNullableDecimal(src.ChargesExchRate));
                });
            
            // No member rules, so only members whose names match between Order and
            // SLCShipmentByOrder are filled.
            config.CreateMap<Order, SLCShipmentByOrder>();
            
            // Line numbers and quantities become nullable decimals, so a value the converter
            // cannot parse arrives as null, not zero.
            config.CreateMap<OrderDetail, SLCShipmentDetail>().ForMember(slc => slc.LineNumber, orderDetail =>
            {
                orderDetail.MapFrom(src => ConvertIntoNullableDecimal(src.LineNumber));
            })
            .ForMember(slc => slc.OrderQty, orderDetail =>
            {
                orderDetail.MapFrom(src => ConvertIntoNullableDecimal(src.OrderQty));
            })
            .ForMember(slc => slc.ShipQty, orderDetail =>
            {
                orderDetail.MapFrom(src => ConvertIntoNullableDecimal(src.ShipQty));
            })
            .ForMember(slc => slc.BackOrderQty, orderDetail =>
            {
                orderDetail.MapFrom(src => ConvertIntoNullableDecimal(src.BackOrderQty));
            })
            .ForMember(slc => slc.ItemCost, orderDetail =>
            {
                orderDetail.MapFrom(src => ConvertIntoNullableDecimal(src.ItemCost));
            })
            .ForMember(slc => slc.ItemWeight, orderDetail =>
            {
                orderDetail.MapFrom(src => ConvertIntoNullableDecimal(src.ItemWeight));
            })
            .ForMember(slc => slc.ItemVolume, orderDetail =>
            {
                orderDetail.MapFrom(src => ConvertIntoNullableDecimal(src.ItemVolume));
            });
                                    
            // The package weight comes from ParActualWeight; Length and Height are converted, and
            // all other members are copied by matching name.
            config.CreateMap<Parcel, SLCShipmentPackage>().ForMember(slc => slc.Weight, orderDetail =>
            {
                orderDetail.MapFrom(src => ConvertIntoNullableDecimal(src.ParActualWeight));
            })
            .ForMember(slc => slc.Length, orderDetail =>
            {
                orderDetail.MapFrom(src => ConvertIntoNullableDecimal(src.Length));
            })
            .ForMember(slc => slc.Height, orderDetail =>
            {
                orderDetail.MapFrom(src => ConvertIntoNullableDecimal(src.Height));
            });
            
            // Repeats the SLCShipmentDetail rules member for member, so a change made to one of
            // these two maps does not carry over to the other.
            config.CreateMap<OrderDetail, SLCEmailDetail>().ForMember(slc => slc.LineNumber, orderDetail =>
            {
                orderDetail.MapFrom(src => ConvertIntoNullableDecimal(src.LineNumber));
            })
            .ForMember(slc => slc.OrderQty, orderDetail =>
            {
                orderDetail.MapFrom(src => ConvertIntoNullableDecimal(src.OrderQty));
            })
            .ForMember(slc => slc.ShipQty, orderDetail =>
            {
                orderDetail.MapFrom(src => ConvertIntoNullableDecimal(src.ShipQty));
            })
            .ForMember(slc => slc.BackOrderQty, orderDetail =>
            {
                orderDetail.MapFrom(src => ConvertIntoNullableDecimal(src.BackOrderQty));
            })
            .ForMember(slc => slc.ItemCost, orderDetail =>
            {
                orderDetail.MapFrom(src => ConvertIntoNullableDecimal(src.ItemCost));
            })
            .ForMember(slc => slc.ItemWeight, orderDetail =>
            {
                orderDetail.MapFrom(src => ConvertIntoNullableDecimal(src.ItemWeight));
            })
            .ForMember(slc => slc.ItemVolume, orderDetail =>
            {
                orderDetail.MapFrom(src => ConvertIntoNullableDecimal(src.ItemVolume));
            });
            
            // Maps from here down to the EOD section define no member rules and depend entirely on
            // matching member names.
            config.CreateMap<Parcel, Entities.SLParcel>();
            config.CreateMap<Entities.ShipTo, Entities.SLShipTo>();
            // Source and destination are the same type here and in the next two lines, so mapping
            // yields an instance of that type with every matching member set from the source.
            config.CreateMap<Entities.SLShipFrom, Entities.SLShipFrom>();
            config.CreateMap<Entities.SLInternationalGood, Entities.SLInternationalGood>();
            config.CreateMap<Entities.SLInternationalDocumentation, Entities.SLInternationalDocumentation>();
            
            config.CreateMap<Entities.EODShipmentDetail, SLCShipmentDetail>();            
            // The foreign key has a different name on each side, so it has to be renamed here or
            // SLCShipmentInformation_Id would stay unset.
            config.CreateMap<Entities.EODShipmentPackage, SLCShipmentPackage>().ForMember(slc => slc.SLCShipmentInformation_Id, eodShipmentInformation =>
            {
                eodShipmentInformation.MapFrom(src => src.ShipmentInformation_Id);
            });
            // A closing site-close record becomes a running event: IsRunning takes IsClosing
            // directly.
            config.CreateMap<Entities.EODSiteClose, Entities.SLCEvent>().ForMember(slc => slc.IsRunning, eodSiteClose =>
            {
                eodSiteClose.MapFrom(src => src.IsClosing);
            })
            .ForMember(slc => slc.EventType, eodSiteClose =>
            {
                // Every SLCEvent produced by this map gets the constant EventType 2, whatever the
                // source holds.
                eodSiteClose.MapFrom(src => 2);
            });

            // Both foreign keys are renamed so each event document points at the mapped event and
            // at its shipment record.
            config.CreateMap<Entities.EODSiteCloseDetail, Entities.SLCEventDocument>().ForMember(slc => slc.SLCEvent_Id, eodSiteClose =>
            {
                eodSiteClose.MapFrom(src => src.EODSiteClose_Id);
            })
            .ForMember(slc => slc.SLCShipmentInformation_Id, eodSiteClose =>
            {
                eodSiteClose.MapFrom(src => src.EODShipmentInformation_Id);
            });            

            // Turns a stored shipment into an email message; unlike the maps above, nullable
            // values here become non-null, with missing decimals set to zero and a missing ship
            // date set to the current time.
            config.CreateMap<Entities.SLCShipmentInformation, EODEmailMessage>().ForMember(emailMsg =>
                emailMsg.EODShipmentInformationId,
                slc =>
                {
                    slc.MapFrom(src => src.Id);
                })
            .ForMember(emailMsg =>
                emailMsg.ShipDate,
                slc =>
                {
                    // The date is taken at the moment of mapping, so two messages for the same
                    // shipment with no ship date can carry different dates.
                    slc.MapFrom(src => ConvertToDateTime(src.ShipDate));
                })
            .ForMember(emailMsg =>
                emailMsg.TrackingURL,
                slc =>
                {
                    slc.MapFrom(src => src.TrackingUrl);
                })
            .ForMember(emailMsg =>
                emailMsg.Weight,
                slc =>
                {
                    // A null weight becomes 0, which the email shows the same way as a real zero
                    // weight.
                    slc.MapFrom(src => ConvertIntoDecimal(src.Weight));
                })
            .ForMember(emailMsg =>
                emailMsg.TrackingURL,
                slc =>
                {
                    slc.MapFrom(src => src.TrackingUrl);
                })
            .ForMember(emailMsg =>
                emailMsg.PalletQty,
                slc =>
                {
                    slc.MapFrom(src => ConvertIntoDecimal(src.PalletQty));
                })
            .ForMember(emailMsg =>
                emailMsg.PieceQty,
                slc =>
                {
                    slc.MapFrom(src => ConvertIntoDecimal(src.PieceQty));
                })
            .ForMember(emailMsg =>
                emailMsg.VoidIndicator,
                slc =>
                {
                    // Void and freight-term members have different names on the two types, so they
                    // are linked here explicitly.
                    slc.MapFrom(src => src.IsVoidIndicator);
                })
            .ForMember(emailMsg =>
                emailMsg.FreightTerms,
                slc =>
                {
                    slc.MapFrom(src => src.FreightPayTerms);
                })
            .ForMember(emailMsg =>
                emailMsg.ShipmentAndHandlingPublishedCharge,
                slc =>
                {
                    slc.MapFrom(src => ConvertIntoDecimal(src.ShipmentAndHandlingPublishedCharge));
                })
            .ForMember(emailMsg =>
                emailMsg.ShipmentAndHandlingNegotiatedCharge,
                slc =>
                {
                    slc.MapFrom(src => ConvertIntoDecimal(src.ShipmentAndHandlingNegotiatedCharge));
                });

            // Line items from shipment details and from email details both become
            // EODEmailMessageLineItem, using matching names only.
            config.CreateMap<SLCShipmentDetail, EODEmailMessageLineItem>();
            
            config.CreateMap<SLCEmailDetail, EODEmailMessageLineItem>();
            
            // ReverseMap also registers the Parcel_SQLite to Parcel direction, so rows read back
            // from SQLite map with the same name rules; the maps below follow the same pattern.
            config
                .CreateMap<EvlaVia.Configuration.Entities.Parcel, EvlaVia.Configuration.Entities.SQLite.Parcel_SQLite>()
                .ReverseMap();
            
            config
                .CreateMap<EvlaVia.Configuration.Entities.ShipTo, EvlaVia.Configuration.Entities.SQLite.ShipTo_SQLite>()
                .ReverseMap();
            
            config
                .CreateMap<EvlaVia.Configuration.Entities.SLShipFrom, EvlaVia.Configuration.Entities.SQLite.ShipFrom_SQLite>()
                .ReverseMap();
            
            config
                .CreateMap<EvlaVia.Configuration.Entities.SLInternationalGood, EvlaVia.Configuration.Entities.SQLite.InternationalGood_SQLite>()
                .ReverseMap();
            
            config
                .CreateMap<EvlaVia.Configuration.Entities.SLInternationalDocumentation, EvlaVia.Configuration.Entities.SQLite.InternationalDocumentation_SQLite>()
                .ReverseMap();
            
            // This map to ShipmentInformation_SQLite is a separate type pair from the
            // SLCShipmentInformation map above, so neither map's rules affect the other.
            config
                .CreateMap<EvlaVia.Configuration.Entities.ShipmentInformation, EvlaVia.Configuration.Entities.SQLite.ShipmentInformation_SQLite>()
                .ReverseMap();
            
            config
                .CreateMap<EvlaVia.Configuration.Entities.Order, EvlaVia.Configuration.Entities.SQLite.Order_SQLite>()
                .ReverseMap();
            
            config
                .CreateMap<EvlaVia.Configuration.Entities.OrderDetail, EvlaVia.Configuration.Entities.SQLite.OrderDetail_SQLite>()
                .ReverseMap();
         
            config
                .CreateMap<EvlaVia.Configuration.Entities.InternationalCompliance, EvlaVia.Configuration.Entities.SQLite.InternationalCompliance_SQLite>()
                .ReverseMap();

            config
                .CreateMap<EvlaVia.Configuration.Entities.SLASN, EvlaVia.Configuration.Entities.SQLite.ASN_SQLite>()
                .ReverseMap();
            
            config.CreateMap<EvlaVia.Configuration.Entities.Importer, EvlaVia.Configuration.Entities.SQLite.Importer_SQLite>()
                .ReverseMap();

            // Builds the finished configuration from every map registered above; a later call
            // assigns a new instance in place of this one.
            Configuration = new MapperConfiguration(config);
        }

        /// <summary>
        /// Used only by the email map: a present value is returned as is, and null becomes the
        /// local DateTime.Now at the time of the call.
        /// </summary>
        private static DateTime ConvertToDateTime(DateTime? dateTime)
        {
            return dateTime != null ? dateTime.Value : DateTime.Now;
        }

        /// <summary>
        /// DateTime.TryParse uses the current culture, so the same string can parse differently on
        /// machines with different regional settings; null, empty or text such as "n/a" all give
        /// null.
        /// </summary>
        private static DateTime? ConvertToNullableDateTime(string value)
        {
            if (DateTime.TryParse(value, out var dateTime))
            {
                return dateTime;
            }
            
            return null;
        }

        /// <summary>
        /// Decimal.TryParse uses the current culture and number style, so "12.50" gives 12.50 where
        /// '.' is the decimal separator; null, empty or "abc" give null.
        /// </summary>
        private static decimal? ConvertIntoNullableDecimal(string value)
        {
            if (Decimal.TryParse(value, out var result))
            {
                return result;
            }

            return null;
        }

        /// <summary>
        /// Converts by formatting the double as text and parsing that text, both with the current
        /// culture, so 2.5 becomes "2.5" and then 2.5m.
        /// </summary>
        private static decimal? ConvertIntoNullableDecimal(double? value)
        {
            // A null source stays null, which avoids reading Value on an empty nullable.
            if (value == null)
            {
                return null;
            }

            // A value whose text uses exponent form, such as 1E+30 or 1E-07, or that reads "NaN"
            // or "Infinity", fails the default decimal parse and gives null.
            if (Decimal.TryParse(value.Value.ToString(), out var result))
            {
                return result;
            }

            return null;
        }

        /// <summary>
        /// Used by the email map to turn a missing amount into decimal.Zero, so, for example, a
        /// null PalletQty shows as 0.
        /// </summary>
        private static decimal ConvertIntoDecimal(decimal? value)
        {
            if (value != null)
            {
                return value.Value;
            }

            return decimal.Zero;
        }
    }
}
