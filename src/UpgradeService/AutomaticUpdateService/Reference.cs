namespace UpgradeService.AutomaticUpdateService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="VersionPlatformData", Namespace="http://updates.example/webservices")]
    public partial class VersionPlatformData : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string applicationNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string cultureField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string systemModelField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string versionNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string platformField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string ApplicationName {
            get {
                return this.applicationNameField;
            }
            set {
                if ((object.ReferenceEquals(this.applicationNameField, value) != true)) {
                    this.applicationNameField = value;
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Culture {
            get {
                return this.cultureField;
            }
            set {
                if ((object.ReferenceEquals(this.cultureField, value) != true)) {
                    this.cultureField = value;
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string SystemModel {
            get {
                return this.systemModelField;
            }
            set {
                if ((object.ReferenceEquals(this.systemModelField, value) != true)) {
                    this.systemModelField = value;
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string VersionNumber {
            get {
                return this.versionNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.versionNumberField, value) != true)) {
                    this.versionNumberField = value;
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string Platform {
            get {
                return this.platformField;
            }
            set {
                if ((object.ReferenceEquals(this.platformField, value) != true)) {
                    this.platformField = value;
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="VersionData", Namespace="http://updates.example/webservices")]
    public partial class VersionData : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="LatestVersionData", Namespace="http://updates.example/webservices")]
    public partial class LatestVersionData : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string applicationNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string httpVersionLocationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string systemModelField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string releaseNotesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string versionNumberField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string ApplicationName {
            get {
                return this.applicationNameField;
            }
            set {
                if ((object.ReferenceEquals(this.applicationNameField, value) != true)) {
                    this.applicationNameField = value;
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string HttpVersionLocation {
            get {
                return this.httpVersionLocationField;
            }
            set {
                if ((object.ReferenceEquals(this.httpVersionLocationField, value) != true)) {
                    this.httpVersionLocationField = value;
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string SystemModel {
            get {
                return this.systemModelField;
            }
            set {
                if ((object.ReferenceEquals(this.systemModelField, value) != true)) {
                    this.systemModelField = value;
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string ReleaseNotes {
            get {
                return this.releaseNotesField;
            }
            set {
                if ((object.ReferenceEquals(this.releaseNotesField, value) != true)) {
                    this.releaseNotesField = value;
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string VersionNumber {
            get {
                return this.versionNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.versionNumberField, value) != true)) {
                    this.versionNumberField = value;
                }
            }
        }
    }
}

namespace UpgradeService.AutomaticUpdateService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://updates.example/webservices", ConfigurationName="AutomaticUpdateService.CommandCenterServiceSoap")]
    public interface CommandCenterServiceSoap {
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        [System.ServiceModel.OperationContractAttribute(Action="http://updates.example/webservices/IsThereAnyUpdate", ReplyAction="*")]
        UpgradeService.AutomaticUpdateService.LatestVersionData IsThereAnyUpdate(UpgradeService.AutomaticUpdateService.VersionData currentVersionInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://updates.example/webservices/IsThereAnyUpdatebyPlatform", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        UpgradeService.AutomaticUpdateService.LatestVersionData IsThereAnyUpdatebyPlatform(UpgradeService.AutomaticUpdateService.VersionPlatformData currentVersionInfo);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://updates.example/webservices", ConfigurationName="AutomaticUpdateService.CommandCenterServiceHttpGet")]
    public interface CommandCenterServiceHttpGet {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://updates.example/webservices", ConfigurationName="AutomaticUpdateService.CommandCenterServiceHttpPost")]
    public interface CommandCenterServiceHttpPost {
    }
}
