/*
 * A SOAP client for a retail transaction service covering voiding pre-authorizations, refunds and
 * repeat sales by reference, swiped-card EBT balance checks, sales and refunds, and swiped sales,
 * pre-authorizations and level-2 sales. Each operation has a blocking method that passes its
 * string arguments to the base class Invoke and casts the first returned object. Each also has two
 * Async overloads that start the same call through InvokeAsync. The full Async overload creates
 * one SendOrPostCallback per operation on first use and keeps it in a field of the class. When the
 * call finishes, that callback wraps the base class completion data in an operation-specific event
 * args object and raises the matching Completed event. Warning 1591 about missing XML
 * documentation is turned off for the whole file and restored after the class.
 */
#pragma warning disable 1591

namespace LanteTix.merchantware {
using System.Web.Services;
using System.ComponentModel;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

public partial class TXRetail31 : System.Web.Services.Protocols.SoapHttpClientProtocol {
    
    /// <summary>
    /// This is the callback that InvokeAsync receives for the pre-authorization void call. The base
    /// class hands it the completion data boxed as object, and it repackages that data for
    /// IssuePreAuthVoidCompleted subscribers.
    /// </summary>
    private void OnIssuePreAuthVoidOperationCompleted(object arg) {
        // If nothing has subscribed, the outcome is dropped, including any error. Callers of the
        // Async overloads need a handler attached before the call finishes, or they never learn
        // the result or the failure.
        if ((this.IssuePreAuthVoidCompleted != null)) {
            // The cast holds because the base class passes an InvokeCompletedEventArgs to the
            // callback given to InvokeAsync.
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results, Error, Cancelled and UserState are forwarded as they are. A failed or
            // cancelled call therefore still reaches the handler, which sees Error and Cancelled
            // alongside the results.
            this.IssuePreAuthVoidCompleted(this, new IssuePreAuthVoidCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail/IssueRefundByReference", RequestNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", ResponseNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public RetailTransactionStatusInfo2 IssueRefundByReference(string strName, string strSiteId, string strKey, string strOrderNumber, string strOriginalReferenceID, string strOverrideAmount, string strCardHolder, string strRegisterNum, string strTransactionId) {
        // Invoke finds this method by the name given and serializes the array as the wrapped
        // request body. It matches each value to a parameter by position, so the array must keep
        // the exact order of the parameter list. For example, swapping strOrderNumber and
        // strOriginalReferenceID in the array would send each value under the other's element
        // name.
        object[] results = this.Invoke("IssueRefundByReference", new object[] {
                    strName,
                    strSiteId,
                    strKey,
                    strOrderNumber,
                    strOriginalReferenceID,
                    strOverrideAmount,
                    strCardHolder,
                    strRegisterNum,
                    strTransactionId});
        // The wrapped response carries one return element, so results[0] already holds it
        // deserialized as RetailTransactionStatusInfo2. A SOAP fault comes out of Invoke as an
        // exception before this line is reached.
        return ((RetailTransactionStatusInfo2)(results[0]));
    }
    
    /// <remarks/>
    public void IssueRefundByReferenceAsync(string strName, string strSiteId, string strKey, string strOrderNumber, string strOriginalReferenceID, string strOverrideAmount, string strCardHolder, string strRegisterNum, string strTransactionId) {
        // Passes null as userState, so the call has no token to match its completion event to this
        // request or to cancel it through the base class CancelAsync.
        this.IssueRefundByReferenceAsync(strName, strSiteId, strKey, strOrderNumber, strOriginalReferenceID, strOverrideAmount, strCardHolder, strRegisterNum, strTransactionId, null);
    }
    
    /// <remarks/>
    public void IssueRefundByReferenceAsync(string strName, string strSiteId, string strKey, string strOrderNumber, string strOriginalReferenceID, string strOverrideAmount, string strCardHolder, string strRegisterNum, string strTransactionId, object userState) {
        // The callback is built only on the first asynchronous refund-by-reference call. Later
        // calls on the same client instance reuse it instead of allocating a new delegate each
        // time.
        if ((this.IssueRefundByReferenceOperationCompleted == null)) {
            // Binding to OnIssueRefundByReferenceOperationCompleted links the finished request
            // back to the IssueRefundByReferenceCompleted event.
            this.IssueRefundByReferenceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIssueRefundByReferenceOperationCompleted);
        }
        // Returns as soon as the request is started. The values follow the same positional order
        // as in the blocking call, and the stored callback later gets the results, error,
        // cancellation flag and userState.
        this.InvokeAsync("IssueRefundByReference", new object[] {
                    strName,
                    strSiteId,
                    strKey,
                    strOrderNumber,
                    strOriginalReferenceID,
                    strOverrideAmount,
                    strCardHolder,
                    strRegisterNum,
                    strTransactionId}, this.IssueRefundByReferenceOperationCompleted, userState);
    }
    
    /// <summary>
    /// Runs when an asynchronous refund by reference finishes. It turns the base class completion
    /// data into IssueRefundByReferenceCompletedEventArgs for subscribers.
    /// </summary>
    private void OnIssueRefundByReferenceOperationCompleted(object arg) {
        // The null check keeps an event with no handlers from being invoked. Without a subscriber,
        // the refund outcome is not reported anywhere.
        if ((this.IssueRefundByReferenceCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // The sender is this client instance, so a handler shared by several clients can tell
            // from the sender which one finished.
            this.IssueRefundByReferenceCompleted(this, new IssueRefundByReferenceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail/IssueRepeatSale", RequestNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", ResponseNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public RetailTransactionStatusInfo2 IssueRepeatSale(string strName, string strSiteId, string strKey, string strOrderNumber, string strOriginalReferenceID, string strOverrideAmount, string strCardHolder, string strExpDate, string strAVSStreetAddress, string strAVSZipCode, string strAllowDuplicates, string strRegisterNum, string strTransactionId) {
        // Sends thirteen values in signature order, among them the expiry date and the address
        // verification street and ZIP code. Every value is a string, so amounts and flags travel
        // as text, and nothing here checks or formats them.
        object[] results = this.Invoke("IssueRepeatSale", new object[] {
                    strName,
                    strSiteId,
                    strKey,
                    strOrderNumber,
                    strOriginalReferenceID,
                    strOverrideAmount,
                    strCardHolder,
                    strExpDate,
                    strAVSStreetAddress,
                    strAVSZipCode,
                    strAllowDuplicates,
                    strRegisterNum,
                    strTransactionId});
        // Repeat sales return the same RetailTransactionStatusInfo2 type as refunds by reference,
        // taken from the first slot of the result array.
        return ((RetailTransactionStatusInfo2)(results[0]));
    }
    
    /// <remarks/>
    public void IssueRepeatSaleAsync(string strName, string strSiteId, string strKey, string strOrderNumber, string strOriginalReferenceID, string strOverrideAmount, string strCardHolder, string strExpDate, string strAVSStreetAddress, string strAVSZipCode, string strAllowDuplicates, string strRegisterNum, string strTransactionId) {
        // Forwards to the full overload with a null userState, so completions of calls started
        // this way cannot be told apart by state.
        this.IssueRepeatSaleAsync(strName, strSiteId, strKey, strOrderNumber, strOriginalReferenceID, strOverrideAmount, strCardHolder, strExpDate, strAVSStreetAddress, strAVSZipCode, strAllowDuplicates, strRegisterNum, strTransactionId, null);
    }
    
    /// <remarks/>
    public void IssueRepeatSaleAsync(string strName, string strSiteId, string strKey, string strOrderNumber, string strOriginalReferenceID, string strOverrideAmount, string strCardHolder, string strExpDate, string strAVSStreetAddress, string strAVSZipCode, string strAllowDuplicates, string strRegisterNum, string strTransactionId, object userState) {
        // Creates the repeat-sale callback once per client instance and reuses it for later calls.
        if ((this.IssueRepeatSaleOperationCompleted == null)) {
            // OnIssueRepeatSaleOperationCompleted is the only link from this request to the
            // IssueRepeatSaleCompleted event.
            this.IssueRepeatSaleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIssueRepeatSaleOperationCompleted);
        }
        // Starts the repeat sale without waiting. The thirteen values must stay in the same order
        // as in IssueRepeatSale, or the server receives them under the wrong element names.
        this.InvokeAsync("IssueRepeatSale", new object[] {
                    strName,
                    strSiteId,
                    strKey,
                    strOrderNumber,
                    strOriginalReferenceID,
                    strOverrideAmount,
                    strCardHolder,
                    strExpDate,
                    strAVSStreetAddress,
                    strAVSZipCode,
                    strAllowDuplicates,
                    strRegisterNum,
                    strTransactionId}, this.IssueRepeatSaleOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion callback for repeat sales. The base class hands it an InvokeCompletedEventArgs,
    /// which it rewraps as IssueRepeatSaleCompletedEventArgs.
    /// </summary>
    private void OnIssueRepeatSaleOperationCompleted(object arg) {
        // With no handler attached, a finished repeat sale, successful or failed, goes unreported.
        if ((this.IssueRepeatSaleCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Error and Cancelled are carried over untouched, so the handler learns of transport
            // failures and cancellation through the event args rather than through a thrown
            // exception.
            this.IssueRepeatSaleCompleted(this, new IssueRepeatSaleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail/IssueSwipedEBTBala" +
        "nceCheck", RequestNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", ResponseNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public RetailEBTStatusInfo1 IssueSwipedEBTBalanceCheck(string strName, string strSiteId, string strKey, string strOrderNumber, string strTrackData, string strPINBlock, string strKeySerialNumber, string strBasisType) {
        // The balance check sends eight values and no amount: the credentials and order number,
        // then the swiped track data, PIN block, key serial number and basis type, in that order.
        object[] results = this.Invoke("IssueSwipedEBTBalanceCheck", new object[] {
                    strName,
                    strSiteId,
                    strKey,
                    strOrderNumber,
                    strTrackData,
                    strPINBlock,
                    strKeySerialNumber,
                    strBasisType});
        // All four EBT operations here return RetailEBTStatusInfo1, which is read from the first
        // slot of the result array.
        return ((RetailEBTStatusInfo1)(results[0]));
    }
    
    /// <remarks/>
    public void IssueSwipedEBTBalanceCheckAsync(string strName, string strSiteId, string strKey, string strOrderNumber, string strTrackData, string strPINBlock, string strKeySerialNumber, string strBasisType) {
        // Forwards all eight values to the full overload with a null userState.
        this.IssueSwipedEBTBalanceCheckAsync(strName, strSiteId, strKey, strOrderNumber, strTrackData, strPINBlock, strKeySerialNumber, strBasisType, null);
    }
    
    /// <remarks/>
    public void IssueSwipedEBTBalanceCheckAsync(string strName, string strSiteId, string strKey, string strOrderNumber, string strTrackData, string strPINBlock, string strKeySerialNumber, string strBasisType, object userState) {
        // The EBT balance-check callback is created the first time it is needed and kept for later
        // calls on this client.
        if ((this.IssueSwipedEBTBalanceCheckOperationCompleted == null)) {
            // Routes completion of the balance check to
            // OnIssueSwipedEBTBalanceCheckOperationCompleted.
            this.IssueSwipedEBTBalanceCheckOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIssueSwipedEBTBalanceCheckOperationCompleted);
        }
        // Starts the balance check in the background. The PIN block and key serial number go out
        // as the strings the caller supplied, since this method does no encoding of its own.
        this.InvokeAsync("IssueSwipedEBTBalanceCheck", new object[] {
                    strName,
                    strSiteId,
                    strKey,
                    strOrderNumber,
                    strTrackData,
                    strPINBlock,
                    strKeySerialNumber,
                    strBasisType}, this.IssueSwipedEBTBalanceCheckOperationCompleted, userState);
    }
    
    /// <summary>
    /// Turns the finished balance-check call into IssueSwipedEBTBalanceCheckCompletedEventArgs for
    /// the event.
    /// </summary>
    private void OnIssueSwipedEBTBalanceCheckOperationCompleted(object arg) {
        // Skipped when nobody listens, which leaves the balance result unreported.
        if ((this.IssueSwipedEBTBalanceCheckCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Forwards UserState, which is null for calls started through the shorter overload.
            this.IssueSwipedEBTBalanceCheckCompleted(this, new IssueSwipedEBTBalanceCheckCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail/IssueSwipedEBTCash" +
        "BenefitSale", RequestNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", ResponseNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public RetailEBTStatusInfo1 IssueSwipedEBTCashBenefitSale(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strTrackData, string strPINBlock, string strKeySerialNumber, string strOverrideCardHolder, string strSurchargeDetail, string strCashbackInfo, string strAllowDuplicates) {
        // The cash benefit sale sends twelve values. The cashback info sits between the surcharge
        // detail and the allow-duplicates flag, and that position must match the parameter list.
        object[] results = this.Invoke("IssueSwipedEBTCashBenefitSale", new object[] {
                    strName,
                    strSiteId,
                    strKey,
                    strOrderNumber,
                    strAmount,
                    strTrackData,
                    strPINBlock,
                    strKeySerialNumber,
                    strOverrideCardHolder,
                    strSurchargeDetail,
                    strCashbackInfo,
                    strAllowDuplicates});
        // Returns the EBT status object taken from results[0]. A fault from the service is raised
        // by Invoke instead.
        return ((RetailEBTStatusInfo1)(results[0]));
    }
    
    /// <remarks/>
    public void IssueSwipedEBTCashBenefitSaleAsync(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strTrackData, string strPINBlock, string strKeySerialNumber, string strOverrideCardHolder, string strSurchargeDetail, string strCashbackInfo, string strAllowDuplicates) {
        // Forwards the twelve values unchanged and adds a null userState.
        this.IssueSwipedEBTCashBenefitSaleAsync(strName, strSiteId, strKey, strOrderNumber, strAmount, strTrackData, strPINBlock, strKeySerialNumber, strOverrideCardHolder, strSurchargeDetail, strCashbackInfo, strAllowDuplicates, null);
    }
    
    /// <remarks/>
    public void IssueSwipedEBTCashBenefitSaleAsync(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strTrackData, string strPINBlock, string strKeySerialNumber, string strOverrideCardHolder, string strSurchargeDetail, string strCashbackInfo, string strAllowDuplicates, object userState) {
        // One callback per client instance serves every asynchronous cash benefit sale.
        if ((this.IssueSwipedEBTCashBenefitSaleOperationCompleted == null)) {
            // Ties completion of the cash benefit sale to
            // OnIssueSwipedEBTCashBenefitSaleOperationCompleted.
            this.IssueSwipedEBTCashBenefitSaleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIssueSwipedEBTCashBenefitSaleOperationCompleted);
        }
        // The same twelve values in the same order as the blocking call. The method returns before
        // the sale is processed, and the outcome arrives only through the Completed event.
        this.InvokeAsync("IssueSwipedEBTCashBenefitSale", new object[] {
                    strName,
                    strSiteId,
                    strKey,
                    strOrderNumber,
                    strAmount,
                    strTrackData,
                    strPINBlock,
                    strKeySerialNumber,
                    strOverrideCardHolder,
                    strSurchargeDetail,
                    strCashbackInfo,
                    strAllowDuplicates}, this.IssueSwipedEBTCashBenefitSaleOperationCompleted, userState);
    }
    
    /// <summary>
    /// Wraps the finished cash benefit sale as IssueSwipedEBTCashBenefitSaleCompletedEventArgs and
    /// raises the event.
    /// </summary>
    private void OnIssueSwipedEBTCashBenefitSaleOperationCompleted(object arg) {
        // No subscriber means the sale outcome, including a failure, is not reported.
        if ((this.IssueSwipedEBTCashBenefitSaleCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Passes Results, Error, Cancelled and UserState through without inspecting them.
            this.IssueSwipedEBTCashBenefitSaleCompleted(this, new IssueSwipedEBTCashBenefitSaleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail/IssueSwipedEBTFood" +
        "StampRefund", RequestNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", ResponseNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public RetailEBTStatusInfo1 IssueSwipedEBTFoodStampRefund(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strTrackData, string strPINBlock, string strKeySerialNumber, string strOverrideCardHolder, string strSurchargeDetail) {
        // The food stamp refund sends ten values and has no allow-duplicates flag, unlike the food
        // stamp sale. The surcharge detail is the last value.
        object[] results = this.Invoke("IssueSwipedEBTFoodStampRefund", new object[] {
                    strName,
                    strSiteId,
                    strKey,
                    strOrderNumber,
                    strAmount,
                    strTrackData,
                    strPINBlock,
                    strKeySerialNumber,
                    strOverrideCardHolder,
                    strSurchargeDetail});
        // Returns RetailEBTStatusInfo1 from the first result slot.
        return ((RetailEBTStatusInfo1)(results[0]));
    }
    
    /// <remarks/>
    public void IssueSwipedEBTFoodStampRefundAsync(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strTrackData, string strPINBlock, string strKeySerialNumber, string strOverrideCardHolder, string strSurchargeDetail) {
        // Adds a null userState and calls the full overload.
        this.IssueSwipedEBTFoodStampRefundAsync(strName, strSiteId, strKey, strOrderNumber, strAmount, strTrackData, strPINBlock, strKeySerialNumber, strOverrideCardHolder, strSurchargeDetail, null);
    }
    
    /// <remarks/>
    public void IssueSwipedEBTFoodStampRefundAsync(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strTrackData, string strPINBlock, string strKeySerialNumber, string strOverrideCardHolder, string strSurchargeDetail, object userState) {
        // The refund callback is created lazily and then reused for every later refund on this
        // client.
        if ((this.IssueSwipedEBTFoodStampRefundOperationCompleted == null)) {
            // Points completion of the refund at
            // OnIssueSwipedEBTFoodStampRefundOperationCompleted.
            this.IssueSwipedEBTFoodStampRefundOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIssueSwipedEBTFoodStampRefundOperationCompleted);
        }
        // Starts the refund without blocking, sending the ten values in signature order.
        this.InvokeAsync("IssueSwipedEBTFoodStampRefund", new object[] {
                    strName,
                    strSiteId,
                    strKey,
                    strOrderNumber,
                    strAmount,
                    strTrackData,
                    strPINBlock,
                    strKeySerialNumber,
                    strOverrideCardHolder,
                    strSurchargeDetail}, this.IssueSwipedEBTFoodStampRefundOperationCompleted, userState);
    }
    
    /// <summary>
    /// Rewraps the finished food stamp refund as IssueSwipedEBTFoodStampRefundCompletedEventArgs.
    /// </summary>
    private void OnIssueSwipedEBTFoodStampRefundOperationCompleted(object arg) {
        // If no handler is attached, the refund completion is dropped.
        if ((this.IssueSwipedEBTFoodStampRefundCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // The sender is this client, and the event args carry the caller's userState
            // unchanged.
            this.IssueSwipedEBTFoodStampRefundCompleted(this, new IssueSwipedEBTFoodStampRefundCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail/IssueSwipedEBTFood" +
        "StampSale", RequestNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", ResponseNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public RetailEBTStatusInfo1 IssueSwipedEBTFoodStampSale(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strTrackData, string strPINBlock, string strKeySerialNumber, string strOverrideCardHolder, string strSurchargeDetail, string strAllowDuplicates) {
        // The food stamp sale sends eleven values: the refund's ten plus the allow-duplicates flag
        // at the end.
        object[] results = this.Invoke("IssueSwipedEBTFoodStampSale", new object[] {
                    strName,
                    strSiteId,
                    strKey,
                    strOrderNumber,
                    strAmount,
                    strTrackData,
                    strPINBlock,
                    strKeySerialNumber,
                    strOverrideCardHolder,
                    strSurchargeDetail,
                    strAllowDuplicates});
        // Result handling matches the other EBT calls, reading results[0] as RetailEBTStatusInfo1.
        return ((RetailEBTStatusInfo1)(results[0]));
    }
    
    /// <remarks/>
    public void IssueSwipedEBTFoodStampSaleAsync(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strTrackData, string strPINBlock, string strKeySerialNumber, string strOverrideCardHolder, string strSurchargeDetail, string strAllowDuplicates) {
        // Forwards the eleven values with a null userState.
        this.IssueSwipedEBTFoodStampSaleAsync(strName, strSiteId, strKey, strOrderNumber, strAmount, strTrackData, strPINBlock, strKeySerialNumber, strOverrideCardHolder, strSurchargeDetail, strAllowDuplicates, null);
    }
    
    /// <remarks/>
    public void IssueSwipedEBTFoodStampSaleAsync(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strTrackData, string strPINBlock, string strKeySerialNumber, string strOverrideCardHolder, string strSurchargeDetail, string strAllowDuplicates, object userState) {
        // Creates the food stamp sale callback on first use and keeps it for the life of the
        // client.
        if ((this.IssueSwipedEBTFoodStampSaleOperationCompleted == null)) {
            // Binds completion of the sale to OnIssueSwipedEBTFoodStampSaleOperationCompleted.
            this.IssueSwipedEBTFoodStampSaleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIssueSwipedEBTFoodStampSaleOperationCompleted);
        }
        // Sends the same eleven values as the blocking call, in the same order, and returns
        // immediately.
        this.InvokeAsync("IssueSwipedEBTFoodStampSale", new object[] {
                    strName,
                    strSiteId,
                    strKey,
                    strOrderNumber,
                    strAmount,
                    strTrackData,
                    strPINBlock,
                    strKeySerialNumber,
                    strOverrideCardHolder,
                    strSurchargeDetail,
                    strAllowDuplicates}, this.IssueSwipedEBTFoodStampSaleOperationCompleted, userState);
    }
    
    /// <summary>
    /// Raises IssueSwipedEBTFoodStampSaleCompleted with the repackaged completion data.
    /// </summary>
    private void OnIssueSwipedEBTFoodStampSaleOperationCompleted(object arg) {
        // With no subscriber, a finished food stamp sale is not reported anywhere.
        if ((this.IssueSwipedEBTFoodStampSaleCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Error and Cancelled travel inside the event args, so the handler has to look at
            // them.
            this.IssueSwipedEBTFoodStampSaleCompleted(this, new IssueSwipedEBTFoodStampSaleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail/IssueSwipedLevel" +
        "2Sale", RequestNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", ResponseNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public RetailLevel2TransactionStatusInfo2 IssueSwipedLevel2Sale(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strTrackData, string strCustomerCode, string strPurchaseOrderNumber, string strTaxAmount, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode) {
        // The level-2 sale sends thirteen values. Customer code, purchase order number and tax
        // amount sit between the track data and the allow-duplicates flag, and the entry mode
        // comes last.
        object[] results = this.Invoke("IssueSwipedLevel2Sale", new object[] {
                    strName,
                    strSiteId,
                    strKey,
                    strOrderNumber,
                    strAmount,
                    strTrackData,
                    strCustomerCode,
                    strPurchaseOrderNumber,
                    strTaxAmount,
                    strAllowDuplicates,
                    strRegisterNum,
                    strTransactionId,
                    strEntryMode});
        // Returns RetailLevel2TransactionStatusInfo2, a different type from the plain swiped sale,
        // taken from results[0].
        return ((RetailLevel2TransactionStatusInfo2)(results[0]));
    }
    
    /// <remarks/>
    public void IssueSwipedLevel2SaleAsync(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strTrackData, string strCustomerCode, string strPurchaseOrderNumber, string strTaxAmount, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode) {
        // Forwards the thirteen values and a null userState to the full overload.
        this.IssueSwipedLevel2SaleAsync(strName, strSiteId, strKey, strOrderNumber, strAmount, strTrackData, strCustomerCode, strPurchaseOrderNumber, strTaxAmount, strAllowDuplicates, strRegisterNum, strTransactionId, strEntryMode, null);
    }
    
    /// <remarks/>
    public void IssueSwipedLevel2SaleAsync(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strTrackData, string strCustomerCode, string strPurchaseOrderNumber, string strTaxAmount, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode, object userState) {
        // The level-2 callback is created once per client instance and reused.
        if ((this.IssueSwipedLevel2SaleOperationCompleted == null)) {
            // Routes completion of the level-2 sale to OnIssueSwipedLevel2SaleOperationCompleted.
            this.IssueSwipedLevel2SaleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIssueSwipedLevel2SaleOperationCompleted);
        }
        // Starts the level-2 sale asynchronously with the thirteen values in signature order.
        this.InvokeAsync("IssueSwipedLevel2Sale", new object[] {
                    strName,
                    strSiteId,
                    strKey,
                    strOrderNumber,
                    strAmount,
                    strTrackData,
                    strCustomerCode,
                    strPurchaseOrderNumber,
                    strTaxAmount,
                    strAllowDuplicates,
                    strRegisterNum,
                    strTransactionId,
                    strEntryMode}, this.IssueSwipedLevel2SaleOperationCompleted, userState);
    }
    
    /// <summary>
    /// Wraps the finished level-2 sale as IssueSwipedLevel2SaleCompletedEventArgs for subscribers.
    /// </summary>
    private void OnIssueSwipedLevel2SaleOperationCompleted(object arg) {
        // Without a handler, the level-2 result is lost.
        if ((this.IssueSwipedLevel2SaleCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Completion data is forwarded as received, with this client as the sender.
            this.IssueSwipedLevel2SaleCompleted(this, new IssueSwipedLevel2SaleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail/IssueSwipedPreAuth" +
        "", RequestNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", ResponseNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public RetailTransactionStatusInfo2 IssueSwipedPreAuth(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strTrackData, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode) {
        // The swiped pre-authorization sends the same ten values, in the same order, as the swiped
        // sale.
        object[] results = this.Invoke("IssueSwipedPreAuth", new object[] {
                    strName,
                    strSiteId,
                    strKey,
                    strOrderNumber,
                    strAmount,
                    strTrackData,
                    strAllowDuplicates,
                    strRegisterNum,
                    strTransactionId,
                    strEntryMode});
        // Returns RetailTransactionStatusInfo2 from results[0]. A service fault is thrown by
        // Invoke first.
        return ((RetailTransactionStatusInfo2)(results[0]));
    }
    
    /// <remarks/>
    public void IssueSwipedPreAuthAsync(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strTrackData, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode) {
        // Forwards the ten values with a null userState.
        this.IssueSwipedPreAuthAsync(strName, strSiteId, strKey, strOrderNumber, strAmount, strTrackData, strAllowDuplicates, strRegisterNum, strTransactionId, strEntryMode, null);
    }
    
    /// <remarks/>
    public void IssueSwipedPreAuthAsync(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strTrackData, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode, object userState) {
        // The pre-authorization callback is built on first use and shared by later calls on this
        // client.
        if ((this.IssueSwipedPreAuthOperationCompleted == null)) {
            // Connects completion of the pre-authorization to
            // OnIssueSwipedPreAuthOperationCompleted.
            this.IssueSwipedPreAuthOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIssueSwipedPreAuthOperationCompleted);
        }
        // Starts the pre-authorization without waiting. The outcome comes back only through
        // IssueSwipedPreAuthCompleted.
        this.InvokeAsync("IssueSwipedPreAuth", new object[] {
                    strName,
                    strSiteId,
                    strKey,
                    strOrderNumber,
                    strAmount,
                    strTrackData,
                    strAllowDuplicates,
                    strRegisterNum,
                    strTransactionId,
                    strEntryMode}, this.IssueSwipedPreAuthOperationCompleted, userState);
    }
    
    /// <summary>
    /// Repackages the finished pre-authorization as IssueSwipedPreAuthCompletedEventArgs.
    /// </summary>
    private void OnIssueSwipedPreAuthOperationCompleted(object arg) {
        // If no handler is attached, the pre-authorization outcome is discarded.
        if ((this.IssueSwipedPreAuthCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // UserState lets a handler match this completion to the request that started it, when
            // the caller supplied one.
            this.IssueSwipedPreAuthCompleted(this, new IssueSwipedPreAuthCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail/IssueSwipedSale", RequestNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", ResponseNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public RetailTransactionStatusInfo2 IssueSwipedSale(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strTrackData, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode) {
        // The swiped sale sends ten values: credentials, order number, amount and track data, then
        // the allow-duplicates flag, register number, transaction id and entry mode.
        object[] results = this.Invoke("IssueSwipedSale", new object[] {
                    strName,
                    strSiteId,
                    strKey,
                    strOrderNumber,
                    strAmount,
                    strTrackData,
                    strAllowDuplicates,
                    strRegisterNum,
                    strTransactionId,
                    strEntryMode});
        // Returns the first result slot cast to RetailTransactionStatusInfo2.
        return ((RetailTransactionStatusInfo2)(results[0]));
    }
    
    /// <remarks/>
    public void IssueSwipedSaleAsync(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strTrackData, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode) {
        // Passes the ten values to the full overload with a null userState.
        this.IssueSwipedSaleAsync(strName, strSiteId, strKey, strOrderNumber, strAmount, strTrackData, strAllowDuplicates, strRegisterNum, strTransactionId, strEntryMode, null);
    }
    
    /// <remarks/>
    public void IssueSwipedSaleAsync(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strTrackData, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode, object userState) {
        // One sale callback per client instance, created the first time an asynchronous sale is
        // started.
        if ((this.IssueSwipedSaleOperationCompleted == null)) {
            // Sends completion of the sale to OnIssueSwipedSaleOperationCompleted.
            this.IssueSwipedSaleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIssueSwipedSaleOperationCompleted);
        }
        // Starts the sale in the background with the ten values in the same positional order as
        // IssueSwipedSale.
        this.InvokeAsync("IssueSwipedSale", new object[] {
                    strName,
                    strSiteId,
                    strKey,
                    strOrderNumber,
                    strAmount,
                    strTrackData,
                    strAllowDuplicates,
                    strRegisterNum,
                    strTransactionId,
                    strEntryMode}, this.IssueSwipedSaleOperationCompleted, userState);
    }
    
    /// <summary>
    /// The last completion callback in the file. It turns the finished swiped sale into
    /// IssueSwipedSaleCompletedEventArgs.
    /// </summary>
    private void OnIssueSwipedSaleOperationCompleted(object arg) {
        // With no subscriber, the sale result, including an error, goes unreported.
        if ((this.IssueSwipedSaleCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results, Error, Cancelled and UserState reach the handler unchanged, with this
            // client as the sender.
            this.IssueSwipedSaleCompleted(this, new IssueSwipedSaleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
}

}
#pragma warning restore 1591
