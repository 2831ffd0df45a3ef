/*
 * Chooses, for one ship request, the carrier-specific shipper and six inbound transformers that
 * derived managers then use: ASN, general, special services, international goods, documentation
 * and compliance. InitializeObjectsByCarrier compares ShipRequest.Carrier with Carriers enum names
 * and fills the protected fields. The dispatcher and workstationWindow are passed into shipper
 * constructors, so they must be assigned before the call. For several parcel carriers in
 * interactive mode, a licensed parcel aggregator replaces the carrier's own shipper through
 * IsShipperInitialized, while automated shipping picks API shippers directly. All six transformers
 * are replaced on every call that does not throw, whichever shipper was picked.
 */
using System;
using System.Windows;
using EvlaVia.Configuration.Helpers;
using EvlaVia.Configuration.Entities;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Repository;

using EvlaViaCarrierSettings = EvlaVia.Configuration;
using EvlaVia.UI.Helpers;
using EvlaVia.UI.Windows.Workstation;
using EvlaVia.Library.Shippers;
using EvlaVia.Library.Transformers.Inbound;
using EvlaVia.Library.Transformers.Inbound.Banyan;
using EvlaVia.Library.Transformers.Inbound.Endicia;
using EvlaVia.Library.Transformers.Inbound.StampsDotCom;
using EvlaVia.Library.Transformers.Inbound.LTL;
using EvlaVia.Library.Shippers.LTL;
using EvlaVia.Library.Shippers.Banyan;
using EvlaVia.Library.Transformers.Inbound.SwanLeapLTL;
using EvlaVia.Library.Shippers.SwanLeapLTL;
using EvlaVia.Library.Shippers.UPS;
using EvlaVia.Library.Shippers.SwanLeapParcel;
using EvlaVia.Library.Transformers.Inbound.FreightPopLTL;
using EvlaVia.Library.Shippers.FreightPop.FreightPopLTL;
using EvlaVia.Library.Shippers.FreightPop.FreightPopParcel;
using EvlaVia.Library.Transformers.Inbound.UPS;
using EvlaVia.Library.Transformers.Inbound.FedEx;
using EvlaVia.Library.Transformers.Inbound.FedEx_EU;
using EvlaVia.Library.Shippers.FedEx_Alt;
using EvlaVia.Library.Transformers.Inbound.SpeeDee;
using EvlaVia.Library.Shippers.SpeeDee;
using EvlaVia.Library.Transformers.Inbound.Purolator;
using EvlaVia.Library.Shippers.Purolator;
using EvlaVia.Library.Transformers.Inbound.Purolator_C;
using EvlaVia.Library.Shippers.Purolator_C;
using EvlaVia.Library.Transformers.Inbound.DHL;
using EvlaVia.Library.Shippers.DHL;
using EvlaVia.Library.Transformers.Inbound.SpeeDeePortal;
using EvlaVia.Library.Shippers.SpeeDeePortal;
using EvlaVia.Library.Transformers.Inbound.Generic;
using EvlaVia.Library.Shippers.Generic;
using EvlaVia.Library.Shippers.Redwood;
using EvlaVia.Common.Models.Licensing;
using System.Linq;
using System.IO;
using EvlaVia.Helpers;
using EvlaVia.Library.Shippers.FedEx;
using EvlaVia.Library.Shippers.SERA;
using EvlaVia.Library.Shippers.StampsDotCom;
using EvlaVia.Library.Shippers.USPS;
using EvlaVia.Library.Shippers.Endicia;

namespace EvlaVia.UI.AppCode.Managers
{
    abstract class BaseShippingManager
    {
        #region Protected Members
        /// <summary>
        /// Created once per manager instance. Unlike the carrier-specific transformers below, it is
        /// not replaced when InitializeObjectsByCarrier runs again for another carrier.
        /// </summary>
        protected AddressTransformer addressTransformer = new AddressTransformer();
        protected CarrierServiceTransformer carrierServiceTransformer = new CarrierServiceTransformer();
        protected EvlaVia.Configuration.Repository.ShipRequestRepository shipRequestRepository = new EvlaVia.Configuration.Repository.ShipRequestRepository();
        protected CurrencyTransformer currencyTransformer = new CurrencyTransformer();
        protected ERPEntityRepository erpRepository = new ERPEntityRepository();
        protected CrossBorderConsolidationTransformer crossBorderConsolidationTransformer = new CrossBorderConsolidationTransformer();

        /// <summary>
        /// Declared dynamic, so any constructor call that receives it uncast is bound at run time
        /// by the dynamic binder. Neither this nor dispatcher is assigned in this class, so both
        /// must be set before shippers are built.
        /// </summary>
        protected dynamic workstationWindow;
        /// <summary>
        /// Public, unlike the other fields. IsShipperInitialized writes it as a side effect, and
        /// branches that find a licensed aggregator keep that instance rather than building
        /// another.
        /// </summary>
        public Shipper shipper;

        protected ASNTransformer asnTransformer;
        protected GeneralTransformer generalTransformer;
        protected SpecialServicesTransfomer specialServicesTransformer;
        protected InternationalGoodTransformer internationalGoodTransformer;
        protected InternationalDocumentationTransformer internationalDocumentationTransformer;
        protected InternationalComplianceTransformer internationalComplianceTransformer;
        protected System.Windows.Threading.Dispatcher dispatcher;

        /// <summary>
        /// Both flags are read through .Value when the manager is constructed, so both license
        /// values must be present at that moment. Nullable&lt;bool&gt;.Value throws
        /// InvalidOperationException when empty.
        /// </summary>
        private bool isSwanLeapParcel = Configuration.Config.License.HasSwanLeapParcel.Value;
        private bool isFreightPopParcel = Configuration.Config.License.HasFreightPOParcel.Value;
        #endregion

        #region Protected Methods

        /// <summary>
        /// initializes the objects of the specific carrier
        /// </summary>
        /// <param name="shipRequest"></param>
        protected void InitializeObjectsByCarrier(ShipRequest shipRequest)
        {
            // Carrier names are matched as exact, case-sensitive strings against enum names. A
            // carrier that matches no branch reaches the throw at the end before any field is
            // assigned, so shipper and the transformers keep whatever the previous call set.
            if (shipRequest.Carrier == Carriers.Banyan.ToString())
            {
                // The LTL carriers, namely Banyan here and SwanLeapLTL, FreightPOP and Redwood
                // below, never consult the parcel aggregator license. They all share the LTL
                // international goods, documentation and compliance transformers.
                shipper = new BanyanShipper(shipRequest, dispatcher, workstationWindow);
                asnTransformer = new BanyanAsnTransformer();
                generalTransformer = new BanyanGeneralTransformer();
                specialServicesTransformer = new BanyanSpecialServicesTransformer();
                internationalGoodTransformer = new LTLInternationalGoodTransformer();
                internationalDocumentationTransformer = new LTLInternationalDocumentationTransformer();
                internationalComplianceTransformer = new LTLInternationalComplianceTransformer();
            }
            else if (shipRequest.Carrier == Carriers.SwanLeapLTL.ToString())
            {
                // Deferred runs the lambda at once, so the shipper is still built during this
                // call. Only the place where its constructor is named changes.
                shipper = Deferred(() => new SwanLeapLTLShipper(shipRequest, dispatcher, workstationWindow));
                asnTransformer = new SwanLeapLTLAsnTransformer();
                generalTransformer = new SwanLeapLTLGeneralTransformer();
                specialServicesTransformer = new SwanLeapLTLSpecialServicesTransformer();
                internationalGoodTransformer = new LTLInternationalGoodTransformer();
                internationalDocumentationTransformer = new LTLInternationalDocumentationTransformer();
                internationalComplianceTransformer = new LTLInternationalComplianceTransformer();
            }
            else if (shipRequest.Carrier == Carriers.FreightPOP.ToString())
            {
                shipper = Deferred(() => new FreightPopLTLShipper(shipRequest, dispatcher, workstationWindow));
                asnTransformer = new FreightPopLTLAsnTransformer();
                generalTransformer = new FreightPopLTLGeneralTransformer();
                specialServicesTransformer = new FreightPopLTLSpecialServicesTransformer();
                internationalGoodTransformer = new LTLInternationalGoodTransformer();
                internationalDocumentationTransformer = new LTLInternationalDocumentationTransformer();
                internationalComplianceTransformer = new LTLInternationalComplianceTransformer();
            }
            else if (shipRequest.Carrier == Carriers.Generic.ToString()) //GENERIC CARRIER
            {
                // The Generic shipper is built without the workstation window, receiving only the
                // ship request and dispatcher.
                shipper = new GenericShipper(shipRequest, dispatcher);
                asnTransformer = new GenericAsnTransformer();
                generalTransformer = new GenericGeneralTransformer();
                specialServicesTransformer = new GenericSpecialServicesTransformer();
                internationalGoodTransformer = new GenericInternationalGoodTransformer();
                internationalDocumentationTransformer = new GenericInternationalDocumentationTransformer();
                internationalComplianceTransformer = new GenericInternationalComplianceTransformer();
            }
            else if (shipRequest.Carrier == Carriers.UPS.ToString())
            {
                /* Instantiate shipper */
                if (shipRequest.IsAutomatedShipping)
                {
                    // Automated shipping goes straight to the API shipper. It skips the aggregator
                    // check used in the interactive path, so a SwanLeap or FreightPop parcel
                    // license has no effect here.
                    shipper = new UpsApiShipper(shipRequest, dispatcher);
                }
                else
                {
                    // When IsShipperInitialized returns true it has already assigned an aggregator
                    // shipper. Only the false case needs a UPS shipper built here.
                    if (!IsShipperInitialized(shipRequest))
                    {
                        shipper = Deferred(() => new UpsShipper(shipRequest, dispatcher, workstationWindow));
                    }
                }

                asnTransformer = new UpsAsnTransformer();
                generalTransformer = new UpsGeneralTransformer();
                specialServicesTransformer = new UpsSpecialServicesTransformer();
                internationalGoodTransformer = new UpsInternationalGoodTransformer();
                internationalDocumentationTransformer = new UpsInternationalDocumentationTransformer();
                internationalComplianceTransformer = new UPSInternationalComplianceTransformer();
            }
            else if (shipRequest.Carrier == Carriers.Purolator_U.ToString())
            {
                /* Instantiate shipper */
                shipper = !IsShipperInitialized(shipRequest) ? new PurolatorUShipper(shipRequest, dispatcher) : shipper;
                asnTransformer = new PurolatorUAsnTransformer();
                generalTransformer = new PurolatorUGeneralTransformer();
                specialServicesTransformer = new PurolatorUSpecialServicesTransformer();
                internationalGoodTransformer = new PurolatorUInternationalGoodTransformer();
                internationalDocumentationTransformer = new PurolatorUInternationalDocumentationTransformer();
                internationalComplianceTransformer = new Purolator_UInternationalComplianceTransformer();
            }
            else if (shipRequest.Carrier == Carriers.Purolator_C.ToString())
            {
                /* Instantiate shipper */
                shipper = !IsShipperInitialized(shipRequest) ? Deferred(() => new PurolatorCShipper(shipRequest, dispatcher, workstationWindow)) : shipper;
                asnTransformer = new PurolatorCAsnTransformer();
                generalTransformer = new PurolatorCGeneralTransformer();
                specialServicesTransformer = new PurolatorCSpecialServicesTransformer();
                internationalGoodTransformer = new PurolatorCInternationalGoodTransformer();
                internationalDocumentationTransformer = new PurolatorCInternationalDocumentationTransformer();
                internationalComplianceTransformer = new PurolatorCInternationalComplianceTransformer();
            }
            else if (shipRequest.Carrier == Carriers.FedEx.ToString())
            {
                // The FedEx variant depends on the country of the customer site that the license
                // ties to this PC. A missing site, a missing country row, or IsFedExAlt not being
                // exactly true all select standard FedEx.
                CountryCodeRepository zipCodeRepo = new CountryCodeRepository();
                CustomerSite customerSite = Configuration.Config.License.CustomerSites.FirstOrDefault(p => p.CustomerSiteId == Configuration.Config.License.CustomerPC.CustomerSiteId);

                if (customerSite != null)
                {
                    string countryCode = customerSite.CountryCode;
                    CountryCode zipCode = zipCodeRepo.GetCountryCode(countryCode);

                    if ((zipCode != null) && zipCode.IsFedExAlt == true)
                    {

                        //Clear FedEx EU files
                        if (!string.IsNullOrWhiteSpace(Configuration.Config.Carrier.FedEx.GeneralSetup.AdditionalReferences.FilePathIN))
                        {
                            // Deletes each file directly inside the configured IN folder, without
                            // descending into subfolders, before the alternate shipper is created.
                            // A blank or whitespace path skips this clean-up.
                            var dirIn = new DirectoryInfo(Configuration.Config.Carrier.FedEx.GeneralSetup.AdditionalReferences.FilePathIN);
                            foreach (var fileInfo in dirIn.GetFiles())
                            {
                                fileInfo.Delete();
                            }
                        }

                        if (!string.IsNullOrWhiteSpace(Configuration.Config.Carrier.FedEx.GeneralSetup.AdditionalReferences.FilePathOUT))
                        {
                            // The OUT folder is emptied the same way. Both clean-ups repeat on
                            // every call that takes the alternate FedEx path.
                            var dirOut = new DirectoryInfo(Configuration.Config.Carrier.FedEx.GeneralSetup.AdditionalReferences.FilePathOUT);
                            foreach (var fileInfo in dirOut.GetFiles())
                            {
                                fileInfo.Delete();
                            }
                        }
                        InitializeFedEx_Alt(shipRequest);
                    }
                    else
                    {
                        InitializeFedEx(shipRequest);
                    }
                }
                else
                {
                    InitializeFedEx(shipRequest);
                }
            }
            else if (shipRequest.Carrier == Carriers.USPS.ToString())
            {
                if (shipRequest.IsAutomatedShipping)
                {
                    // USPS and Endicia choose an automated shipper identically: SERA when the
                    // Endicia carrier option is enabled, otherwise the USPS API shipper.
                    if (Configuration.Config.SystemSetup.CarrierOptions.Endicia.IsEnabled)
                    {
                        shipper = new SERAShipper(shipRequest, dispatcher);
                    }
                    else
                    {
                        shipper = new UspsApiShipper(shipRequest, dispatcher);
                    }
                }
                else
                {
                    if (!IsShipperInitialized(shipRequest))
                    {
                        shipper = new StampsDotComShipper(shipRequest, dispatcher);
                    }
                }

                /* Instantiate transformers */
                asnTransformer = new StampsAsnTransformer();
                // USPS always uses the Stamps transformers, whether the shipper chosen above was
                // SERA, USPS API, Stamps or a parcel aggregator.
                generalTransformer = new StampsGeneralTransformer();
                specialServicesTransformer = new StampsSpecialServicesTransformer();
                internationalGoodTransformer = new StampsInternationalGoodTransformer();
                internationalDocumentationTransformer = new StampsInternationalDocumentationTransformer();
                internationalComplianceTransformer = new StampsInternationalComplianceTransformer();
            }
            else if (shipRequest.Carrier == Carriers.Endicia.ToString())
            {
                if (shipRequest.IsAutomatedShipping)
                {
                    if (Configuration.Config.SystemSetup.CarrierOptions.Endicia.IsEnabled)
                    {
                        shipper = new SERAShipper(shipRequest, dispatcher);
                    }
                    else
                    {
                        shipper = new UspsApiShipper(shipRequest, dispatcher);
                    }
                }
                else
                {
                    shipper = !IsShipperInitialized(shipRequest) ? new EndiciaShipper(shipRequest, dispatcher) : shipper;
                }

                asnTransformer = new EndiciaAsnTransformer();
                generalTransformer = new EndiciaGeneralTransformer();
                specialServicesTransformer = new EndiciaSpecialServicesTransformer();
                internationalGoodTransformer = new EndiciaInternationalGoodTransformer();
                internationalDocumentationTransformer = new EndiciaInternationalDocumentationTransformer();
                internationalComplianceTransformer = new EndiciaInternationalComplianceTransformer();
            }
            else if (shipRequest.Carrier == Carriers.DHLeCommerce.ToString()) //DHL e-Commerce
            {
                // The condition is evaluated first and may assign shipper inside
                // IsShipperInitialized. The false arm reads shipper only after that, so it keeps
                // the aggregator shipper just created, not one from an earlier call.
                shipper = !IsShipperInitialized(shipRequest) ? new DhlShipper(shipRequest, dispatcher) : shipper;
                asnTransformer = new DhlAsnTransformer();
                generalTransformer = new DhlGeneralTransformer();
                specialServicesTransformer = new DhlSpecialServicesTransformer();
                internationalGoodTransformer = new DhlInternationalGoodTransformer();
                internationalDocumentationTransformer = new DhlInternationalDocumentationTransformer();
                internationalComplianceTransformer = new DhlInternationalComplianceTransformer();
            }
            else if (shipRequest.Carrier == Carriers.SpeeDee.ToString())
            {
                shipper = !IsShipperInitialized(shipRequest) ? new SpeeDeeShipper(shipRequest, dispatcher) : shipper;
                asnTransformer = new SpeeDeeAsnTransformer();
                generalTransformer = new SpeeDeeGeneralTransformer();
                specialServicesTransformer = new SpeeDeeSpecialServicesTransformer();
                internationalGoodTransformer = new SpeeDeeInternationalGoodTransformer();
                internationalDocumentationTransformer = new SpeeDeeInternationalDocumentationTransformer();
                internationalComplianceTransformer = new SpeeDeeInternationalComplianceTransformer();
            }
            else if (shipRequest.Carrier == Carriers.Redwood.ToString())
            {
                // Redwood gets its own shipper but reuses the FreightPop LTL ASN, general and
                // special services transformers, plus the shared LTL international ones.
                shipper = Deferred(() => new RedwoodShipper(shipRequest, dispatcher, workstationWindow));
                asnTransformer = new FreightPopLTLAsnTransformer();
                generalTransformer = new FreightPopLTLGeneralTransformer();
                specialServicesTransformer = new FreightPopLTLSpecialServicesTransformer();
                internationalGoodTransformer = new LTLInternationalGoodTransformer();
                internationalDocumentationTransformer = new LTLInternationalDocumentationTransformer();
                internationalComplianceTransformer = new LTLInternationalComplianceTransformer();
            }
            else if (shipRequest.Carrier == Carriers.SpeeDeePortal.ToString())
            {
                // Casting the dynamic window to object lets this constructor call bind at compile
                // time. The uncast calls elsewhere are resolved by the runtime binder instead.
                shipper = !IsShipperInitialized(shipRequest) ? new SpeeDeePortalShipper(shipRequest, dispatcher, (object)workstationWindow) : shipper;
                asnTransformer = new SpeeDeePortalAsnTransformer();
                generalTransformer = new SpeeDeePortalGeneralTransformer();
                specialServicesTransformer = new SpeeDeePortalSpecialServicesTransformer();
                internationalGoodTransformer = new SpeeDeePortalInternationalGoodTransformer();
                internationalDocumentationTransformer = new SpeeDeePortalInternationalDocumentationTransformer();
                internationalComplianceTransformer = new SpeeDeePortalInternationalComplianceTransformer();
            }
            else
            {
                throw new Exception("Carrier is not yet implemented.");
            }
        }

        /// <summary>
        /// Creates a shipper that holds a WPF window in a method of its own: under Mono, where WPF is absent, a method that
        /// names such a shipper marks its class as not loadable for the whole process, so choosing another carrier must not name it.
        /// </summary>
        private static Shipper Deferred(Func<Shipper> createShipper)
        {
            // The lambda is invoked immediately and its result returned unchanged. Deferred
            // affects only which method names the shipper's constructor, not when the constructor
            // runs.
            return createShipper();
        }

        /// <summary>
        /// Despite returning a bool, this assigns shipper whenever the license grants a parcel
        /// aggregator. SwanLeap parcel takes precedence if both flags are set. When neither is
        /// licensed it returns false and leaves shipper untouched, and callers then build the
        /// carrier's own shipper.
        /// </summary>
        private bool IsShipperInitialized(ShipRequest shipRequest)
        {
            bool result = true;

            if (isSwanLeapParcel == true)
            {
                shipper = new SwanLeapParcelShipper(shipRequest, dispatcher, workstationWindow);
            }
            else if (isFreightPopParcel == true)
            {
                shipper = new FreightPopParcelShipper(shipRequest, dispatcher, workstationWindow);
            }
            else
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// For standard FedEx, automated shipping uses the API shipper, and interactive shipping
        /// uses the aggregator override or else the FedEx shipper. The standard FedEx transformers
        /// are set in both cases.
        /// </summary>
        private void InitializeFedEx(ShipRequest shipRequest)
        {
            /* Instantiate shipper */
            if (shipRequest.IsAutomatedShipping)
            {
                shipper = new FedExApiShipper(shipRequest, dispatcher);
            }
            else
            {
                if (!IsShipperInitialized(shipRequest))
                {
                    shipper = new FedExShipper(shipRequest, dispatcher);
                }
            }

            asnTransformer = new FedexAsnTransformer();
            generalTransformer = new FedexGeneralTransformer();
            specialServicesTransformer = new FedexSpecialServicesTransformer();
            internationalGoodTransformer = new FedExInternationalGoodTransformer();
            internationalDocumentationTransformer = new FedexInternationalDocumentationTransformer();
            internationalComplianceTransformer = new FedExInternationalComplianceTransformer();
        }

        /// <summary>
        /// Automated and interactive shipping are not distinguished here. The aggregator override
        /// or FedExAltShipper is used either way, together with the EU transformers.
        /// </summary>
        private void InitializeFedEx_Alt(ShipRequest shipRequest)
        {
            shipper = !IsShipperInitialized(shipRequest) ? new FedExAltShipper(shipRequest, dispatcher) : shipper;
            asnTransformer = new FedexEUAsnTransformer();
            generalTransformer = new FedexEUGeneralTransformer();
            specialServicesTransformer = new FedexEUSpecialServicesTransformer();
            internationalGoodTransformer = new FedexEUInternationalGoodTransformer();
            internationalDocumentationTransformer = new FedexEUInternationalDocumentationTransformer();
            internationalComplianceTransformer = new FedExEUInternationalComplianceTransformer();
        }

        #endregion
    }
}
