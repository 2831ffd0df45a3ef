/*
 * For EDI shipments, writes a plain-text shipment summary. Report stores the request and result in
 * fields and then calls CreateEdiOutFile, which reads those fields. The file has a [SHIPMENT]
 * block with order number, total weight, package count, tracking and BOL numbers, followed by one
 * [PKGnnn] block per parcel. It overwrites ADEOUT.0 in the configured packing folder.
 */
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using System.IO;
using System.Linq;
using System.Text;

namespace EvlaVia.Syspro.Library.Results
{
    class EdiResultsReporter
    {
        private ShipResult shipResult;
        private ShipRequest shipRequest;

        internal void Report(ShipRequest shipRequest, ShipResult shipResult)
        {
            this.shipResult = shipResult;
            this.shipRequest = shipRequest;
            CreateEdiOutFile();
        }
        private void CreateEdiOutFile()
        {
            if (!shipRequest.IsEdiShipment) return;

            var ediOut = new StringBuilder();
            ediOut.AppendLine("[SHIPMENT]");
            ediOut.AppendFormat("OrdNum={0}", shipRequest.ParentOrder.OrderId).AppendLine();
            // Actual parcel weights are summed and printed with two decimals. For example, 1.5 and
            // 2.25 give TotWeight=3.75, and no parcels give 0.00.
            var totalWeight = shipResult.Parcels.Sum(p => p.ParActualWeight);
            ediOut.AppendFormat("TotWeight={0:0.00}", totalWeight).AppendLine();
            ediOut.AppendFormat("TotPkgs={0}", shipResult.Parcels.Count.ToString()).AppendLine();
            ediOut.Append("TrackingNumber=" + shipResult.ShipmentInformation.MasterTrackingNumber);
            ediOut.Remove(ediOut.Length - 1, 1);
            ediOut.AppendLine();
            ediOut.Append("BOLNumber=" + shipResult.ShipmentInformation.BOL).AppendLine();

            int i = 1;
            foreach (var parcel in shipResult.Parcels)
            {
                // Blocks are numbered from 1 with three digits, so the second parcel gets
                // [PKG002].
                ediOut.AppendFormat("[PKG{0:000}]", i).AppendLine();
                i++;
                ediOut.AppendFormat("ShipVia={0}", shipResult.ShipmentInformation.Carrier).AppendLine();
                ediOut.AppendFormat("Weight={0:0.00}", parcel.ParActualWeight).AppendLine();
                ediOut.AppendFormat("Tracking Number={0}", parcel.TrackingNumber).AppendLine();
            }

            // Backslashes in the folder become forward slashes before the file name is appended,
            // and append false replaces any earlier file.
            using (var sw = new StreamWriter(Config.ERP.Syspro.OrderOptions.GeneralSetup.PackingOptions.FileLocation.Replace("\\", "/") + "/ADEOUT.0", false))
            {
                sw.Write(ediOut.ToString());
            }

        }
    }

}
