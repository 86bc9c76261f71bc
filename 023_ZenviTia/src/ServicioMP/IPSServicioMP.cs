namespace ZenviTia.ServicioMP {
    using System;
    

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServicioMP.IPSServicioMP")]
    public interface IPSServicioMP {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicioMP/GuardaMovimiento", ReplyAction="http://tempuri.org/IPSServicioMP/GuardaMovimientoResponse")]
        string GuardaMovimiento(int TIPO_MOVTC, string TIPO_TARJETA, int TIPO_ENTRADA, int CODIGO_CAJA, string NUM_TARJETA, string REFER_MOVT, string FECHAHORA_TC, string FECHA_MOVTC, string HORA_MOVTC, string AUTORIZ_MOVTC, string REFER_PS, decimal IMPORTE_MOVTC, decimal CARGO_MOVTC, int RENGLON_MOVCAJ, string ID_CLIENTE, int COD_TCPROMO, string APROBACION_MOV, decimal PROPINA_MOVTC, string NUM_TERMINAL, string ID_PROVEEDO, string NUM_TRANSAC);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicioMP/ActivaMediosPago", ReplyAction="http://tempuri.org/IPSServicioMP/ActivaMediosPagoResponse")]
        string ActivaMediosPago(string usuario, string clave);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicioMP/Autenticacion", ReplyAction="http://tempuri.org/IPSServicioMP/AutenticacionResponse")]
        string Autenticacion(string Usuario, string Password, string ClientId, string SerialPos, string PubKeyModule, string PubKeyExponent);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicioMP/CambioPassword", ReplyAction="http://tempuri.org/IPSServicioMP/CambioPasswordResponse")]
        string CambioPassword(string Password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicioMP/GuardaFolio", ReplyAction="http://tempuri.org/IPSServicioMP/GuardaFolioResponse")]
        string GuardaFolio(int TIPO_MOVTC, string TIPO_TARJETA, int TIPO_ENTRADA, int CODIGO_CAJA, string NUM_TARJETA, string REFER_MOVT, string FECHAHORA_TC, string FECHA_MOVTC, string HORA_MOVTC, string AUTORIZ_MOVTC, string REFER_PS, decimal IMPORTE_MOVTC, decimal CARGO_MOVTC, int RENGLON_MOVCAJ, string ID_CLIENTE, int COD_TCPROMO, string APROBACION_MOV, decimal PROPINA_MOVTC, string NUM_TERMINAL, string ID_PROVEEDO, string NUM_TRANSAC);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicioMP/GuardaMov", ReplyAction="http://tempuri.org/IPSServicioMP/GuardaMovResponse")]
        string GuardaMov(int TIPO_MOVTC, string TIPO_TARJETA, int TIPO_ENTRADA, int CODIGO_CAJA, string NUM_TARJETA, string REFER_MOVT, string FECHAHORA_TC, string FECHA_MOVTC, string HORA_MOVTC, string AUTORIZ_MOVTC, string REFER_PS, decimal IMPORTE_MOVTC, decimal CARGO_MOVTC, int RENGLON_MOVCAJ, string ID_CLIENTE, int COD_TCPROMO, string APROBACION_MOV, decimal PROPINA_MOVTC, string NUM_TERMINAL, string ID_PROVEEDO, string NUM_TRANSAC);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicioMP/GuardaInvalida", ReplyAction="http://tempuri.org/IPSServicioMP/GuardaInvalidaResponse")]
        string GuardaInvalida(string referencia);
    }
}
