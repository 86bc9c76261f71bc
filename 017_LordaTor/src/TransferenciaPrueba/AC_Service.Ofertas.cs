/*
 * Client methods that call operations of a remote SOAP web service over HTTP. Each operation is
 * offered as a blocking call and as an event-based asynchronous call. A blocking call passes the
 * operation name and an ordered argument array to the base Invoke, which serializes a
 * document/literal wrapped request, waits for the reply and returns the deserialized values with
 * the return value at index zero. An asynchronous call creates its operation's SendOrPostCallback
 * field on first use and passes it, with the arguments and a caller state, to InvokeAsync. The
 * matching On...Completed method later wraps the outcome in a typed event args object and raises
 * that operation's Completed event.
 */
namespace LordaTor.TransferenciaPrueba {

    public partial class AC_Service : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// Starts the call without blocking. userState travels with the request and comes back in
        /// the event args, so a caller with several pending calls can tell their completions apart.
        /// The base class rejects a non-null userState that a still-pending call on this instance
        /// is already using.
        /// </summary>
        public void DespliegaComponenteAsync(string idArticulo, object userState) {
            // The delegate is built on the first asynchronous call and then kept in the field.
            // Later calls on this instance reuse it rather than allocating a new one. Two threads
            // racing here would each build an equivalent delegate, so the outcome is the same.
            if ((this.DespliegaComponenteOperationCompleted == null)) {
                this.DespliegaComponenteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDespliegaComponenteOperationCompleted);
            }
            // The name string selects the operation metadata the base class uses to shape the
            // request. The callback is posted through the synchronization context captured at this
            // call, so on a UI thread the Completed event runs back on that thread.
            this.InvokeAsync("DespliegaComponente", new object[] {
                        idArticulo}, this.DespliegaComponenteOperationCompleted, userState);
        }

        /// <summary>
        /// Receives the base class's completion object and copies Results, Error, Cancelled and
        /// UserState into the operation's typed args. Subscribers can then check for a failure or a
        /// cancellation before reading the result.
        /// </summary>
        private void OnDespliegaComponenteOperationCompleted(object arg) {
            // With no subscriber, the outcome is dropped silently, including any error. Nothing
            // else observes how an asynchronous call ended, so a failed call goes unnoticed unless
            // a handler is attached before the call finishes.
            if ((this.DespliegaComponenteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The proxy itself is passed as sender, so one handler can serve several proxy
                // instances and still tell which instance the reply came from.
                this.DespliegaComponenteCompleted(this, new DespliegaComponenteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// The attribute fixes the SOAPAction header and the XML namespace of request and response.
        /// Literal with Wrapped means the request is one element named after the method, and its
        /// children are named after the parameters in declared order. Renaming either changes the
        /// XML the server receives.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DespliegaComponenteUnidad", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DespliegaComponenteUnidad(string idArticulo, string unidad) {
            // Invoke blocks until the HTTP reply arrives. A SOAP fault from the server surfaces as
            // an exception here rather than as a return value. The array must follow the signature
            // order, idArticulo then unidad, because the base class pairs values with parameters
            // by position.
            object[] results = this.Invoke("DespliegaComponenteUnidad", new object[] {
                        idArticulo,
                        unidad});
            // Index zero holds the deserialized return value. If the reply carries no return
            // element, null comes back, so callers should be ready for a null string.
            return ((string)(results[0]));
        }

        /// <summary>
        /// Passes a null caller state. Calls started this way cannot be told apart by UserState in
        /// the Completed event, so it suits one pending call at a time.
        /// </summary>
        public void DespliegaComponenteUnidadAsync(string idArticulo, string unidad) {
            this.DespliegaComponenteUnidadAsync(idArticulo, unidad, null);
        }

        /// <summary>
        /// Works like DespliegaComponenteAsync: the callback field is created once per instance,
        /// and the arguments go in the same order as in the blocking method.
        /// </summary>
        public void DespliegaComponenteUnidadAsync(string idArticulo, string unidad, object userState) {
            if ((this.DespliegaComponenteUnidadOperationCompleted == null)) {
                this.DespliegaComponenteUnidadOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDespliegaComponenteUnidadOperationCompleted);
            }
            // Both strings are boxed into the argument array in signature order. Swapping
            // idArticulo and unidad at a call site still compiles, but the server would receive
            // the values under the wrong element names.
            this.InvokeAsync("DespliegaComponenteUnidad", new object[] {
                        idArticulo,
                        unidad}, this.DespliegaComponenteUnidadOperationCompleted, userState);
        }

        /// <summary>
        /// Converts the base class's completion into DespliegaComponenteUnidadCompletedEventArgs.
        /// Only subscribers to DespliegaComponenteUnidadCompleted see the reply or any error.
        /// </summary>
        private void OnDespliegaComponenteUnidadOperationCompleted(object arg) {
            if ((this.DespliegaComponenteUnidadCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DespliegaComponenteUnidadCompleted(this, new DespliegaComponenteUnidadCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// The whole payload travels as one string parameter. The XML serializer escapes any markup
        /// inside xmlEnvio, so the server gets it as element text and must parse it itself rather
        /// than receive nested XML.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GuardaOfertas", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GuardaOfertas(string xmlEnvio) {
            // The blocking call waits for the server's reply and throws on a SOAP fault or HTTP
            // failure. The single argument is the only child of the request element.
            object[] results = this.Invoke("GuardaOfertas", new object[] {
                        xmlEnvio});
            // The reply is read back as one string at index zero, with the same handling of an
            // absent return element as the other string-returning operations.
            return ((string)(results[0]));
        }

        /// <summary>
        /// Null caller state: the completion can only be matched to this call if no other
        /// GuardaOfertas call is pending on the same instance.
        /// </summary>
        public void GuardaOfertasAsync(string xmlEnvio) {
            this.GuardaOfertasAsync(xmlEnvio, null);
        }

        /// <summary>
        /// Reuses the per-instance callback field after its first creation. The caller's state
        /// comes back untouched in the event args.
        /// </summary>
        public void GuardaOfertasAsync(string xmlEnvio, object userState) {
            if ((this.GuardaOfertasOperationCompleted == null)) {
                this.GuardaOfertasOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGuardaOfertasOperationCompleted);
            }
            this.InvokeAsync("GuardaOfertas", new object[] {
                        xmlEnvio}, this.GuardaOfertasOperationCompleted, userState);
        }

        /// <summary>
        /// Wraps the completion for GuardaOfertasCompleted. With no handler attached, the outcome
        /// of the asynchronous save is lost.
        /// </summary>
        private void OnGuardaOfertasOperationCompleted(object arg) {
            if ((this.GuardaOfertasCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GuardaOfertasCompleted(this, new GuardaOfertasCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// idOferta is declared as a string, so the request carries it as text. This proxy does no
        /// format or range check, and any string given is sent as is.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/EliminaOferta", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string EliminaOferta(string idOferta) {
            // The single identifier becomes the request's only child element. Any fault the server
            // raises for it surfaces as an exception from Invoke.
            object[] results = this.Invoke("EliminaOferta", new object[] {
                        idOferta});
            return ((string)(results[0]));
        }

        /// <summary>
        /// Convenience overload passing a null caller state to the full asynchronous form.
        /// </summary>
        public void EliminaOfertaAsync(string idOferta) {
            this.EliminaOfertaAsync(idOferta, null);
        }

        /// <summary>
        /// Same asynchronous pattern. The callback field for this operation is independent of the
        /// other operations' fields, so their completions never cross.
        /// </summary>
        public void EliminaOfertaAsync(string idOferta, object userState) {
            if ((this.EliminaOfertaOperationCompleted == null)) {
                this.EliminaOfertaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEliminaOfertaOperationCompleted);
            }
            this.InvokeAsync("EliminaOferta", new object[] {
                        idOferta}, this.EliminaOfertaOperationCompleted, userState);
        }

        /// <summary>
        /// Raises EliminaOfertaCompleted with the server's reply, error or cancellation flag,
        /// carrying back the state the caller passed in.
        /// </summary>
        private void OnEliminaOfertaOperationCompleted(object arg) {
            if ((this.EliminaOfertaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EliminaOfertaCompleted(this, new EliminaOfertaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// codigoAgrupacionClientes is sent as text, while DespliegaClientesPorAgrupacion takes its
        /// cod_Agrupacion as an int. The parameter type decides the XML form the server sees.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DespliegaOfertas", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DespliegaOfertas(string codigoAgrupacionClientes) {
            // Blocks until the reply arrives. The string result is taken from index zero of the
            // returned array.
            object[] results = this.Invoke("DespliegaOfertas", new object[] {
                        codigoAgrupacionClientes});
            return ((string)(results[0]));
        }

        public void DespliegaOfertasAsync(string codigoAgrupacionClientes) {
            this.DespliegaOfertasAsync(codigoAgrupacionClientes, null);
        }

        /// <summary>
        /// Starts the request without waiting. Completion arrives through DespliegaOfertasCompleted
        /// on the captured synchronization context.
        /// </summary>
        public void DespliegaOfertasAsync(string codigoAgrupacionClientes, object userState) {
            if ((this.DespliegaOfertasOperationCompleted == null)) {
                this.DespliegaOfertasOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDespliegaOfertasOperationCompleted);
            }
            this.InvokeAsync("DespliegaOfertas", new object[] {
                        codigoAgrupacionClientes}, this.DespliegaOfertasOperationCompleted, userState);
        }

        /// <summary>
        /// Forwards the outcome to DespliegaOfertasCompleted only when a handler is attached.
        /// </summary>
        private void OnDespliegaOfertasOperationCompleted(object arg) {
            if ((this.DespliegaOfertasCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DespliegaOfertasCompleted(this, new DespliegaOfertasCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Activo is an int, boxed into the argument array and serialized as an XML integer. Any
        /// 32-bit value is sent as given; this method does not limit it to particular values.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DespliegaOfertasAct", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DespliegaOfertasAct(int Activo) {
            // The boxed int travels as the single child element. For example, an Activo of 1 is
            // written as the text 1 inside its element.
            object[] results = this.Invoke("DespliegaOfertasAct", new object[] {
                        Activo});
            return ((string)(results[0]));
        }

        public void DespliegaOfertasActAsync(int Activo) {
            this.DespliegaOfertasActAsync(Activo, null);
        }

        /// <summary>
        /// Same asynchronous pattern as the other operations. The int is boxed when the argument
        /// array is built.
        /// </summary>
        public void DespliegaOfertasActAsync(int Activo, object userState) {
            if ((this.DespliegaOfertasActOperationCompleted == null)) {
                this.DespliegaOfertasActOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDespliegaOfertasActOperationCompleted);
            }
            this.InvokeAsync("DespliegaOfertasAct", new object[] {
                        Activo}, this.DespliegaOfertasActOperationCompleted, userState);
        }

        /// <summary>
        /// Wraps the completion for DespliegaOfertasActCompleted.
        /// </summary>
        private void OnDespliegaOfertasActOperationCompleted(object arg) {
            if ((this.DespliegaOfertasActCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DespliegaOfertasActCompleted(this, new DespliegaOfertasActCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Four values are sent in this order: Activo, Agrupaciones, Del, Al. Del and Al are plain
        /// strings, so this proxy applies no formatting or validation to them. Whatever the caller
        /// passes reaches the server unchanged.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DespliegaOfertasFiltro", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DespliegaOfertasFiltro(int Activo, string Agrupaciones, string Del, string Al) {
            // The order in this array must match the signature. Agrupaciones, Del and Al are all
            // strings, so a misordered call compiles and sends values under the wrong element
            // names.
            object[] results = this.Invoke("DespliegaOfertasFiltro", new object[] {
                        Activo,
                        Agrupaciones,
                        Del,
                        Al});
            return ((string)(results[0]));
        }

        /// <summary>
        /// Null caller state. Only one pending call should rely on this overload if completions
        /// need to be matched.
        /// </summary>
        public void DespliegaOfertasFiltroAsync(int Activo, string Agrupaciones, string Del, string Al) {
            this.DespliegaOfertasFiltroAsync(Activo, Agrupaciones, Del, Al, null);
        }

        /// <summary>
        /// Uses the same four-argument order as the blocking method and the callback field owned by
        /// this operation.
        /// </summary>
        public void DespliegaOfertasFiltroAsync(int Activo, string Agrupaciones, string Del, string Al, object userState) {
            if ((this.DespliegaOfertasFiltroOperationCompleted == null)) {
                this.DespliegaOfertasFiltroOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDespliegaOfertasFiltroOperationCompleted);
            }
            this.InvokeAsync("DespliegaOfertasFiltro", new object[] {
                        Activo,
                        Agrupaciones,
                        Del,
                        Al}, this.DespliegaOfertasFiltroOperationCompleted, userState);
        }

        /// <summary>
        /// Raises DespliegaOfertasFiltroCompleted with the filtered reply, or with the error the
        /// base class captured.
        /// </summary>
        private void OnDespliegaOfertasFiltroOperationCompleted(object arg) {
            if ((this.DespliegaOfertasFiltroCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DespliegaOfertasFiltroCompleted(this, new DespliegaOfertasFiltroCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// cod_Oferta is sent as text under an element with exactly that name. Renaming the
        /// parameter changes the element the server looks for.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DespliegaOfertaPorClientes", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DespliegaOfertaPorClientes(string cod_Oferta) {
            // Blocks for the reply. A server fault is thrown rather than returned.
            object[] results = this.Invoke("DespliegaOfertaPorClientes", new object[] {
                        cod_Oferta});
            return ((string)(results[0]));
        }

        public void DespliegaOfertaPorClientesAsync(string cod_Oferta) {
            this.DespliegaOfertaPorClientesAsync(cod_Oferta, null);
        }

        /// <summary>
        /// Asynchronous form of the same call. The per-instance callback field is created on first
        /// use.
        /// </summary>
        public void DespliegaOfertaPorClientesAsync(string cod_Oferta, object userState) {
            if ((this.DespliegaOfertaPorClientesOperationCompleted == null)) {
                this.DespliegaOfertaPorClientesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDespliegaOfertaPorClientesOperationCompleted);
            }
            this.InvokeAsync("DespliegaOfertaPorClientes", new object[] {
                        cod_Oferta}, this.DespliegaOfertaPorClientesOperationCompleted, userState);
        }

        /// <summary>
        /// Forwards the outcome to DespliegaOfertaPorClientesCompleted when a handler exists.
        /// </summary>
        private void OnDespliegaOfertaPorClientesOperationCompleted(object arg) {
            if ((this.DespliegaOfertaPorClientesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DespliegaOfertaPorClientesCompleted(this, new DespliegaOfertaPorClientesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// cod_Agrupacion is an int, so the request carries an XML integer rather than free text.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DespliegaClientesPorAgrupacion", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DespliegaClientesPorAgrupacion(int cod_Agrupacion) {
            // Boxes the int into the single-element argument array.
            object[] results = this.Invoke("DespliegaClientesPorAgrupacion", new object[] {
                        cod_Agrupacion});
            return ((string)(results[0]));
        }

        public void DespliegaClientesPorAgrupacionAsync(int cod_Agrupacion) {
            this.DespliegaClientesPorAgrupacionAsync(cod_Agrupacion, null);
        }

        /// <summary>
        /// Starts the call without blocking. The caller state comes back unchanged in the event
        /// args.
        /// </summary>
        public void DespliegaClientesPorAgrupacionAsync(int cod_Agrupacion, object userState) {
            if ((this.DespliegaClientesPorAgrupacionOperationCompleted == null)) {
                this.DespliegaClientesPorAgrupacionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDespliegaClientesPorAgrupacionOperationCompleted);
            }
            this.InvokeAsync("DespliegaClientesPorAgrupacion", new object[] {
                        cod_Agrupacion}, this.DespliegaClientesPorAgrupacionOperationCompleted, userState);
        }

        /// <summary>
        /// Wraps the completion for DespliegaClientesPorAgrupacionCompleted.
        /// </summary>
        private void OnDespliegaClientesPorAgrupacionOperationCompleted(object arg) {
            if ((this.DespliegaClientesPorAgrupacionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DespliegaClientesPorAgrupacionCompleted(this, new DespliegaClientesPorAgrupacionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Takes the same single string identifier shape as EliminaOferta, but targets a separate
        /// server operation chosen by its own name and SOAPAction.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/EliminaAgrupacionClienteOferta", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string EliminaAgrupacionClienteOferta(string idOferta) {
            // The blocking call returns only after the server has processed the request or a fault
            // has been thrown.
            object[] results = this.Invoke("EliminaAgrupacionClienteOferta", new object[] {
                        idOferta});
            return ((string)(results[0]));
        }

        public void EliminaAgrupacionClienteOfertaAsync(string idOferta) {
            this.EliminaAgrupacionClienteOfertaAsync(idOferta, null);
        }

        /// <summary>
        /// Asynchronous form, with its own callback field so its completions are not mixed with
        /// EliminaOferta's.
        /// </summary>
        public void EliminaAgrupacionClienteOfertaAsync(string idOferta, object userState) {
            if ((this.EliminaAgrupacionClienteOfertaOperationCompleted == null)) {
                this.EliminaAgrupacionClienteOfertaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEliminaAgrupacionClienteOfertaOperationCompleted);
            }
            this.InvokeAsync("EliminaAgrupacionClienteOferta", new object[] {
                        idOferta}, this.EliminaAgrupacionClienteOfertaOperationCompleted, userState);
        }

        /// <summary>
        /// Raises EliminaAgrupacionClienteOfertaCompleted with the reply or error.
        /// </summary>
        private void OnEliminaAgrupacionClienteOfertaOperationCompleted(object arg) {
            if ((this.EliminaAgrupacionClienteOfertaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EliminaAgrupacionClienteOfertaCompleted(this, new EliminaAgrupacionClienteOfertaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Like GuardaOfertas, the payload is one escaped string, so the server must parse xmlEnvio
        /// itself.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GuardaAgrupacionClienteOfertas", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GuardaAgrupacionClienteOfertas(string xmlEnvio) {
            // Sends the single string and waits for the reply.
            object[] results = this.Invoke("GuardaAgrupacionClienteOfertas", new object[] {
                        xmlEnvio});
            return ((string)(results[0]));
        }

        public void GuardaAgrupacionClienteOfertasAsync(string xmlEnvio) {
            this.GuardaAgrupacionClienteOfertasAsync(xmlEnvio, null);
        }

        /// <summary>
        /// Same asynchronous pattern, and the caller's state is returned in the event args.
        /// </summary>
        public void GuardaAgrupacionClienteOfertasAsync(string xmlEnvio, object userState) {
            if ((this.GuardaAgrupacionClienteOfertasOperationCompleted == null)) {
                this.GuardaAgrupacionClienteOfertasOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGuardaAgrupacionClienteOfertasOperationCompleted);
            }
            this.InvokeAsync("GuardaAgrupacionClienteOfertas", new object[] {
                        xmlEnvio}, this.GuardaAgrupacionClienteOfertasOperationCompleted, userState);
        }

        /// <summary>
        /// Wraps the completion for GuardaAgrupacionClienteOfertasCompleted.
        /// </summary>
        private void OnGuardaAgrupacionClienteOfertasOperationCompleted(object arg) {
            if ((this.GuardaAgrupacionClienteOfertasCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GuardaAgrupacionClienteOfertasCompleted(this, new GuardaAgrupacionClienteOfertasCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// The operation name, the SOAPAction and the method name must match the server's operation
        /// character for character as written here. Any change on one side breaks the call.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DespleigaOfertaConFiltro", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DespleigaOfertaConFiltro(string xmlEnvio) {
            // The filter travels as one escaped string. The string reply is returned from index
            // zero.
            object[] results = this.Invoke("DespleigaOfertaConFiltro", new object[] {
                        xmlEnvio});
            return ((string)(results[0]));
        }

        public void DespleigaOfertaConFiltroAsync(string xmlEnvio) {
            this.DespleigaOfertaConFiltroAsync(xmlEnvio, null);
        }

        /// <summary>
        /// Asynchronous form. The name string passed to InvokeAsync must stay identical to the
        /// attribute's operation name.
        /// </summary>
        public void DespleigaOfertaConFiltroAsync(string xmlEnvio, object userState) {
            if ((this.DespleigaOfertaConFiltroOperationCompleted == null)) {
                this.DespleigaOfertaConFiltroOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDespleigaOfertaConFiltroOperationCompleted);
            }
            this.InvokeAsync("DespleigaOfertaConFiltro", new object[] {
                        xmlEnvio}, this.DespleigaOfertaConFiltroOperationCompleted, userState);
        }

        /// <summary>
        /// Raises DespleigaOfertaConFiltroCompleted when a handler exists.
        /// </summary>
        private void OnDespleigaOfertaConFiltroOperationCompleted(object arg) {
            if ((this.DespleigaOfertaConFiltroCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DespleigaOfertaConFiltroCompleted(this, new DespleigaOfertaConFiltroCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Takes one escaped string payload, sent as the only child element.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/EliminaPrecios", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string EliminaPrecios(string xmlEnvio) {
            // Blocks for the reply, and a fault becomes an exception.
            object[] results = this.Invoke("EliminaPrecios", new object[] {
                        xmlEnvio});
            return ((string)(results[0]));
        }

        public void EliminaPreciosAsync(string xmlEnvio) {
            this.EliminaPreciosAsync(xmlEnvio, null);
        }

        /// <summary>
        /// Starts the call without blocking and reuses the per-instance callback once created.
        /// </summary>
        public void EliminaPreciosAsync(string xmlEnvio, object userState) {
            if ((this.EliminaPreciosOperationCompleted == null)) {
                this.EliminaPreciosOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEliminaPreciosOperationCompleted);
            }
            this.InvokeAsync("EliminaPrecios", new object[] {
                        xmlEnvio}, this.EliminaPreciosOperationCompleted, userState);
        }

        /// <summary>
        /// Wraps the completion for EliminaPreciosCompleted.
        /// </summary>
        private void OnEliminaPreciosOperationCompleted(object arg) {
            if ((this.EliminaPreciosCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EliminaPreciosCompleted(this, new EliminaPreciosCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// The return attribute tells the serializer to read the response element as base64 text
        /// and decode it into bytes. The whole file is held in memory as one array.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/BajaArchivoConciliacion", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: global::System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] BajaArchivoConciliacion(string fileName) {
            // Invoke reads the full reply before returning, so large files are buffered
            // completely. Memory use is roughly the decoded size plus the base64 text.
            object[] results = this.Invoke("BajaArchivoConciliacion", new object[] {
                        fileName});
            // Casts the decoded value at index zero to a byte array. An absent element leaves
            // null.
            return ((byte[])(results[0]));
        }

        public void BajaArchivoConciliacionAsync(string fileName) {
            this.BajaArchivoConciliacionAsync(fileName, null);
        }

        /// <summary>
        /// Asynchronous download. The bytes arrive later through the typed event args rather than
        /// as a return value.
        /// </summary>
        public void BajaArchivoConciliacionAsync(string fileName, object userState) {
            if ((this.BajaArchivoConciliacionOperationCompleted == null)) {
                this.BajaArchivoConciliacionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBajaArchivoConciliacionOperationCompleted);
            }
            this.InvokeAsync("BajaArchivoConciliacion", new object[] {
                        fileName}, this.BajaArchivoConciliacionOperationCompleted, userState);
        }

        /// <summary>
        /// Wraps the completion for BajaArchivoConciliacionCompleted, and the bytes stay inside the
        /// args' results until a handler reads them.
        /// </summary>
        private void OnBajaArchivoConciliacionOperationCompleted(object arg) {
            if ((this.BajaArchivoConciliacionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.BajaArchivoConciliacionCompleted(this, new BajaArchivoConciliacionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Same base64 decoding of the response as BajaArchivoConciliacion, for a separate server
        /// operation.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DownloadFile", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: global::System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] DownloadFile(string fileName) {
            // The file name is sent as text. Which files the server accepts is decided on the
            // server side, not here.
            object[] results = this.Invoke("DownloadFile", new object[] {
                        fileName});
            return ((byte[])(results[0]));
        }

        public void DownloadFileAsync(string fileName) {
            this.DownloadFileAsync(fileName, null);
        }

        /// <summary>
        /// Starts the download without blocking. The result reaches DownloadFileCompleted handlers.
        /// </summary>
        public void DownloadFileAsync(string fileName, object userState) {
            if ((this.DownloadFileOperationCompleted == null)) {
                this.DownloadFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDownloadFileOperationCompleted);
            }
            this.InvokeAsync("DownloadFile", new object[] {
                        fileName}, this.DownloadFileOperationCompleted, userState);
        }

        /// <summary>
        /// Raises DownloadFileCompleted with the decoded bytes or the error.
        /// </summary>
        private void OnDownloadFileOperationCompleted(object arg) {
            if ((this.DownloadFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DownloadFileCompleted(this, new DownloadFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// fs is marked base64Binary, so its bytes are base64-encoded into the request. This grows
        /// the body by about a third: for example, 3,000 bytes become 4,000 characters.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UploadFile", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UploadFile([global::System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] fs, string fileName) {
            // The content goes first and the name second, matching the signature. The whole array
            // is serialized into one in-memory request before sending.
            object[] results = this.Invoke("UploadFile", new object[] {
                        fs,
                        fileName});
            return ((string)(results[0]));
        }

        public void UploadFileAsync(byte[] fs, string fileName) {
            this.UploadFileAsync(fs, fileName, null);
        }

        /// <summary>
        /// Asynchronous upload. The caller must not change fs until completion, since the array is
        /// passed to the base class rather than duplicated here.
        /// </summary>
        public void UploadFileAsync(byte[] fs, string fileName, object userState) {
            if ((this.UploadFileOperationCompleted == null)) {
                this.UploadFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadFileOperationCompleted);
            }
            this.InvokeAsync("UploadFile", new object[] {
                        fs,
                        fileName}, this.UploadFileOperationCompleted, userState);
        }

        /// <summary>
        /// Wraps the completion for UploadFileCompleted.
        /// </summary>
        private void OnUploadFileOperationCompleted(object arg) {
            if ((this.UploadFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadFileCompleted(this, new UploadFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Unlike UploadFile, fs is sbyte[] and has no base64Binary attribute, so it is not sent as
        /// base64 text. The serializer's default form for signed-byte arrays applies, with each
        /// value from -128 to 127.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UploadFileAndroi", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UploadFileAndroi(sbyte[] fs, string fileName) {
            // Same argument order as UploadFile, content then name, but under this operation's own
            // name and SOAPAction.
            object[] results = this.Invoke("UploadFileAndroi", new object[] {
                        fs,
                        fileName});
            return ((string)(results[0]));
        }

        public void UploadFileAndroiAsync(sbyte[] fs, string fileName) {
            this.UploadFileAndroiAsync(fs, fileName, null);
        }

        /// <summary>
        /// Asynchronous form with its own callback field.
        /// </summary>
        public void UploadFileAndroiAsync(sbyte[] fs, string fileName, object userState) {
            if ((this.UploadFileAndroiOperationCompleted == null)) {
                this.UploadFileAndroiOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadFileAndroiOperationCompleted);
            }
            this.InvokeAsync("UploadFileAndroi", new object[] {
                        fs,
                        fileName}, this.UploadFileAndroiOperationCompleted, userState);
        }

        /// <summary>
        /// Raises UploadFileAndroiCompleted with the reply or error.
        /// </summary>
        private void OnUploadFileAndroiOperationCompleted(object arg) {
            if ((this.UploadFileAndroiCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadFileAndroiCompleted(this, new UploadFileAndroiCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Takes no parameters, so the request is an empty wrapper element named after the
        /// operation.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/pathserver", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string pathserver() {
            // An empty argument array matches the empty parameter list. The string reply is read
            // from index zero.
            object[] results = this.Invoke("pathserver", new object[0]);
            return ((string)(results[0]));
        }

        public void pathserverAsync() {
            this.pathserverAsync(null);
        }

        /// <summary>
        /// Starts the parameterless call without blocking.
        /// </summary>
        public void pathserverAsync(object userState) {
            if ((this.pathserverOperationCompleted == null)) {
                this.pathserverOperationCompleted = new System.Threading.SendOrPostCallback(this.OnpathserverOperationCompleted);
            }
            // Passes the same empty argument array, along with the callback and the caller state.
            this.InvokeAsync("pathserver", new object[0], this.pathserverOperationCompleted, userState);
        }

        /// <summary>
        /// Wraps the completion for pathserverCompleted.
        /// </summary>
        private void OnpathserverOperationCompleted(object arg) {
            if ((this.pathserverCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.pathserverCompleted(this, new pathserverCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Another parameterless operation. Only the name and SOAPAction tell it apart from
        /// pathserver on the wire.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DarClick", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DarClick() {
            // Sends an empty request element and blocks for the string reply.
            object[] results = this.Invoke("DarClick", new object[0]);
            return ((string)(results[0]));
        }

        public void DarClickAsync() {
            this.DarClickAsync(null);
        }

        /// <summary>
        /// Asynchronous form, using the same empty argument array.
        /// </summary>
        public void DarClickAsync(object userState) {
            if ((this.DarClickOperationCompleted == null)) {
                this.DarClickOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDarClickOperationCompleted);
            }
            this.InvokeAsync("DarClick", new object[0], this.DarClickOperationCompleted, userState);
        }

        /// <summary>
        /// Raises DarClickCompleted when a handler is attached.
        /// </summary>
        private void OnDarClickOperationCompleted(object arg) {
            if ((this.DarClickCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DarClickCompleted(this, new DarClickCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Twelve string parameters become twelve child elements in exactly this order. Because all
        /// are strings, swapping two at a call site compiles and sends the values under the wrong
        /// element names with no error here.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Robot_RegistroSucursal", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Robot_RegistroSucursal(string Id_Sucursal, string Desc_Sucursal, string Conexion, string Conexion_Dp, string Cod_Almacen, string Des_Almacen, string Id_Dep_Anterior, string Sede, string ListaDePrecio, string Version_Dp, string Des_sucu, string SAP) {
            // Each value is placed at the position of its parameter. Adding, removing or
            // reordering an entry must be matched in the signature and on the server.
            object[] results = this.Invoke("Robot_RegistroSucursal", new object[] {
                        Id_Sucursal,
                        Desc_Sucursal,
                        Conexion,
                        Conexion_Dp,
                        Cod_Almacen,
                        Des_Almacen,
                        Id_Dep_Anterior,
                        Sede,
                        ListaDePrecio,
                        Version_Dp,
                        Des_sucu,
                        SAP});
            return ((string)(results[0]));
        }

        /// <summary>
        /// Forwards all twelve values unchanged and adds a null caller state.
        /// </summary>
        public void Robot_RegistroSucursalAsync(string Id_Sucursal, string Desc_Sucursal, string Conexion, string Conexion_Dp, string Cod_Almacen, string Des_Almacen, string Id_Dep_Anterior, string Sede, string ListaDePrecio, string Version_Dp, string Des_sucu, string SAP) {
            this.Robot_RegistroSucursalAsync(Id_Sucursal, Desc_Sucursal, Conexion, Conexion_Dp, Cod_Almacen, Des_Almacen, Id_Dep_Anterior, Sede, ListaDePrecio, Version_Dp, Des_sucu, SAP, null);
        }

        /// <summary>
        /// Full asynchronous form. The caller state is the last argument after the twelve strings.
        /// </summary>
        public void Robot_RegistroSucursalAsync(string Id_Sucursal, string Desc_Sucursal, string Conexion, string Conexion_Dp, string Cod_Almacen, string Des_Almacen, string Id_Dep_Anterior, string Sede, string ListaDePrecio, string Version_Dp, string Des_sucu, string SAP, object userState) {
            // Creates the callback for Robot_RegistroSucursal once per instance and reuses it on
            // later asynchronous calls.
            if ((this.Robot_RegistroSucursalOperationCompleted == null)) {
                this.Robot_RegistroSucursalOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRobot_RegistroSucursalOperationCompleted);
            }
            // The argument order here must stay identical to the blocking method's array.
            this.InvokeAsync("Robot_RegistroSucursal", new object[] {
                        Id_Sucursal,
                        Desc_Sucursal,
                        Conexion,
                        Conexion_Dp,
                        Cod_Almacen,
                        Des_Almacen,
                        Id_Dep_Anterior,
                        Sede,
                        ListaDePrecio,
                        Version_Dp,
                        Des_sucu,
                        SAP}, this.Robot_RegistroSucursalOperationCompleted, userState);
        }
    }
}
#pragma warning restore 1591
