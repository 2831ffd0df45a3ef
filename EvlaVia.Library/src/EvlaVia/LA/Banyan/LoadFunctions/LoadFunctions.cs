namespace EvlaVia.LA.Banyan.LoadFunctions {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class LoadFunctions {
        
        private string usernameField;
        
        private string passwordField;
        
        private string loadIDField;
        
        private LoadFunctionsFunction functionField;
        
        private BookLoadType bookLoadDataField;
        
        private AddNoteType addNoteDataField;
        
        private AddIssueType addIssueDataField;
        
        private ChangeLoadStatusType changeLoadStatusDataField;
        
        private GetManualQuoteType getManualQuoteDataField;
        
        private AddManualQuoteType addManualQuoteDataField;
        
        private string[] combineLoadsDataField;
        
        private ResolveAnIssueType resolveAnIssueDataField;
        
        private DispatchLoadType dispatchLoadDataField;
        
        private PickUpLoadType pickUpLoadDataField;
        
        private DeliverLoadType deliverLoadDataField;
        
        private TrackLoadType trackLoadDataField;
        
        private LoadStatusType loadStatusDataField;
        
        private UpdateLoadType updateLoadField;
        
        private LookupByType lookupByDataField;
        
        private DataType dataField;
        
        public string Username {
            get {
                return this.usernameField;
            }
            set {
                this.usernameField = value;
            }
        }
        
        public string Password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        public string LoadID {
            get {
                return this.loadIDField;
            }
            set {
                this.loadIDField = value;
            }
        }
        
        public LoadFunctionsFunction Function {
            get {
                return this.functionField;
            }
            set {
                this.functionField = value;
            }
        }
        
        public BookLoadType BookLoadData {
            get {
                return this.bookLoadDataField;
            }
            set {
                this.bookLoadDataField = value;
            }
        }
        
        public AddNoteType AddNoteData {
            get {
                return this.addNoteDataField;
            }
            set {
                this.addNoteDataField = value;
            }
        }
        
        public AddIssueType AddIssueData {
            get {
                return this.addIssueDataField;
            }
            set {
                this.addIssueDataField = value;
            }
        }
        
        public ChangeLoadStatusType ChangeLoadStatusData {
            get {
                return this.changeLoadStatusDataField;
            }
            set {
                this.changeLoadStatusDataField = value;
            }
        }
        
        public GetManualQuoteType GetManualQuoteData {
            get {
                return this.getManualQuoteDataField;
            }
            set {
                this.getManualQuoteDataField = value;
            }
        }
        
        public AddManualQuoteType AddManualQuoteData {
            get {
                return this.addManualQuoteDataField;
            }
            set {
                this.addManualQuoteDataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("SourceLoadID", IsNullable=false)]
        public string[] CombineLoadsData {
            get {
                return this.combineLoadsDataField;
            }
            set {
                this.combineLoadsDataField = value;
            }
        }
        
        public ResolveAnIssueType ResolveAnIssueData {
            get {
                return this.resolveAnIssueDataField;
            }
            set {
                this.resolveAnIssueDataField = value;
            }
        }
        
        public DispatchLoadType DispatchLoadData {
            get {
                return this.dispatchLoadDataField;
            }
            set {
                this.dispatchLoadDataField = value;
            }
        }
        
        public PickUpLoadType PickUpLoadData {
            get {
                return this.pickUpLoadDataField;
            }
            set {
                this.pickUpLoadDataField = value;
            }
        }
        
        public DeliverLoadType DeliverLoadData {
            get {
                return this.deliverLoadDataField;
            }
            set {
                this.deliverLoadDataField = value;
            }
        }
        
        public TrackLoadType TrackLoadData {
            get {
                return this.trackLoadDataField;
            }
            set {
                this.trackLoadDataField = value;
            }
        }
        
        public LoadStatusType LoadStatusData {
            get {
                return this.loadStatusDataField;
            }
            set {
                this.loadStatusDataField = value;
            }
        }
        
        public UpdateLoadType UpdateLoad {
            get {
                return this.updateLoadField;
            }
            set {
                this.updateLoadField = value;
            }
        }
        
        public LookupByType LookupByData {
            get {
                return this.lookupByDataField;
            }
            set {
                this.lookupByDataField = value;
            }
        }
        
        public DataType Data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
            }
        }
    }
}
