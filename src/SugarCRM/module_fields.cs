namespace OutlookAddIn.SugarCRM {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Xml.Serialization;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://www.sugarcrm.com/sugarcrm")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class module_fields : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string module_nameField;
        
        private field[] module_fields1Field;
        
        private error_value errorField;
        
        private System.ComponentModel.PropertyChangedEventHandler propertyChangedHandler;

        /// <remarks/>
        public string module_name {
            get {
                return this.module_nameField;
            }
            set {
                this.module_nameField = value;
                this.RaisePropertyChanged("module_name");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute("module_fields")]
        [System.Xml.Serialization.XmlArrayAttribute("module_fields")]
        public field[] module_fields1 {
            get {
                return this.module_fields1Field;
            }
            set {
                this.module_fields1Field = value;
                this.RaisePropertyChanged("module_fields1");
            }
        }
        
        /// <remarks/>
        public error_value error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
                this.RaisePropertyChanged("error");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.propertyChangedHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.propertyChangedHandler -= value;
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChangedHandler;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
