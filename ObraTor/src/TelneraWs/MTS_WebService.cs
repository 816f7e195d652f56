#pragma warning disable 1591

namespace ObraTor.TelneraWs {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using System.Data;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5420")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="MTS_WebServiceSoap", Namespace="https://secure.telnera.example/")]
    public class MTS_WebService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback _ZG_fEOD_OperationCompleted;
        
        private System.Threading.SendOrPostCallback _ZG_SM_OperationCompleted;
        
        private System.Threading.SendOrPostCallback MTS_GetTerminalDBOperationCompleted;
        
        private System.Threading.SendOrPostCallback MTS_TerminalDB_AckOperationCompleted;
        
        private System.Threading.SendOrPostCallback MTS_PutTransactionRequest_INTINOperationCompleted;
        
        private System.Threading.SendOrPostCallback MTS_PutMultiTransactionRequest_INTINOperationCompleted;
        
        private System.Threading.SendOrPostCallback MTS_CC_TransactionOperationCompleted;
        
        private System.Threading.SendOrPostCallback MTS_PutTransactionRequestOperationCompleted;
        
        private System.Threading.SendOrPostCallback MTS_GetTransactionResultsOperationCompleted;
        
        private System.Threading.SendOrPostCallback MTS_PutMultiTransactionRequestZipFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback MTS_GetMultiTransactionResultsZipFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback MTS_PutMultiTransactionRequestOperationCompleted;
        
        private System.Threading.SendOrPostCallback MTS_GetMultiTransactionResultsOperationCompleted;
        
        private System.Threading.SendOrPostCallback MTS_TransmitOperationCompleted;
        
        private System.Threading.SendOrPostCallback MTS_PingOperationCompleted;
        
        private System.Threading.SendOrPostCallback MTS_GetTransactionIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback MTS_GetErrorDescriptionOperationCompleted;
        
        private System.Threading.SendOrPostCallback MTS_SendNotesOperationCompleted;
        
        private System.Threading.SendOrPostCallback MTS_PutTransactionAcknowledgeOperationCompleted;
        
        private System.Threading.SendOrPostCallback MTS_GetTerminalInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback MTS_GetMonthTransactionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback MTS_GetTransactionNotesOperationCompleted;
        
        private System.Threading.SendOrPostCallback MTS_TokenHandlerOperationCompleted;
        
        private System.Threading.SendOrPostCallback MTS_Redirect_GetTransIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback MTS_Redirect_GetTransResultOperationCompleted;
        
        private System.Threading.SendOrPostCallback MTS_Redirect_GetTransDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback MTS_Redirect_SetTransStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback MTS_GetDB_TableOperationCompleted;
        
        private System.Threading.SendOrPostCallback MTS_ChangeTerminalPasswordOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public MTS_WebService() {
            this.Url = global::ObraTor.Properties.Settings.Default.ObraTor_TelneraWs_MTS_WebService;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public event _ZG_fEOD_CompletedEventHandler _ZG_fEOD_Completed;
        
        public event _ZG_SM_CompletedEventHandler _ZG_SM_Completed;
        
        public event MTS_GetTerminalDBCompletedEventHandler MTS_GetTerminalDBCompleted;
        
        public event MTS_TerminalDB_AckCompletedEventHandler MTS_TerminalDB_AckCompleted;
        
        public event MTS_PutTransactionRequest_INTINCompletedEventHandler MTS_PutTransactionRequest_INTINCompleted;
        
        public event MTS_PutMultiTransactionRequest_INTINCompletedEventHandler MTS_PutMultiTransactionRequest_INTINCompleted;
        
        public event MTS_CC_TransactionCompletedEventHandler MTS_CC_TransactionCompleted;
        
        public event MTS_PutTransactionRequestCompletedEventHandler MTS_PutTransactionRequestCompleted;
        
        public event MTS_GetTransactionResultsCompletedEventHandler MTS_GetTransactionResultsCompleted;
        
        public event MTS_PutMultiTransactionRequestZipFileCompletedEventHandler MTS_PutMultiTransactionRequestZipFileCompleted;
        
        public event MTS_GetMultiTransactionResultsZipFileCompletedEventHandler MTS_GetMultiTransactionResultsZipFileCompleted;
        
        public event MTS_PutMultiTransactionRequestCompletedEventHandler MTS_PutMultiTransactionRequestCompleted;
        
        public event MTS_GetMultiTransactionResultsCompletedEventHandler MTS_GetMultiTransactionResultsCompleted;
        
        public event MTS_TransmitCompletedEventHandler MTS_TransmitCompleted;
        
        public event MTS_PingCompletedEventHandler MTS_PingCompleted;
        
        public event MTS_GetTransactionIDCompletedEventHandler MTS_GetTransactionIDCompleted;
        
        public event MTS_GetErrorDescriptionCompletedEventHandler MTS_GetErrorDescriptionCompleted;
        
        public event MTS_SendNotesCompletedEventHandler MTS_SendNotesCompleted;
        
        public event MTS_PutTransactionAcknowledgeCompletedEventHandler MTS_PutTransactionAcknowledgeCompleted;
        
        public event MTS_GetTerminalInfoCompletedEventHandler MTS_GetTerminalInfoCompleted;
        
        public event MTS_GetMonthTransactionsCompletedEventHandler MTS_GetMonthTransactionsCompleted;
        
        public event MTS_GetTransactionNotesCompletedEventHandler MTS_GetTransactionNotesCompleted;
        
        public event MTS_TokenHandlerCompletedEventHandler MTS_TokenHandlerCompleted;
        
        public event MTS_Redirect_GetTransIDCompletedEventHandler MTS_Redirect_GetTransIDCompleted;
        
        public event MTS_Redirect_GetTransResultCompletedEventHandler MTS_Redirect_GetTransResultCompleted;
        
        public event MTS_Redirect_GetTransDataCompletedEventHandler MTS_Redirect_GetTransDataCompleted;
        
        public event MTS_Redirect_SetTransStatusCompletedEventHandler MTS_Redirect_SetTransStatusCompleted;
        
        public event MTS_GetDB_TableCompletedEventHandler MTS_GetDB_TableCompleted;
        
        public event MTS_ChangeTerminalPasswordCompletedEventHandler MTS_ChangeTerminalPasswordCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://secure.telnera.example/_ZG_fEOD_", RequestNamespace="https://secure.telnera.example/", ResponseNamespace="https://secure.telnera.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int _ZG_fEOD_(string FT, string FP, string TransID) {
            object[] results = this.Invoke("_ZG_fEOD_", new object[] {
                        FT,
                        FP,
                        TransID});
            return ((int)(results[0]));
        }
        
        public void _ZG_fEOD_Async(string FT, string FP, string TransID) {
            this._ZG_fEOD_Async(FT, FP, TransID, null);
        }
        
        public void _ZG_fEOD_Async(string FT, string FP, string TransID, object userState) {
            if ((this._ZG_fEOD_OperationCompleted == null)) {
                this._ZG_fEOD_OperationCompleted = new System.Threading.SendOrPostCallback(this.On_ZG_fEOD_OperationCompleted);
            }
            this.InvokeAsync("_ZG_fEOD_", new object[] {
                        FT,
                        FP,
                        TransID}, this._ZG_fEOD_OperationCompleted, userState);
        }
        
        private void On_ZG_fEOD_OperationCompleted(object arg) {
            if ((this._ZG_fEOD_Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this._ZG_fEOD_Completed(this, new _ZG_fEOD_CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://secure.telnera.example/_ZG_SM_", RequestNamespace="https://secure.telnera.example/", ResponseNamespace="https://secure.telnera.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int _ZG_SM_(string FT, string FP, string SS, string UN, string UP, string SN, string TE, string CC, string BC, string ES, string EB) {
            object[] results = this.Invoke("_ZG_SM_", new object[] {
                        FT,
                        FP,
                        SS,
                        UN,
                        UP,
                        SN,
                        TE,
                        CC,
                        BC,
                        ES,
                        EB});
            return ((int)(results[0]));
        }
        
        public void _ZG_SM_Async(string FT, string FP, string SS, string UN, string UP, string SN, string TE, string CC, string BC, string ES, string EB) {
            this._ZG_SM_Async(FT, FP, SS, UN, UP, SN, TE, CC, BC, ES, EB, null);
        }
        
        public void _ZG_SM_Async(string FT, string FP, string SS, string UN, string UP, string SN, string TE, string CC, string BC, string ES, string EB, object userState) {
            if ((this._ZG_SM_OperationCompleted == null)) {
                this._ZG_SM_OperationCompleted = new System.Threading.SendOrPostCallback(this.On_ZG_SM_OperationCompleted);
            }
            this.InvokeAsync("_ZG_SM_", new object[] {
                        FT,
                        FP,
                        SS,
                        UN,
                        UP,
                        SN,
                        TE,
                        CC,
                        BC,
                        ES,
                        EB}, this._ZG_SM_OperationCompleted, userState);
        }
        
        private void On_ZG_SM_OperationCompleted(object arg) {
            if ((this._ZG_SM_Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this._ZG_SM_Completed(this, new _ZG_SM_CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://secure.telnera.example/MTS_GetTerminalDB", RequestNamespace="https://secure.telnera.example/", ResponseNamespace="https://secure.telnera.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int MTS_GetTerminalDB(string TerminalNum, string Password, ref string DownloadLink, string ZipPassword) {
            object[] results = this.Invoke("MTS_GetTerminalDB", new object[] {
                        TerminalNum,
                        Password,
                        DownloadLink,
                        ZipPassword});
            DownloadLink = ((string)(results[1]));
            return ((int)(results[0]));
        }
        
        public void MTS_GetTerminalDBAsync(string TerminalNum, string Password, string DownloadLink, string ZipPassword) {
            this.MTS_GetTerminalDBAsync(TerminalNum, Password, DownloadLink, ZipPassword, null);
        }
        
        public void MTS_GetTerminalDBAsync(string TerminalNum, string Password, string DownloadLink, string ZipPassword, object userState) {
            if ((this.MTS_GetTerminalDBOperationCompleted == null)) {
                this.MTS_GetTerminalDBOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMTS_GetTerminalDBOperationCompleted);
            }
            this.InvokeAsync("MTS_GetTerminalDB", new object[] {
                        TerminalNum,
                        Password,
                        DownloadLink,
                        ZipPassword}, this.MTS_GetTerminalDBOperationCompleted, userState);
        }
        
        private void OnMTS_GetTerminalDBOperationCompleted(object arg) {
            if ((this.MTS_GetTerminalDBCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MTS_GetTerminalDBCompleted(this, new MTS_GetTerminalDBCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://secure.telnera.example/MTS_TerminalDB_Ack", RequestNamespace="https://secure.telnera.example/", ResponseNamespace="https://secure.telnera.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int MTS_TerminalDB_Ack(string TerminalNum, string Password, string DownloadLink) {
            object[] results = this.Invoke("MTS_TerminalDB_Ack", new object[] {
                        TerminalNum,
                        Password,
                        DownloadLink});
            return ((int)(results[0]));
        }
        
        public void MTS_TerminalDB_AckAsync(string TerminalNum, string Password, string DownloadLink) {
            this.MTS_TerminalDB_AckAsync(TerminalNum, Password, DownloadLink, null);
        }
        
        public void MTS_TerminalDB_AckAsync(string TerminalNum, string Password, string DownloadLink, object userState) {
            if ((this.MTS_TerminalDB_AckOperationCompleted == null)) {
                this.MTS_TerminalDB_AckOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMTS_TerminalDB_AckOperationCompleted);
            }
            this.InvokeAsync("MTS_TerminalDB_Ack", new object[] {
                        TerminalNum,
                        Password,
                        DownloadLink}, this.MTS_TerminalDB_AckOperationCompleted, userState);
        }
        
        private void OnMTS_TerminalDB_AckOperationCompleted(object arg) {
            if ((this.MTS_TerminalDB_AckCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MTS_TerminalDB_AckCompleted(this, new MTS_TerminalDB_AckCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://secure.telnera.example/MTS_PutTransactionRequest_INTIN", RequestNamespace="https://secure.telnera.example/", ResponseNamespace="https://secure.telnera.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int MTS_PutTransactionRequest_INTIN(string TerminalNUM, string Password, string TransactionID, string IntIN) {
            object[] results = this.Invoke("MTS_PutTransactionRequest_INTIN", new object[] {
                        TerminalNUM,
                        Password,
                        TransactionID,
                        IntIN});
            return ((int)(results[0]));
        }
        
        public void MTS_PutTransactionRequest_INTINAsync(string TerminalNUM, string Password, string TransactionID, string IntIN) {
            this.MTS_PutTransactionRequest_INTINAsync(TerminalNUM, Password, TransactionID, IntIN, null);
        }
        
        public void MTS_PutTransactionRequest_INTINAsync(string TerminalNUM, string Password, string TransactionID, string IntIN, object userState) {
            if ((this.MTS_PutTransactionRequest_INTINOperationCompleted == null)) {
                this.MTS_PutTransactionRequest_INTINOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMTS_PutTransactionRequest_INTINOperationCompleted);
            }
            this.InvokeAsync("MTS_PutTransactionRequest_INTIN", new object[] {
                        TerminalNUM,
                        Password,
                        TransactionID,
                        IntIN}, this.MTS_PutTransactionRequest_INTINOperationCompleted, userState);
        }
        
        private void OnMTS_PutTransactionRequest_INTINOperationCompleted(object arg) {
            if ((this.MTS_PutTransactionRequest_INTINCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MTS_PutTransactionRequest_INTINCompleted(this, new MTS_PutTransactionRequest_INTINCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://secure.telnera.example/MTS_PutMultiTransactionRequest_INTIN", RequestNamespace="https://secure.telnera.example/", ResponseNamespace="https://secure.telnera.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int MTS_PutMultiTransactionRequest_INTIN(string TerminalNUM, string Password, string TransactionID, string IntIN) {
            object[] results = this.Invoke("MTS_PutMultiTransactionRequest_INTIN", new object[] {
                        TerminalNUM,
                        Password,
                        TransactionID,
                        IntIN});
            return ((int)(results[0]));
        }
        
        public void MTS_PutMultiTransactionRequest_INTINAsync(string TerminalNUM, string Password, string TransactionID, string IntIN) {
            this.MTS_PutMultiTransactionRequest_INTINAsync(TerminalNUM, Password, TransactionID, IntIN, null);
        }
        
        public void MTS_PutMultiTransactionRequest_INTINAsync(string TerminalNUM, string Password, string TransactionID, string IntIN, object userState) {
            if ((this.MTS_PutMultiTransactionRequest_INTINOperationCompleted == null)) {
                this.MTS_PutMultiTransactionRequest_INTINOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMTS_PutMultiTransactionRequest_INTINOperationCompleted);
            }
            this.InvokeAsync("MTS_PutMultiTransactionRequest_INTIN", new object[] {
                        TerminalNUM,
                        Password,
                        TransactionID,
                        IntIN}, this.MTS_PutMultiTransactionRequest_INTINOperationCompleted, userState);
        }
        
        private void OnMTS_PutMultiTransactionRequest_INTINOperationCompleted(object arg) {
            if ((this.MTS_PutMultiTransactionRequest_INTINCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MTS_PutMultiTransactionRequest_INTINCompleted(this, new MTS_PutMultiTransactionRequest_INTINCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://secure.telnera.example/MTS_CC_Transaction", RequestNamespace="https://secure.telnera.example/", ResponseNamespace="https://secure.telnera.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int MTS_CC_Transaction(string TerminalNUM, string Password, string TransactionID, string CardNum, string CardExpiry, double TransSum, double TransPoints, string Last4Digits, string CVV2, string ID, string TransCurrency, string ISO_Currency, int CreditType, string ApprovalCode, double FirstPayment, double FixedPayment, int NumOfFixedPayments, string TransRef, int J_Prm, string Z_Prm, string Q_Prm, string R_Prm, ref string Answer, ref string MerchantNote, ref string ClientNote) {
            object[] results = this.Invoke("MTS_CC_Transaction", new object[] {
                        TerminalNUM,
                        Password,
                        TransactionID,
                        CardNum,
                        CardExpiry,
                        TransSum,
                        TransPoints,
                        Last4Digits,
                        CVV2,
                        ID,
                        TransCurrency,
                        ISO_Currency,
                        CreditType,
                        ApprovalCode,
                        FirstPayment,
                        FixedPayment,
                        NumOfFixedPayments,
                        TransRef,
                        J_Prm,
                        Z_Prm,
                        Q_Prm,
                        R_Prm,
                        Answer,
                        MerchantNote,
                        ClientNote});
            Answer = ((string)(results[1]));
            MerchantNote = ((string)(results[2]));
            ClientNote = ((string)(results[3]));
            return ((int)(results[0]));
        }
        
        public void MTS_CC_TransactionAsync(string TerminalNUM, string Password, string TransactionID, string CardNum, string CardExpiry, double TransSum, double TransPoints, string Last4Digits, string CVV2, string ID, string TransCurrency, string ISO_Currency, int CreditType, string ApprovalCode, double FirstPayment, double FixedPayment, int NumOfFixedPayments, string TransRef, int J_Prm, string Z_Prm, string Q_Prm, string R_Prm, string Answer, string MerchantNote, string ClientNote) {
            this.MTS_CC_TransactionAsync(TerminalNUM, Password, TransactionID, CardNum, CardExpiry, TransSum, TransPoints, Last4Digits, CVV2, ID, TransCurrency, ISO_Currency, CreditType, ApprovalCode, FirstPayment, FixedPayment, NumOfFixedPayments, TransRef, J_Prm, Z_Prm, Q_Prm, R_Prm, Answer, MerchantNote, ClientNote, null);
        }
        
        public void MTS_CC_TransactionAsync(string TerminalNUM, string Password, string TransactionID, string CardNum, string CardExpiry, double TransSum, double TransPoints, string Last4Digits, string CVV2, string ID, string TransCurrency, string ISO_Currency, int CreditType, string ApprovalCode, double FirstPayment, double FixedPayment, int NumOfFixedPayments, string TransRef, int J_Prm, string Z_Prm, string Q_Prm, string R_Prm, string Answer, string MerchantNote, string ClientNote, object userState) {
            if ((this.MTS_CC_TransactionOperationCompleted == null)) {
                this.MTS_CC_TransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMTS_CC_TransactionOperationCompleted);
            }
            this.InvokeAsync("MTS_CC_Transaction", new object[] {
                        TerminalNUM,
                        Password,
                        TransactionID,
                        CardNum,
                        CardExpiry,
                        TransSum,
                        TransPoints,
                        Last4Digits,
                        CVV2,
                        ID,
                        TransCurrency,
                        ISO_Currency,
                        CreditType,
                        ApprovalCode,
                        FirstPayment,
                        FixedPayment,
                        NumOfFixedPayments,
                        TransRef,
                        J_Prm,
                        Z_Prm,
                        Q_Prm,
                        R_Prm,
                        Answer,
                        MerchantNote,
                        ClientNote}, this.MTS_CC_TransactionOperationCompleted, userState);
        }
        
        private void OnMTS_CC_TransactionOperationCompleted(object arg) {
            if ((this.MTS_CC_TransactionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MTS_CC_TransactionCompleted(this, new MTS_CC_TransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://secure.telnera.example/MTS_PutTransactionRequest", RequestNamespace="https://secure.telnera.example/", ResponseNamespace="https://secure.telnera.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int MTS_PutTransactionRequest(string TerminalNUM, string Password, string TransactionID, string CardNum, string CardExpiry, double TransSum, double TransPoints, string Last4Digits, string CVV2, string ID, string TransCurrency, string ISO_Currency, int CreditType, string ApprovalCode, double FirstPayment, double FixedPayment, int NumOfFixedPayments, string TransRef, int J_Prm, string Z_Prm, string Q_Prm, string R_Prm) {
            object[] results = this.Invoke("MTS_PutTransactionRequest", new object[] {
                        TerminalNUM,
                        Password,
                        TransactionID,
                        CardNum,
                        CardExpiry,
                        TransSum,
                        TransPoints,
                        Last4Digits,
                        CVV2,
                        ID,
                        TransCurrency,
                        ISO_Currency,
                        CreditType,
                        ApprovalCode,
                        FirstPayment,
                        FixedPayment,
                        NumOfFixedPayments,
                        TransRef,
                        J_Prm,
                        Z_Prm,
                        Q_Prm,
                        R_Prm});
            return ((int)(results[0]));
        }
        
        public void MTS_PutTransactionRequestAsync(string TerminalNUM, string Password, string TransactionID, string CardNum, string CardExpiry, double TransSum, double TransPoints, string Last4Digits, string CVV2, string ID, string TransCurrency, string ISO_Currency, int CreditType, string ApprovalCode, double FirstPayment, double FixedPayment, int NumOfFixedPayments, string TransRef, int J_Prm, string Z_Prm, string Q_Prm, string R_Prm) {
            this.MTS_PutTransactionRequestAsync(TerminalNUM, Password, TransactionID, CardNum, CardExpiry, TransSum, TransPoints, Last4Digits, CVV2, ID, TransCurrency, ISO_Currency, CreditType, ApprovalCode, FirstPayment, FixedPayment, NumOfFixedPayments, TransRef, J_Prm, Z_Prm, Q_Prm, R_Prm, null);
        }
        
        public void MTS_PutTransactionRequestAsync(string TerminalNUM, string Password, string TransactionID, string CardNum, string CardExpiry, double TransSum, double TransPoints, string Last4Digits, string CVV2, string ID, string TransCurrency, string ISO_Currency, int CreditType, string ApprovalCode, double FirstPayment, double FixedPayment, int NumOfFixedPayments, string TransRef, int J_Prm, string Z_Prm, string Q_Prm, string R_Prm, object userState) {
            if ((this.MTS_PutTransactionRequestOperationCompleted == null)) {
                this.MTS_PutTransactionRequestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMTS_PutTransactionRequestOperationCompleted);
            }
            this.InvokeAsync("MTS_PutTransactionRequest", new object[] {
                        TerminalNUM,
                        Password,
                        TransactionID,
                        CardNum,
                        CardExpiry,
                        TransSum,
                        TransPoints,
                        Last4Digits,
                        CVV2,
                        ID,
                        TransCurrency,
                        ISO_Currency,
                        CreditType,
                        ApprovalCode,
                        FirstPayment,
                        FixedPayment,
                        NumOfFixedPayments,
                        TransRef,
                        J_Prm,
                        Z_Prm,
                        Q_Prm,
                        R_Prm}, this.MTS_PutTransactionRequestOperationCompleted, userState);
        }
        
        private void OnMTS_PutTransactionRequestOperationCompleted(object arg) {
            if ((this.MTS_PutTransactionRequestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MTS_PutTransactionRequestCompleted(this, new MTS_PutTransactionRequestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://secure.telnera.example/MTS_GetTransactionResults", RequestNamespace="https://secure.telnera.example/", ResponseNamespace="https://secure.telnera.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int MTS_GetTransactionResults(string TerminalNum, string Password, string TransactionID, ref string Answer, ref string MerchantNote, ref string ClientNote) {
            object[] results = this.Invoke("MTS_GetTransactionResults", new object[] {
                        TerminalNum,
                        Password,
                        TransactionID,
                        Answer,
                        MerchantNote,
                        ClientNote});
            Answer = ((string)(results[1]));
            MerchantNote = ((string)(results[2]));
            ClientNote = ((string)(results[3]));
            return ((int)(results[0]));
        }
        
        public void MTS_GetTransactionResultsAsync(string TerminalNum, string Password, string TransactionID, string Answer, string MerchantNote, string ClientNote) {
            this.MTS_GetTransactionResultsAsync(TerminalNum, Password, TransactionID, Answer, MerchantNote, ClientNote, null);
        }
        
        public void MTS_GetTransactionResultsAsync(string TerminalNum, string Password, string TransactionID, string Answer, string MerchantNote, string ClientNote, object userState) {
            if ((this.MTS_GetTransactionResultsOperationCompleted == null)) {
                this.MTS_GetTransactionResultsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMTS_GetTransactionResultsOperationCompleted);
            }
            this.InvokeAsync("MTS_GetTransactionResults", new object[] {
                        TerminalNum,
                        Password,
                        TransactionID,
                        Answer,
                        MerchantNote,
                        ClientNote}, this.MTS_GetTransactionResultsOperationCompleted, userState);
        }
        
        private void OnMTS_GetTransactionResultsOperationCompleted(object arg) {
            if ((this.MTS_GetTransactionResultsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MTS_GetTransactionResultsCompleted(this, new MTS_GetTransactionResultsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://secure.telnera.example/MTS_PutMultiTransactionRequestZipFile", RequestNamespace="https://secure.telnera.example/", ResponseNamespace="https://secure.telnera.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int MTS_PutMultiTransactionRequestZipFile(string TerminalNUM, string Password, string TransactionID, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] BinFile) {
            object[] results = this.Invoke("MTS_PutMultiTransactionRequestZipFile", new object[] {
                        TerminalNUM,
                        Password,
                        TransactionID,
                        BinFile});
            return ((int)(results[0]));
        }
        
        public void MTS_PutMultiTransactionRequestZipFileAsync(string TerminalNUM, string Password, string TransactionID, byte[] BinFile) {
            this.MTS_PutMultiTransactionRequestZipFileAsync(TerminalNUM, Password, TransactionID, BinFile, null);
        }
        
        public void MTS_PutMultiTransactionRequestZipFileAsync(string TerminalNUM, string Password, string TransactionID, byte[] BinFile, object userState) {
            if ((this.MTS_PutMultiTransactionRequestZipFileOperationCompleted == null)) {
                this.MTS_PutMultiTransactionRequestZipFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMTS_PutMultiTransactionRequestZipFileOperationCompleted);
            }
            this.InvokeAsync("MTS_PutMultiTransactionRequestZipFile", new object[] {
                        TerminalNUM,
                        Password,
                        TransactionID,
                        BinFile}, this.MTS_PutMultiTransactionRequestZipFileOperationCompleted, userState);
        }
        
        private void OnMTS_PutMultiTransactionRequestZipFileOperationCompleted(object arg) {
            if ((this.MTS_PutMultiTransactionRequestZipFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MTS_PutMultiTransactionRequestZipFileCompleted(this, new MTS_PutMultiTransactionRequestZipFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://secure.telnera.example/MTS_GetMultiTransactionResultsZipFile", RequestNamespace="https://secure.telnera.example/", ResponseNamespace="https://secure.telnera.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int MTS_GetMultiTransactionResultsZipFile(string TerminalNum, string Password, string TransactionID, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] ref byte[] BinFile) {
            object[] results = this.Invoke("MTS_GetMultiTransactionResultsZipFile", new object[] {
                        TerminalNum,
                        Password,
                        TransactionID,
                        BinFile});
            BinFile = ((byte[])(results[1]));
            return ((int)(results[0]));
        }
        
        public void MTS_GetMultiTransactionResultsZipFileAsync(string TerminalNum, string Password, string TransactionID, byte[] BinFile) {
            this.MTS_GetMultiTransactionResultsZipFileAsync(TerminalNum, Password, TransactionID, BinFile, null);
        }
        
        public void MTS_GetMultiTransactionResultsZipFileAsync(string TerminalNum, string Password, string TransactionID, byte[] BinFile, object userState) {
            if ((this.MTS_GetMultiTransactionResultsZipFileOperationCompleted == null)) {
                this.MTS_GetMultiTransactionResultsZipFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMTS_GetMultiTransactionResultsZipFileOperationCompleted);
            }
            this.InvokeAsync("MTS_GetMultiTransactionResultsZipFile", new object[] {
                        TerminalNum,
                        Password,
                        TransactionID,
                        BinFile}, this.MTS_GetMultiTransactionResultsZipFileOperationCompleted, userState);
        }
        
        private void OnMTS_GetMultiTransactionResultsZipFileOperationCompleted(object arg) {
            if ((this.MTS_GetMultiTransactionResultsZipFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MTS_GetMultiTransactionResultsZipFileCompleted(this, new MTS_GetMultiTransactionResultsZipFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://secure.telnera.example/MTS_PutMultiTransactionRequest", RequestNamespace="https://secure.telnera.example/", ResponseNamespace="https://secure.telnera.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int MTS_PutMultiTransactionRequest(string TerminalNUM, string Password, string TransactionID, string RequestBuffer) {
            object[] results = this.Invoke("MTS_PutMultiTransactionRequest", new object[] {
                        TerminalNUM,
                        Password,
                        TransactionID,
                        RequestBuffer});
            return ((int)(results[0]));
        }
        
        public void MTS_PutMultiTransactionRequestAsync(string TerminalNUM, string Password, string TransactionID, string RequestBuffer) {
            this.MTS_PutMultiTransactionRequestAsync(TerminalNUM, Password, TransactionID, RequestBuffer, null);
        }
        
        public void MTS_PutMultiTransactionRequestAsync(string TerminalNUM, string Password, string TransactionID, string RequestBuffer, object userState) {
            if ((this.MTS_PutMultiTransactionRequestOperationCompleted == null)) {
                this.MTS_PutMultiTransactionRequestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMTS_PutMultiTransactionRequestOperationCompleted);
            }
            this.InvokeAsync("MTS_PutMultiTransactionRequest", new object[] {
                        TerminalNUM,
                        Password,
                        TransactionID,
                        RequestBuffer}, this.MTS_PutMultiTransactionRequestOperationCompleted, userState);
        }
        
        private void OnMTS_PutMultiTransactionRequestOperationCompleted(object arg) {
            if ((this.MTS_PutMultiTransactionRequestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MTS_PutMultiTransactionRequestCompleted(this, new MTS_PutMultiTransactionRequestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://secure.telnera.example/MTS_GetMultiTransactionResults", RequestNamespace="https://secure.telnera.example/", ResponseNamespace="https://secure.telnera.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int MTS_GetMultiTransactionResults(string TerminalNum, string Password, string TransactionID, ref string Answer) {
            object[] results = this.Invoke("MTS_GetMultiTransactionResults", new object[] {
                        TerminalNum,
                        Password,
                        TransactionID,
                        Answer});
            Answer = ((string)(results[1]));
            return ((int)(results[0]));
        }
        
        public void MTS_GetMultiTransactionResultsAsync(string TerminalNum, string Password, string TransactionID, string Answer) {
            this.MTS_GetMultiTransactionResultsAsync(TerminalNum, Password, TransactionID, Answer, null);
        }
        
        public void MTS_GetMultiTransactionResultsAsync(string TerminalNum, string Password, string TransactionID, string Answer, object userState) {
            if ((this.MTS_GetMultiTransactionResultsOperationCompleted == null)) {
                this.MTS_GetMultiTransactionResultsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMTS_GetMultiTransactionResultsOperationCompleted);
            }
            this.InvokeAsync("MTS_GetMultiTransactionResults", new object[] {
                        TerminalNum,
                        Password,
                        TransactionID,
                        Answer}, this.MTS_GetMultiTransactionResultsOperationCompleted, userState);
        }
        
        private void OnMTS_GetMultiTransactionResultsOperationCompleted(object arg) {
            if ((this.MTS_GetMultiTransactionResultsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MTS_GetMultiTransactionResultsCompleted(this, new MTS_GetMultiTransactionResultsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://secure.telnera.example/MTS_Transmit", RequestNamespace="https://secure.telnera.example/", ResponseNamespace="https://secure.telnera.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int MTS_Transmit(string TerminalNum, string Password, string TransID) {
            object[] results = this.Invoke("MTS_Transmit", new object[] {
                        TerminalNum,
                        Password,
                        TransID});
            return ((int)(results[0]));
        }
        
        public void MTS_TransmitAsync(string TerminalNum, string Password, string TransID) {
            this.MTS_TransmitAsync(TerminalNum, Password, TransID, null);
        }
        
        public void MTS_TransmitAsync(string TerminalNum, string Password, string TransID, object userState) {
            if ((this.MTS_TransmitOperationCompleted == null)) {
                this.MTS_TransmitOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMTS_TransmitOperationCompleted);
            }
            this.InvokeAsync("MTS_Transmit", new object[] {
                        TerminalNum,
                        Password,
                        TransID}, this.MTS_TransmitOperationCompleted, userState);
        }
        
        private void OnMTS_TransmitOperationCompleted(object arg) {
            if ((this.MTS_TransmitCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MTS_TransmitCompleted(this, new MTS_TransmitCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://secure.telnera.example/MTS_Ping", RequestNamespace="https://secure.telnera.example/", ResponseNamespace="https://secure.telnera.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int MTS_Ping(string TerminalNum, string Password) {
            object[] results = this.Invoke("MTS_Ping", new object[] {
                        TerminalNum,
                        Password});
            return ((int)(results[0]));
        }
        
        public void MTS_PingAsync(string TerminalNum, string Password) {
            this.MTS_PingAsync(TerminalNum, Password, null);
        }
        
        public void MTS_PingAsync(string TerminalNum, string Password, object userState) {
            if ((this.MTS_PingOperationCompleted == null)) {
                this.MTS_PingOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMTS_PingOperationCompleted);
            }
            this.InvokeAsync("MTS_Ping", new object[] {
                        TerminalNum,
                        Password}, this.MTS_PingOperationCompleted, userState);
        }
        
        private void OnMTS_PingOperationCompleted(object arg) {
            if ((this.MTS_PingCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MTS_PingCompleted(this, new MTS_PingCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://secure.telnera.example/MTS_GetTransactionID", RequestNamespace="https://secure.telnera.example/", ResponseNamespace="https://secure.telnera.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int MTS_GetTransactionID(string TerminalNum, string Password, ref string TransactionID) {
            object[] results = this.Invoke("MTS_GetTransactionID", new object[] {
                        TerminalNum,
                        Password,
                        TransactionID});
            TransactionID = ((string)(results[1]));
            return ((int)(results[0]));
        }
        
        public void MTS_GetTransactionIDAsync(string TerminalNum, string Password, string TransactionID) {
            this.MTS_GetTransactionIDAsync(TerminalNum, Password, TransactionID, null);
        }
        
        public void MTS_GetTransactionIDAsync(string TerminalNum, string Password, string TransactionID, object userState) {
            if ((this.MTS_GetTransactionIDOperationCompleted == null)) {
                this.MTS_GetTransactionIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMTS_GetTransactionIDOperationCompleted);
            }
            this.InvokeAsync("MTS_GetTransactionID", new object[] {
                        TerminalNum,
                        Password,
                        TransactionID}, this.MTS_GetTransactionIDOperationCompleted, userState);
        }
        
        private void OnMTS_GetTransactionIDOperationCompleted(object arg) {
            if ((this.MTS_GetTransactionIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MTS_GetTransactionIDCompleted(this, new MTS_GetTransactionIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://secure.telnera.example/MTS_GetErrorDescription", RequestNamespace="https://secure.telnera.example/", ResponseNamespace="https://secure.telnera.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int MTS_GetErrorDescription(string TerminalNum, string Password, string TransactionID, string ErrorCode, ref string ErrorDesc) {
            object[] results = this.Invoke("MTS_GetErrorDescription", new object[] {
                        TerminalNum,
                        Password,
                        TransactionID,
                        ErrorCode,
                        ErrorDesc});
            ErrorDesc = ((string)(results[1]));
            return ((int)(results[0]));
        }
        
        public void MTS_GetErrorDescriptionAsync(string TerminalNum, string Password, string TransactionID, string ErrorCode, string ErrorDesc) {
            this.MTS_GetErrorDescriptionAsync(TerminalNum, Password, TransactionID, ErrorCode, ErrorDesc, null);
        }
        
        public void MTS_GetErrorDescriptionAsync(string TerminalNum, string Password, string TransactionID, string ErrorCode, string ErrorDesc, object userState) {
            if ((this.MTS_GetErrorDescriptionOperationCompleted == null)) {
                this.MTS_GetErrorDescriptionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMTS_GetErrorDescriptionOperationCompleted);
            }
            this.InvokeAsync("MTS_GetErrorDescription", new object[] {
                        TerminalNum,
                        Password,
                        TransactionID,
                        ErrorCode,
                        ErrorDesc}, this.MTS_GetErrorDescriptionOperationCompleted, userState);
        }
        
        private void OnMTS_GetErrorDescriptionOperationCompleted(object arg) {
            if ((this.MTS_GetErrorDescriptionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MTS_GetErrorDescriptionCompleted(this, new MTS_GetErrorDescriptionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://secure.telnera.example/MTS_SendNotes", RequestNamespace="https://secure.telnera.example/", ResponseNamespace="https://secure.telnera.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int MTS_SendNotes(string TerminalNum, string Password, string TransactionID, string MerchantNote, string ClientNote, string ClientEmail) {
            object[] results = this.Invoke("MTS_SendNotes", new object[] {
                        TerminalNum,
                        Password,
                        TransactionID,
                        MerchantNote,
                        ClientNote,
                        ClientEmail});
            return ((int)(results[0]));
        }
        
        public void MTS_SendNotesAsync(string TerminalNum, string Password, string TransactionID, string MerchantNote, string ClientNote, string ClientEmail) {
            this.MTS_SendNotesAsync(TerminalNum, Password, TransactionID, MerchantNote, ClientNote, ClientEmail, null);
        }
        
        public void MTS_SendNotesAsync(string TerminalNum, string Password, string TransactionID, string MerchantNote, string ClientNote, string ClientEmail, object userState) {
            if ((this.MTS_SendNotesOperationCompleted == null)) {
                this.MTS_SendNotesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMTS_SendNotesOperationCompleted);
            }
            this.InvokeAsync("MTS_SendNotes", new object[] {
                        TerminalNum,
                        Password,
                        TransactionID,
                        MerchantNote,
                        ClientNote,
                        ClientEmail}, this.MTS_SendNotesOperationCompleted, userState);
        }
        
        private void OnMTS_SendNotesOperationCompleted(object arg) {
            if ((this.MTS_SendNotesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MTS_SendNotesCompleted(this, new MTS_SendNotesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://secure.telnera.example/MTS_PutTransactionAcknowledge", RequestNamespace="https://secure.telnera.example/", ResponseNamespace="https://secure.telnera.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int MTS_PutTransactionAcknowledge(string TerminalNum, string Password, string TransactionID) {
            object[] results = this.Invoke("MTS_PutTransactionAcknowledge", new object[] {
                        TerminalNum,
                        Password,
                        TransactionID});
            return ((int)(results[0]));
        }
        
        public void MTS_PutTransactionAcknowledgeAsync(string TerminalNum, string Password, string TransactionID) {
            this.MTS_PutTransactionAcknowledgeAsync(TerminalNum, Password, TransactionID, null);
        }
        
        public void MTS_PutTransactionAcknowledgeAsync(string TerminalNum, string Password, string TransactionID, object userState) {
            if ((this.MTS_PutTransactionAcknowledgeOperationCompleted == null)) {
                this.MTS_PutTransactionAcknowledgeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMTS_PutTransactionAcknowledgeOperationCompleted);
            }
            this.InvokeAsync("MTS_PutTransactionAcknowledge", new object[] {
                        TerminalNum,
                        Password,
                        TransactionID}, this.MTS_PutTransactionAcknowledgeOperationCompleted, userState);
        }
        
        private void OnMTS_PutTransactionAcknowledgeOperationCompleted(object arg) {
            if ((this.MTS_PutTransactionAcknowledgeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MTS_PutTransactionAcknowledgeCompleted(this, new MTS_PutTransactionAcknowledgeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://secure.telnera.example/MTS_GetTerminalInfo", RequestNamespace="https://secure.telnera.example/", ResponseNamespace="https://secure.telnera.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int MTS_GetTerminalInfo(string TerminalNum, string Password, ref string Terminal_Name, ref string Terminal_Email) {
            object[] results = this.Invoke("MTS_GetTerminalInfo", new object[] {
                        TerminalNum,
                        Password,
                        Terminal_Name,
                        Terminal_Email});
            Terminal_Name = ((string)(results[1]));
            Terminal_Email = ((string)(results[2]));
            return ((int)(results[0]));
        }
        
        public void MTS_GetTerminalInfoAsync(string TerminalNum, string Password, string Terminal_Name, string Terminal_Email) {
            this.MTS_GetTerminalInfoAsync(TerminalNum, Password, Terminal_Name, Terminal_Email, null);
        }
        
        public void MTS_GetTerminalInfoAsync(string TerminalNum, string Password, string Terminal_Name, string Terminal_Email, object userState) {
            if ((this.MTS_GetTerminalInfoOperationCompleted == null)) {
                this.MTS_GetTerminalInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMTS_GetTerminalInfoOperationCompleted);
            }
            this.InvokeAsync("MTS_GetTerminalInfo", new object[] {
                        TerminalNum,
                        Password,
                        Terminal_Name,
                        Terminal_Email}, this.MTS_GetTerminalInfoOperationCompleted, userState);
        }
        
        private void OnMTS_GetTerminalInfoOperationCompleted(object arg) {
            if ((this.MTS_GetTerminalInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MTS_GetTerminalInfoCompleted(this, new MTS_GetTerminalInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://secure.telnera.example/MTS_GetMonthTransactions", RequestNamespace="https://secure.telnera.example/", ResponseNamespace="https://secure.telnera.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public long MTS_GetMonthTransactions(string TerminalNum, string Password) {
            object[] results = this.Invoke("MTS_GetMonthTransactions", new object[] {
                        TerminalNum,
                        Password});
            return ((long)(results[0]));
        }
        
        public void MTS_GetMonthTransactionsAsync(string TerminalNum, string Password) {
            this.MTS_GetMonthTransactionsAsync(TerminalNum, Password, null);
        }
        
        public void MTS_GetMonthTransactionsAsync(string TerminalNum, string Password, object userState) {
            if ((this.MTS_GetMonthTransactionsOperationCompleted == null)) {
                this.MTS_GetMonthTransactionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMTS_GetMonthTransactionsOperationCompleted);
            }
            this.InvokeAsync("MTS_GetMonthTransactions", new object[] {
                        TerminalNum,
                        Password}, this.MTS_GetMonthTransactionsOperationCompleted, userState);
        }
        
        private void OnMTS_GetMonthTransactionsOperationCompleted(object arg) {
            if ((this.MTS_GetMonthTransactionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MTS_GetMonthTransactionsCompleted(this, new MTS_GetMonthTransactionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://secure.telnera.example/MTS_GetTransactionNotes", RequestNamespace="https://secure.telnera.example/", ResponseNamespace="https://secure.telnera.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int MTS_GetTransactionNotes(string TerminalNum, string Password, string TransactionID, ref string MerchantNote, ref string ClientNote) {
            object[] results = this.Invoke("MTS_GetTransactionNotes", new object[] {
                        TerminalNum,
                        Password,
                        TransactionID,
                        MerchantNote,
                        ClientNote});
            MerchantNote = ((string)(results[1]));
            ClientNote = ((string)(results[2]));
            return ((int)(results[0]));
        }
        
        public void MTS_GetTransactionNotesAsync(string TerminalNum, string Password, string TransactionID, string MerchantNote, string ClientNote) {
            this.MTS_GetTransactionNotesAsync(TerminalNum, Password, TransactionID, MerchantNote, ClientNote, null);
        }
        
        public void MTS_GetTransactionNotesAsync(string TerminalNum, string Password, string TransactionID, string MerchantNote, string ClientNote, object userState) {
            if ((this.MTS_GetTransactionNotesOperationCompleted == null)) {
                this.MTS_GetTransactionNotesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMTS_GetTransactionNotesOperationCompleted);
            }
            this.InvokeAsync("MTS_GetTransactionNotes", new object[] {
                        TerminalNum,
                        Password,
                        TransactionID,
                        MerchantNote,
                        ClientNote}, this.MTS_GetTransactionNotesOperationCompleted, userState);
        }
        
        private void OnMTS_GetTransactionNotesOperationCompleted(object arg) {
            if ((this.MTS_GetTransactionNotesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MTS_GetTransactionNotesCompleted(this, new MTS_GetTransactionNotesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://secure.telnera.example/MTS_TokenHandler", RequestNamespace="https://secure.telnera.example/", ResponseNamespace="https://secure.telnera.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int MTS_TokenHandler(string TerminalNum, string Password, int OPcode, ref string TokenSTR, string PAN, string AltPan) {
            object[] results = this.Invoke("MTS_TokenHandler", new object[] {
                        TerminalNum,
                        Password,
                        OPcode,
                        TokenSTR,
                        PAN,
                        AltPan});
            TokenSTR = ((string)(results[1]));
            return ((int)(results[0]));
        }
        
        public void MTS_TokenHandlerAsync(string TerminalNum, string Password, int OPcode, string TokenSTR, string PAN, string AltPan) {
            this.MTS_TokenHandlerAsync(TerminalNum, Password, OPcode, TokenSTR, PAN, AltPan, null);
        }
        
        public void MTS_TokenHandlerAsync(string TerminalNum, string Password, int OPcode, string TokenSTR, string PAN, string AltPan, object userState) {
            if ((this.MTS_TokenHandlerOperationCompleted == null)) {
                this.MTS_TokenHandlerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMTS_TokenHandlerOperationCompleted);
            }
            this.InvokeAsync("MTS_TokenHandler", new object[] {
                        TerminalNum,
                        Password,
                        OPcode,
                        TokenSTR,
                        PAN,
                        AltPan}, this.MTS_TokenHandlerOperationCompleted, userState);
        }
        
        private void OnMTS_TokenHandlerOperationCompleted(object arg) {
            if ((this.MTS_TokenHandlerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MTS_TokenHandlerCompleted(this, new MTS_TokenHandlerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://secure.telnera.example/MTS_Redirect_GetTransID", RequestNamespace="https://secure.telnera.example/", ResponseNamespace="https://secure.telnera.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int MTS_Redirect_GetTransID(string TerminalNum, string TerminalPassword, ref double TransSUM, int TransTASH, string TransREF, int TransCurrency, int CreditType, string CustomerEmail, string ReturnURL, string Header_1, string Header_2, string Footer_1, string Language, ref string TransID) {
            object[] results = this.Invoke("MTS_Redirect_GetTransID", new object[] {
                        TerminalNum,
                        TerminalPassword,
                        TransSUM,
                        TransTASH,
                        TransREF,
                        TransCurrency,
                        CreditType,
                        CustomerEmail,
                        ReturnURL,
                        Header_1,
                        Header_2,
                        Footer_1,
                        Language,
                        TransID});
            TransSUM = ((double)(results[1]));
            TransID = ((string)(results[2]));
            return ((int)(results[0]));
        }
        
        public void MTS_Redirect_GetTransIDAsync(string TerminalNum, string TerminalPassword, double TransSUM, int TransTASH, string TransREF, int TransCurrency, int CreditType, string CustomerEmail, string ReturnURL, string Header_1, string Header_2, string Footer_1, string Language, string TransID) {
            this.MTS_Redirect_GetTransIDAsync(TerminalNum, TerminalPassword, TransSUM, TransTASH, TransREF, TransCurrency, CreditType, CustomerEmail, ReturnURL, Header_1, Header_2, Footer_1, Language, TransID, null);
        }
        
        public void MTS_Redirect_GetTransIDAsync(string TerminalNum, string TerminalPassword, double TransSUM, int TransTASH, string TransREF, int TransCurrency, int CreditType, string CustomerEmail, string ReturnURL, string Header_1, string Header_2, string Footer_1, string Language, string TransID, object userState) {
            if ((this.MTS_Redirect_GetTransIDOperationCompleted == null)) {
                this.MTS_Redirect_GetTransIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMTS_Redirect_GetTransIDOperationCompleted);
            }
            this.InvokeAsync("MTS_Redirect_GetTransID", new object[] {
                        TerminalNum,
                        TerminalPassword,
                        TransSUM,
                        TransTASH,
                        TransREF,
                        TransCurrency,
                        CreditType,
                        CustomerEmail,
                        ReturnURL,
                        Header_1,
                        Header_2,
                        Footer_1,
                        Language,
                        TransID}, this.MTS_Redirect_GetTransIDOperationCompleted, userState);
        }
        
        private void OnMTS_Redirect_GetTransIDOperationCompleted(object arg) {
            if ((this.MTS_Redirect_GetTransIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MTS_Redirect_GetTransIDCompleted(this, new MTS_Redirect_GetTransIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://secure.telnera.example/MTS_Redirect_GetTransResult", RequestNamespace="https://secure.telnera.example/", ResponseNamespace="https://secure.telnera.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int MTS_Redirect_GetTransResult(string TerminalNum, string TerminalPassword, string TransID, ref string TransResult) {
            object[] results = this.Invoke("MTS_Redirect_GetTransResult", new object[] {
                        TerminalNum,
                        TerminalPassword,
                        TransID,
                        TransResult});
            TransResult = ((string)(results[1]));
            return ((int)(results[0]));
        }
        
        public void MTS_Redirect_GetTransResultAsync(string TerminalNum, string TerminalPassword, string TransID, string TransResult) {
            this.MTS_Redirect_GetTransResultAsync(TerminalNum, TerminalPassword, TransID, TransResult, null);
        }
        
        public void MTS_Redirect_GetTransResultAsync(string TerminalNum, string TerminalPassword, string TransID, string TransResult, object userState) {
            if ((this.MTS_Redirect_GetTransResultOperationCompleted == null)) {
                this.MTS_Redirect_GetTransResultOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMTS_Redirect_GetTransResultOperationCompleted);
            }
            this.InvokeAsync("MTS_Redirect_GetTransResult", new object[] {
                        TerminalNum,
                        TerminalPassword,
                        TransID,
                        TransResult}, this.MTS_Redirect_GetTransResultOperationCompleted, userState);
        }
        
        private void OnMTS_Redirect_GetTransResultOperationCompleted(object arg) {
            if ((this.MTS_Redirect_GetTransResultCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MTS_Redirect_GetTransResultCompleted(this, new MTS_Redirect_GetTransResultCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://secure.telnera.example/MTS_Redirect_GetTransData", RequestNamespace="https://secure.telnera.example/", ResponseNamespace="https://secure.telnera.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int MTS_Redirect_GetTransData(string TransID, ref string TerminalNum, ref string TerminalPassword, ref string TerminalName, ref double TransSUM, ref int TransTASH, ref string TransREF, ref int TransCurrency, ref int CreditType, ref string CustomerEmail, ref string ReturnURL, ref string Header_1, ref string Header_2, ref string Footer_1, ref string Language) {
            object[] results = this.Invoke("MTS_Redirect_GetTransData", new object[] {
                        TransID,
                        TerminalNum,
                        TerminalPassword,
                        TerminalName,
                        TransSUM,
                        TransTASH,
                        TransREF,
                        TransCurrency,
                        CreditType,
                        CustomerEmail,
                        ReturnURL,
                        Header_1,
                        Header_2,
                        Footer_1,
                        Language});
            TerminalNum = ((string)(results[1]));
            TerminalPassword = ((string)(results[2]));
            TerminalName = ((string)(results[3]));
            TransSUM = ((double)(results[4]));
            TransTASH = ((int)(results[5]));
            TransREF = ((string)(results[6]));
            TransCurrency = ((int)(results[7]));
            CreditType = ((int)(results[8]));
            CustomerEmail = ((string)(results[9]));
            ReturnURL = ((string)(results[10]));
            Header_1 = ((string)(results[11]));
            Header_2 = ((string)(results[12]));
            Footer_1 = ((string)(results[13]));
            Language = ((string)(results[14]));
            return ((int)(results[0]));
        }
        
        public void MTS_Redirect_GetTransDataAsync(string TransID, string TerminalNum, string TerminalPassword, string TerminalName, double TransSUM, int TransTASH, string TransREF, int TransCurrency, int CreditType, string CustomerEmail, string ReturnURL, string Header_1, string Header_2, string Footer_1, string Language) {
            this.MTS_Redirect_GetTransDataAsync(TransID, TerminalNum, TerminalPassword, TerminalName, TransSUM, TransTASH, TransREF, TransCurrency, CreditType, CustomerEmail, ReturnURL, Header_1, Header_2, Footer_1, Language, null);
        }
        
        public void MTS_Redirect_GetTransDataAsync(string TransID, string TerminalNum, string TerminalPassword, string TerminalName, double TransSUM, int TransTASH, string TransREF, int TransCurrency, int CreditType, string CustomerEmail, string ReturnURL, string Header_1, string Header_2, string Footer_1, string Language, object userState) {
            if ((this.MTS_Redirect_GetTransDataOperationCompleted == null)) {
                this.MTS_Redirect_GetTransDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMTS_Redirect_GetTransDataOperationCompleted);
            }
            this.InvokeAsync("MTS_Redirect_GetTransData", new object[] {
                        TransID,
                        TerminalNum,
                        TerminalPassword,
                        TerminalName,
                        TransSUM,
                        TransTASH,
                        TransREF,
                        TransCurrency,
                        CreditType,
                        CustomerEmail,
                        ReturnURL,
                        Header_1,
                        Header_2,
                        Footer_1,
                        Language}, this.MTS_Redirect_GetTransDataOperationCompleted, userState);
        }
        
        private void OnMTS_Redirect_GetTransDataOperationCompleted(object arg) {
            if ((this.MTS_Redirect_GetTransDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MTS_Redirect_GetTransDataCompleted(this, new MTS_Redirect_GetTransDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://secure.telnera.example/MTS_Redirect_SetTransStatus", RequestNamespace="https://secure.telnera.example/", ResponseNamespace="https://secure.telnera.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int MTS_Redirect_SetTransStatus(string TransID, string TransAnswer) {
            object[] results = this.Invoke("MTS_Redirect_SetTransStatus", new object[] {
                        TransID,
                        TransAnswer});
            return ((int)(results[0]));
        }
        
        public void MTS_Redirect_SetTransStatusAsync(string TransID, string TransAnswer) {
            this.MTS_Redirect_SetTransStatusAsync(TransID, TransAnswer, null);
        }
        
        public void MTS_Redirect_SetTransStatusAsync(string TransID, string TransAnswer, object userState) {
            if ((this.MTS_Redirect_SetTransStatusOperationCompleted == null)) {
                this.MTS_Redirect_SetTransStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMTS_Redirect_SetTransStatusOperationCompleted);
            }
            this.InvokeAsync("MTS_Redirect_SetTransStatus", new object[] {
                        TransID,
                        TransAnswer}, this.MTS_Redirect_SetTransStatusOperationCompleted, userState);
        }
        
        private void OnMTS_Redirect_SetTransStatusOperationCompleted(object arg) {
            if ((this.MTS_Redirect_SetTransStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MTS_Redirect_SetTransStatusCompleted(this, new MTS_Redirect_SetTransStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://secure.telnera.example/MTS_GetDB_Table", RequestNamespace="https://secure.telnera.example/", ResponseNamespace="https://secure.telnera.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int MTS_GetDB_Table(string TerminalNum, string TerminalPassword, string TableName, ref System.Data.DataSet DataSet2Fill, long Limit, bool VirtualCanSee) {
            object[] results = this.Invoke("MTS_GetDB_Table", new object[] {
                        TerminalNum,
                        TerminalPassword,
                        TableName,
                        DataSet2Fill,
                        Limit,
                        VirtualCanSee});
            DataSet2Fill = ((System.Data.DataSet)(results[1]));
            return ((int)(results[0]));
        }
        
        public void MTS_GetDB_TableAsync(string TerminalNum, string TerminalPassword, string TableName, System.Data.DataSet DataSet2Fill, long Limit, bool VirtualCanSee) {
            this.MTS_GetDB_TableAsync(TerminalNum, TerminalPassword, TableName, DataSet2Fill, Limit, VirtualCanSee, null);
        }
        
        public void MTS_GetDB_TableAsync(string TerminalNum, string TerminalPassword, string TableName, System.Data.DataSet DataSet2Fill, long Limit, bool VirtualCanSee, object userState) {
            if ((this.MTS_GetDB_TableOperationCompleted == null)) {
                this.MTS_GetDB_TableOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMTS_GetDB_TableOperationCompleted);
            }
            this.InvokeAsync("MTS_GetDB_Table", new object[] {
                        TerminalNum,
                        TerminalPassword,
                        TableName,
                        DataSet2Fill,
                        Limit,
                        VirtualCanSee}, this.MTS_GetDB_TableOperationCompleted, userState);
        }
        
        private void OnMTS_GetDB_TableOperationCompleted(object arg) {
            if ((this.MTS_GetDB_TableCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MTS_GetDB_TableCompleted(this, new MTS_GetDB_TableCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://secure.telnera.example/MTS_ChangeTerminalPassword", RequestNamespace="https://secure.telnera.example/", ResponseNamespace="https://secure.telnera.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int MTS_ChangeTerminalPassword(string TerminalNum, string TerminalPassword, string NewPassword) {
            object[] results = this.Invoke("MTS_ChangeTerminalPassword", new object[] {
                        TerminalNum,
                        TerminalPassword,
                        NewPassword});
            return ((int)(results[0]));
        }
        
        public void MTS_ChangeTerminalPasswordAsync(string TerminalNum, string TerminalPassword, string NewPassword) {
            this.MTS_ChangeTerminalPasswordAsync(TerminalNum, TerminalPassword, NewPassword, null);
        }
        
        public void MTS_ChangeTerminalPasswordAsync(string TerminalNum, string TerminalPassword, string NewPassword, object userState) {
            if ((this.MTS_ChangeTerminalPasswordOperationCompleted == null)) {
                this.MTS_ChangeTerminalPasswordOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMTS_ChangeTerminalPasswordOperationCompleted);
            }
            this.InvokeAsync("MTS_ChangeTerminalPassword", new object[] {
                        TerminalNum,
                        TerminalPassword,
                        NewPassword}, this.MTS_ChangeTerminalPasswordOperationCompleted, userState);
        }
        
        private void OnMTS_ChangeTerminalPasswordOperationCompleted(object arg) {
            if ((this.MTS_ChangeTerminalPasswordCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MTS_ChangeTerminalPasswordCompleted(this, new MTS_ChangeTerminalPasswordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void _ZG_fEOD_CompletedEventHandler(object sender, _ZG_fEOD_CompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class _ZG_fEOD_CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal _ZG_fEOD_CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void _ZG_SM_CompletedEventHandler(object sender, _ZG_SM_CompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class _ZG_SM_CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal _ZG_SM_CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void MTS_GetTerminalDBCompletedEventHandler(object sender, MTS_GetTerminalDBCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class MTS_GetTerminalDBCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal MTS_GetTerminalDBCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
        
        public string DownloadLink {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void MTS_TerminalDB_AckCompletedEventHandler(object sender, MTS_TerminalDB_AckCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class MTS_TerminalDB_AckCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal MTS_TerminalDB_AckCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void MTS_PutTransactionRequest_INTINCompletedEventHandler(object sender, MTS_PutTransactionRequest_INTINCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class MTS_PutTransactionRequest_INTINCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal MTS_PutTransactionRequest_INTINCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void MTS_PutMultiTransactionRequest_INTINCompletedEventHandler(object sender, MTS_PutMultiTransactionRequest_INTINCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class MTS_PutMultiTransactionRequest_INTINCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal MTS_PutMultiTransactionRequest_INTINCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void MTS_CC_TransactionCompletedEventHandler(object sender, MTS_CC_TransactionCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class MTS_CC_TransactionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal MTS_CC_TransactionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
        
        public string Answer {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
        
        public string MerchantNote {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[2]));
            }
        }
        
        public string ClientNote {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[3]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void MTS_PutTransactionRequestCompletedEventHandler(object sender, MTS_PutTransactionRequestCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class MTS_PutTransactionRequestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal MTS_PutTransactionRequestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void MTS_GetTransactionResultsCompletedEventHandler(object sender, MTS_GetTransactionResultsCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class MTS_GetTransactionResultsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal MTS_GetTransactionResultsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
        
        public string Answer {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
        
        public string MerchantNote {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[2]));
            }
        }
        
        public string ClientNote {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[3]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void MTS_PutMultiTransactionRequestZipFileCompletedEventHandler(object sender, MTS_PutMultiTransactionRequestZipFileCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class MTS_PutMultiTransactionRequestZipFileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal MTS_PutMultiTransactionRequestZipFileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void MTS_GetMultiTransactionResultsZipFileCompletedEventHandler(object sender, MTS_GetMultiTransactionResultsZipFileCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class MTS_GetMultiTransactionResultsZipFileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal MTS_GetMultiTransactionResultsZipFileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
        
        public byte[] BinFile {
            get {
                this.RaiseExceptionIfNecessary();
                return ((byte[])(this.results[1]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void MTS_PutMultiTransactionRequestCompletedEventHandler(object sender, MTS_PutMultiTransactionRequestCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class MTS_PutMultiTransactionRequestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal MTS_PutMultiTransactionRequestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void MTS_GetMultiTransactionResultsCompletedEventHandler(object sender, MTS_GetMultiTransactionResultsCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class MTS_GetMultiTransactionResultsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal MTS_GetMultiTransactionResultsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
        
        public string Answer {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void MTS_TransmitCompletedEventHandler(object sender, MTS_TransmitCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class MTS_TransmitCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal MTS_TransmitCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void MTS_PingCompletedEventHandler(object sender, MTS_PingCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class MTS_PingCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal MTS_PingCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void MTS_GetTransactionIDCompletedEventHandler(object sender, MTS_GetTransactionIDCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class MTS_GetTransactionIDCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal MTS_GetTransactionIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
        
        public string TransactionID {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void MTS_GetErrorDescriptionCompletedEventHandler(object sender, MTS_GetErrorDescriptionCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class MTS_GetErrorDescriptionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal MTS_GetErrorDescriptionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
        
        public string ErrorDesc {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void MTS_SendNotesCompletedEventHandler(object sender, MTS_SendNotesCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class MTS_SendNotesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal MTS_SendNotesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void MTS_PutTransactionAcknowledgeCompletedEventHandler(object sender, MTS_PutTransactionAcknowledgeCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class MTS_PutTransactionAcknowledgeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal MTS_PutTransactionAcknowledgeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void MTS_GetTerminalInfoCompletedEventHandler(object sender, MTS_GetTerminalInfoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class MTS_GetTerminalInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal MTS_GetTerminalInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
        
        public string Terminal_Name {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
        
        public string Terminal_Email {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[2]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void MTS_GetMonthTransactionsCompletedEventHandler(object sender, MTS_GetMonthTransactionsCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class MTS_GetMonthTransactionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal MTS_GetMonthTransactionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public long Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((long)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void MTS_GetTransactionNotesCompletedEventHandler(object sender, MTS_GetTransactionNotesCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class MTS_GetTransactionNotesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal MTS_GetTransactionNotesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
        
        public string MerchantNote {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
        
        public string ClientNote {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[2]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void MTS_TokenHandlerCompletedEventHandler(object sender, MTS_TokenHandlerCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class MTS_TokenHandlerCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal MTS_TokenHandlerCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
        
        public string TokenSTR {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void MTS_Redirect_GetTransIDCompletedEventHandler(object sender, MTS_Redirect_GetTransIDCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class MTS_Redirect_GetTransIDCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal MTS_Redirect_GetTransIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
        
        public double TransSUM {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[1]));
            }
        }
        
        public string TransID {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[2]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void MTS_Redirect_GetTransResultCompletedEventHandler(object sender, MTS_Redirect_GetTransResultCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class MTS_Redirect_GetTransResultCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal MTS_Redirect_GetTransResultCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
        
        public string TransResult {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void MTS_Redirect_GetTransDataCompletedEventHandler(object sender, MTS_Redirect_GetTransDataCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class MTS_Redirect_GetTransDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal MTS_Redirect_GetTransDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
        
        public string TerminalNum {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
        
        public string TerminalPassword {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[2]));
            }
        }
        
        public string TerminalName {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[3]));
            }
        }
        
        public double TransSUM {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[4]));
            }
        }
        
        public int TransTASH {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[5]));
            }
        }
        
        public string TransREF {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[6]));
            }
        }
        
        public int TransCurrency {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[7]));
            }
        }
        
        public int CreditType {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[8]));
            }
        }
        
        public string CustomerEmail {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[9]));
            }
        }
        
        public string ReturnURL {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[10]));
            }
        }
        
        public string Header_1 {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[11]));
            }
        }
        
        public string Header_2 {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[12]));
            }
        }
        
        public string Footer_1 {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[13]));
            }
        }
        
        public string Language {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[14]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void MTS_Redirect_SetTransStatusCompletedEventHandler(object sender, MTS_Redirect_SetTransStatusCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class MTS_Redirect_SetTransStatusCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal MTS_Redirect_SetTransStatusCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void MTS_GetDB_TableCompletedEventHandler(object sender, MTS_GetDB_TableCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class MTS_GetDB_TableCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal MTS_GetDB_TableCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
        
        public System.Data.DataSet DataSet2Fill {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataSet)(this.results[1]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void MTS_ChangeTerminalPasswordCompletedEventHandler(object sender, MTS_ChangeTerminalPasswordCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class MTS_ChangeTerminalPasswordCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal MTS_ChangeTerminalPasswordCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }
}

#pragma warning restore 1591
