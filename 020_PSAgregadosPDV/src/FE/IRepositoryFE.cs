namespace PS_AgregadosPDV.FE {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="FE.IRepositoryFE")]
    public interface IRepositoryFE {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryFE/ConsultarFechaFacturaCancelada", ReplyAction="http://tempuri.org/IRepositoryFE/ConsultarFechaFacturaCanceladaResponse")]
        string ConsultarFechaFacturaCancelada(string JsonParam);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryFE/ConsultarFechaFacturaCancelada", ReplyAction="http://tempuri.org/IRepositoryFE/ConsultarFechaFacturaCanceladaResponse")]
        System.Threading.Tasks.Task<string> ConsultarFechaFacturaCanceladaAsync(string JsonParam);
    }
}
