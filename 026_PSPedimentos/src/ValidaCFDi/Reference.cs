#pragma warning disable 1591

namespace PS_Pedimentos.ValidaCFDi {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ValidaCFDi.IBrireTro")]
    public interface IBrireTro {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrireTro/Lista", ReplyAction="http://tempuri.org/IBrireTro/ListaResponse")]
        string Lista(Tablas tabla);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrireTro/Valida", ReplyAction="http://tempuri.org/IBrireTro/ValidaResponse")]
        string Valida(string codigo, Tablas tabla);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrireTro/ValidaTotalCFDI", ReplyAction="http://tempuri.org/IBrireTro/ValidaTotalCFDIResponse")]
        string ValidaTotalCFDI(string tipo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrireTro/ValidaPedimentoCFDI", ReplyAction="http://tempuri.org/IBrireTro/ValidaPedimentoCFDIResponse")]
        string ValidaPedimentoCFDI(string patente, string aduana, string validacion, string añoCurso, string consecutivoAduana);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrireTro/ValidaAduanaCFDI", ReplyAction="http://tempuri.org/IBrireTro/ValidaAduanaCFDIResponse")]
        string ValidaAduanaCFDI(int aduana);

        /// <summary>
        /// CÓDIGOS DE PRODUCTOS Y SERVICIOS
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IBrireTro/DivisionesProdServ", ReplyAction = "http://tempuri.org/IBrireTro/DivisionesProdServResponse")]
        string DivisionesProdServ();

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IBrireTro/SubDivisionesProdServ", ReplyAction = "http://tempuri.org/IBrireTro/SubDivisionesProdServResponse")]
        string SubDivisionesProdServ(string id);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IBrireTro/ClaveProdServ", ReplyAction = "http://tempuri.org/IBrireTro/ClaveProdServResponse")]
        string ClaveProdServ(string id);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrireTro/Divisiones", ReplyAction="http://tempuri.org/IBrireTro/DivisionesResponse")]
        string Divisiones(string id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrireTro/Grupos", ReplyAction="http://tempuri.org/IBrireTro/GruposResponse")]
        string Grupos(string id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrireTro/Clases", ReplyAction="http://tempuri.org/IBrireTro/ClasesResponse")]
        string Clases(string id);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrireTro/Productos", ReplyAction="http://tempuri.org/IBrireTro/ProductosResponse")]
        string Productos(string id);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrireTro/ValidaClaveProdServ", ReplyAction="http://tempuri.org/IBrireTro/ValidaClaveProdServResponse")]
        string ValidaClaveProdServ(string id);

        /// <summary>
        /// COMPLEMENTOS DE PAGO
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IBrireTro/BusquedaCadena", ReplyAction = "http://tempuri.org/IBrireTro/BusquedaCadenaResponse")]
        string BusquedaCadena(string palabra);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IBrireTro/ValidaRegistroPago", ReplyAction = "http://tempuri.org/IBrireTro/ValidaRegistroPagoResponse")]
        string ValidaRegistroPago(string id);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IBrireTro/RegresTipoCadenaPago", ReplyAction = "http://tempuri.org/IBrireTro/RegresTipoCadenaPagoResponse")]
        string RegresTipoCadenaPago();
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Tablas", Namespace="Tablas")]
    public enum Tablas {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Monedas,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Pais,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FormaPago,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UsoCFDi,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ClaveUnidad,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RegimenFiscal,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TipoFactor,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TipoRelacion,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TipoComprobante,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MetodoPago,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Aduana,
    }
}

#pragma warning restore 1591
