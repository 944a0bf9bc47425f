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
    public partial class set_relationship_value : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string module1Field;
        
        private string module1_idField;
        
        private string module2Field;
        
        private string module2_idField;
        
        private System.ComponentModel.PropertyChangedEventHandler propertyChangedHandler;

        /// <remarks/>
        public string module1 {
            get {
                return this.module1Field;
            }
            set {
                this.module1Field = value;
                this.RaisePropertyChanged("module1");
            }
        }
        
        /// <remarks/>
        public string module1_id {
            get {
                return this.module1_idField;
            }
            set {
                this.module1_idField = value;
                this.RaisePropertyChanged("module1_id");
            }
        }
        
        /// <remarks/>
        public string module2 {
            get {
                return this.module2Field;
            }
            set {
                this.module2Field = value;
                this.RaisePropertyChanged("module2");
            }
        }
        
        /// <remarks/>
        public string module2_id {
            get {
                return this.module2_idField;
            }
            set {
                this.module2_idField = value;
                this.RaisePropertyChanged("module2_id");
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
