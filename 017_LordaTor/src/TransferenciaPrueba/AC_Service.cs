namespace LordaTor.TransferenciaPrueba {
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="AC_ServiceSoap", Namespace="http://tempuri.org/")]
    public partial class AC_Service : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback DespliegaPreciosOperationCompleted;
        
        private System.Threading.SendOrPostCallback GuardaPreciosOperationCompleted;
        
        private System.Threading.SendOrPostCallback DespliegaUnidadesPorArticuloOperationCompleted;
        
        private System.Threading.SendOrPostCallback GuardaBitacoraOperationCompleted;
        
        private System.Threading.SendOrPostCallback DespliegaBitacoraOperationCompleted;
        
        private System.Threading.SendOrPostCallback DespliegaVersionDependenciaOperationCompleted;
        
        private System.Threading.SendOrPostCallback DespliegaBitacoraControlOperationCompleted;
        
        private System.Threading.SendOrPostCallback DespliegaModuloOperationCompleted;
        
        private System.Threading.SendOrPostCallback DespliegaPSEOperationCompleted;
        
        private System.Threading.SendOrPostCallback GuardaaPSEOperationCompleted;
        
        private System.Threading.SendOrPostCallback DespliegaDocumentosOperationCompleted;
        
        private System.Threading.SendOrPostCallback DespliegaRenglonesDocumentoOperationCompleted;
        
        private System.Threading.SendOrPostCallback LiberarDocumentoOperationCompleted;
        
        private System.Threading.SendOrPostCallback DevuelveXMLOperationCompleted;
        
        private System.Threading.SendOrPostCallback BorraPaqueteOperationCompleted;
        
        private System.Threading.SendOrPostCallback EnviaPaqueteOperationCompleted;
        
        private System.Threading.SendOrPostCallback GuardaAreaMesaOperationCompleted;
        
        private System.Threading.SendOrPostCallback BorraAreaMesaOperationCompleted;
        
        private System.Threading.SendOrPostCallback DespliegaAreaMesaOperationCompleted;
        
        private System.Threading.SendOrPostCallback GuardaMesaOperationCompleted;
        
        private System.Threading.SendOrPostCallback BorraMesaOperationCompleted;
        
        private System.Threading.SendOrPostCallback DespliegaMesaOperationCompleted;
        
        private System.Threading.SendOrPostCallback GuardaNotasyMotivosOperationCompleted;
        
        private System.Threading.SendOrPostCallback BorraNotasyMotivosOperationCompleted;
        
        private System.Threading.SendOrPostCallback DespliegaNotasyMotivosOperationCompleted;
        
        private System.Threading.SendOrPostCallback ConsecutivoNotasyMotivosOperationCompleted;
        
        private System.Threading.SendOrPostCallback GuardaCGPOperationCompleted;
        
        private System.Threading.SendOrPostCallback BorraCGPOperationCompleted;
        
        private System.Threading.SendOrPostCallback DespliegaCGPOperationCompleted;
        
        private System.Threading.SendOrPostCallback DespliegaTodoPlatillosOperationCompleted;
        
        private System.Threading.SendOrPostCallback DespliegaRecetaOperationCompleted;
        
        private System.Threading.SendOrPostCallback DespliegaIngredientesOperationCompleted;
        
        private System.Threading.SendOrPostCallback DespliegaIngredientesModificadoresOperationCompleted;
        
        private System.Threading.SendOrPostCallback GuardaIngredientesModificadoresOperationCompleted;
        
        private System.Threading.SendOrPostCallback DespliegaTipoModificadoresOperationCompleted;
        
        private System.Threading.SendOrPostCallback DespliegaListaSeleccionablesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GuardaListaSeleccionablesOperationCompleted;
        
        private System.Threading.SendOrPostCallback ConsecutivoListaSeleccionablesOperationCompleted;
        
        private System.Threading.SendOrPostCallback BorraListaSeleccionablesOperationCompleted;
        
        private System.Threading.SendOrPostCallback DespliegaListaSeleccionablesArtOperationCompleted;
        
        private System.Threading.SendOrPostCallback GuardaListaSeleccionablesArtOperationCompleted;
        
        private System.Threading.SendOrPostCallback DespliegaArtListaSeleccionablesOperationCompleted;
        
        private System.Threading.SendOrPostCallback BorraArtListaSeleccionablesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GuardaMonedaOperationCompleted;
        
        private System.Threading.SendOrPostCallback BorraMonedaaOperationCompleted;
        
        private System.Threading.SendOrPostCallback DespliegaMonedaOperationCompleted;
        
        private System.Threading.SendOrPostCallback GuardaTipoPagoOperationCompleted;
        
        private System.Threading.SendOrPostCallback BorraTipoPagoOperationCompleted;
        
        private System.Threading.SendOrPostCallback DespliegaTipoPagoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GuardaFormasPagoOperationCompleted;
        
        private System.Threading.SendOrPostCallback BorraFormasPagoOperationCompleted;
        
        private System.Threading.SendOrPostCallback DespliegaFormaPagoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GuardaAreaPreparacionOperationCompleted;
        
        private System.Threading.SendOrPostCallback BorraAreaPreparacionOperationCompleted;
        
        private System.Threading.SendOrPostCallback DespliegaAreaPreparacionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GuardaPuntosOperationCompleted;
        
        private System.Threading.SendOrPostCallback DespliegaPuntosOperationCompleted;
        
        private System.Threading.SendOrPostCallback DespliegaTokensACOperationCompleted;
        
        private System.Threading.SendOrPostCallback DespliegaCodACOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListaGpoAgrOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListaArtGpoAgrOperationCompleted;
        
        private System.Threading.SendOrPostCallback DespliegaArtOperationCompleted;
        
        private System.Threading.SendOrPostCallback DespliegaGridOperationCompleted;
        
        private System.Threading.SendOrPostCallback ConsultaEstatusSolicitudOperationCompleted;
        
        private System.Threading.SendOrPostCallback SolicitaExistenciaOperationCompleted;
        
        private System.Threading.SendOrPostCallback LlenaGridExiInicioOperationCompleted;
        
        private System.Threading.SendOrPostCallback CambiaEstatusExiOperationCompleted;
        
        private System.Threading.SendOrPostCallback DownloadFileExistenciaOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadFileExistenciaOperationCompleted;
        
        private System.Threading.SendOrPostCallback DP_RegistraNombrePAQ_ACExitOperationCompleted;
        
        private System.Threading.SendOrPostCallback DespliegaImpuestoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GuardaListaPrecioArticuloOperationCompleted;
        
        private System.Threading.SendOrPostCallback ModificaListaPrecioArticuloOperationCompleted;
        
        private System.Threading.SendOrPostCallback BorraListaPrecioArticuloOperationCompleted;
        
        private System.Threading.SendOrPostCallback IdListaPrecioArticuloOperationCompleted;
        
        private System.Threading.SendOrPostCallback DespliegaListaPrecioArticuloOperationCompleted;
        
        private System.Threading.SendOrPostCallback BuscaClienteOperationCompleted;
        
        private System.Threading.SendOrPostCallback ValidaRFCOperationCompleted;
        
        private System.Threading.SendOrPostCallback GuardaClienteOperationCompleted;
        
        private System.Threading.SendOrPostCallback ActualizaClienteOperationCompleted;
        
        private System.Threading.SendOrPostCallback BorrarClienteOperationCompleted;
        
        private System.Threading.SendOrPostCallback DespliegaClienteOperationCompleted;
        
        private System.Threading.SendOrPostCallback GuardaGrupoClienteOperationCompleted;

        private System.Threading.SendOrPostCallback ModificaGrupoClienteOperationCompleted;

        private System.Threading.SendOrPostCallback BorraGrupoClienteOperationCompleted;

        private System.Threading.SendOrPostCallback IdGrupoClienteOperationCompleted;

        private System.Threading.SendOrPostCallback DespliegaGrupoClienteOperationCompleted;

        private System.Threading.SendOrPostCallback GuardaAgrupacionClienteOperationCompleted;

        private System.Threading.SendOrPostCallback ModificaAgrupacionClienteOperationCompleted;

        private System.Threading.SendOrPostCallback BorraAgrupacionClienteOperationCompleted;

        private System.Threading.SendOrPostCallback IdAgrupacionClienteOperationCompleted;

        private System.Threading.SendOrPostCallback DespliegaAgrupacionClienteOperationCompleted;

        private System.Threading.SendOrPostCallback GuardaRestriccionPuntosOperationCompleted;

        private System.Threading.SendOrPostCallback BorraRestriccionPuntosOperationCompleted;

        private System.Threading.SendOrPostCallback AplicaRestriccionPuntosOperationCompleted;

        private System.Threading.SendOrPostCallback DespliegaRestriccionPuntosOperationCompleted;

        private System.Threading.SendOrPostCallback GuardaRestriccionVentasOperationCompleted;

        private System.Threading.SendOrPostCallback BorraRestriccionVentasOperationCompleted;

        private System.Threading.SendOrPostCallback AplicaRestriccionVentasOperationCompleted;

        private System.Threading.SendOrPostCallback DespliegaRestriccionVentasOperationCompleted;

        private System.Threading.SendOrPostCallback GuardaRestriccionFormasPagoOperationCompleted;

        private System.Threading.SendOrPostCallback BorraRestriccionFormasPagoOperationCompleted;

        private System.Threading.SendOrPostCallback AplicaRestriccionFormasPagoOperationCompleted;

        private System.Threading.SendOrPostCallback DespliegaRestriccionFormasPagoOperationCompleted;

        private System.Threading.SendOrPostCallback GuardaRestriccionPorMonedaOperationCompleted;

        private System.Threading.SendOrPostCallback BorraRestriccionPorMonedaOperationCompleted;

        private System.Threading.SendOrPostCallback DespliegaRestriccionPorMonedaOperationCompleted;

        private System.Threading.SendOrPostCallback RecalculaPrecioOperationCompleted;

        private System.Threading.SendOrPostCallback GuardaCiudadOperationCompleted;

        private System.Threading.SendOrPostCallback ModificaCiudadOperationCompleted;

        private System.Threading.SendOrPostCallback BorraCiudadOperationCompleted;

        private System.Threading.SendOrPostCallback DespliegaCiudadOperationCompleted;

        private System.Threading.SendOrPostCallback GuardaEstadoOperationCompleted;

        private System.Threading.SendOrPostCallback ModificaEstadoOperationCompleted;

        private System.Threading.SendOrPostCallback BorraEstadoOperationCompleted;

        private System.Threading.SendOrPostCallback DespliegaEstadoOperationCompleted;

        private System.Threading.SendOrPostCallback GuardaPaisOperationCompleted;

        private System.Threading.SendOrPostCallback ModificaPaisOperationCompleted;

        private System.Threading.SendOrPostCallback BorraPaisOperationCompleted;

        private System.Threading.SendOrPostCallback DespliegaPaisOperationCompleted;

        private System.Threading.SendOrPostCallback DespliegaImportacionOperationCompleted;

        private System.Threading.SendOrPostCallback DespliegaMenuOperationCompleted;

        private System.Threading.SendOrPostCallback GuardaPerfilOperationCompleted;

        private System.Threading.SendOrPostCallback DespliegaPerfilOperationCompleted;

        private System.Threading.SendOrPostCallback IdPerfilOperationCompleted;

        private System.Threading.SendOrPostCallback GuardaRegimenOperationCompleted;

        private System.Threading.SendOrPostCallback DespliegaRegimenOperationCompleted;

        private System.Threading.SendOrPostCallback IdRegimenOperationCompleted;

        private System.Threading.SendOrPostCallback GuardaPoliticasOperationCompleted;

        private System.Threading.SendOrPostCallback DespliegaPoliticasOperationCompleted;

        private System.Threading.SendOrPostCallback GuardaPaqueteOperationCompleted;

        private System.Threading.SendOrPostCallback ModificaPaqueteOperationCompleted;

        private System.Threading.SendOrPostCallback DespliegaPaqueteOperationCompleted;

        private System.Threading.SendOrPostCallback EliminaPaqueteOperationCompleted;

        private System.Threading.SendOrPostCallback DespliegaComponenteOperationCompleted;

        private System.Threading.SendOrPostCallback DespliegaComponenteUnidadOperationCompleted;

        private System.Threading.SendOrPostCallback GuardaOfertasOperationCompleted;

        private System.Threading.SendOrPostCallback EliminaOfertaOperationCompleted;

        private System.Threading.SendOrPostCallback DespliegaOfertasOperationCompleted;

        private System.Threading.SendOrPostCallback DespliegaOfertasActOperationCompleted;

        private System.Threading.SendOrPostCallback DespliegaOfertasFiltroOperationCompleted;

        private System.Threading.SendOrPostCallback DespliegaOfertaPorClientesOperationCompleted;

        private System.Threading.SendOrPostCallback DespliegaClientesPorAgrupacionOperationCompleted;

        private System.Threading.SendOrPostCallback EliminaAgrupacionClienteOfertaOperationCompleted;

        private System.Threading.SendOrPostCallback GuardaAgrupacionClienteOfertasOperationCompleted;

        private System.Threading.SendOrPostCallback DespleigaOfertaConFiltroOperationCompleted;

        private System.Threading.SendOrPostCallback EliminaPreciosOperationCompleted;

        private System.Threading.SendOrPostCallback BajaArchivoConciliacionOperationCompleted;

        private System.Threading.SendOrPostCallback DownloadFileOperationCompleted;

        private System.Threading.SendOrPostCallback UploadFileOperationCompleted;

        private System.Threading.SendOrPostCallback UploadFileAndroiOperationCompleted;

        private System.Threading.SendOrPostCallback pathserverOperationCompleted;

        private System.Threading.SendOrPostCallback DarClickOperationCompleted;

        private System.Threading.SendOrPostCallback Robot_RegistroSucursalOperationCompleted;

        private System.Threading.SendOrPostCallback Robot_RegistraExistenciaAlmacenOperationCompleted;

        private System.Threading.SendOrPostCallback DP_ConsultarPAQParaActualizarDPOperationCompleted;

        private System.Threading.SendOrPostCallback DP_ConsultarPAQParaActualizarDP2OperationCompleted;

        private System.Threading.SendOrPostCallback DP_ConsultarPAQParaActualizarDP3OperationCompleted;

        private System.Threading.SendOrPostCallback DP_RevisarVersionOperationCompleted;

        private System.Threading.SendOrPostCallback DP_RevisarVersion_MSGOperationCompleted;

        private System.Threading.SendOrPostCallback DP_CentralizarOperationCompleted;

        private System.Threading.SendOrPostCallback DP_RegistraNombrePAQ_ACOperationCompleted;

        private System.Threading.SendOrPostCallback DP_RegistraNombrePAQ_AC2OperationCompleted;

        private System.Threading.SendOrPostCallback ValidaNombrePaqOperationCompleted;

        private System.Threading.SendOrPostCallback DP_RegistraNombrePAQ_AC3OperationCompleted;

        private System.Threading.SendOrPostCallback Robot_RegistraClientePublico_ACOperationCompleted;

        private System.Threading.SendOrPostCallback DP_RevisaEstatusDeDPOperationCompleted;

        private System.Threading.SendOrPostCallback Test_ConexionBDOperationCompleted;

        private System.Threading.SendOrPostCallback Test_ConexionBD_MSGOperationCompleted;

        private System.Threading.SendOrPostCallback ValidaUsuariosOperationCompleted;

        private System.Threading.SendOrPostCallback DespliegaListaOperationCompleted;

        private System.Threading.SendOrPostCallback DespliegaUsuarioOperationCompleted;

        private System.Threading.SendOrPostCallback BorraUsuarioOperationCompleted;

        private System.Threading.SendOrPostCallback GuardaUsuarioOperationCompleted;

        private System.Threading.SendOrPostCallback DespliegaZonaOperationCompleted;

        private System.Threading.SendOrPostCallback BorraZonaOperationCompleted;

        private System.Threading.SendOrPostCallback GuardaZonaOperationCompleted;

        private System.Threading.SendOrPostCallback DespliegaUenOperationCompleted;

        private System.Threading.SendOrPostCallback BorraUenOperationCompleted;

        private System.Threading.SendOrPostCallback GuardaUenOperationCompleted;

        private System.Threading.SendOrPostCallback DespliegaSedeOperationCompleted;

        private System.Threading.SendOrPostCallback BorraSedeOperationCompleted;

        private System.Threading.SendOrPostCallback GuardaSedeOperationCompleted;

        private System.Threading.SendOrPostCallback RegresaIdOperationCompleted;

        private System.Threading.SendOrPostCallback DespliegaDependenciaOperationCompleted;

        private System.Threading.SendOrPostCallback BuscaDependenciaOperationCompleted;

        private System.Threading.SendOrPostCallback BorraDependenciaOperationCompleted;

        private System.Threading.SendOrPostCallback GuardaDependenciaOperationCompleted;

        private System.Threading.SendOrPostCallback GuardaAlmacenOperationCompleted;

        private System.Threading.SendOrPostCallback BorraAlmacenOperationCompleted;

        private System.Threading.SendOrPostCallback DespliegaAlmacenOperationCompleted;

        private System.Threading.SendOrPostCallback DespliegaCentralizacionOperationCompleted;

        private System.Threading.SendOrPostCallback GuardaCentralizacionOperationCompleted;

        private System.Threading.SendOrPostCallback DespliegaAgrupacionesArtOperationCompleted;

        private System.Threading.SendOrPostCallback DespliegaAgrupacionesDeClientesOperationCompleted;

        private System.Threading.SendOrPostCallback DespliegaZonasOperationCompleted;

        private System.Threading.SendOrPostCallback DespliegaListasOperationCompleted;

        private System.Threading.SendOrPostCallback DespliegaPaquetesOperationCompleted;

        private System.Threading.SendOrPostCallback CambiaEstatusOperationCompleted;

        private System.Threading.SendOrPostCallback CreaXMLOperationCompleted;

        private System.Threading.SendOrPostCallback CreaXML30OperationCompleted;

        private System.Threading.SendOrPostCallback BuscaArticuloOperationCompleted;

        private System.Threading.SendOrPostCallback GuardaArticuloOperationCompleted;

        private System.Threading.SendOrPostCallback ActualizaArticuloOperationCompleted;

        private System.Threading.SendOrPostCallback BorraArticuloOperationCompleted;

        private System.Threading.SendOrPostCallback DepuracionArticulosOperationCompleted;

        private System.Threading.SendOrPostCallback DespliegaArticuloOperationCompleted;

        private System.Threading.SendOrPostCallback GuardaArticulosArternosOperationCompleted;

        private System.Threading.SendOrPostCallback ModificaArticulosAlternosOperationCompleted;

        private System.Threading.SendOrPostCallback BorraArticulosAlternosOperationCompleted;

        private System.Threading.SendOrPostCallback DespliegaArticulosArternosOperationCompleted;

        private System.Threading.SendOrPostCallback GuardaGrupoArticuloOperationCompleted;

        private System.Threading.SendOrPostCallback ModificaGrupoArticuloOperationCompleted;

        private System.Threading.SendOrPostCallback BorraGrupoArticuloOperationCompleted;

        private System.Threading.SendOrPostCallback IdGrupoArticuloOperationCompleted;

        private System.Threading.SendOrPostCallback DespliegaGrupoArticulosOperationCompleted;

        private System.Threading.SendOrPostCallback GuardaAgrupacionArticuloOperationCompleted;

        private System.Threading.SendOrPostCallback ModificaAgrupacionArticuloOperationCompleted;

        private System.Threading.SendOrPostCallback BorraAgrupacionArticuloOperationCompleted;

        private System.Threading.SendOrPostCallback IdAgrupacionArticuloOperationCompleted;

        private System.Threading.SendOrPostCallback DespliegaAgrupacionArticulosOperationCompleted;

        private System.Threading.SendOrPostCallback GuardaUnidadOperationCompleted;

        private System.Threading.SendOrPostCallback ModificaUnidadOperationCompleted;

        private System.Threading.SendOrPostCallback BorraUnidadOperationCompleted;

        private System.Threading.SendOrPostCallback DespliegaUnidadOperationCompleted;

        private System.Threading.SendOrPostCallback GuardaImpuestoOperationCompleted;

        private System.Threading.SendOrPostCallback ModificaImpuestoOperationCompleted;

        private System.Threading.SendOrPostCallback BorraImpuestoOperationCompleted;

        private System.Threading.SendOrPostCallback IdImpuestoOperationCompleted;

        private bool useDefaultCredentialsSetExplicitly;

        public AC_Service() {
            this.Url = global::LordaTor.Properties.Settings.Default.LordaTor_TransferenciaPrueba_AC_Service;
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

        public event DespliegaPreciosCompletedEventHandler DespliegaPreciosCompleted;

        public event GuardaPreciosCompletedEventHandler GuardaPreciosCompleted;
        
        public event DespliegaUnidadesPorArticuloCompletedEventHandler DespliegaUnidadesPorArticuloCompleted;
        
        public event GuardaBitacoraCompletedEventHandler GuardaBitacoraCompleted;
        
        public event DespliegaBitacoraCompletedEventHandler DespliegaBitacoraCompleted;
        
        public event DespliegaVersionDependenciaCompletedEventHandler DespliegaVersionDependenciaCompleted;
        
        public event DespliegaBitacoraControlCompletedEventHandler DespliegaBitacoraControlCompleted;
        
        public event DespliegaModuloCompletedEventHandler DespliegaModuloCompleted;
        
        public event DespliegaPSECompletedEventHandler DespliegaPSECompleted;
        
        public event GuardaaPSECompletedEventHandler GuardaaPSECompleted;
        
        public event DespliegaDocumentosCompletedEventHandler DespliegaDocumentosCompleted;
        
        public event DespliegaRenglonesDocumentoCompletedEventHandler DespliegaRenglonesDocumentoCompleted;
        
        public event LiberarDocumentoCompletedEventHandler LiberarDocumentoCompleted;
        
        public event DevuelveXMLCompletedEventHandler DevuelveXMLCompleted;
        
        public event BorraPaqueteCompletedEventHandler BorraPaqueteCompleted;
        
        public event EnviaPaqueteCompletedEventHandler EnviaPaqueteCompleted;
        
        public event GuardaAreaMesaCompletedEventHandler GuardaAreaMesaCompleted;
        
        public event BorraAreaMesaCompletedEventHandler BorraAreaMesaCompleted;
        
        public event DespliegaAreaMesaCompletedEventHandler DespliegaAreaMesaCompleted;
        
        public event GuardaMesaCompletedEventHandler GuardaMesaCompleted;
        
        public event BorraMesaCompletedEventHandler BorraMesaCompleted;
        
        public event DespliegaMesaCompletedEventHandler DespliegaMesaCompleted;
        
        public event GuardaNotasyMotivosCompletedEventHandler GuardaNotasyMotivosCompleted;
        
        public event BorraNotasyMotivosCompletedEventHandler BorraNotasyMotivosCompleted;
        
        public event DespliegaNotasyMotivosCompletedEventHandler DespliegaNotasyMotivosCompleted;
        
        public event ConsecutivoNotasyMotivosCompletedEventHandler ConsecutivoNotasyMotivosCompleted;
        
        public event GuardaCGPCompletedEventHandler GuardaCGPCompleted;
        
        public event BorraCGPCompletedEventHandler BorraCGPCompleted;
        
        public event DespliegaCGPCompletedEventHandler DespliegaCGPCompleted;
        
        public event DespliegaTodoPlatillosCompletedEventHandler DespliegaTodoPlatillosCompleted;
        
        public event DespliegaRecetaCompletedEventHandler DespliegaRecetaCompleted;
        
        public event DespliegaIngredientesCompletedEventHandler DespliegaIngredientesCompleted;
        
        public event DespliegaIngredientesModificadoresCompletedEventHandler DespliegaIngredientesModificadoresCompleted;
        
        public event GuardaIngredientesModificadoresCompletedEventHandler GuardaIngredientesModificadoresCompleted;
        
        public event DespliegaTipoModificadoresCompletedEventHandler DespliegaTipoModificadoresCompleted;
        
        public event DespliegaListaSeleccionablesCompletedEventHandler DespliegaListaSeleccionablesCompleted;
        
        public event GuardaListaSeleccionablesCompletedEventHandler GuardaListaSeleccionablesCompleted;
        
        public event ConsecutivoListaSeleccionablesCompletedEventHandler ConsecutivoListaSeleccionablesCompleted;
        
        public event BorraListaSeleccionablesCompletedEventHandler BorraListaSeleccionablesCompleted;
        
        public event DespliegaListaSeleccionablesArtCompletedEventHandler DespliegaListaSeleccionablesArtCompleted;
        
        public event GuardaListaSeleccionablesArtCompletedEventHandler GuardaListaSeleccionablesArtCompleted;
        
        public event DespliegaArtListaSeleccionablesCompletedEventHandler DespliegaArtListaSeleccionablesCompleted;
        
        public event BorraArtListaSeleccionablesCompletedEventHandler BorraArtListaSeleccionablesCompleted;
        
        public event GuardaMonedaCompletedEventHandler GuardaMonedaCompleted;
        
        public event BorraMonedaaCompletedEventHandler BorraMonedaaCompleted;
        
        public event DespliegaMonedaCompletedEventHandler DespliegaMonedaCompleted;
        
        public event GuardaTipoPagoCompletedEventHandler GuardaTipoPagoCompleted;
        
        public event BorraTipoPagoCompletedEventHandler BorraTipoPagoCompleted;
        
        public event DespliegaTipoPagoCompletedEventHandler DespliegaTipoPagoCompleted;
        
        public event GuardaFormasPagoCompletedEventHandler GuardaFormasPagoCompleted;
        
        public event BorraFormasPagoCompletedEventHandler BorraFormasPagoCompleted;
        
        public event DespliegaFormaPagoCompletedEventHandler DespliegaFormaPagoCompleted;
        
        public event GuardaAreaPreparacionCompletedEventHandler GuardaAreaPreparacionCompleted;
        
        public event BorraAreaPreparacionCompletedEventHandler BorraAreaPreparacionCompleted;
        
        public event DespliegaAreaPreparacionCompletedEventHandler DespliegaAreaPreparacionCompleted;
        
        public event GuardaPuntosCompletedEventHandler GuardaPuntosCompleted;
        
        public event DespliegaPuntosCompletedEventHandler DespliegaPuntosCompleted;
        
        public event DespliegaTokensACCompletedEventHandler DespliegaTokensACCompleted;
        
        public event DespliegaCodACCompletedEventHandler DespliegaCodACCompleted;
        
        public event ListaGpoAgrCompletedEventHandler ListaGpoAgrCompleted;
        
        public event ListaArtGpoAgrCompletedEventHandler ListaArtGpoAgrCompleted;
        
        public event DespliegaArtCompletedEventHandler DespliegaArtCompleted;
        
        public event DespliegaGridCompletedEventHandler DespliegaGridCompleted;
        
        public event ConsultaEstatusSolicitudCompletedEventHandler ConsultaEstatusSolicitudCompleted;
        
        public event SolicitaExistenciaCompletedEventHandler SolicitaExistenciaCompleted;
        
        public event LlenaGridExiInicioCompletedEventHandler LlenaGridExiInicioCompleted;
        
        public event CambiaEstatusExiCompletedEventHandler CambiaEstatusExiCompleted;
        
        public event DownloadFileExistenciaCompletedEventHandler DownloadFileExistenciaCompleted;
        
        public event UploadFileExistenciaCompletedEventHandler UploadFileExistenciaCompleted;
        
        public event DP_RegistraNombrePAQ_ACExitCompletedEventHandler DP_RegistraNombrePAQ_ACExitCompleted;
        
        public event DespliegaImpuestoCompletedEventHandler DespliegaImpuestoCompleted;
        
        public event GuardaListaPrecioArticuloCompletedEventHandler GuardaListaPrecioArticuloCompleted;
        
        public event ModificaListaPrecioArticuloCompletedEventHandler ModificaListaPrecioArticuloCompleted;
        
        public event BorraListaPrecioArticuloCompletedEventHandler BorraListaPrecioArticuloCompleted;
        
        public event IdListaPrecioArticuloCompletedEventHandler IdListaPrecioArticuloCompleted;
        
        public event DespliegaListaPrecioArticuloCompletedEventHandler DespliegaListaPrecioArticuloCompleted;
        
        public event BuscaClienteCompletedEventHandler BuscaClienteCompleted;
        
        public event ValidaRFCCompletedEventHandler ValidaRFCCompleted;
        
        public event GuardaClienteCompletedEventHandler GuardaClienteCompleted;
        
        public event ActualizaClienteCompletedEventHandler ActualizaClienteCompleted;
        
        public event BorrarClienteCompletedEventHandler BorrarClienteCompleted;
        
        public event DespliegaClienteCompletedEventHandler DespliegaClienteCompleted;

        public event GuardaGrupoClienteCompletedEventHandler GuardaGrupoClienteCompleted;

        public event ModificaGrupoClienteCompletedEventHandler ModificaGrupoClienteCompleted;

        public event BorraGrupoClienteCompletedEventHandler BorraGrupoClienteCompleted;

        public event IdGrupoClienteCompletedEventHandler IdGrupoClienteCompleted;

        public event DespliegaGrupoClienteCompletedEventHandler DespliegaGrupoClienteCompleted;

        public event GuardaAgrupacionClienteCompletedEventHandler GuardaAgrupacionClienteCompleted;

        public event ModificaAgrupacionClienteCompletedEventHandler ModificaAgrupacionClienteCompleted;

        public event BorraAgrupacionClienteCompletedEventHandler BorraAgrupacionClienteCompleted;

        public event IdAgrupacionClienteCompletedEventHandler IdAgrupacionClienteCompleted;

        public event DespliegaAgrupacionClienteCompletedEventHandler DespliegaAgrupacionClienteCompleted;

        public event GuardaRestriccionPuntosCompletedEventHandler GuardaRestriccionPuntosCompleted;

        public event BorraRestriccionPuntosCompletedEventHandler BorraRestriccionPuntosCompleted;

        public event AplicaRestriccionPuntosCompletedEventHandler AplicaRestriccionPuntosCompleted;

        public event DespliegaRestriccionPuntosCompletedEventHandler DespliegaRestriccionPuntosCompleted;

        public event GuardaRestriccionVentasCompletedEventHandler GuardaRestriccionVentasCompleted;

        public event BorraRestriccionVentasCompletedEventHandler BorraRestriccionVentasCompleted;

        public event AplicaRestriccionVentasCompletedEventHandler AplicaRestriccionVentasCompleted;

        public event DespliegaRestriccionVentasCompletedEventHandler DespliegaRestriccionVentasCompleted;

        public event GuardaRestriccionFormasPagoCompletedEventHandler GuardaRestriccionFormasPagoCompleted;

        public event BorraRestriccionFormasPagoCompletedEventHandler BorraRestriccionFormasPagoCompleted;

        public event AplicaRestriccionFormasPagoCompletedEventHandler AplicaRestriccionFormasPagoCompleted;

        public event DespliegaRestriccionFormasPagoCompletedEventHandler DespliegaRestriccionFormasPagoCompleted;

        public event GuardaRestriccionPorMonedaCompletedEventHandler GuardaRestriccionPorMonedaCompleted;

        public event BorraRestriccionPorMonedaCompletedEventHandler BorraRestriccionPorMonedaCompleted;

        public event DespliegaRestriccionPorMonedaCompletedEventHandler DespliegaRestriccionPorMonedaCompleted;

        public event RecalculaPrecioCompletedEventHandler RecalculaPrecioCompleted;
    }
}
