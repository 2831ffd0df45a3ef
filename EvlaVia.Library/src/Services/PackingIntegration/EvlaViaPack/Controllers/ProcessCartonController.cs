using Newtonsoft.Json;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Models.Pack;
using EvlaVia.Configuration.Models.Pack.Requests;
using EvlaVia.Configuration.Models.Pack.Responses;
using EvlaVia.SLC.Library.Repository;
using System;
using Carton = EvlaVia.Configuration.Models.Pack.Requests.Carton;

namespace EvlaVia.Library.Services.PackingIntegration.EvlaViaPack.Controllers
{
    /// <summary>
    /// Static controller that handles the EvlaViaPack "ProcessCarton" request:
    /// resolves the carton from the request, then either inserts the shipment
    /// package + contents (sealed) or removes the shipment package (unsealed).
    /// </summary>
    /// <remarks>
    /// The only shared state mutated here is
    /// <see cref="Config.Pack.ProcessCartonRequest"/> and
    /// <see cref="Config.Pack.ProcessCartonResponse"/>, which the formula hooks read.
    /// </remarks>
    public class ProcessCartonController
    {
        /// <summary>
        /// Processes a ProcessCarton request JSON payload and returns the serialized response.
        /// </summary>
        /// <param name="requestJson">JSON payload of type <see cref="ProcessCartonRequest"/>.</param>
        /// <param name="session">Active <see cref="PackUserSession"/> used for event logging.</param>
        /// <param name="command">Command string promoted from the workstation payload (logging only).</param>
        /// <param name="requestAt">UTC timestamp at which the request was received.</param>
        /// <returns>JSON string containing the serialized <see cref="ProcessCartonResponse"/>.</returns>
        public static string Process(string requestJson, PackUserSession session, string command, DateTime requestAt)
        {
            ProcessCartonResponse response = new ProcessCartonResponse()
            {
                Response = "ProcessCarton",
                ErrorMessage = null
            };

            string json = string.Empty;

            try
            {
                // Deserialize the request
                ProcessCartonRequest request = DeserializeRequest(requestJson);
                if (request == null)
                {
                    response.IsSuccess = false;
                    response.ErrorMessage = "Failed to deserialize the request.";
                    json = SerializeResponse(response);
                    PackResponseHelper.LogPackEvent(session, command, requestJson, json, requestAt, DateTime.UtcNow, PackEventType.PackCartonSealingProcessed, default);
                    return json;
                }

                // Get the carton from the request
                Carton carton = GetCartonFromRequest(request);
                if (carton == null)
                {
                    response.IsSuccess = false;
                    response.ErrorMessage = "No carton information provided in the request.";
                    json = SerializeResponse(response);
                    PackResponseHelper.LogPackEvent(session, command, requestJson, json, requestAt, DateTime.UtcNow, PackEventType.PackCartonSealingProcessed, default);
                    return json;
                }

                PackOriginContext packOrigin = PackResponseHelper.BuildPackOriginContext(requestJson, session.Id);

                // Process unsealed carton - delete it
                if (!carton.IsSealed)
                {
                    ShipRequest shipRequest = new ShipRequest();
                    Config.Pack.ProcessCartonRequest = request;
                    // Fire the PreUnsealPackedShipment formula hook before the unsealed
                    // carton is deleted from the EvlaVia Central repository.
                    ActionFormulaHelper.Execute(ActionFormulaType.PreUnsealPackedShipment, shipRequest, null);

                    DeleteUnsealedCarton(carton);

                    response.IsSuccess = false;
                    response.ErrorMessage = "Carton has been unsealed and deleted.";

                    Config.Pack.ProcessCartonRequest = request;
                    // Fire the PostUnsealPackedShipment formula hook once the carton delete
                    // step is complete and before workstation serialization of the response.
                    ActionFormulaHelper.Execute(ActionFormulaType.PostUnsealPackedShipment, shipRequest, null);

                    json = SerializeResponse(response);
                    PackResponseHelper.LogPackEvent(session, command, requestJson, json, requestAt, DateTime.UtcNow, PackEventType.PackCartonSealingProcessed, PackSubEventType.PackOrderUnsealed);
                    return json;
                }

                // Process sealed carton
                response = ProcessSealedCarton(request, carton, packOrigin);
                json = SerializeResponse(response);
                PackResponseHelper.LogPackEvent(session, command, requestJson, json, requestAt, DateTime.UtcNow, PackEventType.PackCartonSealingProcessed, PackSubEventType.PackOrderSealed);
                return json;
            }
            catch (Exception ex)
            {
                response.IsSuccess = false;
                response.ErrorMessage = $"An error occurred while processing the carton: {ex.Message}";
                return SerializeResponse(response);
            }
        }

        /// <summary>
        /// Deserializes the request JSON into a ProcessCartonRequest object.
        /// </summary>
        /// <param name="requestJson">The JSON string to deserialize.</param>
        /// <returns>The deserialized ProcessCartonRequest object.</returns>
        private static ProcessCartonRequest DeserializeRequest(string requestJson)
        {
            try
            {
                return JsonConvert.DeserializeObject<ProcessCartonRequest>(requestJson);
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Failed to deserialize request JSON.", ex);
            }
        }

        /// <summary>
        /// Extracts the carton information from the request.
        /// </summary>
        /// <param name="request">The ProcessCartonRequest object.</param>
        /// <returns>The Carton object, or null if carton information is missing.</returns>
        private static Carton GetCartonFromRequest(ProcessCartonRequest request)
        {
            try
            {
                if (request?.PackingInfo?.CartonList == null || request.CartonIndex < 0 || request.CartonIndex >= request.PackingInfo.CartonList.Count)
                {
                    return null;
                }

                return request.PackingInfo.CartonList[request.CartonIndex];
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Failed to retrieve carton from request.", ex);
            }
        }

        /// <summary>
        /// Deletes an unsealed carton from the repository.
        /// </summary>
        /// <param name="carton">The Carton object to delete.</param>
        private static void DeleteUnsealedCarton(Carton carton)
        {
            try
            {
                ShipmentPackageRepository repository = new ShipmentPackageRepository(Config.ERP.EvlaViaCentral.IsNewSLC);
                repository.DeleteShipmentPackageAndContent(carton.UCCId);
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException($"Failed to delete unsealed carton with UCC ID {carton.UCCId}.", ex);
            }
        }

        /// <summary>
        /// Processes a sealed carton by inserting it into the repository.
        /// </summary>
        /// <param name="request">The ProcessCartonRequest object.</param>
        /// <param name="carton">The Carton object to process.</param>
        /// <param name="packOrigin">The resolved pack-origin context (username + UTC pack timestamp).</param>
        /// <returns>The response object indicating success or failure.</returns>
        private static ProcessCartonResponse ProcessSealedCarton(ProcessCartonRequest request, Carton carton, PackOriginContext packOrigin)
        {
            ProcessCartonResponse response = new ProcessCartonResponse()
            {
                Response = "ProcessCarton",
                ErrorMessage = null
            };

            try
            {
                ShipmentPackageRepository repository = new ShipmentPackageRepository(Config.ERP.EvlaViaCentral.IsNewSLC);
                Configuration.Entities.ShipRequest shipRequest = new Configuration.Entities.ShipRequest();
                Config.Pack.ProcessCartonRequest = request;

                // Fire the PrePackageAddManifestAndWeightOnly formula hook before the
                // shipment package and its package contents are persisted.
                ActionFormulaHelper.Execute(ActionFormulaType.PrePackageAddManifestAndWeightOnly, shipRequest, null);

                // Insert the shipment package
                int shipmentPackageId = InsertShipmentPackage(repository, shipRequest, carton, packOrigin);

                // Insert package contents if shipment package insertion was successful
                if (shipmentPackageId != 0)
                {
                    InsertPackageContents(repository, shipmentPackageId, carton, request);
                }

                response.IsSuccess = true;
                Config.Pack.ProcessCartonResponse = response;

                // Fire the PostPackageAddManifestAndWeightOnly formula hook once the
                // package/content persistence step is done and before the response is
                // serialized for the workstation client.
                ActionFormulaHelper.Execute(ActionFormulaType.PostPackageAddManifestAndWeightOnly, shipRequest, null);

                return response;
            }
            catch (Exception ex)
            {
                response.IsSuccess = false;
                response.ErrorMessage = $"An error occurred while processing the sealed carton: {ex.Message}";
                return response;
            }
        }

        /// <summary>
        /// Inserts a shipment package into the repository.
        /// </summary>
        /// <param name="repository">The repository to use for insertion.</param>
        /// <param name="shipRequest">The ship request that receives the package for the formula hooks.</param>
        /// <param name="carton">The Carton object containing package details.</param>
        /// <param name="packOrigin">The resolved pack-origin context, or null.</param>
        /// <returns>The inserted shipment package ID, or 0 if insertion failed.</returns>
        private static int InsertShipmentPackage(ShipmentPackageRepository repository, Configuration.Entities.ShipRequest shipRequest, Carton carton, PackOriginContext packOrigin)
        {
            try
            {
                SLCShipmentPackage slcShipmentPackage = new SLCShipmentPackage
                {
                    UCCId = carton.UCCId,
                    TrackingNumber = carton.TrackingNumber,
                    Length = Convert.ToDecimal(carton.Length),
                    Width = Convert.ToDecimal(carton.Width),
                    Height = Convert.ToDecimal(carton.Height),
                    Weight = Convert.ToDecimal(carton.Weight),
                    PackWorkstationIdentifier = Config.Pack.LoginRequest?.WorkstationIdentifier,
                    PackPCName = Config.License?.CustomerPC?.PCName,
                    PackInitDate = DateTime.Now
                };

                if (int.TryParse(carton.PackagingId, out int packageId))
                {
                    slcShipmentPackage.PackageId = packageId;
                }

                if (packOrigin != null)
                {
                    slcShipmentPackage.PackUserId = packOrigin.UserId;
                    slcShipmentPackage.PackUsername = packOrigin.UserName;
                    slcShipmentPackage.PackInitDate = packOrigin.PackDate;
                }
                shipRequest.AddObjectAtCurrentIteration("SLCShipmentPackage", slcShipmentPackage, EvlaViaEntityType.SLC);

                return repository.Insert(slcShipmentPackage);
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Failed to insert shipment package.", ex);
            }
        }

        /// <summary>
        /// Inserts package contents for a shipment package.
        /// </summary>
        /// <param name="repository">The repository to use for insertion.</param>
        /// <param name="shipmentPackageId">The ID of the parent shipment package.</param>
        /// <param name="carton">The Carton object containing item details.</param>
        /// <param name="request">The ProcessCartonRequest object.</param>
        private static void InsertPackageContents(ShipmentPackageRepository repository, int shipmentPackageId, Carton carton, ProcessCartonRequest request)
        {
            try
            {
                if (carton.CartonItemList == null || carton.CartonItemList.Count == 0)
                {
                    return;
                }

                foreach (CartonItem item in carton.CartonItemList)
                {
                    SLCShipmentPackageContent content = new SLCShipmentPackageContent
                    {
                        SLCShipmentPackage_Id = shipmentPackageId,
                        PartNumber = item.PartNumber,
                        ShipQty = item.CartonQty,
                        OrderId = request.PackingInfo?.OrderNumber
                    };

                    repository.InsertPackageContent(content);
                }
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Failed to insert package contents.", ex);
            }
        }

        /// <summary>
        /// Serializes a ProcessCartonResponse object to JSON.
        /// </summary>
        /// <param name="response">The response object to serialize.</param>
        /// <returns>The JSON string representation of the response.</returns>
        private static string SerializeResponse(ProcessCartonResponse response)
        {
            try
            {
                return JsonConvert.SerializeObject(response, Formatting.None, JsonSettings);
            }
            catch (Exception ex)
            {
                var errorResponse = new ProcessCartonResponse
                {
                    Response = "ProcessCarton",
                    IsSuccess = false,
                    ErrorMessage = $"Failed to serialize response: {ex.Message}"
                };
                return JsonConvert.SerializeObject(errorResponse, Formatting.None, JsonSettings);
            }
        }

        /// <summary>
        /// Serializer settings applied to all ProcessCarton response JSON.
        /// </summary>
        private static readonly JsonSerializerSettings JsonSettings = new JsonSerializerSettings
        {
            NullValueHandling = NullValueHandling.Ignore
        };
    }
}
