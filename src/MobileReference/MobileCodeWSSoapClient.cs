namespace QuickQuery.MobileReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class getMobileCodeInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public getMobileCodeInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class MobileCodeWSSoapClient : System.ServiceModel.ClientBase<QuickQuery.MobileReference.MobileCodeWSSoap> {
        
        public MobileCodeWSSoapClient() : 
                base(new System.ServiceModel.BasicHttpBinding(), new System.ServiceModel.EndpointAddress("http://webservice.webxml.com.cn/WebServices/MobileCodeWS.asmx")) {
        }
        
        public event System.EventHandler<getMobileCodeInfoCompletedEventArgs> getMobileCodeInfoCompleted;
        
        public void getMobileCodeInfoAsync(string mobileCode, string userID) {
            base.InvokeAsync((inValues, callback, asyncState) => this.Channel.BegingetMobileCodeInfo(((string)(inValues[0])), ((string)(inValues[1])), callback, asyncState),
                new object[] { mobileCode, userID },
                result => new object[] { this.Channel.EndgetMobileCodeInfo(result) },
                state => {
                    InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                    this.getMobileCodeInfoCompleted?.Invoke(this, new getMobileCodeInfoCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
                }, null);
        }
    }
}
