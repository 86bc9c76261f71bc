/*
 * Exposes remote SOAP operations as methods on AC_Service, most of them in a blocking form and an
 * event-based asynchronous form. A blocking method packs its arguments, in declared order, into an
 * object array and passes it with its own name to Invoke. Invoke serializes a wrapped literal
 * document request, sends it over HTTP and returns the reply's values, whose element 0 is cast to
 * string. An Async method creates the operation's SendOrPostCallback field on first use and passes
 * it to InvokeAsync. When that call ends, the matching On...OperationCompleted method repackages
 * the InvokeCompletedEventArgs into a typed args object and raises the operation's Completed event
 * if it has subscribers.
 */
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace LordaTor.TransferenciaPrueba
{
    public partial class AC_Service : SoapHttpClientProtocol
    {
        /// <summary>
        /// Receives the InvokeCompletedEventArgs for a finished Robot_RegistroSucursal call and
        /// raises it as the typed Robot_RegistroSucursalCompleted event, with this proxy as sender.
        /// </summary>
        private void OnRobot_RegistroSucursalOperationCompleted(object arg)
        {
            // With no subscriber, the reply and any Error it carries are dropped without notice,
            // and nothing else records them.
            if ((this.Robot_RegistroSucursalCompleted != null))
            {
                // The argument arrives as object because SendOrPostCallback takes object;
                // InvokeAsync supplies an InvokeCompletedEventArgs, and any other type would throw
                // InvalidCastException here.
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are copied across unchanged, so handlers
                // should check Error and Cancelled before reading the result.
                this.Robot_RegistroSucursalCompleted(this, new Robot_RegistroSucursalCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [SoapDocumentMethodAttribute("http://tempuri.org/Robot_RegistraExistenciaAlmacen", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string Robot_RegistraExistenciaAlmacen(string Cod_Almacen, string Tipo_Almacen)
        {
            // The string given to Invoke must equal this method's own name, because Invoke looks
            // up the SOAP metadata in the attribute above by that name; renaming one without the
            // other fails at run time. Values bind by position, so Cod_Almacen becomes the first
            // child element of the request wrapper and Tipo_Almacen the second.
            object[] results = this.Invoke("Robot_RegistraExistenciaAlmacen", new object[] {
                        Cod_Almacen,
                        Tipo_Almacen});
            // In the wrapped literal style the return value is element 0 of results. A SOAP fault
            // never reaches this line, because Invoke throws a SoapException instead.
            return ((string)(results[0]));
        }

        /// <remarks/>
        public void Robot_RegistraExistenciaAlmacenAsync(string Cod_Almacen, string Tipo_Almacen)
        {
            // Passes null as userState, so the completion handler sees null in UserState and
            // cannot tell overlapping calls of this operation apart by it.
            this.Robot_RegistraExistenciaAlmacenAsync(Cod_Almacen, Tipo_Almacen, null);
        }

        /// <remarks/>
        public void Robot_RegistraExistenciaAlmacenAsync(string Cod_Almacen, string Tipo_Almacen, object userState)
        {
            // The callback delegate is built once per proxy instance and reused by every later
            // async call of this operation, so each call does not allocate a new delegate.
            if ((this.Robot_RegistraExistenciaAlmacenOperationCompleted == null))
            {
                this.Robot_RegistraExistenciaAlmacenOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRobot_RegistraExistenciaAlmacenOperationCompleted);
            }
            // InvokeAsync returns at once. The reply or error arrives later through the stored
            // callback, which the event-based pattern posts to the synchronization context that
            // was current when this call began, so a UI caller gets its Completed event on the UI
            // thread.
            this.InvokeAsync("Robot_RegistraExistenciaAlmacen", new object[] {
                        Cod_Almacen,
                        Tipo_Almacen}, this.Robot_RegistraExistenciaAlmacenOperationCompleted, userState);
        }

        /// <summary>
        /// Turns the generic InvokeCompletedEventArgs into
        /// Robot_RegistraExistenciaAlmacenCompletedEventArgs, so handlers of this operation receive
        /// its own args type.
        /// </summary>
        private void OnRobot_RegistraExistenciaAlmacenOperationCompleted(object arg)
        {
            // The subscriber list is read only when the reply arrives, so a handler attached after
            // the call started still receives this result.
            if ((this.Robot_RegistraExistenciaAlmacenCompleted != null))
            {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                // UserState returns whatever object was given to the longer Async overload, or
                // null when the shorter one was used.
                this.Robot_RegistraExistenciaAlmacenCompleted(this, new Robot_RegistraExistenciaAlmacenCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [SoapDocumentMethodAttribute("http://tempuri.org/DP_ConsultarPAQParaActualizarDP", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string DP_ConsultarPAQParaActualizarDP()
        {
            // An operation without parameters still passes an empty array, so the request carries
            // a wrapper element with no children.
            object[] results = this.Invoke("DP_ConsultarPAQParaActualizarDP", new object[0]);
            // The string is returned as received, and this proxy does no parsing of its contents.
            return ((string)(results[0]));
        }

        /// <remarks/>
        public void DP_ConsultarPAQParaActualizarDPAsync()
        {
            // Delegates to the userState overload with null, so both forms share one code path and
            // one stored callback.
            this.DP_ConsultarPAQParaActualizarDPAsync(null);
        }

        /// <remarks/>
        public void DP_ConsultarPAQParaActualizarDPAsync(object userState)
        {
            // The DP_ConsultarPAQParaActualizarDPOperationCompleted field stays null until the
            // first async call of this operation, then keeps the same delegate.
            if ((this.DP_ConsultarPAQParaActualizarDPOperationCompleted == null))
            {
                this.DP_ConsultarPAQParaActualizarDPOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDP_ConsultarPAQParaActualizarDPOperationCompleted);
            }
            // The operation name passed here must match the blocking method's name for the same
            // reason as in Invoke: the SOAP metadata is found by that name.
            this.InvokeAsync("DP_ConsultarPAQParaActualizarDP", new object[0], this.DP_ConsultarPAQParaActualizarDPOperationCompleted, userState);
        }

        private void OnDP_ConsultarPAQParaActualizarDPOperationCompleted(object arg)
        {
            // With no handler attached, a finished DP_ConsultarPAQParaActualizarDP call, even a
            // failed one, has no visible effect.
            if ((this.DP_ConsultarPAQParaActualizarDPCompleted != null))
            {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                // Wraps the four values in DP_ConsultarPAQParaActualizarDPCompletedEventArgs, the
                // type handlers of DP_ConsultarPAQParaActualizarDPCompleted expect.
                this.DP_ConsultarPAQParaActualizarDPCompleted(this, new DP_ConsultarPAQParaActualizarDPCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [SoapDocumentMethodAttribute("http://tempuri.org/DP_ConsultarPAQParaActualizarDP2", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string DP_ConsultarPAQParaActualizarDP2(string listaPrecios, string CodSucursal)
        {
            // For example, a call with listaPrecios and CodSucursal builds a two-element array,
            // with index 0 for listaPrecios and index 1 for CodSucursal, matching the two child
            // elements of the wrapped request.
            object[] results = this.Invoke("DP_ConsultarPAQParaActualizarDP2", new object[] {
                        listaPrecios,
                        CodSucursal});
            // A null from the service passes through the string cast unchanged, so callers should
            // handle a null result.
            return ((string)(results[0]));
        }

        /// <remarks/>
        public void DP_ConsultarPAQParaActualizarDP2Async(string listaPrecios, string CodSucursal)
        {
            // The shorter overload adds only the null userState, so argument order stays the same
            // as in the blocking call.
            this.DP_ConsultarPAQParaActualizarDP2Async(listaPrecios, CodSucursal, null);
        }

        /// <remarks/>
        public void DP_ConsultarPAQParaActualizarDP2Async(string listaPrecios, string CodSucursal, object userState)
        {
            if ((this.DP_ConsultarPAQParaActualizarDP2OperationCompleted == null))
            {
                // Created once and kept in the field, so every async call of
                // DP_ConsultarPAQParaActualizarDP2 completes through the same method.
                this.DP_ConsultarPAQParaActualizarDP2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnDP_ConsultarPAQParaActualizarDP2OperationCompleted);
            }
            // The array order repeats the blocking overload, because InvokeAsync also binds by
            // position. Swapping the two values in either place would send each under the other's
            // element name.
            this.InvokeAsync("DP_ConsultarPAQParaActualizarDP2", new object[] {
                        listaPrecios,
                        CodSucursal}, this.DP_ConsultarPAQParaActualizarDP2OperationCompleted, userState);
        }

        private void OnDP_ConsultarPAQParaActualizarDP2OperationCompleted(object arg)
        {
            // The check only skips raising the event when no handler exists; the result is not
            // stored anywhere else.
            if ((this.DP_ConsultarPAQParaActualizarDP2Completed != null))
            {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                // The typed args carry Results unchanged, so the handler reads the same element 0
                // string the blocking method would return.
                this.DP_ConsultarPAQParaActualizarDP2Completed(this, new DP_ConsultarPAQParaActualizarDP2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [SoapDocumentMethodAttribute("http://tempuri.org/DP_ConsultarPAQParaActualizarDP3", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string DP_ConsultarPAQParaActualizarDP3(string listaPrecios, string CodSucursal, string fecha)
        {
            // Three values go into a three-element array: listaPrecios at 0, CodSucursal at 1 and
            // fecha at 2. fecha travels as a string, so this proxy applies no date format of its
            // own.
            object[] results = this.Invoke("DP_ConsultarPAQParaActualizarDP3", new object[] {
                        listaPrecios,
                        CodSucursal,
                        fecha});
            // The cast returns the first reply value, as in the other blocking methods.
            return ((string)(results[0]));
        }

        /// <remarks/>
        public void DP_ConsultarPAQParaActualizarDP3Async(string listaPrecios, string CodSucursal, string fecha)
        {
            // Forwards all three arguments in order with a null userState.
            this.DP_ConsultarPAQParaActualizarDP3Async(listaPrecios, CodSucursal, fecha, null);
        }

        /// <remarks/>
        public void DP_ConsultarPAQParaActualizarDP3Async(string listaPrecios, string CodSucursal, string fecha, object userState)
        {
            if ((this.DP_ConsultarPAQParaActualizarDP3OperationCompleted == null))
            {
                // The field keeps its first delegate for the life of the proxy instance, and later
                // calls skip this line.
                this.DP_ConsultarPAQParaActualizarDP3OperationCompleted = new System.Threading.SendOrPostCallback(this.OnDP_ConsultarPAQParaActualizarDP3OperationCompleted);
            }
            // The argument order must stay identical to the blocking overload, or the service
            // receives CodSucursal and fecha under each other's element names.
            this.InvokeAsync("DP_ConsultarPAQParaActualizarDP3", new object[] {
                        listaPrecios,
                        CodSucursal,
                        fecha}, this.DP_ConsultarPAQParaActualizarDP3OperationCompleted, userState);
        }

        private void OnDP_ConsultarPAQParaActualizarDP3OperationCompleted(object arg)
        {
            // The handler list is read when the reply is delivered, not when the call starts.
            if ((this.DP_ConsultarPAQParaActualizarDP3Completed != null))
            {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                // Error holds any exception from the call, including a SOAP fault, instead of it
                // being thrown as it would be in the blocking form.
                this.DP_ConsultarPAQParaActualizarDP3Completed(this, new DP_ConsultarPAQParaActualizarDP3CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [SoapDocumentMethodAttribute("http://tempuri.org/DP_RevisarVersion", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string DP_RevisarVersion()
        {
            // A parameterless call: the empty array still has to be supplied, and the reply's
            // return value comes back in results.
            object[] results = this.Invoke("DP_RevisarVersion", new object[0]);
            // The version information is returned as a plain string, and any comparison is left to
            // the caller.
            return ((string)(results[0]));
        }

        /// <remarks/>
        public void DP_RevisarVersionAsync()
        {
            // Passes a null userState, so completions of overlapping DP_RevisarVersion calls all
            // report null in UserState.
            this.DP_RevisarVersionAsync(null);
        }

        /// <remarks/>
        public void DP_RevisarVersionAsync(object userState)
        {
            if ((this.DP_RevisarVersionOperationCompleted == null))
            {
                // The lazy set-up means the first async call pays for the delegate and later calls
                // reuse it.
                this.DP_RevisarVersionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDP_RevisarVersionOperationCompleted);
            }
            this.InvokeAsync("DP_RevisarVersion", new object[0], this.DP_RevisarVersionOperationCompleted, userState);
        }

        private void OnDP_RevisarVersionOperationCompleted(object arg)
        {
            // With no subscriber, the DP_RevisarVersion result is discarded.
            if ((this.DP_RevisarVersionCompleted != null))
            {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.DP_RevisarVersionCompleted(this, new DP_RevisarVersionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [SoapDocumentMethodAttribute("http://tempuri.org/DP_RevisarVersion_MSG", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string DP_RevisarVersion_MSG()
        {
            // Shares the parameterless shape of DP_RevisarVersion but is a separate operation,
            // told apart only by the name string and the SOAP action in its attribute.
            object[] results = this.Invoke("DP_RevisarVersion_MSG", new object[0]);
            return ((string)(results[0]));
        }

        /// <remarks/>
        public void DP_RevisarVersion_MSGAsync()
        {
            // Routes through the userState overload, so there is one InvokeAsync call site for
            // this operation.
            this.DP_RevisarVersion_MSGAsync(null);
        }

        /// <remarks/>
        public void DP_RevisarVersion_MSGAsync(object userState)
        {
            if ((this.DP_RevisarVersion_MSGOperationCompleted == null))
            {
                this.DP_RevisarVersion_MSGOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDP_RevisarVersion_MSGOperationCompleted);
            }
            // The stored callback is passed every time, so the completion always runs
            // OnDP_RevisarVersion_MSGOperationCompleted.
            this.InvokeAsync("DP_RevisarVersion_MSG", new object[0], this.DP_RevisarVersion_MSGOperationCompleted, userState);
        }

        private void OnDP_RevisarVersion_MSGOperationCompleted(object arg)
        {
            // Only raises DP_RevisarVersion_MSGCompleted if at least one handler is attached.
            if ((this.DP_RevisarVersion_MSGCompleted != null))
            {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.DP_RevisarVersion_MSGCompleted(this, new DP_RevisarVersion_MSGCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [SoapDocumentMethodAttribute("http://tempuri.org/DP_Centralizar", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string DP_Centralizar()
        {
            // Sends an empty request for DP_Centralizar. Any work done is on the service side, and
            // this proxy only returns its string reply.
            object[] results = this.Invoke("DP_Centralizar", new object[0]);
            return ((string)(results[0]));
        }

        /// <remarks/>
        public void DP_CentralizarAsync()
        {
            // Delegates with null userState, as the other short Async overloads do.
            this.DP_CentralizarAsync(null);
        }

        /// <remarks/>
        public void DP_CentralizarAsync(object userState)
        {
            if ((this.DP_CentralizarOperationCompleted == null))
            {
                // Same one-time delegate creation, keyed to this operation's own field so it never
                // mixes with another operation's callback.
                this.DP_CentralizarOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDP_CentralizarOperationCompleted);
            }
            this.InvokeAsync("DP_Centralizar", new object[0], this.DP_CentralizarOperationCompleted, userState);
        }

        private void OnDP_CentralizarOperationCompleted(object arg)
        {
            // A failed or cancelled DP_Centralizar call is silent unless a handler is attached
            // here.
            if ((this.DP_CentralizarCompleted != null))
            {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.DP_CentralizarCompleted(this, new DP_CentralizarCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [SoapDocumentMethodAttribute("http://tempuri.org/DP_RegistraNombrePAQ_AC", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string DP_RegistraNombrePAQ_AC(string NombrePAQ, string Fecha, string Conexion, string Sucursal)
        {
            // Four values in the order NombrePAQ, Fecha, Conexion, Sucursal, at indexes 0 to 3.
            // The service sees them as four child elements in that order, and all of them are
            // plain strings.
            object[] results = this.Invoke("DP_RegistraNombrePAQ_AC", new object[] {
                        NombrePAQ,
                        Fecha,
                        Conexion,
                        Sucursal});
            // Returns element 0 of the reply, the operation's only declared return value.
            return ((string)(results[0]));
        }

        /// <remarks/>
        public void DP_RegistraNombrePAQ_ACAsync(string NombrePAQ, string Fecha, string Conexion, string Sucursal)
        {
            // Keeps the four-argument order and appends a null userState.
            this.DP_RegistraNombrePAQ_ACAsync(NombrePAQ, Fecha, Conexion, Sucursal, null);
        }

        /// <remarks/>
        public void DP_RegistraNombrePAQ_ACAsync(string NombrePAQ, string Fecha, string Conexion, string Sucursal, object userState)
        {
            if ((this.DP_RegistraNombrePAQ_ACOperationCompleted == null))
            {
                this.DP_RegistraNombrePAQ_ACOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDP_RegistraNombrePAQ_ACOperationCompleted);
            }
            // Must list the four values in the same order as the blocking method, because
            // InvokeAsync binds by position like Invoke.
            this.InvokeAsync("DP_RegistraNombrePAQ_AC", new object[] {
                        NombrePAQ,
                        Fecha,
                        Conexion,
                        Sucursal}, this.DP_RegistraNombrePAQ_ACOperationCompleted, userState);
        }

        private void OnDP_RegistraNombrePAQ_ACOperationCompleted(object arg)
        {
            // Handlers attached after the call started still receive its completion, since the
            // list is read here.
            if ((this.DP_RegistraNombrePAQ_ACCompleted != null))
            {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.DP_RegistraNombrePAQ_ACCompleted(this, new DP_RegistraNombrePAQ_ACCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [SoapDocumentMethodAttribute("http://tempuri.org/DP_RegistraNombrePAQ_AC2", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string DP_RegistraNombrePAQ_AC2(string NombrePAQ, string Fecha, string Conexion, string Sucursal)
        {
            // Has the same signature as DP_RegistraNombrePAQ_AC but targets a different operation;
            // only the name string and SOAP action select it, so copying a call between these
            // methods must change both.
            object[] results = this.Invoke("DP_RegistraNombrePAQ_AC2", new object[] {
                        NombrePAQ,
                        Fecha,
                        Conexion,
                        Sucursal});
            return ((string)(results[0]));
        }

        /// <remarks/>
        public void DP_RegistraNombrePAQ_AC2Async(string NombrePAQ, string Fecha, string Conexion, string Sucursal)
        {
            // Adds the null userState and forwards the four arguments unchanged.
            this.DP_RegistraNombrePAQ_AC2Async(NombrePAQ, Fecha, Conexion, Sucursal, null);
        }

        /// <remarks/>
        public void DP_RegistraNombrePAQ_AC2Async(string NombrePAQ, string Fecha, string Conexion, string Sucursal, object userState)
        {
            if ((this.DP_RegistraNombrePAQ_AC2OperationCompleted == null))
            {
                this.DP_RegistraNombrePAQ_AC2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnDP_RegistraNombrePAQ_AC2OperationCompleted);
            }
            // The operation name here must match the blocking method name DP_RegistraNombrePAQ_AC2
            // exactly, or the metadata lookup fails.
            this.InvokeAsync("DP_RegistraNombrePAQ_AC2", new object[] {
                        NombrePAQ,
                        Fecha,
                        Conexion,
                        Sucursal}, this.DP_RegistraNombrePAQ_AC2OperationCompleted, userState);
        }

        private void OnDP_RegistraNombrePAQ_AC2OperationCompleted(object arg)
        {
            // Guards against raising the event with no handler attached.
            if ((this.DP_RegistraNombrePAQ_AC2Completed != null))
            {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.DP_RegistraNombrePAQ_AC2Completed(this, new DP_RegistraNombrePAQ_AC2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [SoapDocumentMethodAttribute("http://tempuri.org/ValidaNombrePaq", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string ValidaNombrePaq(string NombrePAQ)
        {
            // Even a single argument must be wrapped in an array; NombrePAQ becomes the only child
            // element of the request.
            object[] results = this.Invoke("ValidaNombrePaq", new object[] {
                        NombrePAQ});
            // The validation result comes back as a string, and this proxy does not interpret it.
            return ((string)(results[0]));
        }

        /// <remarks/>
        public void ValidaNombrePaqAsync(string NombrePAQ)
        {
            // Forwards NombrePAQ with a null userState.
            this.ValidaNombrePaqAsync(NombrePAQ, null);
        }

        /// <remarks/>
        public void ValidaNombrePaqAsync(string NombrePAQ, object userState)
        {
            if ((this.ValidaNombrePaqOperationCompleted == null))
            {
                this.ValidaNombrePaqOperationCompleted = new System.Threading.SendOrPostCallback(this.OnValidaNombrePaqOperationCompleted);
            }
            // The one-element array and the stored callback are passed together; the reply arrives
            // through OnValidaNombrePaqOperationCompleted.
            this.InvokeAsync("ValidaNombrePaq", new object[] {
                        NombrePAQ}, this.ValidaNombrePaqOperationCompleted, userState);
        }

        private void OnValidaNombrePaqOperationCompleted(object arg)
        {
            // A ValidaNombrePaq reply with no handler attached is dropped.
            if ((this.ValidaNombrePaqCompleted != null))
            {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.ValidaNombrePaqCompleted(this, new ValidaNombrePaqCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [SoapDocumentMethodAttribute("http://tempuri.org/DP_RegistraNombrePAQ_AC3", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string DP_RegistraNombrePAQ_AC3(string NombrePAQ, string Fecha, string Conexion, string Sucursal)
        {
            // The third operation with this four-string shape; the name string and SOAP action are
            // what select DP_RegistraNombrePAQ_AC3 on the service.
            object[] results = this.Invoke("DP_RegistraNombrePAQ_AC3", new object[] {
                        NombrePAQ,
                        Fecha,
                        Conexion,
                        Sucursal});
            return ((string)(results[0]));
        }

        /// <remarks/>
        public void DP_RegistraNombrePAQ_AC3Async(string NombrePAQ, string Fecha, string Conexion, string Sucursal)
        {
            // Keeps the order NombrePAQ, Fecha, Conexion, Sucursal and adds null as userState.
            this.DP_RegistraNombrePAQ_AC3Async(NombrePAQ, Fecha, Conexion, Sucursal, null);
        }

        /// <remarks/>
        public void DP_RegistraNombrePAQ_AC3Async(string NombrePAQ, string Fecha, string Conexion, string Sucursal, object userState)
        {
            if ((this.DP_RegistraNombrePAQ_AC3OperationCompleted == null))
            {
                this.DP_RegistraNombrePAQ_AC3OperationCompleted = new System.Threading.SendOrPostCallback(this.OnDP_RegistraNombrePAQ_AC3OperationCompleted);
            }
            // The array order matches the blocking overload, so a value sent here lands in the
            // same element as in a blocking call.
            this.InvokeAsync("DP_RegistraNombrePAQ_AC3", new object[] {
                        NombrePAQ,
                        Fecha,
                        Conexion,
                        Sucursal}, this.DP_RegistraNombrePAQ_AC3OperationCompleted, userState);
        }

        private void OnDP_RegistraNombrePAQ_AC3OperationCompleted(object arg)
        {
            // Raises DP_RegistraNombrePAQ_AC3Completed only when a handler exists.
            if ((this.DP_RegistraNombrePAQ_AC3Completed != null))
            {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.DP_RegistraNombrePAQ_AC3Completed(this, new DP_RegistraNombrePAQ_AC3CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [SoapDocumentMethodAttribute("http://tempuri.org/Robot_RegistraClientePublico_AC", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string Robot_RegistraClientePublico_AC(string Cod_Cliente, string Cod_Lista)
        {
            // Cod_Cliente goes at index 0 and Cod_Lista at index 1, matching the parameter order.
            object[] results = this.Invoke("Robot_RegistraClientePublico_AC", new object[] {
                        Cod_Cliente,
                        Cod_Lista});
            return ((string)(results[0]));
        }

        /// <remarks/>
        public void Robot_RegistraClientePublico_ACAsync(string Cod_Cliente, string Cod_Lista)
        {
            // The shorter overload differs only by supplying null for userState.
            this.Robot_RegistraClientePublico_ACAsync(Cod_Cliente, Cod_Lista, null);
        }

        /// <remarks/>
        public void Robot_RegistraClientePublico_ACAsync(string Cod_Cliente, string Cod_Lista, object userState)
        {
            if ((this.Robot_RegistraClientePublico_ACOperationCompleted == null))
            {
                this.Robot_RegistraClientePublico_ACOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRobot_RegistraClientePublico_ACOperationCompleted);
            }
            // Uses the cached callback, so every completion of this operation goes through
            // OnRobot_RegistraClientePublico_ACOperationCompleted.
            this.InvokeAsync("Robot_RegistraClientePublico_AC", new object[] {
                        Cod_Cliente,
                        Cod_Lista}, this.Robot_RegistraClientePublico_ACOperationCompleted, userState);
        }

        private void OnRobot_RegistraClientePublico_ACOperationCompleted(object arg)
        {
            // With no subscriber the reply is not kept, so a caller that needs it must attach a
            // handler before the reply arrives.
            if ((this.Robot_RegistraClientePublico_ACCompleted != null))
            {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.Robot_RegistraClientePublico_ACCompleted(this, new Robot_RegistraClientePublico_ACCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [SoapDocumentMethodAttribute("http://tempuri.org/DP_RevisaEstatusDeDP", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string DP_RevisaEstatusDeDP(string IDSucursal)
        {
            // IDSucursal is the only element of the request. The status comes back as a string,
            // and reading it is left to the caller.
            object[] results = this.Invoke("DP_RevisaEstatusDeDP", new object[] {
                        IDSucursal});
            return ((string)(results[0]));
        }

        /// <remarks/>
        public void DP_RevisaEstatusDeDPAsync(string IDSucursal)
        {
            // Forwards IDSucursal with null userState.
            this.DP_RevisaEstatusDeDPAsync(IDSucursal, null);
        }

        /// <remarks/>
        public void DP_RevisaEstatusDeDPAsync(string IDSucursal, object userState)
        {
            if ((this.DP_RevisaEstatusDeDPOperationCompleted == null))
            {
                this.DP_RevisaEstatusDeDPOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDP_RevisaEstatusDeDPOperationCompleted);
            }
            // Starts the call without blocking; the status arrives later through
            // DP_RevisaEstatusDeDPCompleted.
            this.InvokeAsync("DP_RevisaEstatusDeDP", new object[] {
                        IDSucursal}, this.DP_RevisaEstatusDeDPOperationCompleted, userState);
        }

        private void OnDP_RevisaEstatusDeDPOperationCompleted(object arg)
        {
            // Skips raising the event when nothing is attached.
            if ((this.DP_RevisaEstatusDeDPCompleted != null))
            {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.DP_RevisaEstatusDeDPCompleted(this, new DP_RevisaEstatusDeDPCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [SoapDocumentMethodAttribute("http://tempuri.org/Test_ConexionBD", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string Test_ConexionBD()
        {
            // A parameterless round trip to the service. Because a fault or transport failure
            // throws from Invoke, reaching the return line means a reply was received.
            object[] results = this.Invoke("Test_ConexionBD", new object[0]);
            return ((string)(results[0]));
        }

        /// <remarks/>
        public void Test_ConexionBDAsync()
        {
            // Delegates with a null userState.
            this.Test_ConexionBDAsync(null);
        }

        /// <remarks/>
        public void Test_ConexionBDAsync(object userState)
        {
            if ((this.Test_ConexionBDOperationCompleted == null))
            {
                this.Test_ConexionBDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTest_ConexionBDOperationCompleted);
            }
            // The async form reports a failed connection through Error in the completed args, not
            // through an exception thrown to the caller.
            this.InvokeAsync("Test_ConexionBD", new object[0], this.Test_ConexionBDOperationCompleted, userState);
        }

        private void OnTest_ConexionBDOperationCompleted(object arg)
        {
            // With no handler, a Test_ConexionBD failure reported in Error is not seen by anyone.
            if ((this.Test_ConexionBDCompleted != null))
            {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.Test_ConexionBDCompleted(this, new Test_ConexionBDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [SoapDocumentMethodAttribute("http://tempuri.org/Test_ConexionBD_MSG", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string Test_ConexionBD_MSG()
        {
            // A separate parameterless operation from Test_ConexionBD, selected by its own name
            // string and SOAP action.
            object[] results = this.Invoke("Test_ConexionBD_MSG", new object[0]);
            return ((string)(results[0]));
        }

        /// <remarks/>
        public void Test_ConexionBD_MSGAsync()
        {
            // Forwards to the userState overload with null.
            this.Test_ConexionBD_MSGAsync(null);
        }

        /// <remarks/>
        public void Test_ConexionBD_MSGAsync(object userState)
        {
            if ((this.Test_ConexionBD_MSGOperationCompleted == null))
            {
                this.Test_ConexionBD_MSGOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTest_ConexionBD_MSGOperationCompleted);
            }
            // Passes the operation name, an empty array and the cached callback to InvokeAsync.
            this.InvokeAsync("Test_ConexionBD_MSG", new object[0], this.Test_ConexionBD_MSGOperationCompleted, userState);
        }

        private void OnTest_ConexionBD_MSGOperationCompleted(object arg)
        {
            if ((this.Test_ConexionBD_MSGCompleted != null))
            {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                // Copies the four completion values into Test_ConexionBD_MSGCompletedEventArgs for
                // the typed event.
                this.Test_ConexionBD_MSGCompleted(this, new Test_ConexionBD_MSGCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [SoapDocumentMethodAttribute("http://tempuri.org/ValidaUsuarios", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string ValidaUsuarios(string usuario, string password)
        {
            // usuario and password bind by position to the first and second child elements, so
            // their order in this array must follow the parameter list.
            object[] results = this.Invoke("ValidaUsuarios", new object[] {
                        usuario,
                        password});
            // The reply string is returned as received, and this proxy does not interpret it.
            return ((string)(results[0]));
        }

        /// <remarks/>
        public void ValidaUsuariosAsync(string usuario, string password)
        {
            // Supplies null as userState and keeps the argument order.
            this.ValidaUsuariosAsync(usuario, password, null);
        }

        /// <remarks/>
        public void ValidaUsuariosAsync(string usuario, string password, object userState)
        {
            if ((this.ValidaUsuariosOperationCompleted == null))
            {
                this.ValidaUsuariosOperationCompleted = new System.Threading.SendOrPostCallback(this.OnValidaUsuariosOperationCompleted);
            }
            // The two values must be in the same order as in the blocking overload, since binding
            // is positional here too.
            this.InvokeAsync("ValidaUsuarios", new object[] {
                        usuario,
                        password}, this.ValidaUsuariosOperationCompleted, userState);
        }

        private void OnValidaUsuariosOperationCompleted(object arg)
        {
            // Without a handler, the reply of an async ValidaUsuarios call is lost.
            if ((this.ValidaUsuariosCompleted != null))
            {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.ValidaUsuariosCompleted(this, new ValidaUsuariosCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [SoapDocumentMethodAttribute("http://tempuri.org/DespliegaLista", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string DespliegaLista(listas lista)
        {
            // The listas object is serialized by XmlSerializer as the single child element of the
            // wrapped request. If its type cannot be serialized, Invoke throws during
            // serialization.
            object[] results = this.Invoke("DespliegaLista", new object[] {
                        lista});
            // The reply is a string even though the request carries a structured object.
            return ((string)(results[0]));
        }

        /// <remarks/>
        public void DespliegaListaAsync(listas lista)
        {
            // Forwards the listas object with null userState.
            this.DespliegaListaAsync(lista, null);
        }

        /// <remarks/>
        public void DespliegaListaAsync(listas lista, object userState)
        {
            if ((this.DespliegaListaOperationCompleted == null))
            {
                this.DespliegaListaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDespliegaListaOperationCompleted);
            }
            // The listas object is serialized when the request is written, so it is read during
            // the call, not when InvokeAsync is started.
            this.InvokeAsync("DespliegaLista", new object[] {
                        lista}, this.DespliegaListaOperationCompleted, userState);
        }

        private void OnDespliegaListaOperationCompleted(object arg)
        {
            // Raises DespliegaListaCompleted only when a handler is attached.
            if ((this.DespliegaListaCompleted != null))
            {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.DespliegaListaCompleted(this, new DespliegaListaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [SoapDocumentMethodAttribute("http://tempuri.org/DespliegaUsuario", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string DespliegaUsuario(string id)
        {
            // id is passed as a string and becomes the single child element of the request.
            object[] results = this.Invoke("DespliegaUsuario", new object[] {
                        id});
            return ((string)(results[0]));
        }

        /// <remarks/>
        public void DespliegaUsuarioAsync(string id)
        {
            // Delegates with a null userState, so overlapping DespliegaUsuario calls all report
            // null in UserState.
            this.DespliegaUsuarioAsync(id, null);
        }

        /// <remarks/>
        public void DespliegaUsuarioAsync(string id, object userState)
        {
            if ((this.DespliegaUsuarioOperationCompleted == null))
            {
                this.DespliegaUsuarioOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDespliegaUsuarioOperationCompleted);
            }
            // Uses the cached callback, so the completion runs
            // OnDespliegaUsuarioOperationCompleted.
            this.InvokeAsync("DespliegaUsuario", new object[] {
                        id}, this.DespliegaUsuarioOperationCompleted, userState);
        }

        private void OnDespliegaUsuarioOperationCompleted(object arg)
        {
            // With no subscriber, the DespliegaUsuario reply is discarded.
            if ((this.DespliegaUsuarioCompleted != null))
            {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                // Hands the handlers DespliegaUsuarioCompletedEventArgs built from the same four
                // values as every other completion method.
                this.DespliegaUsuarioCompleted(this, new DespliegaUsuarioCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
