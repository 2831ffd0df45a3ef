using System;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.IO.Compression;
using System.Net;
using EvlaVia.Common.Models;
using EvlaVia.Common.Models.Licensing;
using EvlaVia.Configuration;
using EvlaVia.Helpers.AutoUpdater;
using Newtonsoft.Json;
using HttpClient = EvlaVia.Common.Helpers.Http.HttpClient;

namespace EvlaVia.Library
{
    /// <summary>
    /// Prepares an update of this PC: gets the latest release from EvlaVia Central, records the PC's update there, and
    /// unpacks the release where EvlaVia.AutoUpdater takes it from (AutoUpdaterHelper.EvlaViaTempFolder), with the new
    /// updater beside it. The update's id is what EvlaVia.AutoUpdater is started with.
    /// </summary>
    public class AutoUpdater
    {
        public string Version { get; set; }

        public int StartAutoUpdate(BackgroundWorker worker)
        {
            worker?.ReportProgress(10, "Getting the latest release");
            ServiceResponse release = new AutoUpdaterHelper().GetLatestRelease();
            if (release == null || !release.IsSucceeded)
            {
                throw new Exception("The latest release could not be found: " + release?.Message);
            }
            string releasePath = release.Message.ToString();

            worker?.ReportProgress(25, "Recording the update");
            int customerPcUpdateId = CreateCustomerPCUpdate(Path.GetFileNameWithoutExtension(releasePath));

            worker?.ReportProgress(40, "Downloading " + releasePath);
            Directory.CreateDirectory(AutoUpdaterHelper.EvlaViaAutoUpdaterFolder);
            string package = Path.Combine(AutoUpdaterHelper.EvlaViaAutoUpdaterFolder, Path.GetFileName(releasePath));
            using (var webClient = new WebClient())
            {
                webClient.DownloadFile(ConfigurationManager.AppSettings["EvlaViaSoftwareURL"] + releasePath, package);
            }

            worker?.ReportProgress(70, "Unpacking the new version");
            if (Directory.Exists(AutoUpdaterHelper.EvlaViaTempFolder))
            {
                Directory.Delete(AutoUpdaterHelper.EvlaViaTempFolder, true);
            }
            ZipFile.ExtractToDirectory(package, AutoUpdaterHelper.EvlaViaTempFolder);
            File.Delete(package);

            // The updater replaces the install folder, so it runs from its own folder: the new version's files go there too.
            foreach (string file in Directory.GetFiles(AutoUpdaterHelper.EvlaViaTempFolder))
            {
                File.Copy(file, Path.Combine(AutoUpdaterHelper.EvlaViaAutoUpdaterFolder, Path.GetFileName(file)), true);
            }

            worker?.ReportProgress(100, "The new version is ready");
            return customerPcUpdateId;
        }

        private int CreateCustomerPCUpdate(string newVersion)
        {
            var model = new CustomerPCUpdateModel
            {
                CustomerPC_Id = Config.License.CustomerPC.Id,
                CustomerId = Config.License.CustomerId,
                CustomerSiteId = Config.License.CustomerPC.CustomerSiteId,
                PCName = Config.License.CustomerPC.PCName,
                OldVersion = Version,
                NewVersion = newVersion,
                StartedAt = DateTime.Now,
                IsRunning = true
            };

            ServiceResponse response = new HttpClient().PostJson(ConfigurationManager.AppSettings["EvlaViaCentralURL"], "api/CustomerPCUpdateApi/CustomerPCUpdate", model);
            ServiceResponse answer = response.IsSucceeded ? JsonConvert.DeserializeObject<ServiceResponse>(response.Message.ToString()) : response;
            if (answer == null || !answer.IsSucceeded)
            {
                throw new Exception("The update could not be recorded at EvlaVia Central: " + answer?.Message);
            }

            return JsonConvert.DeserializeObject<CustomerPCUpdateModel>(answer.Message.ToString()).Id;
        }
    }
}
