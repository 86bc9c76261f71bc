/*
 * Sends seven retail card operations, Level 2 sales and pre-authorizations that carry card-reader
 * track data, to a SOAP web service and returns the service's typed status objects. Each operation
 * has a blocking method that passes its string arguments positionally to
 * SoapHttpClientProtocol.Invoke and casts the first result. Each also has a pair of void Async
 * overloads that go through InvokeAsync. On the async path, a per-operation SendOrPostCallback
 * field is created on first use and points at a private On...OperationCompleted handler, which
 * repackages the library's InvokeCompletedEventArgs into operation-specific args and raises the
 * matching ...Completed event. The missing-XML-comment warning is switched off for the whole file
 * and restored at its end.
 */
#pragma warning disable 1591

namespace LanteTix.merchantware {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;




    public partial class TXRetail31 : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail/IssueEncryptedLe" +
            "vel2SaleMagensa10", RequestNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", ResponseNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RetailLevel2TransactionStatusInfo2 IssueEncryptedLevel2SaleMagensa10(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strEncTrack1, string strEncTrack2, string strEncTrack3, string strKSN, string strMPData, string strMPStatus, string strCardHolder, string strCustomerCode, string strPurchaseOrderNumber, string strTaxAmount, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode) {
            // Invoke finds the SOAP metadata for the call by this method-name string, so it must
            // match the name of the method it sits in; renaming one without the other makes the
            // call fail at run time, not at compile time. The array is mapped onto the declared
            // parameters by position, so its 19 entries must stay in signature order. Swapping two
            // string arguments would still compile but would send each value in the wrong element.
            object[] results = this.Invoke("IssueEncryptedLevel2SaleMagensa10", new object[] {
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
                        strCardHolder,
                        strCustomerCode,
                        strPurchaseOrderNumber,
                        strTaxAmount,
                        strAllowDuplicates,
                        strRegisterNum,
                        strTransactionId,
                        strEntryMode});
            // Invoke returns the deserialized response with the return value at index 0. The cast
            // throws InvalidCastException if the response deserializes to another type. A SOAP
            // fault from the service comes out of Invoke as a SoapException, so no status object
            // is returned in that case.
            return ((RetailLevel2TransactionStatusInfo2)(results[0]));
        }
        
        /// <remarks/>
        public void IssueEncryptedLevel2SaleMagensa10Async(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strEncTrack1, string strEncTrack2, string strEncTrack3, string strKSN, string strMPData, string strMPStatus, string strCardHolder, string strCustomerCode, string strPurchaseOrderNumber, string strTaxAmount, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode) {
            // Forwarding null as userState means the completion event carries a null UserState, so
            // a caller that starts several of these calls at once cannot tell their completions
            // apart through state.
            this.IssueEncryptedLevel2SaleMagensa10Async(strName, strSiteId, strKey, strOrderNumber, strAmount, strEncTrack1, strEncTrack2, strEncTrack3, strKSN, strMPData, strMPStatus, strCardHolder, strCustomerCode, strPurchaseOrderNumber, strTaxAmount, strAllowDuplicates, strRegisterNum, strTransactionId, strEntryMode, null);
        }
        
        /// <remarks/>
        public void IssueEncryptedLevel2SaleMagensa10Async(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strEncTrack1, string strEncTrack2, string strEncTrack3, string strKSN, string strMPData, string strMPStatus, string strCardHolder, string strCustomerCode, string strPurchaseOrderNumber, string strTaxAmount, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode, object userState) {
            // The callback delegate is built on the first async call made on this client instance
            // and then reused by every later async call of this operation.
            if ((this.IssueEncryptedLevel2SaleMagensa10OperationCompleted == null)) {
                // The delegate targets the private handler below, which is the only step that
                // turns the raw library completion into the typed Completed event.
                this.IssueEncryptedLevel2SaleMagensa10OperationCompleted = new System.Threading.SendOrPostCallback(this.OnIssueEncryptedLevel2SaleMagensa10OperationCompleted);
            }
            // InvokeAsync returns at once. The result, an error or a cancellation arrives later
            // through the callback, which is posted to the synchronization context captured when
            // the call started, so a caller on a UI thread gets the event back on that thread. The
            // arguments go in the same order as in the blocking call, and userState is carried
            // through unchanged to the event args.
            this.InvokeAsync("IssueEncryptedLevel2SaleMagensa10", new object[] {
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
                        strCardHolder,
                        strCustomerCode,
                        strPurchaseOrderNumber,
                        strTaxAmount,
                        strAllowDuplicates,
                        strRegisterNum,
                        strTransactionId,
                        strEntryMode}, this.IssueEncryptedLevel2SaleMagensa10OperationCompleted, userState);
        }
        
        /// <summary>
        /// Serves as the SendOrPostCallback target for the async path; arg is the completion object
        /// that InvokeAsync passes back when the call ends.
        /// </summary>
        private void OnIssueEncryptedLevel2SaleMagensa10OperationCompleted(object arg) {
            // When IssueEncryptedLevel2SaleMagensa10Completed has no handler the outcome is dropped entirely: results, error and cancellation are
            // all discarded, so a failed request leaves no trace.
            if ((this.IssueEncryptedLevel2SaleMagensa10Completed != null)) {
                // The cast holds because InvokeAsync hands its callback an
                // InvokeCompletedEventArgs.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are passed on unchanged, so a handler
                // sees the same failure or cancellation flags that the library recorded, together
                // with the caller's own state object.
                this.IssueEncryptedLevel2SaleMagensa10Completed(this, new IssueEncryptedLevel2SaleMagensa10CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail/IssueEncryptedLe" +
            "vel2SaleMagensa20", RequestNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", ResponseNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RetailLevel2TransactionStatusInfo2 IssueEncryptedLevel2SaleMagensa20(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strMaskTrack1, string strMaskTrack2, string strMaskTrack3, string strDeviceSN, string strCustomerCode, string strPurchaseOrderNumber, string strTaxAmount, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode) {
            // Uses the same by-name lookup as the other blocking calls. Its 16 entries follow this
            // signature, which takes strMaskTrack1 to strMaskTrack3 and strDeviceSN in place of
            // the encrypted-track, strKSN, strMPData, strMPStatus and strCardHolder arguments of
            // the Magensa10 variant.
            object[] results = this.Invoke("IssueEncryptedLevel2SaleMagensa20", new object[] {
                        strName,
                        strSiteId,
                        strKey,
                        strOrderNumber,
                        strAmount,
                        strMaskTrack1,
                        strMaskTrack2,
                        strMaskTrack3,
                        strDeviceSN,
                        strCustomerCode,
                        strPurchaseOrderNumber,
                        strTaxAmount,
                        strAllowDuplicates,
                        strRegisterNum,
                        strTransactionId,
                        strEntryMode});
            // Index 0 holds the deserialized return value, cast to the same Level 2 status type
            // that the Magensa10 sale returns.
            return ((RetailLevel2TransactionStatusInfo2)(results[0]));
        }
        
        /// <remarks/>
        public void IssueEncryptedLevel2SaleMagensa20Async(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strMaskTrack1, string strMaskTrack2, string strMaskTrack3, string strDeviceSN, string strCustomerCode, string strPurchaseOrderNumber, string strTaxAmount, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode) {
            // Supplies null userState, so the completion cannot be matched to a particular call by
            // state.
            this.IssueEncryptedLevel2SaleMagensa20Async(strName, strSiteId, strKey, strOrderNumber, strAmount, strMaskTrack1, strMaskTrack2, strMaskTrack3, strDeviceSN, strCustomerCode, strPurchaseOrderNumber, strTaxAmount, strAllowDuplicates, strRegisterNum, strTransactionId, strEntryMode, null);
        }
        
        /// <remarks/>
        public void IssueEncryptedLevel2SaleMagensa20Async(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strMaskTrack1, string strMaskTrack2, string strMaskTrack3, string strDeviceSN, string strCustomerCode, string strPurchaseOrderNumber, string strTaxAmount, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode, object userState) {
            // Creates the callback lazily on first use and reuses it afterwards; each operation
            // keeps its own callback field.
            if ((this.IssueEncryptedLevel2SaleMagensa20OperationCompleted == null)) {
                // Binds to this operation's own handler. Pointing it at another operation's
                // handler would raise the wrong Completed event with the wrong args type.
                this.IssueEncryptedLevel2SaleMagensa20OperationCompleted = new System.Threading.SendOrPostCallback(this.OnIssueEncryptedLevel2SaleMagensa20OperationCompleted);
            }
            // Non-blocking counterpart of the call above: the same operation name and the same 16
            // arguments in signature order, with completion reported later through the callback.
            this.InvokeAsync("IssueEncryptedLevel2SaleMagensa20", new object[] {
                        strName,
                        strSiteId,
                        strKey,
                        strOrderNumber,
                        strAmount,
                        strMaskTrack1,
                        strMaskTrack2,
                        strMaskTrack3,
                        strDeviceSN,
                        strCustomerCode,
                        strPurchaseOrderNumber,
                        strTaxAmount,
                        strAllowDuplicates,
                        strRegisterNum,
                        strTransactionId,
                        strEntryMode}, this.IssueEncryptedLevel2SaleMagensa20OperationCompleted, userState);
        }
        
        /// <summary>
        /// Invoked through the SendOrPostCallback after the async SOAP call finishes, on the
        /// context captured when InvokeAsync was called.
        /// </summary>
        private void OnIssueEncryptedLevel2SaleMagensa20OperationCompleted(object arg) {
            // Each operation's completion depends only on its own event. When
            // IssueEncryptedLevel2SaleMagensa20Completed is null the outcome is discarded.
            if ((this.IssueEncryptedLevel2SaleMagensa20Completed != null)) {
                // The arg is the InvokeCompletedEventArgs produced by InvokeAsync for this call.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the untyped result array and the error, cancel and state values in this
                // operation's own args type before raising the event.
                this.IssueEncryptedLevel2SaleMagensa20Completed(this, new IssueEncryptedLevel2SaleMagensa20CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail/IssueEncryptedLe" +
            "vel2SaleMagTek10", RequestNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", ResponseNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RetailLevel2TransactionStatusInfo2 IssueEncryptedLevel2SaleMagTek10(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strEncTrack1, string strEncTrack2, string strEncTrack3, string strKSN, string strMPData, string strMPStatus, string strCardHolder, string strCustomerCode, string strPurchaseOrderNumber, string strTaxAmount, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode) {
            // The operation-name string must equal this method's name for Invoke to find its SOAP
            // settings. The 19 arguments match the Magensa10 sale field for field, and only the
            // operation name differs, so the order must track the signature exactly.
            object[] results = this.Invoke("IssueEncryptedLevel2SaleMagTek10", new object[] {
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
                        strCardHolder,
                        strCustomerCode,
                        strPurchaseOrderNumber,
                        strTaxAmount,
                        strAllowDuplicates,
                        strRegisterNum,
                        strTransactionId,
                        strEntryMode});
            // Takes the return value from index 0. A mismatched response type throws here, and a
            // service fault has already thrown as a SoapException inside Invoke.
            return ((RetailLevel2TransactionStatusInfo2)(results[0]));
        }
        
        /// <remarks/>
        public void IssueEncryptedLevel2SaleMagTek10Async(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strEncTrack1, string strEncTrack2, string strEncTrack3, string strKSN, string strMPData, string strMPStatus, string strCardHolder, string strCustomerCode, string strPurchaseOrderNumber, string strTaxAmount, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode) {
            // Forwards with null userState, leaving UserState empty in the completion event.
            this.IssueEncryptedLevel2SaleMagTek10Async(strName, strSiteId, strKey, strOrderNumber, strAmount, strEncTrack1, strEncTrack2, strEncTrack3, strKSN, strMPData, strMPStatus, strCardHolder, strCustomerCode, strPurchaseOrderNumber, strTaxAmount, strAllowDuplicates, strRegisterNum, strTransactionId, strEntryMode, null);
        }
        
        /// <remarks/>
        public void IssueEncryptedLevel2SaleMagTek10Async(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strEncTrack1, string strEncTrack2, string strEncTrack3, string strKSN, string strMPData, string strMPStatus, string strCardHolder, string strCustomerCode, string strPurchaseOrderNumber, string strTaxAmount, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode, object userState) {
            // The first async call on this client builds the delegate, and later calls reuse it.
            if ((this.IssueEncryptedLevel2SaleMagTek10OperationCompleted == null)) {
                // Targets this operation's private completion handler.
                this.IssueEncryptedLevel2SaleMagTek10OperationCompleted = new System.Threading.SendOrPostCallback(this.OnIssueEncryptedLevel2SaleMagTek10OperationCompleted);
            }
            // Starts the request without blocking. The same 19 arguments are sent in signature
            // order, and the outcome, including any error, is reported through the callback.
            this.InvokeAsync("IssueEncryptedLevel2SaleMagTek10", new object[] {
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
                        strCardHolder,
                        strCustomerCode,
                        strPurchaseOrderNumber,
                        strTaxAmount,
                        strAllowDuplicates,
                        strRegisterNum,
                        strTransactionId,
                        strEntryMode}, this.IssueEncryptedLevel2SaleMagTek10OperationCompleted, userState);
        }
        
        /// <summary>
        /// Callback target for the MagTek10 async sale; arg comes from InvokeAsync.
        /// </summary>
        private void OnIssueEncryptedLevel2SaleMagTek10OperationCompleted(object arg) {
            // Depends on IssueEncryptedLevel2SaleMagTek10Completed; when it is null, the completion, including any error, is discarded.
            if ((this.IssueEncryptedLevel2SaleMagTek10Completed != null)) {
                // The cast relies on InvokeAsync always passing InvokeCompletedEventArgs to its
                // callback.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The four completion values are copied unchanged into this operation's typed
                // args, so a handler should check Error and Cancelled before reading the result.
                this.IssueEncryptedLevel2SaleMagTek10Completed(this, new IssueEncryptedLevel2SaleMagTek10CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail/IssueEncryptedLe" +
            "vel2SaleMagTek20", RequestNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", ResponseNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RetailLevel2TransactionStatusInfo2 IssueEncryptedLevel2SaleMagTek20(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strMaskTrack1, string strMaskTrack2, string strMaskTrack3, string strDeviceSN, string strCustomerCode, string strPurchaseOrderNumber, string strTaxAmount, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode) {
            // Invoke looks up its SOAP settings by this name string. The 16 arguments mirror the
            // Magensa20 sale, with mask tracks and strDeviceSN, and are sent positionally.
            object[] results = this.Invoke("IssueEncryptedLevel2SaleMagTek20", new object[] {
                        strName,
                        strSiteId,
                        strKey,
                        strOrderNumber,
                        strAmount,
                        strMaskTrack1,
                        strMaskTrack2,
                        strMaskTrack3,
                        strDeviceSN,
                        strCustomerCode,
                        strPurchaseOrderNumber,
                        strTaxAmount,
                        strAllowDuplicates,
                        strRegisterNum,
                        strTransactionId,
                        strEntryMode});
            // Returns the first result cast to the Level 2 status type; a different response type
            // throws InvalidCastException.
            return ((RetailLevel2TransactionStatusInfo2)(results[0]));
        }
        
        /// <remarks/>
        public void IssueEncryptedLevel2SaleMagTek20Async(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strMaskTrack1, string strMaskTrack2, string strMaskTrack3, string strDeviceSN, string strCustomerCode, string strPurchaseOrderNumber, string strTaxAmount, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode) {
            // Supplies null userState to the full overload.
            this.IssueEncryptedLevel2SaleMagTek20Async(strName, strSiteId, strKey, strOrderNumber, strAmount, strMaskTrack1, strMaskTrack2, strMaskTrack3, strDeviceSN, strCustomerCode, strPurchaseOrderNumber, strTaxAmount, strAllowDuplicates, strRegisterNum, strTransactionId, strEntryMode, null);
        }
        
        /// <remarks/>
        public void IssueEncryptedLevel2SaleMagTek20Async(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strMaskTrack1, string strMaskTrack2, string strMaskTrack3, string strDeviceSN, string strCustomerCode, string strPurchaseOrderNumber, string strTaxAmount, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode, object userState) {
            // Builds the completion delegate once per client instance, on the first async call of
            // this operation.
            if ((this.IssueEncryptedLevel2SaleMagTek20OperationCompleted == null)) {
                // Points the delegate at this operation's own handler.
                this.IssueEncryptedLevel2SaleMagTek20OperationCompleted = new System.Threading.SendOrPostCallback(this.OnIssueEncryptedLevel2SaleMagTek20OperationCompleted);
            }
            // Queues the SOAP request and returns immediately. The argument order must match the
            // blocking variant and the signature.
            this.InvokeAsync("IssueEncryptedLevel2SaleMagTek20", new object[] {
                        strName,
                        strSiteId,
                        strKey,
                        strOrderNumber,
                        strAmount,
                        strMaskTrack1,
                        strMaskTrack2,
                        strMaskTrack3,
                        strDeviceSN,
                        strCustomerCode,
                        strPurchaseOrderNumber,
                        strTaxAmount,
                        strAllowDuplicates,
                        strRegisterNum,
                        strTransactionId,
                        strEntryMode}, this.IssueEncryptedLevel2SaleMagTek20OperationCompleted, userState);
        }
        
        /// <summary>
        /// Receives the library's completion object for the MagTek20 async sale.
        /// </summary>
        private void OnIssueEncryptedLevel2SaleMagTek20OperationCompleted(object arg) {
            // Depends on IssueEncryptedLevel2SaleMagTek20Completed; when it is null, the outcome, including a failure, is discarded.
            if ((this.IssueEncryptedLevel2SaleMagTek20Completed != null)) {
                // Casts the callback argument back to the completion type that InvokeAsync
                // supplies.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises the typed event with the original results, error, cancellation flag and
                // caller state.
                this.IssueEncryptedLevel2SaleMagTek20Completed(this, new IssueEncryptedLevel2SaleMagTek20CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail/IssueEncryptedPr" +
            "eAuthIdTech", RequestNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", ResponseNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RetailTransactionStatusInfo2 IssueEncryptedPreAuthIdTech(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strEncTrack, string strDeviceSN, string strKSN, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode) {
            // This pre-authorization takes 12 arguments: a single strEncTrack, plus strDeviceSN
            // and strKSN, and none of the customer code, purchase order or tax values that the
            // Level 2 sales send. The name string must match this method for Invoke's lookup.
            object[] results = this.Invoke("IssueEncryptedPreAuthIdTech", new object[] {
                        strName,
                        strSiteId,
                        strKey,
                        strOrderNumber,
                        strAmount,
                        strEncTrack,
                        strDeviceSN,
                        strKSN,
                        strAllowDuplicates,
                        strRegisterNum,
                        strTransactionId,
                        strEntryMode});
            // Pre-authorizations return RetailTransactionStatusInfo2, not the Level 2 status type,
            // so this cast differs from the sale methods above.
            return ((RetailTransactionStatusInfo2)(results[0]));
        }
        
        /// <remarks/>
        public void IssueEncryptedPreAuthIdTechAsync(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strEncTrack, string strDeviceSN, string strKSN, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode) {
            // Forwards null userState, so the completion carries no caller state.
            this.IssueEncryptedPreAuthIdTechAsync(strName, strSiteId, strKey, strOrderNumber, strAmount, strEncTrack, strDeviceSN, strKSN, strAllowDuplicates, strRegisterNum, strTransactionId, strEntryMode, null);
        }
        
        /// <remarks/>
        public void IssueEncryptedPreAuthIdTechAsync(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strEncTrack, string strDeviceSN, string strKSN, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode, object userState) {
            // Lazily creates the completion delegate for this pre-authorization and keeps it for
            // reuse.
            if ((this.IssueEncryptedPreAuthIdTechOperationCompleted == null)) {
                // Binds the delegate to the IdTech handler, which raises
                // IssueEncryptedPreAuthIdTechCompleted.
                this.IssueEncryptedPreAuthIdTechOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIssueEncryptedPreAuthIdTechOperationCompleted);
            }
            // Sends the 12 arguments asynchronously in signature order, and the result comes back
            // through the callback.
            this.InvokeAsync("IssueEncryptedPreAuthIdTech", new object[] {
                        strName,
                        strSiteId,
                        strKey,
                        strOrderNumber,
                        strAmount,
                        strEncTrack,
                        strDeviceSN,
                        strKSN,
                        strAllowDuplicates,
                        strRegisterNum,
                        strTransactionId,
                        strEntryMode}, this.IssueEncryptedPreAuthIdTechOperationCompleted, userState);
        }
        
        /// <summary>
        /// Callback target for the IdTech pre-authorization; arg is the completion object that
        /// InvokeAsync produces.
        /// </summary>
        private void OnIssueEncryptedPreAuthIdTechOperationCompleted(object arg) {
            // Depends on IssueEncryptedPreAuthIdTechCompleted; when it is null, the outcome is discarded.
            if ((this.IssueEncryptedPreAuthIdTechCompleted != null)) {
                // The cast depends on InvokeAsync passing InvokeCompletedEventArgs.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Repackages the completion into the IdTech-specific args type, keeping the
                // results, error, cancellation flag and state as they are.
                this.IssueEncryptedPreAuthIdTechCompleted(this, new IssueEncryptedPreAuthIdTechCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail/IssueEncryptedPr" +
            "eAuthMagensa10", RequestNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", ResponseNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RetailTransactionStatusInfo2 IssueEncryptedPreAuthMagensa10(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strEncTrack1, string strEncTrack2, string strEncTrack3, string strKSN, string strMPData, string strMPStatus, string strCardHolder, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode) {
            // Same encrypted-track inputs as the Magensa10 sale, but without strCustomerCode,
            // strPurchaseOrderNumber and strTaxAmount, which leaves 16 positional arguments. The
            // name string must stay equal to this method's name.
            object[] results = this.Invoke("IssueEncryptedPreAuthMagensa10", new object[] {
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
                        strCardHolder,
                        strAllowDuplicates,
                        strRegisterNum,
                        strTransactionId,
                        strEntryMode});
            // Casts index 0 to the pre-authorization status type; a fault would already have
            // thrown inside Invoke.
            return ((RetailTransactionStatusInfo2)(results[0]));
        }
        
        /// <remarks/>
        public void IssueEncryptedPreAuthMagensa10Async(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strEncTrack1, string strEncTrack2, string strEncTrack3, string strKSN, string strMPData, string strMPStatus, string strCardHolder, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode) {
            // Calls the full overload with null userState.
            this.IssueEncryptedPreAuthMagensa10Async(strName, strSiteId, strKey, strOrderNumber, strAmount, strEncTrack1, strEncTrack2, strEncTrack3, strKSN, strMPData, strMPStatus, strCardHolder, strAllowDuplicates, strRegisterNum, strTransactionId, strEntryMode, null);
        }
        
        /// <remarks/>
        public void IssueEncryptedPreAuthMagensa10Async(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strEncTrack1, string strEncTrack2, string strEncTrack3, string strKSN, string strMPData, string strMPStatus, string strCardHolder, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode, object userState) {
            // Creates the callback on the first async pre-authorization of this kind and reuses it
            // afterwards.
            if ((this.IssueEncryptedPreAuthMagensa10OperationCompleted == null)) {
                // Ties the callback to the Magensa10 pre-authorization handler.
                this.IssueEncryptedPreAuthMagensa10OperationCompleted = new System.Threading.SendOrPostCallback(this.OnIssueEncryptedPreAuthMagensa10OperationCompleted);
            }
            // Non-blocking send of the same 16 arguments in signature order, with completion
            // reported later.
            this.InvokeAsync("IssueEncryptedPreAuthMagensa10", new object[] {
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
                        strCardHolder,
                        strAllowDuplicates,
                        strRegisterNum,
                        strTransactionId,
                        strEntryMode}, this.IssueEncryptedPreAuthMagensa10OperationCompleted, userState);
        }
        
        /// <summary>
        /// Handles completion of the Magensa10 async pre-authorization once it is posted back to
        /// the captured context.
        /// </summary>
        private void OnIssueEncryptedPreAuthMagensa10OperationCompleted(object arg) {
            // Depends on IssueEncryptedPreAuthMagensa10Completed; when it is null, the outcome is discarded.
            if ((this.IssueEncryptedPreAuthMagensa10Completed != null)) {
                // Recovers the library completion object from the untyped callback argument.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises the typed event, passing on results, error, cancellation and user state
                // unchanged.
                this.IssueEncryptedPreAuthMagensa10Completed(this, new IssueEncryptedPreAuthMagensa10CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail/IssueEncryptedPr" +
            "eAuthMagensa20", RequestNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", ResponseNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RetailTransactionStatusInfo2 IssueEncryptedPreAuthMagensa20(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strMaskTrack1, string strMaskTrack2, string strMaskTrack3, string strDeviceSN, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode) {
            // Takes mask tracks and strDeviceSN like the Magensa20 sale, but without the customer
            // code, purchase order and tax arguments, for 13 entries in signature order.
            object[] results = this.Invoke("IssueEncryptedPreAuthMagensa20", new object[] {
                        strName,
                        strSiteId,
                        strKey,
                        strOrderNumber,
                        strAmount,
                        strMaskTrack1,
                        strMaskTrack2,
                        strMaskTrack3,
                        strDeviceSN,
                        strAllowDuplicates,
                        strRegisterNum,
                        strTransactionId,
                        strEntryMode});
            // Returns the first result as the pre-authorization status type; a mismatched type
            // throws here.
            return ((RetailTransactionStatusInfo2)(results[0]));
        }
        
        /// <remarks/>
        public void IssueEncryptedPreAuthMagensa20Async(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strMaskTrack1, string strMaskTrack2, string strMaskTrack3, string strDeviceSN, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode) {
            // Forwards with null userState, so concurrent calls cannot be told apart by state.
            this.IssueEncryptedPreAuthMagensa20Async(strName, strSiteId, strKey, strOrderNumber, strAmount, strMaskTrack1, strMaskTrack2, strMaskTrack3, strDeviceSN, strAllowDuplicates, strRegisterNum, strTransactionId, strEntryMode, null);
        }
        
        /// <remarks/>
        public void IssueEncryptedPreAuthMagensa20Async(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strMaskTrack1, string strMaskTrack2, string strMaskTrack3, string strDeviceSN, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode, object userState) {
            // The first async call builds the delegate, and it is reused by later calls on the
            // same client.
            if ((this.IssueEncryptedPreAuthMagensa20OperationCompleted == null)) {
                // Points the delegate at the Magensa20 pre-authorization handler.
                this.IssueEncryptedPreAuthMagensa20OperationCompleted = new System.Threading.SendOrPostCallback(this.OnIssueEncryptedPreAuthMagensa20OperationCompleted);
            }
            // Starts the 13-argument request without waiting. The argument order must match the
            // blocking method and the signature.
            this.InvokeAsync("IssueEncryptedPreAuthMagensa20", new object[] {
                        strName,
                        strSiteId,
                        strKey,
                        strOrderNumber,
                        strAmount,
                        strMaskTrack1,
                        strMaskTrack2,
                        strMaskTrack3,
                        strDeviceSN,
                        strAllowDuplicates,
                        strRegisterNum,
                        strTransactionId,
                        strEntryMode}, this.IssueEncryptedPreAuthMagensa20OperationCompleted, userState);
        }
        
        /// <summary>
        /// Callback target for the Magensa20 async pre-authorization.
        /// </summary>
        private void OnIssueEncryptedPreAuthMagensa20OperationCompleted(object arg) {
            // Depends on IssueEncryptedPreAuthMagensa20Completed; when it is null, the outcome is discarded.
            if ((this.IssueEncryptedPreAuthMagensa20Completed != null)) {
                // The cast relies on InvokeAsync supplying InvokeCompletedEventArgs as the
                // callback argument.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the completion values in the Magensa20 pre-authorization args type and
                // raises its event.
                this.IssueEncryptedPreAuthMagensa20Completed(this, new IssueEncryptedPreAuthMagensa20CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}

#pragma warning restore 1591
