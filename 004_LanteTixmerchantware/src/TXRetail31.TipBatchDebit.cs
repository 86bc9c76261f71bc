#pragma warning disable 1591

namespace LanteTix.merchantware {
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    public partial class TXRetail31 : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public event IssueVoidCompletedEventHandler IssueVoidCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail/ApplyTip", RequestNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", ResponseNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RetailTransactionStatusInfo2 ApplyTip(string strName, string strSiteId, string strKey, string strOriginalReferenceID, string strTipAmount) {
            // Invoke matches this array to the parameters by position, so the order here must stay
            // the same as in the signature. Swapping two strings still compiles but sends each
            // value under the other's element name. The name string must equal this method's own
            // name, because the base class looks the method up by that name to read its SOAP
            // attribute and parameter list. A rename that misses the string fails at run time, not
            // at compile time.
            object[] results = this.Invoke("ApplyTip", new object[] {
                        strName,
                        strSiteId,
                        strKey,
                        strOriginalReferenceID,
                        strTipAmount});
            // With a wrapped response the return value is always the first element. A SOAP fault
            // from the service comes out of Invoke as a SoapException, so this line runs only for
            // a normal reply.
            return ((RetailTransactionStatusInfo2)(results[0]));
        }
        
        /// <remarks/>
        public void ApplyTipAsync(string strName, string strSiteId, string strKey, string strOriginalReferenceID, string strTipAmount) {
            // Passes null as userState. Completions of several overlapping calls made through this
            // overload therefore cannot be told apart in ApplyTipCompleted.
            this.ApplyTipAsync(strName, strSiteId, strKey, strOriginalReferenceID, strTipAmount, null);
        }
        
        /// <remarks/>
        public void ApplyTipAsync(string strName, string strSiteId, string strKey, string strOriginalReferenceID, string strTipAmount, object userState) {
            // The callback is built once and kept in a field, so later calls reuse the same
            // delegate. Two threads racing past this check may each create one, but both target
            // the same handler, so either works.
            if ((this.ApplyTipOperationCompleted == null)) {
                this.ApplyTipOperationCompleted = new System.Threading.SendOrPostCallback(this.OnApplyTipOperationCompleted);
            }
            // Returns at once. The reply arrives later through the callback above, which the base
            // class posts to the synchronization context captured for this call, such as a UI
            // thread. userState comes back unchanged in the event args, and it is how a caller
            // tells overlapping calls apart.
            this.InvokeAsync("ApplyTip", new object[] {
                        strName,
                        strSiteId,
                        strKey,
                        strOriginalReferenceID,
                        strTipAmount}, this.ApplyTipOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when the async call finishes. If nothing is subscribed to ApplyTipCompleted, the
        /// result is dropped without notice, and so is any error. Errors and cancellation arrive in
        /// the event args rather than being thrown, so a handler has to look at Error and Cancelled
        /// itself.
        /// </summary>
        private void OnApplyTipOperationCompleted(object arg) {
            if ((this.ApplyTipCompleted != null)) {
                // arg is the InvokeCompletedEventArgs the base class passes to the callback
                // registered in ApplyTipAsync. The cast throws if this handler is wired to any
                // other kind of callback.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ApplyTipCompleted(this, new ApplyTipCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail/IssueBatch", RequestNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", ResponseNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RetailBatchStatusInfo2 IssueBatch(string strName, string strSiteId, string strKey) {
            // Only the three credential strings are sent. Their order must match the signature,
            // and the name must match this method.
            object[] results = this.Invoke("IssueBatch", new object[] {
                        strName,
                        strSiteId,
                        strKey});
            // The cast has to match the declared return type, which the base class also uses to
            // deserialize the reply. Changing one without the other fails with an
            // InvalidCastException.
            return ((RetailBatchStatusInfo2)(results[0]));
        }
        
        /// <remarks/>
        public void IssueBatchAsync(string strName, string strSiteId, string strKey) {
            // Passes null as userState, so overlapping batch calls made through this overload
            // share the same state in their completion events.
            this.IssueBatchAsync(strName, strSiteId, strKey, null);
        }
        
        /// <remarks/>
        public void IssueBatchAsync(string strName, string strSiteId, string strKey, object userState) {
            // The delegate is created once per client instance and reused by every later call.
            if ((this.IssueBatchOperationCompleted == null)) {
                this.IssueBatchOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIssueBatchOperationCompleted);
            }
            // The array here must list the same values in the same order as the synchronous
            // IssueBatch.
            this.InvokeAsync("IssueBatch", new object[] {
                        strName,
                        strSiteId,
                        strKey}, this.IssueBatchOperationCompleted, userState);
        }
        
        /// <summary>
        /// Without a subscriber to IssueBatchCompleted, the result and any error are dropped
        /// without notice.
        /// </summary>
        private void OnIssueBatchOperationCompleted(object arg) {
            if ((this.IssueBatchCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.IssueBatchCompleted(this, new IssueBatchCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail/IssueDebitSale", RequestNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", ResponseNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RetailTransactionStatusInfo2 IssueDebitSale(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strTrackData, string strPINBlock, string strKeySerialNumber, string strCardHolder, string strSurchargeDetail, string strCashbackInfo, string strAllowDuplicates, string strRegisterNum) {
            // Thirteen positional values, which must stay in signature order. The amount,
            // surcharge, cashback and duplicates flag all go as plain strings, so this side does
            // no formatting or range check. Whatever text the caller passes is sent as it is.
            object[] results = this.Invoke("IssueDebitSale", new object[] {
                        strName,
                        strSiteId,
                        strKey,
                        strOrderNumber,
                        strAmount,
                        strTrackData,
                        strPINBlock,
                        strKeySerialNumber,
                        strCardHolder,
                        strSurchargeDetail,
                        strCashbackInfo,
                        strAllowDuplicates,
                        strRegisterNum});
            // A SOAP fault is thrown by Invoke before this point, so only a normal reply reaches
            // the cast.
            return ((RetailTransactionStatusInfo2)(results[0]));
        }
        
        /// <remarks/>
        public void IssueDebitSaleAsync(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strTrackData, string strPINBlock, string strKeySerialNumber, string strCardHolder, string strSurchargeDetail, string strCashbackInfo, string strAllowDuplicates, string strRegisterNum) {
            // Passes null as userState, so overlapping sales made through this overload cannot be
            // told apart in the completion event.
            this.IssueDebitSaleAsync(strName, strSiteId, strKey, strOrderNumber, strAmount, strTrackData, strPINBlock, strKeySerialNumber, strCardHolder, strSurchargeDetail, strCashbackInfo, strAllowDuplicates, strRegisterNum, null);
        }
        
        /// <remarks/>
        public void IssueDebitSaleAsync(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strTrackData, string strPINBlock, string strKeySerialNumber, string strCardHolder, string strSurchargeDetail, string strCashbackInfo, string strAllowDuplicates, string strRegisterNum, object userState) {
            // The delegate is created once per client instance and reused by every later call.
            if ((this.IssueDebitSaleOperationCompleted == null)) {
                this.IssueDebitSaleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIssueDebitSaleOperationCompleted);
            }
            // The array here must keep the same thirteen values in the same order as the
            // synchronous call.
            this.InvokeAsync("IssueDebitSale", new object[] {
                        strName,
                        strSiteId,
                        strKey,
                        strOrderNumber,
                        strAmount,
                        strTrackData,
                        strPINBlock,
                        strKeySerialNumber,
                        strCardHolder,
                        strSurchargeDetail,
                        strCashbackInfo,
                        strAllowDuplicates,
                        strRegisterNum}, this.IssueDebitSaleOperationCompleted, userState);
        }
        
        /// <summary>
        /// Without a subscriber to IssueDebitSaleCompleted, the result and any error are dropped
        /// without notice.
        /// </summary>
        private void OnIssueDebitSaleOperationCompleted(object arg) {
            if ((this.IssueDebitSaleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.IssueDebitSaleCompleted(this, new IssueDebitSaleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail/IssueEncry" +
            "ptedDebitSaleMagensa10", RequestNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", ResponseNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RetailTransactionStatusInfo2 IssueEncryptedDebitSaleMagensa10(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strEncTrack1, string strEncTrack2, string strEncTrack3, string strKSN, string strMPData, string strMPStatus, string strPINBlock, string strKeySerialNumber, string strCardHolder, string strSurchargeDetail, string strCashbackInfo, string strAllowDuplicates, string strRegisterNum) {
            // Has the same parameter list as IssueEncryptedDebitSaleMagTek10, and only the
            // operation name tells them apart. A call copied from one to the other compiles and
            // goes to the other operation.
            object[] results = this.Invoke("IssueEncryptedDebitSaleMagensa10", new object[] {
                        strName,
                        strSiteId,
                        strKey,
                        strOrderNumber,
                        strAmount,
                        strEncTrack1,
                        strEncTrack2,
                        strEncTrack3,
                        strKSN,
                        strMPData,
                        strMPStatus,
                        strPINBlock,
                        strKeySerialNumber,
                        strCardHolder,
                        strSurchargeDetail,
                        strCashbackInfo,
                        strAllowDuplicates,
                        strRegisterNum});
            // The first element holds the return value of the wrapped response.
            return ((RetailTransactionStatusInfo2)(results[0]));
        }
        
        /// <remarks/>
        public void IssueEncryptedDebitSaleMagensa10Async(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strEncTrack1, string strEncTrack2, string strEncTrack3, string strKSN, string strMPData, string strMPStatus, string strPINBlock, string strKeySerialNumber, string strCardHolder, string strSurchargeDetail, string strCashbackInfo, string strAllowDuplicates, string strRegisterNum) {
            // Passes null as userState, so overlapping calls made through this overload cannot be
            // told apart on completion.
            this.IssueEncryptedDebitSaleMagensa10Async(strName, strSiteId, strKey, strOrderNumber, strAmount, strEncTrack1, strEncTrack2, strEncTrack3, strKSN, strMPData, strMPStatus, strPINBlock, strKeySerialNumber, strCardHolder, strSurchargeDetail, strCashbackInfo, strAllowDuplicates, strRegisterNum, null);
        }
        
        /// <remarks/>
        public void IssueEncryptedDebitSaleMagensa10Async(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strEncTrack1, string strEncTrack2, string strEncTrack3, string strKSN, string strMPData, string strMPStatus, string strPINBlock, string strKeySerialNumber, string strCardHolder, string strSurchargeDetail, string strCashbackInfo, string strAllowDuplicates, string strRegisterNum, object userState) {
            // The delegate is created once per client instance and reused by every later call.
            if ((this.IssueEncryptedDebitSaleMagensa10OperationCompleted == null)) {
                this.IssueEncryptedDebitSaleMagensa10OperationCompleted = new System.Threading.SendOrPostCallback(this.OnIssueEncryptedDebitSaleMagensa10OperationCompleted);
            }
            // The array here must keep the same order as the synchronous call; changing one
            // without the other sends different requests for the same inputs.
            this.InvokeAsync("IssueEncryptedDebitSaleMagensa10", new object[] {
                        strName,
                        strSiteId,
                        strKey,
                        strOrderNumber,
                        strAmount,
                        strEncTrack1,
                        strEncTrack2,
                        strEncTrack3,
                        strKSN,
                        strMPData,
                        strMPStatus,
                        strPINBlock,
                        strKeySerialNumber,
                        strCardHolder,
                        strSurchargeDetail,
                        strCashbackInfo,
                        strAllowDuplicates,
                        strRegisterNum}, this.IssueEncryptedDebitSaleMagensa10OperationCompleted, userState);
        }
        
        /// <summary>
        /// Without a subscriber, the result and any error of this call are dropped without notice.
        /// </summary>
        private void OnIssueEncryptedDebitSaleMagensa10OperationCompleted(object arg) {
            if ((this.IssueEncryptedDebitSaleMagensa10Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.IssueEncryptedDebitSaleMagensa10Completed(this, new IssueEncryptedDebitSaleMagensa10CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail/IssueEncry" +
            "ptedDebitSaleMagensa20", RequestNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", ResponseNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RetailTransactionStatusInfo2 IssueEncryptedDebitSaleMagensa20(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strMaskTrack1, string strMaskTrack2, string strMaskTrack3, string strDeviceSN, string strPINBlock, string strKeySerialNumber, string strSurchargeDetail, string strCashbackInfo, string strAllowDuplicates, string strRegisterNum) {
            // Has the same parameter list as IssueEncryptedDebitSaleMagTek20, with masked tracks
            // and a device serial instead of encrypted tracks and a KSN. A call copied between the
            // two compiles but reaches the other operation.
            object[] results = this.Invoke("IssueEncryptedDebitSaleMagensa20", new object[] {
                        strName,
                        strSiteId,
                        strKey,
                        strOrderNumber,
                        strAmount,
                        strMaskTrack1,
                        strMaskTrack2,
                        strMaskTrack3,
                        strDeviceSN,
                        strPINBlock,
                        strKeySerialNumber,
                        strSurchargeDetail,
                        strCashbackInfo,
                        strAllowDuplicates,
                        strRegisterNum});
            // The first element holds the return value of the wrapped response.
            return ((RetailTransactionStatusInfo2)(results[0]));
        }
        
        /// <remarks/>
        public void IssueEncryptedDebitSaleMagensa20Async(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strMaskTrack1, string strMaskTrack2, string strMaskTrack3, string strDeviceSN, string strPINBlock, string strKeySerialNumber, string strSurchargeDetail, string strCashbackInfo, string strAllowDuplicates, string strRegisterNum) {
            // Passes null as userState, so overlapping calls made through this overload cannot be
            // told apart on completion.
            this.IssueEncryptedDebitSaleMagensa20Async(strName, strSiteId, strKey, strOrderNumber, strAmount, strMaskTrack1, strMaskTrack2, strMaskTrack3, strDeviceSN, strPINBlock, strKeySerialNumber, strSurchargeDetail, strCashbackInfo, strAllowDuplicates, strRegisterNum, null);
        }
        
        /// <remarks/>
        public void IssueEncryptedDebitSaleMagensa20Async(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strMaskTrack1, string strMaskTrack2, string strMaskTrack3, string strDeviceSN, string strPINBlock, string strKeySerialNumber, string strSurchargeDetail, string strCashbackInfo, string strAllowDuplicates, string strRegisterNum, object userState) {
            // The delegate is created once per client instance and reused by every later call.
            if ((this.IssueEncryptedDebitSaleMagensa20OperationCompleted == null)) {
                this.IssueEncryptedDebitSaleMagensa20OperationCompleted = new System.Threading.SendOrPostCallback(this.OnIssueEncryptedDebitSaleMagensa20OperationCompleted);
            }
            // The array here must keep the same order as the synchronous call.
            this.InvokeAsync("IssueEncryptedDebitSaleMagensa20", new object[] {
                        strName,
                        strSiteId,
                        strKey,
                        strOrderNumber,
                        strAmount,
                        strMaskTrack1,
                        strMaskTrack2,
                        strMaskTrack3,
                        strDeviceSN,
                        strPINBlock,
                        strKeySerialNumber,
                        strSurchargeDetail,
                        strCashbackInfo,
                        strAllowDuplicates,
                        strRegisterNum}, this.IssueEncryptedDebitSaleMagensa20OperationCompleted, userState);
        }
        
        /// <summary>
        /// Without a subscriber, the result and any error of this call are dropped without notice.
        /// </summary>
        private void OnIssueEncryptedDebitSaleMagensa20OperationCompleted(object arg) {
            if ((this.IssueEncryptedDebitSaleMagensa20Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.IssueEncryptedDebitSaleMagensa20Completed(this, new IssueEncryptedDebitSaleMagensa20CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail/IssueEncry" +
            "ptedDebitSaleMagTek10", RequestNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", ResponseNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RetailTransactionStatusInfo2 IssueEncryptedDebitSaleMagTek10(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strEncTrack1, string strEncTrack2, string strEncTrack3, string strKSN, string strMPData, string strMPStatus, string strPINBlock, string strKeySerialNumber, string strCardHolder, string strSurchargeDetail, string strCashbackInfo, string strAllowDuplicates, string strRegisterNum) {
            // Has the same parameter list as IssueEncryptedDebitSaleMagensa10, and only the
            // operation name separates the two. The array order and name string must both match
            // this method.
            object[] results = this.Invoke("IssueEncryptedDebitSaleMagTek10", new object[] {
                        strName,
                        strSiteId,
                        strKey,
                        strOrderNumber,
                        strAmount,
                        strEncTrack1,
                        strEncTrack2,
                        strEncTrack3,
                        strKSN,
                        strMPData,
                        strMPStatus,
                        strPINBlock,
                        strKeySerialNumber,
                        strCardHolder,
                        strSurchargeDetail,
                        strCashbackInfo,
                        strAllowDuplicates,
                        strRegisterNum});
            // The first element holds the return value of the wrapped response.
            return ((RetailTransactionStatusInfo2)(results[0]));
        }
        
        /// <remarks/>
        public void IssueEncryptedDebitSaleMagTek10Async(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strEncTrack1, string strEncTrack2, string strEncTrack3, string strKSN, string strMPData, string strMPStatus, string strPINBlock, string strKeySerialNumber, string strCardHolder, string strSurchargeDetail, string strCashbackInfo, string strAllowDuplicates, string strRegisterNum) {
            // Passes null as userState, so overlapping calls made through this overload cannot be
            // told apart on completion.
            this.IssueEncryptedDebitSaleMagTek10Async(strName, strSiteId, strKey, strOrderNumber, strAmount, strEncTrack1, strEncTrack2, strEncTrack3, strKSN, strMPData, strMPStatus, strPINBlock, strKeySerialNumber, strCardHolder, strSurchargeDetail, strCashbackInfo, strAllowDuplicates, strRegisterNum, null);
        }
        
        /// <remarks/>
        public void IssueEncryptedDebitSaleMagTek10Async(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strEncTrack1, string strEncTrack2, string strEncTrack3, string strKSN, string strMPData, string strMPStatus, string strPINBlock, string strKeySerialNumber, string strCardHolder, string strSurchargeDetail, string strCashbackInfo, string strAllowDuplicates, string strRegisterNum, object userState) {
            // The delegate is created once per client instance and reused by every later call.
            if ((this.IssueEncryptedDebitSaleMagTek10OperationCompleted == null)) {
                this.IssueEncryptedDebitSaleMagTek10OperationCompleted = new System.Threading.SendOrPostCallback(this.OnIssueEncryptedDebitSaleMagTek10OperationCompleted);
            }
            // The array here must keep the same order as the synchronous call.
            this.InvokeAsync("IssueEncryptedDebitSaleMagTek10", new object[] {
                        strName,
                        strSiteId,
                        strKey,
                        strOrderNumber,
                        strAmount,
                        strEncTrack1,
                        strEncTrack2,
                        strEncTrack3,
                        strKSN,
                        strMPData,
                        strMPStatus,
                        strPINBlock,
                        strKeySerialNumber,
                        strCardHolder,
                        strSurchargeDetail,
                        strCashbackInfo,
                        strAllowDuplicates,
                        strRegisterNum}, this.IssueEncryptedDebitSaleMagTek10OperationCompleted, userState);
        }
        
        /// <summary>
        /// Without a subscriber, the result and any error of this call are dropped without notice.
        /// </summary>
        private void OnIssueEncryptedDebitSaleMagTek10OperationCompleted(object arg) {
            if ((this.IssueEncryptedDebitSaleMagTek10Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.IssueEncryptedDebitSaleMagTek10Completed(this, new IssueEncryptedDebitSaleMagTek10CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail/IssueEncry" +
            "ptedDebitSaleMagTek20", RequestNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", ResponseNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RetailTransactionStatusInfo2 IssueEncryptedDebitSaleMagTek20(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strMaskTrack1, string strMaskTrack2, string strMaskTrack3, string strDeviceSN, string strPINBlock, string strKeySerialNumber, string strSurchargeDetail, string strCashbackInfo, string strAllowDuplicates, string strRegisterNum) {
            // Has the same parameter list as IssueEncryptedDebitSaleMagensa20, and only the
            // operation name separates the two. The array order and name string must both match
            // this method.
            object[] results = this.Invoke("IssueEncryptedDebitSaleMagTek20", new object[] {
                        strName,
                        strSiteId,
                        strKey,
                        strOrderNumber,
                        strAmount,
                        strMaskTrack1,
                        strMaskTrack2,
                        strMaskTrack3,
                        strDeviceSN,
                        strPINBlock,
                        strKeySerialNumber,
                        strSurchargeDetail,
                        strCashbackInfo,
                        strAllowDuplicates,
                        strRegisterNum});
            // The first element holds the return value of the wrapped response.
            return ((RetailTransactionStatusInfo2)(results[0]));
        }
        
        /// <remarks/>
        public void IssueEncryptedDebitSaleMagTek20Async(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strMaskTrack1, string strMaskTrack2, string strMaskTrack3, string strDeviceSN, string strPINBlock, string strKeySerialNumber, string strSurchargeDetail, string strCashbackInfo, string strAllowDuplicates, string strRegisterNum) {
            // Passes null as userState, so overlapping calls made through this overload cannot be
            // told apart on completion.
            this.IssueEncryptedDebitSaleMagTek20Async(strName, strSiteId, strKey, strOrderNumber, strAmount, strMaskTrack1, strMaskTrack2, strMaskTrack3, strDeviceSN, strPINBlock, strKeySerialNumber, strSurchargeDetail, strCashbackInfo, strAllowDuplicates, strRegisterNum, null);
        }
        
        /// <remarks/>
        public void IssueEncryptedDebitSaleMagTek20Async(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strMaskTrack1, string strMaskTrack2, string strMaskTrack3, string strDeviceSN, string strPINBlock, string strKeySerialNumber, string strSurchargeDetail, string strCashbackInfo, string strAllowDuplicates, string strRegisterNum, object userState) {
            // The delegate is created once per client instance and reused by every later call.
            if ((this.IssueEncryptedDebitSaleMagTek20OperationCompleted == null)) {
                this.IssueEncryptedDebitSaleMagTek20OperationCompleted = new System.Threading.SendOrPostCallback(this.OnIssueEncryptedDebitSaleMagTek20OperationCompleted);
            }
            // The array here must keep the same order as the synchronous call.
            this.InvokeAsync("IssueEncryptedDebitSaleMagTek20", new object[] {
                        strName,
                        strSiteId,
                        strKey,
                        strOrderNumber,
                        strAmount,
                        strMaskTrack1,
                        strMaskTrack2,
                        strMaskTrack3,
                        strDeviceSN,
                        strPINBlock,
                        strKeySerialNumber,
                        strSurchargeDetail,
                        strCashbackInfo,
                        strAllowDuplicates,
                        strRegisterNum}, this.IssueEncryptedDebitSaleMagTek20OperationCompleted, userState);
        }
        
        /// <summary>
        /// Without a subscriber, the result and any error of this call are dropped without notice.
        /// </summary>
        private void OnIssueEncryptedDebitSaleMagTek20OperationCompleted(object arg) {
            if ((this.IssueEncryptedDebitSaleMagTek20Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.IssueEncryptedDebitSaleMagTek20Completed(this, new IssueEncryptedDebitSaleMagTek20CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail/IssueEncry" +
            "ptedLevel2SaleIdTech", RequestNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", ResponseNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RetailLevel2TransactionStatusInfo2 IssueEncryptedLevel2SaleIdTech(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strEncTrack, string strDeviceSN, string strKSN, string strCustomerCode, string strPurchaseOrderNumber, string strTaxAmount, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode) {
            // Fifteen positional values. Here strTransactionId and strEntryMode follow
            // strRegisterNum, unlike the debit sales, where strRegisterNum is last, so order
            // cannot be copied from those calls.
            object[] results = this.Invoke("IssueEncryptedLevel2SaleIdTech", new object[] {
                        strName,
                        strSiteId,
                        strKey,
                        strOrderNumber,
                        strAmount,
                        strEncTrack,
                        strDeviceSN,
                        strKSN,
                        strCustomerCode,
                        strPurchaseOrderNumber,
                        strTaxAmount,
                        strAllowDuplicates,
                        strRegisterNum,
                        strTransactionId,
                        strEntryMode});
            // The Level 2 sale returns RetailLevel2TransactionStatusInfo2, not the type the debit
            // sales return. This cast has to match the method's return type, which the base class
            // also uses to read the reply.
            return ((RetailLevel2TransactionStatusInfo2)(results[0]));
        }
        
        /// <remarks/>
        public void IssueEncryptedLevel2SaleIdTechAsync(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strEncTrack, string strDeviceSN, string strKSN, string strCustomerCode, string strPurchaseOrderNumber, string strTaxAmount, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode) {
            // Passes null as userState, so overlapping calls made through this overload cannot be
            // told apart on completion.
            this.IssueEncryptedLevel2SaleIdTechAsync(strName, strSiteId, strKey, strOrderNumber, strAmount, strEncTrack, strDeviceSN, strKSN, strCustomerCode, strPurchaseOrderNumber, strTaxAmount, strAllowDuplicates, strRegisterNum, strTransactionId, strEntryMode, null);
        }
        
        /// <remarks/>
        public void IssueEncryptedLevel2SaleIdTechAsync(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strEncTrack, string strDeviceSN, string strKSN, string strCustomerCode, string strPurchaseOrderNumber, string strTaxAmount, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode, object userState) {
            // The delegate is created once per client instance and reused by every later call.
            if ((this.IssueEncryptedLevel2SaleIdTechOperationCompleted == null)) {
                this.IssueEncryptedLevel2SaleIdTechOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIssueEncryptedLevel2SaleIdTechOperationCompleted);
            }
            // The array here must keep the same fifteen values in the same order as the
            // synchronous call.
            this.InvokeAsync("IssueEncryptedLevel2SaleIdTech", new object[] {
                        strName,
                        strSiteId,
                        strKey,
                        strOrderNumber,
                        strAmount,
                        strEncTrack,
                        strDeviceSN,
                        strKSN,
                        strCustomerCode,
                        strPurchaseOrderNumber,
                        strTaxAmount,
                        strAllowDuplicates,
                        strRegisterNum,
                        strTransactionId,
                        strEntryMode}, this.IssueEncryptedLevel2SaleIdTechOperationCompleted, userState);
        }
        
        /// <summary>
        /// Without a subscriber, the result and any error of this call are dropped without notice.
        /// </summary>
        private void OnIssueEncryptedLevel2SaleIdTechOperationCompleted(object arg) {
            if ((this.IssueEncryptedLevel2SaleIdTechCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.IssueEncryptedLevel2SaleIdTechCompleted(this, new IssueEncryptedLevel2SaleIdTechCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}

#pragma warning restore 1591
