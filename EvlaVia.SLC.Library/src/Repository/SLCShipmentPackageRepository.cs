/*
 * Builds, saves, reads, stamps and deletes the package rows of a shipment in the central EvlaVia
 * database. Non-Syteline callers use CreateParcelList to get an unsaved list of packages. Syteline
 * callers use InsertSytelinePackages, where a cached flag picks one of two paths: a flat
 * per-parcel insert, or a carton/inner-box insert driven by the ERP's shipment_package table. The
 * entry points store the request, result and shipment-information id in fields that the helper
 * methods read, so those helpers must run after an entry point has set them. Each package gets a
 * case number from a block reserved through SettingsHelper, a 1-based sequence, and a UCC id and
 * custom fields from CustomFieldHelper.
 */
using AutoMapper;
using EvlaVia.Common.Enums;
using EvlaVia.Common.Models.Licensing;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Cache;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Mappers;
using EvlaVia.Configuration.Models.Pack;
using EvlaVia.Configuration.Models.Pack.Requests;
using EvlaVia.Configuration.Repository;
using EvlaVia.Helpers;
using EvlaVia.Helpers.AdoDotNet;
using EvlaVia.SLC.Library.Abstraction;
using EvlaVia.SLC.Library.Helpers;
using EvlaVia.Syspro.Library.Helpers;
using EvlaVia.Syteline.Library.Repository.PickPackShip.Pack;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace EvlaVia.SLC.Library.Repository
{
    internal class SLCShipmentPackageRepository : BaseSLCShipmentPackageRepository
    {
        /// <summary>
        /// Shared state for the current call. CreateParcelList, InsertInnerBoxPackages and
        /// InsertPackages set these fields; DoCreateParcelList, the record helpers,
        /// InsertCustomFields and the case-number methods read them. Overlapping calls on one
        /// instance would overwrite each other's values.
        /// </summary>
        private ShipRequest shipRequest;
        private ShipResult shipResult;
        /// <summary>
        /// Only InsertInnerBoxPackages and InsertPackages set this field; CreateParcelList leaves
        /// it untouched, and DoCreateParcelList does not read it.
        /// </summary>
        private long slcShipmentInformation_Id;
        /// <summary>
        /// For Syteline this returns an empty list, since Syteline packages go through
        /// InsertSytelinePackages instead. Otherwise it stores the request and result in the fields
        /// and builds the list with DoCreateParcelList. Nothing is saved here.
        /// </summary>
        internal List<SLCShipmentPackage> CreateParcelList(ShipRequest shipRequest, ShipResult shipResult, List<EODCustomField> lstEODCustomField, SLCShipmentInformation sLCShipmentInformation)
        {
            this.shipRequest = shipRequest;
            this.shipResult = shipResult;
            List<SLCShipmentPackage> lstSLCShipmentPackage = new List<SLCShipmentPackage>();
            if (Config.License.ERPName == ERPName.Syteline.ToString())
            {
                return lstSLCShipmentPackage;
            }

            lstSLCShipmentPackage = DoCreateParcelList(lstEODCustomField, sLCShipmentInformation);

            return lstSLCShipmentPackage;
        }

        internal void InsertSytelinePackages(ShipRequest shipRequest, Configuration.Entities.ShipResult shipResult, long slcShipmentInformation_Id)
        {
            // Does nothing unless the licensed ERP is Syteline.
            if (Config.License.ERPName != ERPName.Syteline.ToString()) { return; }
            bool IsInnerBoxCustomer = false;
            // A missing cache entry leaves the flag false, which leads to the flat InsertPackages
            // path.
            EvlaViaCacheKeyValue _IsInnerBoxCustomer = Config.EvlaViaCache.GetKey("cacheIsInnerBoxCustomer");
            if (_IsInnerBoxCustomer != null)
            {
                IsInnerBoxCustomer = Convert.ToBoolean(_IsInnerBoxCustomer.Value);
            }
            if (IsInnerBoxCustomer)
            {
                InsertInnerBoxPackages(shipRequest, shipResult, slcShipmentInformation_Id);
            }
            else
            {
                InsertPackages(shipRequest, shipResult, slcShipmentInformation_Id);
            }
        }

        /// <summary>
        /// Creates one carton record per distinct master carton number of the ERP shipment, and one
        /// inner-box record per ERP package row under that carton. ERP rows are read through the
        /// Syteline ADO.NET connection. The records go to the central database one at a time
        /// through Insert, so a failure part way leaves the earlier records saved. Any exception is
        /// logged and not rethrown.
        /// </summary>
        internal void InsertInnerBoxPackages(ShipRequest shipRequest, Configuration.Entities.ShipResult shipResult, long slcShipmentInformation_Id)
        {
            this.shipRequest = shipRequest;
            this.shipResult = shipResult;
            this.slcShipmentInformation_Id = slcShipmentInformation_Id;

            PackRepositoryDapper packRepository = new PackRepositoryDapper();
            EODCustomFieldRepository eodCustomField = new EODCustomFieldRepository();
            SqlClientHelper sqlHelper = new SqlClientHelper(Config.ERP.Syteline.GetADONetConnectionString());int caseCount = 0;
            string query = "";
            int rowIndex = 0;
            try
            {
                List<EODCustomField> lstEODCustomField = eodCustomField.GetAll();

                // The parent order id serves as the ERP shipment number; a non-numeric id is
                // logged and nothing is inserted.
                string shipmentId = shipRequest.ParentOrder.OrderId;

                long shipmentNumber;
                if (!long.TryParse(shipmentId, out shipmentNumber))
                {
                    LogHelper.LogMessage("Error: [shipment_package] Invalid Shipment Id: " + shipmentId + ".", "", "InsertInnerBoxPackages");
                    return;
                }

                query = "Select Count(package_id) from [shipment_package] where shipment_id = " + shipmentNumber;
                // The row count sizes the case-number block at one number per ERP package row, so
                // rowIndex can index caseNumbers across all cartons.
                caseCount = Convert.ToInt32(sqlHelper.GetDataTable(query).Rows[0][0]);

                if (caseCount == 0)
                {
                    LogHelper.LogMessage("Error: [shipment_package] CaseCount is 0 for Shipment Id: " + shipmentId + ".", "", "InsertInnerBoxPackages");
                    return;
                }
                List<int> caseNumbers = GetCaseNumbersByCount(caseCount);
                if (caseNumbers.Count == 0)
                {
                    throw new Exception("SLCShipmentPackageRepository.GetCaseNumbers: Next Case Number didn't find.");
                }

                // This returns two result sets: table 0 holds the distinct master carton numbers
                // and table 1 holds every package row. Distinct matters because a DataRelation
                // needs unique values in its parent column.
                query = "Select Distinct Uf_MasterCartonNo from [shipment_package] where shipment_id = " + shipmentNumber + "; Select * from [shipment_package] where shipment_id = " + shipmentNumber + ";";


                DataSet _dataSet = new DataSet();
                _dataSet = sqlHelper.GetDataSet(query);

                // An empty first table means there are no carton numbers for the shipment, so the
                // method stops before inserting anything.
                if (_dataSet.Tables.Count == 0 || _dataSet.Tables[0].Rows.Count == 0)
                {
                    LogHelper.LogMessage("Error: [shipment_package] SQL dataset didn't return any result set for Shipment Id: " + shipmentId + ".", "", "InsertInnerBoxPackages");
                    return;
                }

                DataTable dtCarton = _dataSet.Tables[0];
                DataTable dtInnerBox = _dataSet.Tables[1];

                // The relation lets each carton row fetch its package rows by matching
                // Uf_MasterCartonNo, without a query per carton.
                DataRelation relation = _dataSet.Relations.Add("CartonInnerBox", dtCarton.Columns["Uf_MasterCartonNo"], dtInnerBox.Columns["Uf_MasterCartonNo"]);



                foreach (DataRow row in dtCarton.Rows)
                {
                    int innerBoxcaseCount = row.GetChildRows(relation).Count();
                    // The carton record is saved first so that its Id can be stored on each inner
                    // box as SLCShipmentPackage_Id. If that insert throws, DoInsertCartonRecord
                    // returns 0 and that value is passed on to the inner boxes.
                    int cartonId = DoInsertCartonRecord(shipmentId, lstEODCustomField);
                    foreach (DataRow childRow in row.GetChildRows(relation))
                    {
                        // rowIndex is not reset per carton, so case numbers and sequence numbers
                        // run on across the whole shipment. Example: two cartons with 2 and 3
                        // boxes and case numbers 17–21 give the second carton's boxes 19, 20 and
                        // 21, with sequences 3, 4 and 5.
                        DoInsertInnerBoxRecord(childRow, caseNumbers[rowIndex], rowIndex, cartonId, lstEODCustomField);
                        rowIndex++;
                    }

                }
            }
            catch (Exception ex)
            {
                LogHelper.SLCLogMessage("EOD Tables Population and Print Pack Slip Reports Exception : " + ex.Message + ", " + ex.ToString());
            }
        }
        /// <summary>
        /// Builds a carton-level record that carries the master tracking number but no package id,
        /// weight or case number. Returns the new Id, or 0 when an exception is caught and logged.
        /// </summary>
        private int DoInsertCartonRecord(string shipmentId, List<EODCustomField> lstEODCustomField)
        {
            int cartonId = 0;
            try
            {
                SLCShipmentPackage slcShipmentPackage = new SLCShipmentPackage();
                slcShipmentPackage.SLCPackageType = SLCPackageType.Carton.ToString();
                slcShipmentPackage.SLCShipmentInformation_Id = this.slcShipmentInformation_Id;
                slcShipmentPackage.ShipmentId = shipmentId.ToString();
                slcShipmentPackage.TrackingNumber = shipResult.ShipmentInformation.MasterTrackingNumber;

                // The "carton" case type makes InsertCustomFields set UCCId to the literal
                // "Carton". Insert exempts cartons from its duplicate-UCC check, so many cartons
                // can share that value.
                InsertCustomFields("carton", slcShipmentPackage, lstEODCustomField, this.shipRequest, this.shipResult);

                cartonId = Insert(slcShipmentPackage);
            }
            catch (Exception ex)
            {
                LogHelper.SLCLogMessage("InsertCartonRecord Exception : " + ex.ToString());
            }
            return cartonId;
        }

        /// <summary>
        /// Builds an inner-box record from one ERP shipment_package row, which must contain
        /// shipment_id, package_id and weight. A DBNull in package_id or weight makes Convert
        /// throw; the exception is caught and logged, and that box is not inserted.
        /// </summary>
        private void DoInsertInnerBoxRecord(DataRow drInnerBox, int caseNumber, int rowIndex, int cartonId, List<EODCustomField> lstEODCustomField)
        {
            try
            {
                SLCShipmentPackage slcShipmentPackage = new SLCShipmentPackage();
                slcShipmentPackage.SLCPackageType = SLCPackageType.InnerBox.ToString();
                slcShipmentPackage.SLCShipmentInformation_Id = slcShipmentInformation_Id;
                slcShipmentPackage.SLCShipmentPackage_Id = cartonId;
                slcShipmentPackage.ShipmentId = drInnerBox["shipment_id"].ToString();
                slcShipmentPackage.PackageId = Convert.ToInt32(drInnerBox["package_id"]);
                slcShipmentPackage.Weight = Convert.ToDecimal(drInnerBox["weight"]);

                slcShipmentPackage.TrackingNumber = shipResult.ShipmentInformation.MasterTrackingNumber;

                slcShipmentPackage.CaseNumber = caseNumber.ToString();
                // The 1-based position of the box within the whole shipment, taken from the
                // caller's running rowIndex.
                slcShipmentPackage.CaseSeqNumber = rowIndex + 1;

                InsertCustomFields("innerbox", slcShipmentPackage, lstEODCustomField, this.shipRequest, this.shipResult);

                // Insert returns 0 without saving when another non-carton record already has the
                // same UCCId, so a box whose UCC id resolves to an existing one is not added
                // again.
                int result = Insert(slcShipmentPackage);
            }
            catch (Exception ex)
            {
                LogHelper.SLCLogMessage("InsertInnerBoxRecord Exception : " + ex.ToString());
            }
        }
        /// <summary>
        /// Flat path: creates one record for each result parcel that resolves to a positive ERP
        /// package id. All records are collected and saved together by InsertAll in one
        /// SaveChanges, and unlike Insert, InsertAll does no UCC-id duplicate check. Any exception,
        /// including a failed save, is logged and swallowed, and nothing from this call is saved.
        /// </summary>
        internal void InsertPackages(ShipRequest shipRequest, Configuration.Entities.ShipResult shipResult, long slcShipmentInformation_Id)
        {
            this.shipRequest = shipRequest;
            this.shipResult = shipResult;
            this.slcShipmentInformation_Id = slcShipmentInformation_Id;
            EODCustomFieldRepository eodCustomField = new EODCustomFieldRepository();
            int sequence = 0;
            List<int> caseNumbers;
            List<SLCShipmentPackage> lstShipmentPackages = new List<SLCShipmentPackage>();
            // Declared outside the loop. When both the result parcel and the matching request
            // parcel have a null ERPShipmentId, the previous parcel's value carries over. A
            // non-numeric id resets it to 0, because TryParse writes 0 on failure.
            int shipmentId = 0;
            try
            {
                List<EODCustomField> lstEODCustomField = eodCustomField.GetAll();

                // The list is sized by the result parcels and holds at least that many numbers, so
                // caseNumbers[sequence] stays in range.
                caseNumbers = GetCaseNumbers(shipResult.Parcels.Count);
                if (caseNumbers.Count == 0)
                {
                    throw new Exception("SLCShipmentPackageRepository.GetCaseNumbers: Next Case Number didn't find.");
                }
                bool isShippingLabelToBackOffice = shipRequest.ShipmentInformation.EDILabelType == EDILabelType.BackOffice.ToString();

                foreach (var _parcel in shipResult.Parcels)
                {
                    int packageId = 0;
                    decimal par_actual_weight = 0;
                    decimal length = 0;
                    decimal width = 0;
                    decimal height = 0;
                    // A missing weight or dimension becomes 0 rather than null on the saved
                    // record.
                    if (_parcel.ParActualWeight.HasValue)
                    {
                        par_actual_weight = Convert.ToDecimal(_parcel.ParActualWeight);
                    }
                    if (_parcel.Length.HasValue)
                    {
                        length = Convert.ToDecimal(_parcel.Length);
                    }
                    if (_parcel.Width.HasValue)
                    {
                        width = Convert.ToDecimal(_parcel.Width);
                    }
                    if (_parcel.Height.HasValue)
                    {
                        height = Convert.ToDecimal(_parcel.Height);
                    }


                    // The result parcel's ERP id is used first; otherwise the request parcel at
                    // index sequence supplies it. sequence counts only the parcels kept so far, so
                    // after a skipped parcel the fallback reads the request parcel at the kept
                    // count, not at the loop position. A missing or non-numeric id leaves
                    // packageId at 0, and the parcel is skipped below.
                    if (_parcel.ERPPackageId != null)
                    {
                        int.TryParse(_parcel.ERPPackageId, out packageId);
                    }
                    else if (sequence < shipRequest.Parcels.Count && shipRequest.Parcels[sequence].ERPPackageId != null)
                    {
                        int.TryParse(shipRequest.Parcels[sequence].ERPPackageId, out packageId);
                    }


                    if (_parcel.ERPShipmentId != null)
                    {
                        int.TryParse(_parcel.ERPShipmentId, out shipmentId);
                    }
                    else if (sequence < shipRequest.Parcels.Count && shipRequest.Parcels[sequence].ERPShipmentId != null)
                    {
                        int.TryParse(shipRequest.Parcels[sequence].ERPShipmentId, out shipmentId);
                    }


                    // For DHL, a parcel without its own tracking number takes the master tracking
                    // number. This writes to the result parcel itself, so the change is also
                    // visible to anyone holding shipResult.
                    if (shipRequest.Carrier == Carriers.DHL.ToString() && string.IsNullOrEmpty(_parcel.TrackingNumber))
                    {
                        _parcel.TrackingNumber = shipRequest.ShipmentInformation.MasterTrackingNumber;
                    }


                    // Only kept parcels advance sequence, so case numbers and CaseSeqNumber stay
                    // consecutive. Example: parcels with package ids 5, 0 and 7 and case numbers
                    // 103, 104 and 105 give 103 with sequence 1 and 104 with sequence 2; 105 is
                    // not used.
                    if (packageId > 0)
                    {
                        // The mapper copies the parcel's other fields. The assignments below then
                        // overwrite the ids and replace the measures with their null-defaulted
                        // values.
                        SLCShipmentPackage slcShipmentPackage = EvlaViaAutoMapper.Configuration.CreateMapper().Map<SLCShipmentPackage>(_parcel);
                        slcShipmentPackage.SLCShipmentInformation_Id = slcShipmentInformation_Id;
                        slcShipmentPackage.ShipmentId = shipmentId.ToString();
                        slcShipmentPackage.PackageId = packageId;
                        slcShipmentPackage.Weight = par_actual_weight;
                        slcShipmentPackage.Length = length;
                        slcShipmentPackage.Width = width;
                        slcShipmentPackage.Height = height;
                        slcShipmentPackage.CaseNumber = caseNumbers[sequence].ToString();
                        slcShipmentPackage.CaseSeqNumber = sequence + 1;

                        // An empty case type takes the non-carton branch, so UCCId comes from the
                        // custom-field configuration.
                        InsertCustomFields("", slcShipmentPackage, lstEODCustomField, this.shipRequest, this.shipResult);

                        lstShipmentPackages.Add(slcShipmentPackage);

                        sequence++;
                    }
                }

                InsertAll(Config.ERP.EvlaViaCentral.GetConnectionString(), lstShipmentPackages);
            }
            catch (Exception ex)
            {
                LogHelper.SLCLogMessage("InsertPackages Exception : " + ex.ToString());
            }
        }
        /// <summary>
        /// Fills UCCId and Custom1–Custom5 on the package. The package is registered on shipRequest
        /// under "SLCShipmentPackage" before the lookups, and every lookup receives that same
        /// request. A carton gets the fixed UCCId "Carton". On an exception the error is logged and
        /// the package keeps whatever fields were set before it.
        /// </summary>
        private void InsertCustomFields(string caseType, SLCShipmentPackage slcShipmentPackage, List<EODCustomField> lstEODCustomField, ShipRequest shipRequest, ShipResult shipResult)
        {
            try
            {
                shipRequest.AddObjectAtCurrentIteration("SLCShipmentPackage", slcShipmentPackage, EvlaViaEntityType.SLC);

                if (caseType.ToLower() == "carton")
                {
                    slcShipmentPackage.UCCId = "Carton";
                }
                else
                {
                    slcShipmentPackage.UCCId = CustomFieldHelper.GetCustomFieldValue("SLCShipmentPackage", "UCCID", shipRequest, shipResult, lstEODCustomField);
                }

                slcShipmentPackage.Custom1 = CustomFieldHelper.GetCustomFieldValue("SLCShipmentPackage", "Custom1", shipRequest, shipResult, lstEODCustomField);
                slcShipmentPackage.Custom2 = CustomFieldHelper.GetCustomFieldValue("SLCShipmentPackage", "Custom2", shipRequest, shipResult, lstEODCustomField);
                slcShipmentPackage.Custom3 = CustomFieldHelper.GetCustomFieldValue("SLCShipmentPackage", "Custom3", shipRequest, shipResult, lstEODCustomField);
                slcShipmentPackage.Custom4 = CustomFieldHelper.GetCustomFieldValue("SLCShipmentPackage", "Custom4", shipRequest, shipResult, lstEODCustomField);
                slcShipmentPackage.Custom5 = CustomFieldHelper.GetCustomFieldValue("SLCShipmentPackage", "Custom5", shipRequest, shipResult, lstEODCustomField);
            }
            catch (Exception ex)
            {
                LogHelper.SLCLogMessage("InsertCustomFields Exception : " + ex.ToString());
            }
        }

        /// <summary>
        /// Applies the same parcel filtering, id fallback, DHL tracking rule and case numbering as
        /// InsertPackages, but resets shipmentId to 0 for each parcel. It does not set
        /// SLCShipmentInformation_Id and returns the list without saving. It reads the shipRequest
        /// and shipResult fields, so CreateParcelList must set them first. On an exception it
        /// returns the packages built so far.
        /// </summary>
        internal List<SLCShipmentPackage> DoCreateParcelList(List<EODCustomField> lstEODCustomField, SLCShipmentInformation sLCShipmentInformation)
        {
            int sequence = 0;
            List<int> caseNumbers;
            List<SLCShipmentPackage> lstShipmentPackages = new List<SLCShipmentPackage>();
            try
            {
                caseNumbers = GetCaseNumbers(shipResult.Parcels.Count);
                if (caseNumbers.Count == 0)
                {
                    throw new Exception("SLCShipmentPackageRepository.GetCaseNumbers: Next Case Number didn't find.");
                }
                bool isShippingLabelToBackOffice = shipRequest.ShipmentInformation.EDILabelType == EDILabelType.BackOffice.ToString();

                foreach (var _parcel in shipResult.Parcels)
                {
                    int packageId = 0;
                    int shipmentId = 0;
                    decimal par_actual_weight = 0;
                    decimal length = 0;
                    decimal width = 0;
                    decimal height = 0;
                    if (_parcel.ParActualWeight.HasValue)
                    {
                        par_actual_weight = Convert.ToDecimal(_parcel.ParActualWeight);
                    }
                    if (_parcel.Length.HasValue)
                    {
                        length = Convert.ToDecimal(_parcel.Length);
                    }
                    if (_parcel.Width.HasValue)
                    {
                        width = Convert.ToDecimal(_parcel.Width);
                    }
                    if (_parcel.Height.HasValue)
                    {
                        height = Convert.ToDecimal(_parcel.Height);
                    }


                    if (_parcel.ERPPackageId != null)
                    {
                        int.TryParse(_parcel.ERPPackageId, out packageId);
                    }
                    else if (sequence < shipRequest.Parcels.Count && shipRequest.Parcels[sequence].ERPPackageId != null)
                    {
                        int.TryParse(shipRequest.Parcels[sequence].ERPPackageId, out packageId);
                    }


                    if (_parcel.ERPShipmentId != null)
                    {
                        int.TryParse(_parcel.ERPShipmentId, out shipmentId);
                    }
                    else if (sequence < shipRequest.Parcels.Count && shipRequest.Parcels[sequence].ERPShipmentId != null)
                    {
                        int.TryParse(shipRequest.Parcels[sequence].ERPShipmentId, out shipmentId);
                    }


                    if (shipRequest.Carrier == Carriers.DHL.ToString() && string.IsNullOrEmpty(_parcel.TrackingNumber))
                    {
                        _parcel.TrackingNumber = shipRequest.ShipmentInformation.MasterTrackingNumber;
                    }


                    if (packageId > 0)
                    {
                        SLCShipmentPackage slcShipmentPackage = EvlaViaAutoMapper.Configuration.CreateMapper().Map<SLCShipmentPackage>(_parcel);

                        slcShipmentPackage.ShipmentId = shipmentId.ToString();
                        slcShipmentPackage.PackageId = packageId;
                        slcShipmentPackage.Weight = par_actual_weight;
                        slcShipmentPackage.Length = length;
                        slcShipmentPackage.Width = width;
                        slcShipmentPackage.Height = height;
                        slcShipmentPackage.CaseNumber = caseNumbers[sequence].ToString();
                        slcShipmentPackage.CaseSeqNumber = sequence + 1;

                        // The package is registered on the request before the custom-field
                        // lookups, in the same order that InsertCustomFields uses.
                        shipRequest.AddObjectAtCurrentIteration("SLCShipmentPackage", slcShipmentPackage, EvlaViaEntityType.SLC);

                        slcShipmentPackage.UCCId = CustomFieldHelper.GetCustomFieldValue("SLCShipmentPackage", "UCCID", shipRequest, shipResult, lstEODCustomField);
                        slcShipmentPackage.Custom1 = CustomFieldHelper.GetCustomFieldValue("SLCShipmentPackage", "Custom1", shipRequest, shipResult, lstEODCustomField);
                        slcShipmentPackage.Custom2 = CustomFieldHelper.GetCustomFieldValue("SLCShipmentPackage", "Custom2", shipRequest, shipResult, lstEODCustomField);
                        slcShipmentPackage.Custom3 = CustomFieldHelper.GetCustomFieldValue("SLCShipmentPackage", "Custom3", shipRequest, shipResult, lstEODCustomField);
                        slcShipmentPackage.Custom4 = CustomFieldHelper.GetCustomFieldValue("SLCShipmentPackage", "Custom4", shipRequest, shipResult, lstEODCustomField);
                        slcShipmentPackage.Custom5 = CustomFieldHelper.GetCustomFieldValue("SLCShipmentPackage", "Custom5", shipRequest, shipResult, lstEODCustomField);

                        lstShipmentPackages.Add(slcShipmentPackage);

                        sequence++;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.SLCLogMessage("EOD Tables Population and Print Pack Slip Reports Exception : " + ex.Message + ", " + ex.ToString());
            }

            return lstShipmentPackages;
        }
        /// <summary>
        /// Returns caseCount consecutive numbers and treats the value from GetNextCaseNumber as the
        /// last number of the block. Example: caseCount 4 and a returned "20" give 20 - 4 + 1 = 17,
        /// so the list is 17, 18, 19, 20. A non-numeric or empty return makes int.Parse throw.
        /// </summary>
        private List<int> GetCaseNumbersByCount(int caseCount)
        {
            List<int> caseNumbers = new List<int>();
            SettingsHelper helper = new SettingsHelper();
            int startNo = int.Parse(helper.GetNextCaseNumber(shipRequest, caseCount)) - caseCount;
            startNo++;
            for (int i = 0; i < caseCount; i++)
            {
                caseNumbers.Add(startNo);
                startNo++;
            }
            return caseNumbers;
        }
        /// <summary>
        /// The first block covers shipRequest.Parcels.Count numbers. It ends at the request's
        /// NextCaseNumber or, when that is empty, at a value reserved through SettingsHelper for
        /// caseCount. If caseCount is larger, the remaining numbers are reserved separately and
        /// start at the returned value itself. Example: NextCaseNumber "50", 2 request parcels and
        /// caseCount 3 give 50 - 2 + 1 = 49, so 49 and 50; a reserve of 1 returning "51" then adds
        /// 51.
        /// </summary>
        private List<int> GetCaseNumbers(int caseCount)
        {
            List<int> caseNumbers = new List<int>();
            int startNo;
            SettingsHelper helper = new SettingsHelper();
            if (string.IsNullOrEmpty(shipRequest.NextCaseNumber))
            {
                string startCaseNumber = helper.GetNextCaseNumber(shipRequest, caseCount);
                if (string.IsNullOrEmpty(startCaseNumber))
                {
                    // An empty reservation yields an empty list, which every caller turns into an
                    // exception.
                    return caseNumbers;
                }
                startNo = int.Parse(startCaseNumber) - caseCount;
            }
            else
            {
                startNo = int.Parse(shipRequest.NextCaseNumber) - shipRequest.Parcels.Count;
            }
            startNo++;
            for (int i = 0; i < shipRequest.Parcels.Count; i++)
            {
                caseNumbers.Add(startNo);
                startNo++;
            }
            if (caseCount > shipRequest.Parcels.Count)
            {
                int remCaseCount = caseCount - shipRequest.Parcels.Count;
                startNo = int.Parse(helper.GetNextCaseNumber(shipRequest, remCaseCount));
                for (int i = 0; i < remCaseCount; i++)
                {
                    caseNumbers.Add(startNo);
                    startNo++;
                }
            }
            return caseNumbers;
        }
        /// <summary>
        /// True only when the ERP is Syteline, the mode is pick-pack-ship and the pack step is
        /// configured.
        /// </summary>
        private bool IsSytelinePack()
        {
            bool isSytelinePack = false;
            if (Config.License.ERPName == ERPName.Syteline.ToString() && Config.ERP.Syteline.Mode == SytelineConfigMode.PickPackShip && Config.ERP.Syteline.PickPackShip == SytelinePickPackShip.Pack)
            {
                isSytelinePack = true;
            }
            return isSytelinePack;
        }
        /// <summary>
        /// Returns the package row with the highest Id, or null when the table is empty.
        /// </summary>
        private SLCShipmentPackage GetLastEodShipmentPackage()
        {
            using (EvlaViaDBContext context = new EvlaViaDBContext(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                return context.SLCShipmentPackages.OrderByDescending(p => p.Id).FirstOrDefault();
            }
        }
        /// <summary>
        /// Finds the first package with this package id and exactly this weight, height and width
        /// that was packed on the current workstation and PC. Length is not compared. Returns null
        /// when nothing matches.
        /// </summary>
        internal SLCShipmentPackage GetShipmentPackage(int packageId, decimal weight, decimal height, decimal width)
        {
            using (EvlaViaDBContext context = new EvlaViaDBContext(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                return context.SLCShipmentPackages.FirstOrDefault(p => p.PackageId == packageId && p.Weight == weight && p.Height == height && p.Width == width && p.PackWorkstationIdentifier == Config.Pack.LoginRequest.WorkstationIdentifier && p.PackPCName == Config.License.CustomerPC.PCName);
            }
        }
        /// <summary>
        /// Returns all packages of one shipment-information record, or an empty list when there are
        /// none.
        /// </summary>
        internal List<SLCShipmentPackage> GetShipmentPackages(long slcShipmentInformation_Id)
        {
            List<SLCShipmentPackage> lstSLCShipmentPackage = new List<SLCShipmentPackage>();
            using (EvlaViaDBContext context = new EvlaViaDBContext(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                lstSLCShipmentPackage = context.SLCShipmentPackages.Where(x => x.SLCShipmentInformation_Id == slcShipmentInformation_Id).ToList();
            }
            return lstSLCShipmentPackage;
        }
        /// <summary>
        /// Adds the whole list and saves it with one SaveChanges on the given connection string,
        /// with no duplicate checks.
        /// </summary>
        internal override void InsertAll(string connectionString, List<SLCShipmentPackage> lstShipmentPackages)
        {
            using (EvlaViaDBContext context = new EvlaViaDBContext(connectionString))
            {
                context.SLCShipmentPackages.AddRange(lstShipmentPackages);
                context.SaveChanges();
            }
        }
        /// <summary>
        /// A non-carton package whose UCCId already exists is not saved, and 0 is returned; cartons
        /// skip this check. On success the method returns the Id that SaveChanges fills in.
        /// </summary>
        internal override int Insert(SLCShipmentPackage shipmentPackage)
        {
            using (EvlaViaDBContext context = new EvlaViaDBContext(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                if (shipmentPackage.SLCPackageType != SLCPackageType.Carton.ToString() && context.SLCShipmentPackages.FirstOrDefault(p => p.UCCId == shipmentPackage.UCCId) != null)
                {
                    return 0;
                }
                context.SLCShipmentPackages.Add(shipmentPackage);
                context.SaveChanges();
                return shipmentPackage.Id;
            }
        }
        /// <summary>
        /// Saves one content row and returns its generated Id.
        /// </summary>
        internal override long InsertPackageContent(SLCShipmentPackageContent slcShipmentPackageContent)
        {
            using (EvlaViaDBContext context = new EvlaViaDBContext(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                context.SLCShipmentPackageContents.Add(slcShipmentPackageContent);
                context.SaveChanges();
                return slcShipmentPackageContent.Id;
            }
        }

        /// <summary>
        /// Stamps the pack user and date from origin onto every package of the shipment, then saves
        /// once.
        /// </summary>
        internal override void UpdatePackDetails(long? slcShipmentInformationId, PackOriginContext origin)
        {
            using (EvlaViaDBContext context = new EvlaViaDBContext(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                foreach (SLCShipmentPackage slcShipmentPackage in context.SLCShipmentPackages.Where(p => p.SLCShipmentInformation_Id == slcShipmentInformationId).ToList())
                {
                    slcShipmentPackage.PackUserId = origin.UserId;
                    slcShipmentPackage.PackUsername = origin.UserName;
                    slcShipmentPackage.PackInitDate = origin.PackDate;
                }
                context.SaveChanges();
            }
        }
        /// <summary>
        /// The package's content rows are removed and saved before the package itself, so no
        /// content row still points to it when it is deleted. The two saves are separate, and the
        /// contents are removed even when no package with that Id exists.
        /// </summary>
        internal override void DeleteShipmentPackage(int shipmentPackageId)
        {
            using (EvlaViaDBContext context = new EvlaViaDBContext(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                List<SLCShipmentPackageContent> lstSLCShipmentPackageContent = context.SLCShipmentPackageContents.Where(p => p.SLCShipmentPackage_Id == shipmentPackageId).ToList();
                context.SLCShipmentPackageContents.RemoveRange(lstSLCShipmentPackageContent);
                context.SaveChanges();

                SLCShipmentPackage shipmentPackage = context.SLCShipmentPackages.FirstOrDefault(p => p.Id == shipmentPackageId);
                if (shipmentPackage != null)
                {
                    context.SLCShipmentPackages.Remove(shipmentPackage);
                    context.SaveChanges();
                }
            }
        }
        /// <summary>
        /// Looks the package up by UCCId and takes the first match, returning without changes when
        /// there is none. Otherwise it deletes the contents and then the package, each with its own
        /// save.
        /// </summary>
        internal override void DeleteShipmentPackageAndContent(string cartonId)
        {
            using (EvlaViaDBContext context = new EvlaViaDBContext(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                SLCShipmentPackage shipmentPackage = context.SLCShipmentPackages.FirstOrDefault(p => p.UCCId == cartonId);
                if (shipmentPackage == null)
                {
                    return;
                }
                List<SLCShipmentPackageContent> lstSLCShipmentPackageContent = context.SLCShipmentPackageContents.Where(p => p.SLCShipmentPackage_Id == shipmentPackage.Id).ToList();
                context.SLCShipmentPackageContents.RemoveRange(lstSLCShipmentPackageContent);
                context.SaveChanges();
                context.SLCShipmentPackages.Remove(shipmentPackage);
                context.SaveChanges();
            }
        }
    }
}
