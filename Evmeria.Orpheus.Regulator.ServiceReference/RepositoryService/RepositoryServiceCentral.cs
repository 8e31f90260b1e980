namespace Evmeria.Orpheus.Regulator.ServiceReference.RepositoryService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="RepositoryService.IRepositoryServiceCentral")]
    public interface IRepositoryServiceCentral {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryServiceCentral/GetCentralJobs", ReplyAction="http://tempu" +
            "ri.org/IRepositoryServiceCentral/GetCentralJobsResponse")]
        JobData[] GetCentralJobs(string orgCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryServiceCentral/GetCentralJobs", ReplyAction="http://tempu" +
            "ri.org/IRepositoryServiceCentral/GetCentralJobsResponse")]
        System.Threading.Tasks.Task<JobData[]> GetCentralJobsAsync(string orgCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryServiceCentral/UpdateCentralStatus", ReplyAction="http" +
            "://tempuri.org/IRepositoryServiceCentral/UpdateCentralStatusResponse")]
        void UpdateCentralStatus(JobData jd);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryServiceCentral/UpdateCentralStatus", ReplyAction="http" +
            "://tempuri.org/IRepositoryServiceCentral/UpdateCentralStatusResponse")]
        System.Threading.Tasks.Task UpdateCentralStatusAsync(JobData jd);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class RepositoryServiceCentralClient : System.ServiceModel.ClientBase<IRepositoryServiceCentral>, IRepositoryServiceCentral {
        
        public RepositoryServiceCentralClient() {
        }
        
        public RepositoryServiceCentralClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public JobData[] GetCentralJobs(string orgCode) {
            return base.Channel.GetCentralJobs(orgCode);
        }
        
        public System.Threading.Tasks.Task<JobData[]> GetCentralJobsAsync(string orgCode) {
            return base.Channel.GetCentralJobsAsync(orgCode);
        }
        
        public void UpdateCentralStatus(JobData jd) {
            base.Channel.UpdateCentralStatus(jd);
        }
        
        public System.Threading.Tasks.Task UpdateCentralStatusAsync(JobData jd) {
            return base.Channel.UpdateCentralStatusAsync(jd);
        }
    }
}
