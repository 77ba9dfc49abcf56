namespace SynoLin.ServiceReference1 {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class DalriLiaClient : System.ServiceModel.DuplexClientBase<DalriLia>, DalriLia {
        
        public DalriLiaClient(System.ServiceModel.InstanceContext callbackInstance) : 
                base(callbackInstance) {
        }
        
        public DalriLiaClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName) : 
                base(callbackInstance, endpointConfigurationName) {
        }
        
        public DalriLiaClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName, string remoteAddress) : 
                base(callbackInstance, endpointConfigurationName, remoteAddress) {
        }
        
        public DalriLiaClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(callbackInstance, endpointConfigurationName, remoteAddress) {
        }
        
        public DalriLiaClient(System.ServiceModel.InstanceContext callbackInstance, System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(callbackInstance, binding, remoteAddress) {
        }
        
        public void RegisterClient(System.Guid id) {
            base.Channel.RegisterClient(id);
        }
        
        public void UnRegisterClient(System.Guid id) {
            base.Channel.UnRegisterClient(id);
        }
        
        public void KeepAlive(System.Guid id) {
            base.Channel.KeepAlive(id);
        }
        
        public int GetLfdNr() {
            return base.Channel.GetLfdNr();
        }
        
        public void GetList(System.Guid id) {
            base.Channel.GetList(id);
        }
        
        public void SendRow(string s) {
            base.Channel.SendRow(s);
        }
        
        public void UpdateRow(string s) {
            base.Channel.UpdateRow(s);
        }
        
        public void DeleteRow(string s) {
            base.Channel.DeleteRow(s);
        }
        
        public void PurgeAll() {
            base.Channel.PurgeAll();
        }
        
        public void SetHeader(string s) {
            base.Channel.SetHeader(s);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.ralvoria.de/", ConfigurationName="ServiceReference1.DalriLia", CallbackContract=typeof(DalriLiaCallback), SessionMode=System.ServiceModel.SessionMode.Required)]
    public interface DalriLia {
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://www.ralvoria.de/DalriLia/RegisterClient")]
        void RegisterClient(System.Guid id);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://www.ralvoria.de/DalriLia/UnRegisterClient")]
        void UnRegisterClient(System.Guid id);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://www.ralvoria.de/DalriLia/KeepAlive")]
        void KeepAlive(System.Guid id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.ralvoria.de/DalriLia/GetLfdNr", ReplyAction="http://www.ralvoria.de/DalriLia/GetLfdNrResponse")]
        int GetLfdNr();
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://www.ralvoria.de/DalriLia/GetList")]
        void GetList(System.Guid id);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://www.ralvoria.de/DalriLia/SendRow")]
        void SendRow(string s);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://www.ralvoria.de/DalriLia/UpdateRow")]
        void UpdateRow(string s);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://www.ralvoria.de/DalriLia/DeleteRow")]
        void DeleteRow(string s);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://www.ralvoria.de/DalriLia/PurgeAll")]
        void PurgeAll();
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://www.ralvoria.de/DalriLia/SetHeader")]
        void SetHeader(string s);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface DalriLiaCallback {
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://www.ralvoria.de/DalriLia/ListUpdated")]
        void ListUpdated(string message);
    }
}
