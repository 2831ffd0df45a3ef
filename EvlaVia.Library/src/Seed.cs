using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using EvlaVia.Common.Enums;
using EvlaVia.Common.Models.FreightPop.GetCarriers;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.Helpers;
using EvlaVia.Library.EOD;
using EvlaVia.Library.Shippers.FreightPop.FreightPopLTL;

namespace EvlaVia.Library
{
    /// <summary>
    /// Brings the configuration to what the program reads once the start has loaded it: the default configurations,
    /// the system formulas of this version, and (on demand) the carriers and services of the FreightPOP account.
    /// </summary>
    public class Seed
    {
        private readonly FormulaRepository formulaRepository = new FormulaRepository();

        public void StartSeeding(BackgroundWorker worker)
        {
            worker?.ReportProgress(10, "Loading default configurations");
            new Startup().InsertDefaultConfigurations();

            worker?.ReportProgress(50, "Checking system formulas");
            if (IsSystemFormulaUpdateAvailable())
            {
                InsertDefaultFormulas(worker);
            }

            worker?.ReportProgress(100, "Starting");
        }

        /// <summary>
        /// The system formulas (IsEvlaVia) this version ships: they are shown as sample formulas and copied by the user.
        /// This version names none of them, so the list is empty and seeding leaves no system formula of another version behind.
        /// </summary>
        private static List<Formula> SystemFormulas()
        {
            return new List<Formula>();
        }

        /// <summary>True when the stored system formulas differ from those this version ships.</summary>
        public bool IsSystemFormulaUpdateAvailable()
        {
            var stored = formulaRepository.GetEvlaViaFormula();
            var shipped = SystemFormulas();

            return stored.Count != shipped.Count
                || shipped.Any(p => !stored.Any(s => s.Name == p.Name && s.FormulaText == p.FormulaText
                    && s.FormulaCategoryType == p.FormulaCategoryType && s.DataType == p.DataType));
        }

        /// <summary>Replaces the stored system formulas with those this version ships.</summary>
        public void InsertDefaultFormulas(BackgroundWorker worker)
        {
            worker?.ReportProgress(0, "Updating system formulas");
            formulaRepository.DeleteEvlaViaFormulas();

            var formulas = SystemFormulas();
            for (int i = 0; i < formulas.Count; i++)
            {
                formulas[i].IsEvlaVia = true;
                formulas[i].FormulaType = FormulaType.Seeded.ToString();
                formulaRepository.Insert(formulas[i]);
                worker?.ReportProgress((i + 1) * 100 / formulas.Count, "Updating system formulas");
            }
        }

        /// <summary>
        /// Brings the carriers and services of the FreightPOP account into the carrier services of carrier FreightPOP
        /// ("Carrier_Service" names, the carrier id as service code, the service id as API service id, the carrier type as
        /// shipment type), as the FreightPOP shipper and the carrier window read them; services still offered keep their rows.
        /// </summary>
        public void SynchronizeFreightPOPCarriers()
        {
            string token = FreightPOPEODManager.GetAccessToken();
            if (string.IsNullOrWhiteSpace(token))
            {
                LogHelper.LogMessage("FreightPOP: no access token; the carriers are not synchronized.");
                return;
            }

            var response = ApiClient.GetJson<GetCarriersResponse>(FreightPopLTLUrlHelper.Url, "carrier/getCarriers", token);
            if (response == null || response.Code != 200)
            {
                LogHelper.LogMessage("FreightPOP: the carriers could not be read: " + response?.Message);
                return;
            }

            string freightPOP = Carriers.FreightPOP.ToString();
            var services = response.Data.Carriers.SelectMany(carrier => carrier.Services.Select(service => new CarrierService
            {
                Carrier = freightPOP,
                ServiceName = carrier.Name + "_" + service.Name,
                ServiceCode = carrier.Id.ToString(),
                ApiServiceId = service.Id.ToString(),
                ShipmentType = carrier.CarrierType
            })).ToList();

            var repository = new CarrierServicesRepository();
            var existing = repository.GetByCarrier(freightPOP);
            foreach (var service in services)
            {
                var same = existing.FirstOrDefault(p => p.ServiceCode == service.ServiceCode && p.ApiServiceId == service.ApiServiceId);
                if (same != null)
                {
                    service.Id = same.Id;
                }
            }

            repository.UpdateRange(services.Where(p => p.Id != 0).ToList());
            repository.InsertCarrierServices(services.Where(p => p.Id == 0).ToList());
            repository.DeleteRange(existing.Where(p => !services.Any(s => s.Id == p.Id)).Select(p => p.Id).ToList());
        }
    }
}
