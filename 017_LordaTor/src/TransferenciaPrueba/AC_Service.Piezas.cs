// Pieces a generated web-service proxy holds that the other AC_Service pieces use: the completion delegates and
// event arguments of each operation, the events the Ofertas and DP pieces raise, the local-URL check, the type `listas`,
// and the stock operations that LordaTor.Clases.clsfunciones calls.
namespace LordaTor.TransferenciaPrueba {

    public partial class AC_Service {

        /// <summary>
        /// Handlers receive BajaArchivoConciliacionCompletedEventArgs, whose Result is byte[]
        /// rather than string, so subscribers must treat the payload as raw bytes and not as text.
        /// </summary>
        public event BajaArchivoConciliacionCompletedEventHandler BajaArchivoConciliacionCompleted;
        /// <summary>
        /// This is a field-like event, so it holds null until a handler subscribes. Subscribers
        /// read the string reply through e.Result after checking e.Error.
        /// </summary>
        public event DP_CentralizarCompletedEventHandler DP_CentralizarCompleted;
        /// <summary>
        /// Catches completions of the unsuffixed consultation variant only. The variants with
        /// suffix 2 and 3 each have their own event and args type, so a handler here never sees
        /// their replies.
        /// </summary>
        public event DP_ConsultarPAQParaActualizarDPCompletedEventHandler DP_ConsultarPAQParaActualizarDPCompleted;
        /// <summary>
        /// Separate from DP_ConsultarPAQParaActualizarDPCompleted. A handler attached here hears
        /// only the variant with suffix 2 and gets that variant's args type.
        /// </summary>
        public event DP_ConsultarPAQParaActualizarDP2CompletedEventHandler DP_ConsultarPAQParaActualizarDP2Completed;
        /// <summary>
        /// Hears only the variant with suffix 3. Its args carry a string Result, just like the two
        /// other consultation variants.
        /// </summary>
        public event DP_ConsultarPAQParaActualizarDP3CompletedEventHandler DP_ConsultarPAQParaActualizarDP3Completed;
        /// <summary>
        /// Handlers see a string Result. Reading it after a failed or cancelled call throws instead
        /// of returning a value, as CompletedEventArgs&lt;T&gt; does for every operation.
        /// </summary>
        public event DP_RegistraNombrePAQ_ACCompletedEventHandler DP_RegistraNombrePAQ_ACCompleted;
        /// <summary>
        /// Distinct from the unsuffixed and suffix-3 registration events. Code that wants all three
        /// completions has to subscribe to each event.
        /// </summary>
        public event DP_RegistraNombrePAQ_AC2CompletedEventHandler DP_RegistraNombrePAQ_AC2Completed;
        /// <summary>
        /// Third registration variant, with the same string Result and the same rethrow-when-read
        /// rule as the other two.
        /// </summary>
        public event DP_RegistraNombrePAQ_AC3CompletedEventHandler DP_RegistraNombrePAQ_AC3Completed;
        /// <summary>
        /// Besides the string Result, the args expose Error, Cancelled and UserState from
        /// AsyncCompletedEventArgs, so a handler can tell calls apart by the UserState each one was
        /// given.
        /// </summary>
        public event DP_RevisaEstatusDeDPCompletedEventHandler DP_RevisaEstatusDeDPCompleted;
        /// <summary>
        /// Handlers get the string reply through e.Result. Check e.Error first, since Result
        /// rethrows the call's failure.
        /// </summary>
        public event DP_RevisarVersionCompletedEventHandler DP_RevisarVersionCompleted;
        /// <summary>
        /// Separate from DP_RevisarVersionCompleted, and the args types differ. A method taking
        /// AsyncCompletedEventArgs can subscribe to both through delegate parameter contravariance,
        /// but it then has no typed Result.
        /// </summary>
        public event DP_RevisarVersion_MSGCompletedEventHandler DP_RevisarVersion_MSGCompleted;
        /// <summary>
        /// The string reply comes through DarClickCompletedEventArgs.Result. Cancelled calls make
        /// reading it throw InvalidOperationException.
        /// </summary>
        public event DarClickCompletedEventHandler DarClickCompleted;
        /// <summary>
        /// The event, its handler delegate and its args class all share one stem. Renaming one of
        /// them means renaming the delegate and args class declared further down together.
        /// </summary>
        public event DespleigaOfertaConFiltroCompletedEventHandler DespleigaOfertaConFiltroCompleted;
        /// <summary>
        /// Handlers receive the reply as a string. The UserState in the args is whatever state
        /// object the completed call was given.
        /// </summary>
        public event DespliegaClientesPorAgrupacionCompletedEventHandler DespliegaClientesPorAgrupacionCompleted;
        /// <summary>
        /// Attaching the same handler twice makes it run twice per completion, since multicast
        /// delegates keep duplicates.
        /// </summary>
        public event DespliegaComponenteCompletedEventHandler DespliegaComponenteCompleted;
        /// <summary>
        /// Separate from DespliegaComponenteCompleted, with its own args type. Subscribing to one
        /// does not deliver the other's completions.
        /// </summary>
        public event DespliegaComponenteUnidadCompletedEventHandler DespliegaComponenteUnidadCompleted;
        /// <summary>
        /// Result is string. A null element in the reply yields null rather than an exception.
        /// </summary>
        public event DespliegaListaCompletedEventHandler DespliegaListaCompleted;
        /// <summary>
        /// Handlers receive DespliegaOfertaPorClientesCompletedEventArgs. Removing a handler with
        /// -= requires the same delegate target and method that was added.
        /// </summary>
        public event DespliegaOfertaPorClientesCompletedEventHandler DespliegaOfertaPorClientesCompleted;
        /// <summary>
        /// Separate from the Act and Filtro variants that follow, each with its own event and args
        /// type.
        /// </summary>
        public event DespliegaOfertasCompletedEventHandler DespliegaOfertasCompleted;
        /// <summary>
        /// Hears only the Act variant. Its Result is string, like the other offer listings.
        /// </summary>
        public event DespliegaOfertasActCompletedEventHandler DespliegaOfertasActCompleted;
        /// <summary>
        /// Hears only the Filtro variant. A failed call surfaces through e.Error, and reading
        /// Result then rethrows it.
        /// </summary>
        public event DespliegaOfertasFiltroCompletedEventHandler DespliegaOfertasFiltroCompleted;
        /// <summary>
        /// The string reply comes through DespliegaUsuarioCompletedEventArgs.Result. Check
        /// e.Cancelled before reading it.
        /// </summary>
        public event DespliegaUsuarioCompletedEventHandler DespliegaUsuarioCompleted;
        /// <summary>
        /// Result is byte[], unlike DownloadFileExistenciaCompletedEventArgs further down, whose
        /// Result is string. The two are not interchangeable.
        /// </summary>
        public event DownloadFileCompletedEventHandler DownloadFileCompleted;
        /// <summary>
        /// Handlers get a string Result. If no handler is attached, the event field stays null.
        /// </summary>
        public event EliminaAgrupacionClienteOfertaCompletedEventHandler EliminaAgrupacionClienteOfertaCompleted;
        /// <summary>
        /// The string reply is available through e.Result once e.Error is null and e.Cancelled is
        /// false.
        /// </summary>
        public event EliminaOfertaCompletedEventHandler EliminaOfertaCompleted;
        /// <summary>
        /// Handlers receive EliminaPreciosCompletedEventArgs, whose Result is string and which
        /// rethrows on a failed call.
        /// </summary>
        public event EliminaPreciosCompletedEventHandler EliminaPreciosCompleted;
        /// <summary>
        /// Separate from GuardaAgrupacionClienteCompletedEventArgs, which has no event in this
        /// class. This event carries only the Ofertas variant.
        /// </summary>
        public event GuardaAgrupacionClienteOfertasCompletedEventHandler GuardaAgrupacionClienteOfertasCompleted;
        /// <summary>
        /// Result is string. The sender argument passed to handlers is typed object, so handlers
        /// must cast it to use it as the proxy.
        /// </summary>
        public event GuardaOfertasCompletedEventHandler GuardaOfertasCompleted;
        /// <summary>
        /// The handler delegate takes the sender and
        /// Robot_RegistraClientePublico_ACCompletedEventArgs. Result is the string reply.
        /// </summary>
        public event Robot_RegistraClientePublico_ACCompletedEventHandler Robot_RegistraClientePublico_ACCompleted;
        /// <summary>
        /// The string reply comes through e.Result. UserState identifies which call finished when
        /// several are outstanding.
        /// </summary>
        public event Robot_RegistraExistenciaAlmacenCompletedEventHandler Robot_RegistraExistenciaAlmacenCompleted;
        /// <summary>
        /// Handlers get a string Result. A cancelled call throws InvalidOperationException on read.
        /// </summary>
        public event Robot_RegistroSucursalCompletedEventHandler Robot_RegistroSucursalCompleted;
        /// <summary>
        /// Separate from Test_ConexionBD_MSGCompleted. Each has its own args type with a string
        /// Result.
        /// </summary>
        public event Test_ConexionBDCompletedEventHandler Test_ConexionBDCompleted;
        /// <summary>
        /// Hears only the _MSG variant of the connection test.
        /// </summary>
        public event Test_ConexionBD_MSGCompletedEventHandler Test_ConexionBD_MSGCompleted;
        /// <summary>
        /// Result is string even though the operation uploads data. The reply is text, not bytes.
        /// </summary>
        public event UploadFileCompletedEventHandler UploadFileCompleted;
        /// <summary>
        /// A separate event from UploadFileCompleted, with its own args type. A handler for one
        /// does not hear the other.
        /// </summary>
        public event UploadFileAndroiCompletedEventHandler UploadFileAndroiCompleted;
        /// <summary>
        /// Handlers read the string reply from e.Result after confirming that e.Error is null.
        /// </summary>
        public event ValidaNombrePaqCompletedEventHandler ValidaNombrePaqCompleted;
        /// <summary>
        /// The string Result rethrows the call's error when read after a failure.
        /// </summary>
        public event ValidaUsuariosCompletedEventHandler ValidaUsuariosCompleted;
        /// <summary>
        /// The lower-case stem matches the delegate pathserverCompletedEventHandler and the args
        /// class pathserverCompletedEventArgs declared below. All three names must stay in step.
        /// </summary>
        public event pathserverCompletedEventHandler pathserverCompleted;

        private bool IsLocalFileSystemWebService(string url) {
            // A null or empty URL returns false here, before System.Uri is built, because the Uri
            // constructor would throw on either value instead of answering.
            if (string.IsNullOrEmpty(url)) {
                return false;
            }
            // The Uri constructor throws UriFormatException for text that is not an absolute URI,
            // such as a relative path, so such input reaches the caller as an exception rather
            // than as false.
            System.Uri wsUri = new System.Uri(url);
            // When the URL carries no explicit port, Uri.Port returns the scheme default (80 for
            // http, 443 for https), so a bare localhost URL on either scheme fails the 1024
            // threshold. Both conditions must hold for true.
            return wsUri.Port >= 1024 && string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0;
        }

        /// <summary>
        /// In the wrapped document/literal style, the request body is one element named after the
        /// operation, placed in the request namespace. This operation has no child elements.
        /// Changing the action URI or either namespace stops the server from matching the call.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/LlenaGridExiInicio", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string LlenaGridExiInicio() {
            // The argument array is empty because the operation takes no parameters. Invoke hands
            // back an array whose element 0 holds the operation's return value.
            object[] results = this.Invoke("LlenaGridExiInicio", new object[] {});
            // A null reply element comes back as a null string. An element of any other type
            // throws InvalidCastException at this cast.
            return ((string)(results[0]));
        }

        /// <summary>
        /// With the wrapped parameter style, the C# parameter name codArt becomes the name of the
        /// child XML element. Renaming the parameter therefore changes what is sent on the wire.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SolicitaExistencia", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SolicitaExistencia(string codArt) {
            // The argument array is matched to the method's parameters by position, so its order
            // has to follow the signature: here it holds the single codArt value.
            object[] results = this.Invoke("SolicitaExistencia", new object[] {codArt});
            // The value comes straight back from Invoke, so this method returns only once the
            // reply has arrived. Any asynchronous reply would instead arrive through
            // ConsultaEstatusSolicitudCompletedEventArgs, SolicitaExistenciaCompletedEventArgs and
            // the like.
            return ((string)(results[0]));
        }

        /// <summary>
        /// This operation has the same signature shape as SolicitaExistencia but a different action
        /// URI and operation name. The URI is what routes the call, so copying this attribute onto
        /// another method would send that method's call to this operation.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ConsultaEstatusSolicitud", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ConsultaEstatusSolicitud(string codArt) {
            // The operation name string must match the wire name of the operation. codArt is
            // passed through unchanged, and a null codArt is sent as it is.
            object[] results = this.Invoke("ConsultaEstatusSolicitud", new object[] {codArt});
            // Same single-string reply as the other stock operations: element 0 cast to string,
            // with null passing through.
            return ((string)(results[0]));
        }

        /// <summary>
        /// The SOAP action ends in DespliegaGrid, tying this method to that server operation. The
        /// request and response elements live in the same namespace as the other three operations
        /// here.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DespliegaGrid", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DespliegaGrid(string codArt) {
            // This method has the same call shape as SolicitaExistencia and
            // ConsultaEstatusSolicitud; only the operation name sent differs.
            object[] results = this.Invoke("DespliegaGrid", new object[] {codArt});
            // The string is returned as received. No parsing or validation happens on this side.
            return ((string)(results[0]));
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class listas {
    }

    /// <summary>
    /// Shared base of every ...CompletedEventArgs type in this document, in both namespaces. It
    /// keeps the raw results array and exposes element 0 typed as T. T is string for most
    /// operations, and byte[] for BajaArchivoConciliacion and DownloadFile.
    /// </summary>
    public abstract class CompletedEventArgs<T> : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Stores the reference exactly as the constructor received it, with no copy, so Result
        /// always reads element 0 of that same array.
        /// </summary>
        private object[] results;

        /// <summary>
        /// The constructor is internal, so only code in this assembly can create these args. The
        /// derived classes in LordaTor.Transferencia call it, which means they are compiled into
        /// the same assembly. Exception, cancelled and userState go to AsyncCompletedEventArgs, and
        /// Result's check depends on them.
        /// </summary>
        internal CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <summary>
        /// Typed access to the reply. Handlers should test Error and Cancelled first, because
        /// reading this property on a failed or cancelled call throws.
        /// </summary>
        public T Result {
            get {
                // Throws TargetInvocationException wrapping Error when an error was recorded, and
                // InvalidOperationException when the call was cancelled. In those cases the
                // results array is never indexed, even if it is null.
                this.RaiseExceptionIfNecessary();
                // Element 0 is the operation's return value. A null element yields null for both
                // string and byte[]. An element of another type throws InvalidCastException. After
                // a successful call, a null or empty array would throw NullReferenceException or
                // IndexOutOfRangeException here.
                return ((T)(this.results[0]));
            }
        }
    }
    /// <summary>
    /// Distinct from LordaTor.Transferencia.ActualizaClienteCompletedEventArgs despite the same
    /// name. A method handling this delegate must take this namespace's args type.
    /// </summary>
    public delegate void ActualizaClienteCompletedEventHandler(object sender, ActualizaClienteCompletedEventArgs e);
    public partial class ActualizaClienteCompletedEventArgs : CompletedEventArgs<string> { internal ActualizaClienteCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// A class of the same name exists in LordaTor.Transferencia. The two share only the base
    /// CompletedEventArgs&lt;string&gt;, so code that must accept either can take that base.
    /// </summary>
    public delegate void AplicaRestriccionFormasPagoCompletedEventHandler(object sender, AplicaRestriccionFormasPagoCompletedEventArgs e);
    public partial class AplicaRestriccionFormasPagoCompletedEventArgs : CompletedEventArgs<string> { internal AplicaRestriccionFormasPagoCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. Like its LordaTor.Transferencia namesake, it rethrows the call's error
    /// when read, because both come from the same base.
    /// </summary>
    public delegate void AplicaRestriccionPuntosCompletedEventHandler(object sender, AplicaRestriccionPuntosCompletedEventArgs e);
    public partial class AplicaRestriccionPuntosCompletedEventArgs : CompletedEventArgs<string> { internal AplicaRestriccionPuntosCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Handlers should test e.Error and e.Cancelled before reading e.Result, which throws for
    /// failed or cancelled calls.
    /// </summary>
    public delegate void AplicaRestriccionVentasCompletedEventHandler(object sender, AplicaRestriccionVentasCompletedEventArgs e);
    public partial class AplicaRestriccionVentasCompletedEventArgs : CompletedEventArgs<string> { internal AplicaRestriccionVentasCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is byte[], as the BajaArchivoConciliacionCompleted event above expects. The
    /// LordaTor.Transferencia namesake also uses byte[], yet the two types cannot be converted into
    /// each other.
    /// </summary>
    public delegate void BajaArchivoConciliacionCompletedEventHandler(object sender, BajaArchivoConciliacionCompletedEventArgs e);
    public partial class BajaArchivoConciliacionCompletedEventArgs : CompletedEventArgs<byte[]> { internal BajaArchivoConciliacionCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. A null reply element comes back as null rather than throwing.
    /// </summary>
    public delegate void BorraAgrupacionClienteCompletedEventHandler(object sender, BorraAgrupacionClienteCompletedEventArgs e);
    public partial class BorraAgrupacionClienteCompletedEventArgs : CompletedEventArgs<string> { internal BorraAgrupacionClienteCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// The args class is partial, so other declarations may add members to it. Its own code here is
    /// only the pass-through constructor.
    /// </summary>
    public delegate void BorraAreaMesaCompletedEventHandler(object sender, BorraAreaMesaCompletedEventArgs e);
    public partial class BorraAreaMesaCompletedEventArgs : CompletedEventArgs<string> { internal BorraAreaMesaCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// The constructor parameters r, e, c and s are the results, error, cancelled flag and user
    /// state, in the order the base constructor expects.
    /// </summary>
    public delegate void BorraAreaPreparacionCompletedEventHandler(object sender, BorraAreaPreparacionCompletedEventArgs e);
    public partial class BorraAreaPreparacionCompletedEventArgs : CompletedEventArgs<string> { internal BorraAreaPreparacionCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// The string Result is read from element 0 of the results array kept by the base.
    /// </summary>
    public delegate void BorraArtListaSeleccionablesCompletedEventHandler(object sender, BorraArtListaSeleccionablesCompletedEventArgs e);
    public partial class BorraArtListaSeleccionablesCompletedEventArgs : CompletedEventArgs<string> { internal BorraArtListaSeleccionablesCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. The args constructor is internal, so this assembly alone creates these
    /// args.
    /// </summary>
    public delegate void BorraCGPCompletedEventHandler(object sender, BorraCGPCompletedEventArgs e);
    public partial class BorraCGPCompletedEventArgs : CompletedEventArgs<string> { internal BorraCGPCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// The handler signature is sender plus the typed args. Reading Result performs the cast to
    /// string.
    /// </summary>
    public delegate void BorraFormasPagoCompletedEventHandler(object sender, BorraFormasPagoCompletedEventArgs e);
    public partial class BorraFormasPagoCompletedEventArgs : CompletedEventArgs<string> { internal BorraFormasPagoCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. A cancelled call throws InvalidOperationException when Result is read.
    /// </summary>
    public delegate void BorraGrupoClienteCompletedEventHandler(object sender, BorraGrupoClienteCompletedEventArgs e);
    public partial class BorraGrupoClienteCompletedEventArgs : CompletedEventArgs<string> { internal BorraGrupoClienteCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// A failed call keeps its exception in Error. Result wraps it in TargetInvocationException
    /// when read.
    /// </summary>
    public delegate void BorraListaPrecioArticuloCompletedEventHandler(object sender, BorraListaPrecioArticuloCompletedEventArgs e);
    public partial class BorraListaPrecioArticuloCompletedEventArgs : CompletedEventArgs<string> { internal BorraListaPrecioArticuloCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string, taken from the same results slot as every other operation's return value.
    /// </summary>
    public delegate void BorraListaSeleccionablesCompletedEventHandler(object sender, BorraListaSeleccionablesCompletedEventArgs e);
    public partial class BorraListaSeleccionablesCompletedEventArgs : CompletedEventArgs<string> { internal BorraListaSeleccionablesCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. UserState is the object supplied for the call that completed.
    /// </summary>
    public delegate void BorraMesaCompletedEventHandler(object sender, BorraMesaCompletedEventArgs e);
    public partial class BorraMesaCompletedEventArgs : CompletedEventArgs<string> { internal BorraMesaCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// The delegate and args names keep the stem BorraMonedaa. Any code referring to them must
    /// spell it the same way.
    /// </summary>
    public delegate void BorraMonedaaCompletedEventHandler(object sender, BorraMonedaaCompletedEventArgs e);
    public partial class BorraMonedaaCompletedEventArgs : CompletedEventArgs<string> { internal BorraMonedaaCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. Handlers receive the sender as object.
    /// </summary>
    public delegate void BorraNotasyMotivosCompletedEventHandler(object sender, BorraNotasyMotivosCompletedEventArgs e);
    public partial class BorraNotasyMotivosCompletedEventArgs : CompletedEventArgs<string> { internal BorraNotasyMotivosCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. This partial class adds nothing beyond the constructor.
    /// </summary>
    public delegate void BorraPaqueteCompletedEventHandler(object sender, BorraPaqueteCompletedEventArgs e);
    public partial class BorraPaqueteCompletedEventArgs : CompletedEventArgs<string> { internal BorraPaqueteCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// The string reply is available once Error is null and Cancelled is false.
    /// </summary>
    public delegate void BorrarClienteCompletedEventHandler(object sender, BorrarClienteCompletedEventArgs e);
    public partial class BorrarClienteCompletedEventArgs : CompletedEventArgs<string> { internal BorrarClienteCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string, and reading it rethrows the call's error as the base dictates.
    /// </summary>
    public delegate void BorraRestriccionFormasPagoCompletedEventHandler(object sender, BorraRestriccionFormasPagoCompletedEventArgs e);
    public partial class BorraRestriccionFormasPagoCompletedEventArgs : CompletedEventArgs<string> { internal BorraRestriccionFormasPagoCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. This is a different type from GuardaRestriccionPorMonedaCompletedEventArgs
    /// even though the shape is the same.
    /// </summary>
    public delegate void BorraRestriccionPorMonedaCompletedEventHandler(object sender, BorraRestriccionPorMonedaCompletedEventArgs e);
    public partial class BorraRestriccionPorMonedaCompletedEventArgs : CompletedEventArgs<string> { internal BorraRestriccionPorMonedaCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. The constructor arguments are passed to the base unchanged.
    /// </summary>
    public delegate void BorraRestriccionPuntosCompletedEventHandler(object sender, BorraRestriccionPuntosCompletedEventArgs e);
    public partial class BorraRestriccionPuntosCompletedEventArgs : CompletedEventArgs<string> { internal BorraRestriccionPuntosCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. Error and Cancelled come from AsyncCompletedEventArgs.
    /// </summary>
    public delegate void BorraRestriccionVentasCompletedEventHandler(object sender, BorraRestriccionVentasCompletedEventArgs e);
    public partial class BorraRestriccionVentasCompletedEventArgs : CompletedEventArgs<string> { internal BorraRestriccionVentasCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. The args class cannot be built outside this assembly.
    /// </summary>
    public delegate void BorraTipoPagoCompletedEventHandler(object sender, BorraTipoPagoCompletedEventArgs e);
    public partial class BorraTipoPagoCompletedEventArgs : CompletedEventArgs<string> { internal BorraTipoPagoCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. A null element in the reply gives a null Result.
    /// </summary>
    public delegate void BuscaClienteCompletedEventHandler(object sender, BuscaClienteCompletedEventArgs e);
    public partial class BuscaClienteCompletedEventArgs : CompletedEventArgs<string> { internal BuscaClienteCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. A wrong element type in the results array throws InvalidCastException when
    /// Result is read.
    /// </summary>
    public delegate void CambiaEstatusExiCompletedEventHandler(object sender, CambiaEstatusExiCompletedEventArgs e);
    public partial class CambiaEstatusExiCompletedEventArgs : CompletedEventArgs<string> { internal CambiaEstatusExiCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. Handlers should check Error before reading it.
    /// </summary>
    public delegate void ConsecutivoListaSeleccionablesCompletedEventHandler(object sender, ConsecutivoListaSeleccionablesCompletedEventArgs e);
    public partial class ConsecutivoListaSeleccionablesCompletedEventArgs : CompletedEventArgs<string> { internal ConsecutivoListaSeleccionablesCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string, read from element 0 of the results array.
    /// </summary>
    public delegate void ConsecutivoNotasyMotivosCompletedEventHandler(object sender, ConsecutivoNotasyMotivosCompletedEventArgs e);
    public partial class ConsecutivoNotasyMotivosCompletedEventArgs : CompletedEventArgs<string> { internal ConsecutivoNotasyMotivosCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is the same string type that the synchronous ConsultaEstatusSolicitud method returns,
    /// taken from the same element-0 slot of the results.
    /// </summary>
    public delegate void ConsultaEstatusSolicitudCompletedEventHandler(object sender, ConsultaEstatusSolicitudCompletedEventArgs e);
    public partial class ConsultaEstatusSolicitudCompletedEventArgs : CompletedEventArgs<string> { internal ConsultaEstatusSolicitudCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Matches the DarClickCompleted event above. Result is string.
    /// </summary>
    public delegate void DarClickCompletedEventHandler(object sender, DarClickCompletedEventArgs e);
    public partial class DarClickCompletedEventArgs : CompletedEventArgs<string> { internal DarClickCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Matches the DespleigaOfertaConFiltroCompleted event above and shares its stem exactly.
    /// </summary>
    public delegate void DespleigaOfertaConFiltroCompletedEventHandler(object sender, DespleigaOfertaConFiltroCompletedEventArgs e);
    public partial class DespleigaOfertaConFiltroCompletedEventArgs : CompletedEventArgs<string> { internal DespleigaOfertaConFiltroCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. This is a different type from
    /// DespliegaClientesPorAgrupacionCompletedEventArgs.
    /// </summary>
    public delegate void DespliegaAgrupacionClienteCompletedEventHandler(object sender, DespliegaAgrupacionClienteCompletedEventArgs e);
    public partial class DespliegaAgrupacionClienteCompletedEventArgs : CompletedEventArgs<string> { internal DespliegaAgrupacionClienteCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. Reading it on a cancelled call throws.
    /// </summary>
    public delegate void DespliegaAreaMesaCompletedEventHandler(object sender, DespliegaAreaMesaCompletedEventArgs e);
    public partial class DespliegaAreaMesaCompletedEventArgs : CompletedEventArgs<string> { internal DespliegaAreaMesaCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. UserState tells concurrent calls apart.
    /// </summary>
    public delegate void DespliegaAreaPreparacionCompletedEventHandler(object sender, DespliegaAreaPreparacionCompletedEventArgs e);
    public partial class DespliegaAreaPreparacionCompletedEventArgs : CompletedEventArgs<string> { internal DespliegaAreaPreparacionCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string, with a null element passing through as null.
    /// </summary>
    public delegate void DespliegaArtCompletedEventHandler(object sender, DespliegaArtCompletedEventArgs e);
    public partial class DespliegaArtCompletedEventArgs : CompletedEventArgs<string> { internal DespliegaArtCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. This is separate from DespliegaListaSeleccionablesArtCompletedEventArgs,
    /// whose stem has the word order reversed.
    /// </summary>
    public delegate void DespliegaArtListaSeleccionablesCompletedEventHandler(object sender, DespliegaArtListaSeleccionablesCompletedEventArgs e);
    public partial class DespliegaArtListaSeleccionablesCompletedEventArgs : CompletedEventArgs<string> { internal DespliegaArtListaSeleccionablesCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. This is a different type from DespliegaBitacoraControlCompletedEventArgs.
    /// </summary>
    public delegate void DespliegaBitacoraCompletedEventHandler(object sender, DespliegaBitacoraCompletedEventArgs e);
    public partial class DespliegaBitacoraCompletedEventArgs : CompletedEventArgs<string> { internal DespliegaBitacoraCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. Check Error before reading it.
    /// </summary>
    public delegate void DespliegaBitacoraControlCompletedEventHandler(object sender, DespliegaBitacoraControlCompletedEventArgs e);
    public partial class DespliegaBitacoraControlCompletedEventArgs : CompletedEventArgs<string> { internal DespliegaBitacoraControlCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string, read through the shared base.
    /// </summary>
    public delegate void DespliegaCGPCompletedEventHandler(object sender, DespliegaCGPCompletedEventArgs e);
    public partial class DespliegaCGPCompletedEventArgs : CompletedEventArgs<string> { internal DespliegaCGPCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. The args constructor passes all four values to the base.
    /// </summary>
    public delegate void DespliegaClienteCompletedEventHandler(object sender, DespliegaClienteCompletedEventArgs e);
    public partial class DespliegaClienteCompletedEventArgs : CompletedEventArgs<string> { internal DespliegaClienteCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Matches the DespliegaClientesPorAgrupacionCompleted event above. Result is string.
    /// </summary>
    public delegate void DespliegaClientesPorAgrupacionCompletedEventHandler(object sender, DespliegaClientesPorAgrupacionCompletedEventArgs e);
    public partial class DespliegaClientesPorAgrupacionCompletedEventArgs : CompletedEventArgs<string> { internal DespliegaClientesPorAgrupacionCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. Error and Cancelled decide whether reading it throws.
    /// </summary>
    public delegate void DespliegaCodACCompletedEventHandler(object sender, DespliegaCodACCompletedEventArgs e);
    public partial class DespliegaCodACCompletedEventArgs : CompletedEventArgs<string> { internal DespliegaCodACCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Matches the DespliegaComponenteCompleted event above.
    /// </summary>
    public delegate void DespliegaComponenteCompletedEventHandler(object sender, DespliegaComponenteCompletedEventArgs e);
    public partial class DespliegaComponenteCompletedEventArgs : CompletedEventArgs<string> { internal DespliegaComponenteCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Matches the DespliegaComponenteUnidadCompleted event above. It is a separate type from the
    /// one for DespliegaComponente.
    /// </summary>
    public delegate void DespliegaComponenteUnidadCompletedEventHandler(object sender, DespliegaComponenteUnidadCompletedEventArgs e);
    public partial class DespliegaComponenteUnidadCompletedEventArgs : CompletedEventArgs<string> { internal DespliegaComponenteUnidadCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. A null reply element yields null.
    /// </summary>
    public delegate void DespliegaDocumentosCompletedEventHandler(object sender, DespliegaDocumentosCompletedEventArgs e);
    public partial class DespliegaDocumentosCompletedEventArgs : CompletedEventArgs<string> { internal DespliegaDocumentosCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string, and it rethrows the call's failure when read.
    /// </summary>
    public delegate void DespliegaFormaPagoCompletedEventHandler(object sender, DespliegaFormaPagoCompletedEventArgs e);
    public partial class DespliegaFormaPagoCompletedEventArgs : CompletedEventArgs<string> { internal DespliegaFormaPagoCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is the same string type that the synchronous DespliegaGrid method returns, read from
    /// element 0 of the results.
    /// </summary>
    public delegate void DespliegaGridCompletedEventHandler(object sender, DespliegaGridCompletedEventArgs e);
    public partial class DespliegaGridCompletedEventArgs : CompletedEventArgs<string> { internal DespliegaGridCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. UserState is the object the call was started with.
    /// </summary>
    public delegate void DespliegaGrupoClienteCompletedEventHandler(object sender, DespliegaGrupoClienteCompletedEventArgs e);
    public partial class DespliegaGrupoClienteCompletedEventArgs : CompletedEventArgs<string> { internal DespliegaGrupoClienteCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. The cast happens on each read of Result.
    /// </summary>
    public delegate void DespliegaImpuestoCompletedEventHandler(object sender, DespliegaImpuestoCompletedEventArgs e);
    public partial class DespliegaImpuestoCompletedEventArgs : CompletedEventArgs<string> { internal DespliegaImpuestoCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. This is separate from
    /// DespliegaIngredientesModificadoresCompletedEventArgs.
    /// </summary>
    public delegate void DespliegaIngredientesCompletedEventHandler(object sender, DespliegaIngredientesCompletedEventArgs e);
    public partial class DespliegaIngredientesCompletedEventArgs : CompletedEventArgs<string> { internal DespliegaIngredientesCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. Reading it after a cancellation throws InvalidOperationException.
    /// </summary>
    public delegate void DespliegaIngredientesModificadoresCompletedEventHandler(object sender, DespliegaIngredientesModificadoresCompletedEventArgs e);
    public partial class DespliegaIngredientesModificadoresCompletedEventArgs : CompletedEventArgs<string> { internal DespliegaIngredientesModificadoresCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Matches the DespliegaListaCompleted event above.
    /// </summary>
    public delegate void DespliegaListaCompletedEventHandler(object sender, DespliegaListaCompletedEventArgs e);
    public partial class DespliegaListaCompletedEventArgs : CompletedEventArgs<string> { internal DespliegaListaCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. The args can only be created inside this assembly.
    /// </summary>
    public delegate void DespliegaListaPrecioArticuloCompletedEventHandler(object sender, DespliegaListaPrecioArticuloCompletedEventArgs e);
    public partial class DespliegaListaPrecioArticuloCompletedEventArgs : CompletedEventArgs<string> { internal DespliegaListaPrecioArticuloCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. This is a different type from the Art variant two declarations below.
    /// </summary>
    public delegate void DespliegaListaSeleccionablesCompletedEventHandler(object sender, DespliegaListaSeleccionablesCompletedEventArgs e);
    public partial class DespliegaListaSeleccionablesCompletedEventArgs : CompletedEventArgs<string> { internal DespliegaListaSeleccionablesCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. Handlers must use this exact args type, not the one for
    /// DespliegaListaSeleccionables.
    /// </summary>
    public delegate void DespliegaListaSeleccionablesArtCompletedEventHandler(object sender, DespliegaListaSeleccionablesArtCompletedEventArgs e);
    public partial class DespliegaListaSeleccionablesArtCompletedEventArgs : CompletedEventArgs<string> { internal DespliegaListaSeleccionablesArtCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. A failed call's error is exposed through Error.
    /// </summary>
    public delegate void DespliegaMesaCompletedEventHandler(object sender, DespliegaMesaCompletedEventArgs e);
    public partial class DespliegaMesaCompletedEventArgs : CompletedEventArgs<string> { internal DespliegaMesaCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string, read from element 0 of the results array.
    /// </summary>
    public delegate void DespliegaModuloCompletedEventHandler(object sender, DespliegaModuloCompletedEventArgs e);
    public partial class DespliegaModuloCompletedEventArgs : CompletedEventArgs<string> { internal DespliegaModuloCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. Check Cancelled before reading it.
    /// </summary>
    public delegate void DespliegaMonedaCompletedEventHandler(object sender, DespliegaMonedaCompletedEventArgs e);
    public partial class DespliegaMonedaCompletedEventArgs : CompletedEventArgs<string> { internal DespliegaMonedaCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. A null reply element comes back as null.
    /// </summary>
    public delegate void DespliegaNotasyMotivosCompletedEventHandler(object sender, DespliegaNotasyMotivosCompletedEventArgs e);
    public partial class DespliegaNotasyMotivosCompletedEventArgs : CompletedEventArgs<string> { internal DespliegaNotasyMotivosCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Matches the DespliegaOfertaPorClientesCompleted event above.
    /// </summary>
    public delegate void DespliegaOfertaPorClientesCompletedEventHandler(object sender, DespliegaOfertaPorClientesCompletedEventArgs e);
    public partial class DespliegaOfertaPorClientesCompletedEventArgs : CompletedEventArgs<string> { internal DespliegaOfertaPorClientesCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Matches the DespliegaOfertasCompleted event above.
    /// </summary>
    public delegate void DespliegaOfertasCompletedEventHandler(object sender, DespliegaOfertasCompletedEventArgs e);
    public partial class DespliegaOfertasCompletedEventArgs : CompletedEventArgs<string> { internal DespliegaOfertasCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Matches the DespliegaOfertasActCompleted event above.
    /// </summary>
    public delegate void DespliegaOfertasActCompletedEventHandler(object sender, DespliegaOfertasActCompletedEventArgs e);
    public partial class DespliegaOfertasActCompletedEventArgs : CompletedEventArgs<string> { internal DespliegaOfertasActCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Matches the DespliegaOfertasFiltroCompleted event above.
    /// </summary>
    public delegate void DespliegaOfertasFiltroCompletedEventHandler(object sender, DespliegaOfertasFiltroCompletedEventArgs e);
    public partial class DespliegaOfertasFiltroCompletedEventArgs : CompletedEventArgs<string> { internal DespliegaOfertasFiltroCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. Reading it rethrows a recorded error.
    /// </summary>
    public delegate void DespliegaPreciosCompletedEventHandler(object sender, DespliegaPreciosCompletedEventArgs e);
    public partial class DespliegaPreciosCompletedEventArgs : CompletedEventArgs<string> { internal DespliegaPreciosCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. This is a different type from GuardaaPSECompletedEventArgs.
    /// </summary>
    public delegate void DespliegaPSECompletedEventHandler(object sender, DespliegaPSECompletedEventArgs e);
    public partial class DespliegaPSECompletedEventArgs : CompletedEventArgs<string> { internal DespliegaPSECompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. UserState separates concurrent calls.
    /// </summary>
    public delegate void DespliegaPuntosCompletedEventHandler(object sender, DespliegaPuntosCompletedEventArgs e);
    public partial class DespliegaPuntosCompletedEventArgs : CompletedEventArgs<string> { internal DespliegaPuntosCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. The constructor forwards the results array to the base without change.
    /// </summary>
    public delegate void DespliegaRecetaCompletedEventHandler(object sender, DespliegaRecetaCompletedEventArgs e);
    public partial class DespliegaRecetaCompletedEventArgs : CompletedEventArgs<string> { internal DespliegaRecetaCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. Error and Cancelled gate reading it.
    /// </summary>
    public delegate void DespliegaRenglonesDocumentoCompletedEventHandler(object sender, DespliegaRenglonesDocumentoCompletedEventArgs e);
    public partial class DespliegaRenglonesDocumentoCompletedEventArgs : CompletedEventArgs<string> { internal DespliegaRenglonesDocumentoCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. This is a different type from the Aplica, Borra and Guarda variants of the
    /// same restriction.
    /// </summary>
    public delegate void DespliegaRestriccionFormasPagoCompletedEventHandler(object sender, DespliegaRestriccionFormasPagoCompletedEventArgs e);
    public partial class DespliegaRestriccionFormasPagoCompletedEventArgs : CompletedEventArgs<string> { internal DespliegaRestriccionFormasPagoCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. A wrong element type throws InvalidCastException when read.
    /// </summary>
    public delegate void DespliegaRestriccionPorMonedaCompletedEventHandler(object sender, DespliegaRestriccionPorMonedaCompletedEventArgs e);
    public partial class DespliegaRestriccionPorMonedaCompletedEventArgs : CompletedEventArgs<string> { internal DespliegaRestriccionPorMonedaCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. Handlers should check Error before reading it.
    /// </summary>
    public delegate void DespliegaRestriccionPuntosCompletedEventHandler(object sender, DespliegaRestriccionPuntosCompletedEventArgs e);
    public partial class DespliegaRestriccionPuntosCompletedEventArgs : CompletedEventArgs<string> { internal DespliegaRestriccionPuntosCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string, read through CompletedEventArgs&lt;string&gt;.
    /// </summary>
    public delegate void DespliegaRestriccionVentasCompletedEventHandler(object sender, DespliegaRestriccionVentasCompletedEventArgs e);
    public partial class DespliegaRestriccionVentasCompletedEventArgs : CompletedEventArgs<string> { internal DespliegaRestriccionVentasCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. The args class is partial.
    /// </summary>
    public delegate void DespliegaTipoModificadoresCompletedEventHandler(object sender, DespliegaTipoModificadoresCompletedEventArgs e);
    public partial class DespliegaTipoModificadoresCompletedEventArgs : CompletedEventArgs<string> { internal DespliegaTipoModificadoresCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. A null reply element yields null.
    /// </summary>
    public delegate void DespliegaTipoPagoCompletedEventHandler(object sender, DespliegaTipoPagoCompletedEventArgs e);
    public partial class DespliegaTipoPagoCompletedEventArgs : CompletedEventArgs<string> { internal DespliegaTipoPagoCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. Reading it on a cancelled call throws.
    /// </summary>
    public delegate void DespliegaTodoPlatillosCompletedEventHandler(object sender, DespliegaTodoPlatillosCompletedEventArgs e);
    public partial class DespliegaTodoPlatillosCompletedEventArgs : CompletedEventArgs<string> { internal DespliegaTodoPlatillosCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. This args class can be built only within this assembly.
    /// </summary>
    public delegate void DespliegaTokensACCompletedEventHandler(object sender, DespliegaTokensACCompletedEventArgs e);
    public partial class DespliegaTokensACCompletedEventArgs : CompletedEventArgs<string> { internal DespliegaTokensACCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. UserState identifies the finished call.
    /// </summary>
    public delegate void DespliegaUnidadesPorArticuloCompletedEventHandler(object sender, DespliegaUnidadesPorArticuloCompletedEventArgs e);
    public partial class DespliegaUnidadesPorArticuloCompletedEventArgs : CompletedEventArgs<string> { internal DespliegaUnidadesPorArticuloCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Matches the DespliegaUsuarioCompleted event above.
    /// </summary>
    public delegate void DespliegaUsuarioCompletedEventHandler(object sender, DespliegaUsuarioCompletedEventArgs e);
    public partial class DespliegaUsuarioCompletedEventArgs : CompletedEventArgs<string> { internal DespliegaUsuarioCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string, taken from element 0 of the results array.
    /// </summary>
    public delegate void DespliegaVersionDependenciaCompletedEventHandler(object sender, DespliegaVersionDependenciaCompletedEventArgs e);
    public partial class DespliegaVersionDependenciaCompletedEventArgs : CompletedEventArgs<string> { internal DespliegaVersionDependenciaCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. The reply is handed over as received, with no parsing in the args.
    /// </summary>
    public delegate void DevuelveXMLCompletedEventHandler(object sender, DevuelveXMLCompletedEventArgs e);
    public partial class DevuelveXMLCompletedEventArgs : CompletedEventArgs<string> { internal DevuelveXMLCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is byte[], matching the DownloadFileCompleted event above. A null element gives a
    /// null array.
    /// </summary>
    public delegate void DownloadFileCompletedEventHandler(object sender, DownloadFileCompletedEventArgs e);
    public partial class DownloadFileCompletedEventArgs : CompletedEventArgs<byte[]> { internal DownloadFileCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string, not byte[], unlike DownloadFileCompletedEventArgs.
    /// </summary>
    public delegate void DownloadFileExistenciaCompletedEventHandler(object sender, DownloadFileExistenciaCompletedEventArgs e);
    public partial class DownloadFileExistenciaCompletedEventArgs : CompletedEventArgs<string> { internal DownloadFileExistenciaCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Matches the DP_CentralizarCompleted event above.
    /// </summary>
    public delegate void DP_CentralizarCompletedEventHandler(object sender, DP_CentralizarCompletedEventArgs e);
    public partial class DP_CentralizarCompletedEventArgs : CompletedEventArgs<string> { internal DP_CentralizarCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Matches the DP_ConsultarPAQParaActualizarDPCompleted event above.
    /// </summary>
    public delegate void DP_ConsultarPAQParaActualizarDPCompletedEventHandler(object sender, DP_ConsultarPAQParaActualizarDPCompletedEventArgs e);
    public partial class DP_ConsultarPAQParaActualizarDPCompletedEventArgs : CompletedEventArgs<string> { internal DP_ConsultarPAQParaActualizarDPCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Matches the event for the variant with suffix 2.
    /// </summary>
    public delegate void DP_ConsultarPAQParaActualizarDP2CompletedEventHandler(object sender, DP_ConsultarPAQParaActualizarDP2CompletedEventArgs e);
    public partial class DP_ConsultarPAQParaActualizarDP2CompletedEventArgs : CompletedEventArgs<string> { internal DP_ConsultarPAQParaActualizarDP2CompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Matches the event for the variant with suffix 3.
    /// </summary>
    public delegate void DP_ConsultarPAQParaActualizarDP3CompletedEventHandler(object sender, DP_ConsultarPAQParaActualizarDP3CompletedEventArgs e);
    public partial class DP_ConsultarPAQParaActualizarDP3CompletedEventArgs : CompletedEventArgs<string> { internal DP_ConsultarPAQParaActualizarDP3CompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Matches the DP_RegistraNombrePAQ_ACCompleted event above.
    /// </summary>
    public delegate void DP_RegistraNombrePAQ_ACCompletedEventHandler(object sender, DP_RegistraNombrePAQ_ACCompletedEventArgs e);
    public partial class DP_RegistraNombrePAQ_ACCompletedEventArgs : CompletedEventArgs<string> { internal DP_RegistraNombrePAQ_ACCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Matches the event for registration variant 2.
    /// </summary>
    public delegate void DP_RegistraNombrePAQ_AC2CompletedEventHandler(object sender, DP_RegistraNombrePAQ_AC2CompletedEventArgs e);
    public partial class DP_RegistraNombrePAQ_AC2CompletedEventArgs : CompletedEventArgs<string> { internal DP_RegistraNombrePAQ_AC2CompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Matches the event for registration variant 3.
    /// </summary>
    public delegate void DP_RegistraNombrePAQ_AC3CompletedEventHandler(object sender, DP_RegistraNombrePAQ_AC3CompletedEventArgs e);
    public partial class DP_RegistraNombrePAQ_AC3CompletedEventArgs : CompletedEventArgs<string> { internal DP_RegistraNombrePAQ_AC3CompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. This is a separate type from the numbered registration variants.
    /// </summary>
    public delegate void DP_RegistraNombrePAQ_ACExitCompletedEventHandler(object sender, DP_RegistraNombrePAQ_ACExitCompletedEventArgs e);
    public partial class DP_RegistraNombrePAQ_ACExitCompletedEventArgs : CompletedEventArgs<string> { internal DP_RegistraNombrePAQ_ACExitCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Matches the DP_RevisaEstatusDeDPCompleted event above.
    /// </summary>
    public delegate void DP_RevisaEstatusDeDPCompletedEventHandler(object sender, DP_RevisaEstatusDeDPCompletedEventArgs e);
    public partial class DP_RevisaEstatusDeDPCompletedEventArgs : CompletedEventArgs<string> { internal DP_RevisaEstatusDeDPCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Matches the DP_RevisarVersionCompleted event above.
    /// </summary>
    public delegate void DP_RevisarVersionCompletedEventHandler(object sender, DP_RevisarVersionCompletedEventArgs e);
    public partial class DP_RevisarVersionCompletedEventArgs : CompletedEventArgs<string> { internal DP_RevisarVersionCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Matches the DP_RevisarVersion_MSGCompleted event above.
    /// </summary>
    public delegate void DP_RevisarVersion_MSGCompletedEventHandler(object sender, DP_RevisarVersion_MSGCompletedEventArgs e);
    public partial class DP_RevisarVersion_MSGCompletedEventArgs : CompletedEventArgs<string> { internal DP_RevisarVersion_MSGCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Matches the EliminaAgrupacionClienteOfertaCompleted event above.
    /// </summary>
    public delegate void EliminaAgrupacionClienteOfertaCompletedEventHandler(object sender, EliminaAgrupacionClienteOfertaCompletedEventArgs e);
    public partial class EliminaAgrupacionClienteOfertaCompletedEventArgs : CompletedEventArgs<string> { internal EliminaAgrupacionClienteOfertaCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Matches the EliminaOfertaCompleted event above.
    /// </summary>
    public delegate void EliminaOfertaCompletedEventHandler(object sender, EliminaOfertaCompletedEventArgs e);
    public partial class EliminaOfertaCompletedEventArgs : CompletedEventArgs<string> { internal EliminaOfertaCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Matches the EliminaPreciosCompleted event above.
    /// </summary>
    public delegate void EliminaPreciosCompletedEventHandler(object sender, EliminaPreciosCompletedEventArgs e);
    public partial class EliminaPreciosCompletedEventArgs : CompletedEventArgs<string> { internal EliminaPreciosCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. Reading it rethrows a failed call's error.
    /// </summary>
    public delegate void EnviaPaqueteCompletedEventHandler(object sender, EnviaPaqueteCompletedEventArgs e);
    public partial class EnviaPaqueteCompletedEventArgs : CompletedEventArgs<string> { internal EnviaPaqueteCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. This is a different type from the Ofertas variant that follows.
    /// </summary>
    public delegate void GuardaAgrupacionClienteCompletedEventHandler(object sender, GuardaAgrupacionClienteCompletedEventArgs e);
    public partial class GuardaAgrupacionClienteCompletedEventArgs : CompletedEventArgs<string> { internal GuardaAgrupacionClienteCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Matches the GuardaAgrupacionClienteOfertasCompleted event above.
    /// </summary>
    public delegate void GuardaAgrupacionClienteOfertasCompletedEventHandler(object sender, GuardaAgrupacionClienteOfertasCompletedEventArgs e);
    public partial class GuardaAgrupacionClienteOfertasCompletedEventArgs : CompletedEventArgs<string> { internal GuardaAgrupacionClienteOfertasCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// The stem is GuardaaPSE. Handler and args names must be spelled the same way wherever they
    /// are used.
    /// </summary>
    public delegate void GuardaaPSECompletedEventHandler(object sender, GuardaaPSECompletedEventArgs e);
    public partial class GuardaaPSECompletedEventArgs : CompletedEventArgs<string> { internal GuardaaPSECompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. Check Error before reading it.
    /// </summary>
    public delegate void GuardaAreaMesaCompletedEventHandler(object sender, GuardaAreaMesaCompletedEventArgs e);
    public partial class GuardaAreaMesaCompletedEventArgs : CompletedEventArgs<string> { internal GuardaAreaMesaCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string, read from element 0 of the results array.
    /// </summary>
    public delegate void GuardaAreaPreparacionCompletedEventHandler(object sender, GuardaAreaPreparacionCompletedEventArgs e);
    public partial class GuardaAreaPreparacionCompletedEventArgs : CompletedEventArgs<string> { internal GuardaAreaPreparacionCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. UserState tells concurrent calls apart.
    /// </summary>
    public delegate void GuardaBitacoraCompletedEventHandler(object sender, GuardaBitacoraCompletedEventArgs e);
    public partial class GuardaBitacoraCompletedEventArgs : CompletedEventArgs<string> { internal GuardaBitacoraCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. A null reply element comes back as null.
    /// </summary>
    public delegate void GuardaCGPCompletedEventHandler(object sender, GuardaCGPCompletedEventArgs e);
    public partial class GuardaCGPCompletedEventArgs : CompletedEventArgs<string> { internal GuardaCGPCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. Reading it on a cancelled call throws.
    /// </summary>
    public delegate void GuardaClienteCompletedEventHandler(object sender, GuardaClienteCompletedEventArgs e);
    public partial class GuardaClienteCompletedEventArgs : CompletedEventArgs<string> { internal GuardaClienteCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. The args class is partial and internal to build.
    /// </summary>
    public delegate void GuardaFormasPagoCompletedEventHandler(object sender, GuardaFormasPagoCompletedEventArgs e);
    public partial class GuardaFormasPagoCompletedEventArgs : CompletedEventArgs<string> { internal GuardaFormasPagoCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. Error holds any failure of the call.
    /// </summary>
    public delegate void GuardaGrupoClienteCompletedEventHandler(object sender, GuardaGrupoClienteCompletedEventArgs e);
    public partial class GuardaGrupoClienteCompletedEventArgs : CompletedEventArgs<string> { internal GuardaGrupoClienteCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. This is a different type from
    /// DespliegaIngredientesModificadoresCompletedEventArgs.
    /// </summary>
    public delegate void GuardaIngredientesModificadoresCompletedEventHandler(object sender, GuardaIngredientesModificadoresCompletedEventArgs e);
    public partial class GuardaIngredientesModificadoresCompletedEventArgs : CompletedEventArgs<string> { internal GuardaIngredientesModificadoresCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. A wrong element type throws when Result is read.
    /// </summary>
    public delegate void GuardaListaPrecioArticuloCompletedEventHandler(object sender, GuardaListaPrecioArticuloCompletedEventArgs e);
    public partial class GuardaListaPrecioArticuloCompletedEventArgs : CompletedEventArgs<string> { internal GuardaListaPrecioArticuloCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. This is separate from the Art variant that follows.
    /// </summary>
    public delegate void GuardaListaSeleccionablesCompletedEventHandler(object sender, GuardaListaSeleccionablesCompletedEventArgs e);
    public partial class GuardaListaSeleccionablesCompletedEventArgs : CompletedEventArgs<string> { internal GuardaListaSeleccionablesCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. Handlers must match this exact args type.
    /// </summary>
    public delegate void GuardaListaSeleccionablesArtCompletedEventHandler(object sender, GuardaListaSeleccionablesArtCompletedEventArgs e);
    public partial class GuardaListaSeleccionablesArtCompletedEventArgs : CompletedEventArgs<string> { internal GuardaListaSeleccionablesArtCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. The constructor forwards its four values to the base.
    /// </summary>
    public delegate void GuardaMesaCompletedEventHandler(object sender, GuardaMesaCompletedEventArgs e);
    public partial class GuardaMesaCompletedEventArgs : CompletedEventArgs<string> { internal GuardaMesaCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. This is a different type from BorraMonedaaCompletedEventArgs.
    /// </summary>
    public delegate void GuardaMonedaCompletedEventHandler(object sender, GuardaMonedaCompletedEventArgs e);
    public partial class GuardaMonedaCompletedEventArgs : CompletedEventArgs<string> { internal GuardaMonedaCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string, read through the shared base.
    /// </summary>
    public delegate void GuardaNotasyMotivosCompletedEventHandler(object sender, GuardaNotasyMotivosCompletedEventArgs e);
    public partial class GuardaNotasyMotivosCompletedEventArgs : CompletedEventArgs<string> { internal GuardaNotasyMotivosCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Matches the GuardaOfertasCompleted event above.
    /// </summary>
    public delegate void GuardaOfertasCompletedEventHandler(object sender, GuardaOfertasCompletedEventArgs e);
    public partial class GuardaOfertasCompletedEventArgs : CompletedEventArgs<string> { internal GuardaOfertasCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. Reading it rethrows a recorded error.
    /// </summary>
    public delegate void GuardaPreciosCompletedEventHandler(object sender, GuardaPreciosCompletedEventArgs e);
    public partial class GuardaPreciosCompletedEventArgs : CompletedEventArgs<string> { internal GuardaPreciosCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. Check Cancelled before reading it.
    /// </summary>
    public delegate void GuardaPuntosCompletedEventHandler(object sender, GuardaPuntosCompletedEventArgs e);
    public partial class GuardaPuntosCompletedEventArgs : CompletedEventArgs<string> { internal GuardaPuntosCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. UserState identifies the call.
    /// </summary>
    public delegate void GuardaRestriccionFormasPagoCompletedEventHandler(object sender, GuardaRestriccionFormasPagoCompletedEventArgs e);
    public partial class GuardaRestriccionFormasPagoCompletedEventArgs : CompletedEventArgs<string> { internal GuardaRestriccionFormasPagoCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. A null reply element yields null.
    /// </summary>
    public delegate void GuardaRestriccionPorMonedaCompletedEventHandler(object sender, GuardaRestriccionPorMonedaCompletedEventArgs e);
    public partial class GuardaRestriccionPorMonedaCompletedEventArgs : CompletedEventArgs<string> { internal GuardaRestriccionPorMonedaCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. The args can only be created inside this assembly.
    /// </summary>
    public delegate void GuardaRestriccionPuntosCompletedEventHandler(object sender, GuardaRestriccionPuntosCompletedEventArgs e);
    public partial class GuardaRestriccionPuntosCompletedEventArgs : CompletedEventArgs<string> { internal GuardaRestriccionPuntosCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. Error and Cancelled gate reading it.
    /// </summary>
    public delegate void GuardaRestriccionVentasCompletedEventHandler(object sender, GuardaRestriccionVentasCompletedEventArgs e);
    public partial class GuardaRestriccionVentasCompletedEventArgs : CompletedEventArgs<string> { internal GuardaRestriccionVentasCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. This is a different type from BorraTipoPagoCompletedEventArgs.
    /// </summary>
    public delegate void GuardaTipoPagoCompletedEventHandler(object sender, GuardaTipoPagoCompletedEventArgs e);
    public partial class GuardaTipoPagoCompletedEventArgs : CompletedEventArgs<string> { internal GuardaTipoPagoCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string even for an identifier reply, so any numeric use requires parsing by the
    /// handler.
    /// </summary>
    public delegate void IdAgrupacionClienteCompletedEventHandler(object sender, IdAgrupacionClienteCompletedEventArgs e);
    public partial class IdAgrupacionClienteCompletedEventArgs : CompletedEventArgs<string> { internal IdAgrupacionClienteCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. An identifier reply is not converted to a number here.
    /// </summary>
    public delegate void IdGrupoClienteCompletedEventHandler(object sender, IdGrupoClienteCompletedEventArgs e);
    public partial class IdGrupoClienteCompletedEventArgs : CompletedEventArgs<string> { internal IdGrupoClienteCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string, with no numeric conversion in the args.
    /// </summary>
    public delegate void IdListaPrecioArticuloCompletedEventHandler(object sender, IdListaPrecioArticuloCompletedEventArgs e);
    public partial class IdListaPrecioArticuloCompletedEventArgs : CompletedEventArgs<string> { internal IdListaPrecioArticuloCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. Reading it on a failed call throws TargetInvocationException.
    /// </summary>
    public delegate void LiberarDocumentoCompletedEventHandler(object sender, LiberarDocumentoCompletedEventArgs e);
    public partial class LiberarDocumentoCompletedEventArgs : CompletedEventArgs<string> { internal LiberarDocumentoCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. This is a different type from ListaGpoAgrCompletedEventArgs.
    /// </summary>
    public delegate void ListaArtGpoAgrCompletedEventHandler(object sender, ListaArtGpoAgrCompletedEventArgs e);
    public partial class ListaArtGpoAgrCompletedEventArgs : CompletedEventArgs<string> { internal ListaArtGpoAgrCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string, taken from element 0 of the results array.
    /// </summary>
    public delegate void ListaGpoAgrCompletedEventHandler(object sender, ListaGpoAgrCompletedEventArgs e);
    public partial class ListaGpoAgrCompletedEventArgs : CompletedEventArgs<string> { internal ListaGpoAgrCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is the same string type that the synchronous LlenaGridExiInicio method returns.
    /// </summary>
    public delegate void LlenaGridExiInicioCompletedEventHandler(object sender, LlenaGridExiInicioCompletedEventArgs e);
    public partial class LlenaGridExiInicioCompletedEventArgs : CompletedEventArgs<string> { internal LlenaGridExiInicioCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. Check Error before reading it.
    /// </summary>
    public delegate void ModificaAgrupacionClienteCompletedEventHandler(object sender, ModificaAgrupacionClienteCompletedEventArgs e);
    public partial class ModificaAgrupacionClienteCompletedEventArgs : CompletedEventArgs<string> { internal ModificaAgrupacionClienteCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. UserState identifies the finished call.
    /// </summary>
    public delegate void ModificaGrupoClienteCompletedEventHandler(object sender, ModificaGrupoClienteCompletedEventArgs e);
    public partial class ModificaGrupoClienteCompletedEventArgs : CompletedEventArgs<string> { internal ModificaGrupoClienteCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. A null reply element comes back as null.
    /// </summary>
    public delegate void ModificaListaPrecioArticuloCompletedEventHandler(object sender, ModificaListaPrecioArticuloCompletedEventArgs e);
    public partial class ModificaListaPrecioArticuloCompletedEventArgs : CompletedEventArgs<string> { internal ModificaListaPrecioArticuloCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Matches the pathserverCompleted event above, with the same lower-case stem.
    /// </summary>
    public delegate void pathserverCompletedEventHandler(object sender, pathserverCompletedEventArgs e);
    public partial class pathserverCompletedEventArgs : CompletedEventArgs<string> { internal pathserverCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. A wrong element type throws when Result is read.
    /// </summary>
    public delegate void RecalculaPrecioCompletedEventHandler(object sender, RecalculaPrecioCompletedEventArgs e);
    public partial class RecalculaPrecioCompletedEventArgs : CompletedEventArgs<string> { internal RecalculaPrecioCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Matches the Robot_RegistraClientePublico_ACCompleted event above.
    /// </summary>
    public delegate void Robot_RegistraClientePublico_ACCompletedEventHandler(object sender, Robot_RegistraClientePublico_ACCompletedEventArgs e);
    public partial class Robot_RegistraClientePublico_ACCompletedEventArgs : CompletedEventArgs<string> { internal Robot_RegistraClientePublico_ACCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Matches the Robot_RegistraExistenciaAlmacenCompleted event above.
    /// </summary>
    public delegate void Robot_RegistraExistenciaAlmacenCompletedEventHandler(object sender, Robot_RegistraExistenciaAlmacenCompletedEventArgs e);
    public partial class Robot_RegistraExistenciaAlmacenCompletedEventArgs : CompletedEventArgs<string> { internal Robot_RegistraExistenciaAlmacenCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Matches the Robot_RegistroSucursalCompleted event above.
    /// </summary>
    public delegate void Robot_RegistroSucursalCompletedEventHandler(object sender, Robot_RegistroSucursalCompletedEventArgs e);
    public partial class Robot_RegistroSucursalCompletedEventArgs : CompletedEventArgs<string> { internal Robot_RegistroSucursalCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is the same string type that the synchronous SolicitaExistencia method returns, from
    /// the same results slot.
    /// </summary>
    public delegate void SolicitaExistenciaCompletedEventHandler(object sender, SolicitaExistenciaCompletedEventArgs e);
    public partial class SolicitaExistenciaCompletedEventArgs : CompletedEventArgs<string> { internal SolicitaExistenciaCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Matches the Test_ConexionBDCompleted event above.
    /// </summary>
    public delegate void Test_ConexionBDCompletedEventHandler(object sender, Test_ConexionBDCompletedEventArgs e);
    public partial class Test_ConexionBDCompletedEventArgs : CompletedEventArgs<string> { internal Test_ConexionBDCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Matches the Test_ConexionBD_MSGCompleted event above.
    /// </summary>
    public delegate void Test_ConexionBD_MSGCompletedEventHandler(object sender, Test_ConexionBD_MSGCompletedEventArgs e);
    public partial class Test_ConexionBD_MSGCompletedEventArgs : CompletedEventArgs<string> { internal Test_ConexionBD_MSGCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Matches the UploadFileCompleted event above. Result is string.
    /// </summary>
    public delegate void UploadFileCompletedEventHandler(object sender, UploadFileCompletedEventArgs e);
    public partial class UploadFileCompletedEventArgs : CompletedEventArgs<string> { internal UploadFileCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Matches the UploadFileAndroiCompleted event above.
    /// </summary>
    public delegate void UploadFileAndroiCompletedEventHandler(object sender, UploadFileAndroiCompletedEventArgs e);
    public partial class UploadFileAndroiCompletedEventArgs : CompletedEventArgs<string> { internal UploadFileAndroiCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. This is a different type from the UploadFile and UploadFileAndroi args.
    /// </summary>
    public delegate void UploadFileExistenciaCompletedEventHandler(object sender, UploadFileExistenciaCompletedEventArgs e);
    public partial class UploadFileExistenciaCompletedEventArgs : CompletedEventArgs<string> { internal UploadFileExistenciaCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Matches the ValidaNombrePaqCompleted event above.
    /// </summary>
    public delegate void ValidaNombrePaqCompletedEventHandler(object sender, ValidaNombrePaqCompletedEventArgs e);
    public partial class ValidaNombrePaqCompletedEventArgs : CompletedEventArgs<string> { internal ValidaNombrePaqCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is string. Reading it rethrows a failed call's error.
    /// </summary>
    public delegate void ValidaRFCCompletedEventHandler(object sender, ValidaRFCCompletedEventArgs e);
    public partial class ValidaRFCCompletedEventArgs : CompletedEventArgs<string> { internal ValidaRFCCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Matches the ValidaUsuariosCompleted event above, the last of the events declared in this
    /// class.
    /// </summary>
    public delegate void ValidaUsuariosCompletedEventHandler(object sender, ValidaUsuariosCompletedEventArgs e);
    public partial class ValidaUsuariosCompletedEventArgs : CompletedEventArgs<string> { internal ValidaUsuariosCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
}

namespace LordaTor.Transferencia {

    public partial class ActualizaArticuloCompletedEventArgs : LordaTor.TransferenciaPrueba.CompletedEventArgs<string> { internal ActualizaArticuloCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }

    public partial class ActualizaClienteCompletedEventArgs : LordaTor.TransferenciaPrueba.CompletedEventArgs<string> { internal ActualizaClienteCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }

    public partial class AplicaRestriccionFormasPagoCompletedEventArgs : LordaTor.TransferenciaPrueba.CompletedEventArgs<string> { internal AplicaRestriccionFormasPagoCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }

    public partial class AplicaRestriccionPuntosCompletedEventArgs : LordaTor.TransferenciaPrueba.CompletedEventArgs<string> { internal AplicaRestriccionPuntosCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }

    public partial class AplicaRestriccionVentasCompletedEventArgs : LordaTor.TransferenciaPrueba.CompletedEventArgs<string> { internal AplicaRestriccionVentasCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }

    public partial class BajaArchivoConciliacionCompletedEventArgs : LordaTor.TransferenciaPrueba.CompletedEventArgs<byte[]> { internal BajaArchivoConciliacionCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }

    public partial class BorraAgrupacionArticuloCompletedEventArgs : LordaTor.TransferenciaPrueba.CompletedEventArgs<string> { internal BorraAgrupacionArticuloCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
}
