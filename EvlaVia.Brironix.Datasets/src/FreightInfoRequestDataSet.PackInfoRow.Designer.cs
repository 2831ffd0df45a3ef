using System;

namespace EvlaVia.Brironix.Datasets {
    public partial class FreightInfoRequestDataSet : System.Data.DataSet {
        public partial class PackInfoRow : System.Data.DataRow {
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public System.DateTime Date05 {
                get {
                    try {
                        return ((System.DateTime)(this[this.tablePackInfo.Date05Column]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'Date05\' in table \'PackInfo\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.Date05Column] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public System.DateTime Date06 {
                get {
                    try {
                        return ((System.DateTime)(this[this.tablePackInfo.Date06Column]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'Date06\' in table \'PackInfo\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.Date06Column] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public System.DateTime Date07 {
                get {
                    try {
                        return ((System.DateTime)(this[this.tablePackInfo.Date07Column]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'Date07\' in table \'PackInfo\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.Date07Column] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public System.DateTime Date08 {
                get {
                    try {
                        return ((System.DateTime)(this[this.tablePackInfo.Date08Column]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'Date08\' in table \'PackInfo\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.Date08Column] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public System.DateTime Date09 {
                get {
                    try {
                        return ((System.DateTime)(this[this.tablePackInfo.Date09Column]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'Date09\' in table \'PackInfo\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.Date09Column] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public System.DateTime Date10 {
                get {
                    try {
                        return ((System.DateTime)(this[this.tablePackInfo.Date10Column]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'Date10\' in table \'PackInfo\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.Date10Column] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public System.DateTime Date11 {
                get {
                    try {
                        return ((System.DateTime)(this[this.tablePackInfo.Date11Column]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'Date11\' in table \'PackInfo\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.Date11Column] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public System.DateTime Date12 {
                get {
                    try {
                        return ((System.DateTime)(this[this.tablePackInfo.Date12Column]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'Date12\' in table \'PackInfo\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.Date12Column] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public System.DateTime Date13 {
                get {
                    try {
                        return ((System.DateTime)(this[this.tablePackInfo.Date13Column]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'Date13\' in table \'PackInfo\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.Date13Column] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public System.DateTime Date14 {
                get {
                    try {
                        return ((System.DateTime)(this[this.tablePackInfo.Date14Column]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'Date14\' in table \'PackInfo\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.Date14Column] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public System.DateTime Date15 {
                get {
                    try {
                        return ((System.DateTime)(this[this.tablePackInfo.Date15Column]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'Date15\' in table \'PackInfo\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.Date15Column] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public System.DateTime Date16 {
                get {
                    try {
                        return ((System.DateTime)(this[this.tablePackInfo.Date16Column]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'Date16\' in table \'PackInfo\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.Date16Column] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public System.DateTime Date17 {
                get {
                    try {
                        return ((System.DateTime)(this[this.tablePackInfo.Date17Column]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'Date17\' in table \'PackInfo\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.Date17Column] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public System.DateTime Date18 {
                get {
                    try {
                        return ((System.DateTime)(this[this.tablePackInfo.Date18Column]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'Date18\' in table \'PackInfo\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.Date18Column] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public System.DateTime Date19 {
                get {
                    try {
                        return ((System.DateTime)(this[this.tablePackInfo.Date19Column]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'Date19\' in table \'PackInfo\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.Date19Column] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public System.DateTime Date20 {
                get {
                    try {
                        return ((System.DateTime)(this[this.tablePackInfo.Date20Column]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'Date20\' in table \'PackInfo\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.Date20Column] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool CheckBox01 {
                get {
                    try {
                        return ((bool)(this[this.tablePackInfo.CheckBox01Column]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'CheckBox01\' in table \'PackInfo\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.CheckBox01Column] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool CheckBox02 {
                get {
                    try {
                        return ((bool)(this[this.tablePackInfo.CheckBox02Column]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'CheckBox02\' in table \'PackInfo\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.CheckBox02Column] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool CheckBox03 {
                get {
                    try {
                        return ((bool)(this[this.tablePackInfo.CheckBox03Column]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'CheckBox03\' in table \'PackInfo\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.CheckBox03Column] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool CheckBox04 {
                get {
                    try {
                        return ((bool)(this[this.tablePackInfo.CheckBox04Column]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'CheckBox04\' in table \'PackInfo\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.CheckBox04Column] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool CheckBox05 {
                get {
                    try {
                        return ((bool)(this[this.tablePackInfo.CheckBox05Column]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'CheckBox05\' in table \'PackInfo\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.CheckBox05Column] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool CheckBox06 {
                get {
                    try {
                        return ((bool)(this[this.tablePackInfo.CheckBox06Column]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'CheckBox06\' in table \'PackInfo\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.CheckBox06Column] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool CheckBox07 {
                get {
                    try {
                        return ((bool)(this[this.tablePackInfo.CheckBox07Column]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'CheckBox07\' in table \'PackInfo\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.CheckBox07Column] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool CheckBox08 {
                get {
                    try {
                        return ((bool)(this[this.tablePackInfo.CheckBox08Column]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'CheckBox08\' in table \'PackInfo\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.CheckBox08Column] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool CheckBox09 {
                get {
                    try {
                        return ((bool)(this[this.tablePackInfo.CheckBox09Column]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'CheckBox09\' in table \'PackInfo\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.CheckBox09Column] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool CheckBox10 {
                get {
                    try {
                        return ((bool)(this[this.tablePackInfo.CheckBox10Column]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'CheckBox10\' in table \'PackInfo\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.CheckBox10Column] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool CheckBox11 {
                get {
                    try {
                        return ((bool)(this[this.tablePackInfo.CheckBox11Column]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'CheckBox11\' in table \'PackInfo\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.CheckBox11Column] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool CheckBox12 {
                get {
                    try {
                        return ((bool)(this[this.tablePackInfo.CheckBox12Column]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'CheckBox12\' in table \'PackInfo\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.CheckBox12Column] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool CheckBox13 {
                get {
                    try {
                        return ((bool)(this[this.tablePackInfo.CheckBox13Column]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'CheckBox13\' in table \'PackInfo\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.CheckBox13Column] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool CheckBox14 {
                get {
                    try {
                        return ((bool)(this[this.tablePackInfo.CheckBox14Column]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'CheckBox14\' in table \'PackInfo\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.CheckBox14Column] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool CheckBox15 {
                get {
                    try {
                        return ((bool)(this[this.tablePackInfo.CheckBox15Column]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'CheckBox15\' in table \'PackInfo\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.CheckBox15Column] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool CheckBox16 {
                get {
                    try {
                        return ((bool)(this[this.tablePackInfo.CheckBox16Column]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'CheckBox16\' in table \'PackInfo\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.CheckBox16Column] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool CheckBox17 {
                get {
                    try {
                        return ((bool)(this[this.tablePackInfo.CheckBox17Column]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'CheckBox17\' in table \'PackInfo\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.CheckBox17Column] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool CheckBox18 {
                get {
                    try {
                        return ((bool)(this[this.tablePackInfo.CheckBox18Column]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'CheckBox18\' in table \'PackInfo\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.CheckBox18Column] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool CheckBox19 {
                get {
                    try {
                        return ((bool)(this[this.tablePackInfo.CheckBox19Column]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'CheckBox19\' in table \'PackInfo\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.CheckBox19Column] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool CheckBox20 {
                get {
                    try {
                        return ((bool)(this[this.tablePackInfo.CheckBox20Column]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'CheckBox20\' in table \'PackInfo\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.CheckBox20Column] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string ShortChar01 {
                get {
                    try {
                        return ((string)(this[this.tablePackInfo.ShortChar01Column]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'ShortChar01\' in table \'PackInfo\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.ShortChar01Column] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string ShortChar02 {
                get {
                    try {
                        return ((string)(this[this.tablePackInfo.ShortChar02Column]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'ShortChar02\' in table \'PackInfo\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.ShortChar02Column] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string ShortChar03 {
                get {
                    try {
                        return ((string)(this[this.tablePackInfo.ShortChar03Column]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'ShortChar03\' in table \'PackInfo\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.ShortChar03Column] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string ShortChar04 {
                get {
                    try {
                        return ((string)(this[this.tablePackInfo.ShortChar04Column]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'ShortChar04\' in table \'PackInfo\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.ShortChar04Column] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string ShortChar05 {
                get {
                    try {
                        return ((string)(this[this.tablePackInfo.ShortChar05Column]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'ShortChar05\' in table \'PackInfo\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.ShortChar05Column] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string ShortChar06 {
                get {
                    try {
                        return ((string)(this[this.tablePackInfo.ShortChar06Column]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'ShortChar06\' in table \'PackInfo\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.ShortChar06Column] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string ShortChar07 {
                get {
                    try {
                        return ((string)(this[this.tablePackInfo.ShortChar07Column]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'ShortChar07\' in table \'PackInfo\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.ShortChar07Column] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string ShortChar08 {
                get {
                    try {
                        return ((string)(this[this.tablePackInfo.ShortChar08Column]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'ShortChar08\' in table \'PackInfo\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.ShortChar08Column] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string ShortChar09 {
                get {
                    try {
                        return ((string)(this[this.tablePackInfo.ShortChar09Column]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'ShortChar09\' in table \'PackInfo\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.ShortChar09Column] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string ShortChar10 {
                get {
                    try {
                        return ((string)(this[this.tablePackInfo.ShortChar10Column]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'ShortChar10\' in table \'PackInfo\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.ShortChar10Column] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string RowIdent {
                get {
                    try {
                        return ((string)(this[this.tablePackInfo.RowIdentColumn]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'RowIdent\' in table \'PackInfo\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.RowIdentColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string RowMod {
                get {
                    try {
                        return ((string)(this[this.tablePackInfo.RowModColumn]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'RowMod\' in table \'PackInfo\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.RowModColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public byte[] DBRowIdent {
                get {
                    try {
                        return ((byte[])(this[this.tablePackInfo.DBRowIdentColumn]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'DBRowIdent\' in table \'PackInfo\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.DBRowIdentColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public MasterPackInfoRow MasterPackInfoRowParent {
                get {
                    return ((MasterPackInfoRow)(this.GetParentRow(this.Table.ParentRelations["MasterpackToPack"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["MasterpackToPack"]);
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsAddFreightToAmountFlagNull() {
                return this.IsNull(this.tablePackInfo.AddFreightToAmountFlagColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetAddFreightToAmountFlagNull() {
                this[this.tablePackInfo.AddFreightToAmountFlagColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsAODFlagNull() {
                return this.IsNull(this.tablePackInfo.AODFlagColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetAODFlagNull() {
                this[this.tablePackInfo.AODFlagColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsAutoPODflagNull() {
                return this.IsNull(this.tablePackInfo.AutoPODflagColumn);
            }
        }
    }
}
#pragma warning restore 1591
