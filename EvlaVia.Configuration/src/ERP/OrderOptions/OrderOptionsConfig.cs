using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.ERP.OrderOptions.EmailNotifications;
using EvlaVia.Configuration.ERP.OrderOptions.GeneralSetup;
using EvlaVia.Configuration.ERP.OrderOptions.OrderProcessing;
using EvlaVia.Configuration.ERP.OrderOptions.SpecialFunctions;

namespace EvlaVia.Configuration.ERP.OrderOptions
{
    public partial class OrderOptionsConfig
    {
        public OrderOptionsConfig()
        {
            EmailNotifications = new EmailNotificationsConfig();
            GeneralSetup = new GeneralSetupConfig();
            OrderProcessing = new OrderProcessingConfig();
            SpecialFunctions = new SpecialFunctionsConfig();
        }

        public EmailNotificationsConfig EmailNotifications { get; set; }

        public GeneralSetupConfig GeneralSetup { get; set; }

        public OrderProcessingConfig OrderProcessing { get; set; }

        public SpecialFunctionsConfig SpecialFunctions { get; set; }
    }
}
