using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Microsoft.Win32;

namespace SolroTro
{
    /// <summary>
    /// AutoDual has COM generate a dual class interface over the public members, so COM clients can
    /// call the operations on this class directly through late or early binding.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class Client: IClient
    {
        /// <summary>
        /// Starts at the HKLM root. loadDefaultValues replaces it with the opened subkey and then
        /// closes it, so after construction the field refers to a closed key and must not be read
        /// again.
        /// </summary>
        private RegistryKey Registro = Registry.LocalMachine;
        /// <summary>
        /// Subkey under HKLM that holds the Host, Port, Timeout, Version, Debug and Hardware values
        /// read by loadDefaultValues.
        /// </summary>
        private String RegistryRoot = @"SOFTWARE\BriveZo\Cliente";
        /// <summary>
        /// Read once per instance and sent in the REF_HARDWARE field of every request.
        /// </summary>
        private String ComputerName = Environment.GetEnvironmentVariable("COMPUTERNAME");
        /// <summary>
        /// Computed once when the instance is created and sent in the REF_IDENT field of every
        /// request.
        /// </summary>
        private String UniqueId = FingerPrint.Value();

        /// <summary>
        /// Empty until loadDefaultValues fills it. An empty host after loading leaves ConfOK false.
        /// </summary>
        private String RemoteHost = "";
        /// <summary>
        /// A port of 0 after loading, whether it was missing or non-numeric, leaves ConfOK false.
        /// </summary>
        private int RemotePort = 0;
        /// <summary>
        /// The 60000 ms default applies only if the registry read never reaches the Timeout value.
        /// Once the value is parsed, a missing or non-numeric value becomes 0 and fails the
        /// configuration check.
        /// </summary>
        private int RemoteTimeout = 60000;

        /// <summary>
        /// Endpoint that connect uses instead of the registry one, only when ClientVersion is 1 and
        /// the transaction type is in Hardware. The timeout is in milliseconds.
        /// </summary>
        private String LocalHost = "127.0.0.1";
        private int LocalPort = 21001;
        private int LocalTimeout = 50000;

        /// <summary>
        /// Parsed from the registry Version value. A value of 1 enables local routing in connect,
        /// and any value above 3 makes loadDefaultValues point the remote endpoint at the loopback
        /// address.
        /// </summary>
        private int ClientVersion = 0;
        private int DebugLevel = 0;

        /// <summary>
        /// Passed to setVer on every request this class builds.
        /// </summary>
        private int ISOVER = 60;
        /// <summary>
        /// Prefix for log lines so that entries from different instances can be told apart. The
        /// constructor replaces it with two digits and a trailing space.
        /// </summary>
        private String RandId = "00";
        /// <summary>
        /// Sent in the ENTRYMODE field by every request except activaTerminal, which declares an
        /// empty local of the same name.
        /// </summary>
        private String EntryMode = "001";

        /// <summary>
        /// Result of loadDefaultValues. While it is false, each messaging method returns 339 before
        /// any request is built or any socket is opened.
        /// </summary>
        private bool ConfOK = false;

        /// <summary>
        /// Codes that solicita treats as a lost reply. sendMessage produces 334, 335 and 336 for
        /// receive timeouts, other receive socket errors and other exceptions, and a server reply
        /// carrying one of them is handled the same way.
        /// </summary>
        List<int> CheckCode = new List<int>();
        /// <summary>
        /// Transaction types that connect routes to the local endpoint when ClientVersion is 1. It
        /// holds four defaults plus any codes from the registry Hardware value.
        /// </summary>
        List<int> Hardware = new List<int>();

        /// <summary>
        /// The order of steps matters. Logging is configured before the first LogInfo, and the
        /// Hardware defaults exist before loadDefaultValues so that its duplicate check compares
        /// registry codes against them.
        /// </summary>
        public Client()
        {
            Random random = new Random();
            // Next(1, 99) returns a value from 1 to 98. For example, 7 becomes "07 " and 42
            // becomes "42 ", and the space separates the id from the log text.
            RandId = random.Next(1, 99).ToString().PadLeft(2, '0') + " ";

            // Log entries go to the file configured by the next two calls rather than to the event
            // log.
            LogClass.EnableEventLog = false;
            //Habilitamos el log en el disco C
            LogClass.setLogDrive("C");

            LogClass.setNameFile("RECliente.txt");
            // The first log entry of each instance records the library version under this
            // instance's RandId.
            LogClass.LogInfo(RandId, "Library Version " + RELibrary.Ver);
            
            // Defaults are added before the registry is read, so a registry code equal to a
            // default is skipped rather than added twice.
            loadDefaultHardware();
            loadCheckCodes();
            // Cargar Configuracion desde el registro de windows
            ConfOK = loadDefaultValues();
        }

        /// <summary>
        /// Returns true only when Port and Timeout are positive and Host is non-empty, checked
        /// after the version override. A missing subkey, failed checks or any exception are logged
        /// and give false. The method runs once, from the constructor.
        /// </summary>
        private bool loadDefaultValues()
        {
            String HardwareCodes = "";

            try
            {
                // OpenSubKey with only a name opens the key read-only and returns null when the
                // key is absent, which is handled next.
                Registro = Registro.OpenSubKey(RegistryRoot);
                if (Registro == null)
                {
                    LogClass.LogError(RandId, "Configuration", "Parametros de configuracion no encontrados");
                    return false;
                }

                RemoteHost = Library.getRegistryValue(Registro, "Host");
                // TryParse writes 0 when parsing fails, so an absent or non-numeric value replaces
                // the field's default. For example, a missing Port leaves RemotePort at 0 and the
                // final check fails.
                int.TryParse(Library.getRegistryValue(Registro, "Port"), out RemotePort);
                int.TryParse(Library.getRegistryValue(Registro, "Timeout"), out RemoteTimeout);
                // Parsed before the override below, which depends on it.
                int.TryParse(Library.getRegistryValue(Registro, "Version"), out ClientVersion);
                int.TryParse(Library.getRegistryValue(Registro, "Debug"), out DebugLevel);

                // Kept as text until the key is closed, then split below.
                HardwareCodes = Library.getRegistryValue(Registro, "Hardware");


                // The key is closed before the values are processed, so everything needed from the
                // registry must already be read at this point.
                Registro.Close();

                // Any Version above 3 discards the registry Host and Port and adds 10000 ms to the
                // timeout. A Timeout of 60000 becomes 70000, and a missing Timeout (parsed as 0)
                // becomes 10000, which still passes the check below.
                if (ClientVersion > 3)
                {
                    RemoteHost = "127.0.0.1";
                    RemotePort = 21001;
                    RemoteTimeout = RemoteTimeout + 10000;
                }

                // The value is a comma-separated list of extra transaction types. For example,
                // "5,abc,127,0" adds only 5: "abc" parses to 0, zero is skipped, and 127 is
                // already a default.
                if (!String.IsNullOrEmpty(HardwareCodes))
                {
                    String[] tmp = HardwareCodes.Split(',');
                    foreach (String t in tmp)
                    {
                        int tipo = 0;
                        int.TryParse(t, out tipo);
                        // Only positive codes are kept, so empty entries between commas and
                        // unparseable text are dropped silently.
                        if (tipo > 0)
                        {
                            if (!Hardware.Contains(tipo))
                            {
                                Hardware.Add(tipo);
                            }
                        }
                    }
                }

                
                // All three conditions must hold for ConfOK to become true. The log line records
                // the endpoint actually in effect, including the override.
                if ((RemotePort > 0) && (RemoteTimeout > 0) && (RemoteHost.Length > 0))
                {
                    LogClass.LogInfo(RandId, "Host: " + RemoteHost + " Puerto: " + RemotePort + " Timeout: " + RemoteTimeout);
                    return true;
                }
                // Reaching this line means the key was read but a value failed the check, and the
                // method falls through to return false.
                LogClass.LogError(RandId, "Configuration", "No existen parametros de conexion");
            }
            catch (Exception x)
            {
                // Any exception while opening, reading or parsing is logged with its message and
                // treated as missing configuration.
                LogClass.LogError(RandId, "Configuration", "Error " + x.Message);
                return false;
            }

            return false;
        }

        /// <summary>
        /// Filled once from the constructor. solicita looks up its reply code here, both after the
        /// first send and after the retry.
        /// </summary>
        private void loadCheckCodes()
        {
            CheckCode.Add(334); //Timeout    
            CheckCode.Add(335); //Generico
            CheckCode.Add(336); //Exception
        }

        /// <summary>
        /// Base set of transaction types routed locally when ClientVersion is 1. loadDefaultValues
        /// may append more to it afterwards.
        /// </summary>
        private void loadDefaultHardware()
        {
            Hardware.Add(127);
            Hardware.Add(128);
            Hardware.Add(129);
            Hardware.Add(130);

        }

        /// <summary>
        /// Método para regresar "Say Hello"
        /// </summary>
        /// <returns></returns>
        public string Hello()
        {
            // Returns a constant without checking ConfOK and without using the network.
            return "Say Hello";
        }

        /// <summary>
        /// Método que devuelve la versión de la DLL
        /// </summary>
        public string Version
        {
            // Taken from RELibrary. Every request also sends it in the REF_VERSION field.
            get { return RELibrary.Ver; }
        }

        /// <summary>
        /// Método que devuelve la revisión de la DLL
        /// </summary>
        public string Revision
        {
            // Taken from RELibrary. Every request also sends it in the REF_REVISION field.
            get { return RELibrary.Rev; }
        }

        /// <summary>
        /// Sends a type 800 message with the identity fields of the terminal and returns the code
        /// from the reply. It can also return 339 or 340 before sending, or a code from 326 to 338
        /// produced by sendMessage. MsgRespuesta receives the reply's description.
        /// </summary>
        public int echo(int Comercio, string sSucursal, int Corresponsal, string sCaja, string sCodigo, out String MsgRespuesta)
        {
            int CodigoRespuesta = 300;
            // An out parameter must be assigned on every path. "Default" is replaced on every path
            // that returns.
            MsgRespuesta = "Default";

            LogClass.LogInfo(RandId, "Echo Request");
            if (!ConfOK)
            {
                LogClass.LogError(RandId, "echo", "No se logro cargar la configuracion de conexión");
                MsgRespuesta = "No se puede establecer conexion con el servidor. Por favor verifique su configuracion.";
                return 339; //No existe conexion con el servidor
            }

            string Caja = "";
            string Sucursal = "";
            string Codigo = "";
            try
            {
                // Calling Trim on a null argument throws. The catch turns that, or any exception
                // from RegularizeString, into 340 before any message is built.
                Caja = Library.RegularizeString(sCaja.Trim());
                Sucursal = Library.RegularizeString(sSucursal.Trim());
                Codigo = Library.RegularizeString(sCodigo.Trim());
            }
            catch (Exception x)
            {
                LogClass.LogError(RandId, "echo", x.Message);
                MsgRespuesta = "Parámetros Inválidos, por favor verifique.";
                return 340;
            }

            // With this type, sendMessage accepts only a reply of type 810.
            int MsgType = 800;

            // Used only for SYSTRACE, which gets a value from 10 to 9999. sendMessage rejects a
            // reply whose SYSTRACE differs from the one sent.
            Random random = new Random();

            ISO8583Msg requestMessage = new ISO8583Msg(Encoding.UTF8);
            ISO8583Msg responseMessage = new ISO8583Msg(Encoding.UTF8);

            // The header values (version ISOVER, indicator 2, origin 4, destination 0) are the
            // same in every request this class builds.
            requestMessage.setVer(ISOVER);
            requestMessage.setMsgIndicator(2);
            requestMessage.setOriginEntity(4);
            requestMessage.setDestinationEntity(0);
            requestMessage.setMsgType(MsgType);

            // Ten digits for month, day, hour, minute and second in local time, with no year.
            requestMessage.setISOField((int)ISO.FECHAHORA, DateTime.Now.ToString("MMddHHmmss"), false);
            requestMessage.setISOField((int)ISO.SYSTRACE, random.Next(10, 10000).ToString(), false);
            requestMessage.setISOField((int)ISO.ENTRYMODE, EntryMode, false);
            // Codigo, Caja and Sucursal hold the normalized strings, not the raw parameters.
            requestMessage.setISOField((int)ISO.CODIGO_ESTABLECIMIENTO, Codigo, false);
            requestMessage.setISOField((int)ISO.CORRESPONSAL, Corresponsal, false);
            requestMessage.setISOField((int)ISO.COMERCIO, Comercio, false);
            requestMessage.setISOField((int)ISO.CAJA, Caja, false);
            requestMessage.setISOField((int)ISO.SUCURSAL, Sucursal, false);
            requestMessage.setISOField((int)ISO.REF_VERSION, Version, false);
            requestMessage.setISOField((int)ISO.REF_REVISION, Revision, false);
            // The identity fields at the end are sent by every operation in this class.
            requestMessage.setISOField((int)ISO.REF_IDENT, UniqueId, false);
            requestMessage.setISOField((int)ISO.REF_HARDWARE, ComputerName, false);
            // Among the shown requests, only echo sets NII, and it always sends "301".
            requestMessage.setISOField((int)ISO.NII, "301", false);
            // sendMessage never throws for send or receive failures. They come back as a copy of
            // this request with a code in RESPONSE.
            responseMessage = sendMessage(requestMessage);

            // Works the same for a real reply and for the error copy built by sendMessage, so a
            // connection failure surfaces here as a code such as 326.
            CodigoRespuesta = responseMessage.CodigoRespuesta;
            MsgRespuesta = responseMessage.DescRespuesta;

            LogClass.LogInfo(RandId, "Echo Response: " + CodigoRespuesta + ":" + MsgRespuesta);
            return CodigoRespuesta;
        }

        /// <summary>
        /// Wraps the out-parameter form and fills only the code and the message of the DRespuesta.
        /// </summary>
        public DRespuesta echo(int Comercio, string sSucursal, int Corresponsal, string sCaja, string sCodigo)
        {
            DRespuesta Respuesta = new DRespuesta();
            String MsgRespuesta = String.Empty;
            int CodigoRespuesta = echo(Comercio, sSucursal, Corresponsal, sCaja, sCodigo, out MsgRespuesta);
            Respuesta.CodigoRespuesta = CodigoRespuesta;
            Respuesta.MsgRespuesta = MsgRespuesta;
            return Respuesta;
        }

        /// <summary>
        /// Same as the other wrapper, with values taken from a DSolicitud. A null Solicitud throws
        /// here instead of producing 340, because its properties are read outside any try.
        /// </summary>
        public DRespuesta echo(DSolicitud Solicitud)
        {
            DRespuesta Respuesta = new DRespuesta();
            String MsgRespuesta = String.Empty;
            int CodigoRespuesta = echo(Solicitud.Comercio, Solicitud.Sucursal, Solicitud.Corresponsal, Solicitud.Caja, Solicitud.Codigo,
                                        out MsgRespuesta);
            Respuesta.CodigoRespuesta = CodigoRespuesta;
            Respuesta.MsgRespuesta = MsgRespuesta;
            return Respuesta;
        }

        /// <summary>
        /// Builds a type 240 message with the same fields as echo plus the given Folio and without
        /// NII. The reply must be type 250. It returns the reply code and its description.
        /// </summary>
        public int confirma(int Comercio, string sSucursal, int Corresponsal, string sCaja, string sCodigo, int Folio, out String MsgRespuesta)
        {
            int CodigoRespuesta = 300;
            MsgRespuesta = "Default";

            // The log texts and the error label are the same as echo's, so confirma calls appear
            // in the log as Echo entries.
            LogClass.LogInfo(RandId, "Echo Request");
            if (!ConfOK)
            {
                LogClass.LogError(RandId, "echo", "No se logro cargar la configuracion de conexión");
                MsgRespuesta = "No se puede establecer conexion con el servidor. Por favor verifique su configuracion.";
                return 339; //No existe conexion con el servidor
            }

            string Caja = "";
            string Sucursal = "";
            string Codigo = "";
            try
            {
                Caja = Library.RegularizeString(sCaja.Trim());
                Sucursal = Library.RegularizeString(sSucursal.Trim());
                Codigo = Library.RegularizeString(sCodigo.Trim());
            }
            catch (Exception x)
            {
                LogClass.LogError(RandId, "echo", x.Message);
                MsgRespuesta = "Parámetros Inválidos, por favor verifique.";
                return 340;
            }

            // With this type, sendMessage expects a 250 reply.
            int MsgType = 240;

            Random random = new Random();

            ISO8583Msg requestMessage = new ISO8583Msg(Encoding.UTF8);
            ISO8583Msg responseMessage = new ISO8583Msg(Encoding.UTF8);

            requestMessage.setVer(ISOVER);
            requestMessage.setMsgIndicator(2);
            requestMessage.setOriginEntity(4);
            requestMessage.setDestinationEntity(0);
            requestMessage.setMsgType(MsgType);

            requestMessage.setISOField((int)ISO.FECHAHORA, DateTime.Now.ToString("MMddHHmmss"), false);
            requestMessage.setISOField((int)ISO.SYSTRACE, random.Next(10, 10000).ToString(), false);
            requestMessage.setISOField((int)ISO.ENTRYMODE, EntryMode, false);
            requestMessage.setISOField((int)ISO.CODIGO_ESTABLECIMIENTO, Codigo, false);
            // The integer Folio is passed unchanged to the FOLIO field.
            requestMessage.setISOField((int)ISO.FOLIO, Folio, false);
            requestMessage.setISOField((int)ISO.CORRESPONSAL, Corresponsal, false);
            requestMessage.setISOField((int)ISO.COMERCIO, Comercio, false);
            requestMessage.setISOField((int)ISO.CAJA, Caja, false);
            requestMessage.setISOField((int)ISO.SUCURSAL, Sucursal, false);
            requestMessage.setISOField((int)ISO.REF_VERSION, Version, false);
            requestMessage.setISOField((int)ISO.REF_REVISION, Revision, false);
            requestMessage.setISOField((int)ISO.REF_IDENT, UniqueId, false);
            requestMessage.setISOField((int)ISO.REF_HARDWARE, ComputerName, false);
            responseMessage = sendMessage(requestMessage);

            CodigoRespuesta = responseMessage.CodigoRespuesta;
            MsgRespuesta = responseMessage.DescRespuesta;

            LogClass.LogInfo(RandId, "Echo Response: " + CodigoRespuesta + ":" + MsgRespuesta);
            return CodigoRespuesta;
        }

        /// <summary>
        /// The parameter order differs from the out form: Folio comes before sCodigo here, and the
        /// call below puts them back in the order the out form expects.
        /// </summary>
        public DRespuesta confirma(int Comercio, string sSucursal, int Corresponsal, string sCaja, int Folio, string sCodigo)
        {
            DRespuesta Respuesta = new DRespuesta();
            String MsgRespuesta = String.Empty;
            int CodigoRespuesta = confirma(Comercio, sSucursal, Corresponsal, sCaja,sCodigo, Folio,
                                        out MsgRespuesta);
            Respuesta.CodigoRespuesta = CodigoRespuesta;
            Respuesta.MsgRespuesta = MsgRespuesta;
            return Respuesta;
        }

        /// <summary>
        /// Forwards the DSolicitud fields, including Folio, to the out-parameter form.
        /// </summary>
        public DRespuesta confirma(DSolicitud Solicitud)
        {
            DRespuesta Respuesta = new DRespuesta();
            String MsgRespuesta = String.Empty;
            int CodigoRespuesta = confirma(Solicitud.Comercio, Solicitud.Sucursal, Solicitud.Corresponsal, Solicitud.Caja, Solicitud.Codigo, Solicitud.Folio,
                                        out MsgRespuesta);
            Respuesta.CodigoRespuesta = CodigoRespuesta;
            Respuesta.MsgRespuesta = MsgRespuesta;
            return Respuesta;
        }

        /// <summary>
        /// Sends a type 200 request with amounts and references. If the reply code is in CheckCode,
        /// it waits 3 s and resends the same object as type 220. If the code is still in CheckCode,
        /// it queues a type 400 message in the background and returns the failure code without
        /// waiting for it. The outputs start as 0, "0" or empty, so the early returns 339 and 340
        /// still leave defined values.
        /// </summary>
        public int solicita(int Comercio, string sSucursal, int Corresponsal, string sCaja, string sCodigo, int TranType,
                            int Emisor, int Importe, int Comision, int Cargo, string sRef1, string sRef2,
                            string sRef3, string sTicket, string sOperador, string sSku, string sEntryMode, string SessionId,
                            out int Folio, out string Autorizacion, out string MsgTicket, out string MsgRespuesta,
                            out string info1, out string info2, out string info3)
        {

            int CodigoRespuesta = 300;
            LogClass.LogInfo(RandId, "Solicitando Request");

            Folio = 0;
            Autorizacion = "0";
            MsgTicket = String.Empty;
            MsgRespuesta = String.Empty;
            info1 = String.Empty;
            info2 = String.Empty;
            info3 = String.Empty;

            // Checked after the outputs are set, so a caller that gets 339 still receives Folio 0
            // and Autorizacion "0".
            if (!ConfOK)
            {
                LogClass.LogError(RandId, "Solicita", "No se logro cargar la configuracion de conexión");
                MsgRespuesta = "No se puede establecer conexion con el servidor. Por favor verifique su configuracion.";
                return 339; //No existe conexion con el servidor
            }

            String Referencia1 = String.Empty;
            String Referencia2 = String.Empty;
            String Referencia3 = String.Empty;
            String SKU = String.Empty;
            String Ticket = String.Empty;

            string Caja = string.Empty;
            string Sucursal = String.Empty;
            string Operador = String.Empty;
            String Codigo = String.Empty;
            String SId = String.Empty;

            try
            {
                Referencia1 = Library.RegularizeString(sRef1.Trim());
                Referencia2 = Library.RegularizeString(sRef2.Trim());
                Referencia3 = Library.RegularizeString(sRef3.Trim());
                // SessionId is normalized like the other strings, so a null SessionId also makes
                // the method return 340.
                SId = Library.RegularizeString(SessionId.Trim());
                SKU = Library.RegularizeString(sSku.Trim());
                Ticket = Library.RegularizeString(sTicket.Trim());
                Caja = Library.RegularizeString(sCaja.Trim());
                Sucursal = Library.RegularizeString(sSucursal.Trim());
                Operador = Library.RegularizeString(sOperador.Trim());
                Codigo = Library.RegularizeString(sCodigo.Trim());
            }
            catch (Exception x)
            {
                LogClass.LogError(RandId, "Solicita", x.Message);
                MsgRespuesta = "Parámetros Inválidos, por favor verifique.";
                return 340;
            }

            // A type 200 request expects a 210 reply from sendMessage.
            int MsgType = 200;

            Random random = new Random();

            ISO8583Msg requestMessage = new ISO8583Msg(Encoding.UTF8);
            ISO8583Msg responseMessage = new ISO8583Msg(Encoding.UTF8);

            requestMessage.setVer(ISOVER);
            requestMessage.setMsgIndicator(2);
            requestMessage.setOriginEntity(4);
            requestMessage.setDestinationEntity(0);
            requestMessage.setMsgType(MsgType);

            // Emisor, TranType, Importe, Comision and Cargo are taken exactly as given, with no
            // range check in this method.
            requestMessage.setISOField((int)ISO.EMISOR, Emisor, false);
            requestMessage.setISOField((int)ISO.TIPO_TRANSACCION, TranType, false);
            requestMessage.setISOField((int)ISO.IMPORTE, Importe, false);
            requestMessage.setISOField((int)ISO.COMISION, Comision, false);
            requestMessage.setISOField((int)ISO.CARGO, Cargo, false);
            // Only the integer values above come before the timestamp. The rest of the field list
            // matches the other request builders.
            requestMessage.setISOField((int)ISO.FECHAHORA, DateTime.Now.ToString("MMddHHmmss"), false);
            requestMessage.setISOField((int)ISO.SYSTRACE, random.Next(10, 10000).ToString(), false);
            requestMessage.setISOField((int)ISO.ENTRYMODE, EntryMode, false);
            requestMessage.setISOField((int)ISO.CODIGO_ESTABLECIMIENTO, Codigo, false);
            requestMessage.setISOField((int)ISO.CORRESPONSAL, Corresponsal, false);
            requestMessage.setISOField((int)ISO.COMERCIO, Comercio, false);
            requestMessage.setISOField((int)ISO.SKU, SKU, false);
            requestMessage.setISOField((int)ISO.TICKET, Ticket, false);
            requestMessage.setISOField((int)ISO.OPERADOR, Operador, false);
            requestMessage.setISOField((int)ISO.CAJA, Caja, false);
            requestMessage.setISOField((int)ISO.SUCURSAL, Sucursal, false);
            // The three references are set through properties rather than through setISOField.
            requestMessage.Referencia1 = Referencia1;
            requestMessage.Referencia2 = Referencia2;
            requestMessage.Referencia3 = Referencia3;
            requestMessage.setISOField((int)ISO.REF_VERSION, Version, false);
            requestMessage.setISOField((int)ISO.REF_REVISION, Revision, false);
            requestMessage.setISOField((int)ISO.REF_IDENT, UniqueId, false);
            requestMessage.setISOField((int)ISO.REF_HARDWARE, ComputerName, false);
            responseMessage = sendMessage(requestMessage);

            // Read as an integer from the RESPONSE field, the same field sendMessage writes its
            // own error codes into. A code from 334 to 336 therefore triggers recovery whether
            // sendMessage produced it or the server sent it.
            CodigoRespuesta = responseMessage.getISOIntData((int)ISO.RESPONSE);
            if (CheckCode.Contains(CodigoRespuesta))
            {
                // Used only for the log line that follows. MsgRespuesta is assigned again after
                // the retry and once more below.
                MsgRespuesta = responseMessage.getISOData((int)ISO.REF_REVISION);
                LogClass.LogInfo(RandId, "Codigo de Respuesta: " + CodigoRespuesta + " -> " + MsgRespuesta);

                // The 3000 ms wait blocks the calling thread before the retry.
                Thread.Sleep(3000);
                LogClass.LogInfo(RandId, "Error de comunicacion, intentado recuperar resultado de ultima transaccion.");

                // The same object is reused with the same SYSTRACE and fields and only the type
                // changed, so sendMessage now expects a 230 reply. For example, a first attempt
                // that ended in 334 is resent as 220.
                MsgType = 220;
                requestMessage.setMsgType(MsgType);

                LogClass.LogInfo(RandId, "Solicitando Valida");
                responseMessage = sendMessage(requestMessage);

                // Replaces the first code. A retry that returns 0 clears the failure, so no
                // reversal is queued.
                CodigoRespuesta = responseMessage.getISOIntData((int)ISO.RESPONSE);
                MsgRespuesta = responseMessage.DescRespuesta;

                LogClass.LogInfo(RandId, "Valida Codigo de Respuesta: " + CodigoRespuesta + " -> " + MsgRespuesta);
            }

            // Checked again after the retry. The reversal is queued only when both attempts ended
            // in a CheckCode value, or when the first did not and... never: a first code outside
            // the set skips both blocks. The queued worker turns this same requestMessage into
            // type 400, so requestMessage must not be used here after queueing, and the worker's
            // result only goes to the log.
            if (CheckCode.Contains(CodigoRespuesta))
            {
                // Mandar en otro thread la restauracion
                ThreadPool.QueueUserWorkItem(new WaitCallback(solicitaReverso), requestMessage);
            }

            // Copied from whichever message is current: the first reply, the reply to the retry,
            // or an error copy from sendMessage whose fields come from the request.
            Folio = responseMessage.Folio;
            Autorizacion = responseMessage.Autorizacion;
            MsgRespuesta = responseMessage.DescRespuesta;
            MsgTicket = responseMessage.MsgTicket;
            info1 = responseMessage.Info1;
            info2 = responseMessage.Info2;
            info3 = responseMessage.Info3;

            LogClass.LogInfo(RandId, "Codigo de Respuesta: " + CodigoRespuesta + " -> " + MsgRespuesta);

            // The folio is logged only when the code is 0 and the folio is positive.
            if ((CodigoRespuesta.Equals(0)) && (Folio > 0))
            {
                LogClass.LogInfo(RandId, "Folio: " + Folio + " Autorizacion: " + Autorizacion);
            }
            return CodigoRespuesta;
        }

        /// <summary>
        /// Wraps the out-parameter form into a DRespuesta. sEntryMode and SessionId are forwarded
        /// unchanged.
        /// </summary>
        public DRespuesta solicita(int Comercio, string sSucursal, int Corresponsal, string sCaja, string sCodigo, int TranType,
                            int Emisor, int Importe, int Comision, int Cargo, string sRef1, string sRef2,
                            string sRef3, string sTicket, string sOperador, string sSku, string sEntryMode, string SessionId)
        {
            DRespuesta Respuesta = new DRespuesta();
            int Folio = 0;
            string Autorizacion = string.Empty;
            string MsgTicket = string.Empty;
            string MsgRespuesta = string.Empty;
            string info1 = string.Empty;
            string info2 = string.Empty;
            string info3 = string.Empty;

            Respuesta.CodigoRespuesta = solicita(Comercio, sSucursal, Corresponsal, sCaja, sCodigo, TranType,
                                                    Emisor, Importe, Comision, Cargo, sRef1, sRef2,
                                                    sRef3, sTicket, sOperador, sSku, sEntryMode, SessionId,
                                                    out Folio, out Autorizacion, out MsgTicket, out MsgRespuesta,
                                                    out info1, out info2, out info3);
            Respuesta.MsgRespuesta = MsgRespuesta;
            Respuesta.Folio = Folio;
            Respuesta.Autorizacion = Autorizacion;
            Respuesta.MsgTicket = MsgTicket;
            Respuesta.info1 = info1;
            Respuesta.info2 = info2;
            Respuesta.info3 = info3;
            return Respuesta;
        }

        
        /// <summary>
        /// Solicitud.Cajero is passed as the operator argument, sOperador.
        /// </summary>
        public DRespuesta solicita(DSolicitud Solicitud)
        {
            DRespuesta Respuesta = new DRespuesta();
            int Folio = 0;
            string Autorizacion = string.Empty;
            string MsgTicket = string.Empty;
            string MsgRespuesta = string.Empty;
            string info1 = string.Empty;
            string info2 = string.Empty;
            string info3 = string.Empty;
            Respuesta.CodigoRespuesta = solicita(Solicitud.Comercio, Solicitud.Sucursal, Solicitud.Corresponsal, Solicitud.Caja, Solicitud.Codigo, Solicitud.TranType,
                                                    Solicitud.Emisor, Solicitud.Importe, Solicitud.Comision, Solicitud.Cargo, Solicitud.Referencia1, Solicitud.Referencia2,
                                                    Solicitud.Referencia3, Solicitud.Ticket, Solicitud.Cajero, Solicitud.SKU, Solicitud.EntryMode, Solicitud.SessionId,
                                                    out Folio, out Autorizacion, out MsgTicket, out MsgRespuesta,
                                                    out info1, out info2, out info3);
            Respuesta.MsgRespuesta = MsgRespuesta;
            Respuesta.Folio = Folio;
            Respuesta.Autorizacion = Autorizacion;
            Respuesta.MsgTicket = MsgTicket;
            Respuesta.info1 = info1;
            Respuesta.info2 = info2;
            Respuesta.info3 = info3;
            return Respuesta;
        }
        /// <summary>
        /// Sends a single type 220 message with the same fields as solicita, without SessionId and
        /// without the retry or the reversal. It copies the reply into the outputs. The initial
        /// CodigoRespuesta of 1 is replaced before every return.
        /// </summary>
        public int valida(int Comercio, string sSucursal, int Corresponsal, string sCaja, string sCodigo, int TranType,
                        int Emisor, int Importe, int Comision, int Cargo, string sRef1, string sRef2,
                        string sRef3, string sTicket, string sOperador, string sSku, string sEntryMode,
                        out int Folio, out string Autorizacion, out string MsgTicket, out string MsgRespuesta,
                        out string info1, out string info2, out string info3)
        {
            int CodigoRespuesta = 1;
            LogClass.LogInfo(RandId, "Solicitando Valida");

            Folio = 0;
            Autorizacion = "0";
            MsgTicket = "";
            MsgRespuesta = "";
            info1 = "";
            info2 = "";
            info3 = "";

            if (!ConfOK)
            {
                LogClass.LogError(RandId, "Valida", "No se logro cargar la configuracion de conexión");
                MsgRespuesta = "No se puede establecer conexion con el servidor. Por favor verifique su configuracion.";
                return 339; //No existe conexion con el servidor
            }
            string Referencia1 = String.Empty;
            string Referencia2 = String.Empty;
            string Referencia3 = String.Empty;
            string SKU = String.Empty;
            string Ticket = String.Empty;

            string Caja = string.Empty;
            string Sucursal = String.Empty;
            string Operador = String.Empty;
            string Codigo = String.Empty;
            // A null in any of the nine strings makes the method return 340 before anything is
            // sent.
            try
            {
                Referencia1 = Library.RegularizeString(sRef1.Trim());
                Referencia2 = Library.RegularizeString(sRef2.Trim());
                Referencia3 = Library.RegularizeString(sRef3.Trim());
                SKU = Library.RegularizeString(sSku.Trim());
                Ticket = Library.RegularizeString(sTicket.Trim());
                Caja = Library.RegularizeString(sCaja.Trim());
                Sucursal = Library.RegularizeString(sSucursal.Trim());
                Operador = Library.RegularizeString(sOperador.Trim());
                Codigo = Library.RegularizeString(sCodigo.Trim());
            }
            catch (Exception x)
            {
                LogClass.LogError(RandId, "Valida", x.Message);
                MsgRespuesta = "Parámetros Inválidos, por favor verifique.";
                return 340;
            }

            // The reply must be type 230. This is the same type solicita switches to for its
            // retry.
            int MsgType = 220;

            Random random = new Random();

            ISO8583Msg requestMessage = new ISO8583Msg(Encoding.UTF8);
            ISO8583Msg responseMessage = new ISO8583Msg(Encoding.UTF8);

            requestMessage.setVer(ISOVER);
            requestMessage.setMsgIndicator(2);
            requestMessage.setOriginEntity(4);
            requestMessage.setDestinationEntity(0);
            requestMessage.setMsgType(MsgType);

            requestMessage.setISOField((int)ISO.EMISOR, Emisor, false);
            requestMessage.setISOField((int)ISO.TIPO_TRANSACCION, TranType, false);
            requestMessage.setISOField((int)ISO.IMPORTE, Importe, false);
            requestMessage.setISOField((int)ISO.COMISION, Comision, false);
            requestMessage.setISOField((int)ISO.CARGO, Cargo, false);
            requestMessage.setISOField((int)ISO.FECHAHORA, DateTime.Now.ToString("MMddHHmmss"), false);
            requestMessage.setISOField((int)ISO.SYSTRACE, random.Next(10, 10000).ToString(), false);
            requestMessage.setISOField((int)ISO.ENTRYMODE, EntryMode, false);
            requestMessage.setISOField((int)ISO.CODIGO_ESTABLECIMIENTO, Codigo, false);
            requestMessage.setISOField((int)ISO.CORRESPONSAL, Corresponsal, false);
            requestMessage.setISOField((int)ISO.COMERCIO, Comercio, false);
            requestMessage.setISOField((int)ISO.SKU, SKU, false);
            requestMessage.setISOField((int)ISO.TICKET, Ticket, false);
            requestMessage.setISOField((int)ISO.OPERADOR, Operador, false);
            requestMessage.setISOField((int)ISO.CAJA, Caja, false);
            requestMessage.setISOField((int)ISO.SUCURSAL, Sucursal, false);
            requestMessage.Referencia1 = Referencia1;
            requestMessage.Referencia2 = Referencia2;
            requestMessage.Referencia3 = Referencia3;
            requestMessage.setISOField((int)ISO.REF_VERSION, Version, false);
            requestMessage.setISOField((int)ISO.REF_REVISION, Revision, false);
            requestMessage.setISOField((int)ISO.REF_IDENT, UniqueId, false);
            requestMessage.setISOField((int)ISO.REF_HARDWARE, ComputerName, false);
            responseMessage = sendMessage(requestMessage);

            // Unlike solicita, this method reads the code through the CodigoRespuesta property and
            // applies no CheckCode handling, so a 334 is returned as it is.
            CodigoRespuesta = responseMessage.CodigoRespuesta;
            Folio = responseMessage.Folio;
            Autorizacion = responseMessage.Autorizacion;
            MsgRespuesta = responseMessage.DescRespuesta;
            MsgTicket = responseMessage.MsgTicket;
            info1 = responseMessage.Info1;
            info2 = responseMessage.Info2;
            info3 = responseMessage.Info3;

            LogClass.LogInfo(RandId, "Codigo de Respuesta: " + CodigoRespuesta + " -> " + MsgRespuesta);

            // On success the folio is logged whatever its value, unlike solicita's check for Folio
            // greater than 0.
            if (CodigoRespuesta == 0)
            {
                LogClass.LogInfo(RandId, "Folio: " + Folio + " Autorizacion: " + Autorizacion);
            }
            return CodigoRespuesta;
        }

        /// <summary>
        /// Wraps the out-parameter form into a DRespuesta.
        /// </summary>
        public DRespuesta valida(int Comercio, string sSucursal, int Corresponsal, string sCaja, string sCodigo, int TranType,
                            int Emisor, int Importe, int Comision, int Cargo, string sRef1, string sRef2,
                            string sRef3, string sTicket, string sOperador, string sSku, string sEntryMode)
        {
            DRespuesta Respuesta = new DRespuesta();
            int Folio = 0;
            string Autorizacion = string.Empty;
            string MsgTicket = string.Empty;
            string MsgRespuesta = string.Empty;
            string info1 = string.Empty;
            string info2 = string.Empty;
            string info3 = string.Empty;
            Respuesta.CodigoRespuesta = valida(Comercio, sSucursal, Corresponsal, sCaja, sCodigo, TranType,
                                                    Emisor, Importe, Comision, Cargo, sRef1, sRef2,
                                                    sRef3, sTicket, sOperador, sSku, sEntryMode,
                                                    out Folio, out Autorizacion, out MsgTicket, out MsgRespuesta,
                                                    out info1, out info2, out info3);
            Respuesta.MsgRespuesta = MsgRespuesta;
            Respuesta.Folio = Folio;
            Respuesta.Autorizacion = Autorizacion;
            Respuesta.MsgTicket = MsgTicket;
            Respuesta.info1 = info1;
            Respuesta.info2 = info2;
            Respuesta.info3 = info3;
            return Respuesta;
        }

        /// <summary>
        /// Solicitud.Cajero goes to the operator position, as in the solicita wrapper.
        /// </summary>
        public DRespuesta valida(DSolicitud Solicitud)
        {
            DRespuesta Respuesta = new DRespuesta();
            int Folio = 0;
            string Autorizacion = string.Empty;
            string MsgTicket = string.Empty;
            string MsgRespuesta = string.Empty;
            string info1 = string.Empty;
            string info2 = string.Empty;
            string info3 = string.Empty;
            Respuesta.CodigoRespuesta = valida(Solicitud.Comercio, Solicitud.Sucursal, Solicitud.Corresponsal, Solicitud.Caja, Solicitud.Codigo, Solicitud.TranType,
                                                   Solicitud.Emisor, Solicitud.Importe, Solicitud.Comision, Solicitud.Cargo, Solicitud.Referencia1, Solicitud.Referencia2,
                                                   Solicitud.Referencia3, Solicitud.Ticket, Solicitud.Cajero, Solicitud.SKU, Solicitud.EntryMode,
                                                   out Folio, out Autorizacion, out MsgTicket, out MsgRespuesta,
                                                   out info1, out info2, out info3);
            Respuesta.MsgRespuesta = MsgRespuesta;
            Respuesta.Folio = Folio;
            Respuesta.Autorizacion = Autorizacion;
            Respuesta.MsgTicket = MsgTicket;
            Respuesta.info1 = info1;
            Respuesta.info2 = info2;
            Respuesta.info3 = info3;
            return Respuesta;
        }

        /// <summary>
        /// Metodo para enviar solicitudes de administracion
        /// </summary>
        public int adminRequest(int Comercio, string sSucursal, int Corresponsal, string sCaja, string sCodigo, int TranType,
                            int Emisor, int Importe, int Comision, int Cargo, string sRef1, string sRef2,
                            string sRef3, string sTicket, string sOperador, string sSku, string sEntryMode,
                            out int Folio, out string Autorizacion, out string MsgTicket, out string MsgRespuesta,
                            out string info1, out string info2, out string info3)
        {

            // Sends a type 100 message with the same fields as valida and copies the reply's code,
            // folio, authorization, ticket text and three info values into the outputs.
            int CodigoRespuesta = 300;
            LogClass.LogInfo(RandId, "Admin Request");

            Folio = 0;
            Autorizacion = "0";
            MsgTicket = String.Empty;
            MsgRespuesta = String.Empty;
            info1 = String.Empty;
            info2 = String.Empty;
            info3 = String.Empty;

            // The 339 and 340 paths log under the label "Solicita", the same label solicita uses.
            if (!ConfOK)
            {
                LogClass.LogError(RandId, "Solicita", "No se logro cargar la configuracion de conexión");
                MsgRespuesta = "No se puede establecer conexion con el servidor. Por favor verifique su configuracion.";
                return 339; //No existe conexion con el servidor
            }
            string Referencia1 = String.Empty;
            string Referencia2 = String.Empty;
            string Referencia3 = String.Empty;
            string SKU = String.Empty;
            string Ticket = String.Empty;

            string Caja = string.Empty;
            string Sucursal = String.Empty;
            string Operador = String.Empty;
            String Codigo = String.Empty;
            try
            {
                Referencia1 = Library.RegularizeString(sRef1.Trim());
                Referencia2 = Library.RegularizeString(sRef2.Trim());
                Referencia3 = Library.RegularizeString(sRef3.Trim());
                SKU = Library.RegularizeString(sSku.Trim());
                Ticket = Library.RegularizeString(sTicket.Trim());
                Caja = Library.RegularizeString(sCaja.Trim());
                Sucursal = Library.RegularizeString(sSucursal.Trim());
                Operador = Library.RegularizeString(sOperador.Trim());
                Codigo = Library.RegularizeString(sCodigo.Trim());
            }
            catch (Exception x)
            {
                LogClass.LogError(RandId, "Solicita", x.Message);
                MsgRespuesta = "Parámetros Inválidos, por favor verifique.";
                return 340;
            }

            // With type 100, sendMessage expects a 110 reply. print sends the same type.
            int MsgType = 100;

            Random random = new Random();

            ISO8583Msg requestMessage = new ISO8583Msg(Encoding.UTF8);
            ISO8583Msg responseMessage = new ISO8583Msg(Encoding.UTF8);

            requestMessage.setVer(ISOVER);
            requestMessage.setMsgIndicator(2);
            requestMessage.setOriginEntity(4);
            requestMessage.setDestinationEntity(0);
            requestMessage.setMsgType(MsgType);

            requestMessage.setISOField((int)ISO.EMISOR, Emisor, false);
            requestMessage.setISOField((int)ISO.TIPO_TRANSACCION, TranType, false);
            requestMessage.setISOField((int)ISO.IMPORTE, Importe, false);
            requestMessage.setISOField((int)ISO.COMISION, Comision, false);
            requestMessage.setISOField((int)ISO.CARGO, Cargo, false);
            requestMessage.setISOField((int)ISO.FECHAHORA, DateTime.Now.ToString("MMddHHmmss"), false);
            requestMessage.setISOField((int)ISO.SYSTRACE, random.Next(10, 10000).ToString(), false);
            requestMessage.setISOField((int)ISO.ENTRYMODE, EntryMode, false);
            requestMessage.setISOField((int)ISO.CODIGO_ESTABLECIMIENTO, Codigo, false);
            requestMessage.setISOField((int)ISO.CORRESPONSAL, Corresponsal, false);
            requestMessage.setISOField((int)ISO.COMERCIO, Comercio, false);
            requestMessage.setISOField((int)ISO.SKU, SKU, false);
            requestMessage.setISOField((int)ISO.TICKET, Ticket, false);
            requestMessage.setISOField((int)ISO.OPERADOR, Operador, false);
            requestMessage.setISOField((int)ISO.CAJA, Caja, false);
            requestMessage.setISOField((int)ISO.SUCURSAL, Sucursal, false);
            requestMessage.Referencia1 = Referencia1;
            requestMessage.Referencia2 = Referencia2;
            requestMessage.Referencia3 = Referencia3;
            requestMessage.setISOField((int)ISO.REF_VERSION, Version, false);
            requestMessage.setISOField((int)ISO.REF_REVISION, Revision, false);
            requestMessage.setISOField((int)ISO.REF_IDENT, UniqueId, false);
            requestMessage.setISOField((int)ISO.REF_HARDWARE, ComputerName, false);
            responseMessage = sendMessage(requestMessage);

            // Read through the CodigoRespuesta property, so an error copy from sendMessage is
            // handled like a server reply.
            CodigoRespuesta = responseMessage.CodigoRespuesta;
            Folio = responseMessage.Folio;
            Autorizacion = responseMessage.Autorizacion;
            MsgRespuesta = responseMessage.DescRespuesta;
            MsgTicket = responseMessage.MsgTicket;
            info1 = responseMessage.Info1;
            info2 = responseMessage.Info2;
            info3 = responseMessage.Info3;

            LogClass.LogInfo(RandId, "Codigo de Respuesta: " + CodigoRespuesta + " -> " + MsgRespuesta);

            // Success here means only a code of 0; the folio is not checked.
            if (CodigoRespuesta == 0)
            {
                LogClass.LogInfo(RandId, "Folio: " + Folio + " Autorizacion: " + Autorizacion);
            }
            return CodigoRespuesta;
        }

        /// <summary>
        /// Does not delegate to the int form. It builds the same type 100 message itself and
        /// returns a DRespuesta with the code and the message. Importe, the references and the
        /// remaining reply fields are copied only when the code is 0.
        /// </summary>
        public DRespuesta adminRequest(int Comercio, string sSucursal, int Corresponsal, string sCaja, string sCodigo, int TranType,
                            int Emisor, int Importe, int Comision, int Cargo, string sRef1, string sRef2,
                            string sRef3, string sTicket, string sOperador, string sSku, string sEntryMode)
        {
            DRespuesta Respuesta = new DRespuesta();
            LogClass.LogInfo(RandId, "Admin Request");

            // The early returns set CodigoRespuesta and MsgRespuesta on the DRespuesta instead of
            // returning an int.
            if (!ConfOK)
            {
                LogClass.LogError(RandId, "adminRequest", "No se logro cargar la configuracion de conexión");
                Respuesta.MsgRespuesta = "No se puede establecer conexion con el servidor. Por favor verifique su configuracion.";
                Respuesta.CodigoRespuesta = 339; //No existe conexion con el servidor
                return Respuesta;
            }
            string Referencia1 = String.Empty;
            string Referencia2 = String.Empty;
            string Referencia3 = String.Empty;
            string SKU = String.Empty;
            string Ticket = String.Empty;

            string Caja = string.Empty;
            string Sucursal = String.Empty;
            string Operador = String.Empty;
            String Codigo = String.Empty;
            try
            {
                Referencia1 = Library.RegularizeString(sRef1.Trim());
                Referencia2 = Library.RegularizeString(sRef2.Trim());
                Referencia3 = Library.RegularizeString(sRef3.Trim());
                SKU = Library.RegularizeString(sSku.Trim());
                Ticket = Library.RegularizeString(sTicket.Trim());
                Caja = Library.RegularizeString(sCaja.Trim());
                Sucursal = Library.RegularizeString(sSucursal.Trim());
                Operador = Library.RegularizeString(sOperador.Trim());
                Codigo = Library.RegularizeString(sCodigo.Trim());
            }
            catch (Exception x)
            {
                LogClass.LogError(RandId, "adminRequest", x.Message);
                Respuesta.MsgRespuesta = "Parámetros Inválidos, por favor verifique.";
                Respuesta.CodigoRespuesta = 340;
                return Respuesta;
            }

            int MsgType = 100;

            Random random = new Random();

            ISO8583Msg requestMessage = new ISO8583Msg(Encoding.UTF8);
            ISO8583Msg responseMessage = new ISO8583Msg(Encoding.UTF8);

            requestMessage.setVer(ISOVER);
            requestMessage.setMsgIndicator(2);
            requestMessage.setOriginEntity(4);
            requestMessage.setDestinationEntity(0);
            requestMessage.setMsgType(MsgType);

            requestMessage.setISOField((int)ISO.EMISOR, Emisor, false);
            requestMessage.setISOField((int)ISO.TIPO_TRANSACCION, TranType, false);
            requestMessage.setISOField((int)ISO.IMPORTE, Importe, false);
            requestMessage.setISOField((int)ISO.COMISION, Comision, false);
            requestMessage.setISOField((int)ISO.CARGO, Cargo, false);
            requestMessage.setISOField((int)ISO.FECHAHORA, DateTime.Now.ToString("MMddHHmmss"), false);
            requestMessage.setISOField((int)ISO.SYSTRACE, random.Next(10, 10000).ToString(), false);
            requestMessage.setISOField((int)ISO.ENTRYMODE, EntryMode, false);
            requestMessage.setISOField((int)ISO.CODIGO_ESTABLECIMIENTO, Codigo, false);
            requestMessage.setISOField((int)ISO.CORRESPONSAL, Corresponsal, false);
            requestMessage.setISOField((int)ISO.COMERCIO, Comercio, false);
            requestMessage.setISOField((int)ISO.SKU, SKU, false);
            requestMessage.setISOField((int)ISO.TICKET, Ticket, false);
            requestMessage.setISOField((int)ISO.OPERADOR, Operador, false);
            requestMessage.setISOField((int)ISO.CAJA, Caja, false);
            requestMessage.setISOField((int)ISO.SUCURSAL, Sucursal, false);
            requestMessage.Referencia1 = Referencia1;
            requestMessage.Referencia2 = Referencia2;
            requestMessage.Referencia3 = Referencia3;
            requestMessage.setISOField((int)ISO.REF_VERSION, Version, false);
            requestMessage.setISOField((int)ISO.REF_REVISION, Revision, false);
            requestMessage.setISOField((int)ISO.REF_IDENT, UniqueId, false);
            requestMessage.setISOField((int)ISO.REF_HARDWARE, ComputerName, false);
            responseMessage = sendMessage(requestMessage);

            // These two values are copied for every outcome, including the error copies from
            // sendMessage.
            Respuesta.CodigoRespuesta = responseMessage.CodigoRespuesta;
            Respuesta.MsgRespuesta = responseMessage.DescRespuesta;

            // This LogInfo call takes a single string, with RandId joined onto the start of the
            // text instead of passed as a separate argument.
            LogClass.LogInfo(RandId + "Codigo de Respuesta: " + Respuesta.CodigoRespuesta + " -> " + Respuesta.MsgRespuesta);

            // The remaining fields are filled only on success, so a failed call returns a
            // DRespuesta whose other members keep their defaults.
            if (Respuesta.CodigoRespuesta.Equals(0))
            {
                // IMPORTE is read back from the reply as an integer.
                Respuesta.Importe = responseMessage.getISOIntData((int)ISO.IMPORTE);
                Respuesta.Referencia1 = responseMessage.Referencia1;
                Respuesta.Referencia2 = responseMessage.Referencia2;
                Respuesta.Referencia3 = responseMessage.Referencia3;
                Respuesta.Autorizacion = responseMessage.Autorizacion;
                Respuesta.Folio = responseMessage.Folio;
                Respuesta.MsgTicket = responseMessage.MsgTicket;
                Respuesta.info1 = responseMessage.Info1;
                Respuesta.info2 = responseMessage.Info2;
                Respuesta.info3 = responseMessage.Info3;

                LogClass.LogInfo(RandId + "Folio: " + Respuesta.Folio + " Autorizacion: " + Respuesta.Autorizacion);
            }
            return Respuesta;
        }

        /// <summary>
        /// The DRespuesta created first is replaced by the one the other overload returns.
        /// Solicitud.Cajero is passed as the operator.
        /// </summary>
        public DRespuesta adminRequest(DSolicitud Solicitud)
        {
            DRespuesta Respuesta = new DRespuesta();
            Respuesta = adminRequest(Solicitud.Comercio, Solicitud.Sucursal, Solicitud.Corresponsal, Solicitud.Caja, Solicitud.Codigo, Solicitud.TranType,
                                                    Solicitud.Emisor, Solicitud.Importe, Solicitud.Comision, Solicitud.Cargo, Solicitud.Referencia1, Solicitud.Referencia2,
                                                    Solicitud.Referencia3, Solicitud.Ticket, Solicitud.Cajero, Solicitud.SKU, Solicitud.EntryMode);
            return Respuesta;
        }

        /// <summary>
        /// Sends a type 120 message with the fixed TranType 154, the normalized password in
        /// Referencia1 and an empty ENTRYMODE. It returns the reply code and its description.
        /// </summary>
        public int activaTerminal(int Comercio, string sSucursal, int Corresponsal, string sCaja, string sCodigo, string sPassword, out String MsgRespuesta)
        {
            int CodigoRespuesta = 300;
            MsgRespuesta = "Default";

            LogClass.LogInfo(RandId, "Activa Request");
            if (!ConfOK)
            {
                LogClass.LogError(RandId, "Activa", "No se logro cargar la configuracion de conexión");
                MsgRespuesta = "No se puede establecer conexion con el servidor. Por favor verifique su configuracion.";
                return 339; //No existe conexion con el servidor
            }
            String Password = String.Empty;
            string Caja = "";
            string Sucursal = "";
            string Codigo = "";
            try
            {
                Caja = Library.RegularizeString(sCaja.Trim());
                Sucursal = Library.RegularizeString(sSucursal.Trim());
                Codigo = Library.RegularizeString(sCodigo.Trim());
                // The password is trimmed and normalized like the other strings before it goes
                // into Referencia1.
                Password = Library.RegularizeString(sPassword.Trim());
            }
            catch (Exception x)
            {
                LogClass.LogError(RandId, "Activa", x.Message);
                MsgRespuesta = "Parámetros Inválidos, por favor verifique.";
                return 340;
            }

            // With type 120, sendMessage expects a 130 reply. codigoActivacion uses the same type.
            int MsgType = 120;
            int TranType = 154; //Hard coded
            // This local hides the EntryMode field, so this request sends an empty entry mode
            // instead of "001".
            String EntryMode = "";

            Random random = new Random();

            ISO8583Msg requestMessage = new ISO8583Msg(Encoding.UTF8);
            ISO8583Msg responseMessage = new ISO8583Msg(Encoding.UTF8);

            requestMessage.setVer(ISOVER);
            requestMessage.setMsgIndicator(2);
            requestMessage.setOriginEntity(4);
            requestMessage.setDestinationEntity(0);
            requestMessage.setMsgType(MsgType);

            requestMessage.setISOField((int)ISO.TIPO_TRANSACCION, TranType, false);
            requestMessage.setISOField((int)ISO.FECHAHORA, DateTime.Now.ToString("MMddHHmmss"), false);
            requestMessage.setISOField((int)ISO.SYSTRACE, random.Next(10, 10000).ToString(), false);
            requestMessage.setISOField((int)ISO.ENTRYMODE, EntryMode, false);
            requestMessage.setISOField((int)ISO.CODIGO_ESTABLECIMIENTO, Codigo, false);
            requestMessage.setISOField((int)ISO.CORRESPONSAL, Corresponsal, false);
            requestMessage.setISOField((int)ISO.COMERCIO, Comercio, false);
            requestMessage.setISOField((int)ISO.CAJA, Caja, false);
            requestMessage.setISOField((int)ISO.SUCURSAL, Sucursal, false);
            // The password travels in Referencia1 rather than in its own field.
            requestMessage.Referencia1 = Password;
            requestMessage.setISOField((int)ISO.REF_VERSION, Version, false);
            requestMessage.setISOField((int)ISO.REF_REVISION, Revision, false);
            requestMessage.setISOField((int)ISO.REF_IDENT, UniqueId, false);
            requestMessage.setISOField((int)ISO.REF_HARDWARE, ComputerName, false);
            responseMessage = sendMessage(requestMessage);

            CodigoRespuesta = responseMessage.CodigoRespuesta;
            MsgRespuesta = responseMessage.DescRespuesta;

            LogClass.LogInfo(RandId, "Activa Response: " + CodigoRespuesta + ":" + MsgRespuesta);
            return CodigoRespuesta;
        }

        /// <summary>
        /// sReferencia1 is passed as the password.
        /// </summary>
        public DRespuesta activaTerminal(int Comercio, string sSucursal, int Corresponsal, string sCaja, string sCodigo, string sReferencia1)
        {
            DRespuesta Respuesta = new DRespuesta();
            String MsgRespuesta = String.Empty;
            int CodigoRespuesta = activaTerminal(Comercio, sSucursal, Corresponsal, sCaja, sCodigo, sReferencia1,
                                        out MsgRespuesta);
            Respuesta.CodigoRespuesta = CodigoRespuesta;
            Respuesta.MsgRespuesta = MsgRespuesta;
            return Respuesta;
        }

        /// <summary>
        /// Solicitud.Referencia1 is passed as the password.
        /// </summary>
        public DRespuesta activaTerminal(DSolicitud Solicitud)
        {
            DRespuesta Respuesta = new DRespuesta();
            String MsgRespuesta = String.Empty;
            int CodigoRespuesta = activaTerminal(Solicitud.Comercio, Solicitud.Sucursal, Solicitud.Corresponsal, Solicitud.Caja, Solicitud.Codigo, Solicitud.Referencia1,
                                        out MsgRespuesta);
            Respuesta.CodigoRespuesta = CodigoRespuesta;
            Respuesta.MsgRespuesta = MsgRespuesta;
            return Respuesta;
        }

        /// <summary>
        /// Sends a type 120 request with TranType 150 that carries only the header, timestamp,
        /// trace, entry mode and identity fields. CodigoActivacion takes the reply's Info1 only
        /// when the code is 0 and otherwise stays empty.
        /// </summary>
        public int codigoActivacion(out String CodigoActivacion, out String MsgRespuesta)
        {
            int CodigoRespuesta = 300;
            MsgRespuesta = "Default";
            CodigoActivacion = "";

            LogClass.LogInfo(RandId, "Codigo Request");
            // No strings are taken as input, so this method has no 340 path.
            if (!ConfOK)
            {
                LogClass.LogError(RandId, "Activa", "No se logro cargar la configuracion de conexión");
                MsgRespuesta = "No se puede establecer conexion con el servidor. Por favor verifique su configuracion.";
                return 339; //No existe conexion con el servidor
            }
            int MsgType = 120;
            int TranType = 150; //Hard coded

            Random random = new Random();

            ISO8583Msg requestMessage = new ISO8583Msg(Encoding.UTF8);
            ISO8583Msg responseMessage = new ISO8583Msg(Encoding.UTF8);

            requestMessage.setVer(ISOVER);
            requestMessage.setMsgIndicator(2);
            requestMessage.setOriginEntity(4);
            requestMessage.setDestinationEntity(0);
            requestMessage.setMsgType(MsgType);

            // Terminal fields such as COMERCIO, CAJA and SUCURSAL are not sent; only the machine
            // identity fields at the end identify the client.
            requestMessage.setISOField((int)ISO.TIPO_TRANSACCION, TranType, false);
            requestMessage.setISOField((int)ISO.FECHAHORA, DateTime.Now.ToString("MMddHHmmss"), false);
            requestMessage.setISOField((int)ISO.SYSTRACE, random.Next(10, 10000).ToString(), false);
            requestMessage.setISOField((int)ISO.ENTRYMODE, EntryMode, false);
            requestMessage.setISOField((int)ISO.REF_VERSION, Version, false);
            requestMessage.setISOField((int)ISO.REF_REVISION, Revision, false);
            requestMessage.setISOField((int)ISO.REF_IDENT, UniqueId, false);
            requestMessage.setISOField((int)ISO.REF_HARDWARE, ComputerName, false);
            responseMessage = sendMessage(requestMessage);

            CodigoRespuesta = responseMessage.CodigoRespuesta;
            MsgRespuesta = responseMessage.DescRespuesta;
            
            // On any non-zero code, including sendMessage's error copies, CodigoActivacion keeps
            // its empty default.
            if (CodigoRespuesta.Equals(0))
            {
                CodigoActivacion = responseMessage.Info1;
            }

            LogClass.LogInfo(RandId, "Activa Response: " + CodigoRespuesta + ":" + MsgRespuesta);
            return CodigoRespuesta;
        }

        /// <summary>
        /// Sends a type 100 request with the fixed TranType 130 and the folio as text in
        /// Referencia1. It returns the reply code and its description. Its log entries use the
        /// labels of the activation methods.
        /// </summary>
        public int print(int Comercio, string sSucursal, int Corresponsal, string sCaja, string sCodigo, int Folio, out String MsgRespuesta)
        {
            int CodigoRespuesta = 300;
            MsgRespuesta = "Default";

            LogClass.LogInfo(RandId, "Imprime Request");
            if (!ConfOK)
            {
                LogClass.LogError(RandId, "Activa", "No se logro cargar la configuracion de conexión");
                MsgRespuesta = "No se puede establecer conexion con el servidor. Por favor verifique su configuracion.";
                return 339; //No existe conexion con el servidor
            }
            string Caja = string.Empty;
            string Sucursal = "";
            string Codigo = "";

            try
            {
                Caja = Library.RegularizeString(sCaja.Trim());
                Sucursal = Library.RegularizeString(sSucursal.Trim());
                Codigo = Library.RegularizeString(sCodigo.Trim());
            }
            catch (Exception x)
            {
                LogClass.LogError(RandId, "Solicita", x.Message);
                MsgRespuesta = "Parámetros Inválidos, por favor verifique.";
                return 340;
            }

            int MsgType = 100;
            // TranType 130 also decides routing: when ClientVersion is 1, connect sends the
            // request to the local endpoint only if 130 is in Hardware.
            int TranType = 130; //Hard coded

            Random random = new Random();

            ISO8583Msg requestMessage = new ISO8583Msg(Encoding.UTF8);
            ISO8583Msg responseMessage = new ISO8583Msg(Encoding.UTF8);

            requestMessage.setVer(ISOVER);
            requestMessage.setMsgIndicator(2);
            requestMessage.setOriginEntity(4);
            requestMessage.setDestinationEntity(0);
            requestMessage.setMsgType(MsgType);

            requestMessage.setISOField((int)ISO.TIPO_TRANSACCION, TranType, false);
            requestMessage.setISOField((int)ISO.FECHAHORA, DateTime.Now.ToString("MMddHHmmss"), false);
            requestMessage.setISOField((int)ISO.SYSTRACE, random.Next(10, 10000).ToString(), false);
            requestMessage.setISOField((int)ISO.ENTRYMODE, EntryMode, false);
            requestMessage.setISOField((int)ISO.CODIGO_ESTABLECIMIENTO, Codigo, false);
            requestMessage.setISOField((int)ISO.CORRESPONSAL, Corresponsal, false);
            requestMessage.setISOField((int)ISO.COMERCIO, Comercio, false);
            requestMessage.setISOField((int)ISO.CAJA, Caja, false);
            requestMessage.setISOField((int)ISO.SUCURSAL, Sucursal, false);
            // The folio is written as decimal text; for example, 1234 becomes "1234".
            requestMessage.Referencia1 = Folio.ToString();
            requestMessage.setISOField((int)ISO.REF_VERSION, Version, false);
            requestMessage.setISOField((int)ISO.REF_REVISION, Revision, false);
            requestMessage.setISOField((int)ISO.REF_IDENT, UniqueId, false);
            requestMessage.setISOField((int)ISO.REF_HARDWARE, ComputerName, false);
            responseMessage = sendMessage(requestMessage);

            CodigoRespuesta = responseMessage.CodigoRespuesta;
            MsgRespuesta = responseMessage.DescRespuesta;

            LogClass.LogInfo(RandId, "Activa Response: " + CodigoRespuesta + ":" + MsgRespuesta);
            return CodigoRespuesta;
        }

        /// <summary>
        /// Chooses the endpoint, resolves the host through Library.resolveHostName, creates a TCP
        /// socket with send and receive timeouts, and connects. It returns the connected
        /// SocketInfo, or null after logging when Connect throws.
        /// </summary>
        private SocketInfo connect(int TranType)
        {
            String socketHost = RemoteHost;
            int socketPort = RemotePort;
            int socketTimeout = RemoteTimeout;

            if (ClientVersion.Equals(1))
            {
                if (Hardware.Contains(TranType))
                {
                    socketHost = LocalHost;
                    socketPort = LocalPort;
                    socketTimeout = LocalTimeout;
                }
            }

            IPAddress ipAddr = Library.resolveHostName(socketHost);
            IPEndPoint ipEndPoint = new IPEndPoint(ipAddr, socketPort);

            SocketInfo info = new SocketInfo();

            // The socket is created for IPv4 TCP streams.
            info.socket = new System.Net.Sockets.Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

            // Both timeouts are in milliseconds and apply to each Send or Receive call separately,
            // not to the whole exchange.
            info.socket.SendTimeout = socketTimeout;
            info.socket.ReceiveTimeout = socketTimeout;

            try
            {
                info.socket.Connect(ipEndPoint);
                // Records Socket.Connected after a Connect that did not throw.
                info.Conected = info.socket.Connected;
            }
            catch (Exception x)
            {
                LogClass.LogError(RandId, "Connect", "No es posible establecer conexion con el servidor " + x.Message);
                return null;
            }

            return info;
        }

        /// <summary>
        /// Accepts null and then does nothing. A SocketException from shutting down the send side
        /// is ignored, so Close still runs.
        /// </summary>
        private void disconnect(SocketInfo info)
        {
            if (info != null)
            {
                try
                {
                    info.socket.Shutdown(SocketShutdown.Send);
                }
                catch (SocketException) { }
                info.socket.Close();
            }
        }

        /// <summary>
        /// Exchanges one request over a new connection. It returns the parsed reply only when the
        /// reply's type is the request type plus 10 and its SYSTRACE matches. Any other outcome
        /// returns a copy of the request with the type plus 10, a text in MSG_RESPUESTA and a code
        /// from 326 to 338 in RESPONSE, so callers read the code and the text the same way in every
        /// case.
        /// </summary>
        private ISO8583Msg sendMessage(ISO8583Msg requestMessage)
        {
            ISO8583Msg receivedMessage = new ISO8583Msg(Encoding.UTF8);

            ISO8583Msg responseMessage = new ISO8583Msg(Encoding.UTF8);
            // The copy keeps every request field, so a failed call still carries the request's own
            // values, such as its references, in the fields callers read afterwards.
            responseMessage = requestMessage.fullCopy();
            // For example, 200 becomes 210, 220 becomes 230 and 400 becomes 410.
            responseMessage.setMsgType(requestMessage.getMsgType() + 10);

            // The transaction type decides routing in connect.
            int TranType = requestMessage.TranType;

            // A null result from connect means the connection failed and nothing was sent. The
            // error copy then gets code 326.
            SocketInfo socketInfo = connect(TranType);
            if (socketInfo == null)
            {
                responseMessage.setISOField((int)ISO.MSG_RESPUESTA, "No existe conexion con el servidor, por favor verifique su configuracion o conexion a internet.", false);
                responseMessage.setISOField((int)ISO.RESPONSE, "326", false);

                return responseMessage;
            }

            try
            {
                Byte[] requestIso = requestMessage.getISOBytes();
                // The whole serialized request is passed in a single Send call and is logged only
                // after Send returns without an exception.
                socketInfo.socket.Send(requestIso, requestIso.Length, SocketFlags.None);
                LogClass.LogInfo(RandId, "Request: " + requestMessage.printISOData());
            }
            catch (SocketException T)
            {
                // Send failures map to codes: socket error 10061 gives 327, any other socket error
                // gives 328, and other exceptions give 329. Each path closes the socket before
                // returning.
                if (T.ErrorCode == 10061)
                {
                    LogClass.LogInfo(RandId, "Send Request: " + T.Message);
                    responseMessage.setISOField((int)ISO.MSG_RESPUESTA, "No se pudo establecer una conexion. Favor de verificar su acceso Internet.", false);
                    responseMessage.setISOField((int)ISO.RESPONSE, "327", false);
                }
                else
                {
                    LogClass.LogInfo(RandId, "Send Request: " + T.Message);
                    responseMessage.setISOField((int)ISO.MSG_RESPUESTA, "No se pudo establecer una conexion. Favor de verificar su configuracion.", false);
                    responseMessage.setISOField((int)ISO.RESPONSE, "328", false);
                }
                // Closes the socket before returning, so no connection stays open after a failed
                // send.
                disconnect(socketInfo);

                return responseMessage;
            }
            catch (Exception x)
            {
                LogClass.LogError(RandId, "SendMessage", "Exception: " + x.Message);
                responseMessage.setISOField((int)ISO.MSG_RESPUESTA, "No se pudo establecer una conexion. Favor de verificar su configuracion.", false);
                responseMessage.setISOField((int)ISO.RESPONSE, "329", false);
                disconnect(socketInfo);
                return responseMessage;
            }

            try
            {
                // waitTime counts Receive calls. isoMsgLenght stays 0 until the first chunk has
                // been parsed, and isoMsgBytesReceived totals the bytes from every chunk.
                int waitTime = 1; //Contador de ciclos para timeout sin respuesta
                int isoMsgLenght = 0; //Longitud total de datos esperados
                int isoMsgBytesReceived = 0; //Total de bytes recibidos
                ArrayList array = new ArrayList();

                do
                {
                    // Receive fills socketInfo.buffer from index 0 on every call, so each chunk
                    // must be copied into the array before the next call overwrites it. The call
                    // blocks for at most the socket timeout.
                    int socketBytesRead = socketInfo.socket.Receive(socketInfo.buffer);
                    isoMsgBytesReceived += socketBytesRead;
                    // Zero bytes means the peer closed the connection before the full message
                    // arrived, which gives 330.
                    if (socketBytesRead == 0)
                    {
                        disconnect(socketInfo);
                        LogClass.LogInfo(RandId, "Conexion rechazada por el servidor: BytesRead=" + socketBytesRead);

                        responseMessage.setISOField((int)ISO.MSG_RESPUESTA, "Conexion Rechazada por el servidor. Por favor contacte a soporte.", false);
                        responseMessage.setISOField((int)ISO.RESPONSE, "330", false);

                        return responseMessage;
                    }

                    // The length is parsed only from the first chunk. The code finds the first 'I'
                    // byte at index 2 or later and passes the two bytes just before it to
                    // Library.getIsoLenght. For example, with 'I' at index 5, bytes 3 and 4 form
                    // the length. If no such byte is found, the result is 331.
                    if (isoMsgLenght == 0)
                    {
                        int indexOfField7ASCII = Array.IndexOf(socketInfo.buffer, Convert.ToByte('I'), 2);
                        if (indexOfField7ASCII >= 2)
                        {
                            // The two length bytes sit immediately before the 'I' byte, which is
                            // why the search starts at index 2.
                            Byte[] isoMsgLenghtInASCII = { socketInfo.buffer[indexOfField7ASCII - 2], socketInfo.buffer[indexOfField7ASCII - 1] };
                            isoMsgLenght = Library.getIsoLenght(isoMsgLenghtInASCII);
                        }
                        else
                        {
                            disconnect(socketInfo);
                            LogClass.LogInfo(RandId, "El mensaje no es valido");

                            responseMessage.setISOField((int)ISO.MSG_RESPUESTA, "Error Critico: Mensaje ISO Invalido, por favor contacte a soporte.", false);
                            responseMessage.setISOField((int)ISO.RESPONSE, "331", false);

                            return responseMessage;
                        }
                    }
                    //Creamos un buffer del tamaño del total de bytes recibidos en este ciclo
                    byte[] bytesInRead = new byte[socketBytesRead];
                    //Copiamos del buffer del socket al buffer final los datos recibidos
                    System.Array.Copy(socketInfo.buffer, 0, bytesInRead, 0, socketBytesRead);
                    //Creamos un array para poder ir agregando los datos de cada ciclo
                    array.AddRange(bytesInRead);

                    // The check runs after the chunk is appended, with waitTime equal to the
                    // number of the current Receive call. The 26th call therefore always gives
                    // 332, even if that chunk completes the message, so a reply must arrive within
                    // 25 reads.
                    if (waitTime > 25)
                    {
                        disconnect(socketInfo);
                        LogClass.LogInfo(RandId, "Error Critico: El mensaje no es valido. Por favor notifique a soporte.");

                        responseMessage.setISOField((int)ISO.MSG_RESPUESTA, "Mensaje ISO Invalido", false);
                        responseMessage.setISOField((int)ISO.RESPONSE, "332", false);
                        return responseMessage;
                    }

                    // The loop ends once the received total reaches the announced length. Any
                    // bytes beyond that length in the last chunk stay in the array and are passed
                    // to loadISO.
                    waitTime++;
                }
                while (isoMsgBytesReceived < isoMsgLenght); //Se revisa si se recibieron todos los datos

                //Convertimos el arraylist a un array de bytes normal
                byte[] cArray = (byte[])array.ToArray(typeof(byte));
                //Convertimos los datos en string
                String readStr = System.Text.Encoding.UTF8.GetString(cArray, 0, cArray.Length);

                // loadISO parses the collected bytes into receivedMessage. If it returns false,
                // the result is 333.
                if (!receivedMessage.loadISO(cArray, true, false))
                {
                    disconnect(socketInfo);
                    LogClass.LogInfo(RandId, "Error Critico: El mensaje no es valido, por favor notifique a soporte.");

                    responseMessage.setISOField((int)ISO.MSG_RESPUESTA, "Mensaje ISO Invalido", false);
                    responseMessage.setISOField((int)ISO.RESPONSE, "333", false);
                    return responseMessage;
                }

                // The reply is logged before its type and trace are checked, so a rejected reply
                // still appears in the log.
                LogClass.LogInfo(RandId, "Response: " + receivedMessage.printISOData());
            }
            catch (SocketException T)
            {
                // Receive-phase socket errors map to codes: 10060 gives 334 and any other gives
                // 335. Both codes are in CheckCode, so solicita retries and then queues a reversal
                // when they occur.
                if (T.ErrorCode == 10060)
                {
                    LogClass.LogInfo(RandId, "Send Request: " + T.Message);
                    responseMessage.setISOField((int)ISO.MSG_RESPUESTA, "Tiempo de espera excedido. Por favor notifique a soporte.", false);
                    responseMessage.setISOField((int)ISO.RESPONSE, "334", false);

                }
                else
                {
                    LogClass.LogInfo(RandId, "Send Request: " + T.Message);
                    responseMessage.setISOField((int)ISO.MSG_RESPUESTA, "Error de comunicacion, por favor notifique a soporte.", false);
                    responseMessage.setISOField((int)ISO.RESPONSE, "335", false);
                }

                disconnect(socketInfo);
                return responseMessage;
            }
            catch (Exception x)
            {
                // Any other exception during receive or parsing gives 336, which is also in
                // CheckCode.
                LogClass.LogInfo(RandId, "Echo Request: " + x.Message);
                responseMessage.setISOField((int)ISO.MSG_RESPUESTA, "Error de comunicacion, por favor notifique a soporte.", false);
                responseMessage.setISOField((int)ISO.RESPONSE, "336", false);
                return responseMessage;
            }

            // Reached only after a reply has been parsed. The socket is closed before the reply is
            // validated.
            disconnect(socketInfo);

            // The reply is accepted only when its type equals the request type plus 10. For
            // example, a 200 request needs a 210 reply; anything else gives 337 and the error copy
            // is returned.
            if (receivedMessage.getMsgType() != requestMessage.getMsgType() + 10 ||
                    (receivedMessage.getMsgType() == 220 && requestMessage.getMsgType() == 230)) //Message Type Incorrecto
            {
                LogClass.LogInfo(RandId, "Message Type Incorrecto: ->" + requestMessage.getMsgType() + " <-" + receivedMessage.getMsgType());
                responseMessage.setISOField((int)ISO.MSG_RESPUESTA, "Error: la respuesta recibida no es valida. Por favor notifique a soporte.", false);
                responseMessage.setISOField((int)ISO.RESPONSE, "337", false);
                return responseMessage;
            }
            else
            {
                // The reply's SYSTRACE must equal the value sent in the request. A reply with
                // another trace number gives 338 instead of being returned.
                if (receivedMessage.getISOIntData((int)ISO.SYSTRACE) != requestMessage.getISOIntData((int)ISO.SYSTRACE))
                {
                    LogClass.LogInfo(RandId, "SysTrace Incorrecto: ->" + requestMessage.getISOIntData((int)ISO.SYSTRACE) + " <-" + receivedMessage.getISOIntData((int)ISO.SYSTRACE));
                    responseMessage.setISOField((int)ISO.MSG_RESPUESTA, "Error: Respuesta fuera de secuencia, por favor notifique a soporte.", false);
                    responseMessage.setISOField((int)ISO.RESPONSE, "338", false);
                    return responseMessage;
                }
                else
                {
                    // This is the only path that returns the server's own message instead of an
                    // error copy.
                    return receivedMessage;
                }
            }
        }

        /// <summary>
        /// Thread-pool callback queued by solicita. It waits 1500 ms, changes the same request
        /// object to type 400 and sends it again with the original SYSTRACE, so the reply must be a
        /// 410 with the same trace. The outcome only goes to the log and never reaches the original
        /// caller.
        /// </summary>
        private void solicitaReverso(object o)
        {
            // The 1500 ms wait runs on the pool thread, after solicita has already returned.
            Thread.Sleep(1500);
            LogClass.LogInfo(RandId, "REV Error de comunicacion, intentado cancelar ultima transaccion.");
            ISO8583Msg requestMessage = (ISO8583Msg)o;
            ISO8583Msg responseMessage = new ISO8583Msg();
            int MsgType = 400;

            // Changes the type on the object solicita built, which solicita no longer uses after
            // queueing it.
            requestMessage.setMsgType(MsgType);

            LogClass.LogInfo(RandId, "REV");
            // Goes through the same routing, timeouts and validation as any other request, using
            // the request's original TranType.
            responseMessage = sendMessage(requestMessage);

            int CodigoRespuesta = responseMessage.CodigoRespuesta;
            string MsgRespuesta = responseMessage.DescRespuesta;

            LogClass.LogInfo(RandId, "REV Codigo de Respuesta: " + CodigoRespuesta + " -> " + MsgRespuesta);
        }

        /// <summary>
        /// Builds and sends a type 240 message from the FOLIO, CORRESPONSAL, COMERCIO, CAJA,
        /// SUCURSAL and Codigo values of an earlier request message, and logs the result. Unlike
        /// the public confirma, a false ConfOK or a normalization exception is only logged, and
        /// sending goes ahead with whatever values were obtained.
        /// </summary>
        private void confirma(object o)
        {
            LogClass.LogInfo(RandId, "Confirma Respuesta");
            ISO8583Msg requestMessage = (ISO8583Msg)o;

            if (!ConfOK)
            {
                LogClass.LogError(RandId, "Confirma", "No se logro cargar la configuracion de conexión");
            }

            String Caja = "";
            String Sucursal = "";
            String Codigo = "";
            try
            {
                // CAJA is read through getISOData, while Sucursal and Codigo come from properties
                // of the message. The values are normalized but not trimmed.
                Caja = Library.RegularizeString(requestMessage.getISOData((int)ISO.CAJA));
                Sucursal = Library.RegularizeString(requestMessage.Sucursal);
                Codigo = Library.RegularizeString(requestMessage.Codigo);
            }
            catch (Exception x)
            {
                LogClass.LogError(RandId, "Confirma", x.Message);
            }

            // A type 240 message, so the reply must be type 250 with the new SYSTRACE created
            // below.
            int MsgType = 240;

            Random random = new Random();

            ISO8583Msg requestMessageA = new ISO8583Msg(Encoding.UTF8);
            ISO8583Msg responseMessage = new ISO8583Msg(Encoding.UTF8);

            requestMessageA.setVer(ISOVER);
            requestMessageA.setMsgIndicator(2);
            requestMessageA.setOriginEntity(4);
            requestMessageA.setDestinationEntity(0);
            requestMessageA.setMsgType(MsgType);

            requestMessageA.setISOField((int)ISO.FECHAHORA, DateTime.Now.ToString("MMddHHmmss"), false);
            // A new trace number is drawn for this message rather than reusing the one from the
            // earlier request.
            requestMessageA.setISOField((int)ISO.SYSTRACE, random.Next(10, 10000).ToString(), false);
            requestMessageA.setISOField((int)ISO.ENTRYMODE, EntryMode, false);
            requestMessageA.setISOField((int)ISO.CODIGO_ESTABLECIMIENTO, Codigo, false);
            // FOLIO, CORRESPONSAL and COMERCIO are copied from properties of the earlier message
            // without normalization.
            requestMessageA.setISOField((int)ISO.FOLIO, requestMessage.Folio, false);
            requestMessageA.setISOField((int)ISO.CORRESPONSAL, requestMessage.Corresponsal, false);
            requestMessageA.setISOField((int)ISO.COMERCIO, requestMessage.Comercio, false);
            requestMessageA.setISOField((int)ISO.CAJA, Caja, false);
            requestMessageA.setISOField((int)ISO.SUCURSAL, Sucursal, false);
            requestMessageA.setISOField((int)ISO.REF_VERSION, Version, false);
            requestMessageA.setISOField((int)ISO.REF_REVISION, Revision, false);
            requestMessageA.setISOField((int)ISO.REF_IDENT, UniqueId, false);
            requestMessageA.setISOField((int)ISO.REF_HARDWARE, ComputerName, false);
            // The reply, or sendMessage's error copy, is used only in the log line below.
            responseMessage = sendMessage(requestMessageA);
            LogClass.LogInfo(RandId, "Echo Response: " + responseMessage.CodigoRespuesta + ":" + responseMessage.DescRespuesta);

        }

    }
}
