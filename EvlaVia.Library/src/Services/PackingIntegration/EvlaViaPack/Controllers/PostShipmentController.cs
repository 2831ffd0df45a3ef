using Newtonsoft.Json;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Entities.SQLite;
using EvlaVia.Configuration.Models.Pack;
using EvlaVia.Configuration.Models.Pack.Requests;
using EvlaVia.Configuration.Models.Pack.Responses;
using EvlaVia.Configuration.Repository;
using EvlaVia.Helpers;
using EvlaVia.Library.Voiders;
using EvlaVia.SLC.Library.Repository;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace EvlaVia.Library.Services.PackingIntegration.EvlaViaPack.Controllers
{
    /// <summary>
    /// Static controller that owns the post-shipment dispatch chain: cancel
    /// detection, voiding, batch-cancel processing, and the async
    /// transaction call through the supplied <c>beginTransaction</c> delegate.
    /// </summary>
    public static class PostShipmentController
    {
        /// <summary>
        /// Processes a "PostShipment" request: deserializes and routes either to the
        /// local cancel/void path or to the async transaction handler delegate.
        /// </summary>
        /// <param name="requestJson">JSON payload of type <see cref="PostShipmentRequest"/>.</param>
        /// <param name="session">Active <see cref="PackUserSession"/> used for event logging.</param>
        /// <param name="command">Command string promoted from the workstation payload (logging only).</param>
        /// <param name="requestAt">UTC timestamp at which the request was received.</param>
        /// <param name="beginTransaction">
        /// Async delegate that begins the shipping transaction for the request and
        /// returns the response JSON.
        /// </param>
        /// <returns>JSON string containing the serialized <see cref="PostShipmentResponse"/>.</returns>
        public static async Task<string> ProcessAsync(
            string requestJson,
            PackUserSession session,
            string command,
            DateTime requestAt,
            Func<PostShipmentRequest, PackOriginContext, Task<string>> beginTransaction)
        {
            PostShipmentRequest request;
            try
            {
                request = JsonConvert.DeserializeObject<PostShipmentRequest>(requestJson);
            }
            catch (JsonException ex)
            {
                LogHelper.LogMessage(
                    $"JSON deserialization error in PostShipment:{Environment.NewLine}{ex}",
                    "",
                    "ProcessAsync");
                return PackResponseHelper.BuildError("Invalid shipment data format");
            }

            if (request?.PackingInfo == null)
            {
                return PackResponseHelper.BuildError("Invalid shipment request");
            }

            try
            {
                if (request.IsCancel)
                {
                    return HandleCancelShipment(request, requestJson, session, command, requestAt);
                }

                bool isUIDisconnectedShipping = string.Equals(
                    Config.ERP.OrderOptions.GeneralSetup.PackingOptions.EvlaViaPackShipmentMode,
                    EvlaViaPackShipmentMode.Download.ToString(),
                    StringComparison.Ordinal);

                if (isUIDisconnectedShipping)
                {
                    // Disconnected-UI shipping mode: the workstation client does not
                    // expect a synchronous response.
                    return string.Empty;
                }

                PackOriginContext originContext = PackResponseHelper.BuildPackOriginContext(requestJson, session.Id);

                if (beginTransaction == null)
                {
                    LogHelper.LogMessage(
                        "BeginTransaction handler not configured.",
                        "",
                        "ProcessAsync");
                    return PackResponseHelper.BuildError("Transaction handler not available");
                }

                string responseJson = await beginTransaction(request, originContext).ConfigureAwait(false);

                PackResponseHelper.LogPackEvent(
                    session,
                    command,
                    requestJson,
                    responseJson,
                    requestAt,
                    DateTime.UtcNow,
                    PackEventType.PackSubmissionProcessed,
                    PackSubEventType.PackingProcessed);

                return responseJson;
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage(
                    $"Exception in PostShipment:{Environment.NewLine}{ex}",
                    "",
                    "ProcessAsync");
                return PackResponseHelper.BuildError("Shipment processing failed");
            }
        }

        /// <summary>
        /// Handles the cancel/void path inline (no transaction call). Removes each
        /// carton's shipment package, enqueues eligible cartons for the voider, and
        /// runs the voider synchronously.
        /// </summary>
        private static string HandleCancelShipment(
            PostShipmentRequest request,
            string requestJson,
            PackUserSession session,
            string command,
            DateTime requestAt)
        {
            PackSubEventType packSubEventType = PackSubEventType.PackCancelRequested;
            try
            {
                if (request.PackingInfo?.CartonList == null)
                {
                    return PackResponseHelper.BuildError("No cartons supplied for cancellation");
                }

                ShipRequest shipRequest = new ShipRequest();

                // Cache the raw request payload so downstream formulas and handlers
                // can read it.
                Config.Pack.PostShipmentRequest = request;

                // Fire the pre-formula hook before the void/cancel work begins;
                // shipRequest is empty at this point.
                ActionFormulaHelper.Execute(ActionFormulaType.PrePackageAddManifestAndWeightOnly, shipRequest, null);

                ShipmentPackageRepository spkRepository = new ShipmentPackageRepository(Config.ERP.EvlaViaCentral.IsNewSLC);
                CarrierVoidRepository carrierVoidRepository = new CarrierVoidRepository();
                string trackingServiceCode = request.PackingInfo.Carrier?.CarrierName;

                List<CarrierVoid_SQLite> cartonsForVoiding = new List<CarrierVoid_SQLite>();
                bool cancelFailed = false;

                foreach (Configuration.Models.Pack.Requests.Carton cartonRequest in request.PackingInfo.CartonList)
                {
                    if (cartonRequest == null)
                    {
                        continue;
                    }

                    try
                    {
                        spkRepository.DeleteShipmentPackageAndContent(cartonRequest.UCCId);

                        if (!string.IsNullOrWhiteSpace(cartonRequest.TrackingNumber))
                        {
                            packSubEventType = PackSubEventType.PackOrderVoided;

                            cartonsForVoiding.Add(new CarrierVoid_SQLite
                            {
                                TrackingNumber = cartonRequest.TrackingNumber,
                                MasterTrackingNumber = cartonRequest.TrackingNumber,
                                IsVoid = true,
                                IsVoidStr = "Y",
                                IsProcessed = false,
                                CarrierServiceName = trackingServiceCode
                            });
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogMessage(
                            $"Exception while processing carton {cartonRequest.UCCId}:{Environment.NewLine}{ex}",
                            "",
                            "HandleCancelShipment");
                        cancelFailed = true;
                    }
                }

                if (cartonsForVoiding.Count > 0)
                {
                    try
                    {
                        carrierVoidRepository.InsertAll(cartonsForVoiding, trackingServiceCode);
                        Voider voider = new Voider();
                        voider.PerformVoiding();
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogMessage(
                            $"Exception while performing voiding:{Environment.NewLine}{ex}",
                            "",
                            "HandleCancelShipment");
                        cancelFailed = true;
                    }
                }

                PostShipmentResponse postShipmentResponse = new PostShipmentResponse
                {
                    Response = "PostShipment",
                    IsSuccess = !cancelFailed,
                    IsCancel = request.IsCancel,
                    IsRepost = request.IsRepost,
                    ErrorMessage = cancelFailed ? "Shipment cancellation failed" : null
                };

                // Cache the populated response so the PostVoidPackedShipment formula and
                // downstream handlers can read it after the carton cancellation work.
                Config.Pack.PostShipmentResponse = postShipmentResponse;

                // Fire the PostVoidPackedShipment formula hook before the response is
                // serialized and returned to the workstation client.
                ActionFormulaHelper.Execute(ActionFormulaType.PostVoidPackedShipment, shipRequest, null);

                string response = JsonConvert.SerializeObject(postShipmentResponse, Formatting.None, ResponseJsonSettings);
                PackResponseHelper.LogPackEvent(
                    session,
                    command,
                    requestJson,
                    response,
                    requestAt,
                    DateTime.UtcNow,
                    PackEventType.PackSubmissionProcessed,
                    packSubEventType);
                return response;
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage(
                    $"Exception in HandleCancelShipment:{Environment.NewLine}{ex}",
                    "",
                    "HandleCancelShipment");
                return PackResponseHelper.BuildError("Shipment cancellation failed");
            }
        }

        private static readonly JsonSerializerSettings ResponseJsonSettings = new JsonSerializerSettings
        {
            NullValueHandling = NullValueHandling.Ignore
        };
    }
}
