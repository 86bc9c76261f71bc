#pragma warning disable 1591

namespace LanteTix.merchantware {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void IssueSwipedEBTCashBenefitSaleCompletedEventHandler(object sender, IssueSwipedEBTCashBenefitSaleCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void IssueKeyedForceCompletedEventHandler(object sender, IssueKeyedForceCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void IssueVoidCompletedEventHandler(object sender, IssueVoidCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void IssueSwipedEBTFoodStampRefundCompletedEventHandler(object sender, IssueSwipedEBTFoodStampRefundCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void IssueSwipedLevel2SaleCompletedEventHandler(object sender, IssueSwipedLevel2SaleCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void IssueKeyedLevel2SaleCompletedEventHandler(object sender, IssueKeyedLevel2SaleCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void IssueKeyedEBTFoodStampSaleCompletedEventHandler(object sender, IssueKeyedEBTFoodStampSaleCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void IssueRepeatSaleCompletedEventHandler(object sender, IssueRepeatSaleCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void IssueKeyedSaleCompletedEventHandler(object sender, IssueKeyedSaleCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void IssueKeyedPreAuthCompletedEventHandler(object sender, IssueKeyedPreAuthCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void IssueSwipedSaleCompletedEventHandler(object sender, IssueSwipedSaleCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void IssueSwipedPreAuthCompletedEventHandler(object sender, IssueSwipedPreAuthCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void IssueSwipedEBTBalanceCheckCompletedEventHandler(object sender, IssueSwipedEBTBalanceCheckCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void IssueSwipedEBTFoodStampSaleCompletedEventHandler(object sender, IssueSwipedEBTFoodStampSaleCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void IssueRefundByReferenceCompletedEventHandler(object sender, IssueRefundByReferenceCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void IssuePostAuthCompletedEventHandler(object sender, IssuePostAuthCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void IssuePreAuthVoidCompletedEventHandler(object sender, IssuePreAuthVoidCompletedEventArgs e);
}

#pragma warning restore 1591
