#pragma warning disable 1591

namespace LanteTix.merchantware {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class TXRetail31 : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <remarks/>
        public event IssueEncryptedSaleIdTechCompletedEventHandler IssueEncryptedSaleIdTechCompleted;
        
        /// <remarks/>
        public event IssueEncryptedSaleMagensa10CompletedEventHandler IssueEncryptedSaleMagensa10Completed;
        
        /// <remarks/>
        public event IssueEncryptedSaleMagensa20CompletedEventHandler IssueEncryptedSaleMagensa20Completed;
        
        /// <remarks/>
        public event IssueEncryptedSaleMagTek10CompletedEventHandler IssueEncryptedSaleMagTek10Completed;
        
        /// <remarks/>
        public event IssueEncryptedSaleMagTek20CompletedEventHandler IssueEncryptedSaleMagTek20Completed;
        
        /// <remarks/>
        public event IssueKeyedEBTBalanceCheckCompletedEventHandler IssueKeyedEBTBalanceCheckCompleted;
        
        /// <remarks/>
        public event IssueKeyedEBTCashBenefitSaleCompletedEventHandler IssueKeyedEBTCashBenefitSaleCompleted;
        
        /// <remarks/>
        public event IssueKeyedEBTFoodStampRefundCompletedEventHandler IssueKeyedEBTFoodStampRefundCompleted;
        
        /// <remarks/>
        public event IssueKeyedEBTFoodStampSaleCompletedEventHandler IssueKeyedEBTFoodStampSaleCompleted;
        
        /// <remarks/>
        public event IssueKeyedForceCompletedEventHandler IssueKeyedForceCompleted;
        
        /// <remarks/>
        public event IssueKeyedLevel2SaleCompletedEventHandler IssueKeyedLevel2SaleCompleted;
        
        /// <remarks/>
        public event IssueKeyedPreAuthCompletedEventHandler IssueKeyedPreAuthCompleted;
        
        /// <remarks/>
        public event IssueKeyedSaleCompletedEventHandler IssueKeyedSaleCompleted;
        
        /// <remarks/>
        public event IssuePostAuthCompletedEventHandler IssuePostAuthCompleted;
        
        /// <remarks/>
        public event IssuePreAuthVoidCompletedEventHandler IssuePreAuthVoidCompleted;
        
        /// <remarks/>
        public event IssueRefundByReferenceCompletedEventHandler IssueRefundByReferenceCompleted;
        
        /// <remarks/>
        public event IssueRepeatSaleCompletedEventHandler IssueRepeatSaleCompleted;
        
        /// <remarks/>
        public event IssueSwipedEBTBalanceCheckCompletedEventHandler IssueSwipedEBTBalanceCheckCompleted;
        
        /// <remarks/>
        public event IssueSwipedEBTCashBenefitSaleCompletedEventHandler IssueSwipedEBTCashBenefitSaleCompleted;
        
        /// <remarks/>
        public event IssueSwipedEBTFoodStampRefundCompletedEventHandler IssueSwipedEBTFoodStampRefundCompleted;
        
        /// <remarks/>
        public event IssueSwipedEBTFoodStampSaleCompletedEventHandler IssueSwipedEBTFoodStampSaleCompleted;
        
        /// <remarks/>
        public event IssueSwipedLevel2SaleCompletedEventHandler IssueSwipedLevel2SaleCompleted;
        
        /// <remarks/>
        public event IssueSwipedPreAuthCompletedEventHandler IssueSwipedPreAuthCompleted;
        
        /// <remarks/>
        public event IssueSwipedSaleCompletedEventHandler IssueSwipedSaleCompleted;
    }
}

#pragma warning restore 1591
