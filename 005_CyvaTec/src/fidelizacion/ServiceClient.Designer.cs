namespace CyvaTec.fidelizacion {

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ServiceClient : System.ServiceModel.ClientBase<CyvaTec.fidelizacion.IService>, CyvaTec.fidelizacion.IService {
        
        public ServiceClient() {
        }
        
        public ServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string ValidaComercio(string Usuario, string Contrasena, string Sucursal) {
            return base.Channel.ValidaComercio(Usuario, Contrasena, Sucursal);
        }
        
        public string AgregarAfiliado(string Usuario, string Contrasena, string Sucursal, string Nombre, string Correo) {
            return base.Channel.AgregarAfiliado(Usuario, Contrasena, Sucursal, Nombre, Correo);
        }
        
        public string ValidarAfiliado(string Usuario, string Contrasena, string Sucursal, string Correo) {
            return base.Channel.ValidarAfiliado(Usuario, Contrasena, Sucursal, Correo);
        }
        
        public string ConsultarSaldoAfiliado(string Usuario, string Contrasena, string Sucursal, string Correo) {
            return base.Channel.ConsultarSaldoAfiliado(Usuario, Contrasena, Sucursal, Correo);
        }
        
        public string AgregarTransaccion(string Usuario, string Contrasena, string Sucursal, string Correo, int TipoTransaccion, string Folio, string Fecha, int Puntos) {
            return base.Channel.AgregarTransaccion(Usuario, Contrasena, Sucursal, Correo, TipoTransaccion, Folio, Fecha, Puntos);
        }
        
        public string ActualizaPuntosPorUnirseEmpresa(string IDEmpresa, string Puntos) {
            return base.Channel.ActualizaPuntosPorUnirseEmpresa(IDEmpresa, Puntos);
        }
        
        public string RegistraCuentaUsuario(string Nombre, string Email) {
            return base.Channel.RegistraCuentaUsuario(Nombre, Email);
        }
        
        public string Login(string Usuario, string Contrasena) {
            return base.Channel.Login(Usuario, Contrasena);
        }
        
        public string DespliegaDatosCuentaUsuario(string Usuario) {
            return base.Channel.DespliegaDatosCuentaUsuario(Usuario);
        }
        
        public string AgregaEmpresaRelacionUsuario(string IDUsuario, string Codigo_Empresa, string Saldo) {
            return base.Channel.AgregaEmpresaRelacionUsuario(IDUsuario, Codigo_Empresa, Saldo);
        }
        
        public string DespliegaEmpresas(string IDUsuario) {
            return base.Channel.DespliegaEmpresas(IDUsuario);
        }
        
        public string DespliegaEmpresasPorUsuario(string IDUsuario) {
            return base.Channel.DespliegaEmpresasPorUsuario(IDUsuario);
        }
        
        public string DespliegaUsuariosAfiliadosPorEmpresa(string IDEmpresa) {
            return base.Channel.DespliegaUsuariosAfiliadosPorEmpresa(IDEmpresa);
        }
        
        public string DespliegaEmpresasPorUsuarioSinAfiliarse(string IDUsuario) {
            return base.Channel.DespliegaEmpresasPorUsuarioSinAfiliarse(IDUsuario);
        }
        
        public string NotificarEmpresasNuevas() {
            return base.Channel.NotificarEmpresasNuevas();
        }
        
        public string AgregarEmpresa(string IDEmpresa, string NombreEmpresa) {
            return base.Channel.AgregarEmpresa(IDEmpresa, NombreEmpresa);
        }
        
        public string AgregarComercio(string IDEmpresa, string NombreEmpresa, string Xml) {
            return base.Channel.AgregarComercio(IDEmpresa, NombreEmpresa, Xml);
        }
        
        public string EliminarComercio(string IDComercio, string IDEmpresa) {
            return base.Channel.EliminarComercio(IDComercio, IDEmpresa);
        }
        
        public string EliminarAfiliacion(string IDUsuario, string IDEmpresa) {
            return base.Channel.EliminarAfiliacion(IDUsuario, IDEmpresa);
        }
        
        public System.IO.Stream GrabarImagenEmpresa(byte[] data, string IdEmpresa) {
            return base.Channel.GrabarImagenEmpresa(data, IdEmpresa);
        }
        
        public string ObtieneImagenesEmpresa() {
            return base.Channel.ObtieneImagenesEmpresa();
        }
        
        public string DespliegaDatosCuentaEmpresa(string IDEmpresa) {
            return base.Channel.DespliegaDatosCuentaEmpresa(IDEmpresa);
        }
        
        public string GrabarProductoEmpresa(byte[] data, string json) {
            return base.Channel.GrabarProductoEmpresa(data, json);
        }
        
        public string GrabaTransacciones(System.DateTime FechaHora, int IDTipo, string CorreoElectronico, string CodigoEmpresa, int Cantidad, int IDPromocion, string Folio) {
            return base.Channel.GrabaTransacciones(FechaHora, IDTipo, CorreoElectronico, CodigoEmpresa, Cantidad, IDPromocion, Folio);
        }
        
        public string EditarComercio(string json) {
            return base.Channel.EditarComercio(json);
        }
        
        public string ActualizarProductoEmpresa(byte[] data, string json) {
            return base.Channel.ActualizarProductoEmpresa(data, json);
        }
        
        public string DespliegaProductosPorEmpresa(string IDEmpresa) {
            return base.Channel.DespliegaProductosPorEmpresa(IDEmpresa);
        }
        
        public string DespliegaMovimientos(string IDEmpresa, string IDAfiliado) {
            return base.Channel.DespliegaMovimientos(IDEmpresa, IDAfiliado);
        }
        
        public string DespliegaComerciosPorEmpresa(string IDEmpresa) {
            return base.Channel.DespliegaComerciosPorEmpresa(IDEmpresa);
        }
        
        public string ActualizarDatosAfiliado(byte[] dataImagen, string Contrasena, string Telefono, string Pais, string IDAfiliado) {
            return base.Channel.ActualizarDatosAfiliado(dataImagen, Contrasena, Telefono, Pais, IDAfiliado);
        }
        
        public string DespliegaProducto(string IDEmpresa, string IDProducto) {
            return base.Channel.DespliegaProducto(IDEmpresa, IDProducto);
        }
        
        public string EliminaProducto(string IDEmpresa, string IDProducto) {
            return base.Channel.EliminaProducto(IDEmpresa, IDProducto);
        }
    }
}
