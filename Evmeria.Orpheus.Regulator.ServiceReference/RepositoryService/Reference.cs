namespace Evmeria.Orpheus.Regulator.ServiceReference.RepositoryService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="JobData", Namespace="http://schemas.datacontract.org/2004/07/Evmeria.Query.Manager.WCF")]
    [System.SerializableAttribute()]
    public class JobData : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ExecutionInfoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private byte[] JobComponentField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string JobComponentGUIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int JobIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private JobType JobTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> LogItemIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PraticeCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int RunIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private StatusType StatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> TransportSessionIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string VersionField;
        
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
        public string ExecutionInfo {
            get {
                return this.ExecutionInfoField;
            }
            set {
                if ((object.ReferenceEquals(this.ExecutionInfoField, value) != true)) {
                    this.ExecutionInfoField = value;
                    this.RaisePropertyChanged("ExecutionInfo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] JobComponent {
            get {
                return this.JobComponentField;
            }
            set {
                if ((object.ReferenceEquals(this.JobComponentField, value) != true)) {
                    this.JobComponentField = value;
                    this.RaisePropertyChanged("JobComponent");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string JobComponentGUID {
            get {
                return this.JobComponentGUIDField;
            }
            set {
                if ((object.ReferenceEquals(this.JobComponentGUIDField, value) != true)) {
                    this.JobComponentGUIDField = value;
                    this.RaisePropertyChanged("JobComponentGUID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int JobID {
            get {
                return this.JobIDField;
            }
            set {
                if ((this.JobIDField.Equals(value) != true)) {
                    this.JobIDField = value;
                    this.RaisePropertyChanged("JobID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public JobType JobType {
            get {
                return this.JobTypeField;
            }
            set {
                if ((this.JobTypeField.Equals(value) != true)) {
                    this.JobTypeField = value;
                    this.RaisePropertyChanged("JobType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> LogItemID {
            get {
                return this.LogItemIDField;
            }
            set {
                if ((this.LogItemIDField.Equals(value) != true)) {
                    this.LogItemIDField = value;
                    this.RaisePropertyChanged("LogItemID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PraticeCode {
            get {
                return this.PraticeCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.PraticeCodeField, value) != true)) {
                    this.PraticeCodeField = value;
                    this.RaisePropertyChanged("PraticeCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int RunID {
            get {
                return this.RunIDField;
            }
            set {
                if ((this.RunIDField.Equals(value) != true)) {
                    this.RunIDField = value;
                    this.RaisePropertyChanged("RunID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public StatusType Status {
            get {
                return this.StatusField;
            }
            set {
                if ((this.StatusField.Equals(value) != true)) {
                    this.StatusField = value;
                    this.RaisePropertyChanged("Status");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> TransportSessionID {
            get {
                return this.TransportSessionIDField;
            }
            set {
                if ((this.TransportSessionIDField.Equals(value) != true)) {
                    this.TransportSessionIDField = value;
                    this.RaisePropertyChanged("TransportSessionID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Version {
            get {
                return this.VersionField;
            }
            set {
                if ((object.ReferenceEquals(this.VersionField, value) != true)) {
                    this.VersionField = value;
                    this.RaisePropertyChanged("Version");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="TransportData", Namespace="http://schemas.datacontract.org/2004/07/Evmeria.Query.Manager.WCF")]
    [System.SerializableAttribute()]
    public class TransportData : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AmazonS3AwsAccessKeyIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AmazonS3AwsSecretAccessKeyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AmazonS3BucketnameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AmazonS3RegionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private CompressionType CompressionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int DecryptionDelayField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> DeleteConfirmedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> DeletedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EncKeyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EncPasswordField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FailureReasonField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> FilesizeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ForwardThroughAWSField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int JobIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TransportType MethodField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> PortField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PracticeCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> ReceivedDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int RunIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SFTPUsernameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> SecondaryPortField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SecondarySFTPUsernameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SecondarySftpAuthKeyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SecondaryTargetURLField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> SentDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid SessionIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SftpAuthKeyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SourceFileNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TargetFileFormatField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TargetFileNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool TargetIsHSCNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TargetURLField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid TransportIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int TransportMethodIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> TransportedDateField;
        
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
        public string AmazonS3AwsAccessKeyId {
            get {
                return this.AmazonS3AwsAccessKeyIdField;
            }
            set {
                if ((object.ReferenceEquals(this.AmazonS3AwsAccessKeyIdField, value) != true)) {
                    this.AmazonS3AwsAccessKeyIdField = value;
                    this.RaisePropertyChanged("AmazonS3AwsAccessKeyId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AmazonS3AwsSecretAccessKey {
            get {
                return this.AmazonS3AwsSecretAccessKeyField;
            }
            set {
                if ((object.ReferenceEquals(this.AmazonS3AwsSecretAccessKeyField, value) != true)) {
                    this.AmazonS3AwsSecretAccessKeyField = value;
                    this.RaisePropertyChanged("AmazonS3AwsSecretAccessKey");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AmazonS3Bucketname {
            get {
                return this.AmazonS3BucketnameField;
            }
            set {
                if ((object.ReferenceEquals(this.AmazonS3BucketnameField, value) != true)) {
                    this.AmazonS3BucketnameField = value;
                    this.RaisePropertyChanged("AmazonS3Bucketname");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AmazonS3Region {
            get {
                return this.AmazonS3RegionField;
            }
            set {
                if ((object.ReferenceEquals(this.AmazonS3RegionField, value) != true)) {
                    this.AmazonS3RegionField = value;
                    this.RaisePropertyChanged("AmazonS3Region");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CompressionType Compression {
            get {
                return this.CompressionField;
            }
            set {
                if ((this.CompressionField.Equals(value) != true)) {
                    this.CompressionField = value;
                    this.RaisePropertyChanged("Compression");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DecryptionDelay {
            get {
                return this.DecryptionDelayField;
            }
            set {
                if ((this.DecryptionDelayField.Equals(value) != true)) {
                    this.DecryptionDelayField = value;
                    this.RaisePropertyChanged("DecryptionDelay");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> DeleteConfirmed {
            get {
                return this.DeleteConfirmedField;
            }
            set {
                if ((this.DeleteConfirmedField.Equals(value) != true)) {
                    this.DeleteConfirmedField = value;
                    this.RaisePropertyChanged("DeleteConfirmed");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> Deleted {
            get {
                return this.DeletedField;
            }
            set {
                if ((this.DeletedField.Equals(value) != true)) {
                    this.DeletedField = value;
                    this.RaisePropertyChanged("Deleted");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EncKey {
            get {
                return this.EncKeyField;
            }
            set {
                if ((object.ReferenceEquals(this.EncKeyField, value) != true)) {
                    this.EncKeyField = value;
                    this.RaisePropertyChanged("EncKey");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EncPassword {
            get {
                return this.EncPasswordField;
            }
            set {
                if ((object.ReferenceEquals(this.EncPasswordField, value) != true)) {
                    this.EncPasswordField = value;
                    this.RaisePropertyChanged("EncPassword");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FailureReason {
            get {
                return this.FailureReasonField;
            }
            set {
                if ((object.ReferenceEquals(this.FailureReasonField, value) != true)) {
                    this.FailureReasonField = value;
                    this.RaisePropertyChanged("FailureReason");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> Filesize {
            get {
                return this.FilesizeField;
            }
            set {
                if ((this.FilesizeField.Equals(value) != true)) {
                    this.FilesizeField = value;
                    this.RaisePropertyChanged("Filesize");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ForwardThroughAWS {
            get {
                return this.ForwardThroughAWSField;
            }
            set {
                if ((this.ForwardThroughAWSField.Equals(value) != true)) {
                    this.ForwardThroughAWSField = value;
                    this.RaisePropertyChanged("ForwardThroughAWS");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int JobID {
            get {
                return this.JobIDField;
            }
            set {
                if ((this.JobIDField.Equals(value) != true)) {
                    this.JobIDField = value;
                    this.RaisePropertyChanged("JobID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TransportType Method {
            get {
                return this.MethodField;
            }
            set {
                if ((this.MethodField.Equals(value) != true)) {
                    this.MethodField = value;
                    this.RaisePropertyChanged("Method");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> Port {
            get {
                return this.PortField;
            }
            set {
                if ((this.PortField.Equals(value) != true)) {
                    this.PortField = value;
                    this.RaisePropertyChanged("Port");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PracticeCode {
            get {
                return this.PracticeCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.PracticeCodeField, value) != true)) {
                    this.PracticeCodeField = value;
                    this.RaisePropertyChanged("PracticeCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> ReceivedDate {
            get {
                return this.ReceivedDateField;
            }
            set {
                if ((this.ReceivedDateField.Equals(value) != true)) {
                    this.ReceivedDateField = value;
                    this.RaisePropertyChanged("ReceivedDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int RunID {
            get {
                return this.RunIDField;
            }
            set {
                if ((this.RunIDField.Equals(value) != true)) {
                    this.RunIDField = value;
                    this.RaisePropertyChanged("RunID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SFTPUsername {
            get {
                return this.SFTPUsernameField;
            }
            set {
                if ((object.ReferenceEquals(this.SFTPUsernameField, value) != true)) {
                    this.SFTPUsernameField = value;
                    this.RaisePropertyChanged("SFTPUsername");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> SecondaryPort {
            get {
                return this.SecondaryPortField;
            }
            set {
                if ((this.SecondaryPortField.Equals(value) != true)) {
                    this.SecondaryPortField = value;
                    this.RaisePropertyChanged("SecondaryPort");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SecondarySFTPUsername {
            get {
                return this.SecondarySFTPUsernameField;
            }
            set {
                if ((object.ReferenceEquals(this.SecondarySFTPUsernameField, value) != true)) {
                    this.SecondarySFTPUsernameField = value;
                    this.RaisePropertyChanged("SecondarySFTPUsername");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SecondarySftpAuthKey {
            get {
                return this.SecondarySftpAuthKeyField;
            }
            set {
                if ((object.ReferenceEquals(this.SecondarySftpAuthKeyField, value) != true)) {
                    this.SecondarySftpAuthKeyField = value;
                    this.RaisePropertyChanged("SecondarySftpAuthKey");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SecondaryTargetURL {
            get {
                return this.SecondaryTargetURLField;
            }
            set {
                if ((object.ReferenceEquals(this.SecondaryTargetURLField, value) != true)) {
                    this.SecondaryTargetURLField = value;
                    this.RaisePropertyChanged("SecondaryTargetURL");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> SentDate {
            get {
                return this.SentDateField;
            }
            set {
                if ((this.SentDateField.Equals(value) != true)) {
                    this.SentDateField = value;
                    this.RaisePropertyChanged("SentDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid SessionID {
            get {
                return this.SessionIDField;
            }
            set {
                if ((this.SessionIDField.Equals(value) != true)) {
                    this.SessionIDField = value;
                    this.RaisePropertyChanged("SessionID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SftpAuthKey {
            get {
                return this.SftpAuthKeyField;
            }
            set {
                if ((object.ReferenceEquals(this.SftpAuthKeyField, value) != true)) {
                    this.SftpAuthKeyField = value;
                    this.RaisePropertyChanged("SftpAuthKey");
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TargetFileFormat {
            get {
                return this.TargetFileFormatField;
            }
            set {
                if ((object.ReferenceEquals(this.TargetFileFormatField, value) != true)) {
                    this.TargetFileFormatField = value;
                    this.RaisePropertyChanged("TargetFileFormat");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TargetFileName {
            get {
                return this.TargetFileNameField;
            }
            set {
                if ((object.ReferenceEquals(this.TargetFileNameField, value) != true)) {
                    this.TargetFileNameField = value;
                    this.RaisePropertyChanged("TargetFileName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool TargetIsHSCN {
            get {
                return this.TargetIsHSCNField;
            }
            set {
                if ((this.TargetIsHSCNField.Equals(value) != true)) {
                    this.TargetIsHSCNField = value;
                    this.RaisePropertyChanged("TargetIsHSCN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TargetURL {
            get {
                return this.TargetURLField;
            }
            set {
                if ((object.ReferenceEquals(this.TargetURLField, value) != true)) {
                    this.TargetURLField = value;
                    this.RaisePropertyChanged("TargetURL");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid TransportID {
            get {
                return this.TransportIDField;
            }
            set {
                if ((this.TransportIDField.Equals(value) != true)) {
                    this.TransportIDField = value;
                    this.RaisePropertyChanged("TransportID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TransportMethodID {
            get {
                return this.TransportMethodIDField;
            }
            set {
                if ((this.TransportMethodIDField.Equals(value) != true)) {
                    this.TransportMethodIDField = value;
                    this.RaisePropertyChanged("TransportMethodID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> TransportedDate {
            get {
                return this.TransportedDateField;
            }
            set {
                if ((this.TransportedDateField.Equals(value) != true)) {
                    this.TransportedDateField = value;
                    this.RaisePropertyChanged("TransportedDate");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="OutputMetaData", Namespace="")]
    [System.SerializableAttribute()]
    public class OutputMetaData : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Output[] OutputsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int RunIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SystemField;
        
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
        public Output[] Outputs {
            get {
                return this.OutputsField;
            }
            set {
                if ((object.ReferenceEquals(this.OutputsField, value) != true)) {
                    this.OutputsField = value;
                    this.RaisePropertyChanged("Outputs");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int RunId {
            get {
                return this.RunIdField;
            }
            set {
                if ((this.RunIdField.Equals(value) != true)) {
                    this.RunIdField = value;
                    this.RaisePropertyChanged("RunId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string System {
            get {
                return this.SystemField;
            }
            set {
                if ((object.ReferenceEquals(this.SystemField, value) != true)) {
                    this.SystemField = value;
                    this.RaisePropertyChanged("System");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
