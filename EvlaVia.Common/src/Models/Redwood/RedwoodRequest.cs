/*
 * Defines the object graph that XmlSerializer turns into a shipping-order document rooted at
 * redwoodXml, plus a small holder for execution and job ids. A caller fills one RedwoodXml, whose
 * ShippingOrderRequest owns references, stops, billing, items, handling units, notes and requested
 * services. Most nested objects and lists are created by property initializers, so callers can
 * assign into them at once. A non-null object is written as an element even when its fields are
 * empty. Properties with no XML attribute are written as elements named after the property.
 */
using System;
using System.Collections.Generic;

namespace EvlaVia.Common.Models.Redwood
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    [XmlRoot("redwoodXml")]
    public class RedwoodXml
    {
        /// <summary>
        /// The name given here is the exact tag written and read for this child, since
        /// ShippingOrderRequest declares no root name of its own.
        /// </summary>
        [XmlElement("shipppingOrderRequest")]
        public ShippingOrderRequest ShippingOrderRequest { get; set; } = new ShippingOrderRequest();
    }

    public class ShippingOrderRequest
    {
        public string Action { get; set; }

        [XmlElement(ElementName = "references")]
        public References References { get; set; } = new References();

        /// <summary>
        /// Each entry's runtime type picks its tag inside one stops wrapper, keeping list order: a
        /// Pickup becomes pickup and a Drop becomes drop. Only these two types are mapped as items,
        /// so entries should be Pickup or Drop rather than a bare Stop.
        /// </summary>
        [XmlArray("stops")]
        [XmlArrayItem("pickup", typeof(Pickup))]
        [XmlArrayItem("drop", typeof(Drop))]
        public List<Stop> Stops { get; set; } = new List<Stop>();

        public Billing Billing { get; set; } = new Billing();

        [XmlArray("items")]
        [XmlArrayItem("item")]
        public List<Item> Items { get; set; } = new List<Item>();

        [XmlArray("handlingUnits")]
        [XmlArrayItem("handlingUnit")]
        public List<HandlingUnit> HandlingUnits { get; set; } = new List<HandlingUnit>();

        public Notes Notes { get; set; } = new Notes();

        [XmlArray("requestedServices")]
        [XmlArrayItem("service")]
        public List<string> RequestedServices { get; set; } = new List<string>();
    }

    [XmlRoot(ElementName = "references")]
    public class References
    {
        [XmlElement(ElementName = "primaryReference")]
        public PrimaryReference PrimaryReference { get; set; } = new PrimaryReference();

        /// <summary>
        /// A plain XmlElement on a list writes each entry as a repeated reference element directly
        /// inside references, with no extra wrapper.
        /// </summary>
        [XmlElement(ElementName = "reference")]
        public List<Reference> Reference { get; set; } = new List<Reference>();
    }

    [XmlRoot(ElementName = "reference")]
    public class Reference
    {
        [XmlAttribute(AttributeName = "type")]
        public string type { get; set; }

        /// <summary>
        /// XmlText makes the value the element's text, while the type attribute sits on the same
        /// tag, so one entry becomes a single reference element.
        /// </summary>
        [XmlText]
        public string Text { get; set; }
    }

    [XmlRoot(ElementName = "primaryReference")]
    public class PrimaryReference
    {
        [XmlAttribute(AttributeName = "type")]
        public string Type { get; set; }

        [XmlText]
        public string Text { get; set; }
    }

    public class Location
    {
        /// <summary>
        /// Code and type are written as attributes on the location's own element; the remaining
        /// address fields become child elements named after each property.
        /// </summary>
        [XmlAttribute("locationCode")]
        public string LocationCode { get; set; }

        [XmlAttribute("locationType")]
        public string LocationType { get; set; }

        public string Name { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string PostalCode { get; set; }
        public string Country { get; set; }
        public ContactInformation ContactInformation { get; set; } = new ContactInformation();
    }

    public class Stop : Location
    {
        /// <summary>
        /// Unlike most nested objects this one is left null, so no Dates element is written unless
        /// a caller sets it.
        /// </summary>
        public Dates Dates { get; set; }
    }

    public class Dates
    {
        public string earliest { get; set; }
        public string latest { get; set; }
    }

    public class Pickup : Stop
    {
        /// <summary>
        /// A bool attribute is written as true or false and is present on every pickup, since a
        /// value type is never null.
        /// </summary>
        [XmlAttribute("residentialIndicator")]
        public bool ResidentialIndicator { get; set; }
    }

    public class Drop : Stop
    {
        [XmlAttribute("residentialIndicator")]
        public bool ResidentialIndicator { get; set; }
    }

    public class Carrier
    {
        public string CarrierSCAC { get; set; }
        public string CarrierName { get; set; }
    }

    public class Billing
    {
        public string PaymentTerms { get; set; }
        /// <summary>
        /// Reuses Location, so the bill-to party carries the same code and type attributes and
        /// address elements as a stop.
        /// </summary>
        public Location BillToAddress { get; set; } = new Location();
    }

    public class ContactInformation
    {
        [XmlAttribute("name")]
        public string Name { get; set; }

        [XmlAttribute("phone")]
        public string Phone { get; set; }

        [XmlAttribute("fax")]
        public string Fax { get; set; }

        [XmlAttribute("email")]
        public string Email { get; set; }
    }

    public class Item
    {
        public Weight Weight { get; set; } = new Weight();
        public Quantity Quantity { get; set; } = new Quantity();
        public string Id { get; set; }
        public string Description { get; set; }
        public string FreightClass { get; set; }
        public string NmfcCode { get; set; }
        public Dimensions Dimensions { get; set; } = new Dimensions();
        /// <summary>
        /// Cube is a double, while Weight, Quantity and each Dimension carry int text, so
        /// fractional measurements can only be expressed here.
        /// </summary>
        public double Cube { get; set; }

        public string DistributorPartNumber { get; set; }
        public string ManufacturerPartNumber { get; set; }
        public string CustomerPartNumber { get; set; }
        public bool IsHazardous { get; set; }
    }

    public class Weight
    {
        [XmlAttribute("uom")]
        public string Uom { get; set; }

        [XmlText]
        public int Value { get; set; }
    }

    public class Quantity
    {
        [XmlAttribute("uom")]
        public string Uom { get; set; }

        [XmlText]
        public int Value { get; set; }
    }

    public class Dimensions
    {
        /// <summary>
        /// Each entry becomes a dimension element inside the item's Dimensions element, with type
        /// and uom attributes and the integer as text.
        /// </summary>
        [XmlElement("dimension")]
        public List<Dimension> Dimension { get; set; } = new List<Dimension>();
    }

    public class Dimension
    {
        [XmlAttribute("type")]
        public string Type { get; set; }

        [XmlAttribute("uom")]
        public string Uom { get; set; }

        [XmlText]
        public int Value { get; set; }
    }






    /// <summary>
    /// Inherits every Item field, so a handling unit is written with the same child elements as an
    /// item, under the handlingUnit tag chosen by the list.
    /// </summary>
    public class HandlingUnit : Item
    {
        public bool IsHazardous { get; set; }
    }

    public class Notes
    {
        [XmlElement("toCarrier")]
        public string ToCarrier { get; set; }

        [XmlElement("internal")]
        public string Internal { get; set; }
    }


    /// <summary>
    /// Sits outside the redwoodXml graph and has no XML attributes, so its members keep their names
    /// exactly as written.
    /// </summary>
    public class ShipmentResponse
    {
        public Metadata metadata { get; set; }
    }
    public class Metadata
    {
        public string execution_id { get; set; }
        public string job_id { get; set; }
    }


}
