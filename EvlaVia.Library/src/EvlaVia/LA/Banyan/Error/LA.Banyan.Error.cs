namespace EvlaVia.LA.Banyan.Error {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ResultError {
        
        private int errNumField;
        
        private string genericDescField;
        
        private string errDescField;
        
        private string dateStampField;
        
        public int ErrNum {
            get {
                return this.errNumField;
            }
            set {
                this.errNumField = value;
            }
        }
        
        public string GenericDesc {
            get {
                return this.genericDescField;
            }
            set {
                this.genericDescField = value;
            }
        }
        
        public string ErrDesc {
            get {
                return this.errDescField;
            }
            set {
                this.errDescField = value;
            }
        }
        
        public string DateStamp {
            get {
                return this.dateStampField;
            }
            set {
                this.dateStampField = value;
            }
        }
    }
}
