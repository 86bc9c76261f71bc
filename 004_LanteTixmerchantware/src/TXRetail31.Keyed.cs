/*
 * Wraps a set of remote card-transaction operations as SOAP calls on a client derived from
 * SoapHttpClientProtocol, each offered as a blocking method and as an event-based asynchronous
 * method. The blocking form packs its string arguments into an object array in declaration order,
 * passes it to Invoke under the operation name, and casts the first returned element to that
 * operation's status type. The asynchronous form forwards to an overload taking userState, lazily
 * creates one SendOrPostCallback per operation on this instance, and starts InvokeAsync with it.
 * When the call finishes, the matching On...OperationCompleted method turns the library's
 * InvokeCompletedEventArgs into operation-specific args and raises that operation's Completed
 * event, which needs a subscriber attached by then for the outcome to reach anyone.
 */
namespace LanteTix.merchantware {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    public partial class TXRetail31 : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail/IssueKeyedEBTCash" +
            "BenefitSale", RequestNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", ResponseNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RetailEBTStatusInfo1 IssueKeyedEBTCashBenefitSale(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strPAN, string strExpDate, string strPINBlock, string strKeySerialNumber, string strCardHolder, string strSurchargeDetail, string strCashbackInfo, string strAllowDuplicates) {
            // Invoke blocks until the response arrives and looks up this method's SOAP settings by
            // the name string, then serializes the array positionally against the parameter list.
            // The name, the array order and the signature must therefore agree, or values land
            // under the wrong elements. With the Wrapped, Literal style each parameter name
            // becomes an XML element name inside the request element, so renaming a parameter
            // changes what the server receives. Amounts, dates and flags go out as the exact
            // strings passed, since nothing here parses or checks them.
            object[] results = this.Invoke("IssueKeyedEBTCashBenefitSale", new object[] {
                        strName,
                        strSiteId,
                        strKey,
                        strOrderNumber,
                        strAmount,
                        strPAN,
                        strExpDate,
                        strPINBlock,
                        strKeySerialNumber,
                        strCardHolder,
                        strSurchargeDetail,
                        strCashbackInfo,
                        strAllowDuplicates});
            // Invoke returns the return value first, followed by any out or ref values. None are
            // declared here, so results[0] is the status object. A null there passes through the
            // cast as null, so callers should check before reading it.
            return ((RetailEBTStatusInfo1)(results[0]));
        }
        
        /// <remarks/>
        public void IssueKeyedEBTCashBenefitSaleAsync(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strPAN, string strExpDate, string strPINBlock, string strKeySerialNumber, string strCardHolder, string strSurchargeDetail, string strCashbackInfo, string strAllowDuplicates) {
            // Forwards with a null userState, so this call's Completed event carries UserState
            // null and cannot be told apart by state from another call started the same way.
            this.IssueKeyedEBTCashBenefitSaleAsync(strName, strSiteId, strKey, strOrderNumber, strAmount, strPAN, strExpDate, strPINBlock, strKeySerialNumber, strCardHolder, strSurchargeDetail, strCashbackInfo, strAllowDuplicates, null);
        }
        
        /// <remarks/>
        public void IssueKeyedEBTCashBenefitSaleAsync(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strPAN, string strExpDate, string strPINBlock, string strKeySerialNumber, string strCardHolder, string strSurchargeDetail, string strCashbackInfo, string strAllowDuplicates, object userState) {
            // The callback is built on the first asynchronous call and reused for every later one
            // on this client instance, so every IssueKeyedEBTCashBenefitSale completion goes
            // through the same handler.
            if ((this.IssueKeyedEBTCashBenefitSaleOperationCompleted == null)) {
                // The delegate targets this instance's handler, which is what links the library's
                // completion notice back to the typed event.
                this.IssueKeyedEBTCashBenefitSaleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIssueKeyedEBTCashBenefitSaleOperationCompleted);
            }
            // InvokeAsync returns at once and sends the request in the background. On completion
            // the callback is posted through the synchronization context that was current when
            // this call was made, so in a UI application the handler runs on the UI thread.
            // userState rides along untouched into the event args.
            this.InvokeAsync("IssueKeyedEBTCashBenefitSale", new object[] {
                        strName,
                        strSiteId,
                        strKey,
                        strOrderNumber,
                        strAmount,
                        strPAN,
                        strExpDate,
                        strPINBlock,
                        strKeySerialNumber,
                        strCardHolder,
                        strSurchargeDetail,
                        strCashbackInfo,
                        strAllowDuplicates}, this.IssueKeyedEBTCashBenefitSaleOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs once per finished asynchronous IssueKeyedEBTCashBenefitSale call. The event is read
        /// here at completion time, not when the call started, so a subscriber must be attached
        /// before the response comes back; attaching before starting the call is the dependable
        /// order.
        /// </summary>
        private void OnIssueKeyedEBTCashBenefitSaleOperationCompleted(object arg) {
            // When IssueKeyedEBTCashBenefitSaleCompleted has no handler nothing is raised, and an Error from the call is lost with it. The
            // gateway may still have charged the card, so the sale happened without the caller
            // hearing of it.
            if ((this.IssueKeyedEBTCashBenefitSaleCompleted != null)) {
                // InvokeAsync hands this callback an InvokeCompletedEventArgs, so the cast holds;
                // it carries the raw results array, Error, Cancelled and the caller's state.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args receive the whole results array rather than results[0], and Error
                // is passed along instead of thrown, so a subscriber must check Error and
                // Cancelled before reading a result.
                this.IssueKeyedEBTCashBenefitSaleCompleted(this, new IssueKeyedEBTCashBenefitSaleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail/IssueKeyedEBTFoo" +
            "dStampRefund", RequestNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", ResponseNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RetailEBTStatusInfo1 IssueKeyedEBTFoodStampRefund(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strPAN, string strExpDate, string strPINBlock, string strKeySerialNumber, string strCardHolder, string strSurchargeDetail) {
            // Eleven values: the cash benefit sale's list without strCashbackInfo and
            // strAllowDuplicates, in the same positions as the signature. If the server answers
            // with a SOAP fault, Invoke throws a SoapException here instead of returning, so the
            // cast below is never reached for that call.
            object[] results = this.Invoke("IssueKeyedEBTFoodStampRefund", new object[] {
                        strName,
                        strSiteId,
                        strKey,
                        strOrderNumber,
                        strAmount,
                        strPAN,
                        strExpDate,
                        strPINBlock,
                        strKeySerialNumber,
                        strCardHolder,
                        strSurchargeDetail});
            // Returns the same RetailEBTStatusInfo1 type as the two EBT sales, so one piece of
            // result handling can serve all three keyed EBT operations; a null result passes
            // through as elsewhere.
            return ((RetailEBTStatusInfo1)(results[0]));
        }
        
        /// <remarks/>
        public void IssueKeyedEBTFoodStampRefundAsync(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strPAN, string strExpDate, string strPINBlock, string strKeySerialNumber, string strCardHolder, string strSurchargeDetail) {
            // Null userState again: start two refunds this way and their completion events carry
            // no state to tell them apart.
            this.IssueKeyedEBTFoodStampRefundAsync(strName, strSiteId, strKey, strOrderNumber, strAmount, strPAN, strExpDate, strPINBlock, strKeySerialNumber, strCardHolder, strSurchargeDetail, null);
        }
        
        /// <remarks/>
        public void IssueKeyedEBTFoodStampRefundAsync(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strPAN, string strExpDate, string strPINBlock, string strKeySerialNumber, string strCardHolder, string strSurchargeDetail, object userState) {
            // Each operation keeps its own callback member, so this one serves food stamp refunds
            // only and is not shared with the sales or other operations.
            if ((this.IssueKeyedEBTFoodStampRefundOperationCompleted == null)) {
                this.IssueKeyedEBTFoodStampRefundOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIssueKeyedEBTFoodStampRefundOperationCompleted);
            }
            // InvokeAsync looks up the blocking IssueKeyedEBTFoodStampRefund by this name and
            // serializes against its signature, so this array has to match that method's parameter
            // order element for element, not just this overload's.
            this.InvokeAsync("IssueKeyedEBTFoodStampRefund", new object[] {
                        strName,
                        strSiteId,
                        strKey,
                        strOrderNumber,
                        strAmount,
                        strPAN,
                        strExpDate,
                        strPINBlock,
                        strKeySerialNumber,
                        strCardHolder,
                        strSurchargeDetail}, this.IssueKeyedEBTFoodStampRefundOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for refunds. A transport failure or SOAP fault reaches the caller
        /// only as Error in the event args, never as an exception thrown from the Async call.
        /// </summary>
        private void OnIssueKeyedEBTFoodStampRefundOperationCompleted(object arg) {
            // Nothing is raised when IssueKeyedEBTFoodStampRefundCompleted is null, so a failed refund then goes unreported.
            if ((this.IssueKeyedEBTFoodStampRefundCompleted != null)) {
                // The cast relies on InvokeAsync supplying InvokeCompletedEventArgs, as in the
                // other handlers.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The event is invoked directly on the thread the callback was posted to, so a
                // slow subscriber holds up other work queued on that context.
                this.IssueKeyedEBTFoodStampRefundCompleted(this, new IssueKeyedEBTFoodStampRefundCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail/IssueKeyedEBTFoo" +
            "dStampSale", RequestNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", ResponseNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RetailEBTStatusInfo1 IssueKeyedEBTFoodStampSale(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strPAN, string strExpDate, string strPINBlock, string strKeySerialNumber, string strCardHolder, string strSurchargeDetail, string strAllowDuplicates) {
            // Twelve values, the refund's eleven plus strAllowDuplicates last, mirroring the
            // signature. For example, if strAllowDuplicates were moved before strSurchargeDetail
            // here, the duplicate flag would be sent in the surcharge element and the surcharge
            // text in the duplicate element, with no error on this side.
            object[] results = this.Invoke("IssueKeyedEBTFoodStampSale", new object[] {
                        strName,
                        strSiteId,
                        strKey,
                        strOrderNumber,
                        strAmount,
                        strPAN,
                        strExpDate,
                        strPINBlock,
                        strKeySerialNumber,
                        strCardHolder,
                        strSurchargeDetail,
                        strAllowDuplicates});
            // Same single-element results array and cast as the other EBT calls; null is returned
            // unchanged.
            return ((RetailEBTStatusInfo1)(results[0]));
        }
        
        /// <remarks/>
        public void IssueKeyedEBTFoodStampSaleAsync(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strPAN, string strExpDate, string strPINBlock, string strKeySerialNumber, string strCardHolder, string strSurchargeDetail, string strAllowDuplicates) {
            // Appends a null userState and otherwise passes all twelve arguments through in the
            // same order.
            this.IssueKeyedEBTFoodStampSaleAsync(strName, strSiteId, strKey, strOrderNumber, strAmount, strPAN, strExpDate, strPINBlock, strKeySerialNumber, strCardHolder, strSurchargeDetail, strAllowDuplicates, null);
        }
        
        /// <remarks/>
        public void IssueKeyedEBTFoodStampSaleAsync(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strPAN, string strExpDate, string strPINBlock, string strKeySerialNumber, string strCardHolder, string strSurchargeDetail, string strAllowDuplicates, object userState) {
            // First asynchronous food stamp sale on this instance creates the callback; later
            // calls reuse it.
            if ((this.IssueKeyedEBTFoodStampSaleOperationCompleted == null)) {
                this.IssueKeyedEBTFoodStampSaleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIssueKeyedEBTFoodStampSaleOperationCompleted);
            }
            // The array mirrors the blocking sale's twelve-value list, since both are serialized
            // against the same method definition found by the name string.
            this.InvokeAsync("IssueKeyedEBTFoodStampSale", new object[] {
                        strName,
                        strSiteId,
                        strKey,
                        strOrderNumber,
                        strAmount,
                        strPAN,
                        strExpDate,
                        strPINBlock,
                        strKeySerialNumber,
                        strCardHolder,
                        strSurchargeDetail,
                        strAllowDuplicates}, this.IssueKeyedEBTFoodStampSaleOperationCompleted, userState);
        }
        
        /// <summary>
        /// Handles food stamp sale completions and copies the library's fields into the operation's
        /// own args type without inspecting them.
        /// </summary>
        private void OnIssueKeyedEBTFoodStampSaleOperationCompleted(object arg) {
            // When IssueKeyedEBTFoodStampSaleCompleted has no handler the outcome, including any error, is dropped.
            if ((this.IssueKeyedEBTFoodStampSaleCompleted != null)) {
                // Cast of the library-supplied completion args, as in the other handlers.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results here is still the raw array; which element holds the status is left to
                // the typed args class.
                this.IssueKeyedEBTFoodStampSaleCompleted(this, new IssueKeyedEBTFoodStampSaleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail/IssueKeyedForc" +
            "e", RequestNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", ResponseNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RetailTransactionStatusInfo2 IssueKeyedForce(string strName, string strSiteId, string strKey, string strOrderNumber, string strAuthCode, string strAmount, string strPAN, string strExpDate, string strCardHolder, string strRegisterNum, string strTransactionId) {
            // Force takes strAuthCode and register and transaction ids but no PIN block or key
            // serial number, and its result is RetailTransactionStatusInfo2 rather than the EBT
            // status type. Eleven values, positions matching the signature.
            object[] results = this.Invoke("IssueKeyedForce", new object[] {
                        strName,
                        strSiteId,
                        strKey,
                        strOrderNumber,
                        strAuthCode,
                        strAmount,
                        strPAN,
                        strExpDate,
                        strCardHolder,
                        strRegisterNum,
                        strTransactionId});
            // The cast targets RetailTransactionStatusInfo2, the type shared by every non-EBT
            // keyed call and by the post-auth and void calls; null passes through.
            return ((RetailTransactionStatusInfo2)(results[0]));
        }
        
        /// <remarks/>
        public void IssueKeyedForceAsync(string strName, string strSiteId, string strKey, string strOrderNumber, string strAuthCode, string strAmount, string strPAN, string strExpDate, string strCardHolder, string strRegisterNum, string strTransactionId) {
            // Forwards with null userState; the Completed args then show UserState as null.
            this.IssueKeyedForceAsync(strName, strSiteId, strKey, strOrderNumber, strAuthCode, strAmount, strPAN, strExpDate, strCardHolder, strRegisterNum, strTransactionId, null);
        }
        
        /// <remarks/>
        public void IssueKeyedForceAsync(string strName, string strSiteId, string strKey, string strOrderNumber, string strAuthCode, string strAmount, string strPAN, string strExpDate, string strCardHolder, string strRegisterNum, string strTransactionId, object userState) {
            // Lazily creates the Force callback once per client instance.
            if ((this.IssueKeyedForceOperationCompleted == null)) {
                this.IssueKeyedForceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIssueKeyedForceOperationCompleted);
            }
            // Same eleven values in the same order as the blocking IssueKeyedForce, because the
            // async call is serialized against that method's signature.
            this.InvokeAsync("IssueKeyedForce", new object[] {
                        strName,
                        strSiteId,
                        strKey,
                        strOrderNumber,
                        strAuthCode,
                        strAmount,
                        strPAN,
                        strExpDate,
                        strCardHolder,
                        strRegisterNum,
                        strTransactionId}, this.IssueKeyedForceOperationCompleted, userState);
        }
        
        /// <summary>
        /// Force completions arrive here; Cancelled and Error are forwarded as received, without
        /// interpretation.
        /// </summary>
        private void OnIssueKeyedForceOperationCompleted(object arg) {
            // Nothing is raised when IssueKeyedForceCompleted is null.
            if ((this.IssueKeyedForceCompleted != null)) {
                // Cast of the library completion args.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raised with this client as sender, so a handler shared by several clients can
                // use sender to tell which one finished.
                this.IssueKeyedForceCompleted(this, new IssueKeyedForceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail/IssueKeyedLeve" +
            "l2Sale", RequestNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", ResponseNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RetailLevel2TransactionStatusInfo2 IssueKeyedLevel2Sale(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strPAN, string strExpDate, string strCardHolder, string strAVSStreetAddress, string strAVSZipCode, string strCVCode, string strCustomerCode, string strPurchaseOrderNumber, string strTaxAmount, string strAllowDuplicates, string strRegisterNum, string strTransactionId) {
            // Seventeen values, the longest parameter list in this class, adding strCustomerCode,
            // strPurchaseOrderNumber and strTaxAmount to the keyed sale fields. Swapping
            // strTaxAmount and strPurchaseOrderNumber here would send the tax string in the
            // purchase order element, which nothing on this side would catch.
            object[] results = this.Invoke("IssueKeyedLevel2Sale", new object[] {
                        strName,
                        strSiteId,
                        strKey,
                        strOrderNumber,
                        strAmount,
                        strPAN,
                        strExpDate,
                        strCardHolder,
                        strAVSStreetAddress,
                        strAVSZipCode,
                        strCVCode,
                        strCustomerCode,
                        strPurchaseOrderNumber,
                        strTaxAmount,
                        strAllowDuplicates,
                        strRegisterNum,
                        strTransactionId});
            // Returns RetailLevel2TransactionStatusInfo2, a different type from the plain keyed
            // sale's result; a null result is returned unchanged.
            return ((RetailLevel2TransactionStatusInfo2)(results[0]));
        }
        
        /// <remarks/>
        public void IssueKeyedLevel2SaleAsync(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strPAN, string strExpDate, string strCardHolder, string strAVSStreetAddress, string strAVSZipCode, string strCVCode, string strCustomerCode, string strPurchaseOrderNumber, string strTaxAmount, string strAllowDuplicates, string strRegisterNum, string strTransactionId) {
            // Passes all seventeen arguments through in order, with null as userState.
            this.IssueKeyedLevel2SaleAsync(strName, strSiteId, strKey, strOrderNumber, strAmount, strPAN, strExpDate, strCardHolder, strAVSStreetAddress, strAVSZipCode, strCVCode, strCustomerCode, strPurchaseOrderNumber, strTaxAmount, strAllowDuplicates, strRegisterNum, strTransactionId, null);
        }
        
        /// <remarks/>
        public void IssueKeyedLevel2SaleAsync(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strPAN, string strExpDate, string strCardHolder, string strAVSStreetAddress, string strAVSZipCode, string strCVCode, string strCustomerCode, string strPurchaseOrderNumber, string strTaxAmount, string strAllowDuplicates, string strRegisterNum, string strTransactionId, object userState) {
            // First asynchronous level 2 sale creates the callback; it is then reused for this
            // instance.
            if ((this.IssueKeyedLevel2SaleOperationCompleted == null)) {
                this.IssueKeyedLevel2SaleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIssueKeyedLevel2SaleOperationCompleted);
            }
            // The array must stay in step with the blocking IssueKeyedLevel2Sale, since
            // InvokeAsync finds that method's signature by this name.
            this.InvokeAsync("IssueKeyedLevel2Sale", new object[] {
                        strName,
                        strSiteId,
                        strKey,
                        strOrderNumber,
                        strAmount,
                        strPAN,
                        strExpDate,
                        strCardHolder,
                        strAVSStreetAddress,
                        strAVSZipCode,
                        strCVCode,
                        strCustomerCode,
                        strPurchaseOrderNumber,
                        strTaxAmount,
                        strAllowDuplicates,
                        strRegisterNum,
                        strTransactionId}, this.IssueKeyedLevel2SaleOperationCompleted, userState);
        }
        
        /// <summary>
        /// Level 2 completions arrive here and are forwarded with their Error and Cancelled flags
        /// unchanged.
        /// </summary>
        private void OnIssueKeyedLevel2SaleOperationCompleted(object arg) {
            // When IssueKeyedLevel2SaleCompleted has no handler the level 2 result, including any error, is dropped.
            if ((this.IssueKeyedLevel2SaleCompleted != null)) {
                // Cast of the library-supplied completion args.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args get the raw results array, so reading the level 2 status depends
                // on that class, not on this handler.
                this.IssueKeyedLevel2SaleCompleted(this, new IssueKeyedLevel2SaleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail/IssueKeyedPreA" +
            "uth", RequestNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", ResponseNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RetailTransactionStatusInfo2 IssueKeyedPreAuth(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strPAN, string strExpDate, string strCardHolder, string strAVSStreetAddress, string strAVSZipCode, string strCVCode, string strAllowDuplicates, string strRegisterNum, string strTransactionId) {
            // Fourteen values, the same list and order as IssueKeyedSale; the two differ on the
            // wire only in operation name and SOAP action.
            object[] results = this.Invoke("IssueKeyedPreAuth", new object[] {
                        strName,
                        strSiteId,
                        strKey,
                        strOrderNumber,
                        strAmount,
                        strPAN,
                        strExpDate,
                        strCardHolder,
                        strAVSStreetAddress,
                        strAVSZipCode,
                        strCVCode,
                        strAllowDuplicates,
                        strRegisterNum,
                        strTransactionId});
            // Cast to the shared RetailTransactionStatusInfo2; a null result passes through.
            return ((RetailTransactionStatusInfo2)(results[0]));
        }
        
        /// <remarks/>
        public void IssueKeyedPreAuthAsync(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strPAN, string strExpDate, string strCardHolder, string strAVSStreetAddress, string strAVSZipCode, string strCVCode, string strAllowDuplicates, string strRegisterNum, string strTransactionId) {
            // Forwards with null userState.
            this.IssueKeyedPreAuthAsync(strName, strSiteId, strKey, strOrderNumber, strAmount, strPAN, strExpDate, strCardHolder, strAVSStreetAddress, strAVSZipCode, strCVCode, strAllowDuplicates, strRegisterNum, strTransactionId, null);
        }
        
        /// <remarks/>
        public void IssueKeyedPreAuthAsync(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strPAN, string strExpDate, string strCardHolder, string strAVSStreetAddress, string strAVSZipCode, string strCVCode, string strAllowDuplicates, string strRegisterNum, string strTransactionId, object userState) {
            // Creates the pre-auth callback on first use for this instance.
            if ((this.IssueKeyedPreAuthOperationCompleted == null)) {
                this.IssueKeyedPreAuthOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIssueKeyedPreAuthOperationCompleted);
            }
            // Must match the blocking IssueKeyedPreAuth parameter order, against which the async
            // call is serialized.
            this.InvokeAsync("IssueKeyedPreAuth", new object[] {
                        strName,
                        strSiteId,
                        strKey,
                        strOrderNumber,
                        strAmount,
                        strPAN,
                        strExpDate,
                        strCardHolder,
                        strAVSStreetAddress,
                        strAVSZipCode,
                        strCVCode,
                        strAllowDuplicates,
                        strRegisterNum,
                        strTransactionId}, this.IssueKeyedPreAuthOperationCompleted, userState);
        }
        
        /// <summary>
        /// Pre-auth completions arrive here; the event must have a subscriber when the response
        /// lands.
        /// </summary>
        private void OnIssueKeyedPreAuthOperationCompleted(object arg) {
            // Nothing is raised when IssueKeyedPreAuthCompleted is null, so a pre-auth can be approved with nobody told.
            if ((this.IssueKeyedPreAuthCompleted != null)) {
                // Cast of the library-supplied completion args.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error is forwarded rather than thrown, so a failed pre-auth shows up only in the
                // args the subscriber inspects.
                this.IssueKeyedPreAuthCompleted(this, new IssueKeyedPreAuthCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail/IssueKeyedSale" +
            "", RequestNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", ResponseNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RetailTransactionStatusInfo2 IssueKeyedSale(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strPAN, string strExpDate, string strCardHolder, string strAVSStreetAddress, string strAVSZipCode, string strCVCode, string strAllowDuplicates, string strRegisterNum, string strTransactionId) {
            // Same fourteen values as the pre-auth. The split action literal pieces
            // "IssueKeyedSale" and an empty tail join at compile time, so the attribute holds one
            // action name ending in IssueKeyedSale.
            object[] results = this.Invoke("IssueKeyedSale", new object[] {
                        strName,
                        strSiteId,
                        strKey,
                        strOrderNumber,
                        strAmount,
                        strPAN,
                        strExpDate,
                        strCardHolder,
                        strAVSStreetAddress,
                        strAVSZipCode,
                        strCVCode,
                        strAllowDuplicates,
                        strRegisterNum,
                        strTransactionId});
            // Cast to RetailTransactionStatusInfo2; null passes through unchanged.
            return ((RetailTransactionStatusInfo2)(results[0]));
        }
        
        /// <remarks/>
        public void IssueKeyedSaleAsync(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strPAN, string strExpDate, string strCardHolder, string strAVSStreetAddress, string strAVSZipCode, string strCVCode, string strAllowDuplicates, string strRegisterNum, string strTransactionId) {
            // Forwards with null userState, so completions started this way share UserState null.
            this.IssueKeyedSaleAsync(strName, strSiteId, strKey, strOrderNumber, strAmount, strPAN, strExpDate, strCardHolder, strAVSStreetAddress, strAVSZipCode, strCVCode, strAllowDuplicates, strRegisterNum, strTransactionId, null);
        }
        
        /// <remarks/>
        public void IssueKeyedSaleAsync(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strPAN, string strExpDate, string strCardHolder, string strAVSStreetAddress, string strAVSZipCode, string strCVCode, string strAllowDuplicates, string strRegisterNum, string strTransactionId, object userState) {
            // Lazily creates the sale callback once per client instance.
            if ((this.IssueKeyedSaleOperationCompleted == null)) {
                this.IssueKeyedSaleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIssueKeyedSaleOperationCompleted);
            }
            // The array order matches the blocking IssueKeyedSale, which defines the serialized
            // element names.
            this.InvokeAsync("IssueKeyedSale", new object[] {
                        strName,
                        strSiteId,
                        strKey,
                        strOrderNumber,
                        strAmount,
                        strPAN,
                        strExpDate,
                        strCardHolder,
                        strAVSStreetAddress,
                        strAVSZipCode,
                        strCVCode,
                        strAllowDuplicates,
                        strRegisterNum,
                        strTransactionId}, this.IssueKeyedSaleOperationCompleted, userState);
        }
        
        /// <summary>
        /// Keyed sale completions arrive here and the library's fields are copied across unchanged.
        /// </summary>
        private void OnIssueKeyedSaleOperationCompleted(object arg) {
            // When IssueKeyedSaleCompleted has no handler a completed or failed sale is not reported.
            if ((this.IssueKeyedSaleCompleted != null)) {
                // Cast of the library-supplied completion args.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The subscriber runs on the context captured when IssueKeyedSaleAsync was called.
                this.IssueKeyedSaleCompleted(this, new IssueKeyedSaleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail/IssuePostAuth" +
            "", RequestNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", ResponseNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RetailTransactionStatusInfo2 IssuePostAuth(string strName, string strSiteId, string strKey, string strOrderNumber, string strOriginalReferenceID, string strAmount, string strAllowDuplicates, string strRegisterNum, string strTransactionId) {
            // Nine values and no card data: the post-auth refers back to an earlier transaction
            // through strOriginalReferenceID and carries its own amount, order number and
            // duplicate flag.
            object[] results = this.Invoke("IssuePostAuth", new object[] {
                        strName,
                        strSiteId,
                        strKey,
                        strOrderNumber,
                        strOriginalReferenceID,
                        strAmount,
                        strAllowDuplicates,
                        strRegisterNum,
                        strTransactionId});
            // Cast to the shared RetailTransactionStatusInfo2; null passes through.
            return ((RetailTransactionStatusInfo2)(results[0]));
        }
        
        /// <remarks/>
        public void IssuePostAuthAsync(string strName, string strSiteId, string strKey, string strOrderNumber, string strOriginalReferenceID, string strAmount, string strAllowDuplicates, string strRegisterNum, string strTransactionId) {
            // Forwards with null userState.
            this.IssuePostAuthAsync(strName, strSiteId, strKey, strOrderNumber, strOriginalReferenceID, strAmount, strAllowDuplicates, strRegisterNum, strTransactionId, null);
        }
        
        /// <remarks/>
        public void IssuePostAuthAsync(string strName, string strSiteId, string strKey, string strOrderNumber, string strOriginalReferenceID, string strAmount, string strAllowDuplicates, string strRegisterNum, string strTransactionId, object userState) {
            // Creates the post-auth callback on first use.
            if ((this.IssuePostAuthOperationCompleted == null)) {
                this.IssuePostAuthOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIssuePostAuthOperationCompleted);
            }
            // Nine values in the blocking IssuePostAuth order, against which this call is
            // serialized.
            this.InvokeAsync("IssuePostAuth", new object[] {
                        strName,
                        strSiteId,
                        strKey,
                        strOrderNumber,
                        strOriginalReferenceID,
                        strAmount,
                        strAllowDuplicates,
                        strRegisterNum,
                        strTransactionId}, this.IssuePostAuthOperationCompleted, userState);
        }
        
        /// <summary>
        /// Post-auth completions arrive here, with Error and Cancelled forwarded unchanged.
        /// </summary>
        private void OnIssuePostAuthOperationCompleted(object arg) {
            // Nothing is raised when IssuePostAuthCompleted is null.
            if ((this.IssuePostAuthCompleted != null)) {
                // Cast of the library-supplied completion args.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is passed on as the raw array for the typed args to unwrap.
                this.IssuePostAuthCompleted(this, new IssuePostAuthCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail/IssuePreAuthV" +
            "oid", RequestNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", ResponseNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RetailTransactionStatusInfo2 IssuePreAuthVoid(string strName, string strSiteId, string strKey, string strOriginalReferenceID, string strOriginalAmount, string strRegisterNum, string strTransactionId) {
            // Seven values, the fewest here, with no order number or card data; the void
            // identifies its target only by strOriginalReferenceID and strOriginalAmount.
            object[] results = this.Invoke("IssuePreAuthVoid", new object[] {
                        strName,
                        strSiteId,
                        strKey,
                        strOriginalReferenceID,
                        strOriginalAmount,
                        strRegisterNum,
                        strTransactionId});
            // Cast to RetailTransactionStatusInfo2; a null result passes through unchanged.
            return ((RetailTransactionStatusInfo2)(results[0]));
        }
        
        /// <remarks/>
        public void IssuePreAuthVoidAsync(string strName, string strSiteId, string strKey, string strOriginalReferenceID, string strOriginalAmount, string strRegisterNum, string strTransactionId) {
            // Forwards with null userState, so the completion args carry UserState null.
            this.IssuePreAuthVoidAsync(strName, strSiteId, strKey, strOriginalReferenceID, strOriginalAmount, strRegisterNum, strTransactionId, null);
        }
        
        /// <remarks/>
        public void IssuePreAuthVoidAsync(string strName, string strSiteId, string strKey, string strOriginalReferenceID, string strOriginalAmount, string strRegisterNum, string strTransactionId, object userState) {
            // First asynchronous void on this instance creates its callback, which then serves
            // every later void.
            if ((this.IssuePreAuthVoidOperationCompleted == null)) {
                this.IssuePreAuthVoidOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIssuePreAuthVoidOperationCompleted);
            }
            // The seven values follow the blocking IssuePreAuthVoid order. Completion is routed
            // through IssuePreAuthVoidOperationCompleted like the others.
            this.InvokeAsync("IssuePreAuthVoid", new object[] {
                        strName,
                        strSiteId,
                        strKey,
                        strOriginalReferenceID,
                        strOriginalAmount,
                        strRegisterNum,
                        strTransactionId}, this.IssuePreAuthVoidOperationCompleted, userState);
        }
    }
}
