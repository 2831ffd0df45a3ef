/*
 * Holds one shipment built from one or more orders and carries it to the shipping code. Only the
 * flags, carrier, status and ids are stored as ShipRequest columns; addresses, parcels,
 * international data and shipment details live in NotMapped properties. InitializeForTransaction
 * prepares a request: it may reset those objects through InitializeObjects, copies the first
 * order's ids and PO numbers into ShipmentInformation, joins all orders' ids and PO numbers with
 * slashes, and sets the charge totals. ERPEntities and AddObjectAtCurrentIteration read and write
 * the entity list of the first order, and the computed properties total value and weight over
 * Orders.
 */
using EvlaVia.Common.Enums;
using System;
using EvlaVia.Configuration.Entities.Partials.Interfaces;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Web.Script.Serialization;
using EvlaVia.Configuration.Entities.Partials.Extensions;
using EvlaVia.Configuration.Entities.EvlaViaDB;

namespace EvlaVia.Configuration.Entities
{
    /// <summary>
    ///     The Shipping Information class that is passed to the Shipping managers
    ///     To create a label - When a shipment is done.
    /// </summary>
    /// <history>
    ///     Initial release for EvlaVia v7.0
    ///     Includes Class to Pass For Shipping, and Class to Pass for Pack
    /// </history>
    [Table("ShipRequest")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [Serializable]
    public class ShipRequest : TransactionBaseEntity,IExtension
    {      
        #region Constructors
        /// <summary>
        ///     Standard constructor.
        /// </summary>
        public ShipRequest()
        {
        }
        #endregion

        #region METHODS 
        /// <summary>
        /// Initializes the datamembers
        /// </summary>
        /// <history>
        ///     06 Jun 2016 - Initial release.
        /// </history>
        public void InitializeObjects()
        {
            // Replaces each sub-object with a fresh, empty instance and sets Carrier to Unknown;
            // BatchItems, ShipTos and ShipmentInformations are not touched here.
            ASN = new SLASN();
            ShipFrom = new SLShipFrom();
            ShipTo = new ShipTo();
            ShipmentInformation = new ShipmentInformation();
            Carrier = Carriers.Unknown.ToString();
            InternationalDocumentation = new SLInternationalDocumentation();
            InternationalCompliance = new InternationalCompliance();
            InternationalGoods = new List<SLInternationalGood>();
            Parcels = new List<Parcel>();
            Importer = new Importer();
        }

        /// <summary>
        /// Initializes the necessary data for a single shipment
        /// to be processed correctly
        /// </summary>
        /// <history>
        ///     06 Jun 2016 - Initial release.
        /// </history>
        public void InitializeForTransaction()
        {
            // EDI, packing-program and DataScope shipments keep the objects they already carry;
            // any other request is reset, so data set on those objects earlier is discarded.
            if ( this.IsEdiShipment == false
                && this.IsPackingProgramShipment == false
                && this.IsDataScopeShipment == false)
            {
                this.InitializeObjects();
            }
            // From here on ShipmentInformation must be non-null, which for the three exempt kinds
            // means the caller has already set it.
            if (ParentOrder != null)
            {
                ShipmentInformation.ParentOrderId = ParentOrder.OrderId;
                ShipmentInformation.ParentPoNumber1 = this.ParentOrder.PoNumber1;
                ShipmentInformation.ParentPoNumber2 = this.ParentOrder.PoNumber2;
                ShipmentInformation.ParentCustomerNumber = this.ParentOrder.CustomerNumber;
            }
            // Both steps read Orders, and InitializePONumbers appends to the current values of the
            // Multi fields rather than replacing them.
            this.InitializePONumbers();
            this.GetCumulativeFields();
        }

        /// <summary>
        /// Sets goods charge, invoice charge and goods cost to the same sum of OrderedValue over
        /// all orders, converted to double; with no orders each total is 0.
        /// </summary>
        private void GetCumulativeFields()
        {
            this.ShipmentInformation.ShipTotalGoodsCharge = Convert.ToDouble(this.Orders.Select(p => p.OrderedValue).Sum());
            this.ShipmentInformation.ShipTotalInvoiceCharge = Convert.ToDouble(this.Orders.Select(p => p.OrderedValue).Sum());
            this.ShipmentInformation.ShipTotalGoodsCost = Convert.ToDouble(this.Orders.Select(p => p.OrderedValue).Sum());
        }

        /// <summary>
        /// Joins order ids and PO numbers with slashes. For orders "00123" (PO1 "A") and "0456"
        /// (PO1 blank), MultiOrderId gains "123/456" and MultiPoNumber1 gets "A/", which the trim
        /// below turns into "A".
        /// </summary>
        private void InitializePONumbers() 
        {
            int noOfTransactionInstances = 1;
            string commaValue = string.Empty;
            foreach (Order order in Orders)
            {
                // The separator is "/" for every order except the last, which
                // noOfTransactionInstances detects by the order's position.
                commaValue = noOfTransactionInstances < this.Orders.Count ? "/" : "";
                // Leading zeros are removed, so an id made only of zeros adds an empty segment.
                ShipmentInformation.MultiOrderId += order.OrderId.TrimStart("0".ToCharArray()) + commaValue;
                if (!(string.IsNullOrWhiteSpace(order.PoNumber1)))
                {
                    ShipmentInformation.MultiPoNumber1 += order.PoNumber1.Trim() + commaValue;
                }
                if (!(string.IsNullOrWhiteSpace(order.PoNumber2)))
                {
                    ShipmentInformation.MultiPoNumber2 += order.PoNumber2.Trim() + commaValue;
                }
                ++noOfTransactionInstances;
            }
            // A blank PO on the last order leaves the previous separator dangling, and trimming
            // slashes from both ends removes it. MultiOrderId needs no trim here because every
            // order adds an id segment.
            if (!(string.IsNullOrWhiteSpace(this.ShipmentInformation.MultiPoNumber1)))
            {
                this.ShipmentInformation.MultiPoNumber1 = this.ShipmentInformation.MultiPoNumber1.Trim("/".ToCharArray());
            }
            if (!(string.IsNullOrWhiteSpace(this.ShipmentInformation.MultiPoNumber2)))
            {
                this.ShipmentInformation.MultiPoNumber2 = this.ShipmentInformation.MultiPoNumber2.Trim("/".ToCharArray());
            }
        }
       
        /// <summary>
        /// Keeps at most one entry per entityName: every existing entry with that name is removed
        /// before the new one is added. ToList copies the matches first, so the list is not changed
        /// while it is being enumerated. Through ERPEntities, the entries land on the first order,
        /// which is created if there is none.
        /// </summary>
        public void AddObjectAtCurrentIteration(string entityName, object entity, EvlaViaEntityType type = EvlaViaEntityType.EvlaVia)
        {
            foreach (EvlaViaEntity evlaViaentity in this.ERPEntities.Where(p => p.EntityName == entityName).ToList())
            {
                this.ERPEntities.Remove(evlaViaentity);
            }
            this.ERPEntities.Add(new EvlaViaEntity(type) { EntityName = entityName, EntityObject = entity });
        }
        #endregion METHODS

        #region Properties
        [Key]
        public long Id { get; set; }       
        
        public bool IsInternational { get; set; }
        public bool IsMultiOrder { get; set; }

        [StringLength(100)]
        public string Carrier { get; set; }

        [StringLength(50)]
        public string Status { get; set; }
        public int? NumberOfParcels { get; set; }
        public bool IsBoxBatchTransaction { get; set; }
        public bool IsVoid { get; set; }
        public bool IsBulkShipment { get; set; }
        public string BulkShipmentId { get; set; }
        public string BulkShipmentProgram { get; set; }
        public bool IsCrossBorder { get; set; }
        public bool IsReturnShipment { get; set; }
        public bool IsRateShop { get; set; }
        public long? SLCShipmentInformationId { get; set; }
        public bool IsAutomatedShipping { get; set; }
        public bool IsFedExCrossBorderConsolidation { get; set; }
        public bool IsParcelCreation { get; set; }


        #region Not Mapped Properties

        /// <summary>
        /// The NotMapped properties from here on have no columns; they exist only in memory and are
        /// not restored when the request is loaded from the database.
        /// </summary>
        [NotMapped]
        public bool IsCarrierOverride { get; set; }

        [NotMapped]
        public string NextCaseNumber { get; set; }

        /// <summary>
        /// One of three flags that make InitializeForTransaction keep the existing sub-objects
        /// instead of resetting them.
        /// </summary>
        [NotMapped]
        public bool IsEdiShipment { get; set; }

        [NotMapped]
        public bool IsPackingProgramShipment { get; set; }

        [NotMapped]
        public bool IsDataScopeShipment { get; set; }

        [NotMapped]
        public bool IsCancelled { get; set; }

        [NotMapped]
        public bool IsPending { get; set; }

        [NotMapped]
        public bool IsVirtual { get; set; }

        [NotMapped]
        public bool IsComposedByFormula { get; set; }

        [NotMapped]
        public bool IsAutomatedShippingGeneric { get; set; }

        [NotMapped]
        public bool IsReShip { get; set; }

        [NotMapped]
        public string ErrorMessage { get; set; }

        [NotMapped]
        public string CustomField { get; set; }

        /// <summary>
        /// Defaults to true, so it stays on unless a caller sets it to false.
        /// </summary>
        [NotMapped]
        public bool IsRunERPResultsReporter { get; set; } = true;

        /// <summary>
        /// Starts as the name of AutoShipmentFailedSource.NOTSTARTED, held as a string rather than
        /// the enum.
        /// </summary>
        [NotMapped]
        public string Source { get; set; } = AutoShipmentFailedSource.NOTSTARTED.ToString();

        [NotMapped]
        public SLASN ASN { get; set; }

        [NotMapped]
        public InternationalCompliance InternationalCompliance { get; set; }

        [NotMapped]
        public SLInternationalDocumentation InternationalDocumentation { get; set; }

        [NotMapped]
        public List<SLInternationalGood> InternationalGoods { get; set; }

        [NotMapped]
        public List<Parcel> Parcels { get; set; }

        [NotMapped]
        public List<BatchItem> BatchItems { get; set; }

        [NotMapped]
        public SLShipFrom ShipFrom { get; set; }

        [NotMapped]
        public ShipTo ShipTo { get; set; }

        [NotMapped]
        public List<ShipTo> ShipTos { get; set; }

        [NotMapped]
        public ShipmentInformation ShipmentInformation { get; set; }

        [NotMapped]
        public List<ShipmentInformation> ShipmentInformations { get; set; }

        [NotMapped]
        public CarrierService CarrierService { get; set; }

        [NotMapped]
        [ScriptIgnore]
        public CountryCode CountryCode { get; set; }
        [NotMapped]
        public CarrierVoid CarrierVoid { get; set; }
        [NotMapped]
        public Importer Importer { get; set; }

        [NotMapped]
        public object CarrierApiRequestModel { get; set; }

        /// <summary>
        /// Returns a new List built from Orders, or an empty list when Orders is null, so callers
        /// can enumerate it without a null check.
        /// </summary>
        [NotMapped]
        [ScriptIgnore]
        public List<Order> OrdersList
        {
            get
            {
                if (this.Orders != null)
                {
                    return this.Orders.ToList();
                }
                return new List<Order>();
            }
        }

        /// <summary>
        /// Returns the first order, or null when there are none; InitializeForTransaction and
        /// ERPEntities treat this order as the parent.
        /// </summary>
        [NotMapped]
        [ScriptIgnore]
        public Order ParentOrder
        {
            get 
            {
                if (this.Orders.Count < 1)
                {
                    return null;
                }
                return this.Orders.FirstOrDefault();
            }
        }

        /// <summary>
        /// Sums OrdTotalGoodsCharge over all orders, skipping nulls: 10.50, null and 4 give 14.50,
        /// and an empty Orders gives 0.
        /// </summary>
        [NotMapped]
        [ScriptIgnore]
        public decimal ShipmentValue
        {
            get
            {
                decimal shipmentValue = default(decimal);
                foreach (Order order in this.Orders)
                {
                    if (order.OrdTotalGoodsCharge.HasValue)
                    {
                        shipmentValue += order.OrdTotalGoodsCharge.Value;
                    }
                }
                
                return shipmentValue;
            }
        }

        /// <summary>
        /// Adds OrderWeight for each order, counting null as zero, so weights 2.5, null and 1 total
        /// 3.5.
        /// </summary>
        [NotMapped]
        [ScriptIgnore]
        public decimal ShipmentWeight
        {
            get
            {
                decimal totalWeight = default(decimal);
                foreach (Order order in this.Orders)
                {
                    totalWeight += order.OrderWeight.HasValue ? order.OrderWeight.Value : decimal.Zero;
                }
                return totalWeight;
            }
        }

        [NotMapped]
        public bool ShowGenericWindow
        {
            get; set;
        }

        /// <summary>
        /// True only when both countries are present and differ ignoring case: "US" against "us"
        /// gives false, while "CA" against "US" gives true.
        /// </summary>
        [NotMapped]
        public bool IsHybrid
        {
            get
            {
                if( ShipTo == null || ShipmentInformation == null)
                {
                    return false;
                }
                if( string.IsNullOrWhiteSpace(ShipTo.CountryCodeIso) 
                    || string.IsNullOrWhiteSpace(ShipmentInformation.DestinationCountry) )
                {
                    return false;
                }
                return ShipTo.CountryCodeIso.ToLower() != ShipmentInformation.DestinationCountry.ToLower();
            }
        }

        #endregion Not Mapped Properties

        #endregion

        #region One to Many Relationships

        #region Order
        /// <summary>
        /// Pairs with the ShipRequest navigation on Order and starts as an empty list, so a new
        /// request has zero orders rather than null.
        /// </summary>
        [InverseProperty("ShipRequest")]
        [ScriptIgnore]
        public virtual ICollection<Order> Orders { get; set; } = new List<Order>();
        #endregion Order

        /// <summary>
        /// Makes sure Orders holds at least one order, adding an empty one with a new entity list
        /// if needed, then returns that first order's list, so merely reading this property can add
        /// an order to the request.
        /// </summary>
        [NotMapped]
        [ScriptIgnore]
        public List<EvlaViaEntity> ERPEntities
        {
            get
            {
                if(Orders==null)
                {
                    Orders = new List<Order>();
                }
                if (Orders.Count<1)
                {                    
                    Orders.Add(new Order
                    {  
                        ERPEntities= new List<EvlaViaEntity>()
                    });
                }

                return this.ParentOrder.ERPEntities;

            }
        }

        /// <summary>
        /// Holds a separate Order instance, not one of Orders, until a caller assigns one.
        /// </summary>
        [NotMapped]
        [ScriptIgnore]
        public Order CurrentOrder { get; set; } = new Order();

        /// <summary>
        /// This is a field, not a property, and Entity Framework maps only properties, so it never
        /// becomes a column whatever its attribute says.
        /// </summary>
        [NotMapped]
        public List<OrderDetail> ShipmentDetails = new List<OrderDetail>();

        /// <summary>
        /// These SLC members start as empty instances, so reading them needs no null check unless a
        /// caller replaces them.
        /// </summary>
        [NotMapped]
        public SLCShipmentInformation SLCShipmentInformation { get; set; } = new SLCShipmentInformation();

        [NotMapped]
        public List<SLCShipmentPackageContent> SLCShipmentPackageContents { get; set; } = new List<SLCShipmentPackageContent>();

        [NotMapped]
        public List<SLCShipmentInformation> SLCShipmentInformations { get; set; } = new List<SLCShipmentInformation>();

        [NotMapped]
        public List<ERPEntity> Entities { get; set; } = new List<ERPEntity>();

        #endregion One to Many Relationships
    }
}
