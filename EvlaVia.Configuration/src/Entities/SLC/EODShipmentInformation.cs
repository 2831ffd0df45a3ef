using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace EvlaVia.Configuration.Entities.SLC
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// EODShipmentInformation
    /// </summary>
    [Serializable]
    public class EODShipmentInformation
    {
        /// <summary>
        /// int
        /// </summary>
        public Int64 Id { get; set; }
        /// <summary>
        /// nvarchar(20)
        /// </summary>
        public string StationId { get; set; }
        /// <summary>
        /// int
        /// </summary>
        public Int64 ShipRequest_Id { get; set; }
        /// <summary>
        /// nvarchar(50)
        /// </summary>
        public string ParentOrderId { get; set; }
        /// <summary>
        /// datetime
        /// </summary>
        public Nullable<DateTime> ShipDate { get; set; }
        /// <summary>
        /// nvarchar(500)
        /// </summary>
        public string TrackingNumber { get; set; }
        /// <summary>
        /// nvarchar(50)
        /// </summary>
        public string ProNumber { get; set; }
        /// <summary>
        /// decimal(18, 4)
        /// </summary>
        public Nullable<decimal> Weight { get; set; }
        /// <summary>
        /// nvarchar(200)
        /// </summary>
        public string CarrierName { get; set; }
        /// <summary>
        /// nvarchar(200)
        /// </summary>
        public string CarrierServiceName { get; set; }
        /// <summary>
        /// nvarchar(50)
        /// </summary>
        public string BolNumber { get; set; }
        /// <summary>
        /// nvarchar(50)
        /// </summary>
        public string Warehouse { get; set; }
        /// <summary>
        /// nvarchar(150)
        /// </summary>
        public string PackListNotes { get; set; }
        /// <summary>
        /// nvarchar(150)
        /// </summary>
        public string PackListNotes2 { get; set; }
        /// <summary>
        /// bit
        /// </summary>
        public bool PackListPrint { get; set; }
        /// <summary>
        /// nvarchar(50)
        /// </summary>
        public string RecordStatus { get; set; }
        /// <summary>
        /// nvarchar(50)
        /// </summary>
        public string LoadId { get; set; }
        /// <summary>
        /// int
        /// </summary>
        public Nullable<int> PalletQty { get; set; }
        /// <summary>
        /// int
        /// </summary>
        public Nullable<int> PieceQty { get; set; }
        /// <summary>
        /// bit
        /// </summary>
        public bool VoidIndicator { get; set; }
        /// <summary>
        /// nvarchar(10)
        /// </summary>
        public string FreightTerms { get; set; }
        /// <summary>
        /// nvarchar(20)
        /// </summary>
        public string LTLStatus { get; set; }
        /// <summary>
        /// nvarchar(20)
        /// </summary>
        public string TruckId { get; set; }
        /// <summary>
        /// nvarchar(320)
        /// </summary>
        public string Email1 { get; set; }
        /// <summary>
        /// nvarchar(320)
        /// </summary>
        public string Email2 { get; set; }
        /// <summary>
        /// nvarchar(320)
        /// </summary>
        public string Email3 { get; set; }
        /// <summary>
        /// nvarchar(320)
        /// </summary>
        public string Email4 { get; set; }
        /// <summary>
        /// nvarchar(320)
        /// </summary>
        public string Email5 { get; set; }
        /// <summary>
        /// nvarchar(255)
        /// </summary>
        public string PackListSubject { get; set; }
        /// <summary>
        /// decimal(18, 4)
        /// </summary>
        public Nullable<decimal> ShipmentAndHandlingPublishedCharge { get; set; }
        /// <summary>
        /// decimal(18, 4)
        /// </summary>
        public Nullable<decimal> ShipmentAndHandlingNegotiatedCharge { get; set; }
        /// <summary>
        /// nvarchar(50)
        /// </summary>
        public string Latitude { get; set; }
        /// <summary>
        /// nvarchar(50)
        /// </summary>
        public string Longitude { get; set; }
        /// <summary>
        /// bit
        /// </summary>
        public bool IsRecipientSigned { get; set; }
        /// <summary>
        /// varbinary(4000)
        /// </summary>
        public byte[] RecipientSignature { get; set; }
        /// <summary>
        /// nvarchar(512)
        /// </summary>
        public string POD_URL { get; set; }
        /// <summary>
        /// nvarchar(512)
        /// </summary>
        public string BOL_URL { get; set; }
        /// <summary>
        /// bit
        /// </summary>
        public bool IsTextNotify { get; set; }
        /// <summary>
        /// nvarchar(15)
        /// </summary>
        public string TextNotifyNumber { get; set; }
        /// <summary>
        /// nvarchar(200)
        /// </summary>
        public string TextMessage { get; set; }
        /// <summary>
        /// datetime
        /// </summary>
        public Nullable<DateTime> DeliveryDate { get; set; }
        /// <summary>
        /// nvarchar(50)
        /// </summary>
        public string AceNumber { get; set; }
        /// <summary>
        /// nvarchar(50)
        /// </summary>
        public string Custom1 { get; set; }
        /// <summary>
        /// nvarchar(50)
        /// </summary>
        public string Custom2 { get; set; }
        /// <summary>
        /// nvarchar(50)
        /// </summary>
        public string Custom3 { get; set; }
        /// <summary>
        /// nvarchar(50)
        /// </summary>
        public string Custom4 { get; set; }
        /// <summary>
        /// nvarchar(50)
        /// </summary>
        public string Custom5 { get; set; }
        /// <summary>
        /// nvarchar(50)
        /// </summary>
        public string Custom6 { get; set; }
        /// <summary>
        /// nvarchar(50)
        /// </summary>
        public string Custom7 { get; set; }
        /// <summary>
        /// nvarchar(50)
        /// </summary>
        public string Custom8 { get; set; }
        /// <summary>
        /// nvarchar(50)
        /// </summary>
        public string Custom9 { get; set; }
        /// <summary>
        /// nvarchar(50)
        /// </summary>
        public string Custom10 { get; set; }
        /// <summary>
        /// ntext
        /// </summary>
        public string HtmlContent1 { get; set; }
        /// <summary>
        /// ntext
        /// </summary>
        public string HtmlContent2 { get; set; }
        /// <summary>
        /// ntext
        /// </summary>
        public string HtmlContent3 { get; set; }
        /// <summary>
        /// ntext
        /// </summary>
        public string HtmlContent4 { get; set; }
        /// <summary>
        /// ntext
        /// </summary>
        public string HtmlContent5 { get; set; }
        /// <summary>
        /// ntext
        /// </summary>
        public string HtmlContent6 { get; set; }
        /// <summary>
        /// ntext
        /// </summary>
        public string HtmlContent7 { get; set; }
        /// <summary>
        /// ntext
        /// </summary>
        public string HtmlContent8 { get; set; }
        /// <summary>
        /// ntext
        /// </summary>
        public string HtmlContent9 { get; set; }
        /// <summary>
        /// ntext
        /// </summary>
        public string HtmlContent10 { get; set; }
        /// <summary>
        /// nvarchar(100)
        /// </summary>
        public string TrkCarrierStatus { get; set; }
        /// <summary>
        /// char(10)
        /// </summary>
        public string TrkStatus { get; set; }
        /// <summary>
        /// char(10)
        /// </summary>
        public string TrkSchedDelDate { get; set; }
        /// <summary>
        /// datetime
        /// </summary>
        public Nullable<DateTime> TrkQueryDate { get; set; }
        /// <summary>
        /// nvarchar(100)
        /// </summary>
        public string TrkCarrierActivity { get; set; }
        /// <summary>
        /// nvarchar(100)
        /// </summary>
        public string TrkCurrentLocation { get; set; }
        /// <summary>
        /// nvarchar(20)
        /// </summary>
        public string ExpDelDate { get; set; }
        /// <summary>
        /// nvarchar(20)
        /// </summary>
        public string ExpTranTime { get; set; }

        public List<EODShipmentByOrder> EODShipmentByOrderList { get; set; } = new List<EODShipmentByOrder>();


    }
}
