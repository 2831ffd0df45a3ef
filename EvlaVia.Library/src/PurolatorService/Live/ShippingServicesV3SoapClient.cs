namespace EvlaVia.Library.PurolatorService.Live {
    using System.ServiceModel;
    using System.Threading.Tasks;
    using EvlaVia.Library.PurolatorService.Live;
    
    
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ShippingServicesV3SoapClient : System.ServiceModel.ClientBase<ShippingServicesV3Soap>, ShippingServicesV3Soap {
        
        public ShippingServicesV3SoapClient() {
        }
        
        public ShippingServicesV3SoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ShippingServicesV3SoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ShippingServicesV3SoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ShippingServicesV3SoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public OrderResponseV3 GetRates(OrderRequestV3 request) {
            return base.Channel.GetRates(request);
        }

        public System.Threading.Tasks.Task<OrderResponseV3> GetRatesAsync(OrderRequestV3 request) {
            return base.Channel.GetRatesAsync(request);
        }

        public OrderResponseV3 AddOrder(OrderRequestV3 request) {
            return base.Channel.AddOrder(request);
        }

        public System.Threading.Tasks.Task<OrderResponseV3> AddOrderAsync(OrderRequestV3 request) {
            return base.Channel.AddOrderAsync(request);
        }

        public OrderResponseV3 AddOrGetOrder(OrderRequestV3 request) {
            return base.Channel.AddOrGetOrder(request);
        }

        public System.Threading.Tasks.Task<OrderResponseV3> AddOrGetOrderAsync(OrderRequestV3 request) {
            return base.Channel.AddOrGetOrderAsync(request);
        }

        public OrderResponseV3 AddOrderWithRates(OrderRequestV3 request) {
            return base.Channel.AddOrderWithRates(request);
        }

        public System.Threading.Tasks.Task<OrderResponseV3> AddOrderWithRatesAsync(OrderRequestV3 request) {
            return base.Channel.AddOrderWithRatesAsync(request);
        }

        public PackageContainerResponse AddPackageContainer(AddPackageContainerRequest request) {
            return base.Channel.AddPackageContainer(request);
        }

        public System.Threading.Tasks.Task<PackageContainerResponse> AddPackageContainerAsync(AddPackageContainerRequest request) {
            return base.Channel.AddPackageContainerAsync(request);
        }

        public PackageContainerResponse GetPackageContainer(GetPackageContainerRequest request) {
            return base.Channel.GetPackageContainer(request);
        }

        public System.Threading.Tasks.Task<PackageContainerResponse> GetPackageContainerAsync(GetPackageContainerRequest request) {
            return base.Channel.GetPackageContainerAsync(request);
        }

        public ContainersResponse AddContainers(ContainersRequest request) {
            return base.Channel.AddContainers(request);
        }

        public System.Threading.Tasks.Task<ContainersResponse> AddContainersAsync(ContainersRequest request) {
            return base.Channel.AddContainersAsync(request);
        }

        public ContainerResponse AddPackagesToContainer(PackageContainerRequest request) {
            return base.Channel.AddPackagesToContainer(request);
        }

        public System.Threading.Tasks.Task<ContainerResponse> AddPackagesToContainerAsync(PackageContainerRequest request) {
            return base.Channel.AddPackagesToContainerAsync(request);
        }

        public ContainerResponse RemovePackagesFromContainer(PackageContainerRequest request) {
            return base.Channel.RemovePackagesFromContainer(request);
        }

        public System.Threading.Tasks.Task<ContainerResponse> RemovePackagesFromContainerAsync(PackageContainerRequest request) {
            return base.Channel.RemovePackagesFromContainerAsync(request);
        }

        public ContainerResponseLTL AddPalletsToContainer(LTLPalletContainerRequest request) {
            return base.Channel.AddPalletsToContainer(request);
        }

        public System.Threading.Tasks.Task<ContainerResponseLTL> AddPalletsToContainerAsync(LTLPalletContainerRequest request) {
            return base.Channel.AddPalletsToContainerAsync(request);
        }

        public ContainerResponseLTL RemovePalletsFromContainer(LTLPalletContainerRequest request) {
            return base.Channel.RemovePalletsFromContainer(request);
        }

        public System.Threading.Tasks.Task<ContainerResponseLTL> RemovePalletsFromContainerAsync(LTLPalletContainerRequest request) {
            return base.Channel.RemovePalletsFromContainerAsync(request);
        }

        public ContainerResponse AddContainersToContainer(ParentChildContainerRequest request) {
            return base.Channel.AddContainersToContainer(request);
        }

        public System.Threading.Tasks.Task<ContainerResponse> AddContainersToContainerAsync(ParentChildContainerRequest request) {
            return base.Channel.AddContainersToContainerAsync(request);
        }

        public ContainerResponse RemoveContainersFromContainer(ParentChildContainerRequest request) {
            return base.Channel.RemoveContainersFromContainer(request);
        }

        public System.Threading.Tasks.Task<ContainerResponse> RemoveContainersFromContainerAsync(ParentChildContainerRequest request) {
            return base.Channel.RemoveContainersFromContainerAsync(request);
        }

        public ContainerResponse GetContainer(GetContainerRequest request) {
            return base.Channel.GetContainer(request);
        }

        public System.Threading.Tasks.Task<ContainerResponse> GetContainerAsync(GetContainerRequest request) {
            return base.Channel.GetContainerAsync(request);
        }

        public ContainerLabelsResponse GetContainerLabels(GetContainerLabelsRequest request) {
            return base.Channel.GetContainerLabels(request);
        }

        public System.Threading.Tasks.Task<ContainerLabelsResponse> GetContainerLabelsAsync(GetContainerLabelsRequest request) {
            return base.Channel.GetContainerLabelsAsync(request);
        }

        public ContainerResponse ModifyContainer(ContainerRequest request) {
            return base.Channel.ModifyContainer(request);
        }

        public System.Threading.Tasks.Task<ContainerResponse> ModifyContainerAsync(ContainerRequest request) {
            return base.Channel.ModifyContainerAsync(request);
        }

        public LTLOrderResponse AddLTLOrder(LTLOrderRequest request) {
            return base.Channel.AddLTLOrder(request);
        }

        public System.Threading.Tasks.Task<LTLOrderResponse> AddLTLOrderAsync(LTLOrderRequest request) {
            return base.Channel.AddLTLOrderAsync(request);
        }

        public LTLOrderResponseV3 AddLTLOrderV3(LTLOrderRequestV3 request) {
            return base.Channel.AddLTLOrderV3(request);
        }

        public System.Threading.Tasks.Task<LTLOrderResponseV3> AddLTLOrderV3Async(LTLOrderRequestV3 request) {
            return base.Channel.AddLTLOrderV3Async(request);
        }

        public UpdateOrderResponse UpdateOrder(UpdateOrderRequest request) {
            return base.Channel.UpdateOrder(request);
        }

        public System.Threading.Tasks.Task<UpdateOrderResponse> UpdateOrderAsync(UpdateOrderRequest request) {
            return base.Channel.UpdateOrderAsync(request);
        }

        public AddPackageResponse AddPackage(AddPackageRequestV3 request) {
            return base.Channel.AddPackage(request);
        }

        public System.Threading.Tasks.Task<AddPackageResponse> AddPackageAsync(AddPackageRequestV3 request) {
            return base.Channel.AddPackageAsync(request);
        }

        public AddItemResponse AddItem(AddItemRequestV3 request) {
            return base.Channel.AddItem(request);
        }

        public System.Threading.Tasks.Task<AddItemResponse> AddItemAsync(AddItemRequestV3 request) {
            return base.Channel.AddItemAsync(request);
        }

        public OrderResponseV3 GetOrderStatus(CredentialInfo credentials, string orderNumber) {
            return base.Channel.GetOrderStatus(credentials, orderNumber);
        }

        public System.Threading.Tasks.Task<OrderResponseV3> GetOrderStatusAsync(CredentialInfo credentials, string orderNumber) {
            return base.Channel.GetOrderStatusAsync(credentials, orderNumber);
        }

        public LabelResponse GetLabel(LabelRequest request) {
            return base.Channel.GetLabel(request);
        }

        public System.Threading.Tasks.Task<LabelResponse> GetLabelAsync(LabelRequest request) {
            return base.Channel.GetLabelAsync(request);
        }

        public LabelResponseV3 GetLabelV3(LabelRequestV3 request) {
            return base.Channel.GetLabelV3(request);
        }

        public System.Threading.Tasks.Task<LabelResponseV3> GetLabelV3Async(LabelRequestV3 request) {
            return base.Channel.GetLabelV3Async(request);
        }

        public LabelResponseMultiPage GetLabelMultiPage(LabelRequestMultiPage request) {
            return base.Channel.GetLabelMultiPage(request);
        }

        public System.Threading.Tasks.Task<LabelResponseMultiPage> GetLabelMultiPageAsync(LabelRequestMultiPage request) {
            return base.Channel.GetLabelMultiPageAsync(request);
        }

        public LTLLabelResponse GetLTLLabel(LTLLabelRequest request) {
            return base.Channel.GetLTLLabel(request);
        }

        public System.Threading.Tasks.Task<LTLLabelResponse> GetLTLLabelAsync(LTLLabelRequest request) {
            return base.Channel.GetLTLLabelAsync(request);
        }

        public LTLLabelResponseMultiPage GetLTLLabelMultiPage(LTLLabelRequestMultiPage request) {
            return base.Channel.GetLTLLabelMultiPage(request);
        }

        public System.Threading.Tasks.Task<LTLLabelResponseMultiPage> GetLTLLabelMultiPageAsync(LTLLabelRequestMultiPage request) {
            return base.Channel.GetLTLLabelMultiPageAsync(request);
        }

        public ZPLInitializationResponse GetZPLInitializationImages(CredentialInfo request) {
            return base.Channel.GetZPLInitializationImages(request);
        }

        public System.Threading.Tasks.Task<ZPLInitializationResponse> GetZPLInitializationImagesAsync(CredentialInfo request) {
            return base.Channel.GetZPLInitializationImagesAsync(request);
        }

        public PackageListResponse ShipmentVerification(PackageListRequest request) {
            return base.Channel.ShipmentVerification(request);
        }

        public System.Threading.Tasks.Task<PackageListResponse> ShipmentVerificationAsync(PackageListRequest request) {
            return base.Channel.ShipmentVerificationAsync(request);
        }

        public PackageListResponse VoidPackages(PackageListRequest request) {
            return base.Channel.VoidPackages(request);
        }

        public System.Threading.Tasks.Task<PackageListResponse> VoidPackagesAsync(PackageListRequest request) {
            return base.Channel.VoidPackagesAsync(request);
        }

        public OrderListResponse VoidOrders(OrderListRequest request) {
            return base.Channel.VoidOrders(request);
        }

        public System.Threading.Tasks.Task<OrderListResponse> VoidOrdersAsync(OrderListRequest request) {
            return base.Channel.VoidOrdersAsync(request);
        }

        public CloseoutResponse Closeout(CloseoutRequest request) {
            return base.Channel.Closeout(request);
        }

        public System.Threading.Tasks.Task<CloseoutResponse> CloseoutAsync(CloseoutRequest request) {
            return base.Channel.CloseoutAsync(request);
        }

        public CloseoutResponseV3 CloseoutV3(CloseoutRequestV3 request) {
            return base.Channel.CloseoutV3(request);
        }

        public System.Threading.Tasks.Task<CloseoutResponseV3> CloseoutV3Async(CloseoutRequestV3 request) {
            return base.Channel.CloseoutV3Async(request);
        }

        public CloseoutResponseLTL CloseoutWithLTL(CloseoutRequestLTL request) {
            return base.Channel.CloseoutWithLTL(request);
        }

        public System.Threading.Tasks.Task<CloseoutResponseLTL> CloseoutWithLTLAsync(CloseoutRequestLTL request) {
            return base.Channel.CloseoutWithLTLAsync(request);
        }

        public CloseoutResponseLTLV3 CloseoutWithLTLV3(CloseoutRequestLTLV3 request) {
            return base.Channel.CloseoutWithLTLV3(request);
        }

        public System.Threading.Tasks.Task<CloseoutResponseLTLV3> CloseoutWithLTLV3Async(CloseoutRequestLTLV3 request) {
            return base.Channel.CloseoutWithLTLV3Async(request);
        }

        public CloseoutResponse CloseoutUpdateWeight(CloseoutWithWeightRequest request) {
            return base.Channel.CloseoutUpdateWeight(request);
        }

        public System.Threading.Tasks.Task<CloseoutResponse> CloseoutUpdateWeightAsync(CloseoutWithWeightRequest request) {
            return base.Channel.CloseoutUpdateWeightAsync(request);
        }

        public LTLShipmentResponse AddConsolidatedLTLShipment(LTLShipmentRequest request) {
            return base.Channel.AddConsolidatedLTLShipment(request);
        }

        public System.Threading.Tasks.Task<LTLShipmentResponse> AddConsolidatedLTLShipmentAsync(LTLShipmentRequest request) {
            return base.Channel.AddConsolidatedLTLShipmentAsync(request);
        }

        public LTLShipmentResponseV3 AddConsolidatedLTLShipmentV3(LTLShipmentRequestV3 request) {
            return base.Channel.AddConsolidatedLTLShipmentV3(request);
        }

        public System.Threading.Tasks.Task<LTLShipmentResponseV3> AddConsolidatedLTLShipmentV3Async(LTLShipmentRequestV3 request) {
            return base.Channel.AddConsolidatedLTLShipmentV3Async(request);
        }

        public VoidLTLShipmentListResponse VoidLTLShipments(LTLShipmentListRequest request) {
            return base.Channel.VoidLTLShipments(request);
        }

        public System.Threading.Tasks.Task<VoidLTLShipmentListResponse> VoidLTLShipmentsAsync(LTLShipmentListRequest request) {
            return base.Channel.VoidLTLShipmentsAsync(request);
        }

        public DocumentResponse GetDocument(DocumentRequest request) {
            return base.Channel.GetDocument(request);
        }

        public System.Threading.Tasks.Task<DocumentResponse> GetDocumentAsync(DocumentRequest request) {
            return base.Channel.GetDocumentAsync(request);
        }

        public AddLTLPalletResponse AddLTLPallets(AddLTLPalletRequest request) {
            return base.Channel.AddLTLPallets(request);
        }

        public System.Threading.Tasks.Task<AddLTLPalletResponse> AddLTLPalletsAsync(AddLTLPalletRequest request) {
            return base.Channel.AddLTLPalletsAsync(request);
        }

        public VoidPalletResponse VoidLTLPallets(LTLPalletListRequest request) {
            return base.Channel.VoidLTLPallets(request);
        }

        public System.Threading.Tasks.Task<VoidPalletResponse> VoidLTLPalletsAsync(LTLPalletListRequest request) {
            return base.Channel.VoidLTLPalletsAsync(request);
        }
    }
}
