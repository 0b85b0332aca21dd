using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceModel;

namespace Master.ServiceReference {
    [GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [ServiceContractAttribute(ConfigurationName="ServiceReference.IJobPerformer")]
    public interface IJobPerformer {
        
        [OperationContractAttribute(Action="http://tempuri.org/IJobPerformer/SaveEntries", ReplyAction="http://tempuri.org/IJobPerformer/SaveEntriesResponse")]
        bool SaveEntries(int fileId, string message, int count);
        
        [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IJobPerformer/SaveEntries", ReplyAction="http://tempuri.org/IJobPerformer/SaveEntriesResponse")]
        System.IAsyncResult BeginSaveEntries(int fileId, string message, int count, System.AsyncCallback callback, object asyncState);
        
        bool EndSaveEntries(System.IAsyncResult result);
    }
    
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class SaveEntriesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public SaveEntriesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }
    
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class JobPerformerClient : System.ServiceModel.ClientBase<IJobPerformer>, IJobPerformer {
        
        private BeginOperationDelegate onBeginSaveEntriesDelegate;
        
        private EndOperationDelegate onEndSaveEntriesDelegate;
        
        private System.Threading.SendOrPostCallback onSaveEntriesCompletedDelegate;
        
        public JobPerformerClient() {
        }
        
        public JobPerformerClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public JobPerformerClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public JobPerformerClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public JobPerformerClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public event System.EventHandler<SaveEntriesCompletedEventArgs> SaveEntriesCompleted;
        
        public bool SaveEntries(int fileId, string message, int count) {
            return base.Channel.SaveEntries(fileId, message, count);
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSaveEntries(int fileId, string message, int count, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSaveEntries(fileId, message, count, callback, asyncState);
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public bool EndSaveEntries(System.IAsyncResult result) {
            return base.Channel.EndSaveEntries(result);
        }
        
        private System.IAsyncResult OnBeginSaveEntries(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int fileId = ((int)(inValues[0]));
            string message = ((string)(inValues[1]));
            int count = ((int)(inValues[2]));
            return this.BeginSaveEntries(fileId, message, count, callback, asyncState);
        }
        
        private object[] OnEndSaveEntries(System.IAsyncResult result) {
            bool retVal = this.EndSaveEntries(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSaveEntriesCompleted(object state) {
            if ((this.SaveEntriesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SaveEntriesCompleted(this, new SaveEntriesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SaveEntriesAsync(int fileId, string message, int count) {
            this.SaveEntriesAsync(fileId, message, count, null);
        }
        
        public void SaveEntriesAsync(int fileId, string message, int count, object userState) {
            if ((this.onBeginSaveEntriesDelegate == null)) {
                this.onBeginSaveEntriesDelegate = new BeginOperationDelegate(this.OnBeginSaveEntries);
            }
            if ((this.onEndSaveEntriesDelegate == null)) {
                this.onEndSaveEntriesDelegate = new EndOperationDelegate(this.OnEndSaveEntries);
            }
            if ((this.onSaveEntriesCompletedDelegate == null)) {
                this.onSaveEntriesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSaveEntriesCompleted);
            }
            base.InvokeAsync(this.onBeginSaveEntriesDelegate, new object[] {
                        fileId,
                        message,
                        count}, this.onEndSaveEntriesDelegate, this.onSaveEntriesCompletedDelegate, userState);
        }
    }
}
