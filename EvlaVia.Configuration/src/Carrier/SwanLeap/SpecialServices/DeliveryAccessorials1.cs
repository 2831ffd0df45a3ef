/*
 * Holds four SwanLeap delivery accessorial settings as text under keys prefixed
 * EvneRoSpecialServicesDeliveryAccessorials1, read from and written to the shared Config key store
 * on every access.
 */
using System;

namespace EvlaVia.Configuration.Carrier.SwanLeap.SpecialServices
{
    public class DeliveryAccessorials1
    {
        /// <summary>
        /// Only the key text decides where a value is stored, so renaming a property keeps its
        /// data, while editing the key text does not.
        /// </summary>
        private String AppointmentRequiredIfPropName = "EvneRoSpecialServicesDeliveryAccessorials1AppointmentRequiredIf";
        public String AppointmentRequiredIf
        {
            // Empty string when unset; the text is not parsed into a flag here.
            get { return EvlaVia.Configuration.Config.GetKeyValue(AppointmentRequiredIfPropName, ""); }
            set { EvlaVia.Configuration.Config.SetKeyValue(AppointmentRequiredIfPropName, value, false); }
        }

        private String SortSegregateIfPropName = "EvneRoSpecialServicesDeliveryAccessorials1SortSegregateIf";
        public String SortSegregateIf
        {
            get { return EvlaVia.Configuration.Config.GetKeyValue(SortSegregateIfPropName, ""); }
            set { EvlaVia.Configuration.Config.SetKeyValue(SortSegregateIfPropName, value, false); }
        }

        private String InsideDeliveryIfPropName = "EvneRoSpecialServicesDeliveryAccessorials1InsideDeliveryIf";
        public String InsideDeliveryIf
        {
            // Passed through unchanged in both directions.
            get { return EvlaVia.Configuration.Config.GetKeyValue(InsideDeliveryIfPropName, ""); }
            set { EvlaVia.Configuration.Config.SetKeyValue(InsideDeliveryIfPropName, value, false); }
        }

        private String notifyConsigneeIfPropName = "EvneRoSpecialServicesDeliveryAccessorials1TradeShowDeliveryIf";
        public String NotifyConsigneeIf
        {
            // Read under the key held in notifyConsigneeIfPropName; the property name plays no
            // part in the lookup.
            get { return EvlaVia.Configuration.Config.GetKeyValue(notifyConsigneeIfPropName, ""); }
            set { EvlaVia.Configuration.Config.SetKeyValue(notifyConsigneeIfPropName, value, false); }
        }
    }
}
