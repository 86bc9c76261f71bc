/*
 * Drives card sales and refunds through a payment terminal library, prints the results and sends
 * approved movements to a remote service. Venta first resends any ledger rows still marked pending
 * in a SQL Server or ODBC database. Venta and cancelacion then both go through otro, which stores
 * the connection settings, shows a modal window that runs the transaction and, once it closes,
 * hands any returned receipt to financialReceipt_Ready. That method turns the receipt into an
 * approval flag, a result message and many static receipt fields, prints a merchant copy and a
 * cardholder copy, and then asigna copies values into the public ledger fields and sends approved
 * movements to the service. Business data and the database type must be set through
 * AsignarDatosDeEmpresa on the same instance before a sale, because the database helpers read
 * them.
 */
using System;
using System.Linq;
using System.IO.Ports;
using System.Windows.Forms;
using Evtedor;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using ZenviTia.ServicioMP;
using System.ServiceModel;
using TelreZa;

namespace ZenviTia
{
    public class JalneZo
    {
        #region declaraciones globales

        /// <summary>
        /// Shared by every instance and created only by Inicia, so IniciaCredenciales and Conectar
        /// need Inicia to have run first or they dereference null.
        /// </summary>
        internal static Terminal terminal;
        /// <summary>
        /// Connection settings for the terminal. otro overwrites them on every sale or refund, and
        /// Inicia copies whatever they hold when it runs, which is empty strings if otro has not
        /// run yet.
        /// </summary>
        private string host_ = "";
        private string storeId_ = "";
        private string apitoken_ = "";
        private string ercId_ = "";
        private string logText = "";
        public delegate void ChangeStateDelegate(bool enabled);
        public delegate void ReceiptDisplayDelegate(string str);
        public delegate void SpedDisplayDelegate(string str);
        public string emvReportReady = "";
        public string glob_order_id = "";
        public string glob_amount = "";
        /// <summary>
        /// Set by otro after the window closes, "00" for a purchase and "04" for a refund. Imprime
        /// reads it for the refund suffix and the agreement text, and asigna reads it to choose
        /// TipoTransaccion.
        /// </summary>
        public string glob_trans_code = "";
        public string glob_authcode = "";
        public string glob_cust_id = "";
        internal int tipoBaseDato_ = 0;
        internal bool aceptar_ = false;
        
        /// <summary>
        /// One ticket builder is reused for both copies. Imprime points it at impresora_ each time
        /// and ends each copy with CortaTicket.
        /// </summary>
        private CreaTicket funTick = new CreaTicket();

        //para guardar en bitacora
        public string tipoTarjeta = "";
        /// <summary>
        /// asigna fills these ledger fields from the static receipt fields, while
        /// financialReceipt_Ready sets tipoEntrada, NumeroTransaccion, idError and mensaje
        /// directly. guarda sends them, and being public they stay readable after Venta or
        /// cancelacion returns.
        /// </summary>
        public string numeroTarjeta = "";
        public string codigoAutorizacion = "";
        public string codigoReferencia = "";
        public string Fecha = "";
        public string idError = "";
        public string mensaje = "";
        public string NumeroTransaccion = "";
        /// <summary>
        /// Set from the PAN entry letter in financialReceipt_Ready. A letter not handled in that
        /// switch leaves the value from the previous transaction.
        /// </summary>
        public byte tipoEntrada = 0;
        public int TipoTransaccion = 0;
        /// <summary>
        /// 0 means the service answered "true" for the movement. asigna sets 1 for an unapproved
        /// transaction or for any other reply.
        /// </summary>
        public int estatusGuarda = 1;
        /// <summary>
        /// True only when the response code parses to a number from 0 to 49. Venta and cancelacion
        /// reset it before each run, and otro forces it false when no receipt comes back.
        /// </summary>
        public bool Estatus = false;

        /// <summary>
        /// These receipt values are static, so all instances share them and they survive between
        /// transactions. financialReceipt_Ready refreshes most of them, Imprime prints them, and
        /// asigna copies some into the ledger fields.
        /// </summary>
        internal static string tipoTarjeta_ = "";
        internal static string numeroTarjeta_ = "";
        internal static string codigoAutorizacion_ = "";
        internal static string codigoReferencia_ = "";
        internal static string Fecha_ = "";
        internal static string nombreEmpresa_ = "";
        internal static string mes_ = "";
        internal static string meses_ = "";
        internal static string TipoTransaccion_ = "0";
        internal static string rutaInicial = "";
        internal static string impresora_ = "";
        internal static string calle_ = "";
        internal static string numero_ = "";
        internal static string cp_ = "";
        internal static string colonia_ = "";
        internal static string ciudad_ = "";
        internal static string estado_ = "";
        /// <summary>
        /// Holds "PURCHASE" or "REFUND", set by otro and printed as the TYPE line.
        /// </summary>
        internal static string type_ = "";
        internal static string account_ = "";
        internal static string cardNumber_ = "";
        internal static string dateTime_ = "";
        internal static string refNumber_ = "";
        internal static string authCode_ = "";
        internal static string tip_ = "";
        internal static string amount_ = "";
        internal static string appPreferredName_ = "";
        internal static string app_ = "";
        internal static string cardPlan_ = "";
        internal static string emvAid_ = "";
        internal static string arcqTvr_ = "";
        internal static string arcq_ = "";
        internal static string tsi_ = "";
        internal static string emv1_ = "";
        internal static string emv2_ = "";
        internal static string emv3_ = "";
        internal static string mess_ = "";
        /// <summary>
        /// Any non-empty value makes the merchant copy print a signature line.
        /// </summary>
        internal static string signature_ = "";
        /// <summary>
        /// Applied to a connection only inside datatableBD, so a query must run before ejecutaMySQL
        /// can open the connection.
        /// </summary>
        internal static string cadenaConexion_ = "";
        /// <summary>
        /// There is one static connection object per provider, and the helpers pick one by
        /// tipoBaseDato_. Despite its name, conexionMySQL is an ODBC connection.
        /// </summary>
        private static DbConnection conexionMySQL = new System.Data.Odbc.OdbcConnection();
        private static System.Data.SqlClient.SqlConnection conexionMSSQL = new System.Data.SqlClient.SqlConnection();

        #endregion

        #region "Metodos de uso"
        //obtiene el ultimo puerto de la lista
        public string BuscaPuerto() 
        {
            // txt is overwritten on each pass, so the result is the last name GetPortNames yields,
            // or an empty string when no serial port exists.
            string txt = "";

            foreach (string s in SerialPort.GetPortNames())
            {
                txt = s;
            }

            return txt;
        }

        //crear una terminal
        public void Inicia()
        {

            // Creates the shared terminal with Spanish prompts and registers terminal_Ready, which
            // only writes a line to the log.
            terminal = new Terminal(Language.Spanish, new TerminalReadyHandler(this.terminal_Ready));
            // The port comes from BuscaPuerto, which returns the last serial port listed.
            terminal.SpedCommPort = BuscaPuerto();
            terminal.Host = host_;
            terminal.StoreId = storeId_;
            terminal.ApiToken = apitoken_;
            terminal.EcrId = ercId_;
            terminal.CommandTimeout = 30;
            terminal.PromptTimeout = 3;
            terminal.Tip = false;
            // The power-up handler also only writes a line to the log.
            terminal.SpedPowerUpEvent += new SpedPowerUpEventHandler(this.terminal_SpedPowerUpEvent);

        }

        //realiza una venta
        public void Venta(string monto, string referenciaPS, string impresora, string host, string storeId, string apitoken, string ercId)
        {
            Estatus = false; //para un estatus nuevo
            // The returned flag is not used here, so the sale proceeds whether or not the resend
            // worked. An exception from the pending-row query itself propagates out of Venta.
            verifica(storeId, ercId);
            // Action 1 makes otro label the result a purchase with code "00".
            otro(monto, referenciaPS, impresora, host, storeId, apitoken, ercId, 1, "");
        }

        //realiza la cancelación por referencia de monroneis no de PS
        public void cancelacion(string monto, string referenciaPS, string impresora, string host, string storeId, string apitoken, string ercId, string referenciaMoneris)
        {
            Estatus = false; //para un estatus nuevo
            // Action 2 makes otro label the result a refund with code "04". Unlike Venta, this
            // path does not resend pending rows first.
            otro(monto, referenciaPS, impresora, host, storeId, apitoken, ercId, 2, referenciaMoneris);
            
        }

        #endregion

        private void receiptDisplay(string receiptText)
        {
            this.Log(receiptText);
        }

        public void Log(string str)
        {
            // Null text is ignored.
            if (str != null)
            {
                Console.WriteLine("In Log(display text): {0}", GC.GetTotalMemory(false));
                string newLogText = this.logText + (this.logText.Length == 0 ? "" : "\r\n") + str;
                int length = newLogText.Length - this.logText.Length;
                this.logText = newLogText.Substring(length > 0 ? length : 0);
            }
        }

        private void terminal_Ready()
        {
            this.receiptDisplay("Terminal Ready!");
        }

        private void initializationReceipt_Ready(TerminalReceipt receipt)
        {
            string str = null;
            bool flag = false;
            // The enum's default value is taken as success.
            if (default(TerminalException.ErrorCodes) != receipt.ErrorCode)
            {
                str = ("Error Code:" + receipt.ErrorCode).PadLeft(20) + "\t" + TerminalException.GetErrorMessage(receipt.ErrorCode);
                flag = false;
            }
            else
            {
                str = "Terminal initialized!\r\n";
                flag = true;
            }
        }

        private void terminal_SpedPowerUpEvent(object sender, EventArgs e)
        {
            this.receiptDisplay("Sped is Powering Up...");
        }

        private string GenOrderId()
        {
            int num = 16;
            string str1 = string.Concat((object)DateTime.Now.Year);
            string str2 = string.Concat((object)DateTime.Now.Month);
            string str3 = string.Concat((object)DateTime.Now.Day);
            string str4 = string.Concat((object)DateTime.Now.Hour);
            string str5 = string.Concat((object)DateTime.Now.Minute);
            string str6 = string.Concat((object)DateTime.Now.Second);
            string str7 = str1 + str2 + str3 + str4 + str5 + str6;
            // Components are joined without zero padding. A four-digit year plus one or two digits
            // for each of the other five parts gives 9 to 14 characters, so the 16-character cut
            // only applies to longer years.
            if (str7.Length <= num)
                return str7;
            return str7.Substring(0, num);
        }

        private void financialReceipt_Ready(TerminalReceipt receipt)
        {
            string str = null;
            
            string error = null;
            str = ("Error Code:" + (int)receipt.ErrorCode).PadLeft(20) + "\t" + TerminalException.GetErrorMessage(receipt.ErrorCode) + "\r\n";
            
            str = str + "---Error Code:\t" + (object)receipt.ErrorCode + "\r\n---Error Message:\t" + receipt.ErrorMessage + "\r\n";
            str = str + "ResponseCode:\t".PadLeft(20) + receipt.ResponseCode + "\r\n" + "Message:\t".PadLeft(20) + receipt.Message + "\r\n" + "Receipt ID:\t".PadLeft(20) + receipt.OrderId + "\r\n" + "Echo Data:\t".PadLeft(20) + receipt.EchoData + "\r\n" + "SAF Count:\t".PadLeft(20) + receipt.SafCount + "\r\n" + "Auth Code:\t".PadLeft(20) + receipt.AuthCode + "\r\n" + "Transaction Number:\t".PadLeft(20) + receipt.TransactionNo + "\r\n" + "Account Type:\t".PadLeft(20) + receipt.AccountType + "\r\n" + "Transaction Date:\t".PadLeft(20) + receipt.TransDate + "\r\n" + "Transaction Time:\t".PadLeft(20) + receipt.TransTime + "\r\n" + "Transaction Type:\t".PadLeft(20) + receipt.TransType + "\r\n" + "Reference Number:\t".PadLeft(20) + receipt.RefNum + "\r\n" + "Iso Code:\t".PadLeft(20) + receipt.IsoCode + "\r\n" + "TipAmount:\t".PadLeft(20) + receipt.TipAmount + "\r\n" + "Amount:\t".PadLeft(20) + receipt.Amount + "\r\n" + "Pan:\t".PadLeft(20) + receipt.Pan;

            str = str + "\r\n" + "Cust ID:\t".PadLeft(20) + this.glob_cust_id + "\r\n" + "*******EMV********\t".PadLeft(20) + receipt.ReceiptId + "\r\n" + "EMV Data1:\t".PadLeft(20) + receipt.MCEmvData1 + "\r\n" + "EMV Data2:\t".PadLeft(20) + receipt.MCEmvData2 + "\r\n" + "EMV Data3:\t".PadLeft(20) + receipt.MCEmvData3 + "\r\n" + "APP Preferred Name:\t".PadLeft(20) + receipt.AppPreferredName + "\r\n" + "APP Label:\t".PadLeft(20) + receipt.AppLabel + "\r\n" + "Card Type:\t".PadLeft(20) + receipt.CardType + "\r\n" + "Card Plan:\t".PadLeft(20) + receipt.CardPlan + "\r\n" + "AID:\t".PadLeft(20) + receipt.Aid + "\r\n" + "Pan Entry:\t".PadLeft(20) + receipt.PanEntry + "\r\n" + "ARQC:\t".PadLeft(20) + receipt.ARQC + "\r\n" + "TVR ARQC:\t".PadLeft(20) + receipt.TvrARQC + "\r\n" + "TC ACC:\t".PadLeft(20) + receipt.TCACC + "\r\n" + "TVR TC ACC:\t".PadLeft(20) + receipt.TvrTCACC + "\r\n" + "TSI:\t".PadLeft(20) + receipt.TSI + "\r\n" + "CVM INDICATOR/PAN_ENTRY:\t".PadLeft(20) + receipt.CvmIndicator + "\r\n";

            // The raw error code and error message go to the ledger fields first. mensaje is then
            // replaced below, depending on the response code.
            idError = ""+receipt.ErrorCode;
            mensaje = receipt.ErrorMessage;
            // Stays -1 when there is no response code, which is outside both ranges below. That
            // gives "TRANSACTION NOT APPROVED" when CvmIndicator is "4" and "TRANSACTION NOT
            // COMPLETED" otherwise.
            int num = -1;

            if (receipt.ResponseCode != null && receipt.ResponseCode!="")
            {
                // ResponseCode must be numeric text. A code of 27 sets Estatus and keeps the
                // receipt message, while a code of 50 appends the error code and error message on
                // a new line.
                num = Convert.ToInt32(receipt.ResponseCode);
                if ((num >= 0) && (num <= 49))
                { 
                    Estatus = true;
                    mensaje = receipt.Message;
                }
                else
                {
                    Estatus = false;
                    mensaje = receipt.Message + Environment.NewLine + idError + " - " + mensaje;
                }
            }
            else
            {
                Estatus = false;
                mensaje = receipt.Message + Environment.NewLine + idError + " - " + mensaje;

            }





            NumeroTransaccion = receipt.TransactionNo;
            account_ = receipt.CardPlan;
            // An empty PAN prints as "****". Pan itself must not be null here.
            if (receipt.Pan.Length > 0)
            {
                cardNumber_ = receipt.Pan;
            }
            else
            {
                cardNumber_ = "****";
            }


            numeroTarjeta_ = cardNumber_;

            if (receipt.TransDate != null && receipt.TransDate.Length > 0)
            {
                // Takes the year from positions 0–3, the month from 5–6 and the day from 8–9,
                // skipping positions 4 and 7. TransDate therefore needs at least ten characters,
                // and the result is day/month/year followed by the time text.
                dateTime_ = receipt.TransDate.Substring(8, 2) + "/" + receipt.TransDate.Substring(5, 2) + "/" + receipt.TransDate.Substring(0, 4) + " " + receipt.TransTime;
                Fecha_ = dateTime_;
            }
            else
                Fecha_ = "";

            // The entry letter is appended after the reference, with "Q" shown as "C". For
            // example, reference R with letter Q gives "R C".
            refNumber_ = receipt.RefNum + " " + (receipt.PanEntry != "Q" ? receipt.PanEntry : "C");
            codigoReferencia_ = refNumber_;

            authCode_ = (receipt.AuthCode != null) ? receipt.AuthCode : "";
            codigoAutorizacion_ = authCode_;

            // Null EMV values become empty strings because Imprime tests their Length.
            appPreferredName_ = (receipt.AppPreferredName != null) ? receipt.AppPreferredName : "";
            app_ = (receipt.AppLabel != null) ? receipt.AppLabel : "";
            // cardPlan_ takes the card type, while account_ above takes the card plan. Imprime
            // prints cardPlan_ only when there is neither a preferred name nor an app label.
            cardPlan_ = (receipt.CardType != null) ? receipt.CardType : "";
            emvAid_ = (receipt.Aid != null) ? receipt.Aid : "";
            arcqTvr_ = (receipt.TvrARQC != null) ? receipt.TvrARQC : "";
            arcq_ = (receipt.ARQC != null) ? receipt.ARQC : "";
            tsi_ = (receipt.TSI != null) ? receipt.TSI : "";
            tip_ = (receipt.TipAmount != null) ? receipt.TipAmount : "";
            emv1_ = (receipt.MCEmvData1 != null) ? receipt.MCEmvData1 : "";
            emv2_ = (receipt.MCEmvData2 != null) ? receipt.MCEmvData2 : "";
            emv3_ = (receipt.MCEmvData3 != null) ? receipt.MCEmvData3 : "";

            // Under CvmIndicator "4", every unapproved result gets the same text. Otherwise, a
            // response code from 50 to 999 is refined by IsoCode below.
            if (receipt.CvmIndicator == "4")
            {
                if ((num >= 0) && (num <= 49))
                {
                    mess_ = (receipt.Message != null) ? receipt.Message : "";
                    // Every space is replaced, so a two-word message "A B" becomes "A - THANK YOU
                    // B".
                    mess_ = mess_.Replace(" ", " - THANK YOU ");
                }
                else
                {
                    mess_ = "TRANSACTION NOT APPROVED";
                }
            }
            else
            {
                if ((num >= 0) && (num <= 49))
                {
                    mess_ = (receipt.Message != null) ? receipt.Message : "";
                    mess_ = mess_.Replace(" ", " - THANK YOU ");
                }
                else
                {
                    // IsoCode must parse as an integer here. Each listed code produces the
                    // not-approved text and any other code the not-completed text, and response
                    // codes outside 0 to 999 also give not completed.
                    if ((num >= 50) && (num <= 999))
                    {
                        switch (Convert.ToInt32(receipt.IsoCode))
                        {
                            case 5:
                            case 82:
                                {
                                    mess_ = "TRANSACTION NOT APPROVED";
                                    break;
                                }
                            case 51:
                            case 61:
                            case 65:
                                {
                                    mess_ = "TRANSACTION NOT APPROVED";
                                    break;
                                }
                            case 54:
                                {
                                    mess_ = "TRANSACTION NOT APPROVED";
                                    break;
                                }
                            case 55:
                                {
                                    mess_ = "TRANSACTION NOT APPROVED";
                                    break;
                                }
                            case 57:
                            case 92:
                                {
                                    mess_ = "TRANSACTION NOT APPROVED";
                                    break;
                                }
                            case 58:
                            case 62:
                            case 75:
                                {
                                    mess_ = "TRANSACTION NOT APPROVED";
                                    break;
                                }
                            default:
                                {
                                    mess_ = "TRANSACTION NOT COMPLETED";
                                    break;
                                }
                        }
                    }
                    else
                        mess_ = "TRANSACTION NOT COMPLETED";
                }

            }
            // Only 1, 2 and 4 are mapped. Any other account type leaves tipoTarjeta_ holding the
            // previous transaction's value, since the field is static.
            switch (receipt.AccountType)
            {
                case "1":
                    tipoTarjeta_ = receipt.AccountType + "-Checking";
                    break;
                case "2":
                    tipoTarjeta_ = receipt.AccountType + "-Savings";
                    break;
                case "4":
                    tipoTarjeta_ = receipt.AccountType + "-Credit Card";
                    break;
                default:
                    break;
            }

            // Account types 1 and 2 always request a signature. Otherwise CvmIndicator S or B
            // requests one, then PAN entry F or G does, and a missing CvmIndicator never does.
            if ((receipt.AccountType == "1") || (receipt.AccountType == "2"))
            {
                signature_ = "S";
            }
            else
            {
                if (receipt.CvmIndicator != null && receipt.CvmIndicator != "")
                {
                    if ((receipt.CvmIndicator == "S") || (receipt.CvmIndicator == "B"))
                    {
                        signature_ = "S";
                    }
                    else
                    {
                        if ((receipt.PanEntry == "F") || (receipt.PanEntry == "G"))
                            signature_ = "S";
                        else
                            signature_ = "";
                    }
                }
                else
                    signature_ = "";
            }

            // Maps the entry letter to the ledger's entry code: S gives 2, M gives 3, C and Q give
            // 1, and T and H give 4. Any other letter keeps the previous tipoEntrada.
            switch (receipt.PanEntry)
            {
                case "S":
                    tipoEntrada = Convert.ToByte(2);
                    break;
                case "M":
                    tipoEntrada = Convert.ToByte(3);
                    break;
                case "C":
                    tipoEntrada = Convert.ToByte(1);
                    break;
                case "T":
                    tipoEntrada = Convert.ToByte(4);
                    break;
                case "H":
                    tipoEntrada = Convert.ToByte(4);
                    break;
                case "Q":
                    tipoEntrada = Convert.ToByte(1);
                    break;
                default:
                    break;
            }

            // Prints the merchant copy first, then the cardholder copy, and only then runs asigna,
            // so both tickets print before anything is sent to the service.
            Imprime(true);
            Imprime(false);
            asigna();
        }

        //crea llaves
        public void IniciaCredenciales()
        {
            // Needs Inicia first. The reply goes to initializationReceipt_Ready.
            terminal.KeyExchange(new ReceiptReadyHandler(this.initializationReceipt_Ready));
        }

        //conecta con la terminal
        public void Conectar(string commPort)
        {
            // The port is set outside the try, so a missing terminal throws here. Failures of
            // Initialize are only written to the console, and the caller is not told.
            terminal.SpedCommPort = commPort;
            try
            {
                terminal.Initialize();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        public void Desconectar()
        {
            try
            {
                // Any exception, including one from an uncreated terminal, is caught and written
                // to the console.
                terminal.Close();
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        private void Imprime(bool merchant)
        {
            //Asigna la impresora
            funTick.impresora = impresora_;

            // The header comes from the static business data set by AsignarDatosDeEmpresa.
            // impresora_, assigned just above, comes from otro.
            funTick.TextoCentro(nombreEmpresa_);
            funTick.TextoCentro(numero_ + " " + calle_);
            funTick.TextoCentro(ciudad_ + ", " + estado_ + " " + cp_);
            funTick.TextoIzquierda("");

            funTick.TextoIzquierda("TYPE         " + type_);
            funTick.TextoIzquierda("ACCOUNT      " + account_);
            funTick.TextoIzquierda("CARD NUMBER  " + cardNumber_);
            funTick.TextoIzquierda("DATE/TIME    " + dateTime_);
            funTick.TextoIzquierda("REF NUMBER   " + refNumber_);
            funTick.TextoIzquierda("AUTH CODE    " + authCode_);
            funTick.TextoIzquierda("");
            funTick.TextoIzquierda("TIP          $" + tip_);
            // A "04" transaction code adds " Refund" after the amount.
            funTick.TextoIzquierda("AMOUNT       $" + amount_ + (glob_trans_code == "04" ? " Refund" : ""));
            funTick.TextoIzquierda("");
            // Only one application line is printed: the preferred name, else the app label, else
            // the card plan.
            if (appPreferredName_.Length > 0)
            {
                funTick.TextoIzquierda("APP PREFERRED NAME " + appPreferredName_);
            }
            else
            {
                if (app_.Length > 0)
                {
                    funTick.TextoIzquierda("APP LABEL    " + app_);
                }
                else
                {
                    funTick.TextoIzquierda("CARD PLAN    " + cardPlan_);
                }
            }
            funTick.TextoIzquierda("EMV AID      " + emvAid_);
            if (arcqTvr_.Length > 0)
                funTick.TextoIzquierda("ARCQ TVR     " + arcqTvr_);
            if (arcq_.Length > 0)
                funTick.TextoIzquierda("ARCQ         " + arcq_);
            if (tsi_.Length > 0)
                funTick.TextoIzquierda("TSI          " + tsi_);
            funTick.TextoDerecha("");
            if (emv1_.Length > 0)
                funTick.TextoIzquierda(emv1_);
            if (emv2_.Length > 0)
                funTick.TextoIzquierda(emv2_);
            if (emv3_.Length > 0)
                funTick.TextoIzquierda(emv3_);
            // A blank line follows the EMV block only if at least one of the three values was
            // printed.
            if (emv1_.Length > 0 || emv2_.Length > 0 || emv3_.Length > 0)
                funTick.TextoIzquierda("");
            funTick.TextoCentro(mess_);
            // The signature line and agreement text go on the merchant copy only. The agreement
            // text also needs Estatus true and code "00", "01" or "02", and otro only ever sets
            // "00" or "04".
            if (merchant)
            {
                if (signature_.Length > 0)
                {
                    funTick.TextoIzquierda("");
                    funTick.TextoIzquierda("");
                    funTick.TextoCentro("________________________________________");
                    funTick.TextoCentro("SIGNATURE");
                }
                funTick.TextoIzquierda("");
                if (glob_trans_code == "00" || glob_trans_code == "01" || glob_trans_code == "02")
                {
                    if (Estatus)
                    {
                        funTick.TextoIzquierda("CARDHOLDER WILL PAY CARD ISSUER ABOVE ");
                        funTick.TextoIzquierda("AMOUNT PURSUANT TO CARDHOLDER AGREEMENT");
                        funTick.TextoIzquierda("");
                    }
                }
            }

            funTick.TextoIzquierda("IMPORTANT – RETAIN FOR YOUR RECORDS");
            funTick.TextoIzquierda("");

            if (merchant)
                funTick.TextoCentro("*** Merchant Copy ***");
            else
                funTick.TextoCentro("*** Cardholder Copy ***");
            funTick.TextoDerecha("");
            // A cut follows each copy, so the two calls give two separate tickets.
            funTick.CortaTicket();
        }

        private void asigna()
        {
            tipoTarjeta = tipoTarjeta_;
            numeroTarjeta = numeroTarjeta_;
            codigoAutorizacion = codigoAutorizacion_;
            codigoReferencia = codigoReferencia_;
            Fecha = Fecha_;
            // glob_trans_code must be numeric text. "00" maps to 1 and "04" to 2, and any other
            // number leaves TipoTransaccion unchanged.
            switch (Convert.ToInt32(glob_trans_code))
            {
                case 0:
                    TipoTransaccion = 1;
                    break;
                case 4:
                    TipoTransaccion = 2;
                    break;
            }

            // Only approved transactions are sent. guarda gets amount_ as a double, the store ID
            // as client ID and the ECR ID as terminal number.
            if (Estatus)
            {
                if (guarda(Convert.ToDouble(amount_), storeId_, ercId_) == "true")//valor de bandera 0
                    estatusGuarda = 0;
                else
                    estatusGuarda = 1;
             }
             else
            {
                 estatusGuarda = 1;
            }
        }

        public void AsignarDatosDeEmpresa(string nombreEmpresa, string calle, string numero,
                                            string cp, string colonia, string ciudad, string estado,
                                                int tipoBaseDato, string cadenaConexion)
        {

            // Everything except tipoBaseDato_ goes into static fields, so the business data is
            // shared by all instances while the database type belongs to this one.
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

        //verificacion de envio de datos
        private bool verifica(string ID_CLIENTE, string NUM_TERMINAL)
        {
            bool resp = false;


            // A new client is built on each call, with a basic HTTP binding to the fixed service
            // endpoint.
            BasicHttpBinding binding = new BasicHttpBinding();
            EndpointAddress endpoint = new EndpointAddress("http://medios-pago.example/MediosPago/MediosPago.svc");
            ServicioMP.PSServicioMPClient Autorizacion = new ServicioMP.PSServicioMPClient(binding, endpoint);

            // Runs outside the try, so a failing query or unsupported database type throws to the
            // caller. It also sets the connection string that ejecutaMySQL depends on.
            DataTable tabla = datatableBD("SELECT * FROM tblbitacoratc WHERE PENDIENTE_BIT = 1;");

                try
                {

                    // resp ends false only if there were pending rows and every one was accepted.
                    // It is true when no rows were pending, when any exception occurs, or when the
                    // service answers anything but "true"; in that last case the loop stops and
                    // leaves that row and later ones pending.
                    if (tabla.Rows.Count > 0)
                    {
                        // Each row is resent with the current date and time as the movement date,
                        // zeros for the unset numeric fields, and the caller's store and ECR IDs
                        // rather than values from the row.
                        foreach (DataRow datos in tabla.Rows)
                        {
                            //int TIPO_MOVTC, string TIPO_TARJETA, int TIPO_ENTRADA, 
                            //int CODIGO_CAJA, string NUM_TARJETA, string REFER_MOVT, 
                            //string FECHAHORA_TC, string FECHA_MOVTC, string HORA_MOVTC, 
                            //string AUTORIZ_MOVTC, string REFER_PS, decimal IMPORTE_MOVTC, decimal CARGO_MOVTC, 
                            //int RENGLON_MOVCAJ, string ID_CLIENTE, int COD_TCPROMO, string APROBACION_MOV, 
                            //decimal PROPINA_MOVTC, string NUM_TERMINAL, string ID_PROVEEDO, string NUM_TRANSAC
                            if (Autorizacion.GuardaMovimiento(
                                Convert.ToInt32(datos["TIPO_MOVTC"].ToString()), 
                                datos["TIPO_TARJETA"].ToString(), 
                                Convert.ToInt32(datos["TIPO_ENTRADA"].ToString()), 
                                0, 
                                datos["NUM_TARJETA"].ToString(), 
                                datos["REFER_MOVTC"].ToString(), 
                                datos["FECHAHORA_TC"].ToString(), 
                                DateTime.Now.ToString("yyyyMMdd"), 
                                DateTime.Now.ToString("HH:mm:ss"), 
                                "", 
                                "", 
                                Convert.ToDecimal(datos["IMPORTE_MOVTC"].ToString()), 
                                0, 
                                0, 
                                ID_CLIENTE, 
                                0, 
                                datos["APROBACION_MOV"].ToString(), 
                                0, 
                                NUM_TERMINAL, 
                                "5",
                                datos["NUM_TRANSAC"].ToString()) == "true")
                            {
                                // Clears the flag on every row with the same approval code. The
                                // placeholder is "@p0" for SqlClient and "?" for ODBC, and
                                // ejecutaMySQL names the value @p0 in both cases, which ODBC binds
                                // by position.
                                ejecutaMySQL("UPDATE tblbitacoratc SET PENDIENTE_BIT = 0 WHERE APROBACION_MOV=" + (tipoBaseDato_ == 3 ? "@p0" : "?") + ";", datos["APROBACION_MOV"].ToString());
                                resp = false;
                            }
                            else
                            {
                                resp = true;
                                break;
                            }

                        }
                    }
                    else
                    {
                        resp = true;
                    }
                }
                catch
                {
                    resp = true;
                }
            
            return resp;
        }

        //guarda los datos para la bitacora de envio
        //int TIPO_MOVTC, string TIPO_TARJETA, int TIPO_ENTRADA, 
        //                  int CODIGO_CAJA, string NUM_TARJETA, string REFER_MOVT, 
        //                  string FECHAHORA_TC, string FECHA_MOVTC, string HORA_MOVTC, 
        //                  string AUTORIZ_MOVTC, string REFER_PS, decimal IMPORTE_MOVTC, decimal CARGO_MOVTC, 
        //                  int RENGLON_MOVCAJ, string ID_CLIENTE, int COD_TCPROMO, string APROBACION_MOV, 
        //                  decimal PROPINA_MOVTC, string NUM_TERMINAL, string ID_PROVEEDO, string NUM_TRANSAC
        private string guarda(double monto, string ID_CLIENTE, string NUM_TERMINAL)//Usuario
        {
            /*
             TIPO_MOVTC     TipoTransaccion
             TIPO_TARJETA   tipoTarjeta
             TIPO_ENTRADA   tipoEntrada
             CODIGO_CAJA    0
             NUM_TARJETA    numeroTarjeta :4
             REFER_MOVTC    codigoReferencia
             FECHAHORA_TC   Fecha
             FECHA_MOVTC    DateTime.Now.ToString("yyyyMMdd")
             HORA_MOVTC     DateTime.Now.ToString("HH:mm:ss")
             AUTORIZ_MOVTC  
             REFER_PS
            IMPORTE_MOVTC   monto
            CARGO_MOVTC     0
            RENGLON_MOVCAJ   0            
            ID_CLIENTE      Usuario                 
            COD_TCPROMO      0
            APROBACION_MOV  codigoAutorizacion
            PROPINA_MOVTC   0
             */
            BasicHttpBinding binding = new BasicHttpBinding();
            EndpointAddress endpoint = new EndpointAddress("http://medios-pago.example/MediosPago/MediosPago.svc");
            ServicioMP.PSServicioMPClient Autorizacion = new ServicioMP.PSServicioMPClient(binding, endpoint);
        
            // Returns the service's raw string reply, which asigna compares with "true". Only the
            // first four characters of the card number are sent, so numeroTarjeta needs at least
            // four, as "****" has.
            return Autorizacion.GuardaMovimiento(
                TipoTransaccion, 
                tipoTarjeta, 
                tipoEntrada, 
                0, 
                numeroTarjeta.Substring(0,4), 
                codigoReferencia, 
                Fecha, 
                DateTime.Now.ToString("yyyyMMdd"), 
                DateTime.Now.ToString("HH:mm:ss"), 
                "", 
                "", 
                Convert.ToDecimal(monto), 
                0, 
                0, 
                ID_CLIENTE, 
                0, 
                codigoAutorizacion, 
                0, 
                NUM_TERMINAL, 
                "5",
                NumeroTransaccion);

        }

        //Metodo para datatable
        private DataTable datatableBD(string sentencia)
        {
            DbDataAdapter destino;
            DataTable qry;
            DbProviderFactory fabrica = null;

            string nombreFabrica = "System.Data.";
            // Builds the provider name "System.Data.Odbc" for 4 or "System.Data.SqlClient" for 3,
            // and loads the matching static connection with cadenaConexion_. Any other value
            // leaves only the prefix, for which GetFactory finds no provider and throws.
            switch (tipoBaseDato_)
            {
                case 4: nombreFabrica += "Odbc";
                    conexionMySQL.ConnectionString = cadenaConexion_;
                    break;
                case 3: nombreFabrica += "SqlClient";
                    conexionMSSQL.ConnectionString = cadenaConexion_;
                    break;
            }
            fabrica = DbProviderFactories.GetFactory(nombreFabrica);
            DbCommand creador = null;
            // The command comes from the factory but is bound to the static connection object, not
            // to a factory-made one.
            creador = fabrica.CreateCommand();
            creador.CommandText = sentencia;
            switch (tipoBaseDato_)
            {
                case 4: creador.Connection = conexionMySQL;
                    break;
                case 3: creador.Connection = conexionMSSQL;
                    break;
            }
            destino = fabrica.CreateDataAdapter();
            destino.SelectCommand = creador;
            qry = new DataTable();
            // Fill opens a closed connection itself and closes it again afterward, so no explicit
            // open is needed here.
            destino.Fill(qry);
            return qry;
        }

        private bool ejecutaMySQL(string cadena, params object[] parametros)
        {
            bool respuesta = false;
            // Empty command text does nothing and returns false.
            if (cadena.Length > 0)
            {
                DbCommand insercion = null;
                // Uses whatever connection string datatableBD last set. Types other than 3 and 4
                // leave the command null, and the next line then throws.
                switch (tipoBaseDato_)
                {
                    case 4: insercion = conexionMySQL.CreateCommand();
                        break;
                    case 3: insercion = conexionMSSQL.CreateCommand();
                        break;
                }
                insercion.CommandText = cadena;
                foreach (object valor in parametros)
                {
                    DbParameter parametro = insercion.CreateParameter();
                    // Each name follows the count already added, so the values become @p0, @p1 and
                    // so on, in order.
                    parametro.ParameterName = "@p" + insercion.Parameters.Count;
                    parametro.Value = valor;
                    insercion.Parameters.Add(parametro);
                }
                DbDataReader insercionR;
                try
                {
                    // Opens the connection, runs the command and always closes it in finally. Any
                    // exception yields false instead of propagating.
                    abreConexion();
                    insercion.ExecuteNonQuery();
                    respuesta = true;
                }
                catch (Exception ex)
                {
                    respuesta = false;
                }
                finally
                {
                    cerrarConexion();
                }
            }

            return respuesta;
        }

        private void abreConexion()
        {
            switch (tipoBaseDato_)
            {
                case 4:
                    // Polls State every 500 ms and returns only once it reports Open. Database
                    // types other than 3 and 4 do nothing.
                    conexionMySQL.Open();
                    //verificar que conexion este abierta antes de proceder
                    while (conexionMySQL.State != System.Data.ConnectionState.Open)
                    {
                        //verificación de conexion
                        System.Threading.Thread.Sleep(500);
                    }
                    break;
                case 3: conexionMSSQL.Open();
                    //verificar que conexion este abierta antes de proceder
                    while (conexionMSSQL.State != System.Data.ConnectionState.Open)
                    {
                        //verificación de conexion
                        System.Threading.Thread.Sleep(500);
                    }
                    break;
            }
            
        }

        private void cerrarConexion()
        {
            switch (tipoBaseDato_)
            {
                case 4:
                    // Uses the same polling, waiting for Closed. ejecutaMySQL calls this from
                    // finally, so it runs even after a failed command.
                    conexionMySQL.Close();
                    //verificar que conexion este cerrada antes de proceder
                    while (conexionMySQL.State != System.Data.ConnectionState.Closed)
                    {
                        //verificación de conexion
                        System.Threading.Thread.Sleep(500);
                    }
                    break;
                case 3: conexionMSSQL.Close();
                    //verificar que conexion este cerrada antes de proceder
                    while (conexionMSSQL.State != System.Data.ConnectionState.Closed)
                    {
                        //verificación de conexion
                        System.Threading.Thread.Sleep(500);
                    }
                    break;
            }

        }

        public void otro(string monto, string referenciaPS, string impresora, string host, string storeId, string apitoken, string ercId, int accion, string referenciaMoneris)
        {
            // Stores the settings used by Inicia, asigna and guarda. The amount goes to both
            // glob_amount and the printed amount_.
            host_ = host;
            storeId_ = storeId;
            apitoken_ = apitoken;
            ercId_ = ercId;
            this.glob_amount = monto;
            amount_ = monto;
            impresora_ = impresora; //impresora a imprimir
            // The window receives every setting plus the last serial port and the action.
            // ShowDialog blocks until it closes.
            global::JalneZo.ventana verVentana = new global::JalneZo.ventana(monto, referenciaPS, impresora, host, storeId, apitoken, ercId, BuscaPuerto(), accion, referenciaMoneris);

            verVentana.ShowDialog();

            // Set after the dialog returns but before the receipt is processed, since Imprime and
            // asigna read glob_trans_code and type_. Any action other than 1 or 2 keeps the
            // previous values.
            switch (accion)
            {
                case 1:
                    glob_trans_code = "00";
                    type_ = "PURCHASE";
                    break;
                case 2:
                    glob_trans_code = "04";
                    type_ = "REFUND";
                    break;

            }
            // A non-null regresa is treated as the terminal receipt and goes through the full
            // print-and-save path. Without one, nothing is printed and asigna only records
            // estatusGuarda 1.
            if (verVentana.regresa != null)
                this.financialReceipt_Ready(verVentana.regresa);
            else
            {
                //sino se recibio respuesta de moneris obtenerda de la ventana se manda un estatus falso y se completa la informacion
                Estatus = false;
                asigna();
            }

            verVentana = null;
        }

    }//termina clase
}
