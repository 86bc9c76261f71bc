namespace CyvaTec.fidelizacion
{
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="fidelizacion.IService")]
    public interface IService
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/ValidaComercio", ReplyAction="http://tempuri.org/IService/ValidaComercioResponse")]
        string ValidaComercio(string Usuario, string Contrasena, string Sucursal);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/AgregarAfiliado", ReplyAction="http://tempuri.org/IService/AgregarAfiliadoResponse")]
        string AgregarAfiliado(string Usuario, string Contrasena, string Sucursal, string Nombre, string Correo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/ValidarAfiliado", ReplyAction="http://tempuri.org/IService/ValidarAfiliadoResponse")]
        string ValidarAfiliado(string Usuario, string Contrasena, string Sucursal, string Correo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/ConsultarSaldoAfiliado", ReplyAction="http://tempuri.org/IService/ConsultarSaldoAfiliadoResponse")]
        string ConsultarSaldoAfiliado(string Usuario, string Contrasena, string Sucursal, string Correo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/AgregarTransaccion", ReplyAction="http://tempuri.org/IService/AgregarTransaccionResponse")]
        string AgregarTransaccion(string Usuario, string Contrasena, string Sucursal, string Correo, int TipoTransaccion, string Folio, string Fecha, int Puntos);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/ActualizaPuntosPorUnirseEmpresa", ReplyAction="http://tempuri.org/IService/ActualizaPuntosPorUnirseEmpresaResponse")]
        string ActualizaPuntosPorUnirseEmpresa(string IDEmpresa, string Puntos);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/RegistraCuentaUsuario", ReplyAction="http://tempuri.org/IService/RegistraCuentaUsuarioResponse")]
        string RegistraCuentaUsuario(string Nombre, string Email);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/Login", ReplyAction="http://tempuri.org/IService/LoginResponse")]
        string Login(string Usuario, string Contrasena);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/DespliegaDatosCuentaUsuario", ReplyAction="http://tempuri.org/IService/DespliegaDatosCuentaUsuarioResponse")]
        string DespliegaDatosCuentaUsuario(string Usuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/AgregaEmpresaRelacionUsuario", ReplyAction="http://tempuri.org/IService/AgregaEmpresaRelacionUsuarioResponse")]
        string AgregaEmpresaRelacionUsuario(string IDUsuario, string Codigo_Empresa, string Saldo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/DespliegaEmpresas", ReplyAction="http://tempuri.org/IService/DespliegaEmpresasResponse")]
        string DespliegaEmpresas(string IDUsuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/DespliegaEmpresasPorUsuario", ReplyAction="http://tempuri.org/IService/DespliegaEmpresasPorUsuarioResponse")]
        string DespliegaEmpresasPorUsuario(string IDUsuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/DespliegaUsuariosAfiliadosPorEmpresa", ReplyAction="http://tempuri.org/IService/" +
            "DespliegaUsuariosAfiliadosPorEmpresaResponse")]
        string DespliegaUsuariosAfiliadosPorEmpresa(string IDEmpresa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/DespliegaEmpresasPorUsuarioSinAfiliarse", ReplyAction="http://tempuri.org/IService/DespliegaEmpresasPorUsuarioSinAfiliarseResponse")]
        string DespliegaEmpresasPorUsuarioSinAfiliarse(string IDUsuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/NotificarEmpresasNuevas", ReplyAction="http://tempuri.org/IService/NotificarEmpresasNuevasResponse")]
        string NotificarEmpresasNuevas();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/AgregarEmpresa", ReplyAction="http://tempuri.org/IService/AgregarEmpresaResponse")]
        string AgregarEmpresa(string IDEmpresa, string NombreEmpresa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/AgregarComercio", ReplyAction="http://tempuri.org/IService/AgregarComercioResponse")]
        string AgregarComercio(string IDEmpresa, string NombreEmpresa, string Xml);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/EliminarComercio", ReplyAction="http://tempuri.org/IService/EliminarComercioResponse")]
        string EliminarComercio(string IDComercio, string IDEmpresa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/EliminarAfiliacion", ReplyAction="http://tempuri.org/IService/EliminarAfiliacionResponse")]
        string EliminarAfiliacion(string IDUsuario, string IDEmpresa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GrabarImagenEmpresa", ReplyAction="http://tempuri.org/IService/GrabarImagenEmpresaResponse")]
        System.IO.Stream GrabarImagenEmpresa(byte[] data, string IdEmpresa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/ObtieneImagenesEmpresa", ReplyAction="http://tempuri.org/IService/ObtieneImagenesEmpresaResponse")]
        string ObtieneImagenesEmpresa();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/DespliegaDatosCuentaEmpresa", ReplyAction="http://tempuri.org/IService/DespliegaDatosCuentaEmpresaResponse")]
        string DespliegaDatosCuentaEmpresa(string IDEmpresa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GrabarProductoEmpresa", ReplyAction="http://tempuri.org/IService/GrabarProductoEmpresaResponse")]
        string GrabarProductoEmpresa(byte[] data, string json);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GrabaTransacciones", ReplyAction="http://tempuri.org/IService/GrabaTransaccionesResponse")]
        string GrabaTransacciones(System.DateTime FechaHora, int IDTipo, string CorreoElectronico, string CodigoEmpresa, int Cantidad, int IDPromocion, string Folio);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/EditarComercio", ReplyAction="http://tempuri.org/IService/EditarComercioResponse")]
        string EditarComercio(string json);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/ActualizarProductoEmpresa", ReplyAction="http://tempuri.org/IService/ActualizarProductoEmpresaResponse")]
        string ActualizarProductoEmpresa(byte[] data, string json);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/DespliegaProductosPorEmpresa", ReplyAction="http://tempuri.org/IService/DespliegaProductosPorEmpresaResponse")]
        string DespliegaProductosPorEmpresa(string IDEmpresa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/DespliegaMovimientos", ReplyAction="http://tempuri.org/IService/DespliegaMovimientosResponse")]
        string DespliegaMovimientos(string IDEmpresa, string IDAfiliado);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/DespliegaComerciosPorEmpresa", ReplyAction="http://tempuri.org/IService/DespliegaComerciosPorEmpresaResponse")]
        string DespliegaComerciosPorEmpresa(string IDEmpresa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/ActualizarDatosAfiliado", ReplyAction="http://tempuri.org/IService/ActualizarDatosAfiliadoResponse")]
        string ActualizarDatosAfiliado(byte[] dataImagen, string Contrasena, string Telefono, string Pais, string IDAfiliado);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/DespliegaProducto", ReplyAction="http://tempuri.org/IService/DespliegaProductoResponse")]
        string DespliegaProducto(string IDEmpresa, string IDProducto);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/EliminaProducto", ReplyAction="http://tempuri.org/IService/EliminaProductoResponse")]
        string EliminaProducto(string IDEmpresa, string IDProducto);
    }
}
