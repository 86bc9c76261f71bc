#pragma warning disable 1591

// The proxy's pieces that the other files use and do not hold: the result types of the card gateway's replies, the
// completion delegates missing from Reference.cs, the <Op>CompletedEventArgs of every operation and the URL helper.
namespace LanteTix.merchantware {
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    public partial class TXRetail31 : System.Web.Services.Protocols.SoapHttpClientProtocol {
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail")]
    public partial class RetailTransactionStatusInfo2 {
        public string ApprovalStatus { get; set; }
        public string AuthCode { get; set; }
        public string ReferenceID { get; set; }
        public string OrderNumber { get; set; }
        public string Amount { get; set; }
        public string CardNumber { get; set; }
        public string CardType { get; set; }
        public string ErrorMessage { get; set; }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail")]
    public partial class RetailLevel2TransactionStatusInfo2 : RetailTransactionStatusInfo2 {
        public string CustomerCode { get; set; }
        public string PurchaseOrderNumber { get; set; }
        public string TaxAmount { get; set; }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail")]
    public partial class RetailEBTStatusInfo1 {
        public string ApprovalStatus { get; set; }
        public string AuthCode { get; set; }
        public string ReferenceID { get; set; }
        public string OrderNumber { get; set; }
        public string Amount { get; set; }
        public string CardNumber { get; set; }
        public string FoodStampBalance { get; set; }
        public string CashBenefitBalance { get; set; }
        public string ErrorMessage { get; set; }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail")]
    public partial class RetailBatchStatusInfo2 {
        public string BatchStatus { get; set; }
        public string TransactionCount { get; set; }
        public string NetAmount { get; set; }
        public string ErrorMessage { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void ApplyTipCompletedEventHandler(object sender, ApplyTipCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void IssueBatchCompletedEventHandler(object sender, IssueBatchCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void IssueDebitSaleCompletedEventHandler(object sender, IssueDebitSaleCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void IssueEncryptedDebitSaleMagTek10CompletedEventHandler(object sender, IssueEncryptedDebitSaleMagTek10CompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void IssueEncryptedDebitSaleMagTek20CompletedEventHandler(object sender, IssueEncryptedDebitSaleMagTek20CompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void IssueEncryptedDebitSaleMagensa10CompletedEventHandler(object sender, IssueEncryptedDebitSaleMagensa10CompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void IssueEncryptedDebitSaleMagensa20CompletedEventHandler(object sender, IssueEncryptedDebitSaleMagensa20CompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void IssueEncryptedLevel2SaleIdTechCompletedEventHandler(object sender, IssueEncryptedLevel2SaleIdTechCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void IssueEncryptedLevel2SaleMagTek10CompletedEventHandler(object sender, IssueEncryptedLevel2SaleMagTek10CompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void IssueEncryptedLevel2SaleMagTek20CompletedEventHandler(object sender, IssueEncryptedLevel2SaleMagTek20CompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void IssueEncryptedLevel2SaleMagensa10CompletedEventHandler(object sender, IssueEncryptedLevel2SaleMagensa10CompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void IssueEncryptedLevel2SaleMagensa20CompletedEventHandler(object sender, IssueEncryptedLevel2SaleMagensa20CompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void IssueEncryptedPreAuthIdTechCompletedEventHandler(object sender, IssueEncryptedPreAuthIdTechCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void IssueEncryptedPreAuthMagTek10CompletedEventHandler(object sender, IssueEncryptedPreAuthMagTek10CompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void IssueEncryptedPreAuthMagTek20CompletedEventHandler(object sender, IssueEncryptedPreAuthMagTek20CompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void IssueEncryptedPreAuthMagensa10CompletedEventHandler(object sender, IssueEncryptedPreAuthMagensa10CompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void IssueEncryptedPreAuthMagensa20CompletedEventHandler(object sender, IssueEncryptedPreAuthMagensa20CompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void IssueEncryptedSaleIdTechCompletedEventHandler(object sender, IssueEncryptedSaleIdTechCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void IssueEncryptedSaleMagTek10CompletedEventHandler(object sender, IssueEncryptedSaleMagTek10CompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void IssueEncryptedSaleMagTek20CompletedEventHandler(object sender, IssueEncryptedSaleMagTek20CompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void IssueEncryptedSaleMagensa10CompletedEventHandler(object sender, IssueEncryptedSaleMagensa10CompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void IssueEncryptedSaleMagensa20CompletedEventHandler(object sender, IssueEncryptedSaleMagensa20CompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void IssueKeyedEBTBalanceCheckCompletedEventHandler(object sender, IssueKeyedEBTBalanceCheckCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void IssueKeyedEBTCashBenefitSaleCompletedEventHandler(object sender, IssueKeyedEBTCashBenefitSaleCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void IssueKeyedEBTFoodStampRefundCompletedEventHandler(object sender, IssueKeyedEBTFoodStampRefundCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class ApplyTipCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ApplyTipCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public RetailTransactionStatusInfo2 Result {
            get { this.RaiseExceptionIfNecessary(); return ((RetailTransactionStatusInfo2)(this.results[0])); }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class IssueBatchCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal IssueBatchCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public RetailBatchStatusInfo2 Result {
            get { this.RaiseExceptionIfNecessary(); return ((RetailBatchStatusInfo2)(this.results[0])); }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class IssueDebitSaleCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal IssueDebitSaleCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public RetailTransactionStatusInfo2 Result {
            get { this.RaiseExceptionIfNecessary(); return ((RetailTransactionStatusInfo2)(this.results[0])); }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class IssueEncryptedDebitSaleMagTek10CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal IssueEncryptedDebitSaleMagTek10CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public RetailTransactionStatusInfo2 Result {
            get { this.RaiseExceptionIfNecessary(); return ((RetailTransactionStatusInfo2)(this.results[0])); }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class IssueEncryptedDebitSaleMagTek20CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal IssueEncryptedDebitSaleMagTek20CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public RetailTransactionStatusInfo2 Result {
            get { this.RaiseExceptionIfNecessary(); return ((RetailTransactionStatusInfo2)(this.results[0])); }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class IssueEncryptedDebitSaleMagensa10CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal IssueEncryptedDebitSaleMagensa10CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public RetailTransactionStatusInfo2 Result {
            get { this.RaiseExceptionIfNecessary(); return ((RetailTransactionStatusInfo2)(this.results[0])); }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class IssueEncryptedDebitSaleMagensa20CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal IssueEncryptedDebitSaleMagensa20CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public RetailTransactionStatusInfo2 Result {
            get { this.RaiseExceptionIfNecessary(); return ((RetailTransactionStatusInfo2)(this.results[0])); }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class IssueEncryptedLevel2SaleIdTechCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal IssueEncryptedLevel2SaleIdTechCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public RetailLevel2TransactionStatusInfo2 Result {
            get { this.RaiseExceptionIfNecessary(); return ((RetailLevel2TransactionStatusInfo2)(this.results[0])); }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class IssueEncryptedLevel2SaleMagTek10CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal IssueEncryptedLevel2SaleMagTek10CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public RetailLevel2TransactionStatusInfo2 Result {
            get { this.RaiseExceptionIfNecessary(); return ((RetailLevel2TransactionStatusInfo2)(this.results[0])); }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class IssueEncryptedLevel2SaleMagTek20CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal IssueEncryptedLevel2SaleMagTek20CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public RetailLevel2TransactionStatusInfo2 Result {
            get { this.RaiseExceptionIfNecessary(); return ((RetailLevel2TransactionStatusInfo2)(this.results[0])); }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class IssueEncryptedLevel2SaleMagensa10CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal IssueEncryptedLevel2SaleMagensa10CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public RetailLevel2TransactionStatusInfo2 Result {
            get { this.RaiseExceptionIfNecessary(); return ((RetailLevel2TransactionStatusInfo2)(this.results[0])); }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class IssueEncryptedLevel2SaleMagensa20CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal IssueEncryptedLevel2SaleMagensa20CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public RetailLevel2TransactionStatusInfo2 Result {
            get { this.RaiseExceptionIfNecessary(); return ((RetailLevel2TransactionStatusInfo2)(this.results[0])); }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class IssueEncryptedPreAuthIdTechCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal IssueEncryptedPreAuthIdTechCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public RetailTransactionStatusInfo2 Result {
            get { this.RaiseExceptionIfNecessary(); return ((RetailTransactionStatusInfo2)(this.results[0])); }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class IssueEncryptedPreAuthMagTek10CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal IssueEncryptedPreAuthMagTek10CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public RetailTransactionStatusInfo2 Result {
            get { this.RaiseExceptionIfNecessary(); return ((RetailTransactionStatusInfo2)(this.results[0])); }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class IssueEncryptedPreAuthMagTek20CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal IssueEncryptedPreAuthMagTek20CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public RetailTransactionStatusInfo2 Result {
            get { this.RaiseExceptionIfNecessary(); return ((RetailTransactionStatusInfo2)(this.results[0])); }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class IssueEncryptedPreAuthMagensa10CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal IssueEncryptedPreAuthMagensa10CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public RetailTransactionStatusInfo2 Result {
            get { this.RaiseExceptionIfNecessary(); return ((RetailTransactionStatusInfo2)(this.results[0])); }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class IssueEncryptedPreAuthMagensa20CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal IssueEncryptedPreAuthMagensa20CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public RetailTransactionStatusInfo2 Result {
            get { this.RaiseExceptionIfNecessary(); return ((RetailTransactionStatusInfo2)(this.results[0])); }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class IssueEncryptedSaleIdTechCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal IssueEncryptedSaleIdTechCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public RetailTransactionStatusInfo2 Result {
            get { this.RaiseExceptionIfNecessary(); return ((RetailTransactionStatusInfo2)(this.results[0])); }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class IssueEncryptedSaleMagTek10CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal IssueEncryptedSaleMagTek10CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public RetailTransactionStatusInfo2 Result {
            get { this.RaiseExceptionIfNecessary(); return ((RetailTransactionStatusInfo2)(this.results[0])); }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class IssueEncryptedSaleMagTek20CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal IssueEncryptedSaleMagTek20CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public RetailTransactionStatusInfo2 Result {
            get { this.RaiseExceptionIfNecessary(); return ((RetailTransactionStatusInfo2)(this.results[0])); }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class IssueEncryptedSaleMagensa10CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal IssueEncryptedSaleMagensa10CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public RetailTransactionStatusInfo2 Result {
            get { this.RaiseExceptionIfNecessary(); return ((RetailTransactionStatusInfo2)(this.results[0])); }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class IssueEncryptedSaleMagensa20CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal IssueEncryptedSaleMagensa20CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public RetailTransactionStatusInfo2 Result {
            get { this.RaiseExceptionIfNecessary(); return ((RetailTransactionStatusInfo2)(this.results[0])); }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class IssueKeyedEBTBalanceCheckCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal IssueKeyedEBTBalanceCheckCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public RetailEBTStatusInfo1 Result {
            get { this.RaiseExceptionIfNecessary(); return ((RetailEBTStatusInfo1)(this.results[0])); }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class IssueKeyedEBTCashBenefitSaleCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal IssueKeyedEBTCashBenefitSaleCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public RetailEBTStatusInfo1 Result {
            get { this.RaiseExceptionIfNecessary(); return ((RetailEBTStatusInfo1)(this.results[0])); }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class IssueKeyedEBTFoodStampRefundCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal IssueKeyedEBTFoodStampRefundCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public RetailEBTStatusInfo1 Result {
            get { this.RaiseExceptionIfNecessary(); return ((RetailEBTStatusInfo1)(this.results[0])); }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class IssueKeyedEBTFoodStampSaleCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal IssueKeyedEBTFoodStampSaleCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public RetailEBTStatusInfo1 Result {
            get { this.RaiseExceptionIfNecessary(); return ((RetailEBTStatusInfo1)(this.results[0])); }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class IssueKeyedForceCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal IssueKeyedForceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public RetailTransactionStatusInfo2 Result {
            get { this.RaiseExceptionIfNecessary(); return ((RetailTransactionStatusInfo2)(this.results[0])); }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class IssueKeyedLevel2SaleCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal IssueKeyedLevel2SaleCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public RetailLevel2TransactionStatusInfo2 Result {
            get { this.RaiseExceptionIfNecessary(); return ((RetailLevel2TransactionStatusInfo2)(this.results[0])); }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class IssueKeyedPreAuthCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal IssueKeyedPreAuthCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public RetailTransactionStatusInfo2 Result {
            get { this.RaiseExceptionIfNecessary(); return ((RetailTransactionStatusInfo2)(this.results[0])); }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class IssueKeyedSaleCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal IssueKeyedSaleCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public RetailTransactionStatusInfo2 Result {
            get { this.RaiseExceptionIfNecessary(); return ((RetailTransactionStatusInfo2)(this.results[0])); }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class IssuePostAuthCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal IssuePostAuthCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public RetailTransactionStatusInfo2 Result {
            get { this.RaiseExceptionIfNecessary(); return ((RetailTransactionStatusInfo2)(this.results[0])); }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class IssuePreAuthVoidCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal IssuePreAuthVoidCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public RetailTransactionStatusInfo2 Result {
            get { this.RaiseExceptionIfNecessary(); return ((RetailTransactionStatusInfo2)(this.results[0])); }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class IssueRefundByReferenceCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal IssueRefundByReferenceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public RetailTransactionStatusInfo2 Result {
            get { this.RaiseExceptionIfNecessary(); return ((RetailTransactionStatusInfo2)(this.results[0])); }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class IssueRepeatSaleCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal IssueRepeatSaleCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public RetailTransactionStatusInfo2 Result {
            get { this.RaiseExceptionIfNecessary(); return ((RetailTransactionStatusInfo2)(this.results[0])); }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class IssueSwipedEBTBalanceCheckCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal IssueSwipedEBTBalanceCheckCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public RetailEBTStatusInfo1 Result {
            get { this.RaiseExceptionIfNecessary(); return ((RetailEBTStatusInfo1)(this.results[0])); }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class IssueSwipedEBTCashBenefitSaleCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal IssueSwipedEBTCashBenefitSaleCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public RetailEBTStatusInfo1 Result {
            get { this.RaiseExceptionIfNecessary(); return ((RetailEBTStatusInfo1)(this.results[0])); }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class IssueSwipedEBTFoodStampRefundCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal IssueSwipedEBTFoodStampRefundCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public RetailEBTStatusInfo1 Result {
            get { this.RaiseExceptionIfNecessary(); return ((RetailEBTStatusInfo1)(this.results[0])); }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class IssueSwipedEBTFoodStampSaleCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal IssueSwipedEBTFoodStampSaleCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public RetailEBTStatusInfo1 Result {
            get { this.RaiseExceptionIfNecessary(); return ((RetailEBTStatusInfo1)(this.results[0])); }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class IssueSwipedLevel2SaleCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal IssueSwipedLevel2SaleCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public RetailLevel2TransactionStatusInfo2 Result {
            get { this.RaiseExceptionIfNecessary(); return ((RetailLevel2TransactionStatusInfo2)(this.results[0])); }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class IssueSwipedPreAuthCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal IssueSwipedPreAuthCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public RetailTransactionStatusInfo2 Result {
            get { this.RaiseExceptionIfNecessary(); return ((RetailTransactionStatusInfo2)(this.results[0])); }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class IssueSwipedSaleCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal IssueSwipedSaleCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public RetailTransactionStatusInfo2 Result {
            get { this.RaiseExceptionIfNecessary(); return ((RetailTransactionStatusInfo2)(this.results[0])); }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class IssueVoidCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal IssueVoidCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public RetailTransactionStatusInfo2 Result {
            get { this.RaiseExceptionIfNecessary(); return ((RetailTransactionStatusInfo2)(this.results[0])); }
        }
    }
    
}

#pragma warning restore 1591
