#pragma warning disable 1591

namespace EvlaVia.Library.Shippers.Banyan.Api {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.banyantechnology.com/Services/ConnectivityPlatform/")]
    public partial class UpdateLoad_Request : FullLoad {
        
        private AuthenticationData authenticationDataField;
        
        /// <remarks/>
        public AuthenticationData AuthenticationData {
            get {
                return this.authenticationDataField;
            }
            set {
                this.authenticationDataField = value;
            }
        }
    }
}

#pragma warning restore 1591
