#pragma warning disable 1591

namespace EvlaVia.Library.Shippers.Banyan.Api {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.banyantechnology.com/Services/ConnectivityPlatform/")]
    public partial class CarrierLoginResult {
        
        private string statusField;
        
        private string serverField;
        
        /// <remarks/>
        public string Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        /// <remarks/>
        public string Server {
            get {
                return this.serverField;
            }
            set {
                this.serverField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.banyantechnology.com/Services/ConnectivityPlatform/")]
    public partial class LoginResponse {
        
        private CarrierLoginResult loginResultField;
        
        /// <remarks/>
        public CarrierLoginResult LoginResult {
            get {
                return this.loginResultField;
            }
            set {
                this.loginResultField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.banyantechnology.com/Services/ConnectivityPlatform/")]
    public partial class Credentials {
        
        private string usernameField;
        
        private string passwordField;
        
        /// <remarks/>
        public string Username {
            get {
                return this.usernameField;
            }
            set {
                this.usernameField = value;
            }
        }
        
        /// <remarks/>
        public string Password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.banyantechnology.com/Services/ConnectivityPlatform/")]
    public partial class CarrierTestLogin {
        
        private Credentials banyanCredentialsField;
        
        private Credentials carrierCredentialsField;
        
        private string carrierSCACField;
        
        /// <remarks/>
        public Credentials BanyanCredentials {
            get {
                return this.banyanCredentialsField;
            }
            set {
                this.banyanCredentialsField = value;
            }
        }
        
        /// <remarks/>
        public Credentials CarrierCredentials {
            get {
                return this.carrierCredentialsField;
            }
            set {
                this.carrierCredentialsField = value;
            }
        }
        
        /// <remarks/>
        public string CarrierSCAC {
            get {
                return this.carrierSCACField;
            }
            set {
                this.carrierSCACField = value;
            }
        }
    }
}

#pragma warning restore 1591
