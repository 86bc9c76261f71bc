/*
 * Drives a card-payment terminal through an SDK object (smartPayment) for sales, tipped sales,
 * promotional sales, tip adjustments, cancellations and refunds, and uses a second module of the
 * same SDK for airtime top-ups. Each card operation calls paths, then inicio to build a fresh SDK
 * object, then runs INITIALIZE and BEGIN_TRANSACTION, and on success GET_BANK_AUTHORIZATION and
 * END_TRANSACTION, ending in final, which publishes the internal status and message. venta,
 * ventaPropina, cancelacion and devolucion first call verifica to resend movements still marked
 * pending in a local table, and after a successful run call guarda to send the new movement to a
 * web service. Terminal and client ids come from a properties file that datos reads and
 * cambioDatos rewrites. Database access goes through static connections chosen by tipoBaseDato_,
 * so all instances share them. Callers read the outcome from estatus and mensaje, plus
 * estatusGuarda for the remote record.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using System.ServiceModel;
using System.Threading;

using ZenviTia.ServicioMP;

namespace NorviDor
{
    /// <summary>
    /// Each public operation writes its outcome into shared fields instead of returning it:
    /// estatusInt and mensajeInt are set while the work runs and are copied into estatus and
    /// mensaje at the end.
    /// </summary>
    public class FuncionesSmart
    {
        /// <summary>
        /// Kept with a trailing directory separator; inicio strips the last character before making
        /// this the current directory.
        /// </summary>
        public string LOGS_PATH = "";
        public string SETTINGS_PATH = "";
        /// <summary>
        /// Replaced by inicio or inicioTAE on nearly every public call, so no SDK state carries
        /// over from one operation to the next.
        /// </summary>
        private PN4002_Sample.SmartPayment smartPayment;
        /// <summary>
        /// "PN4002" for card operations and "PN4201" for the TAE region; every initOperation call
        /// passes it.
        /// </summary>
        private string moduleName;
        private ReceiptModule receiptHandler;
        /// <summary>
        /// Filled by datos from the POS_ID line of the properties file and sent with each movement
        /// by verifica and guarda.
        /// </summary>
        private string NUM_TERMINAL = "";
        /// <summary>
        /// Filled by datos from the CLIENT_ID line and sent with each movement.
        /// </summary>
        private string ID_CLIENTE = "";

        /// <summary>
        /// Public card details copied from the static fields by asigna after a successful
        /// operation; guarda sends them.
        /// </summary>
        public string tipoTarjeta = "";
        public string numeroTarjeta = "";
        public string codigoAutorizacion = "";
        public string codigoReferencia = "";
        public string Fecha = "";

        /// <summary>
        /// Working message, built up during an operation and copied to mensaje only when the
        /// operation ends.
        /// </summary>
        public string mensajeInt;
        /// <summary>
        /// Holds the message of an exception thrown while setting up the SDK; a failed setup does
        /// not stop the calling operation.
        /// </summary>
        public string mensajeInicio;
        public string mensaje;
        /// <summary>
        /// Working status that becomes estatus at the end; cancelacion starts it as true, the other
        /// operations start it as false.
        /// </summary>
        internal bool estatusInt;
        /// <summary>
        /// Status callers read; venta, ventaPropina, cancelacion and devolucion call guarda only
        /// when final leaves this true.
        /// </summary>
        public bool estatus;
        /// <summary>
        /// Must be true for the month and deferred-plan choices in ventaConPromociones to be sent;
        /// no shown code sets it.
        /// </summary>
        internal bool aceptar_;
        /// <summary>
        /// 0 when guarda reported "true", 1 otherwise; it starts at 1 and is only changed after a
        /// successful sale, cancellation or refund.
        /// </summary>
        public int estatusGuarda = 1;
        /// <summary>
        /// Selects the database: 4 is ODBC (MySQL) and 3 is SQL Server; other values reach neither
        /// provider branch.
        /// </summary>
        internal int tipoBaseDato_;
        public byte tipoEntrada;

        /// <summary>
        /// Static card fields are shared by all instances; asigna copies them into the public
        /// instance fields.
        /// </summary>
        internal static string tipoTarjeta_ = "";
        internal static string numeroTarjeta_ = "";
        internal static string codigoAutorizacion_ = "";
        internal static string codigoReferencia_ = "";
        internal static string Fecha_ = "";
        internal static string nombreEmpresa_ = "";
        internal static string mes_ = "";
        internal static string meses_ = "";
        /// <summary>
        /// Kept as text and parsed by asigna with Convert.ToInt32, so it must hold an integer
        /// string; it starts as "0".
        /// </summary>
        internal static string TipoTransaccion_ = "0";
        /// <summary>
        /// Directory final returns to after each card operation; inicio sets it to SETTINGS_PATH.
        /// </summary>
        internal static string rutaInicial = "";
        public int TipoTransaccion;

        internal static string impresora_ = "";
        internal static string calle_ = "";
        internal static string numero_ = "";
        internal static string cp_ = "";
        internal static string colonia_ = "";
        internal static string ciudad_ = "";
        internal static string estado_ = "";
        internal static string cadenaConexion_ = "";
        internal static byte tipoEntradas = 0;
        /// <summary>
        /// Declared as DbConnection but built as an OdbcConnection, so the ODBC branch works only
        /// through the common base type.
        /// </summary>
        static DbConnection conexionMySQL = new OdbcConnection();
        static SqlConnection conexionMSSQL = new SqlConnection();


        /// <summary>
        /// Only stores values in shared fields; it must run before verifica, which needs
        /// tipoBaseDato_ and cadenaConexion_ to reach the pending-movement table.
        /// </summary>
        public void AsignarDatosDeEmpresa(string nombreEmpresa, string calle, string numero, string cp, string colonia, string ciudad, string estado, int tipoBaseDato, string cadenaConexion)
        {            
            nombreEmpresa_ = nombreEmpresa;
            calle_ = calle;
            numero_ = numero;
            cp_ = cp;
            colonia_ = colonia;
            ciudad_ = ciudad;
            estado_ = estado;
            cadenaConexion_ = cadenaConexion;
            tipoBaseDato_ = tipoBaseDato;
        }

        /// <summary>
        /// Runs after a successful operation so that guarda sends this operation's card data; a
        /// TipoTransaccion_ that is not an integer throws here and ends in the caller's generic
        /// catch.
        /// </summary>
        private void asigna()
        {
            tipoTarjeta = tipoTarjeta_;
            numeroTarjeta = numeroTarjeta_;
            codigoAutorizacion = codigoAutorizacion_;
            codigoReferencia = codigoReferencia_;
            Fecha = Fecha_;
            TipoTransaccion = Convert.ToInt32(TipoTransaccion_);
            tipoEntrada = tipoEntradas;
        }

        /// <summary>
        /// Creates either directory when it is missing; Directory.CreateDirectory also builds any
        /// missing parent folders.
        /// </summary>
        private void ValidaRuta(string SETTINGS_PATH, string LOGS_PATH)
        {
            if (!(Directory.Exists(SETTINGS_PATH)))
            {
                Directory.CreateDirectory(SETTINGS_PATH);
            }
            if (!(Directory.Exists(LOGS_PATH)))
            {
                Directory.CreateDirectory(LOGS_PATH);
            }
        }

        /// <summary>
        /// Builds a new SDK object and runs SET_SETTINGS with the current paths, so SETTINGS_PATH
        /// and LOGS_PATH must be set first, by paths or encuentraPinPal.
        /// </summary>
        private void inicio()
        {
            moduleName = "PN4002";
            try
            {
                ValidaRuta(SETTINGS_PATH,LOGS_PATH);
                rutaInicial = SETTINGS_PATH;
                // Removes the last character, the trailing separator, before changing directory:
                // ".../TEMP/Logs/" becomes ".../TEMP/Logs". An empty LOGS_PATH makes Substring
                // throw, and the catch below records the message.
                Directory.SetCurrentDirectory(LOGS_PATH.Substring(0, LOGS_PATH.Length - 1));
                smartPayment = new PN4002_Sample.SmartPayment();
                smartPayment.initOperation(moduleName, "SET_SETTINGS");
                smartPayment.setOperationParam("WORKING_PATH", LOGS_PATH);
                smartPayment.setOperationParam("SETTINGS_PATH", SETTINGS_PATH);
                smartPayment.setOperationParam("LOGS_PATH", LOGS_PATH);
                smartPayment.execute();
            }
            catch (Exception e)
            {
                // The failure is only recorded; receiptHandler is still created and the caller
                // goes on with whatever smartPayment holds.
                mensajeInicio = e.Message;
            }
            receiptHandler = new ReceiptModule();
        }

        /// <summary>
        /// nombreEmpresa is accepted but not stored here; only the two paths and the printer name
        /// are kept.
        /// </summary>
        private void paths(string rutaLogs, string rutaPropiedades, string nombreEmpresa, string impresora)
        {
            LOGS_PATH = rutaLogs;
            SETTINGS_PATH = rutaPropiedades;
            ValidaRuta(SETTINGS_PATH, LOGS_PATH);
            impresora_ = impresora;
        }

       /// <summary>
       /// Returns the COM port the SDK finds for the pinpad, or "" when discovery fails, with
       /// estatusInt and mensajeInt telling which. It resets LOGS_PATH and the SDK object as side
       /// effects.
       /// </summary>
       public string encuentraPinPal(string rutaPropiedades)
        {
            // Ends with a separator so that inicio can strip exactly one character: a settings
            // path "P" gives LOGS_PATH "P/TEMP/Logs/".
            LOGS_PATH = Path.Combine(rutaPropiedades, "TEMP", "Logs") + Path.DirectorySeparatorChar;
            SETTINGS_PATH = rutaPropiedades;
            inicio();
            string pin = "";
            estatusInt = false;
            mensajeInt = "";
            try
            {
                smartPayment.initOperation(moduleName, "DISCOVER_PINPAD");
                smartPayment.execute();
                smartPayment.getOperationParam("COM_PORT", out pin);
                mensajeInt = "";
                estatusInt = true;
            }
            catch (Exception e)
            {
                mensajeInt = e.Message;
                estatusInt = false;
            }
            return pin;
        }

       /// <summary>
       /// Runs the full DUKPT key initialization against a fixed default service name and publishes
       /// the result in estatus and mensaje. Unlike the sale methods, inicio runs inside the try
       /// here.
       /// </summary>
       public void iniciaLlaves()
       {
           try
           {
               estatusInt = false;
               mensajeInt = "";
               inicio();
               string temp;
               // Each read overwrites temp, so the four values are fetched from the new SDK object
               // but none is kept.
               smartPayment.getOperationParam("SERVER_PORT", out temp);
               smartPayment.getOperationParam("SERVER_IP", out temp);
               smartPayment.getOperationParam("CLIENT_ID", out temp);
               smartPayment.getOperationParam("POS_ID", out temp);


               smartPayment.initOperation(moduleName, "INITIALIZE_DUKPT_FULL");
               smartPayment.setOperationParam("DEFAULT_SERVICE", "Bancomer1");
               smartPayment.execute();
               estatusInt = true;
           }
           catch (PN4002_Sample.SmartPaymentException e)
           {
               // SDK errors report their code and text as "code-message"; other exceptions report
               // only the message.
               mensajeInt = e.ErrorCode + "-" + e.Message;
               estatusInt = false;

           }
           catch (Exception ex)
           {
               mensajeInt = ex.Message;
               estatusInt = false;
           }
           mensaje = mensajeInt;
           estatus = estatusInt;
       }

       /// <summary>
       /// Card sale of monto in currency units. It flushes pending movements, prepares the paths
       /// and SDK, runs the transaction and, if final leaves estatus true, sends the movement with
       /// guarda.
       /// </summary>
       public void venta(double monto,string rutaLogs, string rutaPropiedades, string nombreEmpresa, string impresora)
       {
           try
           {
               // Called before the terminal is touched; a failure while reading the pending table
               // escapes verifica and lands in the catch below, so the sale is not attempted.
               verifica(rutaPropiedades);
               paths(rutaLogs, rutaPropiedades, nombreEmpresa, impresora);
               inicio();
               estatusInt = false;
               smartPayment.initOperation(moduleName, "INITIALIZE");
               smartPayment.execute();
               smartPayment.initOperation(moduleName, "BEGIN_TRANSACTION");
               smartPayment.setOperationParam("TRANSACTION_TYPE", "1");
               // The SDK takes cents: monto 12.5 becomes "1250".
               smartPayment.setOperationParam("AMOUNT", (monto*100).ToString());
               smartPayment.execute();
               string temp = "";
               smartPayment.getOperationParam("ENTRY_MODE", out temp);
               // Entry mode "01" is refused before authorization; any other mode, including an
               // empty one, goes on to the bank.
               if (temp != "01")
               {
                    smartPayment.initOperation(moduleName, "GET_BANK_AUTHORIZATION");
                    smartPayment.execute();
                    smartPayment.initOperation(moduleName, "END_TRANSACTION");
                    smartPayment.execute();
                    mensajeInt = "Venta exitosa";
                    // "0" is passed as the amount argument for a sale; cancelacion passes its
                    // importe instead.
                    receiptHandler.sendReceipToPrinter(smartPayment, "0");
                    asigna();
                    estatusInt = true;
               }
               else
               {
                   mensajeInt = "OPERACION MANUAL NO PERMITIDA";
                   estatusInt = false;
               }
           }
           catch (PN4002_Sample.SmartPaymentException e)
           {
               mensajeInt = e.ErrorCode + "-" + e.Message;
               estatusInt = false;

           }
           catch (Exception ex)
           {
               mensajeInt = ex.Message;
               estatusInt = false;
           }
           finally
           {
               // final runs on every path and copies estatusInt into estatus, so the check below
               // sees this operation's result.
               final();
               if (estatus == true)
               {
                   // guarda returns the service's reply as text; only the exact string "true"
                   // counts as recorded.
                   if (guarda(rutaPropiedades, monto) == "true")
                   {
                       estatusGuarda = 0;
                   }
                   else
                   {
                       estatusGuarda = 1;
                   }
               }
           }
       }

       /// <summary>
       /// Same flow as venta with a tip added to the transaction; guarda records monto only, not
       /// the tip.
       /// </summary>
       public void ventaPropina(double monto,double propina, string rutaLogs, string rutaPropiedades, string nombreEmpresa, string impresora)
       {
           try
           {
               verifica(rutaPropiedades);
               paths(rutaLogs, rutaPropiedades, nombreEmpresa, impresora);
               inicio();
               estatusInt = false;
               mensajeInt = "";
               smartPayment.initOperation(moduleName, "INITIALIZE");
               smartPayment.execute();
               smartPayment.initOperation(moduleName, "BEGIN_TRANSACTION");
               smartPayment.setOperationParam("TRANSACTION_TYPE", "1");
               smartPayment.setOperationParam("AMOUNT", (monto * 100).ToString());
               // The tip is also in cents: propina 2.5 becomes "250".
               smartPayment.setOperationParam("TIP", (propina * 100).ToString());

               smartPayment.execute();

               string temp = "";
               smartPayment.getOperationParam("ENTRY_MODE", out temp);
               if (temp != "01")
               {
                   smartPayment.initOperation(moduleName, "GET_BANK_AUTHORIZATION");
                   smartPayment.execute();
                   smartPayment.initOperation(moduleName, "END_TRANSACTION");
                   smartPayment.execute();
                   mensajeInt = "Venta exitosa";
                   receiptHandler.sendReceipToPrinter(smartPayment, "0");
                   asigna();
                   estatusInt = true;
               }
               else
               {
                   mensajeInt = "OPERACION MANUAL NO PERMITIDA";
                   estatusInt = false;
               }
           }
           catch (PN4002_Sample.SmartPaymentException e)
           {
               mensajeInt = e.ErrorCode + "-" + e.Message;
               estatusInt = false;

           }
           catch (Exception ex)
           {
               mensajeInt = ex.Message;
               estatusInt = false;
           }
           finally
           {
               final();
               if (estatus == true)
               {
                   if (guarda(rutaPropiedades, monto) == "true")
                   {
                       estatusGuarda = 0;
                   }
                   else
                   {
                       estatusGuarda = 1;
                   }
               }
           }

       }
       
       /// <summary>
       /// Sale with points, installment or deferred-charge options. It starts with AMOUNT "0" and
       /// lets VALIDATE_CARD report what the card accepts; the amount goes with the authorization.
       /// It does not call verifica or guarda, so nothing is recorded remotely.
       /// </summary>
       public void ventaConPromociones(double monto, string rutaLogs, string rutaPropiedades, string nombreEmpresa, string impresora)
       {
           try
           {
                paths(rutaLogs, rutaPropiedades, nombreEmpresa, impresora);
                inicio();
                estatusInt = false;
                mensajeInt = "";
                smartPayment.initOperation(moduleName, "INITIALIZE");
                smartPayment.execute();
                smartPayment.initOperation(moduleName, "BEGIN_TRANSACTION");
                string temp = "";
                // temp is "" here, so the cashback amount is sent empty.
                smartPayment.setOperationParam("CASHBACK_AMOUNT", temp);
                smartPayment.setOperationParam("TRANSACTION_TYPE", "1");
                // Amount "0" lets the card be read and validated first; the real amount is sent
                // with GET_BANK_AUTHORIZATION below.
                smartPayment.setOperationParam("AMOUNT", "0");
                smartPayment.execute();
                smartPayment.initOperation(moduleName, "VALIDATE_CARD");
                smartPayment.execute();

                string lealtad = "";
                // The promotion choices run only when the SDK returns the loyalty flag; otherwise
                // the sale goes straight to authorization.
                if (smartPayment.getOperationParam("ACCEPT_LOYALTY_PAYMENT", out lealtad))
                {
                    // A loyalty flag of "1" offers points only; any other value offers months and
                    // deferred charge instead.
                    if (lealtad == "1")
                    {
                        if (MessageBox.Show("¿Desea pagar con puntos?", "PUNTOS", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            smartPayment.setOperationParam("USE_LOYALTY", "1");
                        }
                    }
                    else
                    {
                        string montoMinimo = "";
                        smartPayment.getOperationParam("MIN_AMOUNT_MONTHS", out montoMinimo);
                        // The minimum comes in cents and is compared in currency units: "30000"
                        // means 300.00. A minimum that does not parse throws and ends in the
                        // generic catch. Because of &&, the dialog appears only when the amount
                        // reaches the minimum.
                        if (monto >= Convert.ToDouble(montoMinimo) / 100 && MessageBox.Show("¿Desea mandar a meses?", "MESES CON/SIN INTERESES", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            string mesesAceptados = "";
                            smartPayment.getOperationParam("ACCEPTED_MONTHS", out mesesAceptados);
                            if (mesesAceptados.Length > 0)
                            {
                                // The accepted month list is kept in the static meses_ field for
                                // other code to read.
                                meses_ = mesesAceptados;
                                if (aceptar_)
                                {
                                    string plan = "";
                                    string opcionPlan = "";
                                    smartPayment.setOperationParam("PAYMENT_PLAN", plan);
                                    smartPayment.setOperationParam("PAYMENT_PLAN_OPTION", opcionPlan);
                                }
                            }
                        }

                        montoMinimo = "";
                        smartPayment.getOperationParam("MIN_AMOUNT_DEFERRED", out montoMinimo);
                        // The deferred-charge offer is checked on its own, so a customer may be
                        // asked both questions in one sale.
                        if (monto >= Convert.ToDouble(montoMinimo) / 100 && MessageBox.Show("¿Desea mandarlo a cargo demorado?", "CARGO DEMORADO", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            string mesesDiferidos = "";
                            smartPayment.getOperationParam("DEFERRED_PAYMENT_MONTHS", out mesesDiferidos);
                            if (mesesDiferidos.Length > 0)
                            {
                                // meses_ is overwritten here, so after both offers it holds the
                                // deferred list.
                                meses_ = mesesDiferidos;
                                if (aceptar_)
                                {
                                    string diferido = "";
                                    smartPayment.setOperationParam("DEFERRED_PAYMENT", diferido);
                                }
                            }
                        }
                    }
                }

                smartPayment.initOperation(moduleName, "GET_BANK_AUTHORIZATION");
                // The real amount in cents, e.g. 12.5 becomes "1250", set for the authorization
                // step.
                smartPayment.setOperationParam("AMOUNT", (monto * 100).ToString());
                smartPayment.execute();
                smartPayment.initOperation(moduleName, "END_TRANSACTION");
                smartPayment.execute();
                mensajeInt = "Venta exitosa";
                receiptHandler.sendReceipToPrinter(smartPayment, "0");
                asigna();
                estatusInt = true;
           }
           catch (PN4002_Sample.SmartPaymentException e)
           {
               mensajeInt = e.ErrorCode + "-" + e.Message;
               estatusInt = false;

           }
           catch (Exception ex)
           {
               mensajeInt = ex.Message;
               estatusInt = false;
           }
           finally
           {
               final();
           }

       }
       
       /// <summary>
       /// Adjusts the tip of an earlier sale, identified by its original date, time, reference and
       /// approval code. It neither checks the entry mode nor calls verifica or guarda.
       /// </summary>
       public void ajustePropina(string rutaLogs, string rutaPropiedades, string nombreEmpresa, double montoOriginal,double propina,string codigoAutorizacion, string codigoReferencia, string fecha, string hora, string impresora)
       {
           try
           {
               paths(rutaLogs, rutaPropiedades, nombreEmpresa, impresora);
               inicio();
               estatusInt = false;
               mensajeInt = "";
               smartPayment.initOperation(moduleName, "INITIALIZE");
               smartPayment.execute();
               smartPayment.initOperation(moduleName, "BEGIN_TRANSACTION");
               // Type "11" is the adjustment; AMOUNT carries the original sale in cents and TIP
               // the new tip in cents.
               smartPayment.setOperationParam("TRANSACTION_TYPE", "11");
               smartPayment.setOperationParam("AMOUNT", (montoOriginal * 100).ToString());
               smartPayment.setOperationParam("ORIGINAL_TXN_DATE", fecha);
               smartPayment.setOperationParam("ORIGINAL_TXN_TIME", hora);
               smartPayment.setOperationParam("REFERENCE_NUMBER", codigoReferencia);
               smartPayment.setOperationParam("APPROVAL_CODE", codigoAutorizacion);
               smartPayment.setOperationParam("APPROVAL_CODE", codigoAutorizacion);
               smartPayment.setOperationParam("TIP", (propina * 100).ToString());

               smartPayment.execute();

               smartPayment.initOperation(moduleName, "GET_BANK_AUTHORIZATION");
               smartPayment.execute();
               smartPayment.initOperation(moduleName, "END_TRANSACTION");
               smartPayment.execute();
               mensajeInt = "Ajuste exitoso";
               receiptHandler.sendReceipToPrinter(smartPayment, "0");
               asigna();
               estatusInt = true;
           }
           catch (PN4002_Sample.SmartPaymentException e)
           {
               mensajeInt = e.ErrorCode + "-" + e.Message;
               estatusInt = false;

           }
           catch (Exception ex)
           {
               mensajeInt = ex.Message;
               estatusInt = false;
           }
           finally
           {
               final();

           }
       }

       public void cancelacion(string referencia,string rutaLogs,string rutaPropiedades,string nombreEmpresa,string impresora, string importe)
       {
           try
           {
               verifica(rutaPropiedades);
               paths(rutaLogs, rutaPropiedades, nombreEmpresa, impresora);
               inicio();
               // Starts as true, unlike the other operations; every failing path below sets it to
               // false.
               estatusInt = true;
               mensajeInt = "";
               smartPayment.initOperation(moduleName, "INITIALIZE");
               smartPayment.execute();
               smartPayment.initOperation(moduleName, "BEGIN_TRANSACTION");
               // Type "5" with only the reference; no amount is sent to the terminal.
               smartPayment.setOperationParam("TRANSACTION_TYPE", "5");
               smartPayment.setOperationParam("REFERENCE_NUMBER", referencia);
               smartPayment.execute();
               string temp = "";
               smartPayment.getOperationParam("ENTRY_MODE", out temp);
               if (temp != "01")
               {
                   smartPayment.initOperation(moduleName, "GET_BANK_AUTHORIZATION");
                   smartPayment.execute();
                   smartPayment.initOperation(moduleName, "END_TRANSACTION");
                   smartPayment.execute();
                   mensajeInt = "Cancelación exitosa";
                   receiptHandler.sendReceipToPrinter(smartPayment, importe);
                   asigna();
                   estatusInt = true;
               }
               else
               {
                   mensajeInt = "OPERACION MANUAL NO PERMITIDA";
                   estatusInt = false;
               }
           }
           catch (PN4002_Sample.SmartPaymentException e)
           {
               mensajeInt = e.ErrorCode + "-" + e.Message;
               estatusInt = false;

           }
           catch (Exception ex)
           {
               mensajeInt = ex.Message;
               estatusInt = false;
           }
           finally
           {
               final();
               if (estatus == true)
               {
                   if (guarda(rutaPropiedades, Convert.ToDouble(importe)) == "true")
                   {
                       estatusGuarda = 0;
                   }
                   else
                   {
                       estatusGuarda = 1;
                   }
               }
           }
           
       }

       /// <summary>
       /// Refund of monto in currency units against the approval code of the original sale, with
       /// the same flow and recording as venta.
       /// </summary>
       public void devolucion(double monto,string codigoAprobado, string rutaLogs, string rutaPropiedades, string nombreEmpresa, string impresora)
       {
           try
           {
               verifica(rutaPropiedades);
               paths(rutaLogs, rutaPropiedades, nombreEmpresa, impresora);
               inicio();
               estatusInt = false;
               mensajeInt = "";
               smartPayment.initOperation(moduleName, "INITIALIZE");
               smartPayment.execute();
               smartPayment.initOperation(moduleName, "BEGIN_TRANSACTION");
               // Type "2" with the amount in cents: monto 40 becomes "4000".
               smartPayment.setOperationParam("TRANSACTION_TYPE", "2");
               smartPayment.setOperationParam("AMOUNT", (monto * 100).ToString());
               smartPayment.setOperationParam("APPROVAL_CODE", codigoAprobado);
               smartPayment.execute();
               string temp = "";
               smartPayment.getOperationParam("ENTRY_MODE", out temp);
               if (temp != "01")
               {
                   smartPayment.initOperation(moduleName, "GET_BANK_AUTHORIZATION");
                   smartPayment.execute();
                   smartPayment.initOperation(moduleName, "END_TRANSACTION");
                   smartPayment.execute();
                   mensajeInt = "Devolución exitosa";
                   receiptHandler.sendReceipToPrinter(smartPayment, "0");
                   asigna();
                   estatusInt = true;
               }
               else
               {
                   mensajeInt = "OPERACION MANUAL NO PERMITIDA";
                   estatusInt = false;
               }
           }
           catch (PN4002_Sample.SmartPaymentException e)
           {
               mensajeInt = e.ErrorCode + "-" + e.Message;
               estatusInt = false;

           }
           catch (Exception ex)
           {
               mensajeInt = ex.Message;
               estatusInt = false;
           }
           finally
           {
               final();
               if (estatus == true)
               {
                   if (guarda(rutaPropiedades, monto) == "true")
                   {
                       estatusGuarda = 0;
                   }
                   else
                   {
                       estatusGuarda = 1;
                   }
               }
           }
       }

       /// <summary>
       /// Shared ending of every card operation: it closes the transaction, restores the working
       /// directory and publishes the result. It runs from finally blocks, so it also runs after
       /// the success path has already sent END_TRANSACTION.
       /// </summary>
       private void final()
       {
           smartPayment.initOperation(moduleName, "END_TRANSACTION");
           smartPayment.execute();
           // Undoes the directory change inicio made to the logs folder.
           Directory.SetCurrentDirectory(rutaInicial);
           estatus = estatusInt;
           mensaje = mensajeInt;
       }

       /// <summary>
       /// Rewrites PN4002.properties with new POS and client ids and the pinpad port found by
       /// discovery, reporting through estatus and mensaje.
       /// </summary>
       public void cambioDatos(string posId, string clienteId, string rutaPropiedades)
       {
           try
           {
               mensajeInt = "";
               estatusInt = false;
               string nombreArchivo = Path.Combine(rutaPropiedades, "PN4002.properties");
               string texto = "";
               StreamReader reader = new StreamReader(nombreArchivo);
               texto = reader.ReadToEnd();
               reader.Close();

               string texto2 = texto;
               // Lines split on '\n' keep any '\r' they had, so untouched lines are written back
               // with their original endings.
               string[] lineas = texto2.Split('\n');
               int count = 0;
               texto = "";
               string pinpad = "";
               // Runs discovery, which also resets LOGS_PATH and the SDK object. If discovery
               // fails, nothing is written and its message is the result.
               pinpad = encuentraPinPal(rutaPropiedades);
               if (!estatusInt) throw new Exception(mensajeInt);

               foreach (string linea in lineas)
               {
                   // Lines of two characters or fewer, blank lines included, are dropped from the
                   // rewritten file.
                   if (linea.Length > 2)
                   {
                       // IndexOf == 0 is a prefix test, so any line starting with "POS_ID" is
                       // replaced with "POS_ID=" plus the new value and a CRLF ending.
                       if (linea.IndexOf("POS_ID") == 0)
                       {
                           texto = texto + "POS_ID=" + posId + '\r' + '\n';
                       }
                       else if (linea.IndexOf("CLIENT_ID") == 0)
                       {
                           texto = texto + "CLIENT_ID=" + clienteId + '\r' + '\n'; 
                       }
                       else if (linea.IndexOf("PINPAD_PORT") == 0)
                       {
                           texto = texto + "PINPAD_PORT=" + pinpad + '\r' + '\n';
                       }
                       else
                       {
                           texto = texto + linea + '\n';
                       }
                   }
                   count++;
               }

               StreamWriter escritura = new StreamWriter(nombreArchivo);
               // WriteLine adds one more line ending after the rebuilt text.
               escritura.WriteLine(texto);
               escritura.Close();
               estatusInt = true;
           }
           catch (Exception ex)
           {
               estatusInt = false;
               mensajeInt = ex.Message;
           }
           estatus = estatusInt;
           mensaje = mensajeInt;
       }

       /// <summary>
       /// Loads NUM_TERMINAL and ID_CLIENTE from PN4002.properties in rutaPropiedades. It also runs
       /// pinpad discovery, which rebuilds the SDK object and resets LOGS_PATH; errors only set
       /// mensajeInt, and estatus is not touched.
       /// </summary>
       public void datos(string rutaPropiedades)
       {
           try
           {
                string nombreArchivo = Path.Combine(rutaPropiedades, "PN4002.properties");
                string texto = "";
                StreamReader reader = new StreamReader(nombreArchivo);
                texto = reader.ReadToEnd();
                reader.Close();

                string texto2 = texto;
                string[] lineas = texto2.Split('\n');
                int count = 0;
                texto = "";
                string pin = encuentraPinPal(rutaPropiedades);

                foreach (string linea in lineas)
                {
                    if (linea.Length > 2)
                    {
                        if (linea.IndexOf("POS_ID") == 0)
                        {
                            // Skips the 7 characters of "POS_ID=" and the '\r' of a CRLF file.
                            NUM_TERMINAL = linea.Substring(7).TrimEnd('\r');
                        }
                        else if (linea.IndexOf("CLIENT_ID") == 0)
                        {
                            // Skips the 10 characters of "CLIENT_ID=" and the '\r' of a CRLF file.
                            ID_CLIENTE = linea.Substring(10).TrimEnd('\r');
                        }
                    }
                    count++;
                }              

           }
           catch (Exception ex)
           {
               mensajeInt = ex.Message;
           }

       }

       /// <summary>
       /// Resends every movement still marked PENDIENTE_BIT = 1 and clears the flag for each one
       /// the service accepts. It returns true when nothing is pending, when a send is refused,
       /// which stops the loop, or when an exception occurs; it returns false when the last row
       /// sent was accepted.
       /// </summary>
       private bool verifica(string rutaPropiedades)
       {
           bool verifica = false;            
           // Loads the terminal and client ids that each resent movement needs.
           this.datos(rutaPropiedades);

           BasicHttpBinding binding = new BasicHttpBinding(BasicHttpSecurityMode.Transport);
           EndpointAddress endpoint = new EndpointAddress("https://payments.example/MovimientosMP/MovimientosMP.svc");
           PSServicioMPClient sw = new PSServicioMPClient(binding,endpoint);           

           // Runs outside the try below, so a database failure here reaches the calling operation.
           DataTable datos = datatableBD("SELECT * FROM tblbitacoratc WHERE PENDIENTE_BIT = 1;");
           try
           {
               if (datos.Rows.Count > 0)
               {
                   foreach (DataRow dr in datos.Rows)
                   {
                       // Column values are converted by text; a null or non-numeric TIPO_MOVTC,
                       // TIPO_ENTRADA or IMPORTE_MOVTC throws and the catch returns true.
                       string ver = sw.GuardaMovimiento(Convert.ToInt32(dr["TIPO_MOVTC"].ToString()), dr["TIPO_TARJETA"].ToString(), Convert.ToInt32(dr["TIPO_ENTRADA"].ToString()), 0, dr["NUM_TARJETA"].ToString(), dr["REFER_MOVTC"].ToString(), dr["FECHAHORA_TC"].ToString(), DateTime.Now.ToString("yyyyMMdd"), DateTime.Now.ToString("HH:mm:ss"), "", "", Convert.ToDecimal(dr["IMPORTE_MOVTC"].ToString()), 0, 0, ID_CLIENTE, 0, dr["APROBACION_MOV"].ToString(), 0, NUM_TERMINAL, "3", "");

                       if (ver == "true")
                       {
                           // SQL Server takes the named @aprobacion parameter; ODBC uses the
                           // positional ?, which is bound to the single parameter ejecutaMySQL
                           // adds.
                           string sentencia = tipoBaseDato_ == 3
                               ? "UPDATE tblbitacoratc SET PENDIENTE_BIT = 0 WHERE APROBACION_MOV=@aprobacion;"
                               : "UPDATE tblbitacoratc SET PENDIENTE_BIT = 0 WHERE APROBACION_MOV=?;";
                           // The result of the update is not checked, so a row that fails to
                           // update stays pending and is sent again next time.
                           ejecutaMySQL(sentencia, dr["APROBACION_MOV"].ToString());
                           verifica = false;
                       }
                       else
                       {
                           verifica = true;
                           break;
                       }
                   }                   
               }
               else
               {
                   verifica = true;
               }
           }
           catch
           {
               verifica = true;
           }
           
           return verifica;
       }

       /// <summary>
       /// Sends the movement just completed, using the fields asigna filled and the static
       /// tipoEntradas, with today's date and time; the service reply is returned as text.
       /// </summary>
       private string guarda(string rutaPropiedades, double monto)
       {
           datos(rutaPropiedades);
           BasicHttpBinding binding = new BasicHttpBinding(BasicHttpSecurityMode.Transport);
           EndpointAddress endpoint = new EndpointAddress("https://payments.example/MovimientosMP/MovimientosMP.svc");
           PSServicioMPClient sw = new PSServicioMPClient(binding, endpoint);
           return sw.GuardaMovimiento(TipoTransaccion, tipoTarjeta, tipoEntradas, 0, numeroTarjeta, codigoReferencia, Fecha, DateTime.Now.ToString("yyyyMMdd"), DateTime.Now.ToString("HH:mm:ss"), "", "", Convert.ToDecimal(monto), 0, 0, ID_CLIENTE, 0, codigoAutorizacion, 0, NUM_TERMINAL, "3", "");              
       }

       /// <summary>
       /// Runs a query through a provider factory picked by tipoBaseDato_ and returns the rows.
       /// Fill opens and closes the shared connection itself when it is closed.
       /// </summary>
       private DataTable datatableBD(string sentencia)
       {
           DbDataAdapter dtAdapter;
           DataTable dt;
           DbProviderFactory factory = null;
           // Completed to "System.Data.Odbc" or "System.Data.SqlClient"; any other tipoBaseDato_
           // leaves "System.Data.", for which GetFactory throws.
           string bd = "System.Data.";

           switch (tipoBaseDato_)
           {
               case 4: // MySQL (ODBC)
                   bd = bd + "Odbc";
                   conexionMySQL.ConnectionString = cadenaConexion_;
                   break;
               case 3: // MSSQL
                   bd = bd + "SqlClient";
                   conexionMSSQL.ConnectionString = cadenaConexion_;
                   break;
           }

           factory = DbProviderFactories.GetFactory(bd);
           DbCommand cmd = null;
           cmd = factory.CreateCommand();

           cmd.CommandText = sentencia;

           switch (tipoBaseDato_)
           {
               case 4:
                   cmd.Connection = conexionMySQL;
                   break;
               case 3:
                   cmd.Connection = conexionMSSQL;
                   break;
           }

           dtAdapter = factory.CreateDataAdapter();
           dtAdapter.SelectCommand = cmd;

           dt = new DataTable();
           dtAdapter.Fill(dt);

           return dt;
       }

       private bool ejecutaMySQL(string cadena, string valor)
       {
           bool correcto = false;
           if (cadena.Length > 0)
           {
               System.Data.Common.DbCommand cmd = null;
               // Only types 4 and 3 create a command; other values leave cmd null.
               switch (tipoBaseDato_)
               {
                   case 4:
                       cmd = conexionMySQL.CreateCommand();
                       break;
                   case 3:
                       cmd = conexionMSSQL.CreateCommand();
                       break;
               }

               cmd.CommandText = cadena;
               DbParameter parametro = cmd.CreateParameter();
               parametro.ParameterName = "@aprobacion";
               parametro.Value = valor;
               cmd.Parameters.Add(parametro);
               try
               {
                   abreConexion();
                   cmd.ExecuteNonQuery();
                   correcto = true;
                   
               }
               catch (Exception)
               {
                    correcto = false;
               }
               finally
               {
                   cerrarConexion();
               }

           }
           return correcto;

       }

       /// <summary>
       /// Opens the connection for the current database type and waits in 500 ms steps until its
       /// State reads Open.
       /// </summary>
       private void abreConexion()
       {
           switch (tipoBaseDato_)
           {
               case 4:
                   conexionMySQL.Open();
                   while (conexionMySQL.State != ConnectionState.Open)
                   {
                       Thread.Sleep(500);
                   }
                   break;
               case 3:
                   conexionMSSQL.Open();
                   while (conexionMSSQL.State != ConnectionState.Open)
                   {
                       Thread.Sleep(500);
                   }
                   break;
           }
       }

       /// <summary>
       /// Closes the connection for the current database type and waits in 500 ms steps until its
       /// State reads Closed, so the next Fill or Open starts from a closed connection.
       /// </summary>
       private void cerrarConexion()
       {
           switch (tipoBaseDato_)
           {
               case 4:
                   conexionMySQL.Close();
                   while (conexionMySQL.State != ConnectionState.Closed)
                   {
                       Thread.Sleep(500);
                   }
                   break;
               case 3:
                   conexionMSSQL.Close();
                   while (conexionMSSQL.State != ConnectionState.Closed)
                   {
                       Thread.Sleep(500);
                   }
                   break;
           }
       }

       #region TAE

       /// <summary>
       /// Sets up the TAE module with whatever SETTINGS_PATH and LOGS_PATH earlier calls left;
       /// unlike inicio it neither creates the folders, sets WORKING_PATH nor changes the current
       /// directory.
       /// </summary>
       private void inicioTAE()
       {
           moduleName = "PN4201";
           try
           {
               smartPayment = new PN4002_Sample.SmartPayment();
               smartPayment.initOperation(moduleName, "SET_SETTINGS");
               smartPayment.setOperationParam("SETTINGS_PATH", SETTINGS_PATH);
               smartPayment.setOperationParam("LOGS_PATH", LOGS_PATH);
               smartPayment.execute();
           }
           catch (Exception e)
           {
               mensajeInicio = e.Message;
           }
           receiptHandler = new ReceiptModule();
       }

       /// <summary>
       /// Downloads the product catalog and then calls cargaMontosTAE. That call replaces
       /// smartPayment and rewrites the shared status fields, so the values published at the end
       /// are the ones it left.
       /// </summary>
       public void catalogoDescargaTAE()
       {
            try
            {
                inicioTAE();
                estatusInt = false;
                mensajeInt = "";
                smartPayment.initOperation(moduleName, "AIRTIME_CATALOG");
                smartPayment.execute();
                
                mensajeInt = "Catálogo TAE";
                string Montos = "";
                // The product list is read into a local and is not kept.
                smartPayment.getOperationParam("PRODUCTS_LIST", out Montos);
                cargaMontosTAE("TELCEL");

                estatusInt = true;
            }
            catch (PN4002_Sample.SmartPaymentException e)
            {
                mensajeInt = e.ErrorCode + "-" + e.Message;
                estatusInt = false;

            }
            catch (Exception ex)
            {
                mensajeInt = ex.Message;
                estatusInt = false;
            }
            mensaje = mensajeInt;
            estatus = estatusInt;
       }

       /// <summary>
       /// Reads the amounts for one product from a new SDK object by suffixing "_AMOUNTS" to the
       /// carrier name, e.g. "X" gives "X_AMOUNTS". The value stays in a local, and the result is
       /// given only through estatus and mensaje.
       /// </summary>
       public void cargaMontosTAE(string Carrier)
       {
            try
            {
                inicioTAE();
                estatusInt = false;
                mensajeInt = "";

                mensajeInt = "Catálogo TAE";
                string Montos = "";
                smartPayment.getOperationParam(Carrier + "_AMOUNTS", out Montos);

                estatusInt = true;
            }
            catch (PN4002_Sample.SmartPaymentException e)
            {
                mensajeInt = e.ErrorCode + "-" + e.Message;
                estatusInt = false;

            }
            catch (Exception ex)
            {
                mensajeInt = ex.Message;
                estatusInt = false;
            }
            mensaje = mensajeInt;
            estatus = estatusInt;
       }

       /// <summary>
       /// Sells airtime; the folio, reference and balance the SDK returns are read into locals and
       /// are not kept.
       /// </summary>
       public void ventaTAE(string Carrier,string monto,string telefono,string referencia)
       {
            try
            {
                inicioTAE();
                estatusInt = false;
                mensajeInt = "";

                 smartPayment.initOperation(moduleName, "TAE_SALE");
                // monto is whole currency units as text and becomes cents by appending "00": "50"
                // is sent as "5000". A value with decimals would be sent with "00" appended as is.
                smartPayment.setOperationParam("AMOUNT", monto+"00");
                smartPayment.setOperationParam("PRODUCT", Carrier);
                smartPayment.setOperationParam("EXTERNAL_TRACE", referencia);
                smartPayment.setOperationParam("PHONE_NUMBER",telefono);
                smartPayment.execute();
                string Folio = "";
                string TxnRef = "";
                string Balance = "";
                smartPayment.getOperationParam("FOLIO", out Folio);
                smartPayment.getOperationParam("TXN_REFERENCE", out TxnRef);
                smartPayment.getOperationParam("ACCOUNT_BALANCE", out Balance);
                
                estatusInt = true;
            }
            catch (PN4002_Sample.SmartPaymentException e)
            {
                mensajeInt = e.ErrorCode + "-" + e.Message;
                estatusInt = false;

            }
            catch (Exception ex)
            {
                mensajeInt = ex.Message;
                estatusInt = false;
            }
            mensaje = mensajeInt;
            estatus = estatusInt;
       }

       /// <summary>
       /// Queries the balance of the given client; the totals and per-stock values are read into
       /// locals only.
       /// </summary>
       public void saldoTAE(string idCliente)
       {
            try
            {
                inicioTAE();
                estatusInt = false;
                mensajeInt = "";

                smartPayment.initOperation(moduleName, "QUERY_BALANCE");
                smartPayment.setOperationParam("CLIENT", idCliente);
                smartPayment.execute();
                string StocksCount = "";
                string TotalBalance = "";
                string StockID = "";
                string StockName = "";
                string StockBalance = "";
                // Get response
                smartPayment.getOperationParam("CLIENT_STOCKS_COUNT", out StocksCount);
                smartPayment.getOperationParam("TOTAL_BALANCE", out TotalBalance);
                // Stocks are numbered from 1: a count of "2" reads STOCK_ID_1 through
                // STOCK_BALANCE_2. A count that does not parse as an integer throws and ends in
                // the generic catch.
                for (int i = 1; i <= Convert.ToInt32(StocksCount); i++)
                {
                    smartPayment.getOperationParam("STOCK_ID_" + i, out StockID);
                    smartPayment.getOperationParam("STOCK_NAME_" + i, out StockName);
                    smartPayment.getOperationParam("STOCK_BALANCE_" + i, out StockBalance);
                }
                estatusInt = true;
            }
            catch (PN4002_Sample.SmartPaymentException e)
            {
                mensajeInt = e.ErrorCode + "-" + e.Message;
                estatusInt = false;

            }
            catch (Exception ex)
            {
                mensajeInt = ex.Message;
                estatusInt = false;
            }
            mensaje = mensajeInt;
            estatus = estatusInt;
       }
       
       /// <summary>
       /// Fetches the last airtime sale; product, amount, phone, folio and reference are read into
       /// locals only.
       /// </summary>
       public void ultimaVentaTAE()
       {
            try
            {
                inicioTAE();
                estatusInt = false;
                mensajeInt = "";
                
                smartPayment.initOperation(moduleName, "LAST_SALE");
                smartPayment.execute();
                string Product = "";
                string Amount = "";
                string Telefono = "";
                string Folio = "";
                string TxnRef = "";
                smartPayment.getOperationParam("PRODUCT", out Product);
                smartPayment.getOperationParam("AMOUNT", out Amount);
                smartPayment.getOperationParam("PHONE_NUMBER", out Telefono);
                smartPayment.getOperationParam("FOLIO", out Folio);
                smartPayment.getOperationParam("TXN_REFERENCE", out TxnRef);

                estatusInt = true;
            }
            catch (PN4002_Sample.SmartPaymentException e)
            {
                mensajeInt = e.ErrorCode + "-" + e.Message;
                estatusInt = false;

            }
            catch (Exception ex)
            {
                mensajeInt = ex.Message;
                estatusInt = false;
            }
            mensaje = mensajeInt;
            estatus = estatusInt;
       }
       
       /// <summary>
       /// Looks up an airtime sale by the external trace sent with ventaTAE, passed here as folio.
       /// </summary>
       public void consultaVentaTAE(string folio)
       {
            try
            {
                inicioTAE();
                estatusInt = false;
                mensajeInt = "";
                
                smartPayment.initOperation(moduleName, "FIND_SALE");
                smartPayment.setOperationParam("EXTERNAL_TRACE", folio);
                smartPayment.execute();
                
                string Product = "";
                string Amount = "";
                string Telefono = "";
                string Folio = "";
                string TxnRef = "";
                smartPayment.getOperationParam("PRODUCT", out Product);
                smartPayment.getOperationParam("AMOUNT", out Amount);
                smartPayment.getOperationParam("PHONE_NUMBER", out Telefono);
                smartPayment.getOperationParam("FOLIO", out Folio);
                smartPayment.getOperationParam("TXN_REFERENCE", out TxnRef);
                // This read writes the account balance into TxnRef, so TxnRef ends up holding the
                // balance.
                smartPayment.getOperationParam("ACCOUNT_BALANCE", out TxnRef);

                estatusInt = true;
            }
            catch (PN4002_Sample.SmartPaymentException e)
            {
                mensajeInt = e.ErrorCode + "-" + e.Message;
                estatusInt = false;

            }
            catch (Exception ex)
            {
                mensajeInt = ex.Message;
                estatusInt = false;
            }
            mensaje = mensajeInt;
            estatus = estatusInt;
       }
       
       #endregion
    }
}
