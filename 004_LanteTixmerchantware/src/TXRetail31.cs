namespace LanteTix.merchantware {
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="TXRetail31Soap", Namespace="http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail")]
    public partial class TXRetail31 : System.Web.Services.Protocols.SoapHttpClientProtocol {
        private System.Threading.SendOrPostCallback ApplyTipOperationCompleted;
        private System.Threading.SendOrPostCallback IssueBatchOperationCompleted;
        private System.Threading.SendOrPostCallback IssueDebitSaleOperationCompleted;
        private System.Threading.SendOrPostCallback IssueEncryptedDebitSaleMagensa10OperationCompleted;
        private System.Threading.SendOrPostCallback IssueEncryptedDebitSaleMagensa20OperationCompleted;
        private System.Threading.SendOrPostCallback IssueEncryptedDebitSaleMagTek10OperationCompleted;
        private System.Threading.SendOrPostCallback IssueEncryptedDebitSaleMagTek20OperationCompleted;
        private System.Threading.SendOrPostCallback IssueEncryptedLevel2SaleIdTechOperationCompleted;
        private System.Threading.SendOrPostCallback IssueEncryptedLevel2SaleMagensa10OperationCompleted;
        private System.Threading.SendOrPostCallback IssueEncryptedLevel2SaleMagensa20OperationCompleted;
        private System.Threading.SendOrPostCallback IssueEncryptedLevel2SaleMagTek10OperationCompleted;
        private System.Threading.SendOrPostCallback IssueEncryptedLevel2SaleMagTek20OperationCompleted;
        private System.Threading.SendOrPostCallback IssueEncryptedPreAuthIdTechOperationCompleted;
        private System.Threading.SendOrPostCallback IssueEncryptedPreAuthMagensa10OperationCompleted;
        private System.Threading.SendOrPostCallback IssueEncryptedPreAuthMagensa20OperationCompleted;
        private System.Threading.SendOrPostCallback IssueEncryptedPreAuthMagTek10OperationCompleted;
        private System.Threading.SendOrPostCallback IssueEncryptedPreAuthMagTek20OperationCompleted;
        private System.Threading.SendOrPostCallback IssueEncryptedSaleIdTechOperationCompleted;
        private System.Threading.SendOrPostCallback IssueEncryptedSaleMagensa10OperationCompleted;
        private System.Threading.SendOrPostCallback IssueEncryptedSaleMagensa20OperationCompleted;
        private System.Threading.SendOrPostCallback IssueEncryptedSaleMagTek10OperationCompleted;
        private System.Threading.SendOrPostCallback IssueEncryptedSaleMagTek20OperationCompleted;
        private System.Threading.SendOrPostCallback IssueKeyedEBTBalanceCheckOperationCompleted;
        private System.Threading.SendOrPostCallback IssueKeyedEBTCashBenefitSaleOperationCompleted;
        private System.Threading.SendOrPostCallback IssueKeyedEBTFoodStampRefundOperationCompleted;
        private System.Threading.SendOrPostCallback IssueKeyedEBTFoodStampSaleOperationCompleted;
        private System.Threading.SendOrPostCallback IssueKeyedForceOperationCompleted;
        private System.Threading.SendOrPostCallback IssueKeyedLevel2SaleOperationCompleted;
        private System.Threading.SendOrPostCallback IssueKeyedPreAuthOperationCompleted;
        private System.Threading.SendOrPostCallback IssueKeyedSaleOperationCompleted;
        private System.Threading.SendOrPostCallback IssuePostAuthOperationCompleted;
        private System.Threading.SendOrPostCallback IssuePreAuthVoidOperationCompleted;
        private System.Threading.SendOrPostCallback IssueRefundByReferenceOperationCompleted;
        private System.Threading.SendOrPostCallback IssueRepeatSaleOperationCompleted;
        private System.Threading.SendOrPostCallback IssueSwipedEBTBalanceCheckOperationCompleted;
        private System.Threading.SendOrPostCallback IssueSwipedEBTCashBenefitSaleOperationCompleted;
        private System.Threading.SendOrPostCallback IssueSwipedEBTFoodStampRefundOperationCompleted;
        private System.Threading.SendOrPostCallback IssueSwipedEBTFoodStampSaleOperationCompleted;
        private System.Threading.SendOrPostCallback IssueSwipedLevel2SaleOperationCompleted;
        private System.Threading.SendOrPostCallback IssueSwipedPreAuthOperationCompleted;
        private System.Threading.SendOrPostCallback IssueSwipedSaleOperationCompleted;
        private System.Threading.SendOrPostCallback IssueVoidOperationCompleted;
        private bool useDefaultCredentialsSetExplicitly;
        public TXRetail31() {
            this.Url = global::LanteTix.Properties.Settings.Default.PS_TarjetaCeditoNet_merchantware_TXRetail31;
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
        public event ApplyTipCompletedEventHandler ApplyTipCompleted;
        
        public event IssueBatchCompletedEventHandler IssueBatchCompleted;
        
        public event IssueDebitSaleCompletedEventHandler IssueDebitSaleCompleted;
        
        public event IssueEncryptedDebitSaleMagensa10CompletedEventHandler IssueEncryptedDebitSaleMagensa10Completed;
        
        public event IssueEncryptedDebitSaleMagensa20CompletedEventHandler IssueEncryptedDebitSaleMagensa20Completed;
        
        public event IssueEncryptedDebitSaleMagTek10CompletedEventHandler IssueEncryptedDebitSaleMagTek10Completed;
        
        public event IssueEncryptedDebitSaleMagTek20CompletedEventHandler IssueEncryptedDebitSaleMagTek20Completed;
        
        public event IssueEncryptedLevel2SaleIdTechCompletedEventHandler IssueEncryptedLevel2SaleIdTechCompleted;
        
        public event IssueEncryptedLevel2SaleMagensa10CompletedEventHandler IssueEncryptedLevel2SaleMagensa10Completed;
        
        public event IssueEncryptedLevel2SaleMagensa20CompletedEventHandler IssueEncryptedLevel2SaleMagensa20Completed;
        
        public event IssueEncryptedLevel2SaleMagTek10CompletedEventHandler IssueEncryptedLevel2SaleMagTek10Completed;
        
        public event IssueEncryptedLevel2SaleMagTek20CompletedEventHandler IssueEncryptedLevel2SaleMagTek20Completed;
        
        public event IssueEncryptedPreAuthIdTechCompletedEventHandler IssueEncryptedPreAuthIdTechCompleted;
        
        public event IssueEncryptedPreAuthMagensa10CompletedEventHandler IssueEncryptedPreAuthMagensa10Completed;
        
        public event IssueEncryptedPreAuthMagensa20CompletedEventHandler IssueEncryptedPreAuthMagensa20Completed;
        
        public event IssueEncryptedPreAuthMagTek10CompletedEventHandler IssueEncryptedPreAuthMagTek10Completed;
        
        public event IssueEncryptedPreAuthMagTek20CompletedEventHandler IssueEncryptedPreAuthMagTek20Completed;
    }
}
