namespace AITester.ReaderAIServices {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SiLAReturnValue", Namespace="http://sila-standard.org")]
    [System.SerializableAttribute()]
    public partial class SiLAReturnValue : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int returnCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string messageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string durationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int deviceClassField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int returnCode {
            get {
                return this.returnCodeField;
            }
            set {
                if ((this.returnCodeField.Equals(value) != true)) {
                    this.returnCodeField = value;
                    this.RaisePropertyChanged("returnCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string message {
            get {
                return this.messageField;
            }
            set {
                if ((object.ReferenceEquals(this.messageField, value) != true)) {
                    this.messageField = value;
                    this.RaisePropertyChanged("message");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string duration {
            get {
                return this.durationField;
            }
            set {
                if ((object.ReferenceEquals(this.durationField, value) != true)) {
                    this.durationField = value;
                    this.RaisePropertyChanged("duration");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public int deviceClass {
            get {
                return this.deviceClassField;
            }
            set {
                if ((this.deviceClassField.Equals(value) != true)) {
                    this.deviceClassField = value;
                    this.RaisePropertyChanged("deviceClass");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SiLADeviceIdentification", Namespace="http://sila-standard.org")]
    [System.SerializableAttribute()]
    public partial class SiLADeviceIdentification : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string DeviceFirmwareVersionField;
        
        private string DeviceManufacturerField;
        
        private string DeviceNameField;
        
        private string DeviceSerialNumberField;
        
        private int SiLADeviceClassField;
        
        private string SiLADeviceClassVersionField;
        
        private string SiLAInterfaceVersionField;
        
        private System.Collections.ObjectModel.ObservableCollection<int> SiLASubDeviceClassField;
        
        private string WsdlField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string DeviceFirmwareVersion {
            get {
                return this.DeviceFirmwareVersionField;
            }
            set {
                if ((object.ReferenceEquals(this.DeviceFirmwareVersionField, value) != true)) {
                    this.DeviceFirmwareVersionField = value;
                    this.RaisePropertyChanged("DeviceFirmwareVersion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string DeviceManufacturer {
            get {
                return this.DeviceManufacturerField;
            }
            set {
                if ((object.ReferenceEquals(this.DeviceManufacturerField, value) != true)) {
                    this.DeviceManufacturerField = value;
                    this.RaisePropertyChanged("DeviceManufacturer");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string DeviceName {
            get {
                return this.DeviceNameField;
            }
            set {
                if ((object.ReferenceEquals(this.DeviceNameField, value) != true)) {
                    this.DeviceNameField = value;
                    this.RaisePropertyChanged("DeviceName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string DeviceSerialNumber {
            get {
                return this.DeviceSerialNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.DeviceSerialNumberField, value) != true)) {
                    this.DeviceSerialNumberField = value;
                    this.RaisePropertyChanged("DeviceSerialNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int SiLADeviceClass {
            get {
                return this.SiLADeviceClassField;
            }
            set {
                if ((this.SiLADeviceClassField.Equals(value) != true)) {
                    this.SiLADeviceClassField = value;
                    this.RaisePropertyChanged("SiLADeviceClass");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string SiLADeviceClassVersion {
            get {
                return this.SiLADeviceClassVersionField;
            }
            set {
                if ((object.ReferenceEquals(this.SiLADeviceClassVersionField, value) != true)) {
                    this.SiLADeviceClassVersionField = value;
                    this.RaisePropertyChanged("SiLADeviceClassVersion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string SiLAInterfaceVersion {
            get {
                return this.SiLAInterfaceVersionField;
            }
            set {
                if ((object.ReferenceEquals(this.SiLAInterfaceVersionField, value) != true)) {
                    this.SiLAInterfaceVersionField = value;
                    this.RaisePropertyChanged("SiLAInterfaceVersion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.ObjectModel.ObservableCollection<int> SiLASubDeviceClass {
            get {
                return this.SiLASubDeviceClassField;
            }
            set {
                if ((object.ReferenceEquals(this.SiLASubDeviceClassField, value) != true)) {
                    this.SiLASubDeviceClassField = value;
                    this.RaisePropertyChanged("SiLASubDeviceClass");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Wsdl {
            get {
                return this.WsdlField;
            }
            set {
                if ((object.ReferenceEquals(this.WsdlField, value) != true)) {
                    this.WsdlField = value;
                    this.RaisePropertyChanged("Wsdl");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CommandDescription", Namespace="http://sila-standard.org")]
    [System.SerializableAttribute()]
    public partial class CommandDescription : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string commandNameField;
        
        private System.Nullable<Substate> currentStateField;
        
        private System.Nullable<int> dataWaitingField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string durationField;
        
        private int queuePositionField;
        
        private int requestIdField;
        
        private System.Nullable<System.DateTime> startedAtField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string commandName {
            get {
                return this.commandNameField;
            }
            set {
                if ((object.ReferenceEquals(this.commandNameField, value) != true)) {
                    this.commandNameField = value;
                    this.RaisePropertyChanged("commandName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Nullable<Substate> currentState {
            get {
                return this.currentStateField;
            }
            set {
                if ((this.currentStateField.Equals(value) != true)) {
                    this.currentStateField = value;
                    this.RaisePropertyChanged("currentState");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Nullable<int> dataWaiting {
            get {
                return this.dataWaitingField;
            }
            set {
                if ((this.dataWaitingField.Equals(value) != true)) {
                    this.dataWaitingField = value;
                    this.RaisePropertyChanged("dataWaiting");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string duration {
            get {
                return this.durationField;
            }
            set {
                if ((object.ReferenceEquals(this.durationField, value) != true)) {
                    this.durationField = value;
                    this.RaisePropertyChanged("duration");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int queuePosition {
            get {
                return this.queuePositionField;
            }
            set {
                if ((this.queuePositionField.Equals(value) != true)) {
                    this.queuePositionField = value;
                    this.RaisePropertyChanged("queuePosition");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int requestId {
            get {
                return this.requestIdField;
            }
            set {
                if ((this.requestIdField.Equals(value) != true)) {
                    this.requestIdField = value;
                    this.RaisePropertyChanged("requestId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Nullable<System.DateTime> startedAt {
            get {
                return this.startedAtField;
            }
            set {
                if ((this.startedAtField.Equals(value) != true)) {
                    this.startedAtField = value;
                    this.RaisePropertyChanged("startedAt");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "GetDeviceIdentification", WrapperNamespace = "http://sila-standard.org", IsWrapped = true)]
    public partial class GetDeviceIdentificationRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://sila-standard.org", Order = 0)]
        public int requestId;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://sila-standard.org", Order = 1)]
        public string lockId;
        
        public GetDeviceIdentificationRequest() {
        }
        
        public GetDeviceIdentificationRequest(int requestId, string lockId) {
            this.requestId = requestId;
            this.lockId = lockId;
        }
    }
}
