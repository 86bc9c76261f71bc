namespace ZenviTia.ServicioMP {
    using System;
    
    
    // The client of the payments-record service (IPSServicioMP), used by 006_FenmeTor, 008_NorviDor and 023_ZenviTia.
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class PSServicioMPClient : System.ServiceModel.ClientBase<ZenviTia.ServicioMP.IPSServicioMP>, ZenviTia.ServicioMP.IPSServicioMP {
        
        public PSServicioMPClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string GuardaMovimiento(int TIPO_MOVTC, string TIPO_TARJETA, int TIPO_ENTRADA, int CODIGO_CAJA, string NUM_TARJETA, string REFER_MOVT, string FECHAHORA_TC, string FECHA_MOVTC, string HORA_MOVTC, string AUTORIZ_MOVTC, string REFER_PS, decimal IMPORTE_MOVTC, decimal CARGO_MOVTC, int RENGLON_MOVCAJ, string ID_CLIENTE, int COD_TCPROMO, string APROBACION_MOV, decimal PROPINA_MOVTC, string NUM_TERMINAL, string ID_PROVEEDO, string NUM_TRANSAC) {
            return base.Channel.GuardaMovimiento(TIPO_MOVTC, TIPO_TARJETA, TIPO_ENTRADA, CODIGO_CAJA, NUM_TARJETA, REFER_MOVT, FECHAHORA_TC, FECHA_MOVTC, HORA_MOVTC, AUTORIZ_MOVTC, REFER_PS, IMPORTE_MOVTC, CARGO_MOVTC, RENGLON_MOVCAJ, ID_CLIENTE, COD_TCPROMO, APROBACION_MOV, PROPINA_MOVTC, NUM_TERMINAL, ID_PROVEEDO, NUM_TRANSAC);
        }
        
        public string GuardaFolio(int TIPO_MOVTC, string TIPO_TARJETA, int TIPO_ENTRADA, int CODIGO_CAJA, string NUM_TARJETA, string REFER_MOVT, string FECHAHORA_TC, string FECHA_MOVTC, string HORA_MOVTC, string AUTORIZ_MOVTC, string REFER_PS, decimal IMPORTE_MOVTC, decimal CARGO_MOVTC, int RENGLON_MOVCAJ, string ID_CLIENTE, int COD_TCPROMO, string APROBACION_MOV, decimal PROPINA_MOVTC, string NUM_TERMINAL, string ID_PROVEEDO, string NUM_TRANSAC) {
            return base.Channel.GuardaFolio(TIPO_MOVTC, TIPO_TARJETA, TIPO_ENTRADA, CODIGO_CAJA, NUM_TARJETA, REFER_MOVT, FECHAHORA_TC, FECHA_MOVTC, HORA_MOVTC, AUTORIZ_MOVTC, REFER_PS, IMPORTE_MOVTC, CARGO_MOVTC, RENGLON_MOVCAJ, ID_CLIENTE, COD_TCPROMO, APROBACION_MOV, PROPINA_MOVTC, NUM_TERMINAL, ID_PROVEEDO, NUM_TRANSAC);
        }
        
        public string GuardaMov(int TIPO_MOVTC, string TIPO_TARJETA, int TIPO_ENTRADA, int CODIGO_CAJA, string NUM_TARJETA, string REFER_MOVT, string FECHAHORA_TC, string FECHA_MOVTC, string HORA_MOVTC, string AUTORIZ_MOVTC, string REFER_PS, decimal IMPORTE_MOVTC, decimal CARGO_MOVTC, int RENGLON_MOVCAJ, string ID_CLIENTE, int COD_TCPROMO, string APROBACION_MOV, decimal PROPINA_MOVTC, string NUM_TERMINAL, string ID_PROVEEDO, string NUM_TRANSAC) {
            return base.Channel.GuardaMov(TIPO_MOVTC, TIPO_TARJETA, TIPO_ENTRADA, CODIGO_CAJA, NUM_TARJETA, REFER_MOVT, FECHAHORA_TC, FECHA_MOVTC, HORA_MOVTC, AUTORIZ_MOVTC, REFER_PS, IMPORTE_MOVTC, CARGO_MOVTC, RENGLON_MOVCAJ, ID_CLIENTE, COD_TCPROMO, APROBACION_MOV, PROPINA_MOVTC, NUM_TERMINAL, ID_PROVEEDO, NUM_TRANSAC);
        }
        
        public string GuardaInvalida(string referencia) {
            return base.Channel.GuardaInvalida(referencia);
        }
        
        public string ActivaMediosPago(string usuario, string clave) {
            return base.Channel.ActivaMediosPago(usuario, clave);
        }
        
        public string Autenticacion(string Usuario, string Password, string ClientId, string SerialPos, string PubKeyModule, string PubKeyExponent) {
            return base.Channel.Autenticacion(Usuario, Password, ClientId, SerialPos, PubKeyModule, PubKeyExponent);
        }
        
        public string CambioPassword(string Password) {
            return base.Channel.CambioPassword(Password);
        }
    }
}
