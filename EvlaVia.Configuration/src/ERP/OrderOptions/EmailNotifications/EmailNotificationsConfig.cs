using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.ERP.OrderOptions.EmailNotifications
{
    public partial class EmailNotificationsConfig
    {
        public string EmailAddress1
        {
            get { return Config.GetKeyValue("OrderOptionsEmailNotificationsEmailAddress1", ""); }
            set { Config.SetKeyValue("OrderOptionsEmailNotificationsEmailAddress1", value, false); }
        }

        public string EmailAddress2
        {
            get { return Config.GetKeyValue("OrderOptionsEmailNotificationsEmailAddress2", ""); }
            set { Config.SetKeyValue("OrderOptionsEmailNotificationsEmailAddress2", value, false); }
        }

        public string EmailAddress3
        {
            get { return Config.GetKeyValue("OrderOptionsEmailNotificationsEmailAddress3", ""); }
            set { Config.SetKeyValue("OrderOptionsEmailNotificationsEmailAddress3", value, false); }
        }

        public string EmailAddress4
        {
            get { return Config.GetKeyValue("OrderOptionsEmailNotificationsEmailAddress4", ""); }
            set { Config.SetKeyValue("OrderOptionsEmailNotificationsEmailAddress4", value, false); }
        }

        public string EmailAddress5
        {
            get { return Config.GetKeyValue("OrderOptionsEmailNotificationsEmailAddress5", ""); }
            set { Config.SetKeyValue("OrderOptionsEmailNotificationsEmailAddress5", value, false); }
        }

        public string FailedEmailAddress
        {
            get { return Config.GetKeyValue("OrderOptionsEmailNotificationsFailedEmailAddress", ""); }
            set { Config.SetKeyValue("OrderOptionsEmailNotificationsFailedEmailAddress", value, false); }
        }

        public bool IsDeliveryNotify1
        {
            get { return Config.GetKeyValue("OrderOptionsEmailNotificationsIsDeliveryNotify1", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("OrderOptionsEmailNotificationsIsDeliveryNotify1", value.ToString(), false); }
        }

        public bool IsDeliveryNotify2
        {
            get { return Config.GetKeyValue("OrderOptionsEmailNotificationsIsDeliveryNotify2", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("OrderOptionsEmailNotificationsIsDeliveryNotify2", value.ToString(), false); }
        }

        public bool IsDeliveryNotify3
        {
            get { return Config.GetKeyValue("OrderOptionsEmailNotificationsIsDeliveryNotify3", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("OrderOptionsEmailNotificationsIsDeliveryNotify3", value.ToString(), false); }
        }

        public bool IsDeliveryNotify4
        {
            get { return Config.GetKeyValue("OrderOptionsEmailNotificationsIsDeliveryNotify4", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("OrderOptionsEmailNotificationsIsDeliveryNotify4", value.ToString(), false); }
        }

        public bool IsDeliveryNotify5
        {
            get { return Config.GetKeyValue("OrderOptionsEmailNotificationsIsDeliveryNotify5", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("OrderOptionsEmailNotificationsIsDeliveryNotify5", value.ToString(), false); }
        }

        public bool IsExceptionNotify1
        {
            get { return Config.GetKeyValue("OrderOptionsEmailNotificationsIsExceptionNotify1", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("OrderOptionsEmailNotificationsIsExceptionNotify1", value.ToString(), false); }
        }

        public bool IsExceptionNotify2
        {
            get { return Config.GetKeyValue("OrderOptionsEmailNotificationsIsExceptionNotify2", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("OrderOptionsEmailNotificationsIsExceptionNotify2", value.ToString(), false); }
        }

        public bool IsExceptionNotify3
        {
            get { return Config.GetKeyValue("OrderOptionsEmailNotificationsIsExceptionNotify3", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("OrderOptionsEmailNotificationsIsExceptionNotify3", value.ToString(), false); }
        }

        public bool IsExceptionNotify4
        {
            get { return Config.GetKeyValue("OrderOptionsEmailNotificationsIsExceptionNotify4", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("OrderOptionsEmailNotificationsIsExceptionNotify4", value.ToString(), false); }
        }

        public bool IsExceptionNotify5
        {
            get { return Config.GetKeyValue("OrderOptionsEmailNotificationsIsExceptionNotify5", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("OrderOptionsEmailNotificationsIsExceptionNotify5", value.ToString(), false); }
        }

        public bool IsFixedMemo
        {
            get { return Config.GetKeyValue("OrderOptionsEmailNotificationsIsFixedMemo", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("OrderOptionsEmailNotificationsIsFixedMemo", value.ToString(), false); }
        }

        public bool IsInTransitNotify1
        {
            get { return Config.GetKeyValue("OrderOptionsEmailNotificationsIsInTransitNotify1", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("OrderOptionsEmailNotificationsIsInTransitNotify1", value.ToString(), false); }
        }

        public bool IsInTransitNotify2
        {
            get { return Config.GetKeyValue("OrderOptionsEmailNotificationsIsInTransitNotify2", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("OrderOptionsEmailNotificationsIsInTransitNotify2", value.ToString(), false); }
        }

        public bool IsInTransitNotify3
        {
            get { return Config.GetKeyValue("OrderOptionsEmailNotificationsIsInTransitNotify3", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("OrderOptionsEmailNotificationsIsInTransitNotify3", value.ToString(), false); }
        }

        public bool IsInTransitNotify4
        {
            get { return Config.GetKeyValue("OrderOptionsEmailNotificationsIsInTransitNotify4", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("OrderOptionsEmailNotificationsIsInTransitNotify4", value.ToString(), false); }
        }

        public bool IsInTransitNotify5
        {
            get { return Config.GetKeyValue("OrderOptionsEmailNotificationsIsInTransitNotify5", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("OrderOptionsEmailNotificationsIsInTransitNotify5", value.ToString(), false); }
        }

        public bool IsPackList1
        {
            get { return Config.GetKeyValue("OrderOptionsEmailNotificationsIsPackList1", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("OrderOptionsEmailNotificationsIsPackList1", value.ToString(), false); }
        }

        public bool IsPackList2
        {
            get { return Config.GetKeyValue("OrderOptionsEmailNotificationsIsPackList2", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("OrderOptionsEmailNotificationsIsPackList2", value.ToString(), false); }
        }

        public bool IsPackList3
        {
            get { return Config.GetKeyValue("OrderOptionsEmailNotificationsIsPackList3", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("OrderOptionsEmailNotificationsIsPackList3", value.ToString(), false); }
        }

        public bool IsPackList4
        {
            get { return Config.GetKeyValue("OrderOptionsEmailNotificationsIsPackList4", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("OrderOptionsEmailNotificationsIsPackList4", value.ToString(), false); }
        }

        public bool IsPackList5
        {
            get { return Config.GetKeyValue("OrderOptionsEmailNotificationsIsPackList5", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("OrderOptionsEmailNotificationsIsPackList5", value.ToString(), false); }
        }

        public bool IsShipNotify1
        {
            get { return Config.GetKeyValue("OrderOptionsEmailNotificationsIsShipNotify1", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("OrderOptionsEmailNotificationsIsShipNotify1", value.ToString(), false); }
        }

        public bool IsShipNotify2
        {
            get { return Config.GetKeyValue("OrderOptionsEmailNotificationsIsShipNotify2", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("OrderOptionsEmailNotificationsIsShipNotify2", value.ToString(), false); }
        }

        public bool IsShipNotify3
        {
            get { return Config.GetKeyValue("OrderOptionsEmailNotificationsIsShipNotify3", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("OrderOptionsEmailNotificationsIsShipNotify3", value.ToString(), false); }
        }

        public bool IsShipNotify4
        {
            get { return Config.GetKeyValue("OrderOptionsEmailNotificationsIsShipNotify4", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("OrderOptionsEmailNotificationsIsShipNotify4", value.ToString(), false); }
        }

        public bool IsShipNotify5
        {
            get { return Config.GetKeyValue("OrderOptionsEmailNotificationsIsShipNotify5", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("OrderOptionsEmailNotificationsIsShipNotify5", value.ToString(), false); }
        }

        public string Memo
        {
            get { return Config.GetKeyValue("OrderOptionsEmailNotificationsMemo", ""); }
            set { Config.SetKeyValue("OrderOptionsEmailNotificationsMemo", value, false); }
        }

        public string PackListSubjectLine
        {
            get { return Config.GetKeyValue("OrderOptionsEmailNotificationsPackListSubjectLine", ""); }
            set { Config.SetKeyValue("OrderOptionsEmailNotificationsPackListSubjectLine", value, false); }
        }

        public string SubjectLine
        {
            get { return Config.GetKeyValue("OrderOptionsEmailNotificationsSubjectLine", ""); }
            set { Config.SetKeyValue("OrderOptionsEmailNotificationsSubjectLine", value, false); }
        }
    }
}
