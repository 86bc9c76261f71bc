/*
 * Wraps a set of remote card operations (encrypted sales, pre-authorisations and a keyed EBT
 * balance check) as SOAP calls on a client that inherits its transport from
 * SoapHttpClientProtocol. Each operation comes in three forms: a blocking method that hands its
 * string arguments, in order, to Invoke and casts the first reply slot to a typed status object; a
 * short asynchronous overload that supplies a null user state; and a full asynchronous overload
 * that passes the same arguments to InvokeAsync. The only state the operations keep is one cached
 * SendOrPostCallback field per operation, built on first asynchronous use. When the reply arrives,
 * a private handler turns the untyped completion into the operation's own typed Completed event,
 * if anyone has subscribed.
 */
namespace LanteTix.merchantware {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    public partial class TXRetail31 : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Sends a pre-authorisation carrying three encrypted track strings, a key serial number
        /// and the MPData, MPStatus and card-holder strings, then blocks until the reply arrives.
        /// The attribute fixes a literal, wrapped document message: the request element is named
        /// after the operation and holds one child per parameter, named from the C# parameter
        /// names, so renaming a parameter here changes what goes on the wire.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail/IssueEncryptedPr" +
            "eAuthMagTek10", RequestNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", ResponseNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RetailTransactionStatusInfo2 IssueEncryptedPreAuthMagTek10(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strEncTrack1, string strEncTrack2, string strEncTrack3, string strKSN, string strMPData, string strMPStatus, string strCardHolder, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode) {
            // Invoke looks up this method's SOAP metadata by the name string, so the string must
            // match the method name exactly or the call fails at run time. The array is serialized
            // by position against the declared parameters, so its sixteen entries must keep their
            // order; a swapped pair would send each value under the other's element name. A SOAP
            // fault or transport failure surfaces here as an exception.
            object[] results = this.Invoke("IssueEncryptedPreAuthMagTek10", new object[] {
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
            // The wrapped reply holds one return value, so only the first result slot is read; a
            // null slot passes through the cast as null, while a value of another type throws
            // InvalidCastException.
            return ((RetailTransactionStatusInfo2)(results[0]));
        }
        
        /// <summary>
        /// Forwards to the full overload with a null user state, which leaves the caller no token
        /// of its own to tell this call apart in the completion event or to pass to CancelAsync.
        /// </summary>
        public void IssueEncryptedPreAuthMagTek10Async(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strEncTrack1, string strEncTrack2, string strEncTrack3, string strKSN, string strMPData, string strMPStatus, string strCardHolder, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode) {
            this.IssueEncryptedPreAuthMagTek10Async(strName, strSiteId, strKey, strOrderNumber, strAmount, strEncTrack1, strEncTrack2, strEncTrack3, strKSN, strMPData, strMPStatus, strCardHolder, strAllowDuplicates, strRegisterNum, strTransactionId, strEntryMode, null);
        }
        
        /// <summary>
        /// Starts the same operation without blocking; the outcome is delivered later through
        /// IssueEncryptedPreAuthMagTek10Completed. userState comes back unchanged in the event
        /// arguments, so a caller with several calls in flight can match each reply to its request.
        /// </summary>
        public void IssueEncryptedPreAuthMagTek10Async(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strEncTrack1, string strEncTrack2, string strEncTrack3, string strKSN, string strMPData, string strMPStatus, string strCardHolder, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode, object userState) {
            // The callback is built on first use and kept in a field, so later asynchronous calls
            // of this operation reuse the same delegate instead of allocating a new one each time.
            if ((this.IssueEncryptedPreAuthMagTek10OperationCompleted == null)) {
                this.IssueEncryptedPreAuthMagTek10OperationCompleted = new System.Threading.SendOrPostCallback(this.OnIssueEncryptedPreAuthMagTek10OperationCompleted);
            }
            // InvokeAsync returns at once. When the exchange ends, the base class posts the cached
            // callback through the synchronization context that was current at this call, so a
            // caller on a UI thread receives its completion back on that thread.
            this.InvokeAsync("IssueEncryptedPreAuthMagTek10", new object[] {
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
                        strEntryMode}, this.IssueEncryptedPreAuthMagTek10OperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs once per finished asynchronous call of this operation, whether it succeeded, failed
        /// or was cancelled, and converts the untyped completion into this operation's own event.
        /// </summary>
        private void OnIssueEncryptedPreAuthMagTek10OperationCompleted(object arg) {
            // With no subscriber the outcome, including any error, is discarded without notice, so
            // handlers need to be attached before the call is started.
            if ((this.IssueEncryptedPreAuthMagTek10Completed != null)) {
                // The argument that InvokeAsync posts to this callback is an
                // InvokeCompletedEventArgs, so this single cast is all the unwrapping needed.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are copied unchanged into the typed
                // arguments, so a handler should check Error and Cancelled before it reads the
                // result.
                this.IssueEncryptedPreAuthMagTek10Completed(this, new IssueEncryptedPreAuthMagTek10CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Pre-authorisation variant that replaces the encrypted tracks, key serial number and
        /// MPData group with three masked track strings and a device serial number. It sends
        /// thirteen parameters in the declared order and returns the same status type as the
        /// sixteen-argument variant.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail/IssueEncryptedPr" +
            "eAuthMagTek20", RequestNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", ResponseNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RetailTransactionStatusInfo2 IssueEncryptedPreAuthMagTek20(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strMaskTrack1, string strMaskTrack2, string strMaskTrack3, string strDeviceSN, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode) {
            // The operation name must match the method name, and the array must follow the
            // parameter list exactly. The masked tracks sit in slots five to seven and the device
            // serial number in slot eight, counting from zero.
            object[] results = this.Invoke("IssueEncryptedPreAuthMagTek20", new object[] {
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
            // Only the first reply slot carries the status, and it is cast the same way as in the
            // other sale and pre-authorisation calls.
            return ((RetailTransactionStatusInfo2)(results[0]));
        }
        
        /// <summary>
        /// Null-state shortcut: the completion event's UserState will be null for calls started
        /// through this overload.
        /// </summary>
        public void IssueEncryptedPreAuthMagTek20Async(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strMaskTrack1, string strMaskTrack2, string strMaskTrack3, string strDeviceSN, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode) {
            this.IssueEncryptedPreAuthMagTek20Async(strName, strSiteId, strKey, strOrderNumber, strAmount, strMaskTrack1, strMaskTrack2, strMaskTrack3, strDeviceSN, strAllowDuplicates, strRegisterNum, strTransactionId, strEntryMode, null);
        }
        
        /// <summary>
        /// Non-blocking form of the masked-track pre-authorisation; its reply arrives through
        /// IssueEncryptedPreAuthMagTek20Completed, with userState echoed back.
        /// </summary>
        public void IssueEncryptedPreAuthMagTek20Async(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strMaskTrack1, string strMaskTrack2, string strMaskTrack3, string strDeviceSN, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode, object userState) {
            // This field belongs to this operation alone, and once set it keeps pointing at the
            // handler below for the life of the client.
            if ((this.IssueEncryptedPreAuthMagTek20OperationCompleted == null)) {
                this.IssueEncryptedPreAuthMagTek20OperationCompleted = new System.Threading.SendOrPostCallback(this.OnIssueEncryptedPreAuthMagTek20OperationCompleted);
            }
            // Passes the same thirteen values as the blocking form, plus the cached callback and
            // the caller's state, so both forms put the same request on the wire.
            this.InvokeAsync("IssueEncryptedPreAuthMagTek20", new object[] {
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
                        strEntryMode}, this.IssueEncryptedPreAuthMagTek20OperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion bridge for the masked-track pre-authorisation; it does nothing unless a
        /// handler has been attached to the matching event.
        /// </summary>
        private void OnIssueEncryptedPreAuthMagTek20OperationCompleted(object arg) {
            // Without this check, raising an event that has no subscribers would throw
            // NullReferenceException on the callback thread.
            if ((this.IssueEncryptedPreAuthMagTek20Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed arguments keep the raw results array, and the returned status is taken
                // from its first slot.
                this.IssueEncryptedPreAuthMagTek20Completed(this, new IssueEncryptedPreAuthMagTek20CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sale that takes one encrypted track string, a device serial number and a key serial
        /// number, twelve parameters in all. The amount, duplicate flag and entry mode are sent as
        /// plain text, with no parsing or validation on this side, so any format rules are enforced
        /// only by the server.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail/IssueEncryptedSa" +
            "leIdTech", RequestNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", ResponseNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RetailTransactionStatusInfo2 IssueEncryptedSaleIdTech(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strEncTrack, string strDeviceSN, string strKSN, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode) {
            // Slot five is the single encrypted track, slot six the device serial number and slot
            // seven the key serial number, mirroring the parameter list; reordering the list
            // without reordering this array changes the request.
            object[] results = this.Invoke("IssueEncryptedSaleIdTech", new object[] {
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
            // The reply is cast to the same status type that the other encrypted sale calls
            // return.
            return ((RetailTransactionStatusInfo2)(results[0]));
        }
        
        /// <summary>
        /// Shortcut that supplies a null state for callers that track at most one pending call of
        /// this operation.
        /// </summary>
        public void IssueEncryptedSaleIdTechAsync(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strEncTrack, string strDeviceSN, string strKSN, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode) {
            this.IssueEncryptedSaleIdTechAsync(strName, strSiteId, strKey, strOrderNumber, strAmount, strEncTrack, strDeviceSN, strKSN, strAllowDuplicates, strRegisterNum, strTransactionId, strEntryMode, null);
        }
        
        /// <summary>
        /// Starts the single-track sale without blocking; the outcome arrives through
        /// IssueEncryptedSaleIdTechCompleted, carrying the userState passed here.
        /// </summary>
        public void IssueEncryptedSaleIdTechAsync(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strEncTrack, string strDeviceSN, string strKSN, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode, object userState) {
            // The callback is created at most once per client under single-threaded use, and later
            // asynchronous calls of this operation reuse it.
            if ((this.IssueEncryptedSaleIdTechOperationCompleted == null)) {
                this.IssueEncryptedSaleIdTechOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIssueEncryptedSaleIdTechOperationCompleted);
            }
            // The twelve values are queued along with the callback and state; the base class keeps
            // the state so that CancelAsync with the same object can target this pending call.
            this.InvokeAsync("IssueEncryptedSaleIdTech", new object[] {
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
                        strEntryMode}, this.IssueEncryptedSaleIdTechOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises IssueEncryptedSaleIdTechCompleted from the completion that InvokeAsync posts; a
        /// cancelled call still arrives here with Cancelled set.
        /// </summary>
        private void OnIssueEncryptedSaleIdTechOperationCompleted(object arg) {
            if ((this.IssueEncryptedSaleIdTechCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The sender passed to handlers is this client instance, so one handler can serve
                // several clients and still tell which one finished.
                this.IssueEncryptedSaleIdTechCompleted(this, new IssueEncryptedSaleIdTechCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sale with the same sixteen parameters as the encrypted-track pre-authorisation: three
        /// encrypted tracks, a key serial number, the MPData and MPStatus strings and the
        /// card-holder string, followed by the duplicate flag, register, transaction id and entry
        /// mode.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail/IssueEncryptedSa" +
            "leMagensa10", RequestNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", ResponseNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RetailTransactionStatusInfo2 IssueEncryptedSaleMagensa10(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strEncTrack1, string strEncTrack2, string strEncTrack3, string strKSN, string strMPData, string strMPStatus, string strCardHolder, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode) {
            // This request differs from the pre-authorisation with the same parameters only in the
            // operation name, which selects the SOAP action from this method's attribute. Copying
            // the body for a new operation therefore needs the name string changed as well.
            object[] results = this.Invoke("IssueEncryptedSaleMagensa10", new object[] {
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
            // The first result slot holds the transaction status; a failure reported as a SOAP
            // fault never reaches this line because Invoke throws first.
            return ((RetailTransactionStatusInfo2)(results[0]));
        }
        
        /// <summary>
        /// Null-state forwarding overload for the sixteen-argument sale.
        /// </summary>
        public void IssueEncryptedSaleMagensa10Async(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strEncTrack1, string strEncTrack2, string strEncTrack3, string strKSN, string strMPData, string strMPStatus, string strCardHolder, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode) {
            this.IssueEncryptedSaleMagensa10Async(strName, strSiteId, strKey, strOrderNumber, strAmount, strEncTrack1, strEncTrack2, strEncTrack3, strKSN, strMPData, strMPStatus, strCardHolder, strAllowDuplicates, strRegisterNum, strTransactionId, strEntryMode, null);
        }
        
        /// <summary>
        /// Asynchronous form of the sixteen-argument sale; the result is reported through
        /// IssueEncryptedSaleMagensa10Completed.
        /// </summary>
        public void IssueEncryptedSaleMagensa10Async(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strEncTrack1, string strEncTrack2, string strEncTrack3, string strKSN, string strMPData, string strMPStatus, string strCardHolder, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode, object userState) {
            // Lazy setup of the per-operation callback, done before InvokeAsync so the base class
            // always receives a non-null delegate.
            if ((this.IssueEncryptedSaleMagensa10OperationCompleted == null)) {
                this.IssueEncryptedSaleMagensa10OperationCompleted = new System.Threading.SendOrPostCallback(this.OnIssueEncryptedSaleMagensa10OperationCompleted);
            }
            // The argument order here must stay identical to the blocking method's array; any
            // difference would make the two forms send different requests for the same call.
            this.InvokeAsync("IssueEncryptedSaleMagensa10", new object[] {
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
                        strEntryMode}, this.IssueEncryptedSaleMagensa10OperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the posted completion into IssueEncryptedSaleMagensa10Completed; it runs on the
        /// context captured when the call was started.
        /// </summary>
        private void OnIssueEncryptedSaleMagensa10OperationCompleted(object arg) {
            if ((this.IssueEncryptedSaleMagensa10Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // No handler means the reply object and any exception in it are dropped once this
                // method returns.
                this.IssueEncryptedSaleMagensa10Completed(this, new IssueEncryptedSaleMagensa10CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Masked-track sale: three masked track strings and a device serial number take the place
        /// of the encrypted fields, giving thirteen parameters.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail/IssueEncryptedSa" +
            "leMagensa20", RequestNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", ResponseNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RetailTransactionStatusInfo2 IssueEncryptedSaleMagensa20(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strMaskTrack1, string strMaskTrack2, string strMaskTrack3, string strDeviceSN, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode) {
            // The array must list all thirteen parameters in declaration order, with the operation
            // name string matching this method.
            object[] results = this.Invoke("IssueEncryptedSaleMagensa20", new object[] {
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
            // The reply is read from slot zero and cast to the shared retail status type.
            return ((RetailTransactionStatusInfo2)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null state, so replies to overlapping calls cannot be told apart by
        /// UserState.
        /// </summary>
        public void IssueEncryptedSaleMagensa20Async(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strMaskTrack1, string strMaskTrack2, string strMaskTrack3, string strDeviceSN, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode) {
            this.IssueEncryptedSaleMagensa20Async(strName, strSiteId, strKey, strOrderNumber, strAmount, strMaskTrack1, strMaskTrack2, strMaskTrack3, strDeviceSN, strAllowDuplicates, strRegisterNum, strTransactionId, strEntryMode, null);
        }
        
        /// <summary>
        /// Asynchronous masked-track sale; completion arrives through
        /// IssueEncryptedSaleMagensa20Completed.
        /// </summary>
        public void IssueEncryptedSaleMagensa20Async(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strMaskTrack1, string strMaskTrack2, string strMaskTrack3, string strDeviceSN, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode, object userState) {
            // A field is set once here and reused, so repeated asynchronous sales of this kind
            // share a single callback.
            if ((this.IssueEncryptedSaleMagensa20OperationCompleted == null)) {
                this.IssueEncryptedSaleMagensa20OperationCompleted = new System.Threading.SendOrPostCallback(this.OnIssueEncryptedSaleMagensa20OperationCompleted);
            }
            // Same thirteen values and order as the blocking form, plus the callback and the
            // caller's state.
            this.InvokeAsync("IssueEncryptedSaleMagensa20", new object[] {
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
                        strEntryMode}, this.IssueEncryptedSaleMagensa20OperationCompleted, userState);
        }
        
        /// <summary>
        /// Bridges the completion of the masked-track sale to its typed event, and does so only
        /// when a subscriber exists.
        /// </summary>
        private void OnIssueEncryptedSaleMagensa20OperationCompleted(object arg) {
            if ((this.IssueEncryptedSaleMagensa20Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState pass through untouched, so error
                // handling is left to the subscriber.
                this.IssueEncryptedSaleMagensa20Completed(this, new IssueEncryptedSaleMagensa20CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Encrypted-track sale with the full sixteen-argument signature, matching the other
        /// sixteen-argument operations field for field.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail/IssueEncryptedSa" +
            "leMagTek10", RequestNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", ResponseNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RetailTransactionStatusInfo2 IssueEncryptedSaleMagTek10(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strEncTrack1, string strEncTrack2, string strEncTrack3, string strKSN, string strMPData, string strMPStatus, string strCardHolder, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode) {
            // Only the operation name separates this request from the other sixteen-argument
            // calls, so the string must match this method's own name.
            object[] results = this.Invoke("IssueEncryptedSaleMagTek10", new object[] {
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
            // A successful reply yields the status object from the first slot.
            return ((RetailTransactionStatusInfo2)(results[0]));
        }
        
        /// <summary>
        /// Null-state overload; the completion event still fires, with UserState set to null.
        /// </summary>
        public void IssueEncryptedSaleMagTek10Async(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strEncTrack1, string strEncTrack2, string strEncTrack3, string strKSN, string strMPData, string strMPStatus, string strCardHolder, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode) {
            this.IssueEncryptedSaleMagTek10Async(strName, strSiteId, strKey, strOrderNumber, strAmount, strEncTrack1, strEncTrack2, strEncTrack3, strKSN, strMPData, strMPStatus, strCardHolder, strAllowDuplicates, strRegisterNum, strTransactionId, strEntryMode, null);
        }
        
        /// <summary>
        /// Non-blocking form; its reply is raised as IssueEncryptedSaleMagTek10Completed with the
        /// caller's state attached.
        /// </summary>
        public void IssueEncryptedSaleMagTek10Async(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strEncTrack1, string strEncTrack2, string strEncTrack3, string strKSN, string strMPData, string strMPStatus, string strCardHolder, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode, object userState) {
            // The callback is created on the first asynchronous call and kept for every later one.
            if ((this.IssueEncryptedSaleMagTek10OperationCompleted == null)) {
                this.IssueEncryptedSaleMagTek10OperationCompleted = new System.Threading.SendOrPostCallback(this.OnIssueEncryptedSaleMagTek10OperationCompleted);
            }
            // The sixteen values follow the same order as the blocking method, so both forms
            // produce the same request body.
            this.InvokeAsync("IssueEncryptedSaleMagTek10", new object[] {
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
                        strEntryMode}, this.IssueEncryptedSaleMagTek10OperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the sixteen-argument sale; without subscribers it does nothing.
        /// </summary>
        private void OnIssueEncryptedSaleMagTek10OperationCompleted(object arg) {
            if ((this.IssueEncryptedSaleMagTek10Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Handlers receive the raw results together with the error and cancellation flags
                // and must check them before reading the status.
                this.IssueEncryptedSaleMagTek10Completed(this, new IssueEncryptedSaleMagTek10CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Masked-track sale taking thirteen parameters: three masked tracks and a device serial
        /// number between the amount and the duplicate flag.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail/IssueEncryptedSa" +
            "leMagTek20", RequestNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", ResponseNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RetailTransactionStatusInfo2 IssueEncryptedSaleMagTek20(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strMaskTrack1, string strMaskTrack2, string strMaskTrack3, string strDeviceSN, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode) {
            // The thirteen-element array must keep the declared order, and the operation name must
            // equal the method name for Invoke's metadata lookup.
            object[] results = this.Invoke("IssueEncryptedSaleMagTek20", new object[] {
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
            // Slot zero carries the status returned by the service.
            return ((RetailTransactionStatusInfo2)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null state to the full asynchronous overload.
        /// </summary>
        public void IssueEncryptedSaleMagTek20Async(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strMaskTrack1, string strMaskTrack2, string strMaskTrack3, string strDeviceSN, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode) {
            this.IssueEncryptedSaleMagTek20Async(strName, strSiteId, strKey, strOrderNumber, strAmount, strMaskTrack1, strMaskTrack2, strMaskTrack3, strDeviceSN, strAllowDuplicates, strRegisterNum, strTransactionId, strEntryMode, null);
        }
        
        /// <summary>
        /// Asynchronous masked-track sale, reported through IssueEncryptedSaleMagTek20Completed.
        /// </summary>
        public void IssueEncryptedSaleMagTek20Async(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strMaskTrack1, string strMaskTrack2, string strMaskTrack3, string strDeviceSN, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode, object userState) {
            // First use creates the callback, and later calls reuse the stored instance.
            if ((this.IssueEncryptedSaleMagTek20OperationCompleted == null)) {
                this.IssueEncryptedSaleMagTek20OperationCompleted = new System.Threading.SendOrPostCallback(this.OnIssueEncryptedSaleMagTek20OperationCompleted);
            }
            // The request is queued with the cached callback and the caller's state, and this
            // method returns without waiting.
            this.InvokeAsync("IssueEncryptedSaleMagTek20", new object[] {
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
                        strEntryMode}, this.IssueEncryptedSaleMagTek20OperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns the posted completion into the typed event for the masked-track sale.
        /// </summary>
        private void OnIssueEncryptedSaleMagTek20OperationCompleted(object arg) {
            if ((this.IssueEncryptedSaleMagTek20Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The sender is this client, and the arguments are passed on unchanged from the
                // base class.
                this.IssueEncryptedSaleMagTek20Completed(this, new IssueEncryptedSaleMagTek20CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Balance enquiry that takes a card number, expiry date, PIN block, key serial number and
        /// basis type, nine parameters in all. Unlike the sale calls it sends no amount, duplicate
        /// flag or register, and its reply is a different status type.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail/IssueKeyedEBTB" +
            "alanceCheck", RequestNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", ResponseNamespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RetailEBTStatusInfo1 IssueKeyedEBTBalanceCheck(string strName, string strSiteId, string strKey, string strOrderNumber, string strPAN, string strExpDate, string strPINBlock, string strKeySerialNumber, string strBasisType) {
            // The nine values are serialized in declared order; the PAN and PIN block travel as
            // plain string elements inside the SOAP body.
            object[] results = this.Invoke("IssueKeyedEBTBalanceCheck", new object[] {
                        strName,
                        strSiteId,
                        strKey,
                        strOrderNumber,
                        strPAN,
                        strExpDate,
                        strPINBlock,
                        strKeySerialNumber,
                        strBasisType});
            // The cast is to RetailEBTStatusInfo1, not the RetailTransactionStatusInfo2 that the
            // sale and pre-authorisation calls return, so reusing a sale handler for this reply
            // would fail.
            return ((RetailEBTStatusInfo1)(results[0]));
        }
        
        /// <summary>
        /// Null-state shortcut for the balance enquiry.
        /// </summary>
        public void IssueKeyedEBTBalanceCheckAsync(string strName, string strSiteId, string strKey, string strOrderNumber, string strPAN, string strExpDate, string strPINBlock, string strKeySerialNumber, string strBasisType) {
            this.IssueKeyedEBTBalanceCheckAsync(strName, strSiteId, strKey, strOrderNumber, strPAN, strExpDate, strPINBlock, strKeySerialNumber, strBasisType, null);
        }
        
        /// <summary>
        /// Non-blocking balance enquiry; the outcome is raised through
        /// IssueKeyedEBTBalanceCheckCompleted, with the caller's state echoed back.
        /// </summary>
        public void IssueKeyedEBTBalanceCheckAsync(string strName, string strSiteId, string strKey, string strOrderNumber, string strPAN, string strExpDate, string strPINBlock, string strKeySerialNumber, string strBasisType, object userState) {
            // The callback for this operation is cached in its own field, separate from those of
            // the sale operations.
            if ((this.IssueKeyedEBTBalanceCheckOperationCompleted == null)) {
                this.IssueKeyedEBTBalanceCheckOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIssueKeyedEBTBalanceCheckOperationCompleted);
            }
            // The nine values keep the blocking form's order, plus the cached callback and the
            // state object.
            this.InvokeAsync("IssueKeyedEBTBalanceCheck", new object[] {
                        strName,
                        strSiteId,
                        strKey,
                        strOrderNumber,
                        strPAN,
                        strExpDate,
                        strPINBlock,
                        strKeySerialNumber,
                        strBasisType}, this.IssueKeyedEBTBalanceCheckOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion bridge for the balance enquiry, and like the others it does nothing without a
        /// subscriber.
        /// </summary>
        private void OnIssueKeyedEBTBalanceCheckOperationCompleted(object arg) {
            if ((this.IssueKeyedEBTBalanceCheckCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Typed arguments for this operation wrap the same four values taken from the base
                // completion.
                this.IssueKeyedEBTBalanceCheckCompleted(this, new IssueKeyedEBTBalanceCheckCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
