namespace EvlaVia.Library.PurolatorService.Sandbox {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://PurolatorServices.com/", ConfigurationName="PurolatorService.Sandbox.ShippingServicesV3Soap")]
    public interface ShippingServicesV3Soap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/GetRates", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResponseBase))]
        OrderResponseV3 GetRates(OrderRequestV3 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/GetRates", ReplyAction="*")]
        System.Threading.Tasks.Task<OrderResponseV3> GetRatesAsync(OrderRequestV3 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/AddOrder", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResponseBase))]
        OrderResponseV3 AddOrder(OrderRequestV3 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/AddOrder", ReplyAction="*")]
        System.Threading.Tasks.Task<OrderResponseV3> AddOrderAsync(OrderRequestV3 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/AddOrGetOrder", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResponseBase))]
        OrderResponseV3 AddOrGetOrder(OrderRequestV3 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/AddOrGetOrder", ReplyAction="*")]
        System.Threading.Tasks.Task<OrderResponseV3> AddOrGetOrderAsync(OrderRequestV3 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/AddOrderWithRates", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResponseBase))]
        OrderResponseV3 AddOrderWithRates(OrderRequestV3 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/AddOrderWithRates", ReplyAction="*")]
        System.Threading.Tasks.Task<OrderResponseV3> AddOrderWithRatesAsync(OrderRequestV3 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/AddPackageContainer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResponseBase))]
        PackageContainerResponse AddPackageContainer(AddPackageContainerRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/AddPackageContainer", ReplyAction="*")]
        System.Threading.Tasks.Task<PackageContainerResponse> AddPackageContainerAsync(AddPackageContainerRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/GetPackageContainer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResponseBase))]
        PackageContainerResponse GetPackageContainer(GetPackageContainerRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/GetPackageContainer", ReplyAction="*")]
        System.Threading.Tasks.Task<PackageContainerResponse> GetPackageContainerAsync(GetPackageContainerRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/AddContainers", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResponseBase))]
        ContainersResponse AddContainers(ContainersRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/AddContainers", ReplyAction="*")]
        System.Threading.Tasks.Task<ContainersResponse> AddContainersAsync(ContainersRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/AddPackagesToContainer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResponseBase))]
        ContainerResponse AddPackagesToContainer(PackageContainerRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/AddPackagesToContainer", ReplyAction="*")]
        System.Threading.Tasks.Task<ContainerResponse> AddPackagesToContainerAsync(PackageContainerRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/RemovePackagesFromContainer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResponseBase))]
        ContainerResponse RemovePackagesFromContainer(PackageContainerRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/RemovePackagesFromContainer", ReplyAction="*")]
        System.Threading.Tasks.Task<ContainerResponse> RemovePackagesFromContainerAsync(PackageContainerRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/AddPalletsToContainer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResponseBase))]
        ContainerResponseLTL AddPalletsToContainer(LTLPalletContainerRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/AddPalletsToContainer", ReplyAction="*")]
        System.Threading.Tasks.Task<ContainerResponseLTL> AddPalletsToContainerAsync(LTLPalletContainerRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/RemovePalletsFromContainer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResponseBase))]
        ContainerResponseLTL RemovePalletsFromContainer(LTLPalletContainerRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/RemovePalletsFromContainer", ReplyAction="*")]
        System.Threading.Tasks.Task<ContainerResponseLTL> RemovePalletsFromContainerAsync(LTLPalletContainerRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/AddContainersToContainer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResponseBase))]
        ContainerResponse AddContainersToContainer(ParentChildContainerRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/AddContainersToContainer", ReplyAction="*")]
        System.Threading.Tasks.Task<ContainerResponse> AddContainersToContainerAsync(ParentChildContainerRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/RemoveContainersFromContainer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResponseBase))]
        ContainerResponse RemoveContainersFromContainer(ParentChildContainerRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/RemoveContainersFromContainer", ReplyAction="*")]
        System.Threading.Tasks.Task<ContainerResponse> RemoveContainersFromContainerAsync(ParentChildContainerRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/GetContainer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResponseBase))]
        ContainerResponse GetContainer(GetContainerRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/GetContainer", ReplyAction="*")]
        System.Threading.Tasks.Task<ContainerResponse> GetContainerAsync(GetContainerRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/GetContainerLabels", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResponseBase))]
        ContainerLabelsResponse GetContainerLabels(GetContainerLabelsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/GetContainerLabels", ReplyAction="*")]
        System.Threading.Tasks.Task<ContainerLabelsResponse> GetContainerLabelsAsync(GetContainerLabelsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/ModifyContainer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResponseBase))]
        ContainerResponse ModifyContainer(ContainerRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/ModifyContainer", ReplyAction="*")]
        System.Threading.Tasks.Task<ContainerResponse> ModifyContainerAsync(ContainerRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/AddLTLOrder", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResponseBase))]
        LTLOrderResponse AddLTLOrder(LTLOrderRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/AddLTLOrder", ReplyAction="*")]
        System.Threading.Tasks.Task<LTLOrderResponse> AddLTLOrderAsync(LTLOrderRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/AddLTLOrderV3", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResponseBase))]
        LTLOrderResponseV3 AddLTLOrderV3(LTLOrderRequestV3 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/AddLTLOrderV3", ReplyAction="*")]
        System.Threading.Tasks.Task<LTLOrderResponseV3> AddLTLOrderV3Async(LTLOrderRequestV3 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/UpdateOrder", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResponseBase))]
        UpdateOrderResponse UpdateOrder(UpdateOrderRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/UpdateOrder", ReplyAction="*")]
        System.Threading.Tasks.Task<UpdateOrderResponse> UpdateOrderAsync(UpdateOrderRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/AddPackage", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResponseBase))]
        AddPackageResponse AddPackage(AddPackageRequestV3 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/AddPackage", ReplyAction="*")]
        System.Threading.Tasks.Task<AddPackageResponse> AddPackageAsync(AddPackageRequestV3 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/AddItem", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResponseBase))]
        AddItemResponse AddItem(AddItemRequestV3 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/AddItem", ReplyAction="*")]
        System.Threading.Tasks.Task<AddItemResponse> AddItemAsync(AddItemRequestV3 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/GetOrderStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResponseBase))]
        OrderResponseV3 GetOrderStatus(CredentialInfo credentials, string orderNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/GetOrderStatus", ReplyAction="*")]
        System.Threading.Tasks.Task<OrderResponseV3> GetOrderStatusAsync(CredentialInfo credentials, string orderNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/GetLabel", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResponseBase))]
        LabelResponse GetLabel(LabelRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/GetLabel", ReplyAction="*")]
        System.Threading.Tasks.Task<LabelResponse> GetLabelAsync(LabelRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/GetLabelV3", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResponseBase))]
        LabelResponseV3 GetLabelV3(LabelRequestV3 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/GetLabelV3", ReplyAction="*")]
        System.Threading.Tasks.Task<LabelResponseV3> GetLabelV3Async(LabelRequestV3 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/GetLabelMultiPage", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResponseBase))]
        LabelResponseMultiPage GetLabelMultiPage(LabelRequestMultiPage request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/GetLabelMultiPage", ReplyAction="*")]
        System.Threading.Tasks.Task<LabelResponseMultiPage> GetLabelMultiPageAsync(LabelRequestMultiPage request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/GetLTLLabel", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResponseBase))]
        LTLLabelResponse GetLTLLabel(LTLLabelRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/GetLTLLabel", ReplyAction="*")]
        System.Threading.Tasks.Task<LTLLabelResponse> GetLTLLabelAsync(LTLLabelRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/GetLTLLabelMultiPage", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResponseBase))]
        LTLLabelResponseMultiPage GetLTLLabelMultiPage(LTLLabelRequestMultiPage request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/GetLTLLabelMultiPage", ReplyAction="*")]
        System.Threading.Tasks.Task<LTLLabelResponseMultiPage> GetLTLLabelMultiPageAsync(LTLLabelRequestMultiPage request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/GetZPLInitializationImages", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResponseBase))]
        ZPLInitializationResponse GetZPLInitializationImages(CredentialInfo request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/GetZPLInitializationImages", ReplyAction="*")]
        System.Threading.Tasks.Task<ZPLInitializationResponse> GetZPLInitializationImagesAsync(CredentialInfo request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/ShipmentVerification", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResponseBase))]
        PackageListResponse ShipmentVerification(PackageListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/ShipmentVerification", ReplyAction="*")]
        System.Threading.Tasks.Task<PackageListResponse> ShipmentVerificationAsync(PackageListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/VoidPackages", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResponseBase))]
        PackageListResponse VoidPackages(PackageListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/VoidPackages", ReplyAction="*")]
        System.Threading.Tasks.Task<PackageListResponse> VoidPackagesAsync(PackageListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/VoidOrders", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResponseBase))]
        OrderListResponse VoidOrders(OrderListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/VoidOrders", ReplyAction="*")]
        System.Threading.Tasks.Task<OrderListResponse> VoidOrdersAsync(OrderListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/Closeout", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResponseBase))]
        CloseoutResponse Closeout(CloseoutRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/Closeout", ReplyAction="*")]
        System.Threading.Tasks.Task<CloseoutResponse> CloseoutAsync(CloseoutRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/CloseoutV3", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResponseBase))]
        CloseoutResponseV3 CloseoutV3(CloseoutRequestV3 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/CloseoutV3", ReplyAction="*")]
        System.Threading.Tasks.Task<CloseoutResponseV3> CloseoutV3Async(CloseoutRequestV3 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/CloseoutWithLTL", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResponseBase))]
        CloseoutResponseLTL CloseoutWithLTL(CloseoutRequestLTL request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/CloseoutWithLTL", ReplyAction="*")]
        System.Threading.Tasks.Task<CloseoutResponseLTL> CloseoutWithLTLAsync(CloseoutRequestLTL request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/CloseoutWithLTLV3", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResponseBase))]
        CloseoutResponseLTLV3 CloseoutWithLTLV3(CloseoutRequestLTLV3 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/CloseoutWithLTLV3", ReplyAction="*")]
        System.Threading.Tasks.Task<CloseoutResponseLTLV3> CloseoutWithLTLV3Async(CloseoutRequestLTLV3 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/CloseoutUpdateWeight", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResponseBase))]
        CloseoutResponse CloseoutUpdateWeight(CloseoutWithWeightRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/CloseoutUpdateWeight", ReplyAction="*")]
        System.Threading.Tasks.Task<CloseoutResponse> CloseoutUpdateWeightAsync(CloseoutWithWeightRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/AddConsolidatedLTLShipment", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResponseBase))]
        LTLShipmentResponse AddConsolidatedLTLShipment(LTLShipmentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/AddConsolidatedLTLShipment", ReplyAction="*")]
        System.Threading.Tasks.Task<LTLShipmentResponse> AddConsolidatedLTLShipmentAsync(LTLShipmentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/AddConsolidatedLTLShipmentV3", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResponseBase))]
        LTLShipmentResponseV3 AddConsolidatedLTLShipmentV3(LTLShipmentRequestV3 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/AddConsolidatedLTLShipmentV3", ReplyAction="*")]
        System.Threading.Tasks.Task<LTLShipmentResponseV3> AddConsolidatedLTLShipmentV3Async(LTLShipmentRequestV3 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/VoidLTLShipments", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResponseBase))]
        VoidLTLShipmentListResponse VoidLTLShipments(LTLShipmentListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/VoidLTLShipments", ReplyAction="*")]
        System.Threading.Tasks.Task<VoidLTLShipmentListResponse> VoidLTLShipmentsAsync(LTLShipmentListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/GetDocument", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResponseBase))]
        DocumentResponse GetDocument(DocumentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/GetDocument", ReplyAction="*")]
        System.Threading.Tasks.Task<DocumentResponse> GetDocumentAsync(DocumentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/AddLTLPallets", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResponseBase))]
        AddLTLPalletResponse AddLTLPallets(AddLTLPalletRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/AddLTLPallets", ReplyAction="*")]
        System.Threading.Tasks.Task<AddLTLPalletResponse> AddLTLPalletsAsync(AddLTLPalletRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/VoidLTLPallets", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResponseBase))]
        VoidPalletResponse VoidLTLPallets(LTLPalletListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PurolatorServices.com/VoidLTLPallets", ReplyAction="*")]
        System.Threading.Tasks.Task<VoidPalletResponse> VoidLTLPalletsAsync(LTLPalletListRequest request);
    }
}
