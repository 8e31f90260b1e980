namespace Evmeria.Orpheus.Regulator.ServiceReference.RepositoryService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CompressionType", Namespace="http://schemas.datacontract.org/2004/07/Evmeria.Query.Manager.WCF")]
    public enum CompressionType {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NONE = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GZ = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ZIP = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="JobType", Namespace="http://schemas.datacontract.org/2004/07/Evmeria.Query.Manager.WCF")]
    public enum JobType {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Deployment = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        QueryRun = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="OutputType", Namespace="http://schemas.datacontract.org/2004/07/Evmeria.Query.Manager.WCF")]
    public enum OutputType {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CSV = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        XML = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FHIR = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DBPostgres = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DBSqlServer = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        XLSX = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AzureBlobStorage = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HL7 = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MiQuest = 9,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="StatusType", Namespace="http://schemas.datacontract.org/2004/07/Evmeria.Query.Manager.WCF")]
    public enum StatusType {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Downloaded = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Installed = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Cancelled = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Run = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Sent = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Received = 6,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TransportType", Namespace="http://schemas.datacontract.org/2004/07/Evmeria.Query.Manager.WCF")]
    public enum TransportType {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LocalFileSystem = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SFTP = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PracticeDelivery = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PracticeDataLoader = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AmazonS3 = 5,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Output", Namespace="")]
    public class Output : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool AppendField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DbConnectionStringField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DbPasswordField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DbSchemaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FieldEncryption DefaultFieldEncryptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> ExcelColField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> ExcelRowField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private OutputField[] FieldsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IncludeHeaderRowField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int OutputIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private OutputType OutputTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int QueryIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool QuotedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int RowCountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SeparatorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SourceFileNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AdditionalConfigurationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CertificateField;
        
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
        public bool Append {
            get {
                return this.AppendField;
            }
            set {
                if ((this.AppendField.Equals(value) != true)) {
                    this.AppendField = value;
                    this.RaisePropertyChanged("Append");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DbConnectionString {
            get {
                return this.DbConnectionStringField;
            }
            set {
                if ((object.ReferenceEquals(this.DbConnectionStringField, value) != true)) {
                    this.DbConnectionStringField = value;
                    this.RaisePropertyChanged("DbConnectionString");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DbPassword {
            get {
                return this.DbPasswordField;
            }
            set {
                if ((object.ReferenceEquals(this.DbPasswordField, value) != true)) {
                    this.DbPasswordField = value;
                    this.RaisePropertyChanged("DbPassword");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DbSchema {
            get {
                return this.DbSchemaField;
            }
            set {
                if ((object.ReferenceEquals(this.DbSchemaField, value) != true)) {
                    this.DbSchemaField = value;
                    this.RaisePropertyChanged("DbSchema");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FieldEncryption DefaultFieldEncryption {
            get {
                return this.DefaultFieldEncryptionField;
            }
            set {
                if ((object.ReferenceEquals(this.DefaultFieldEncryptionField, value) != true)) {
                    this.DefaultFieldEncryptionField = value;
                    this.RaisePropertyChanged("DefaultFieldEncryption");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> ExcelCol {
            get {
                return this.ExcelColField;
            }
            set {
                if ((this.ExcelColField.Equals(value) != true)) {
                    this.ExcelColField = value;
                    this.RaisePropertyChanged("ExcelCol");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> ExcelRow {
            get {
                return this.ExcelRowField;
            }
            set {
                if ((this.ExcelRowField.Equals(value) != true)) {
                    this.ExcelRowField = value;
                    this.RaisePropertyChanged("ExcelRow");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public OutputField[] Fields {
            get {
                return this.FieldsField;
            }
            set {
                if ((object.ReferenceEquals(this.FieldsField, value) != true)) {
                    this.FieldsField = value;
                    this.RaisePropertyChanged("Fields");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IncludeHeaderRow {
            get {
                return this.IncludeHeaderRowField;
            }
            set {
                if ((this.IncludeHeaderRowField.Equals(value) != true)) {
                    this.IncludeHeaderRowField = value;
                    this.RaisePropertyChanged("IncludeHeaderRow");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int OutputID {
            get {
                return this.OutputIDField;
            }
            set {
                if ((this.OutputIDField.Equals(value) != true)) {
                    this.OutputIDField = value;
                    this.RaisePropertyChanged("OutputID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public OutputType OutputType {
            get {
                return this.OutputTypeField;
            }
            set {
                if ((this.OutputTypeField.Equals(value) != true)) {
                    this.OutputTypeField = value;
                    this.RaisePropertyChanged("OutputType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int QueryID {
            get {
                return this.QueryIDField;
            }
            set {
                if ((this.QueryIDField.Equals(value) != true)) {
                    this.QueryIDField = value;
                    this.RaisePropertyChanged("QueryID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Quoted {
            get {
                return this.QuotedField;
            }
            set {
                if ((this.QuotedField.Equals(value) != true)) {
                    this.QuotedField = value;
                    this.RaisePropertyChanged("Quoted");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int RowCount {
            get {
                return this.RowCountField;
            }
            set {
                if ((this.RowCountField.Equals(value) != true)) {
                    this.RowCountField = value;
                    this.RaisePropertyChanged("RowCount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Separator {
            get {
                return this.SeparatorField;
            }
            set {
                if ((object.ReferenceEquals(this.SeparatorField, value) != true)) {
                    this.SeparatorField = value;
                    this.RaisePropertyChanged("Separator");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SourceFileName {
            get {
                return this.SourceFileNameField;
            }
            set {
                if ((object.ReferenceEquals(this.SourceFileNameField, value) != true)) {
                    this.SourceFileNameField = value;
                    this.RaisePropertyChanged("SourceFileName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public string AdditionalConfiguration {
            get {
                return this.AdditionalConfigurationField;
            }
            set {
                if ((object.ReferenceEquals(this.AdditionalConfigurationField, value) != true)) {
                    this.AdditionalConfigurationField = value;
                    this.RaisePropertyChanged("AdditionalConfiguration");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=17)]
        public string Certificate {
            get {
                return this.CertificateField;
            }
            set {
                if ((object.ReferenceEquals(this.CertificateField, value) != true)) {
                    this.CertificateField = value;
                    this.RaisePropertyChanged("Certificate");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FieldEncryption", Namespace="")]
    public class FieldEncryption : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ConfigField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MethodField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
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
        public string Config {
            get {
                return this.ConfigField;
            }
            set {
                if ((object.ReferenceEquals(this.ConfigField, value) != true)) {
                    this.ConfigField = value;
                    this.RaisePropertyChanged("Config");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Method {
            get {
                return this.MethodField;
            }
            set {
                if ((object.ReferenceEquals(this.MethodField, value) != true)) {
                    this.MethodField = value;
                    this.RaisePropertyChanged("Method");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="OutputField", Namespace="")]
    public class OutputField : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ColumnIndexField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ContainsNullsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DataTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FieldEncryption FieldEncryptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool HasDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SeparatorField;
        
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
        public int ColumnIndex {
            get {
                return this.ColumnIndexField;
            }
            set {
                if ((this.ColumnIndexField.Equals(value) != true)) {
                    this.ColumnIndexField = value;
                    this.RaisePropertyChanged("ColumnIndex");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ContainsNulls {
            get {
                return this.ContainsNullsField;
            }
            set {
                if ((this.ContainsNullsField.Equals(value) != true)) {
                    this.ContainsNullsField = value;
                    this.RaisePropertyChanged("ContainsNulls");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DataType {
            get {
                return this.DataTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.DataTypeField, value) != true)) {
                    this.DataTypeField = value;
                    this.RaisePropertyChanged("DataType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FieldEncryption FieldEncryption {
            get {
                return this.FieldEncryptionField;
            }
            set {
                if ((object.ReferenceEquals(this.FieldEncryptionField, value) != true)) {
                    this.FieldEncryptionField = value;
                    this.RaisePropertyChanged("FieldEncryption");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool HasData {
            get {
                return this.HasDataField;
            }
            set {
                if ((this.HasDataField.Equals(value) != true)) {
                    this.HasDataField = value;
                    this.RaisePropertyChanged("HasData");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Separator {
            get {
                return this.SeparatorField;
            }
            set {
                if ((object.ReferenceEquals(this.SeparatorField, value) != true)) {
                    this.SeparatorField = value;
                    this.RaisePropertyChanged("Separator");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="RepositoryService.IRepositoryService")]
    public interface IRepositoryService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryService/GetJob", ReplyAction="http://tempuri.org/IRepositoryService/GetJobResponse")]
        JobData[] GetJob(string practiceCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryService/GetJob", ReplyAction="http://tempuri.org/IRepositoryService/GetJobResponse")]
        System.Threading.Tasks.Task<JobData[]> GetJobAsync(string practiceCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryService/UpdateStatus", ReplyAction="http://tempuri.org/IRepositoryService/UpdateStatusResponse")]
        void UpdateStatus(JobData jd);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryService/UpdateStatus", ReplyAction="http://tempuri.org/IRepositoryService/UpdateStatusResponse")]
        System.Threading.Tasks.Task UpdateStatusAsync(JobData jd);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryService/GetJobId", ReplyAction="http://tempuri.org/IRepositoryService/GetJobIdResponse")]
        System.Nullable<int> GetJobId(string reportGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryService/GetJobId", ReplyAction="http://tempuri.org/IRepositoryService/GetJobIdResponse")]
        System.Threading.Tasks.Task<System.Nullable<int>> GetJobIdAsync(string reportGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryService/CanRun", ReplyAction="http://tempuri.org/IRepositoryService/CanRunResponse")]
        bool CanRun(int runId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryService/CanRun", ReplyAction="http://tempuri.org/IRepositoryService/CanRunResponse")]
        System.Threading.Tasks.Task<bool> CanRunAsync(int runId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryService/GetTransports", ReplyAction="http://tempuri.org/IRepositoryService/GetTransportsResponse")]
        TransportData[] GetTransports(string runInfoXml);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryService/GetTransports", ReplyAction="http://tempuri.org/IRepositoryService/GetTransportsResponse")]
        System.Threading.Tasks.Task<TransportData[]> GetTransportsAsync(string runInfoXml);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryService/GetTransportsByOutputMetaData", ReplyAction="http://tempuri.org/IRepositoryService/GetTransportsByOutputMetaDataResponse")]
        TransportData[] GetTransportsByOutputMetaData(OutputMetaData outputMetaData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryService/GetTransportsByOutputMetaData", ReplyAction="http://tempuri.org/IRepositoryService/GetTransportsByOutputMetaDataResponse")]
        System.Threading.Tasks.Task<TransportData[]> GetTransportsByOutputMetaDataAsync(OutputMetaData outputMetaData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryService/GetTransport", ReplyAction="http://tempuri.org/IRepositoryService/GetTransportResponse")]
        TransportData GetTransport(System.Guid transportID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryService/GetTransport", ReplyAction="http://tempuri.org/IRepositoryService/GetTransportResponse")]
        System.Threading.Tasks.Task<TransportData> GetTransportAsync(System.Guid transportID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryService/UpdateTransportStatus", ReplyAction="http://tempuri.org/IRepositoryService/UpdateTransportStatusResponse")]
        void UpdateTransportStatus(TransportData transportData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryService/UpdateTransportStatus", ReplyAction="http://tempuri.org/IRepositoryService/UpdateTransportStatusResponse")]
        System.Threading.Tasks.Task UpdateTransportStatusAsync(TransportData transportData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryService/GetOutputs", ReplyAction="http://tempuri.org/IRepositoryService/GetOutputsResponse")]
        OutputMetaData GetOutputs(string queryName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryService/GetOutputs", ReplyAction="http://tempuri.org/IRepositoryService/GetOutputsResponse")]
        System.Threading.Tasks.Task<OutputMetaData> GetOutputsAsync(string queryName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryService/GetQueryConfig", ReplyAction="http://tempuri.org/IRepositoryService/GetQueryConfigResponse")]
        string GetQueryConfig(string practiceCode, string queryName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryService/GetQueryConfig", ReplyAction="http://tempuri.org/IRepositoryService/GetQueryConfigResponse")]
        System.Threading.Tasks.Task<string> GetQueryConfigAsync(string practiceCode, string queryName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryService/GetTargetPatientTransports", ReplyAction="http://tempuri.org/IRepositoryService/GetTargetPatientTransportsResponse")]
        TransportData[] GetTargetPatientTransports(string metadata);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryService/GetTargetPatientTransports", ReplyAction="http://tempuri.org/IRepositoryService/GetTargetPatientTransportsResponse")]
        System.Threading.Tasks.Task<TransportData[]> GetTargetPatientTransportsAsync(string metadata);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class RepositoryServiceClient : System.ServiceModel.ClientBase<IRepositoryService>, IRepositoryService {
        
        public RepositoryServiceClient() {
        }
        
        public RepositoryServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public JobData[] GetJob(string practiceCode) {
            return base.Channel.GetJob(practiceCode);
        }
        
        public System.Threading.Tasks.Task<JobData[]> GetJobAsync(string practiceCode) {
            return base.Channel.GetJobAsync(practiceCode);
        }
        
        public void UpdateStatus(JobData jd) {
            base.Channel.UpdateStatus(jd);
        }
        
        public System.Threading.Tasks.Task UpdateStatusAsync(JobData jd) {
            return base.Channel.UpdateStatusAsync(jd);
        }
        
        public System.Nullable<int> GetJobId(string reportGuid) {
            return base.Channel.GetJobId(reportGuid);
        }
        
        public System.Threading.Tasks.Task<System.Nullable<int>> GetJobIdAsync(string reportGuid) {
            return base.Channel.GetJobIdAsync(reportGuid);
        }
        
        public bool CanRun(int runId) {
            return base.Channel.CanRun(runId);
        }
        
        public System.Threading.Tasks.Task<bool> CanRunAsync(int runId) {
            return base.Channel.CanRunAsync(runId);
        }
        
        public TransportData[] GetTransports(string runInfoXml) {
            return base.Channel.GetTransports(runInfoXml);
        }
        
        public System.Threading.Tasks.Task<TransportData[]> GetTransportsAsync(string runInfoXml) {
            return base.Channel.GetTransportsAsync(runInfoXml);
        }
        
        public TransportData[] GetTransportsByOutputMetaData(OutputMetaData outputMetaData) {
            return base.Channel.GetTransportsByOutputMetaData(outputMetaData);
        }
        
        public System.Threading.Tasks.Task<TransportData[]> GetTransportsByOutputMetaDataAsync(OutputMetaData outputMetaData) {
            return base.Channel.GetTransportsByOutputMetaDataAsync(outputMetaData);
        }
        
        public TransportData GetTransport(System.Guid transportID) {
            return base.Channel.GetTransport(transportID);
        }
        
        public System.Threading.Tasks.Task<TransportData> GetTransportAsync(System.Guid transportID) {
            return base.Channel.GetTransportAsync(transportID);
        }
        
        public void UpdateTransportStatus(TransportData transportData) {
            base.Channel.UpdateTransportStatus(transportData);
        }
        
        public System.Threading.Tasks.Task UpdateTransportStatusAsync(TransportData transportData) {
            return base.Channel.UpdateTransportStatusAsync(transportData);
        }
        
        public OutputMetaData GetOutputs(string queryName) {
            return base.Channel.GetOutputs(queryName);
        }
        
        public System.Threading.Tasks.Task<OutputMetaData> GetOutputsAsync(string queryName) {
            return base.Channel.GetOutputsAsync(queryName);
        }
        
        public string GetQueryConfig(string practiceCode, string queryName) {
            return base.Channel.GetQueryConfig(practiceCode, queryName);
        }
        
        public System.Threading.Tasks.Task<string> GetQueryConfigAsync(string practiceCode, string queryName) {
            return base.Channel.GetQueryConfigAsync(practiceCode, queryName);
        }
        
        public TransportData[] GetTargetPatientTransports(string metadata) {
            return base.Channel.GetTargetPatientTransports(metadata);
        }
        
        public System.Threading.Tasks.Task<TransportData[]> GetTargetPatientTransportsAsync(string metadata) {
            return base.Channel.GetTargetPatientTransportsAsync(metadata);
        }
    }
}
