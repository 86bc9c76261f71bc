/*
 * Builds CFDI electronic invoices and payroll receipts from database rows and runs them through
 * the CFDi engine library. GeneraFactura_PACIFIC or GeneraNomina_PACIFIC assembles a request, and
 * ValidaRequest checks it. The request is then sent for a pre-invoice, signed with the stored
 * certificate, stamped and saved. Every public entry point first sets the static DSN and rebuilds
 * the static conexionGlobal, and the helpers consulta and ObtieneDatosParaDataTable run all their
 * queries on those shared connections. The entry points copy the folio, the pre-invoice id and the
 * issuer RFC into instance fields that MostrarPrefactura and MostrarPrerecibo read, so those
 * fields must be assigned before either method runs. Results reach the caller through
 * strRespuestaXML and strErrorMessage, and invoices that fail are queued in tblFEPendientes. Other
 * members cancel and reprint documents, activate licences, and write a QR image to a fixed file
 * that is printed on a ticket printer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using System.Data;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.Common;

using System.Drawing;
using System.Drawing.Printing;
using ThoughtWorks.QRCode.Codec;
using ThoughtWorks.QRCode.Codec.Util;
using System.Xml;
using System.IO;

using FenveRex.Crypto;
using PS_ArchivosTexto;
using LansaNix.Framework.CFDi.Business.Entity.Contract;

namespace LorroRo
{

	/// <summary>
	/// All instances share the static DSN and both static connections. Every public entry point
	/// reassigns them before it queries, so the call that ran last decides which database consulta,
	/// ConexionBD and the CacheFacturacion lookups reach.
	/// </summary>
	public class FacturaElectronica
	{
        /// <summary>
        /// Connection string used by the next ConexionBD call, and read again on every call.
        /// GeneraNomina assigns it twice, first to the company database and then to the attendance
        /// database. After that call it keeps the attendance string, so any later ConexionBD opens
        /// that database until another entry point reassigns DSN.
        /// </summary>
        internal static string DSN;
        /// <summary>
        /// Used by both consulta overloads, which open it when it is closed and close it after each
        /// scalar. Also used by ObtieneDatosParaDataTable, whose Fill opens and closes it on its
        /// own. A fresh instance from ConexionBD starts closed.
        /// </summary>
        internal static DbConnection conexionGlobal;
        /// <summary>
        /// Assigned only in GeneraNomina. The payroll queries run on it, and so do the
        /// tblRecibosEnc updates in GeneraNomina, MostrarPrerecibo and
        /// ActualizaEnTblRecibosEncDesdeBroker, which open and close it explicitly around each
        /// statement.
        /// </summary>
        internal static DbConnection conexionAsistencias;

        /// <summary>
        /// Holds the last scalar returned by either consulta overload. It is reset to an empty
        /// string at the start of each call.
        /// </summary>
        internal static String resultadon;
        /// <summary>
        /// Read by the caller after a public method returns. GeneraFactura also reads it after
        /// MostrarPrefactura returns false: an empty value leads to cancelling the document, and a
        /// non-empty one leads to queueing it in tblFEPendientes. GuardaEntblFEPendientes stores at
        /// most its first 255 characters.
        /// </summary>
        public string strErrorMessage = "";
        /// <summary>
        /// After a successful stamp it holds the stamped CFDI XML. After a failure it holds a
        /// one-element INVOICES document with status="-1" and an error text; several methods build
        /// that error shape inline with the same attribute set.
        /// </summary>
        public string strRespuestaXML = "";
        private static XmlDocument xmlFact = new XmlDocument();

        /// <summary>
        /// GetTempFileName returns an absolute path and creates an empty .tmp file there.
        /// Path.Combine returns its second argument unchanged when that argument is rooted, so the
        /// PDF path ends up in the user's temp folder, not under StartupPath. Each instance gets
        /// its own name. MostrarPrefactura, MostrarFactura and ReimpresionFE all overwrite this
        /// same file before showing it.
        /// </summary>
        private string strReportFileName =
            System.IO.Path.Combine(Application.StartupPath, System.IO.Path.ChangeExtension(System.IO.Path.GetTempFileName(), "pdf"));

        /// <summary>
        /// Carry the company DSN, pre-invoice id, internal folio and issuer RFC from GeneraFactura
        /// or GeneraNomina into MostrarPrefactura, MostrarPrerecibo and the save methods. They are
        /// assigned only after GenerarPrefacturaV2 succeeds, and just before those methods are
        /// called.
        /// </summary>
        private string _strEmpresaDSN, _strComprobanteId, _strFolioFactura, _strRfcEmisor;

        /// <summary>
        /// Starts as true and is changed only by the GeneraFactura overloads that take
        /// imprimirNotasVenta. The value stays on the instance, so a later call through the
        /// seven-argument overload reuses the last setting. When false, GeneraFactura_PACIFIC sends
        /// an empty NotaDeVentas list.
        /// </summary>
        private bool _imprimirNVs = true;
        /// <summary>
        /// A non-empty _metodoPago replaces the payment-method lookup in GeneraFactura_PACIFIC for
        /// documents without service rows, and only in that case is _cuentaPago consulted. Both
        /// values persist between calls on the same instance, like _imprimirNVs.
        /// </summary>
        private string _metodoPago = "";
        private string _cuentaPago = "";
        /// <summary>
        /// Folder that receives the payroll XML and PDF copies. GeneraNomina_PACIFIC sets it from
        /// RUTA_RECIBOS as its last step, and ActualizaEnTblRecibosEncDesdeBroker uses it. An empty
        /// value means no files are written.
        /// </summary>
        private string activeDir = string.Empty;

        /// <summary>
        /// The provider is chosen only by whether the DSN text contains the Jet OLE DB provider
        /// prefix, compared case-sensitively. Any other string, including other OLE DB providers,
        /// goes to ODBC. For example, "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=x.mdb" selects
        /// OleDb, and DSN="Ventas" selects Odbc.
        /// </summary>
        private static System.Data.Common.DbProviderFactory getDBProviderFactory()
        {
            System.Data.Common.DbProviderFactory oDBPF = null;

            if (DSN.IndexOf("Provider=Microsoft.Jet.OLEDB") > -1)
            {
                oDBPF = DbProviderFactories.GetFactory("System.Data.OleDb");
            }
            else
            {
                oDBPF = DbProviderFactories.GetFactory("System.Data.Odbc");
            }

            return oDBPF;
        }

        /// <summary>
        /// Returns a new connection that is not yet open; callers open it themselves or leave that
        /// to DataAdapter.Fill. The factory and the cleaned connection string both come from the
        /// static DSN as it is at the moment of the call.
        /// </summary>
        internal static DbConnection ConexionBD()
        {
            DbConnection oConn = null;
            DbProviderFactory oDBPF;

            oDBPF = getDBProviderFactory();

            oConn = oDBPF.CreateConnection();
            oConn.ConnectionString = cleanDSN(DSN);

            return oConn;
        }

        // Quita las comillas y el "DSN=" inserta en la linea...
        private static string cleanDSN(string DSN)
        {
            // Takes the text between the first two double quotes. For DSN="Ventas" the quotes sit
            // at positions 4 and 11, comillaFin becomes 10, and Substring(5, 6) yields Ventas.
            // With no quote, a single quote, or a quote at position 0, the string is returned
            // unchanged. DSN="" gives an empty string.
            int comillaInicio = DSN.IndexOf('"');
            int comillaFin = DSN.IndexOf('"', comillaInicio+1)-1;

            if (comillaInicio > 0 && comillaFin > 0)
            {
                DSN = DSN.Substring(comillaInicio+1, comillaFin-comillaInicio);
            }

            return DSN;
        }


        /// <summary>
        /// Always returns a string. Convert.ToString turns both a null result (no row) and DBNull
        /// into "", which is why callers test for an empty string rather than null. The connection
        /// is closed after each call, so consecutive calls each reopen it.
        /// </summary>
        internal static string consulta(string cadena)
        {
            resultadon = "";
            DbCommand oCmd = conexionGlobal.CreateCommand();
            
            oCmd.CommandText = cadena;
            if (conexionGlobal.State == ConnectionState.Closed)// es cerrada
            {
                conexionGlobal.Open();
            }
            resultadon = Convert.ToString(oCmd.ExecuteScalar());
            conexionGlobal.Close();
            return resultadon;
        }

        /// <summary>
        /// Works like the single-argument form, but binds valores to the ? markers strictly by
        /// position through AgregaParametro. The first value fills the first marker, the second
        /// value the second marker, and so on, because the ODBC and OLE DB providers ignore
        /// parameter names.
        /// </summary>
        private static string consulta(string cadena, params object[] valores)
        {
            resultadon = "";
            DbCommand oCmd = conexionGlobal.CreateCommand();

            oCmd.CommandText = cadena;
            foreach (object valor in valores)
            {
                AgregaParametro(oCmd, valor);
            }
            if (conexionGlobal.State == ConnectionState.Closed)// es cerrada
            {
                conexionGlobal.Open();
            }
            resultadon = Convert.ToString(oCmd.ExecuteScalar());
            conexionGlobal.Close();
            return resultadon;
        }

        /// <summary>
        /// The QR code uses byte encoding, draws each module 3 pixels wide, uses symbol version 7
        /// (45 by 45 modules) and error correction level M. The image always goes to the same fixed
        /// JPEG path on the C: drive. Generar_QRCodeImagen deletes that file first, and OnPrintPage
        /// reads it back.
        /// </summary>
        private void GeneraQR(string strQRCodeInfo)
        {
            QRCodeEncoder objQREnc;
            System.Drawing.Bitmap objQRImage;
            objQREnc = new QRCodeEncoder();
            objQREnc.QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.BYTE;
            objQREnc.QRCodeScale = 3;
            objQREnc.QRCodeVersion = 7;
            objQREnc.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.M;

            objQRImage = objQREnc.Encode(strQRCodeInfo);
            objQRImage.Save(@"C:\FE_Imagen.jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
        }

        /// <summary>
        /// Returns the trailing run of digits with leading zeros removed. "FA-00123" reverses to
        /// "32100-AF"; the loop stops at '-' with "32100", which reverses to "00123", and
        /// Convert.ToInt64 turns that into "123". A folio with no trailing digit leaves an empty
        /// string, and Convert.ToInt64 then throws a FormatException. Values above Int64.MaxValue
        /// overflow.
        /// </summary>
        public string ObtieneParteNumericaEnFolio(string folioInterno)
        {
            char[] charArray = folioInterno.Reverse().ToArray();
            string resultado = string.Empty;
            for (int i = 0; i < charArray.Length; i++)
            {
                if (!char.IsDigit(charArray[i])) break;
                resultado += charArray[i];
            }

            return Convert.ToInt64(new string(resultado.Reverse().ToArray())).ToString();
        }

        /// <summary>
        /// Stores a result written in the flat INVOICE format, which has the same attributes as the
        /// error XML built in this class. It runs a parameterised INSERT into
        /// tblFacturaElectronica. Only when a CFDTimbre element exists does it run a second UPDATE
        /// that adds the stamp fields, keyed by FOLIO_INTERNO. Every attribute except anoAprobacion
        /// and noAprobacion must be present, or reading .Value throws.
        /// </summary>
        private bool GuardaEnTblFacturaElectronica(string strXML)
        {
            XmlDocument xmlDecode = new XmlDocument();
            xmlDecode.LoadXml(strXML);

            XmlNode nodoComprobante;
            nodoComprobante = xmlDecode.SelectSingleNode("//INVOICE");

            string folioInterno = nodoComprobante.Attributes["FolioInterno"].Value;
            string tipoComprobante = nodoComprobante.Attributes["TipoDeComprobante"].Value;
            string status = nodoComprobante.Attributes["status"].Value;
            string folioFiscal = nodoComprobante.Attributes["folio_fiscal"].Value;
            string serieFiscal = nodoComprobante.Attributes["serie_fiscal"].Value;
            string mensajeFE = nodoComprobante.Attributes["error_message"].Value;
            string selloFE = nodoComprobante.Attributes["sello"].Value;
            // Missing approval attributes default to "0". When anoAprobacion is present it must
            // hold an integer, because it is later passed through Convert.ToInt32.
            string anoAprobacion = (nodoComprobante.Attributes["anoAprobacion"] != null) ? nodoComprobante.Attributes["anoAprobacion"].Value : "0";
            string noAprobacion = (nodoComprobante.Attributes["noAprobacion"] != null) ? nodoComprobante.Attributes["noAprobacion"].Value : "0";
            string noCertificado = nodoComprobante.Attributes["noCertificado"].Value;
            string cadenaOriginal = nodoComprobante.Attributes["cadenaOriginal"].Value;
            string sentencia;

            DbConnection oConn = ConexionBD();

            oConn.Open();
            DbCommand oCmd = oConn.CreateCommand();
            sentencia = ("INSERT INTO tblFacturaElectronica (" +
                                    "FOLIO_INTERNO, TIPO_COMPROBANTE, ESTATUS_FE, FOLIO_FISCAL, " +
                                    "SERIE_FISCAL, MENSAJE_FE, SELLO_FE, ANO_APROBACION, NO_APROBACION, NO_CERTIFICADO, CADENA_ORIGINAL" +
                                ") VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)");
            // Parameters are added in the same order as the column list, because the ? markers are
            // positional. TIPO_COMPROBANTE and ESTATUS_FE are sent as bytes, so their text must be
            // an integer from 0 to 255.
            AgregaParametro(oCmd, folioInterno);
            AgregaParametro(oCmd, Convert.ToByte(tipoComprobante));
            AgregaParametro(oCmd, Convert.ToByte(status));
            AgregaParametro(oCmd, folioFiscal);
            AgregaParametro(oCmd, serieFiscal);
            AgregaParametro(oCmd, mensajeFE);
            AgregaParametro(oCmd, selloFE);
            AgregaParametro(oCmd, Convert.ToInt32(anoAprobacion));
            AgregaParametro(oCmd, noAprobacion);
            AgregaParametro(oCmd, noCertificado);
            AgregaParametro(oCmd, cadenaOriginal);
            try
            {
                oCmd.CommandText = sentencia;
                // The INSERT runs through ExecuteReader. The connection is closed only when the
                // statement succeeds. Any database error is shown in a message box and the method
                // returns false.
                oCmd.ExecuteReader();
                oConn.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return false;
            }

            XmlNode nodoTimbre;
            nodoTimbre = xmlDecode.SelectSingleNode("//CFDTimbre");
            if (nodoTimbre != null)
            {
                string strTFD_UUID = nodoTimbre.Attributes["UUID"].Value;
                string strTFD_FechaTimbrado = nodoTimbre.Attributes["FechaTimbrado"].Value;
                string strTFD_SelloSAT = nodoTimbre.Attributes["selloSAT"].Value;
                string strTFD_NoCertSAT = nodoTimbre.Attributes["noCertificadoSAT"].Value;
                // The stamp fields go in a second statement on the same command object.
                // Parameters.Clear is needed so the eleven INSERT values are dropped before the
                // five new ones are bound, and the connection closed after the INSERT is reopened
                // for this statement.
                sentencia = "UPDATE tblFacturaElectronica SET TIMBRE_UUID=?, FECHA_TIMBRADO=?, SELLO_SAT= ?, CERTIFICADO_SAT=? WHERE FOLIO_INTERNO=? ";
                oCmd.Parameters.Clear();
                AgregaParametro(oCmd, strTFD_UUID);
                AgregaParametro(oCmd, strTFD_FechaTimbrado);
                AgregaParametro(oCmd, strTFD_SelloSAT);
                AgregaParametro(oCmd, strTFD_NoCertSAT);
                AgregaParametro(oCmd, folioInterno);

                oConn.Open();
                try
                {
                    oCmd.CommandText = sentencia;
                    oCmd.ExecuteNonQuery();
                    oConn.Close();
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                    return false;
                }
            }

            return true;
        }



        /// <summary>
        /// Builds the QR text from the issuer RFC, receiver RFC, document total and stamp UUID. It
        /// first deletes the previous image; File.Delete does nothing when the file is absent. If
        /// any of the four values is empty, no image exists afterwards, and OnPrintPage swallows
        /// the load error and prints an empty page.
        /// </summary>
        public void Generar_QRCodeImagen(string strEmpresaDSN, string strFacturaFolio)
        {
            File.Delete(@"C:\FE_Imagen.jpg");
            string strCodEmpresa = "";
            string strCodCli = "";
            string strRfcEmisor = "";
            string strRfcCli = "";
            string strTotalFactura = "";
            string strUUID = "";
            // Reassigns the static DSN and recreates conexionGlobal, so the method works when
            // called on its own as well as at the end of GeneraFactura.
            DSN = strEmpresaDSN;
            conexionGlobal = ConexionBD();


            // A folio found in tblFacturasEnc is handled as an invoice. Otherwise it is looked up
            // as a document in tblEncCargosAbonos, with the company taken as "1". The total is
            // used as Convert.ToString renders the stored number, so its format follows the
            // current culture.
            strCodEmpresa = consulta("SELECT COD_EMPRESA FROM tblFacturasEnc WHERE FOLIO_FAC = ?", strFacturaFolio);
            if (strCodEmpresa != "")
            {
                strTotalFactura = consulta("SELECT TOT_DOC FROM tblFacturasEnc WHERE FOLIO_FAC = ?", strFacturaFolio);
                strCodCli = consulta("SELECT COD_CLI FROM tblFacturasEnc WHERE FOLIO_FAC = ?", strFacturaFolio);
            }
            else
            {
                strCodEmpresa = "1";
                strTotalFactura = consulta("SELECT IMP_DOC FROM tblEncCargosAbonos WHERE FOL_GRL = ?", strFacturaFolio);
                strCodCli = consulta("SELECT COD_CLI FROM tblEncCargosAbonos WHERE FOL_GRL = ?", strFacturaFolio);
            }

            strRfcEmisor = consulta("SELECT RFC1_EMP FROM tblEmpresa WHERE COD_EMPRESA = ?", strCodEmpresa);

            // A UUID exists only after GuardaEnTblFacturaElectronicaDesdeBroker has saved a stamp,
            // so an unstamped folio never gets a code.
            strUUID = consulta("SELECT TIMBRE_UUID FROM tblFacturaElectronica WHERE FOLIO_INTERNO = ?", strFacturaFolio); ;
            strRfcCli = consulta("SELECT RFC_CLI FROM tblCatClientes WHERE COD_CLI = ?", strCodCli);

            // RFCs are normalised by removing spaces, hyphens and underscores, so "AB-12 C_3"
            // becomes "AB12C3". The same cleanup is repeated wherever this class reads an RFC.
            strRfcEmisor = strRfcEmisor.Replace(" ", "").Replace("-", "").Replace("_", "");
            strRfcCli = strRfcCli.Replace(" ", "").Replace("-", "").Replace("_", "");

            if ((strRfcEmisor != "") && (strRfcCli != "") && (strTotalFactura != "") && (strUUID != ""))
            {
                // The payload has the form ?re=<issuer>&rr=<receiver>&tt=<total>&id=<uuid>. The
                // values are concatenated as they are, without URL encoding.
                GeneraQR("?re=" + strRfcEmisor +
                        "&rr=" + strRfcCli +
                        "&tt=" + strTotalFactura +
                        "&id=" + strUUID);
            }
        }

        /// <summary>
        /// The printer name comes from key PUERTO in section TICKET of the INI file at sAppPath. An
        /// empty name, or the exact value "Ticket.txt", makes the method return without printing.
        /// </summary>
        public void Imprimir_QRCodeImagen(string sAppPath)
        {
            string printerName = ArchivosTexto.LeerArchivoINI("TICKET", "PUERTO", sAppPath);
            if (printerName == "Ticket.txt" || printerName == "")
            {
                return;
            }
            
            PrintDocument pd = new PrintDocument();

            pd.PrinterSettings.PrinterName = printerName;
            pd.DocumentName = "Impresion de QRCodigo";
            pd.PrintPage += new PrintPageEventHandler(OnPrintPage);

            try
            {
                // StandardPrintController prints without the status dialog that the default
                // Windows Forms controller shows. Any exception from printing, not only a missing
                // printer, ends up as the same console line.
                pd.PrintController = new StandardPrintController();
                pd.Print();
            }
            catch (Exception)
            {
                Console.WriteLine("Error: No Printer Installed");
            }
        }

        /// <summary>
        /// Draws the QR image onto a canvas 30 pixels wider and 50 taller, offset 25 right and 10
        /// down. That leaves margins of 25 on the left, 5 on the right, 10 at the top and 40 at the
        /// bottom. HasMorePages is never set, so exactly one page prints. Any failure, such as a
        /// missing image file, leaves that page blank without a message.
        /// </summary>
        private void OnPrintPage(object sender, PrintPageEventArgs ppea)
        {

            try
            {
                Bitmap bm = new Bitmap(@"C:\FE_Imagen.jpg");
                Bitmap outimage = new Bitmap(bm.Width + 30, bm.Height + 50);
                outimage.SetPixel(outimage.Width - 1, outimage.Height - 1, Color.Gray);
                using (Graphics g = Graphics.FromImage(outimage))
                {
                    g.DrawImage(bm, 25, 10);
                }
                // Frees the image file, so the next Generar_QRCodeImagen can delete it.
                bm.Dispose();

                Graphics g2 = ppea.Graphics;
                g2.DrawImage(outimage, 0, 0);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns the amount in words followed by the currency text. For "1234.5", ParteEntera is
        /// 1234 and ParteDecimal is 50, and the words are "MIL DOSCIENTOS TREINTA Y CUATRO". The
        /// result is those words, then " " + DES_MON + " 50/100 " + ABREVIA. The text is parsed
        /// with the current culture, and anything that is not a number returns "". A null string
        /// converts to 0, so the result starts with "CERO".
        /// </summary>
        public static string NumeroALetras(string num)
        {
            DataTable dt;
            String letra;
            String strDecimal = "";
            String des_mon;
            String abr_mon;

            Int64 ParteEntera;
            Int32 ParteDecimal;
            Double Numero;

            try
            {
                Numero = Convert.ToDouble(num);
            }
            catch
            {
                return "";
            }




            // obtenemos la parte entera del numero
            ParteEntera = Convert.ToInt64(Math.Truncate(Numero));

            // obtenemos la parte decimal
            ParteDecimal = Convert.ToInt32(Math.Round((Numero - ParteEntera) * 100, 2));

            dt = ObtieneDatosParaDataTable("SELECT * FROM tblmonedas WHERE COD_MON = 1", conexionGlobal);

            // Both currency fields come from the tblmonedas row with code 1, read through
            // conexionGlobal, which must already be assigned. When that row is missing the table
            // is empty and Rows[0] throws.
            des_mon = dt.Rows[0]["DES_MON"].ToString();
            abr_mon = dt.Rows[0]["ABREVIA"].ToString();

            // The cents come from a subtraction in double. For example, 10.29 − 10 gives 0.28999…,
            // times 100 gives 28.999…, and Math.Round to two places brings it back to 29 before
            // the conversion. Cents below 10 are padded, so 5 cents prints as "05/100".
            if (ParteDecimal >= 0)
            {
                if (ParteDecimal < 10)
                {
                    strDecimal = "0"+ ParteDecimal.ToString();
                    strDecimal = " " + des_mon + " " + strDecimal + "/100 " + abr_mon;
                }
                else
                {
                    strDecimal = " " + des_mon + " " + ParteDecimal + "/100 " + abr_mon;
                }
            }

            // The integer part goes through the double overload, which builds the words
            // recursively.
            letra = NumeroALetras(Convert.ToDouble(ParteEntera)) + strDecimal;

            return letra;

        }

        /// <summary>
        /// Maps a whole number to uppercase Spanish words by spelling the largest group and
        /// recursing on the remainder; any fraction is dropped first by Math.Truncate. Fixed words
        /// cover 0 to 15, the round tens, 100, 500, 700, 900, 1000, one million and 10^12, and
        /// every other value is composed from those.
        /// </summary>
        private static string NumeroALetras(double value)
        {

            String strNumber = "";
            value = Math.Truncate(value);

            if (value == 0)
            {
                strNumber = "CERO";
            }
            else if (value == 1)
            {
                strNumber = "UNO";
            }
            else if (value == 2)
            {
                strNumber = "DOS";
            }
            else if (value == 3)
            {
                strNumber = "TRES";
            }
            else if (value == 4)
            {
                strNumber = "CUATRO";
            }
            else if (value == 5)
            {
                strNumber = "CINCO";
            }
            else if (value == 6)
            {
                strNumber = "SEIS";
            }
            else if (value == 7)
            {
                strNumber = "SIETE";
            }
            else if (value == 8)
            {
                strNumber = "OCHO";
            }
            else if (value == 9)
            {
                strNumber = "NUEVE";
            }
            else if (value == 10)
            {
                strNumber = "DIEZ";
            }
            else if (value == 11)
            {
                strNumber = "ONCE";
            }
            else if (value == 12)
            {
                strNumber = "DOCE";
            }
            else if (value == 13)
            {
                strNumber = "TRECE";
            }
            else if (value == 14)
            {
                strNumber = "CATORCE";
            }
            else if (value == 15)
            {
                strNumber = "QUINCE";
            }
            else if (value < 20)
            {
                // 16 to 19 are "DIECI" plus the unit, so 17 becomes "DIECISIETE".
                strNumber = "DIECI" + NumeroALetras(value - 10);
            }
            else if (value == 20)
            {
                strNumber = "VEINTE";
            }
            else if (value < 30)
            {
                // 21 to 29 are "VEINTI" plus the unit, so 23 becomes "VEINTITRES".
                strNumber = "VEINTI" + NumeroALetras(value - 20);
            }
            else if (value == 30)
            {
                strNumber = "TREINTA";
            }
            else if (value == 40)
            {
                strNumber = "CUARENTA";
            }
            else if (value == 50)
            {
                strNumber = "CINCUENTA";
            }
            else if (value == 60)
            {
                strNumber = "SESENTA";
            }
            else if (value == 70)
            {
                strNumber = "SETENTA";
            }
            else if (value == 80)
            {
                strNumber = "OCHENTA";
            }
            else if (value == 90)
            {
                strNumber = "NOVENTA";
            }
            else if (value < 100)
            {
                // Other values below 100 join tens and units with " Y ". For 45 this is
                // NumeroALetras(40) + " Y " + NumeroALetras(5), giving "CUARENTA Y CINCO".
                strNumber = NumeroALetras(Math.Truncate(value / 10) * 10) + " Y " + NumeroALetras(value % 10);
            }
            else if (value == 100)
            {
                strNumber = "CIEN";
            }
            else if (value < 200)
            {
                // 101 to 199 start with "CIENTO ", so 115 becomes "CIENTO QUINCE".
                strNumber = "CIENTO " + NumeroALetras(value - 100);
            }
            else if ((value == 200) || (value == 300) || (value == 400) || (value == 600) || (value == 800))
            {
                // These hundreds are the unit word plus "CIENTOS": 200 gives "DOSCIENTOS" and 600
                // gives "SEISCIENTOS". 500, 700 and 900 have irregular forms and are handled
                // separately just below.
                strNumber = NumeroALetras(Math.Truncate(value / 100)) + "CIENTOS";
            }
            else if (value == 500)
            {
                strNumber = "QUINIENTOS";
            }
            else if (value == 700)
            {
                strNumber = "SETECIENTOS";
            }
            else if (value == 900)
            {
                strNumber = "NOVECIENTOS";
            }
            else if (value < 1000)
            {
                // Other values below 1000 split into the round hundred and the rest: 234 gives
                // "DOSCIENTOS" + " " + "TREINTA Y CUATRO".
                strNumber = NumeroALetras(Math.Truncate(value / 100) * 100) + " " + NumeroALetras(value % 100);
            }
            else if (value == 1000)
            {
                strNumber = "MIL";
            }
            else if (value < 2000)
            {
                // 1001 to 1999 are "MIL " plus the remainder, so 1015 becomes "MIL QUINCE".
                strNumber = "MIL " + NumeroALetras(value % 1000);
            }
            else if (value < 1000000)
            {
                // From 2000 upward the count of thousands is spelled and followed by " MIL". The
                // remainder is appended only when it is non-zero, so 3000 gives "TRES MIL" and
                // 3015 gives "TRES MIL QUINCE".
                strNumber = NumeroALetras(Math.Truncate(value / 1000)) + " MIL";
                if ((value % 1000) > 0) strNumber = strNumber + " " + NumeroALetras(value % 1000);
            }
            else if (value == 1000000)
            {
                strNumber = "UN MILLON";
            }
            else if (value < 2000000)
            {
                // Values from 1,000,001 to 1,999,999 start with "UN MILLON ", so 1,500,000 gives
                // "UN MILLON QUINIENTOS MIL".
                strNumber = "UN MILLON " + NumeroALetras(value % 1000000);
            }
            else if (value < 1000000000000)
            {
                // The remainder below one million is computed by subtracting the truncated
                // millions times one million instead of using %. It is spelled only when positive.
                // The 10^12 branches below follow the same scheme.
                strNumber = NumeroALetras(Math.Truncate(value / 1000000)) + " MILLONES ";
                if ((value - Math.Truncate(value / 1000000) * 1000000) > 0)
                    strNumber = strNumber + " " + NumeroALetras(value - Math.Truncate(value / 1000000) * 1000000);
            }
            else if (value == 1000000000000)
            {
                strNumber = "UN BILLON";
            }
            else if (value < 2000000000000)
            {
                strNumber = "UN BILLON " + NumeroALetras(value - Math.Truncate(value / 1000000000000) * 1000000000000);
            }
            else
            {
                strNumber = NumeroALetras(Math.Truncate(value / 1000000000000)) + " BILLONES";
                if ((value - Math.Truncate(value / 1000000000000) * 1000000000000) > 0)
                    strNumber = strNumber + " " + NumeroALetras(value - Math.Truncate(value / 1000000000000) * 1000000000000);
            }
            return strNumber;
        }

        /// <summary>
        /// Fills a new DataTable from a query. DataAdapter.Fill opens a closed connection and
        /// closes it again afterwards, so callers do not manage it. A failing query is shown in a
        /// message box and an empty or partly filled table is returned, so callers that then read
        /// Rows[0] get an IndexOutOfRangeException.
        /// </summary>
        private static DataTable ObtieneDatosParaDataTable(string sentencia, DbConnection conexion)
        {
            DbDataAdapter oDA;
            DataTable oDT;
            DbProviderFactory oDBPF = null;

            oDBPF = DbProviderFactories.GetFactory(conexion is OleDbConnection ? "System.Data.OleDb" : "System.Data.Odbc");

            // The command is created by the factory of the connection passed in, whatever the
            // current static DSN is.
            DbCommand oCmd = oDBPF.CreateCommand();
            oCmd.CommandText = sentencia;
            oCmd.Connection = conexion;
            oDA = oDBPF.CreateDataAdapter();
            oDA.SelectCommand = oCmd;
            oDT = new DataTable();
            try
            {
                oDA.Fill(oDT);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message.ToString());
            }

            return oDT;
        }

        /// <summary>
        /// Works like the other overload, with valores bound in order to the positional ? markers.
        /// A query with n markers needs n values, repeated when the same value is needed at two
        /// markers. The overtime UNION in GeneraNomina_PACIFIC, for example, passes persona and
        /// periodo twice.
        /// </summary>
        private static DataTable ObtieneDatosParaDataTable(string sentencia, DbConnection conexion, params object[] valores)
        {
            DbDataAdapter oDA;
            DataTable oDT;
            DbProviderFactory oDBPF = DbProviderFactories.GetFactory(conexion is OleDbConnection ? "System.Data.OleDb" : "System.Data.Odbc");

            DbCommand oCmd = oDBPF.CreateCommand();
            oCmd.CommandText = sentencia;
            oCmd.Connection = conexion;
            foreach (object valor in valores)
            {
                AgregaParametro(oCmd, valor);
            }
            oDA = oDBPF.CreateDataAdapter();
            oDA.SelectCommand = oCmd;
            oDT = new DataTable();
            try
            {
                oDA.Fill(oDT);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message.ToString());
            }

            return oDT;
        }

        /// <summary>
        /// The provider infers each parameter's type from its value. A null value is replaced by
        /// DBNull so it is sent as SQL NULL.
        /// </summary>
        private static void AgregaParametro(DbCommand oCmd, object valor)
        {
            DbParameter oParam = oCmd.CreateParameter();
            oParam.Value = valor ?? DBNull.Value;
            oCmd.Parameters.Add(oParam);
        }

        /// <summary>
        /// Static entry point. It reassigns DSN and conexionGlobal, runs the caller's SQL text
        /// unchanged, and returns an empty table when the query fails.
        /// </summary>
        public static DataTable BuscarEnTablaFE(string strConsulta, string strDSN)
        {
            DSN = strDSN;
            conexionGlobal = ConexionBD();
            return ObtieneDatosParaDataTable(strConsulta, conexionGlobal);
        }

        /// <summary>
        /// Despite the name, the text is first encrypted by Utils.Encrypt, and only the resulting
        /// bytes are Base64-encoded. ActivarLicencia sends the password through this method.
        /// </summary>
        public string Base64Encode(string str)
        {
            var utils = new Utils();
            return Convert.ToBase64String(utils.Encrypt(str));
        }

        /// <summary>
        /// Reverses Base64Encode: it turns the Base64 text back into bytes, runs Utils.Decrypt on
        /// them, and decodes the result as UTF-8. Text that is not valid Base64 makes
        /// Convert.FromBase64String throw a FormatException.
        /// </summary>
        public string Base64Decode(string str)
        {
            var utils = new Utils();
            var base64EncodedBytes = Convert.FromBase64String(str);
            return System.Text.Encoding.UTF8.GetString(utils.Decrypt(base64EncodedBytes));
        }

        /// <summary>
        /// Reads branch, time-zone and RFC data from the company database, then asks
        /// ActivationService to activate serialNumber. A database error during these lookups is
        /// shown and the method returns false before the service is contacted.
        /// </summary>
        [ComVisible(true)]
        public bool ActivarLicencia(string strEmpresaDSN, string serialNumber, string userName, string password)
        {
            DSN = strEmpresaDSN;
            conexionGlobal = ConexionBD();

            string strCodSuc = "";
            string strDesSuc = "";
            string strTimeZone = "";
            string strTimeZoneInfo = "";
            string strEmpresaRFC;
            try
            {
                strCodSuc = consulta("SELECT COD_SUCU FROM tblParametrosGenerales");
                // strTimeZone is reused: from here on it holds the branch code COD_SUCU, not a
                // time zone. It is the parameter of the next query and is later passed to
                // ActivarLicencia right after the RFC. strDesSuc receives the branch description.
                strTimeZone = strCodSuc;
                strCodSuc = "";

                strCodSuc = consulta("SELECT DES_SUCU FROM tblSucursales WHERE COD_SUCU = ?", strTimeZone);
                strDesSuc = strCodSuc;
                strCodSuc = "";

                strCodSuc = consulta("SELECT FE_ZONAHORA FROM tblParametrosGenerales");

                // Translates the stored UTC label into a Windows time-zone id. Labels must match
                // character for character, accents included. A label not listed here leaves
                // strTimeZoneInfo empty, and the activation call receives that empty string.
                switch (strCodSuc)
                {
                    case "UTC(-08:00) - Baja California":
                        strTimeZoneInfo = "Pacific Standard Time (Mexico)";
                        break;
                    case "UTC(-08:00) - Hora del Pacífico (EE.UU. y Canadá)":
                        strTimeZoneInfo = "Pacific Standard Time";
                        break;
                    case "UTC(-07:00) - Arizona":
                        strTimeZoneInfo = "US Mountain Standard Time";
                        break;
                    case "UTC(-07:00) - Chihuahua, La Paz, Mazatlán":
                        strTimeZoneInfo = "Mountain Standard Time (Mexico)";
                        break;
                    case "UTC(-07:00) - Hora de las Montañas Rocosas (EE.UU. y Canadá)":
                        strTimeZoneInfo = "Mountain Standard Time";
                        break;
                    case "UTC(-06:00) - América Central":
                        strTimeZoneInfo = "Central America Standard Time";
                        break;
                    case "UTC(-06:00) - Guadalajara, Ciudad de México, Monterrey":
                        strTimeZoneInfo = "Central Standard Time (Mexico)";
                        break;
                    case "UTC(-06:00) - Hora central (EE.UU. y Canadá)":
                        strTimeZoneInfo = "Central Standard Time";
                        break;
                }

                strCodSuc = "";
                strCodSuc = consulta("SELECT RFC1_EMP FROM tblEmpresa WHERE COD_EMPRESA = 1");
                strEmpresaRFC = strCodSuc.ToString().Replace(" ", "").Replace("-", "").Replace("_", "");
                strCodSuc = "";
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Northwind FE (DLL)", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            bool boolActivated = false;
            OperationResult opRes = new OperationResult();
            LansaNix.Framework.CFDi.Engine.ActivationService oActivation = new LansaNix.Framework.CFDi.Engine.ActivationService();
            try
            {   
                // The password is not sent as typed; Base64Encode encrypts and encodes it first.
                // If the call throws, boolActivated stays false and opRes stays the plain
                // OperationResult created above, so neither result dialog appears after the
                // exception message.
                boolActivated = oActivation.ActivarLicencia(serialNumber, userName, Base64Encode(password), strEmpresaRFC,
                                                            strTimeZone, strDesSuc, strTimeZoneInfo, ref opRes);

            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }


            // On success the dialog shows NumeroFolios and SerialID from the ActivationResponse.
            // On failure, the type test matches only when the runtime type is named exactly
            // ErrorResponse, and that case shows the error id and message.
            if (boolActivated)
            {
                MessageBox.Show("Licencia activada.\r\n" +
                                "No.Folios: " + ((ActivationResponse)opRes).NumeroFolios + "\r\n" + 
                                "SerialID : " + ((ActivationResponse)opRes).SerialID,
                                "Northwind FE (DLL)", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (opRes.GetType().Name == "ErrorResponse")
            {
                MessageBox.Show("La licencia no pudo ser activada.\r\n" +
                                "ErrorID: " + ((ErrorResponse)opRes).ErrorID + "\r\n" +
                                "Mensaje: " + ((ErrorResponse)opRes).Mensaje,
                                "Northwind FE (DLL)", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            return boolActivated;
        }

        /// <summary>
        /// Returns the number of available folios reported by the activation service. It returns -1
        /// when the credentials or the RFC cannot be read, when the call throws, or when the
        /// service answers with an error. In the last case the service message is left in
        /// strErrorMessage.
        /// </summary>
        [ComVisible(true)]
        public long ConsultarFolios(string strEmpresaDSN)
        {
            DSN = strEmpresaDSN;
            conexionGlobal = ConexionBD();
            string strUserName, strPassword;
            try
            {
                // Credentials come from CacheFacturacion, keyed by the connection string and the
                // provider name that matches the connection's type. The pair's Key is the user
                // name and its Value is the password.
                var credencialesEmisor = CacheFacturacion.CredencialesFactura(conexionGlobal.ConnectionString, conexionGlobal is OleDbConnection ? "System.Data.OleDb" : "System.Data.Odbc");
                strUserName = credencialesEmisor.Key;
                strPassword = credencialesEmisor.Value;
            }
            catch (Exception)
            {
                return -1;
            }

            string strEmpresaRFC;
            try
            {
                string strCodSuc = "";

                strCodSuc = "";
                strCodSuc = consulta("SELECT RFC1_EMP FROM tblEmpresa WHERE COD_EMPRESA = 1");
                strEmpresaRFC = strCodSuc.ToString().Replace(" ", "").Replace("-", "").Replace("_", "");
                strCodSuc = "";
            }
            catch (Exception)
            {
                return -1;
            }

            bool boolConsulted = false;
            OperationResult opRes = new OperationResult();
            LansaNix.Framework.CFDi.Engine.ActivationService oActivation = new LansaNix.Framework.CFDi.Engine.ActivationService();
            long numFolios = -1;
            try
            {
                boolConsulted = oActivation.ConsultarFolios(strUserName, strPassword, strEmpresaRFC, ref opRes);

            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }


            if (boolConsulted)
            {
                numFolios = ((ActivationResponse)opRes).NumeroFolios;
            }
            else if (opRes.GetType().Name == "ErrorResponse")
            {
                strErrorMessage = ((ErrorResponse)opRes).Mensaje;
            }

            return numFolios;
        }

        /// <summary>
        /// Passes the Base64 certificate, the Base64 private key and the key password to
        /// Utils.ValidateCertificate, and returns its result. Any message it produces is shown to
        /// the user, whether the result is true or false.
        /// </summary>
        [ComVisible(true)]
        public bool ValidaDatosSAT(string strClave, string strCertificadoB64, string strLlaveB64)
        {
            bool flag = false;
            string strMsg = "";
            var utils = new Utils();
            flag = utils.ValidateCertificate(strCertificadoB64, strLlaveB64, strClave, true, out strMsg);
            if (strMsg != "")
            {
                MessageBox.Show(strMsg, "Northwind FE (DLL)", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return flag;
        }

        /// <summary>
        /// Reads the whole file at strPath through the CFDi library's FileIO helper and returns its
        /// bytes as Base64 text.
        /// </summary>
        [ComVisible(true)]
        public string HelperBase64Encode(string strPath)
        {
            return (Convert.ToBase64String(LansaNix.Framework.CFDi.Common.Crypto.FileIO.ReadFile(strPath)));
        }

        /// <summary>
        /// These overloads only store their extra options in instance fields and then delegate to
        /// the seven-argument GeneraFactura. The stored values stay on the object for later calls
        /// that do not pass them.
        /// </summary>
        [ComVisible(true)]
        public bool GeneraFactura(string strEmpresaDSN, string strFacturaFolio, byte strTipoDocto, 
                                  string strEmails, bool bRevisaFacturasPendientes, 
                                  bool bDescuentoDesglosado, byte bOrigenDatos, bool imprimirNotasVenta, string metodoPago, string cuentaPago)
        {
            _imprimirNVs = imprimirNotasVenta;
            _metodoPago = metodoPago;
            _cuentaPago = cuentaPago;
            return GeneraFactura(strEmpresaDSN, strFacturaFolio, strTipoDocto, strEmails, bRevisaFacturasPendientes, bDescuentoDesglosado, bOrigenDatos);
        }
        public bool GeneraFactura(string strEmpresaDSN, string strFacturaFolio, byte strTipoDocto,
                                  string strEmails, bool bRevisaFacturasPendientes,
                                  bool bDescuentoDesglosado, byte bOrigenDatos, bool imprimirNotasVenta)
        {
            _imprimirNVs = imprimirNotasVenta;
            return GeneraFactura(strEmpresaDSN, strFacturaFolio, strTipoDocto, strEmails, bRevisaFacturasPendientes, bDescuentoDesglosado, bOrigenDatos);
        }


       
        /// <summary>
        /// Main invoice flow: build the request from the database, validate it, request a
        /// pre-invoice, let MostrarPrefactura confirm, sign and stamp it, then produce the QR
        /// image. strTipoDocto becomes a two-character code by prefixing "0". 1 becomes "01" and is
        /// read from tblFacturasEnc; 4 becomes "04" and is read from tblEncDevolucion; any other
        /// value is read from tblEncCargosAbonos.
        /// </summary>
        [ComVisible(true)]
        public bool GeneraFactura(string strEmpresaDSN, string strFacturaFolio, byte strTipoDocto, 
                                  string strEmails, bool bRevisaFacturasPendientes, 
                                  bool bDescuentoDesglosado, byte bOrigenDatos)
        {
            bool ret = false;

            DSN = strEmpresaDSN;
            conexionGlobal = ConexionBD();


            var CFDiReq = GeneraFactura_PACIFIC(strEmpresaDSN, strFacturaFolio, "0" + strTipoDocto.ToString(), strEmails, 
                                                bRevisaFacturasPendientes, bDescuentoDesglosado);

            // A request that fails validation is queued in tblFEPendientes instead of being sent.
            // The validation dialogs have already listed every problem to the user.
            if (!ValidaRequest(CFDiReq))
            {
                GuardaEntblFEPendientes(strFacturaFolio, "0" + strTipoDocto.ToString(), strEmails);
                return false;
            }

            string strUserName = "";
            string strPassword = "";
            var utils = new Utils();
            try
            {
                // If the credential lookup fails, the method stops before contacting the service
                // and without queuing the folio.
                var credencialesEmisor = CacheFacturacion.CredencialesFactura(conexionGlobal.ConnectionString, conexionGlobal is OleDbConnection ? "System.Data.OleDb" : "System.Data.Odbc");
                strUserName = credencialesEmisor.Key;
                strPassword = credencialesEmisor.Value;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Northwind FE (DLL)", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            OperationResult opRes = new OperationResult();
            LansaNix.Framework.CFDi.Engine.CFDi oCFDi;
            try
            {
                oCFDi = new LansaNix.Framework.CFDi.Engine.CFDi();
                ret = oCFDi.GenerarPrefacturaV2(CFDiReq, strUserName, strPassword, ref opRes);
            }
            catch (Exception e)
            {
                ret = false;
                // A failed call is reported and queued like an error answer of the broker.
                opRes = new ErrorResponse { ErrorID = e.Source, Mensaje = e.Message };
            }

            if (ret)
            {
                var CFDiRes = (CFDiResponse)opRes;

                _strEmpresaDSN = strEmpresaDSN;
                _strComprobanteId = CFDiRes.FolioPrefactura;
                _strFolioFactura = strFacturaFolio;
                _strRfcEmisor = CFDiReq.Emisor.RFC;

                // MostrarPrefactura returns true only after a successful stamp. An empty
                // strErrorMessage on false covers a declined preview, or a stamp that returned
                // false without an ErrorResponse. In that case the folio is cancelled with any 4
                // in the type code changed to 2, so "04" becomes "02". Since nothing was stamped,
                // CancelaFactura finds no UUID and simply returns true. A non-empty message means
                // signing or stamping failed, and the folio is queued.
                ret = MostrarPrefactura(CFDiReq.TipoDeComprobante, CFDiRes);

                if (ret)
                {
                    // The QR is rebuilt from the database, so it uses the UUID that
                    // GuardaEnTblFacturaElectronicaDesdeBroker has just saved.
                    Generar_QRCodeImagen(strEmpresaDSN, strFacturaFolio);
                }
                else if(strErrorMessage == "")
                {
                    CancelaFactura(strEmpresaDSN, strFacturaFolio, "0" + strTipoDocto.ToString().Replace("4", "2"));
                }
                else
                {
                    GuardaEntblFEPendientes(strFacturaFolio, "0" + strTipoDocto.ToString(), strEmails);
                    //guarda entbl pendientes
                }
            }
            else if (opRes is ErrorResponse)
            {
                var errRes = opRes as ErrorResponse;

                MessageBox.Show("La factura '" + strFacturaFolio + "' no pudo ser generada." + "\r\n" +
                                "ErrorID: " + errRes.ErrorID + "\r\n" +
                                "Mensaje: " + errRes.Mensaje,
                                "Northwind FE (DLL)", MessageBoxButtons.OK, MessageBoxIcon.Information);

                // TipoDeComprobante in this error XML is the byte as it was passed in, without the
                // leading zero. The other fields are left empty.
                strRespuestaXML = "<EI><INVOICES>" +
                                       "<INVOICE FolioInterno=\"" + strFacturaFolio + "\" TipoDeComprobante=\"" + strTipoDocto + "\" status=\"-1\" " +
                                           "folio_fiscal=\"\" serie_fiscal=\"\" error_message=\"Error al comunicarse con el Broker.\" " +
                                           "sello=\"\" anoAprobacion=\"\" noAprobacion=\"\" noCertificado=\"\" " +
                                           "cadenaOriginal=\"\" />" +
                                   "</INVOICES></EI>";
                strErrorMessage = "La factura '" + strFacturaFolio + "' no pudo ser generada." + "\r\n" +
                                "ErrorID: " + errRes.ErrorID + "\r\n" +
                                "Mensaje: " + errRes.Mensaje;
                
                // The folio is queued with the message built just above; GuardaEntblFEPendientes
                // cuts that message to 255 characters.
                GuardaEntblFEPendientes(strFacturaFolio, "0" + strTipoDocto.ToString(), strEmails);
            }

            return ret;
        
        }

        /// <summary>
        /// Inserts the folio into tblFEPendientes unless a row with that FOLIO already exists; an
        /// existing row is left untouched, error text included. The type is stored as its second
        /// character, so "01" becomes "1". The message is cut to 255 characters with apostrophes
        /// replaced by a middle dot. The e-mail list is cut to 100 characters, and FOLIONV is
        /// written as an empty literal.
        /// </summary>
        private void GuardaEntblFEPendientes(string strFacturaFolio, string strTipoDocto, string strEmails)
        {
            DataTable dtClibredeuda = ObtieneDatosParaDataTable("SELECT FOLIO FROM tblFEPendientes WHERE FOLIO = ?", conexionGlobal, strFacturaFolio);

            if (dtClibredeuda.Rows.Count == 0)
            {
                // The insert uses a fresh connection from ConexionBD, so it targets whatever the
                // static DSN holds at this moment. The duplicate check above ran on conexionGlobal
                // instead. A database error is shown and the method simply returns.
                DbConnection conn = ConexionBD();
                conn.Open();
                DbCommand cmd = conn.CreateCommand();
                if (strTipoDocto.Length > 1)
                {
                    strTipoDocto = strTipoDocto.Substring(1, 1);
                }
                int tamMsje = strErrorMessage.Length;
                int tamEmail = strEmails.Length;

                if (tamMsje > 255)
                {
                    tamMsje = 255;
                }
                if (tamEmail > 100)
                {
                    tamEmail = 100;
                }

                string strComando = "INSERT INTO tblFEPendientes (FOLIO, TIPO, ERRORMSG, FOLIONV, LISTAEMAIL) VALUES (?, ?, ?, '', ?)";
                AgregaParametro(cmd, strFacturaFolio);
                AgregaParametro(cmd, strTipoDocto);
                AgregaParametro(cmd, strErrorMessage.Substring(0, tamMsje).Replace("'", "·"));
                AgregaParametro(cmd, strEmails.Substring(0, tamEmail));
                try
                {
                    cmd.CommandText = strComando;
                    cmd.ExecuteReader();
                    conn.Close();
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                }
            }
        }

        /// <summary>
        /// Writes the pre-invoice PDF to the report file and shows it modally; the cancel button is
        /// offered only for ingreso documents. When the form reports confirmation, the original
        /// string is signed, the signed request is stamped, and the result is saved, removed from
        /// the pending queue and shown. Returns true only when GenerarFactura succeeds. When the
        /// preview is not confirmed it returns false and leaves strErrorMessage untouched.
        /// </summary>
        private bool MostrarPrefactura(TipoComprobante tipoComp, CFDiResponse CFDiRes)
        {
            string cadenaOriginal = CFDiRes.CadenaOriginal;
            string strFolioPrefactura = CFDiRes.FolioPrefactura;
            string strTipoEmisor = CFDiRes.TipoDeEmisor;

            byte[] pdfBytes = CFDiRes.Documento;

            File.WriteAllBytes(strReportFileName, pdfBytes);

            frmPreviewRPT oF = new frmPreviewRPT(strReportFileName);
            if (tipoComp == TipoComprobante.ingreso)
            {
                oF.boolShowCancelBttn = true;
            }
            else
            {
                oF.boolShowCancelBttn = false;
            }

            oF.ShowDialog();
            bool boolFactura = oF.boolReturnPreviewWindow;


            if (boolFactura)// si confirmo que la prefactura es correcta se genera el sello y se timbra
            {
                Cursor.Current = Cursors.WaitCursor;
                // The certificate, the private key and its password come from CacheFacturacion for
                // the same connection, read under the keys Certificado, LlavePrivada and
                // PasswordLlavePrivada.
                var certificados = CacheFacturacion.ObtenerInfoCSD(conexionGlobal.ConnectionString, conexionGlobal is OleDbConnection ? "System.Data.OleDb" : "System.Data.Odbc");
                var cert = certificados["Certificado"];
                var pKey = certificados["LlavePrivada"];
                var pwd = certificados["PasswordLlavePrivada"];

                var oCFDi = new LansaNix.Framework.CFDi.Engine.CFDi();

                string selloDigital = "";
                try
                {
                    // Any exception from GenerarSello is recorded as ErrorID CFDI-9999 with the
                    // exception's own message. The error XML carries a fixed text about an expired
                    // certificate. Returning here with a non-empty strErrorMessage makes
                    // GeneraFactura queue the folio instead of cancelling it.
                    selloDigital = oCFDi.GenerarSello(cadenaOriginal, cert, pKey, pwd);
                }
                catch (Exception e)
                {
                    strRespuestaXML = "<EI>" +
                                          "<INVOICES>" +
                                              "<INVOICE FolioInterno=\"" + _strFolioFactura + "\" TipoDeComprobante=\"" + tipoComp + "\" status=\"-1\" " +
                                                  "folio_fiscal=\"\" serie_fiscal=\"\" error_message=\"Error en Certificado Vencido.\" " +
                                                  "sello=\"\" anoAprobacion=\"\" noAprobacion=\"\" noCertificado=\"\" " +
                                                  "cadenaOriginal=\"\" />" +
                                          "</INVOICES>" +
                                      "</EI>";
                    strErrorMessage = "La factura '" + _strFolioFactura + "' no pudo ser generada." + "\r\n" +
                                          "ErrorID: " + "CFDI-9999" + "\r\n" +
                                          "Mensaje: " + e.Message;
                


                    MessageBox.Show(strErrorMessage, "Northwind FE (DLL)", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    boolFactura = false;

                    return boolFactura;
                }

                var timbradoRequest = new CFDiTimbradoRequest();
                timbradoRequest.CadenaOriginal = cadenaOriginal;
                timbradoRequest.CertificadoDigital = cert;
                timbradoRequest.ComprobanteId = _strComprobanteId;
                // The folio sent for stamping follows the same FE_FOLIONUM rule as CFDiReq.Folio
                // in GeneraFactura_PACIFIC. A value of 0 keeps the full folio; any other value
                // sends only the numeric tail, so "FA-00123" becomes "123". Reading Rows[0][0]
                // requires tblParametrosGenerales to have a row.
                timbradoRequest.FolioFactura = Convert.ToInt32(ObtieneDatosParaDataTable("SELECT FE_FOLIONUM FROM tblParametrosGenerales", conexionGlobal).Rows[0][0]) == 0
                    ? _strFolioFactura
                    : ObtieneParteNumericaEnFolio(_strFolioFactura);
                timbradoRequest.RfcEmisor = _strRfcEmisor;
                timbradoRequest.SelloDigital = selloDigital;

                // Reset so that an exception anywhere in the block below ends the method with
                // false unless GenerarFactura had already returned.
                boolFactura = false;


                try
                {
                    var credencialesEmisor = CacheFacturacion.CredencialesFactura(conexionGlobal.ConnectionString, conexionGlobal is OleDbConnection ? "System.Data.OleDb" : "System.Data.Odbc");
                    string strUsername = credencialesEmisor.Key;
                    string strPassword = credencialesEmisor.Value;

                    var opRes = new OperationResult();
                    bool boolGenerated = oCFDi.GenerarFactura(timbradoRequest, strUsername, strPassword, ref opRes);

                    boolFactura = boolGenerated;
                    if (boolGenerated)
                    {
                        // The stamped XML is written to the folder in FE_RUTAXML and to
                        // tblFacturaElectronica. That table holds the UUID that the QR, reprint
                        // and cancel methods later read by folio.
                        GuardaEnTblFacturaElectronicaDesdeBroker(((CFDiTimbradoResponse)opRes).Factura.OuterXml, cadenaOriginal, tipoComp);
                        
                        //elimina de la tabla fependiente si es que existe
                        DbConnection conn2 = ConexionBD();
                        conn2.Open();
                        DbCommand cmd2 = conn2.CreateCommand();
                        string strComando = "DELETE FROM tblFEPendientes WHERE FOLIO=?";
                        AgregaParametro(cmd2, _strFolioFactura);
                        try
                        {
                            cmd2.CommandText = strComando;
                            cmd2.ExecuteNonQuery();
                            conn2.Close();
                        }
                        catch (Exception e)
                        {
                            MessageBox.Show(e.Message);
                        }


                        // The printable version returned by the stamp overwrites the same
                        // temporary PDF as the pre-invoice before it is shown.
                        MostrarFactura(tipoComp, ((CFDiTimbradoResponse)opRes));

                        // Success leaves the stamped XML in strRespuestaXML and an empty
                        // strErrorMessage, which GeneraFactura reads next.
                        strRespuestaXML = ((CFDiTimbradoResponse)opRes).Factura.OuterXml;
                        strErrorMessage = "";
                    }
                    else if (opRes.GetType().Name == "ErrorResponse")
                    {
                        // GenerarFactura returned false with an ErrorResponse: the failure is
                        // shown and recorded, and GeneraFactura then queues the folio. With any
                        // other result type nothing is recorded and strErrorMessage keeps its
                        // earlier value. GeneraFactura treats an empty value as a declined preview
                        // and cancels.
                        MessageBox.Show("La factura no pudo ser generada." + "\r\n" +
                                        "ErrorID: " + ((ErrorResponse)opRes).ErrorID + "\r\n" +
                                        "Mensaje: " + ((ErrorResponse)opRes).Mensaje,
                                        "Northwind FE (DLL)", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        strRespuestaXML = "<EI><INVOICES>" +
                                                "<INVOICE FolioInterno=\"" + _strFolioFactura + "\" TipoDeComprobante=\"" + tipoComp + "\" status=\"-1\" " +
                                                    "folio_fiscal=\"\" serie_fiscal=\"\" error_message=\"Error al comunicarse con el Broker.\" " +
                                                    "sello=\"\" anoAprobacion=\"\" noAprobacion=\"\" noCertificado=\"\" " +
                                                    "cadenaOriginal=\"\" />" +
                                            "</INVOICES></EI>";
                        strErrorMessage = "La factura '" + _strFolioFactura + "' no pudo ser generada." + "\r\n" +
                                        "ErrorID: " + ((ErrorResponse)opRes).ErrorID + "\r\n" +
                                        "Mensaje: " + ((ErrorResponse)opRes).Mensaje;
                    }

                }
                catch (Exception ex)
                {
                    // Reached from exceptions in the credential lookup, the stamp call, and the
                    // saving and display steps after it. They are recorded with the exception's
                    // Source in place of an ErrorID.
                    MessageBox.Show(ex.Message, "Northwind FE (DLL)", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    MessageBox.Show("La información de la factura fue guardada en\r\n",
                                   "Northwind FE (DLL)", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    
                    strRespuestaXML = "<EI><INVOICES>" +
                                            "<INVOICE FolioInterno=\"" + _strFolioFactura + "\" TipoDeComprobante=\"" + tipoComp + "\" status=\"-1\" " +
                                                "folio_fiscal=\"\" serie_fiscal=\"\" error_message=\"Error al comunicarse con el Broker.\" " +
                                                "sello=\"\" anoAprobacion=\"\" noAprobacion=\"\" noCertificado=\"\" " +
                                                "cadenaOriginal=\"\" />" +
                                        "</INVOICES></EI>";
                    strErrorMessage = "La factura '" + _strFolioFactura + "' no pudo ser generada." + "\r\n" +
                                    "ErrorSource: " + ex.Source + "\r\n" +
                                    "Mensaje: " + ex.Message;
                }

                Cursor.Current = Cursors.Default;
            }

            return boolFactura;
        }

        private void MostrarFactura(TipoComprobante tipoComp, CFDiTimbradoResponse CFDiTim)
        {
            var factura = CFDiTim.Factura;
            byte[] pdfBytes = CFDiTim.VersionImpresa;

            File.WriteAllBytes(strReportFileName, pdfBytes);

            frmPreviewRPT oF = new frmPreviewRPT(strReportFileName);
            
            Cursor.Current = Cursors.Default;
            oF.ShowDialog();
        }

        /// <summary>
        /// Reprints a stamped document: it asks the CFDi engine for the printable PDF by UUID and
        /// shows it in the preview form with e-mail sending enabled. The user name and password are
        /// read directly from tblParametrosGenerales rather than from CacheFacturacion. They are
        /// handed to the form together with the RFC, UUID and folio. A folio without a stored UUID
        /// is rejected before the service is called.
        /// </summary>
        public void ReimpresionFE(string strEmpresaDSN, string strFacturaFolio)
        {
            Cursor.Current = Cursors.WaitCursor;
            DSN = strEmpresaDSN;
            conexionGlobal = ConexionBD();
            

            string strUsuario = "";
            string strPassword = "";
            string strUUID;
            string strRfcEmisor;
            

            strUsuario = consulta("SELECT FE_USUARIO FROM tblParametrosGenerales");
            strPassword = consulta("SELECT FE_CONTRASENA FROM tblParametrosGenerales");
            strUUID = consulta("SELECT TIMBRE_UUID FROM tblFacturaElectronica WHERE FOLIO_INTERNO = ?", strFacturaFolio);
            strRfcEmisor = consulta("SELECT RFC1_EMP FROM tblEmpresa WHERE COD_EMPRESA = '1'");
            strRfcEmisor = strRfcEmisor.Replace(" ", "").Replace("-", "").Replace("_", "");


            if (strUUID == "")
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show("Error al Generar Versión Impresa." + "\r\n" +
                                "Mensaje: La Factura no pudo ser generada" + "\r\n" +
                                "debido a que no es un CFDI válido.", "Northwind FE (DLL)", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }


            var CFDi = new LansaNix.Framework.CFDi.Engine.CFDi();
            string strErrorMsg = "";
            // GenerarVersionImpresa signals failure by returning null, with the reason left in
            // strErrorMsg through the ref parameter.
            var pdfBytesVI = CFDi.GenerarVersionImpresa(strUsuario, strPassword, strRfcEmisor, strUUID, strFacturaFolio, ref strErrorMsg);


            Cursor.Current = Cursors.Default;

            if (pdfBytesVI != null)
            {
                File.WriteAllBytes(strReportFileName, pdfBytesVI);

                frmPreviewRPT oF = new frmPreviewRPT(strReportFileName);

                oF.strEMail_User = strUsuario;
                oF.strEMail_PassEnc = strPassword;
                oF.strEMail_RFCEmisor = strRfcEmisor;
                oF.strEMail_TimbreUUID = strUUID;
                oF.strEMail_FacturaFolio = strFacturaFolio;
                oF.boolShowEmailSent = true;

                Cursor.Current = Cursors.Default;
                oF.ShowDialog();
            }
            else
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show("Error al Generar Versión Impresa." + "\r\n" +
                                "Mensaje: La Factura no pudo ser Generada." + "\r\n" +
                                strErrorMsg, "Northwind FE (DLL)", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }


        }

        /// <summary>
        /// Cancels the stamped CFDI of a folio. A folio with no stored UUID has nothing to cancel
        /// and counts as success, which the decline path in GeneraFactura relies on. strTipoDocto
        /// only chooses the wording of the failure message: "01" speaks of an invoice, anything
        /// else of a document.
        /// </summary>
        public bool CancelaFactura(string strEmpresaDSN, string strFacturaFolio, string strTipoDocto)
        {
            DSN = strEmpresaDSN;
            conexionGlobal = ConexionBD();
            
            bool flag = false;
            string strUsuario;
            string strPassword;
            string strRfcEmisor;
            string strUUID;
            string strErrorMsg = "";
            strUsuario = consulta("SELECT FE_USUARIO FROM tblParametrosGenerales");
            strPassword = consulta("SELECT FE_CONTRASENA FROM tblParametrosGenerales");
            strUUID = consulta("SELECT TIMBRE_UUID FROM tblFacturaElectronica WHERE FOLIO_INTERNO = ?", strFacturaFolio);
            strRfcEmisor = consulta("SELECT RFC1_EMP FROM tblEmpresa WHERE COD_EMPRESA = '1'");
            strRfcEmisor = strRfcEmisor.Replace(" ", "").Replace("-", "").Replace("_", "");

            if (strUUID == "")
            {
                flag = true;
            }
            else
            {


                LansaNix.Framework.CFDi.Engine.CFDi oCFDi = new LansaNix.Framework.CFDi.Engine.CFDi();
                // FE_CANCELASAT "0" cancels with user and password only. Any other value, an empty
                // one included, also sends the private key stored as Base64 in FE_LLAVE together
                // with FE_LLAVEPWD. That path succeeds only when the answer is not an
                // ErrorResponse and none of its per-document results carries an error message;
                // those messages are joined one per line.
                string strCancelaSAT = consulta("SELECT FE_CANCELASAT FROM tblParametrosGenerales");
                if (strCancelaSAT == "0")
                {
                    flag = oCFDi.CancelarFactura(strUsuario, strPassword, strRfcEmisor, strUUID, strFacturaFolio, ref strErrorMsg);
                }
                else
                {
                    var fileBytes = Convert.FromBase64String(consulta("SELECT FE_LLAVE FROM tblParametrosGenerales"));
                    string strLlavePwd = consulta("SELECT FE_LLAVEPWD FROM tblParametrosGenerales");
                    OperationResult opCancelacion = oCFDi.CancelarFactura(strUsuario, strPassword, strRfcEmisor, strUUID, 
                                                                            strFacturaFolio, strLlavePwd, fileBytes);
                    string strMensajeError = string.Empty;
                    if (opCancelacion is ErrorResponse)
                    {
                        strMensajeError = ((ErrorResponse)opCancelacion).Mensaje;
                    }
                    else
                    {
                        foreach (var resuldoCancelado in ((CFDiCancelacionResponse)opCancelacion).Results)
                        {
                            if (!string.IsNullOrEmpty(resuldoCancelado.MensajeError))
                            {
                                strMensajeError += resuldoCancelado.MensajeError + Environment.NewLine;
                            }
                        }
                    }

                    if (strMensajeError == string.Empty)
                    {
                        flag = true;
                    }
                    else
                    {
                        strErrorMsg = strMensajeError;
                    }
                }
            }


            string strTxt = "El documento no pudo ser Cancelado.";
            if (strTipoDocto == "01")
            {
                strTxt = "La Factura no pudo ser Cancelada.";
            }

            if (!flag)
            {
                MessageBox.Show("Error al Cancelar. " + strTxt + "\r\n" + strErrorMsg, "Northwind FE (DLL)", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            return flag;
        }

        private bool ValidaMensaje(string cadena, string tipoDato)
        {
            // A null field passes, because optional values such as an empty postal code are sent
            // as null. An empty value, or one that contains two consecutive spaces, fails and is
            // shown with each double space replaced by "**", so "CALLE  5" appears as "CALLE**5".
            // Single spaces pass, including leading and trailing ones.
            if (cadena == null) return true;
            var msg = "Información de *** no puede estar vacía o tener dos o más espacios en blanco. Los espacios se muestran con asteriscos para su identificación.";
            if (cadena.Equals(string.Empty) || cadena.Contains("  "))
            {
                MessageBox.Show(msg.Replace("***", tipoDato) + Environment.NewLine + cadena.Replace("  ", "**"), "Northwind FE (DLL)", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks every field in turn and keeps going after a failure. The user sees one dialog per
        /// problem, then a summary naming issuer and receiver, and the result is false if any check
        /// failed. The method also edits payroll data: for TipoRegimen 1 it blanks
        /// RegistroPatronal, RiesgoPuesto and FechaInicioRelLaboral before the request is sent.
        /// </summary>
        private bool ValidaRequest(CFDiRequestV2 CFDiReq)
        {

            bool returnFlag = true;

            // Precondition: Emisor, its DomicilioFiscal and LugarExpedicion, Receptor and its
            // Domicilio, and Conceptos must all be non-null, because they are dereferenced without
            // checks.
            foreach (var regimen in CFDiReq.Emisor.RegimenesFiscales)
            {
                if (!ValidaMensaje(regimen, "Régimen Fiscal"))
                {
                    returnFlag = false;
                }
            }

            if (!ValidaMensaje(CFDiReq.Emisor.RFC, "Emisor: RFC"))
            {
                returnFlag = false;
            }
            if (!ValidaMensaje(CFDiReq.Emisor.RazonSocial, "Emisor: Razón Social"))
            {
                returnFlag = false;
            }
            if (!ValidaMensaje(CFDiReq.Emisor.DomicilioFiscal.Calle, "Emisor: Calle"))
            {
                returnFlag = false;
            }
            if (!ValidaMensaje(CFDiReq.Emisor.DomicilioFiscal.NumeroExterior, "Emisor: No.Exterior"))
            {
                returnFlag = false;
            }
            if (!ValidaMensaje(CFDiReq.Emisor.DomicilioFiscal.Colonia, "Emisor: Colonia"))
            {
                returnFlag = false;
            }
            if (!ValidaMensaje(CFDiReq.Emisor.DomicilioFiscal.CodigoPostal, "Emisor: Código Postal"))
            {
                returnFlag = false;
            }
            if (!ValidaMensaje(CFDiReq.Emisor.DomicilioFiscal.Localidad, "Emisor: Localidad"))
            {
                returnFlag = false;
            }
            if (!ValidaMensaje(CFDiReq.Emisor.DomicilioFiscal.Ciudad, "Emisor: Ciudad"))
            {
                returnFlag = false;
            }
            if (!ValidaMensaje(CFDiReq.Emisor.DomicilioFiscal.EntidadFederativa, "Emisor: Estado"))
            {
                returnFlag = false;
            }
            if (!ValidaMensaje(CFDiReq.Emisor.DomicilioFiscal.Pais, "Emisor: País"))
            {
                returnFlag = false;
            }

            if (!ValidaMensaje(CFDiReq.Receptor.RFC, "Receptor: RFC"))
            {
                returnFlag = false;
            }
            if (!ValidaMensaje(CFDiReq.Receptor.RazonSocial, "Receptor: Razón Social"))
            {
                returnFlag = false;
            }
            if (!ValidaMensaje(CFDiReq.Receptor.Domicilio.Calle, "Receptor: Calle"))
            {
                returnFlag = false;
            }
            if (!ValidaMensaje(CFDiReq.Receptor.Domicilio.NumeroExterior, "Receptor: No.Exterior"))
            {
                returnFlag = false;
            }
            if (!ValidaMensaje(CFDiReq.Receptor.Domicilio.Colonia, "Receptor: Colonia"))
            {
                returnFlag = false;
            }
            if (!ValidaMensaje(CFDiReq.Receptor.Domicilio.CodigoPostal, "Receptor: Código Postal"))
            {
                returnFlag = false;
            }
            if (!ValidaMensaje(CFDiReq.Receptor.Domicilio.Localidad, "Receptor: Localidad"))
            {
                returnFlag = false;
            }
            if (!ValidaMensaje(CFDiReq.Receptor.Domicilio.Ciudad, "Receptor: Ciudad"))
            {
                returnFlag = false;
            }
            if (!ValidaMensaje(CFDiReq.Receptor.Domicilio.EntidadFederativa, "Receptor: Estado"))
            {
                returnFlag = false;
            }
            if (!ValidaMensaje(CFDiReq.Receptor.Domicilio.Pais, "Receptor: País"))
            {
                returnFlag = false;
            }
            if (!ValidaMensaje(CFDiReq.Emisor.LugarExpedicion.Calle, "Lugar Expedicion: Calle"))
            {
                returnFlag = false;
            }
            if (!ValidaMensaje(CFDiReq.Emisor.LugarExpedicion.NumeroExterior, "Lugar Expedicion: No.Exterior"))
            {
                returnFlag = false;
            }
            if (!ValidaMensaje(CFDiReq.Emisor.LugarExpedicion.Colonia, "Lugar Expedicion: Colonia"))
            {
                returnFlag = false;
            }
            if (!ValidaMensaje(CFDiReq.Emisor.LugarExpedicion.CodigoPostal, "Lugar Expedicion: Código Postal"))
            {
                returnFlag = false;
            }
            if (!ValidaMensaje(CFDiReq.Emisor.LugarExpedicion.Localidad, "Lugar Expedicion: Localidad"))
            {
                returnFlag = false;
            }
            if (!ValidaMensaje(CFDiReq.Emisor.LugarExpedicion.Ciudad, "Lugar Expedicion: Ciudad"))
            {
                returnFlag = false;
            }
            if (!ValidaMensaje(CFDiReq.Emisor.LugarExpedicion.EntidadFederativa, "Lugar Expedicion: Estado"))
            {
                returnFlag = false;
            }
            if (!ValidaMensaje(CFDiReq.Emisor.LugarExpedicion.Pais, "Lugar Expedicion: País"))
            {
                returnFlag = false;
            }

            foreach (var concepto in CFDiReq.Conceptos)
            {
                if (!ValidaMensaje(concepto.Clave, "Artículo: Clave"))
                {
                    returnFlag = false;
                }
                if (!ValidaMensaje(concepto.Unidad, "Artículo: Unidad"))
                {
                    returnFlag = false;
                }
                if (!ValidaMensaje(concepto.Descripcion, "Artículo: Descripción"))
                {
                    returnFlag = false;
                }
                if (concepto.InformacionDeAduana != null)
                {
                    foreach (var infoAduana in concepto.InformacionDeAduana)
                    {
                        if (!ValidaMensaje(infoAduana.NumeroPedimento, "Artículo: " + concepto.Descripcion + ", InfoAduana: No.Pedimento"))
                        {
                            returnFlag = false;
                        }

                        if (!ValidaMensaje(infoAduana.NombreAduana, "Artículo: " + concepto.Descripcion + ", InfoAduana: NombreAduana"))
                        {
                            returnFlag = false;
                        }
                    }
                }
            }

            if (!ValidaMensaje(CFDiReq.Folio, "Folio"))
            {
                returnFlag = false;
            }

            if (!ValidaMensaje(CFDiReq.FormaDePagoFactura, "Forma De Pago"))
            {
                returnFlag = false;
            }
            if (!ValidaMensaje(CFDiReq.CondicionesDePago, "Condiciones De Pago"))
            {
                returnFlag = false;
            }
            if (!ValidaMensaje(CFDiReq.MetodoDePago, "Método De Pago"))
            {
                returnFlag = false;
            }
            if (!ValidaMensaje(CFDiReq.NumeroCuentaPago, "Número De Cuenta Pago"))
            {
                returnFlag = false;
            }
            if (CFDiReq.Complemento != null)
            {
                if (CFDiReq.Complemento.Nomina != null)
                {
                    // For TipoRegimen 1 the employer registration, risk class and start date are
                    // blanked, overriding what GeneraNomina_PACIFIC read. For any other regimen a
                    // risk class of 0 is rejected. GeneraNomina_PACIFIC produces 0 when
                    // CLAVE_RIESGO is empty.
                    if (CFDiReq.Complemento.Nomina.TipoRegimen.Equals(1))
                    {
                        CFDiReq.Complemento.Nomina.RegistroPatronal = null;
                        CFDiReq.Complemento.Nomina.RiesgoPuesto = 0;
                        CFDiReq.Complemento.Nomina.FechaInicioRelLaboral = DateTime.MinValue;
                    }
                    else if (CFDiReq.Complemento.Nomina.RiesgoPuesto.ToString() == "0")
                    {
                        MessageBox.Show("Información de Riesgo Puesto no puede ser Clave CERO.", "Northwind FE (DLL)", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        returnFlag = false;
                    }

                    if (CFDiReq.Complemento.Nomina.CLABE != null)
                    {
                        //CLABE 0/18
                        long longCLABE = 0;
                        // The CLABE must be empty or exactly 18 characters of digits. The "0"
                        // prefix lets an empty CLABE parse as 0, and "0" followed by 18 digits is
                        // still below long.MaxValue. The parse therefore rejects other characters
                        // rather than overflowing.
                        if (CFDiReq.Complemento.Nomina.CLABE.Length > 0 && CFDiReq.Complemento.Nomina.CLABE.Length != 18)
                        {
                            MessageBox.Show("La longitud de la CLABE debe ser 0 ó 18 dígitos." + Environment.NewLine +
                                 "CLABE: " + CFDiReq.Complemento.Nomina.CLABE, "Northwind FE (DLL)", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            returnFlag = false;
                        }
                        else if (!long.TryParse("0" + CFDiReq.Complemento.Nomina.CLABE, out longCLABE))
                        {
                            MessageBox.Show("La CLABE debe contener sólo dígitos 0-9." + Environment.NewLine +
                                 "CLABE: " + CFDiReq.Complemento.Nomina.CLABE, "Northwind FE (DLL)", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            returnFlag = false;
                        }
                    }

                    if (!ValidaMensaje(CFDiReq.NumeroCuentaPago, "Número De Cuenta Pago"))
                    {
                        returnFlag = false;
                    }
                    // Percepciones and Deducciones are iterated without null checks. Requests
                    // built by GeneraNomina_PACIFIC always hold at least one entry in each list, a
                    // zero placeholder when the period has none.
                    foreach (var complementoNominaPercepcion in CFDiReq.Complemento.Nomina.Percepciones.Percepcion)
                    {
                        if (!ValidaMensaje(complementoNominaPercepcion.Clave, "Clave De Percepción"))
                        {
                            returnFlag = false;
                        }
                        if (!ValidaMensaje(complementoNominaPercepcion.Concepto, "Descripción De Percepción"))
                        {
                            returnFlag = false;
                        }
                    }
                    foreach (var complementoNominaDeduccion in CFDiReq.Complemento.Nomina.Deducciones.Deduccion)
                    {
                        if (!ValidaMensaje(complementoNominaDeduccion.Clave, "Clave De Deducción"))
                        {
                            returnFlag = false;
                        }
                        if (!ValidaMensaje(complementoNominaDeduccion.Concepto, "Descripción De Deducción"))
                        {
                            returnFlag = false;
                        }
                    }
                }
                if (CFDiReq.Complemento.ImptosLocales != null)
                {
                    // The local-tax lists are iterated without null checks; GeneraFactura_PACIFIC
                    // assigns both lists whenever it creates ImptosLocales.
                    foreach (var complementoImpuesto in CFDiReq.Complemento.ImptosLocales.RetencionesLocales)
                    {
                        if (!ValidaMensaje(complementoImpuesto.ImpLocRetenido, "Impuesto Local Retenido"))
                        {
                            returnFlag = false;
                        }
                    }
                    foreach (var complemetoImpuesto in CFDiReq.Complemento.ImptosLocales.TrasladosLocales)
                    {
                        if (!ValidaMensaje(complemetoImpuesto.ImpLocTrasladado, "Impuesto Local Trasladado"))
                        {
                            returnFlag = false;
                        }
                    }
                }
            }


            // Both amounts must be strictly positive. A payroll receipt whose deductions equal or
            // exceed its perceptions, for example 3000 against 3000, gives a TotalFacturar of 0
            // and fails here.
            if (CFDiReq.SubTotal <= 0)
            {
                MessageBox.Show("El monto de Subtotal de la Factura no puede" + Environment.NewLine +
                                "ser Cero o Negativo. Valor: '" + CFDiReq.SubTotal + "'.",
                    "Northwind FE (DLL)", MessageBoxButtons.OK, MessageBoxIcon.Information);

                returnFlag = false;
            }
            if (CFDiReq.TotalFacturar <= 0)
            {
                MessageBox.Show("El monto de Total de la Factura no puede" + Environment.NewLine +
                                "ser Cero o Negativo. Valor: '" + CFDiReq.TotalFacturar + "'.",
                    "Northwind FE (DLL)", MessageBoxButtons.OK, MessageBoxIcon.Information);

                returnFlag = false;
            }



            if (!returnFlag)
            {
                MessageBox.Show("Se mostró un mensaje de Error para el" + Environment.NewLine +
                                "Emisor: " + CFDiReq.Emisor.RazonSocial + "." + Environment.NewLine +
                                "Receptor: " + CFDiReq.Receptor.RazonSocial + ".",
                                "Northwind FE (DLL)", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            return returnFlag;
        }


        /// <summary>
        /// Stamps the payroll receipt of one person for one period. The company database and the
        /// attendance database get separate connections. The receipt folio is FOLIO_RECIBO of the
        /// first matching tblRecibosEnc row, or an empty string. There is no preview:
        /// MostrarPrerecibo signs and stamps at once. Failures are written into MENSAJE of the
        /// receipt row rather than into a pending queue.
        /// </summary>
        [ComVisible(true)]
        public bool GeneraNomina(string strEmpresaDSN, string strCtrlAsistencias, string strPersona, string strPeriodo, string strEmails)
        {
            bool ret = false;

            DSN = strEmpresaDSN;
            conexionGlobal = ConexionBD();

            // From here on the static DSN names the attendance database. conexionGlobal was
            // already built from the company DSN and keeps pointing there.
            DSN = strCtrlAsistencias;
            conexionAsistencias = ConexionBD();
            DataTable dtRecibos = ObtieneDatosParaDataTable("SELECT FOLIO_RECIBO FROM tblRecibosEnc WHERE ID_PERSONA = ? AND ID_PERIODO = ?;", conexionAsistencias, strPersona, strPeriodo);
            string strFacturaFolio = dtRecibos.Rows.Count > 0 ? dtRecibos.Rows[0]["FOLIO_RECIBO"].ToString() : string.Empty;


            var CFDiReq = GeneraNomina_PACIFIC(strEmpresaDSN, strCtrlAsistencias, strPersona, 
                                                strPeriodo, strEmails, strFacturaFolio);

            // A receipt that fails validation returns false without recording anything in the
            // database.
            if (!ValidaRequest(CFDiReq))
            {
                return false;
            }

            string strUserName = "";
            string strPassword = "";
            var utils = new Utils();
            try
            {
                var credencialesEmisor = CacheFacturacion.CredencialesFactura(conexionGlobal.ConnectionString, conexionGlobal is OleDbConnection ? "System.Data.OleDb" : "System.Data.Odbc");
                strUserName = credencialesEmisor.Key;
                strPassword = credencialesEmisor.Value;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Northwind FE (DLL)", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            OperationResult opRes = new OperationResult();
            LansaNix.Framework.CFDi.Engine.CFDi oCFDi;
            try
            {
                oCFDi = new LansaNix.Framework.CFDi.Engine.CFDi();
                ret = oCFDi.GenerarPrefacturaV2(CFDiReq, strUserName, strPassword, ref opRes);
            }
            catch (Exception e)
            {
                ret = false;
                // A failed call is reported and queued like an error answer of the broker.
                opRes = new ErrorResponse { ErrorID = e.Source, Mensaje = e.Message };
            }

            if (ret)
            {
                var CFDiRes = (CFDiResponse)opRes;

                _strEmpresaDSN = strEmpresaDSN;
                _strComprobanteId = CFDiRes.FolioPrefactura;
                _strFolioFactura = strFacturaFolio;
                _strRfcEmisor = CFDiReq.Emisor.RFC;

                ret = MostrarPrerecibo(strPersona, strPeriodo, CFDiRes);
            }
            else if (opRes is ErrorResponse)
            {
                var errRes = opRes as ErrorResponse;

                MessageBox.Show("La factura '" + strFacturaFolio + "' no pudo ser generada." + "\r\n" +
                                "ErrorID: " + errRes.ErrorID + "\r\n" +
                                "Mensaje: " + errRes.Mensaje,
                                "Northwind FE (DLL)", MessageBoxButtons.OK, MessageBoxIcon.Information);

                strRespuestaXML = "<EI><INVOICES>" +
                                       "<INVOICE FolioInterno=\"" + strFacturaFolio + "\" TipoDeComprobante=\"2\" status=\"-1\" " +
                                           "folio_fiscal=\"\" serie_fiscal=\"\" error_message=\"Error al comunicarse con el Broker.\" " +
                                           "sello=\"\" anoAprobacion=\"\" noAprobacion=\"\" noCertificado=\"\" " +
                                           "cadenaOriginal=\"\" />" +
                                   "</INVOICES></EI>";


                
                strErrorMessage = "La factura '" + strFacturaFolio + "' no pudo ser generada." + "\r\n" +
                                "ErrorID: " + errRes.ErrorID + "\r\n" +
                                "Mensaje: " + errRes.Mensaje;
                
                DbConnection conn = conexionAsistencias;
                conn.Open();
                DbCommand cmd = conn.CreateCommand();
                String strComando = ("UPDATE tblRecibosEnc " +
                                        "SET MENSAJE=? WHERE ID_PERSONA = ? AND ID_PERIODO = ?");
                // Apostrophes are removed from the message before it is stored here.
                // MostrarPrerecibo stores its own message unchanged.
                AgregaParametro(cmd, strErrorMessage.Replace("'", ""));
                AgregaParametro(cmd, strPersona);
                AgregaParametro(cmd, strPeriodo);
                try
                {
                    cmd.CommandText = strComando;
                    cmd.ExecuteReader();
                    conn.Close();
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                }
            }

            return ret;
        }

        /// <summary>
        /// Builds a payroll request from the attendance database. Only the currency, the place of
        /// issue and the issuer come from the company database. The comprobante is egreso with
        /// fixed payment texts. Perceptions, deductions and incapacities come from tblIncidencias
        /// filtered by person and period with types P, D and I. Most lookups read Rows[0] without a
        /// row check, so a missing employee, address, period or company row ends in an
        /// IndexOutOfRangeException.
        /// </summary>
        private CFDiRequestV2 GeneraNomina_PACIFIC(string strEmpresaDSN, string strCtrlAsistencias, string strPersona, string strPeriodo, 
                                                    string strEmails, string strFacturaFolio)
        {
            string sentencia = String.Empty;
            DataTable dtEncRecibos, dtCatEmpresa, dtRedondeo, dtFormasPago, dtFactPagFolios, dtFactPagEnc, dtFactFoliosAux;
            CFDiRequestV2 CFDiReq = new CFDiRequestV2();

            dtEncRecibos = ObtieneDatosParaDataTable("SELECT * FROM tblRecibosEnc WHERE ID_PERSONA = ? AND ID_PERIODO = ?;", conexionAsistencias, strPersona, strPeriodo);
            // Without a receipt header the request is returned nearly empty, and strErrorMessage
            // names the folio.
            if (dtEncRecibos.Rows.Count == 0)
            {
                strRespuestaXML = "";
                strErrorMessage = "No hay registros en folio: " + strFacturaFolio;
                return CFDiReq;
            }

            CFDiReq.PreComprobante = true;
            CFDiReq.Serie = "";
            CFDiReq.Folio = strFacturaFolio;
            CFDiReq.TipoDeComprobante = TipoComprobante.egreso;
            CFDiReq.FormaDePagoFactura = "PAGO EN UNA SOLA EXHIBICIÓN.";
            CFDiReq.FormaDePago = FormaPago.pagoEnUnaSolaExhibicion;
            CFDiReq.CondicionesDePago = "CONTADO";
            CFDiReq.MetodoDePago = "Efectivo";
            CFDiReq.InformacionDeDescuento = new Descuento();
            CFDiReq.InformacionDeDescuento.TotalDescuento = 0;
            CFDiReq.InformacionDeDescuento.MotivoDescuento = "Deducciones nómina";

            DataTable oDTC = ObtieneDatosParaDataTable("SELECT DES_MON,TIP_CAM, ABREVIA FROM tblMonedas WHERE COD_MON = 1", conexionGlobal);
            CFDiReq.Moneda = oDTC.Rows[0]["DES_MON"].ToString();
            CFDiReq.TipoDeCambio = Convert.ToDecimal(oDTC.Rows[0]["TIP_CAM"]);
            // A TIPO_CAMBIO entry in the INI file overrides the exchange rate stored for currency
            // 1.
            CFDiReq.TipoDeCambio = TomarTipoDeCambio_DeArchivoINI(CFDiReq.TipoDeCambio);
            CFDiReq.TipoMonedaAbrev = oDTC.Rows[0]["ABREVIA"].ToString();

            dtCatEmpresa = ObtieneDatosParaDataTable("SELECT DES_EXPED FROM tblEmpresa JOIN tblExpedicion ON tblEmpresa.EXPEDICION = tblExpedicion.COD_EXPED WHERE COD_EMPRESA = 1", conexionGlobal);

            // The place of issue falls back to "No Identificado" when the join finds no row or the
            // value is an empty string. A NULL value is not equal to string.Empty, so it ends up
            // as "" through ToString.
            CFDiReq.LugarDeExpedicion = dtCatEmpresa.Rows.Count.Equals(0) || dtCatEmpresa.Rows[0][0].Equals(string.Empty)
                ? "No Identificado"
                : dtCatEmpresa.Rows[0]["DES_EXPED"].ToString();

            CFDiReq.Emisor = CacheFacturacion.ObtenerEmisor(conexionGlobal.ConnectionString, conexionGlobal is OleDbConnection ? "System.Data.OleDb" : "System.Data.Odbc", "1");

            var Receptor = new Receptor();
            sentencia = @"SELECT NOMBRE_PERSONA AS NOM_CLI, RFC AS RFC_CLI, D.CALLE AS CALL_NUM, D.CODIGOPOSTAL AS COP_CLI, D.COLONIA AS COL_CLI, D.LOCALIDAD AS DES_CID, D.MUNICIPIO AS MUN_CID, D.ESTADO AS DES_EST, D.PAIS AS DES_PAIS, D.NUMERO_EXT AS NUM_EXT, D.NUMERO_INT AS NUM_INT FROM tblrhPersonas AS P
                        INNER JOIN tblrhEmpleados AS E ON P.ID_PERSONA = E.ID_PERSONA
                        INNER JOIN tblrhDomicilios AS D ON P.DOMICILIO_PERSONA = D.ID_DOMICILIO
                        WHERE P.ID_PERSONA = ?";
            DataTable oDTD = ObtieneDatosParaDataTable(sentencia, conexionAsistencias, strPersona);
            
            Receptor.RazonSocial = oDTD.Rows[0]["NOM_CLI"].ToString();
            Receptor.RFC = oDTD.Rows[0]["RFC_CLI"].ToString().Replace(" ", "").Replace("-", "").Replace("_", "");
            Receptor.Email = strEmails;

            var DomicilioFiscalR = new DomicilioFiscal();
            DomicilioFiscalR.Calle = oDTD.Rows[0]["CALL_NUM"].ToString();
            // An empty postal code or interior number becomes null, so ValidaMensaje lets it
            // through instead of rejecting an empty value. An empty municipality makes Localidad
            // fall back to the city.
            DomicilioFiscalR.CodigoPostal = string.IsNullOrEmpty(oDTD.Rows[0]["COP_CLI"].ToString()) ? null : oDTD.Rows[0]["COP_CLI"].ToString();
            DomicilioFiscalR.Colonia = oDTD.Rows[0]["COL_CLI"].ToString();
            DomicilioFiscalR.Ciudad = oDTD.Rows[0]["DES_CID"].ToString();
            DomicilioFiscalR.Localidad = string.IsNullOrEmpty(oDTD.Rows[0]["MUN_CID"].ToString()) ? oDTD.Rows[0]["DES_CID"].ToString() : oDTD.Rows[0]["MUN_CID"].ToString();
            DomicilioFiscalR.EntidadFederativa = oDTD.Rows[0]["DES_EST"].ToString();
            DomicilioFiscalR.Pais = oDTD.Rows[0]["DES_PAIS"].ToString();
            DomicilioFiscalR.NumeroExterior = oDTD.Rows[0]["NUM_EXT"].ToString();
            DomicilioFiscalR.NumeroInterior = string.IsNullOrEmpty(oDTD.Rows[0]["NUM_INT"].ToString()) ? null : oDTD.Rows[0]["NUM_INT"].ToString();

            Receptor.Domicilio = DomicilioFiscalR;
            CFDiReq.Receptor = Receptor;

            var Nomina = new Nomina();
            sentencia = "SELECT RH.Tipo AS ClaveAgrupadora, I.Id AS ClavePercepcion, RH.Nombre_Incidencia AS Concepto, I.Importe AS ImporteGravado, I.Importe_Exento AS ImporteExento FROM tblIncidencias AS I INNER JOIN tblrhTipoIncidencias AS RH ON I.id = RH.Id_Incidencia WHERE Persona = ? AND Periodo = ? AND I.Tipo = 'P';";
            DataTable oDTP = ObtieneDatosParaDataTable(sentencia, conexionAsistencias, strPersona, strPeriodo);

            List<NominaPercepcionesPercepcion> percepcion = new List<NominaPercepcionesPercepcion>();

            if (oDTP.Rows.Count > 0)
            {
                foreach (DataRow dr in oDTP.Rows)
                {

                    NominaPercepcionesPercepcion perc = new NominaPercepcionesPercepcion();
                    
                    // Clave is the incidence id formatted to four digits, so 4 becomes "0004".
                    perc.TipoPercepcion = Convert.ToInt32(dr["ClaveAgrupadora"]);
                    perc.Clave = Convert.ToInt32(dr["ClavePercepcion"]).ToString("0000");
                    perc.Concepto = dr["Concepto"].ToString();
                    perc.ImporteGravado = Convert.ToDecimal(dr["ImporteGravado"]);
                    perc.ImporteExento = Convert.ToDecimal(dr["ImporteExento"]);
                    percepcion.Add(perc);

                }
            }
            else
            {
                //SE AGREGA ESTA PERCEPCION YA QUE SI NO EXISTEN PERCEPCIONES, PARA OPTIMIZAR, EL SISTEMA TOMARÁ ESTA PARA GENERAR LA NÓMINA
                //Y EL TOTAL GRAVADO Y EL TOTAL EXENTO SIGUEN SIENDO 0

                NominaPercepcionesPercepcion perc = new NominaPercepcionesPercepcion();
                perc.TipoPercepcion = 1;
                perc.Clave = "0004";
                perc.Concepto = "SUELDO (SIN PERCEPCIONES)";
                perc.ImporteGravado = Convert.ToDecimal(0);
                perc.ImporteExento = Convert.ToDecimal(0);
                percepcion.Add(perc);
            }
            oDTP.Clear();
            // Totals come from a separate SUM query, where IFNULL turns an empty set into 0, so
            // the placeholder perception adds nothing to them. The deductions below follow the
            // same pattern.
            sentencia = "SELECT IFNULL(SUM(I.Importe),0) AS TotalGravado, IFNULL(SUM(I.Importe_Exento),0) AS TotalExento FROM tblIncidencias AS I INNER JOIN tblrhTipoIncidencias AS RH ON I.id = RH.Id_Incidencia WHERE Persona = ? AND Periodo = ? AND I.Tipo = 'P';";
            oDTP = ObtieneDatosParaDataTable(sentencia, conexionAsistencias, strPersona, strPeriodo);
            NominaPercepciones percepciones = new NominaPercepciones();
            percepciones.TotalGravado = Convert.ToDecimal(oDTP.Rows[0]["TotalGravado"]);
            percepciones.TotalExento = Convert.ToDecimal(oDTP.Rows[0]["TotalExento"]);
            percepciones.Percepcion = percepcion;
            Nomina.Percepciones = percepciones;

            sentencia = "SELECT RH.Tipo AS ClaveAgrupadora, I.Id AS ClaveDeduccion, RH.Nombre_Incidencia AS Concepto, I.Importe AS ImporteGravado, I.Importe_Exento AS ImporteExento FROM tblIncidencias AS I INNER JOIN tblrhTipoIncidencias AS RH ON I.id = RH.Id_Incidencia WHERE Persona = ? AND Periodo = ? AND I.Tipo = 'D';";
            DataTable oDTD2 = ObtieneDatosParaDataTable(sentencia, conexionAsistencias, strPersona, strPeriodo);
            List<NominaDeduccionesDeduccion> deduccion = new List<NominaDeduccionesDeduccion>();
            if (oDTD2.Rows.Count > 0)
            {
                foreach (DataRow dr in oDTD2.Rows)
                {
                    NominaDeduccionesDeduccion dedu = new NominaDeduccionesDeduccion();
                    dedu.TipoDeduccion = Convert.ToInt32(dr["ClaveAgrupadora"]);
                    dedu.Clave = Convert.ToInt32(dr["ClaveDeduccion"]).ToString("0000");
                    dedu.Concepto = dr["Concepto"].ToString();
                    dedu.ImporteGravado = Convert.ToDecimal(dr["ImporteGravado"]);
                    dedu.ImporteExento = Convert.ToDecimal(dr["ImporteExento"]);
                    deduccion.Add(dedu);
                }
            }
            else
            {
                //SE AGREGA ESTA DEDUCCION YA QUE SI NO EXISTEN DEDUCCIONES, PARA OPTIMIZAR, EL SISTEMA TOMARÁ ESTA PARA GENERAR LA NÓMINA
                //Y EL TOTAL GRAVADO Y EL TOTAL EXENTO SIGUEN SIENDO 0

                NominaDeduccionesDeduccion dedu = new NominaDeduccionesDeduccion();
                dedu.TipoDeduccion = 1;
                dedu.Clave = "0001";
                dedu.Concepto = "RETARDO (SIN DEDUCCIONES)";
                dedu.ImporteGravado = Convert.ToDecimal(0);
                dedu.ImporteExento = Convert.ToDecimal(0);
                deduccion.Add(dedu);
            }
            oDTD2.Clear();
            sentencia = "SELECT IFNULL(SUM(I.Importe),0) AS TotalGravado, IFNULL(SUM(I.Importe_Exento),0) AS TotalExento FROM tblIncidencias AS I INNER JOIN tblrhTipoIncidencias AS RH ON I.id = RH.Id_Incidencia WHERE Persona = ? AND Periodo = ? AND I.Tipo = 'D';";
            oDTD2 = ObtieneDatosParaDataTable(sentencia, conexionAsistencias, strPersona, strPeriodo);
            NominaDeducciones deducciones = new NominaDeducciones();
            deducciones.TotalGravado = Convert.ToDecimal(oDTD2.Rows[0]["TotalGravado"]);
            deducciones.TotalExento = Convert.ToDecimal(oDTD2.Rows[0]["TotalExento"]);
            deducciones.Deduccion = deduccion;
            Nomina.Deducciones = deducciones;

            sentencia = "SELECT I.Dias AS DiasIncapacidad,I.Adicional1 AS TipoIncapacidad, I.Importe AS Descuento FROM tblIncidencias AS I INNER JOIN tblTiposIncapacidad AS INC ON I.id = INC.Id WHERE Persona = ? AND Periodo = ? AND I.Tipo = 'I';";
            DataTable oDTI = ObtieneDatosParaDataTable(sentencia, conexionAsistencias, strPersona, strPeriodo);
            // Incapacidades and HorasExtras are created only when a matching row exists. Without
            // rows they stay null rather than becoming empty lists.
            foreach (DataRow dr in oDTI.Rows)
            {
                NominaIncapacidad Incapacidad = new NominaIncapacidad();
                Incapacidad.DiasIncapacidad = Convert.ToDecimal(dr["DiasIncapacidad"]);
                Incapacidad.TipoIncapacidad = Convert.ToInt32(dr["TipoIncapacidad"]);
                Incapacidad.Descuento = Convert.ToDecimal(dr["Descuento"]);
                if (Nomina.Incapacidades == null) Nomina.Incapacidades = new List<NominaIncapacidad>();
                Nomina.Incapacidades.Add(Incapacidad);
            }

            // Each SELECT of the UNION has two markers, so the call below binds persona and
            // periodo twice in marker order. Each group counts the days and sums the hours for one
            // overtime kind and paid amount, and HAVING keeps only groups with at least one day.
            sentencia = "SELECT COUNT(*) AS Dias, Adicional1 AS TipoHoras, SUM(Hora) AS HorasExtras, I.Importe+I.Importe_Exento AS ImportePagado FROM tblIncidencias AS I INNER JOIN tblrhTipoIncidencias AS RH ON I.id = RH.Id_Incidencia WHERE Persona = ? AND Periodo = ? AND I.Tipo = 'P' AND Id = 2 AND Adicional1 = 'Dobles' GROUP BY Adicional1, I.Importe+I.Importe_Exento HAVING Dias > 0 ";
            sentencia += "UNION SELECT COUNT(*) AS Dias, Adicional1 AS TipoHoras, SUM(Hora) AS HorasExtras, I.Importe+I.Importe_Exento AS ImportePagado FROM tblIncidencias AS I INNER JOIN tblrhTipoIncidencias AS RH ON I.id = RH.Id_Incidencia WHERE Persona = ? AND Periodo = ? AND I.Tipo = 'P' AND Id = 2 AND Adicional1 = 'Triples' GROUP BY Adicional1, I.Importe+I.Importe_Exento HAVING Dias > 0;";
            DataTable oDTO = ObtieneDatosParaDataTable(sentencia, conexionAsistencias, strPersona, strPeriodo, strPersona, strPeriodo);
            foreach (DataRow dr in oDTO.Rows)
            {
                NominaHorasExtra HorasExtra = new NominaHorasExtra();
                HorasExtra.Dias = Convert.ToInt32(dr["Dias"]);
                // TipoHoras is parsed from Adicional1 ignoring case, so the stored values must
                // spell an enum member name; the query only selects Dobles and Triples.
                HorasExtra.TipoHoras = (NominaHorasExtraTipoHoras)Enum.Parse(typeof(NominaHorasExtraTipoHoras), dr["TipoHoras"].ToString(), true);
                HorasExtra.HorasExtra = Convert.ToInt32(dr["HorasExtras"]);
                // Convert.ToInt32 rounds the paid amount to a whole number, with halves going to
                // the even value: 150.5 becomes 150 and 151.5 becomes 152.
                HorasExtra.ImportePagado = Convert.ToInt32(dr["ImportePagado"]);
                if (Nomina.HorasExtras == null) Nomina.HorasExtras = new List<NominaHorasExtra>();
                Nomina.HorasExtras.Add(HorasExtra);
            }

            sentencia = "SELECT Registro_Patronal FROM tblEmpresa;";
            DataTable dtEmpresa = ObtieneDatosParaDataTable(sentencia, conexionAsistencias);
            Nomina.RegistroPatronal = dtEmpresa.Rows[0]["Registro_Patronal"].ToString();

            sentencia = "SELECT E.ID_PERSONA AS NumEmpleado, E.CURP, E.TIPO_REGIMEN AS TipoRegimen, E.NUM_IMSS AS NumSeguridadSocial, D.NOMBRE AS Departamento, E.CLABE, B.ID AS Banco, E.FECHA_INICIO_LABORAL AS FechaInicioRelLaboral, E.SEMANAS AS Antiguedad, E.SUELDO_DIARIO AS SalarioBaseCotApor, E.SDI AS SalarioDiarioIntegrado FROM tblRHEmpleados AS E LEFT JOIN tblRHDepartamentos AS D ON E.ID_DEPARTAMENTO = D.ID LEFT JOIN tblBancos AS B ON E.BANCO = B.ID WHERE ID_PERSONA = ?;";
            DataTable dtEmpleado = ObtieneDatosParaDataTable(sentencia, conexionAsistencias, strPersona);
            Nomina.NumEmpleado = dtEmpleado.Rows[0]["NumEmpleado"].ToString();
            Nomina.CURP = dtEmpleado.Rows[0]["CURP"].ToString();
            Nomina.TipoRegimen = Convert.ToInt32(dtEmpleado.Rows[0]["TipoRegimen"]);
            Nomina.NumSeguridadSocial = dtEmpleado.Rows[0]["NumSeguridadSocial"].ToString();
            Nomina.Departamento = dtEmpleado.Rows[0]["Departamento"].ToString();
            Nomina.CLABE = dtEmpleado.Rows[0]["CLABE"].ToString();
            // An empty bank id becomes 0 instead of failing the conversion.
            Nomina.Banco = dtEmpleado.Rows[0]["Banco"].ToString() == "" ? 0 : Convert.ToInt32(dtEmpleado.Rows[0]["Banco"].ToString());
            Nomina.FechaInicioRelLaboral = Convert.ToDateTime(dtEmpleado.Rows[0]["FechaInicioRelLaboral"]);
            Nomina.Antiguedad = Convert.ToInt32(dtEmpleado.Rows[0]["Antiguedad"]);
            Nomina.SalarioBaseCotApor = Convert.ToDecimal(dtEmpleado.Rows[0]["SalarioBaseCotApor"]);
            Nomina.SalarioDiarioIntegrado = Convert.ToDecimal(dtEmpleado.Rows[0]["SalarioDiarioIntegrado"]);

            sentencia = "SELECT P.NOMBRE_PUESTO AS Puesto, TC.DESCRIPCION AS TipoContrato, TJ.DESCRIPCION AS TipoJornada, TP.DESCRIPCION AS PeriodicidadPago, P.CLAVE_RIESGO AS RiesgoPuesto FROM tblRHEmpleados AS E LEFT JOIN tblRHPuestos AS P ON E.ID_PUESTO = P.ID_PUESTO LEFT JOIN tblTipoContrato AS TC ON E.TIPO_CONTRATO = TC.ID LEFT JOIN tblTipoJornada AS TJ ON E.TIPO_CONTRATO = TJ.ID LEFT JOIN tblPeriodicidadPago AS TP ON E.PERIODICIDAD = TP.ID WHERE E.ID_PERSONA = ?;";
            dtEmpleado.Clear();
            dtEmpleado = ObtieneDatosParaDataTable(sentencia, conexionAsistencias, strPersona);
            Nomina.Puesto = dtEmpleado.Rows[0]["Puesto"].ToString();
            Nomina.TipoContrato = dtEmpleado.Rows[0]["TipoContrato"].ToString();
            Nomina.TipoJornada = dtEmpleado.Rows[0]["TipoJornada"].ToString();
            Nomina.PeriodicidadPago = dtEmpleado.Rows[0]["PeriodicidadPago"].ToString();
            // The "0" prefix turns an empty risk class into 0 and leaves other values unchanged:
            // "3" becomes "03", which is 3. ValidaRequest rejects 0 unless TipoRegimen is 1.
            Nomina.RiesgoPuesto = Convert.ToInt32("0" + dtEmpleado.Rows[0]["RiesgoPuesto"].ToString());

            sentencia = "SELECT FECHA_PAGO AS FechaPago, FECHA_INICIAL AS FechaInicialPago, FECHA_FINAL AS FechaFinalPago, NUMERO_DIAS AS NumDiasPagados FROM tblPeriodos WHERE ID_PERIODO = ?;";
            DataTable dtNivelOrganizacional = ObtieneDatosParaDataTable(sentencia, conexionAsistencias, strPeriodo);
            Nomina.FechaPago = Convert.ToDateTime(dtNivelOrganizacional.Rows[0]["FechaPago"]);
            Nomina.FechaInicialPago = Convert.ToDateTime(dtNivelOrganizacional.Rows[0]["FechaInicialPago"]);
            Nomina.FechaFinalPago = Convert.ToDateTime(dtNivelOrganizacional.Rows[0]["FechaFinalPago"]);
            Nomina.NumDiasPagados = Convert.ToDecimal(dtNivelOrganizacional.Rows[0]["NumDiasPagados"]);

            Nomina.PeriodoNomina = strPeriodo;
            


            Complemento complementoNomina = new Complemento();
            complementoNomina.Nomina = Nomina;
            CFDiReq.Complemento = complementoNomina;



            // SubTotal is the total of perceptions, and TotalFacturar is that total minus
            // deductions: 5000 − 1200 gives 3800. The single "PAGO DE NOMINA" concept carries that
            // net amount as both its price and its amount.
            CFDiReq.SubTotal = Convert.ToDecimal(dtEncRecibos.Rows[0]["Total_Percepciones"]);
            CFDiReq.TotalFacturar = Convert.ToDecimal(dtEncRecibos.Rows[0]["Total_Percepciones"]) - Convert.ToDecimal(dtEncRecibos.Rows[0]["Total_Deducciones"]);
            
            List<Concepto> conceptos = new List<Concepto>();
            var concepto = new Concepto();
            concepto.Importe = CFDiReq.TotalFacturar;
            concepto.ValorUnitario = CFDiReq.TotalFacturar;
            concepto.Descripcion = "PAGO DE NOMINA";
            concepto.Unidad = "SERVICIO";
            concepto.Cantidad = 1;
            concepto.Clave = "PAGO";
            concepto.Descuento = 0;
            conceptos.Add(concepto);
            CFDiReq.Conceptos = conceptos;

            var impuestosDetrasladar = new Impuestos();
            var transladados = new List<ImpuestoTranslado>();
            var retenciones = new List<ImpuestoRetencion>();
            sentencia = "SELECT SUM(I.Importe) AS Importe FROM tblIncidencias AS I INNER JOIN tblrhTipoIncidencias AS RH ON I.id = RH.Id_Incidencia WHERE Persona = ? AND Periodo = ? AND I.Tipo = 'D' AND RH.Tipo = 2;";

            DataTable dtRetenciones = ObtieneDatosParaDataTable(sentencia, conexionAsistencias, strPersona, strPeriodo);

            if (dtRetenciones.Rows.Count > 0)
            {
                var retencion = new ImpuestoRetencion();
                // The ISR retention is the sum of deductions whose incidence type is 2. The "0"
                // prefix makes a NULL sum parse as 0, and "0" + "250.5" still reads as 250.5. A
                // zero amount is not added, which leaves the retention list empty.
                retencion.Importe = Convert.ToDecimal("0" + dtRetenciones.Rows[0]["Importe"].ToString());
                retencion.Nombre = "ISR";
                retencion.TipoImpuesto = TipoImpRetenidos.ISR;
                if (retencion.Importe > 0) retenciones.Add(retencion);
            }

            impuestosDetrasladar.TotalImpuestosTransladados = transladados.Sum(P => P.Importe);
            impuestosDetrasladar.TotalImpuestosRetenidos = retenciones.Sum(P => P.Importe);
            impuestosDetrasladar.Retenciones = retenciones;
            impuestosDetrasladar.Transladados = transladados;
            CFDiReq.Impuestos = impuestosDetrasladar;

            CFDiReq.NumeroCuentaPago = "No Identificado";
            CFDiReq.NotaDeVentas = new List<string>();
            CFDiReq.NotaFactura = string.Empty;

            sentencia = "SELECT RUTA_RECIBOS FROM tblEmpresa;";
            DataTable dtRutasInformacion = ObtieneDatosParaDataTable(sentencia, conexionAsistencias);

            // activeDir is assigned only when the whole method has run to completion.
            // ActualizaEnTblRecibosEncDesdeBroker writes the receipt's XML and PDF there.
            activeDir = dtRutasInformacion.Rows[0]["RUTA_RECIBOS"].ToString();

            return CFDiReq;
        }



        /// <summary>
        /// Signs and stamps a payroll pre-receipt without a preview. boolFactura starts as true, so
        /// the confirmation branch always runs. On success it writes the files and updates the
        /// receipt row; on an ErrorResponse it writes the message into tblRecibosEnc.MENSAJE.
        /// Returns true only when GenerarFactura succeeds. TipoDeComprobante is left empty in the
        /// error XML built here.
        /// </summary>
        private bool MostrarPrerecibo(string IDPersona, string periodo, CFDiResponse CFDiRes)
        {
            string cadenaOriginal = CFDiRes.CadenaOriginal;
            string strFolioPrefactura = CFDiRes.FolioPrefactura;
            string strTipoEmisor = CFDiRes.TipoDeEmisor;

            byte[] pdfBytes = CFDiRes.Documento;

            var boolFactura = true;
            if (boolFactura)// si confirmo que la prefactura es correcta se genera el sello y se timbra
            {
                Cursor.Current = Cursors.WaitCursor;
                var certificados = CacheFacturacion.ObtenerInfoCSD(conexionGlobal.ConnectionString, conexionGlobal is OleDbConnection ? "System.Data.OleDb" : "System.Data.Odbc");
                var cert = certificados["Certificado"];
                var pKey = certificados["LlavePrivada"];
                var pwd = certificados["PasswordLlavePrivada"];
                var oCFDi = new LansaNix.Framework.CFDi.Engine.CFDi();

                string selloDigital = "";
                try
                {
                    selloDigital = oCFDi.GenerarSello(cadenaOriginal, cert, pKey, pwd);

                }
                catch (Exception e)
                {
                    strRespuestaXML = "<EI>" +
                                          "<INVOICES>" +
                                              "<INVOICE FolioInterno=\"" + _strFolioFactura + "\" TipoDeComprobante=\"\" status=\"-1\" " +
                                                  "folio_fiscal=\"\" serie_fiscal=\"\" error_message=\"Error en Certificado Vencido.\" " +
                                                  "sello=\"\" anoAprobacion=\"\" noAprobacion=\"\" noCertificado=\"\" " +
                                                  "cadenaOriginal=\"\" />" +
                                          "</INVOICES>" +
                                      "</EI>";
                    strErrorMessage = "La factura '" + _strFolioFactura + "' no pudo ser generada." + "\r\n" +
                                          "ErrorID: " + "CFDI-9999" + "\r\n" +
                                          "Mensaje: " + e.Message;

                    MessageBox.Show(strErrorMessage, "Northwind FE (DLL)", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    boolFactura = false;

                    return boolFactura;
                }

                var timbradoRequest = new CFDiTimbradoRequest();
                timbradoRequest.CadenaOriginal = cadenaOriginal;
                timbradoRequest.CertificadoDigital = cert;
                timbradoRequest.ComprobanteId = _strComprobanteId;
                // Uses the same FE_FOLIONUM rule as MostrarPrefactura: 0 sends the full folio,
                // anything else sends only its trailing digits without leading zeros.
                timbradoRequest.FolioFactura = Convert.ToInt32(ObtieneDatosParaDataTable("SELECT FE_FOLIONUM FROM tblParametrosGenerales", conexionGlobal).Rows[0][0]) == 0
                    ? _strFolioFactura
                    : ObtieneParteNumericaEnFolio(_strFolioFactura);
                timbradoRequest.RfcEmisor = _strRfcEmisor;
                timbradoRequest.SelloDigital = selloDigital;

                boolFactura = false;
                
                try
                {
                    var credencialesEmisor = CacheFacturacion.CredencialesFactura(conexionGlobal.ConnectionString, conexionGlobal is OleDbConnection ? "System.Data.OleDb" : "System.Data.Odbc");
                    string strUsername = credencialesEmisor.Key;
                    string strPassword = credencialesEmisor.Value;
                    var opRs = new OperationResult();
                    bool boolGenerated = oCFDi.GenerarFactura(timbradoRequest, strUsername, strPassword, ref opRs);
                    boolFactura = boolGenerated;
                    if (boolGenerated)
                    {
                        // Writes the XML and PDF to activeDir and stores the seal and stamp fields
                        // in tblRecibosEnc for this person and period.
                        ActualizaEnTblRecibosEncDesdeBroker(((CFDiTimbradoResponse)opRs), cadenaOriginal, IDPersona, periodo);

                        strRespuestaXML = ((CFDiTimbradoResponse)opRs).Factura.OuterXml;
                        strErrorMessage = "";
                    }
                    else if (opRs.GetType().Name == "ErrorResponse")
                    {
                        MessageBox.Show("La factura no pudo ser generada." + "\r\n" +
                                        "ErrorID: " + ((ErrorResponse)opRs).ErrorID + "\r\n" +
                                        "Mensaje: " + ((ErrorResponse)opRs).Mensaje,
                                        "Northwind FE (DLL)", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        strRespuestaXML = "<EI><INVOICES>" +
                                                "<INVOICE FolioInterno=\"" + _strFolioFactura + "\" TipoDeComprobante=\"\" status=\"-1\" " +
                                                    "folio_fiscal=\"\" serie_fiscal=\"\" error_message=\"Error al comunicarse con el Broker.\" " +
                                                    "sello=\"\" anoAprobacion=\"\" noAprobacion=\"\" noCertificado=\"\" " +
                                                    "cadenaOriginal=\"\" />" +
                                            "</INVOICES></EI>";
                        strErrorMessage = "La factura '" + _strFolioFactura + "' no pudo ser generada." + "\r\n" +
                                        "ErrorID: " + ((ErrorResponse)opRs).ErrorID + "\r\n" +
                                        "Mensaje: " + ((ErrorResponse)opRs).Mensaje;

                        DbConnection conn = conexionAsistencias;
                        conn.Open();
                        DbCommand cmd = conn.CreateCommand();
                        String strComando = ("UPDATE tblRecibosEnc " +
                                                "SET MENSAJE=? WHERE ID_PERSONA = ? AND ID_PERIODO = ?");
                        AgregaParametro(cmd, strErrorMessage);
                        AgregaParametro(cmd, IDPersona);
                        AgregaParametro(cmd, periodo);
                        try
                        {
                            cmd.CommandText = strComando;
                            cmd.ExecuteReader();
                            conn.Close();
                        }
                        catch (Exception e)
                        {
                            MessageBox.Show(e.Message);
                            return false;
                        }



                    }

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Northwind FE (DLL)", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    MessageBox.Show("La información de la factura fue guardada en\r\n",
                                   "Northwind FE (DLL)", MessageBoxButtons.OK, MessageBoxIcon.Information);


                    strRespuestaXML = "<EI><INVOICES>" +
                                            "<INVOICE FolioInterno=\"" + _strFolioFactura + "\" TipoDeComprobante=\"\" status=\"-1\" " +
                                                "folio_fiscal=\"\" serie_fiscal=\"\" error_message=\"Error al comunicarse con el Broker.\" " +
                                                "sello=\"\" anoAprobacion=\"\" noAprobacion=\"\" noCertificado=\"\" " +
                                                "cadenaOriginal=\"\" />" +
                                        "</INVOICES></EI>";
                    strErrorMessage = "La factura '" + _strFolioFactura + "' no pudo ser generada." + "\r\n" +
                                    "ErrorSource: " + ex.Source + "\r\n" +
                                    "Mensaje: " + ex.Message;
                }

                Cursor.Current = Cursors.Default;
            }

            return boolFactura;
        }

        /// <summary>
        /// Stores a stamped payroll receipt. It first writes optional XML and PDF files named after
        /// the folio. It then stores the comprobante's folio, seal and certificate in
        /// tblRecibosEnc. Finally, if a TimbreFiscalDigital node exists, it stores the stamp data
        /// with ESTATUS_CFDI 1. SELLO_SAT is written twice: first with the comprobante's own sello,
        /// then overwritten by the stamp's selloSAT when the stamp node is found.
        /// </summary>
        private bool ActualizaEnTblRecibosEncDesdeBroker(CFDiTimbradoResponse opRes, string strCadenaOriginal, string IDPersona, string periodo)
        {
            
            string xmlNom = opRes.Factura.OuterXml;

            XmlDocument xmlDecode = new XmlDocument();
            xmlDecode.LoadXml(xmlNom);

            XmlNode nodoComprobante;
            nodoComprobante = xmlDecode.SelectSingleNode("//*");

            string factFolio = _strFolioFactura;

            //guarda XML y PDF
            if (!activeDir.Equals(string.Empty))
            {
                // A trailing backslash is appended once, so a path that already ends in \ does not
                // become \\ and a network path keeps its leading \\.
                activeDir = activeDir.TrimEnd('\\') + @"\";

                if (!Directory.Exists(activeDir))
                {
                    Directory.CreateDirectory(activeDir);
                }

                xmlDecode.Save(activeDir + factFolio + ".XML");

                byte[] pdfBytes = opRes.VersionImpresa;
                File.WriteAllBytes(activeDir + factFolio + ".PDF", pdfBytes);
            }

            // The cfdi and tfd prefixes are bound to the namespaces of the stamped XML so the
            // XPath below can reach the stamp node; a prefixed query without this manager would
            // throw.
            XmlNamespaceManager ns = new XmlNamespaceManager(xmlDecode.NameTable);
            ns.AddNamespace("cfdi", @"http://www.sat.gob.mx/cfd/3");
            ns.AddNamespace("tfd", @"http://www.sat.gob.mx/TimbreFiscalDigital");

            string status = "1";
            string folioFiscal = nodoComprobante.Attributes["folio"].Value;
            string mensajeFE = "";
            string selloFE = nodoComprobante.Attributes["sello"].Value;
            string noCertificado = nodoComprobante.Attributes["noCertificado"].Value;

            DbConnection oConn = conexionAsistencias;
            // conexionAsistencias is opened explicitly here, closed after the first update, and
            // reopened for the second one.
            oConn.Open();
            DbCommand oCmd = oConn.CreateCommand();
            string sentencia = "UPDATE tblRecibosEnc SET FOLIO_FISCAL=?,NO_CERTIFICADO=?,SELLO_SAT=?,MENSAJE=? WHERE ID_PERSONA = ? AND ID_PERIODO = ?";
            AgregaParametro(oCmd, folioFiscal);
            AgregaParametro(oCmd, noCertificado);
            AgregaParametro(oCmd, selloFE);
            AgregaParametro(oCmd, mensajeFE);
            AgregaParametro(oCmd, IDPersona);
            AgregaParametro(oCmd, periodo);
            try
            {
                oCmd.CommandText = sentencia;
                oCmd.ExecuteReader();
                oConn.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return false;
            }

            var nodoTimbre = xmlDecode.SelectSingleNode("//cfdi:Comprobante/cfdi:Complemento/tfd:TimbreFiscalDigital", ns);

             if (nodoTimbre != null)
             {

                string strTFD_UUID = nodoTimbre.Attributes["UUID"].Value;
                string strTFD_FechaTimbrado = nodoTimbre.Attributes["FechaTimbrado"].Value;
                string strTFD_SelloSAT = nodoTimbre.Attributes["selloSAT"].Value;
                string strTFD_NoCertSAT = nodoTimbre.Attributes["noCertificadoSAT"].Value;

                // status is placed into the SQL text as the literal 1; every other value is bound.
                sentencia = "UPDATE tblRecibosEnc SET FECHA_TIMBRADO=?,TIMBRE_UUID=?,SELLO_SAT=?,CERTIFICADO_SAT=?,ESTATUS_CFDI=" + status +
                            ", MENSAJE=? WHERE ID_PERSONA = ? AND ID_PERIODO = ?";
                oCmd.Parameters.Clear();
                AgregaParametro(oCmd, strTFD_FechaTimbrado);
                AgregaParametro(oCmd, strTFD_UUID);
                AgregaParametro(oCmd, strTFD_SelloSAT);
                AgregaParametro(oCmd, strTFD_NoCertSAT);
                AgregaParametro(oCmd, mensajeFE);
                AgregaParametro(oCmd, IDPersona);
                AgregaParametro(oCmd, periodo);
                
                oConn.Open();
                try
                {
                    oCmd.CommandText = sentencia;
                    oCmd.ExecuteNonQuery();
                    oConn.Close();
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                    return false;
                }
             }
            return true;
        }
		
		/// <summary>
		/// Reverses a string recursively, one character per call, so "ab%" becomes "%ba". Recursion
		/// depth equals the length of the string, and each level copies the rest of it.
		/// </summary>
		public static string ReverseString(string str)
		{
			return str.Length <= 1 ? str : ReverseString(str.Substring(1)) + str[0];
		}

        /// <summary>
        /// Builds the CFDi request for an invoice ("01"), a return ("04") or a charge/credit
        /// document (any other code). The header query aliases each table's columns to one shape,
        /// so the code after it reads TOT_DOC, SUB_DOC, DES_CLI or IMPORTE_CRED whatever the
        /// source. Lines become Conceptos, taxes are gathered per tax code or read from
        /// tblFacturasServ, and then receiver, currency, payment method, account, place of issue
        /// and sales-note references are added. The early exits set strErrorMessage and return a
        /// request without issuer or receiver.
        /// </summary>
        private CFDiRequestV2 GeneraFactura_PACIFIC(string strEmpresaDSN, string strFacturaFolio, 
                                                    string strTipoDocto, string strEmails, bool bRevisaFacturasPendientes,
                                                    bool bDescuentoDesglosado)
        {
            DataTable dtFacturaEnc, dtCatMonedas, dtCatEmpresa, dtCatCliente, dtClibredeuda, dtTipoDoc, dtCorreos;

            Dictionary<int, decimal> diccionarioImpuestos = new Dictionary<int, decimal>();

            var CFDiReq = new CFDiRequestV2();


            // Obtenemos los encabezados de la factura o documento
            switch (strTipoDocto)
            {
                case "01":
                    dtFacturaEnc = ObtieneDatosParaDataTable(
                        "SELECT COD_CLI, TOT_DOC, SUB_DOC, DES_CLI, IMPORTE_CRED, FEC_VENC, FEC_FAC, HORA_FAC, COD_EMPRESA, CREDITO, NOTA, IMPTO_INT FROM tblFacturasEnc " +
                        "WHERE FOLIO_FAC = ?", conexionGlobal, strFacturaFolio);
                    break;
                case "04":
                    dtFacturaEnc = ObtieneDatosParaDataTable(
                       "SELECT COD_CLI, TOT_DEV AS TOT_DOC, SUB_DEV + IMPTO_INT AS SUB_DOC, 0.00 AS DES_CLI, 0.00 AS IMPORTE_CRED, '' AS FEC_VENC, FEC_REG AS FEC_FAC, HORA_REG AS HORA_FAC, 1 AS COD_EMPRESA,IVA_DEV AS IVA_DOC, 0 AS CREDITO, NOTA, 0 AS IMPTO_INT FROM tblEncDevolucion " +
                       "WHERE FOL_DEV = ?", conexionGlobal, strFacturaFolio);
                    break;
                default:
                    dtFacturaEnc = ObtieneDatosParaDataTable(
                        "SELECT COD_CLI, IMP_DOC AS TOT_DOC, IMP_DOC - IVA_DOC AS SUB_DOC, 0.00 AS DES_CLI, 0.00 AS IMPORTE_CRED, '' AS FEC_VENC, FEC_DOC AS FEC_FAC, HORA_DOC AS HORA_FAC, 1 AS COD_EMPRESA, IVA_DOC, 0 AS CREDITO, NOTA, 0 AS IMPTO_INT FROM tblEncCargosAbonos " +
                        "WHERE FOL_GRL = ?", conexionGlobal, strFacturaFolio.Trim());
                    break;
            }

            if (strTipoDocto.Length > 1)
            {
                // Removes the leading zero, so from here on the type is "1", "2", "3" or "4".
                strTipoDocto = strTipoDocto.Remove(0, 1);
            }


            if (dtFacturaEnc.Rows.Count == 0)
            {
                strRespuestaXML = "";
                strErrorMessage = "No hay registros en folio: " + strFacturaFolio; ;
                return CFDiReq;
            }

            decimal sumaRenglones = 0;

            Cursor.Current = Cursors.WaitCursor; 
            var resultadosConteoServicios = ObtieneDatosParaDataTable("SELECT COUNT(*) AS EXISTE FROM tblFacturasServ WHERE FOLIO_FAC = ?", conexionGlobal, strFacturaFolio);
            // A document with any row in tblFacturasServ takes its taxes and payment method from
            // that table instead of from the line tax codes. Convert.ToBoolean makes any non-zero
            // count true. The count is looked up by folio for every document type.
            bool factConServ = Convert.ToBoolean(Convert.ToInt32(resultadosConteoServicios.Rows[0][0]));
            if (Convert.ToInt32(ObtieneDatosParaDataTable("SELECT FE_FOLIONUM FROM tblParametrosGenerales", conexionGlobal).Rows[0][0]) == 0)
            {
                CFDiReq.Folio = strFacturaFolio;
            }
            else
            {
                CFDiReq.Folio = ObtieneParteNumericaEnFolio(strFacturaFolio);
            }
            string strSentencia;
            Random randomize = new Random();
            int porcentaje = -1;
            try
            {
                string sentencia = "SELECT FE_VENCERT FROM tblParametrosGenerales;";
                DateTime fechaVencimiento = Convert.ToDateTime(ObtieneDatosParaDataTable(sentencia, conexionGlobal).Rows[0]["FE_VENCERT"]);
                TimeSpan difSpan = fechaVencimiento - DateTime.Now;
                int diasDifVencimiento = Convert.ToInt32(difSpan.TotalDays);
                // The expiry warning is shown at random, with odds that depend on the days left.
                // Under 15 days it always shows, because Next(0, 100) yields 0 to 99. From 15 to
                // 29 it shows when the draw is at most 50 (51 of 100 values), and from 30 to 44
                // when it is at most 25 (26 of 100). At 45 or more porcentaje stays -1. A past
                // date gives negative days and always warns. The days are TotalDays rounded by
                // Convert.ToInt32.
                if (diasDifVencimiento < 15)
                {
                    porcentaje = 100;
                }
                else
                {
                    if (diasDifVencimiento < 30)
                    {
                        porcentaje = 50;
                    }
                    else
                    {
                        if (diasDifVencimiento < 45)
                        {
                            porcentaje = 25;
                        }
                    }
                }
                if ((porcentaje > 0) && (randomize.Next(0, 100) <= porcentaje))
                {
                    MessageBox.Show("Faltan " + diasDifVencimiento + " días para el vencimiento de su certificado.");
                }
            }
            catch (Exception e)
            {
                // If FE_VENCERT cannot be read or converted, the request is returned without
                // conceptos, issuer or receiver, and strErrorMessage explains why.
                MessageBox.Show(e.Message);
                strRespuestaXML = "";
                strErrorMessage = "Error de fecha en vencimiento de Certificado. " + strFacturaFolio;
                return CFDiReq; ;
            }

            CFDiReq.PreComprobante = true;

            switch (strTipoDocto)
            {
                case "1":
                    // Types 2 and 4 both map to egreso. A code not listed here leaves
                    // TipoDeComprobante at the enum's default value.
                    CFDiReq.TipoDeComprobante = TipoComprobante.ingreso;
                    break;
                case "2":
                    CFDiReq.TipoDeComprobante = TipoComprobante.egreso;
                    break;
                case "3":
                    CFDiReq.TipoDeComprobante = TipoComprobante.traslado;
                    break;
                case "4":
                    CFDiReq.TipoDeComprobante = TipoComprobante.egreso;
                    break;
            }

            // The series comes from COD_CON in tblFacturasEnc for every document type. "FACT", an
            // empty value, or no row at all (consulta returns "") all become "unica".
            strSentencia = consulta("SELECT COD_CON FROM tblFacturasEnc WHERE FOLIO_FAC = ?", strFacturaFolio);
            CFDiReq.Serie = strSentencia == "FACT" ? "unica" : strSentencia;
            CFDiReq.Serie = CFDiReq.Serie == "" ? "unica" : CFDiReq.Serie;

            strSentencia = "";
            
            // A zero credit amount gives a single payment and "A 0 DIAS". Otherwise the terms are
            // the days between FEC_VENC and FEC_FAC, so a due date 30 days after the invoice date
            // gives "A 30 DIAS". Return and charge/credit headers alias IMPORTE_CRED to 0.00, so
            // they always take the first case.
            if (Convert.ToDecimal(dtFacturaEnc.Rows[0]["IMPORTE_CRED"].ToString()) == 0)
            {
                CFDiReq.FormaDePago = FormaPago.pagoEnUnaSolaExhibicion;
            }
            else
            {
                CFDiReq.FormaDePago = FormaPago.pagoEnParcialidadesODiferido;
            }

            strSentencia = "";
            if (Convert.ToDecimal(dtFacturaEnc.Rows[0]["IMPORTE_CRED"].ToString()) == 0)
            {
                CFDiReq.CondicionesDePago = "A 0 DIAS";
            }
            else
            {
                DateTime fechaA = Convert.ToDateTime(dtFacturaEnc.Rows[0]["FEC_VENC"].ToString()).Date;
                DateTime fechaB = Convert.ToDateTime(dtFacturaEnc.Rows[0]["FEC_FAC"].ToString()).Date;
                CFDiReq.CondicionesDePago = "A " + (fechaA - fechaB).Days.ToString() + " DIAS";
            }

            var descuento = new Descuento();
            descuento.TotalDescuento = 0;
            descuento.MotivoDescuento = "DESCUENTO";

            CFDiReq.TotalFacturar = Convert.ToDecimal(dtFacturaEnc.Rows[0]["TOT_DOC"].ToString());

            string strRfcEmisor = string.Empty;

            strRfcEmisor = string.Empty;
            string strRfcReceptor = string.Empty;
            bool boolFacturaGlobal = false;
            int cont = 0;
            int totArt = 0;
            decimal valorUnitario = 0;

            //Las de ventas
            if (strTipoDocto == "1")
            {
                strSentencia = "";
                string descUnd = consulta("SELECT FE_DESCUND FROM tblParametrosGenerales");
                strSentencia = "SELECT tblCatClientes.RFC_CLI FROM tblCatClientes WHERE COD_CLI = ?";
                DataTable dtRFC_CLI = ObtieneDatosParaDataTable(strSentencia, conexionGlobal, dtFacturaEnc.Rows[0]["COD_CLI"].ToString());
                strRfcReceptor = dtRFC_CLI.Rows[0]["RFC_CLI"].ToString().Replace(" ", "").Replace("-", "").Replace("_", "");
                strSentencia = "SELECT COUNT(*) AS Contador FROM tblFacturasRen WHERE FOLIO_FAC=? AND COD1_ART = 'VTADIA'";
                cont = Convert.ToInt32(ObtieneDatosParaDataTable(strSentencia, conexionGlobal, strFacturaFolio).Rows[0]["Contador"].ToString());
                strSentencia = "SELECT COUNT(*) AS Contador FROM tblFacturasRen WHERE FOLIO_FAC=?";
                totArt = Convert.ToInt32(ObtieneDatosParaDataTable(strSentencia, conexionGlobal, strFacturaFolio).Rows[0]["Contador"].ToString());
                // A global invoice is one where the receiver RFC equals the fixed literal and
                // every line is the article VTADIA; cont counts those lines and totArt counts all
                // lines. Its lines are then grouped by the two tax codes. totArt becomes the
                // number of groups, and cont restarts at 0 so the loop below can recognise the
                // last group.
                if ((strRfcReceptor == "XAXX010101000") && (cont == totArt))
                {
                    boolFacturaGlobal = true;
                    cont = 0;

                    // The grouped query supplies the constants NUM_LOT '' and UND_CFDI '0', so
                    // grouped lines get no lot text and the unit "No Aplica".
                    dtClibredeuda = ObtieneDatosParaDataTable("SELECT tblFacturasRen.FOLIO_FAC, tblFacturasRen.COD1_ART, SUM(tblFacturasRen.CAN_ART) AS CAN_ART, SUM(tblFacturasRen.IMP_SINDESC) AS IMP_SINDESC, SUM(tblFacturasRen.PCIO_VEN) AS PCIO_VEN, 'N/A' AS COD_UND, tblFacturasRen.POR_DES, tblFacturasRen.IMP1_ART AS IMP1_ART, tblFacturasRen.IMP2_ART AS IMP2_ART, tblFacturasRen.EQV_UND, tblFacturasRen.DECTO_ADI, tblFacturasRen.COD_MON, SUM(tblFacturasRen.IMP1_REG) AS IMP1_REG, SUM(tblFacturasRen.IMP2_REG) AS IMP2_REG, tblFacturasRen.COD1_IMP, tblFacturasRen.COD2_IMP, SUM(tblFacturasRen.IMPTO_IMP) AS IMPTO_IMP, tblFacturasRen.TIP_CAM, tblFacturasRen.NUM_MOV, tblFacturasRen.DCTO_GRAL, SUM(tblFacturasRen.PCIO_UNI) AS PCIO_UNI, '' AS NUM_LOT, FEC_CAD, tblCatArticulos.DES2_ART as DES1_ART, '0' AS UND_CFDI, 'No Aplica' AS DES_UND FROM (tblFacturasRen INNER JOIN tblCatArticulos ON tblFacturasRen.COD1_ART = tblCatArticulos.COD1_ART) WHERE FOLIO_FAC=? GROUP BY FOLIO_FAC, tblFacturasRen.COD1_IMP, tblFacturasRen.COD2_IMP;", conexionGlobal, strFacturaFolio);
                    totArt = dtClibredeuda.Rows.Count;
                }
                else
                {
                    // One concept per tblFacturasRen row. The inner joins with articles and units
                    // leave out any row whose article or unit is missing from those catalogues.
                    dtClibredeuda = ObtieneDatosParaDataTable(" SELECT tblFacturasRen.* ,tblCatArticulos.DES1_ART AS DES1_ART, tblCatArticulos.UND_CFDI, tblCatUnidades.DES_UND FROM (tblFacturasRen INNER JOIN tblCatArticulos ON tblFacturasRen.COD1_ART = tblCatArticulos.COD1_ART) INNER JOIN tblCatUnidades ON tblFacturasRen.COD_UND = tblCatUnidades.COD_UND WHERE FOLIO_FAC=?", conexionGlobal, strFacturaFolio);
                }
                strSentencia = "SELECT * FROM tblPedimentosVtas WHERE folio = ? AND TIPO = 'FACT'";
                DataTable dtAduana = ObtieneDatosParaDataTable(strSentencia, conexionGlobal, strFacturaFolio);
                List<Concepto> conceptos = new List<Concepto>();

                foreach (DataRow row in dtClibredeuda.Rows)
                {
                    cont++;
                    
                    var concepto = new Concepto();
                    string unidad = "";

                    try
                    {
                        unidad = row["UND_CFDI"].ToString();
                        
                        if (bDescuentoDesglosado)
                        {
                            // With the discount itemised, the unit price is restored to its value
                            // before the general discount. PCIO_VEN 90 with DCTO_GRAL 10 gives 90
                            // / 90 × 100 = 100, and the amount is the undiscounted IMP_SINDESC. A
                            // 100% discount would divide by zero, so in that case the price is
                            // used as it is.
                            if ((100 - Convert.ToDecimal(row["DCTO_GRAL"])) != 0)
                            {
                                valorUnitario = (Convert.ToDecimal(row["PCIO_VEN"])) / (100 - Convert.ToDecimal(row["DCTO_GRAL"])) * 100;
                            }
                            else
                            {
                                valorUnitario = Convert.ToDecimal(row["PCIO_VEN"]);
                            }
                            concepto.Importe = Convert.ToDecimal(row["IMP_SINDESC"]);
                        }
                        else
                        {
                            valorUnitario = Convert.ToDecimal(row["PCIO_VEN"]);
                            // Without itemisation, price times quantity is rounded to two decimals
                            // through double arithmetic, so 12.50 × 4 gives 50.00.
                            concepto.Importe = Convert.ToDecimal(Math.Round((double)valorUnitario * Convert.ToDouble(row["CAN_ART"]), 2));
                        }
                        concepto.ValorUnitario = valorUnitario;
                        sumaRenglones += Math.Round(concepto.Importe, 2);
                    }
                    catch (Exception e)
                    {
                        // A conversion error is only shown; the loop continues with whatever
                        // values were set so far.
                        MessageBox.Show(e.Message);
                    }

                    // A zero amount, for example from a zero IMP_SINDESC, is recomputed as unit
                    // price times quantity, without rounding.
                    if (concepto.Importe == 0)
                    {
                        sumaRenglones += valorUnitario * Convert.ToDecimal(row["CAN_ART"]);
                        concepto.Importe = valorUnitario * Convert.ToDecimal(row["CAN_ART"]);
                    }

                    // An override description from tblFEDescripciones is used only when exactly
                    // one row matches the folio, article and movement number. NUM_MOV is placed
                    // into the SQL text; the other two values are bound.
                    strSentencia = "SELECT DESC_ART FROM tblFEDescripciones WHERE FOLIO = ? AND COD_ART = ? AND NUM_MOV = " + row["NUM_MOV"].ToString();
                    DataTable dtDescripcionesTmp = ObtieneDatosParaDataTable(strSentencia, conexionGlobal, strFacturaFolio, row["COD1_ART"].ToString());

                    if(dtDescripcionesTmp.Rows.Count.Equals(1))
                    {
                        concepto.Descripcion = dtDescripcionesTmp.Rows[0]["DESC_ART"].ToString();
                    }
                    else
                    {
                        concepto.Descripcion = row["DES1_ART"].ToString();

                        if (row["NUM_LOT"].ToString() != string.Empty)
                        {
                            concepto.Descripcion = concepto.Descripcion + " -- No. Lote: "
                                + row["NUM_LOT"].ToString();
                        }

                        // Lot and expiry are appended only to catalogue descriptions. Dates up to
                        // 1800-01-01 count as no date. The expiry is formatted dd/MMM/yyyy with
                        // the current culture's month abbreviation.
                        if (row["FEC_CAD"].ToString() != string.Empty && Convert.ToDateTime(row["FEC_CAD"]) > Convert.ToDateTime("1800-01-01"))
                        {
                            concepto.Descripcion = concepto.Descripcion + " -- Fecha de caducidad: " +
                                                string.Format("{0:dd/MMM/yyyy}", row["FEC_CAD"]);
                        }
                    }
                    if (boolFacturaGlobal && (cont == totArt))
                    {
						string concepTemporal = concepto.Descripcion;
						
						// For a single-group global invoice, everything from the first word
						// containing '%' to the end is cut off. Each pass over the reversed text
						// drops from its start up to the space that precedes the last '%' word of
						// the original. "VENTA DIA IVA 16%" ends as "VENTA DIA IVA ". A '%' inside
						// the first word has no space before it, and Substring(-1) then throws.
						if(totArt == 1)
							{
                                string concepTmp = ReverseString(concepTemporal);

                                while (concepTmp.IndexOf('%') > -1)
                                {
                                    int comPorc = concepTmp.IndexOf('%');
                                    int comSpa = concepTmp.IndexOf(' ', comPorc);
                                    concepTmp = concepTmp.Substring(comSpa);
                                }
                                concepTemporal = ReverseString(concepTmp);
							}
						
                        concepto.Descripcion = concepTemporal;
                        // The header note and each linked sales note, in the form "FOLIO($total
                        // $subtotal $iva)", are appended to the last concept.
                        // GeneraFactura_PACIFIC skips the NotaDeVentas list for global invoices
                        // because these references are already here.
                        concepto.Descripcion = concepto.Descripcion + System.Environment.NewLine + dtFacturaEnc.Rows[0]["NOTA"].ToString();

                        strSentencia = "SELECT REF_DOC AS FOLIO_NV, ROUND(TOT_DOC,2) AS TOT_DOC, ROUND(SUB_DOC+IMPTO_INT,2) AS SUB_DOC, ROUND(IVA_DOC,2) AS IVA_DOC FROM tblGralVentas INNER JOIN tblNotasPorFactura ON tblGralVentas.REF_DOC = tblNotasPorFactura.FOLIO_NV WHERE tblNotasPorFactura.FOLIO_FACT = ?;";
                        DataTable dtFacturasNVs = ObtieneDatosParaDataTable(strSentencia, conexionGlobal, strFacturaFolio);
                        foreach (DataRow drFacNVs in dtFacturasNVs.Rows)
                        {
                            concepto.Descripcion = concepto.Descripcion + " " + 
                                                    drFacNVs["FOLIO_NV"].ToString() + "($" +
                                                    drFacNVs["TOT_DOC"].ToString() + " $" +
                                                    drFacNVs["SUB_DOC"].ToString() + " $" +
                                                    drFacNVs["IVA_DOC"].ToString() + ")";
                        }

                        // Collapsing double spaces matters because ValidaMensaje rejects any
                        // description containing two consecutive spaces. Four spaces shrink to two
                        // on the first pass and to one on the second.
                        while( concepto.Descripcion.Contains("  "))
                        {
                            concepto.Descripcion = concepto.Descripcion.Replace("  ", " ");
                        }
                    }


                    // UND_CFDI "0" gives the unit text "No Aplica". Otherwise FE_DESCUND "1"
                    // chooses the unit description, and any other value the unit code. An
                    // equivalence other than 1 is appended rounded, so "CAJA" with EQV_UND 12
                    // becomes "CAJA (12)". Math.Round on a decimal sends halves to the even value,
                    // so 2.5 shows as 2.
                    if (unidad.Equals("0"))
                    {
                        concepto.Unidad = "No Aplica";
                    }
                    else
                    {
                        if (descUnd.Equals("1"))
                        {
                            concepto.Unidad = row["DES_UND"].ToString();
                        }
                        else
                        {
                            concepto.Unidad = row["COD_UND"].ToString();
                        }

                        if (Convert.ToDecimal(row["EQV_UND"]) != 1)
                        {
                            concepto.Unidad = concepto.Unidad + " (" + Math.Round(Convert.ToDecimal(row["EQV_UND"])) + ")";

                        }
                    }

                    concepto.Cantidad = Convert.ToDecimal(row["CAN_ART"].ToString());

                    strSentencia = "SELECT COD_BARRAS FROM tblUndCosPreArt WHERE COD1_ART = ? AND COD_UND = ?";
                    DataTable dtCodBarras = ObtieneDatosParaDataTable(strSentencia, conexionGlobal, row["COD1_ART"].ToString(), row["COD_UND"].ToString());
                    // The barcode for the article and unit becomes the key when found and
                    // non-empty; otherwise the article code is used. A NULL barcode is not equal
                    // to string.Empty, so it becomes an empty key, which ValidaMensaje then
                    // rejects.
                    concepto.Clave = dtCodBarras.Rows.Count.Equals(0) || dtCodBarras.Rows[0][0].Equals(string.Empty)
                        ? row["COD1_ART"].ToString()
                        : dtCodBarras.Rows[0]["COD_BARRAS"].ToString();

                    // Price with the first tax only: 100 at IMP1_ART 16 gives 100 + 16 = 116.
                    concepto.ValorUnitarioConImpuesto = concepto.ValorUnitario + (concepto.ValorUnitario * (Convert.ToDecimal(row["IMP1_ART"]) / 100));

                    concepto.Descuento = Convert.ToDecimal(row["POR_DES"]);
                    // The general discount in money is added line by line: an amount of 250 with
                    // DCTO_GRAL 10 adds 25 to TotalDescuento.
                    descuento.TotalDescuento += concepto.Importe * (Convert.ToDecimal(row["DCTO_GRAL"]) / 100);

                    // Tax amounts are summed per tax code across lines: code 3 with 16 and code 3
                    // with 8 give {3: 24}. The first code is always recorded, even at zero. The
                    // second is recorded only when its rate IMP2_ART is positive.
                    int COD1_IMP = Convert.ToInt32(row["COD1_IMP"].ToString());
                    if (!diccionarioImpuestos.ContainsKey(COD1_IMP))
                    {
                        diccionarioImpuestos.Add(COD1_IMP, Convert.ToDecimal(row["IMP1_REG"]));
                    }
                    else
                    {
                        diccionarioImpuestos[COD1_IMP] = diccionarioImpuestos[COD1_IMP] + Convert.ToDecimal(row["IMP1_REG"]);
                    }

                    int COD2_IMP = Convert.ToInt32(row["COD2_IMP"].ToString());
                    if (!diccionarioImpuestos.ContainsKey(COD2_IMP))
                    {
                        if (Convert.ToDecimal(row["IMP2_ART"]) > 0)
                        {
                            diccionarioImpuestos.Add(COD2_IMP, Convert.ToDecimal(row["IMP2_REG"]));
                        }
                    }
                    else
                    {
                        if (Convert.ToDecimal(row["IMP2_ART"]) > 0)
                        {
                            diccionarioImpuestos[COD2_IMP] = diccionarioImpuestos[COD2_IMP] + Convert.ToDecimal(row["IMP2_REG"]);
                        }
                    }

                    // A tax flagged INTEGRA_IMP = 1 is folded into the line: IMP1_REG 8 on a
                    // quantity of 4 adds 2 to both unit prices and 8 to the amount. The
                    // non-service tax loop below leaves such taxes out of the transferred list, so
                    // they are not counted twice. CAN_ART must not be zero here. The code is
                    // placed into the SQL text.
                    var resultado1 = ObtieneDatosParaDataTable("SELECT COUNT(*) FROM tblImpuestos WHERE COD_IMP = " + COD1_IMP + " AND INTEGRA_IMP = 1;", conexionGlobal);
                    if (Convert.ToInt32(resultado1.Rows[0][0].ToString()) > 0)
                    {
                        concepto.ValorUnitario = concepto.ValorUnitario + Convert.ToDecimal(row["IMP1_REG"].ToString()) / Convert.ToDecimal(row["CAN_ART"]);
                        concepto.ValorUnitarioConImpuesto = concepto.ValorUnitarioConImpuesto + Convert.ToDecimal(row["IMP1_REG"].ToString()) / Convert.ToDecimal(row["CAN_ART"]);
                        concepto.Importe = concepto.Importe + Convert.ToDecimal(row["IMP1_REG"].ToString());
                    }

                    var resultado2 = ObtieneDatosParaDataTable("SELECT COUNT(*) FROM tblImpuestos WHERE COD_IMP = " + COD2_IMP + " AND INTEGRA_IMP = 1;", conexionGlobal);
                    if (Convert.ToInt32(resultado2.Rows[0][0].ToString()) > 0)
                    {
                        concepto.ValorUnitario = concepto.ValorUnitario + Convert.ToDecimal(row["IMP2_REG"].ToString()) / Convert.ToDecimal(row["CAN_ART"]);
                        concepto.ValorUnitarioConImpuesto = concepto.ValorUnitarioConImpuesto + Convert.ToDecimal(row["IMP2_REG"].ToString()) / Convert.ToDecimal(row["CAN_ART"]);
                        concepto.Importe = concepto.Importe + Convert.ToDecimal(row["IMP2_REG"].ToString());
                    }

                    // Se anexa la información aduanal
                    var registros = from aduana in dtAduana.AsEnumerable()
                                    where aduana.Field<string>("COD1_ART") == row["COD1_ART"].ToString()
                                    && aduana.Field<int>("NUM_MOV") == Convert.ToInt32(row["NUM_MOV"])
                                    select aduana;

                    // Customs data are the TIPO 'FACT' pedimento rows with the same article and
                    // movement number. Field<int> requires NUM_MOV to come back as an integer
                    // column. An empty list is assigned when nothing matches, so ValidaRequest
                    // iterates over nothing.
                    var informacionAduanal = new List<InformacionAduanal>();
                    if (registros.Count() > 0)
                    {
                        var detalles = registros.CopyToDataTable();
                        foreach (DataRow markerRow in detalles.Rows)
                        {
                            var detalleAduana = new InformacionAduanal();
                            detalleAduana.FechaPedimento = Convert.ToDateTime(markerRow["FECHA"].ToString()).Date;
                            detalleAduana.NombreAduana = markerRow["ADUANA"].ToString();
                            detalleAduana.NumeroPedimento = markerRow["PEDIMENTO"].ToString();

                            informacionAduanal.Add(detalleAduana);
                        }
                    }
                    concepto.InformacionDeAduana = informacionAduanal;
					
                    conceptos.Add(concepto);
                }
                CFDiReq.Conceptos = conceptos;
            }
            else
            {
                var conceptos = new List<Concepto>();
                // For return lines, PCIO_NETO is divided by CAN_DEV, so it is used as the line
                // total: 300 over 3 units gives a unit price of 100 and an amount of 300. Only the
                // description override, the unit text and the tax accumulation of the sales branch
                // apply. There is no lot text, barcode key, integrated tax or customs data.
                if (strTipoDocto == "4")
                {
                    strSentencia = "";
                    string descUnd = consulta("SELECT FE_DESCUND FROM tblParametrosGenerales");
                    dtClibredeuda = ObtieneDatosParaDataTable(" SELECT tblRenDevolucion.* ,tblCatArticulos.DES1_ART, tblCatArticulos.UND_CFDI, tblCatUnidades.DES_UND FROM (tblRenDevolucion INNER JOIN tblCatArticulos ON tblRenDevolucion.COD1_ART = tblCatArticulos.COD1_ART) INNER JOIN tblCatUnidades ON tblRenDevolucion.COD_UND = tblCatUnidades.COD_UND WHERE FOL_DEV=?", conexionGlobal, strFacturaFolio);

                    foreach (DataRow row in dtClibredeuda.Rows)
                    {
                        var unidad = row["UND_CFDI"].ToString();
                        var concepto = new Concepto();

                        valorUnitario = Convert.ToDecimal(row["PCIO_NETO"]) / Convert.ToDecimal(row["CAN_DEV"]);
                        concepto.ValorUnitario = valorUnitario;
                        sumaRenglones += valorUnitario * Convert.ToDecimal(row["CAN_DEV"]);
                        concepto.Importe = valorUnitario * Convert.ToDecimal(row["CAN_DEV"]);

                        strSentencia = "SELECT DESC_ART FROM tblFEDescripciones WHERE FOLIO = ? AND COD_ART = ? AND NUM_MOV = " + row["NUM_MOV"].ToString();
                        DataTable dtDescripcionesTmp = ObtieneDatosParaDataTable(strSentencia, conexionGlobal, strFacturaFolio, row["COD1_ART"].ToString());

                        if (dtDescripcionesTmp.Rows.Count.Equals(1))
                        {
                            concepto.Descripcion = dtDescripcionesTmp.Rows[0]["DESC_ART"].ToString();
                        }
                        else
                        {
                            concepto.Descripcion = row["DES1_ART"].ToString();
                        }

                        if (unidad.Equals("0"))
                        {
                            concepto.Unidad = "No Aplica";
                        }
                        else
                        {
                            if (descUnd.Equals("1"))
                            {
                                concepto.Unidad = row["DES_UND"].ToString();
                            }
                            else
                            {
                                concepto.Unidad = row["COD_UND"].ToString();
                            }

                            if (Convert.ToDecimal(row["EQV_UND"]) != 1)
                            {
                                concepto.Unidad = concepto.Unidad + " (" + Math.Round(Convert.ToDecimal(row["EQV_UND"])) + ")";
                            }
                        }

                        concepto.Cantidad = Convert.ToDecimal(row["CAN_DEV"].ToString());

                        concepto.Clave = row["COD1_ART"].ToString();

                        int COD1_IMP = Convert.ToInt32(row["COD1_IMP"].ToString());
                        if (!diccionarioImpuestos.ContainsKey(COD1_IMP))
                        {
                            diccionarioImpuestos.Add(COD1_IMP, Convert.ToDecimal(row["IMP1_REG"]));
                        }
                        else
                        {
                            diccionarioImpuestos[COD1_IMP] = diccionarioImpuestos[COD1_IMP] + Convert.ToDecimal(row["IMP1_REG"]);
                        }

                        int COD2_IMP = Convert.ToInt32(row["COD2_IMP"].ToString());
                        if (!diccionarioImpuestos.ContainsKey(COD2_IMP))
                        {
                            if (Convert.ToDecimal(row["IMP2_ART"]) > 0)
                            {
                                diccionarioImpuestos.Add(COD2_IMP, Convert.ToDecimal(row["IMP2_REG"]));
                            }
                        }
                        else
                        {
                            if (Convert.ToDecimal(row["IMP2_ART"]) > 0)
                            {
                                diccionarioImpuestos[COD2_IMP] = diccionarioImpuestos[COD2_IMP] + Convert.ToDecimal(row["IMP2_REG"]);
                            }
                        }

                        conceptos.Add(concepto);
                    }

                    CFDiReq.Conceptos = conceptos;
                }
                else
                {
                    dtClibredeuda = ObtieneDatosParaDataTable("SELECT * FROM tblRenCargosAbonos WHERE FOL_GRL = ?", conexionGlobal, strFacturaFolio);
                    // A charge/credit document without detail rows becomes one concept for its
                    // header subtotal (IMP_DOC minus IVA_DOC). Its description is the concept
                    // name, and its key and unit are fixed.
                    if (dtClibredeuda.Rows.Count == 0)
                    {
                        var concepto = new Concepto();
                        valorUnitario = Convert.ToDecimal(dtFacturaEnc.Rows[0]["SUB_DOC"].ToString());
                        concepto.ValorUnitario = valorUnitario;
                        sumaRenglones += valorUnitario;
                        concepto.Importe = valorUnitario;
                        concepto.Descripcion = consulta("SELECT DES_CON FROM tblConceptos INNER JOIN tblEncCargosAbonos on tblConceptos.COD_CON = tblEncCargosAbonos.COD_CON WHERE tblEncCargosAbonos.FOL_GRL=?", strFacturaFolio);
                        concepto.Unidad = "PZA";
                        concepto.Cantidad = 1;
                        concepto.Clave = "0";
                        conceptos.Add(concepto);
                    }
                    else
                    {
                        foreach (DataRow row in dtClibredeuda.Rows)
                        {
                            var concepto = new Concepto();
                            // Each detail row's amount has its share of the header VAT subtracted,
                            // in proportion to the document total.
                            concepto.Importe = Convert.ToDecimal(row["IMP_DOC"].ToString()) - Math.Round(Convert.ToDecimal(dtFacturaEnc.Rows[0]["IVA_DOC"]) * Convert.ToDecimal(row["IMP_DOC"]) / Convert.ToDecimal(dtFacturaEnc.Rows[0]["TOT_DOC"]), 2);
                            concepto.ValorUnitario = concepto.Importe;
                            concepto.Descripcion = row["CON_CEP"].ToString() + " - " + row["CON_GRL"].ToString();
                            concepto.Unidad = "PZA";
                            concepto.Cantidad = 1;
                            concepto.Clave = "0";
                            conceptos.Add(concepto);
                            sumaRenglones += concepto.Importe;
                        }
                    }
                }
                CFDiReq.Conceptos = conceptos;
            }
            // The discount block is sent only when itemised discounts are requested and the
            // accumulated total is positive.
            if (descuento.TotalDescuento > 0)
            {
                if (bDescuentoDesglosado)
                {
                    CFDiReq.InformacionDeDescuento = descuento;
                }
            }

            if (bDescuentoDesglosado)
            {
                // With itemised discounts the subtotal adds the header discount back: SUB_DOC 900
                // + DES_CLI 100 + IMPTO_INT 0 = 1000. Return and charge/credit headers alias
                // DES_CLI and IMPTO_INT to 0. The return's SUB_DOC already includes IMPTO_INT.
                CFDiReq.SubTotal = Convert.ToDecimal(dtFacturaEnc.Rows[0]["SUB_DOC"]) + Convert.ToDecimal(dtFacturaEnc.Rows[0]["DES_CLI"]) + Convert.ToDecimal(dtFacturaEnc.Rows[0]["IMPTO_INT"]);
            }
            else
            {
                CFDiReq.SubTotal = Convert.ToDecimal(dtFacturaEnc.Rows[0]["SUB_DOC"])  +  Convert.ToDecimal(dtFacturaEnc.Rows[0]["IMPTO_INT"]);
            }

            strSentencia = "";
            // The issuer comes from CacheFacturacion for the header's company. Return and
            // charge/credit headers alias COD_EMPRESA to 1.
            CFDiReq.Emisor = CacheFacturacion.ObtenerEmisor(conexionGlobal.ConnectionString, conexionGlobal is OleDbConnection ? "System.Data.OleDb" : "System.Data.Odbc", dtFacturaEnc.Rows[0]["COD_EMPRESA"].ToString());

            string sqlStrFac = string.Empty;

                // The inner joins with city, state and country mean that a client missing any of
                // them yields no row, and Rows[0] below then throws.
                sqlStrFac = "SELECT tblCatClientes.NOM_CLI, tblCatClientes.RFC_CLI, tblCatClientes.CALL_NUM, tblCatClientes.COP_CLI, tblCatClientes.COL_CLI, tblCiudad.DES_CID, tblCiudad.MUN_CID, tblEstado.DES_EST, tblPais.DES_PAIS, tblCatClientes.NUM_EXT, tblCatClientes.NUM_INT FROM tblCatClientes" +
                        " INNER JOIN tblCiudad on tblCatClientes.COD_CID = tblCiudad.COD_CID" +
                        " INNER JOIN tblEstado  on tblCatClientes.COD_EST = tblEstado.COD_EST" +
                        " INNER JOIN tblPais on tblCatClientes.COD_PAIS = tblPais.COD_PAIS" +
                        " WHERE COD_CLI = ?";
            dtCatCliente = ObtieneDatosParaDataTable(sqlStrFac, conexionGlobal, dtFacturaEnc.Rows[0]["COD_CLI"].ToString());

            var Receptor = new Receptor();
            Receptor.RazonSocial = dtCatCliente.Rows[0]["NOM_CLI"].ToString();
            Receptor.RFC = dtCatCliente.Rows[0]["RFC_CLI"].ToString().Replace(" ", "").Replace("-", "").Replace("_", "");
            Receptor.Email = strEmails;

            var DomicilioFiscalR = new DomicilioFiscal();
            DomicilioFiscalR.Calle = dtCatCliente.Rows[0]["CALL_NUM"].ToString();
            DomicilioFiscalR.CodigoPostal = string.IsNullOrEmpty(dtCatCliente.Rows[0]["COP_CLI"].ToString()) ? null : dtCatCliente.Rows[0]["COP_CLI"].ToString();
            DomicilioFiscalR.Colonia = dtCatCliente.Rows[0]["COL_CLI"].ToString();
            DomicilioFiscalR.Ciudad = dtCatCliente.Rows[0]["DES_CID"].ToString();
            DomicilioFiscalR.Localidad = string.IsNullOrEmpty(dtCatCliente.Rows[0]["MUN_CID"].ToString()) ? dtCatCliente.Rows[0]["DES_CID"].ToString() : dtCatCliente.Rows[0]["MUN_CID"].ToString();
            DomicilioFiscalR.EntidadFederativa = dtCatCliente.Rows[0]["DES_EST"].ToString();
            DomicilioFiscalR.Pais = dtCatCliente.Rows[0]["DES_PAIS"].ToString();
            DomicilioFiscalR.NumeroExterior = dtCatCliente.Rows[0]["NUM_EXT"].ToString();
            DomicilioFiscalR.NumeroInterior = string.IsNullOrEmpty(dtCatCliente.Rows[0]["NUM_INT"].ToString()) ? null : dtCatCliente.Rows[0]["NUM_INT"].ToString();

            Receptor.Domicilio = DomicilioFiscalR;
            CFDiReq.Receptor = Receptor;

            var impuestosDetrasladar = new Impuestos();
            var sumaImpuestosTranslados = 0m;
            var transladados = new List<ImpuestoTranslado>();
            var retenciones = new List<ImpuestoRetencion>();

            ImpuestosLocales complemtImpuestosLocales = null;
            List<ImpuestosLocalesTrasladosLocales> traslaImpuestosLocales = new List<ImpuestosLocalesTrasladosLocales>();
            List<ImpuestosLocalesRetencionesLocales> retenImpuestosLocales = new List<ImpuestosLocalesRetencionesLocales>();

            // Service documents read only the first tblFacturasServ row, joined to both tax codes
            // and their types. The first tax, unless it is exempt, becomes a transferred tax named
            // after its type and rounded rate, such as "IVA 16%", with the enum parsed from
            // DES_TIPO ignoring case. Positive VAT and ISR retentions are added from the same row.
            if (factConServ)
            {
                dtClibredeuda = ObtieneDatosParaDataTable("SELECT TI.DES_TIPO, TS.COD_IMPTO, TS.PORC_IMPTO, TS.IMP_IMPTO, TS.COD_IMPTO2, TS.PORC_IMPTO2, TS.IMP_IMPTO2, TS.PORC_RETIVA, TS.IMP_RETIVA, TS.PORC_RETISR, TS.IMP_RETISR, T1.TIPO_IMP, T2.TIPO_IMP AS TIPO_IMP2, T2.DES_IMP AS DES_TIPO2, TI2.DES_TIPO AS TIPOIMP2 FROM ((( tblFacturasServ AS TS JOIN tblImpuestos AS T1 ON TS.COD_IMPTO = T1.COD_IMP) JOIN tblTipoImpuesto AS TI ON T1.TIPO_IMP = TI.COD_TIPO) JOIN tblImpuestos AS T2 ON T2.COD_IMP = TS.COD_IMPTO2) JOIN tblTipoImpuesto AS TI2 ON T2.TIPO_IMP = TI2.COD_TIPO WHERE FOLIO_FAC = ?", conexionGlobal, strFacturaFolio);
                var impuesto = new ImpuestoTranslado();
                if (dtClibredeuda.Rows[0]["DES_TIPO"].ToString() != "EXENTO")
                {
                    impuesto.Importe = Convert.ToDecimal(dtClibredeuda.Rows[0]["IMP_IMPTO"].ToString());
                    impuesto.Nombre = dtClibredeuda.Rows[0]["DES_TIPO"].ToString() + " " + Convert.ToInt32(dtClibredeuda.Rows[0]["PORC_IMPTO"]) + "%";
                    impuesto.Tasa = Convert.ToDecimal(dtClibredeuda.Rows[0]["PORC_IMPTO"].ToString());
                    impuesto.TipoImpuesto = (TipoImpTranslados)Enum.Parse(typeof(TipoImpTranslados), dtClibredeuda.Rows[0]["DES_TIPO"].ToString(), true);
                    if (impuesto.Importe > 0) transladados.Add(impuesto);


                    var pretencion = new ImpuestoRetencion();
                    pretencion.Importe = Convert.ToDecimal(dtClibredeuda.Rows[0]["IMP_RETIVA"].ToString());
                    pretencion.Nombre = "IVA " + Convert.ToInt32(dtClibredeuda.Rows[0]["PORC_RETIVA"]) + "%";
                    pretencion.TipoImpuesto = TipoImpRetenidos.IVA;
                    if (pretencion.Importe > 0) retenciones.Add(pretencion);


                    var pretencion2 = new ImpuestoRetencion();
                        pretencion2.Importe = Convert.ToDecimal(dtClibredeuda.Rows[0]["IMP_RETISR"].ToString());
                        pretencion2.Nombre = "ISR " + Convert.ToInt32(dtClibredeuda.Rows[0]["PORC_RETISR"]) + "%";
                        pretencion2.TipoImpuesto = TipoImpRetenidos.ISR;
                        if (pretencion2.Importe > 0) retenciones.Add(pretencion2);

                }
                // The second tax is a local transfer when its type code is 3. Otherwise, unless it
                // is exempt, it is merged by description. An IVA tax joins a transferred entry
                // with the same rate or adds a new one. An ISR tax joins a retention whose name
                // starts with the same three letters and contains the rate text, or adds a new
                // retention.
                if (dtClibredeuda.Rows[0]["TIPO_IMP2"].ToString() == "3")
                {
                    if (complemtImpuestosLocales == null)
                    {
                        complemtImpuestosLocales = new ImpuestosLocales();
                    }

                    ImpuestosLocalesTrasladosLocales traImpLocal = new ImpuestosLocalesTrasladosLocales();

                    traImpLocal.Importe = Convert.ToDecimal(dtClibredeuda.Rows[0]["IMP_IMPTO2"].ToString());
                    traImpLocal.ImpLocTrasladado = dtClibredeuda.Rows[0]["DES_TIPO2"].ToString();
                    traImpLocal.TasadeTraslado = Convert.ToDecimal(dtClibredeuda.Rows[0]["PORC_IMPTO2"].ToString());
                    traslaImpuestosLocales.Add(traImpLocal);
                }
                else
                {
                    if (dtClibredeuda.Rows[0]["TIPOIMP2"].ToString() != "EXENTO")
                    {
                        if (dtClibredeuda.Rows[0]["DES_TIPO2"].ToString().Contains("IVA"))
                        {
                            var esta = false;
                            foreach (var itm in transladados)
                            {
                                if (itm.Tasa == Convert.ToDecimal(dtClibredeuda.Rows[0]["PORC_IMPTO2"].ToString()))
                                {
                                    esta = true;
                                    itm.Importe += Convert.ToDecimal(dtClibredeuda.Rows[0]["IMP_IMPTO2"]);
                                    break;
                                }
                            }
                            if (!esta)
                            {

                                var impuestos = new ImpuestoTranslado();
                                impuestos.Importe = Convert.ToDecimal(dtClibredeuda.Rows[0]["IMP_IMPTO2"].ToString());
                                impuestos.Nombre = dtClibredeuda.Rows[0]["TIPOIMP2"].ToString() + " " + Convert.ToInt32(dtClibredeuda.Rows[0]["PORC_IMPTO2"]) + "%";
                                impuestos.Tasa = Convert.ToDecimal(dtClibredeuda.Rows[0]["PORC_IMPTO2"].ToString());
                                impuestos.TipoImpuesto = (TipoImpTranslados)Enum.Parse(typeof(TipoImpTranslados), dtClibredeuda.Rows[0]["TIPOIMP2"].ToString(), true);
                                if (impuestos.Importe > 0) transladados.Add(impuestos);
                            }
                        }
                        if (dtClibredeuda.Rows[0]["DES_TIPO2"].ToString().Contains("ISR"))
                        {
                            var esta = false;
                            foreach (var itm in retenciones)
                            {
                                // Matching is done on text: for a PORC_IMPTO2 that renders as
                                // "10", the name must contain "10", as in "ISR 10%". How the rate
                                // renders depends on the column's type.
                                if (itm.Nombre.Substring(0, 3).Contains(dtClibredeuda.Rows[0]["DES_TIPO2"].ToString().Substring(0, 3)) && itm.Nombre.Contains(dtClibredeuda.Rows[0]["PORC_IMPTO2"].ToString()))
                                {
                                    esta = true;
                                    itm.Importe += Convert.ToDecimal(dtClibredeuda.Rows[0]["IMP_IMPTO2"]);
                                    break;
                                }
                            }
                            if (!esta)
                            {
                                if (dtClibredeuda.Rows[0]["DES_TIPO2"].ToString().Substring(0, 3).Contains("IVA"))
                                {
                                    var impuestos = new ImpuestoRetencion();
                                    impuestos.Importe = Convert.ToDecimal(dtClibredeuda.Rows[0]["IMP_IMPTO2"].ToString());
                                    impuestos.Nombre = "IVA " + Convert.ToInt32(dtClibredeuda.Rows[0]["PORC_IMPTO2"]) + "%";
                                    impuestos.TipoImpuesto = TipoImpRetenidos.IVA;
                                    if (impuestos.Importe > 0) retenciones.Add(impuestos);
                                }
                                if (dtClibredeuda.Rows[0]["DES_TIPO2"].ToString().Substring(0, 3).Contains("ISR"))
                                {
                                    var impuestos = new ImpuestoRetencion();
                                    impuestos.Importe = Convert.ToDecimal(dtClibredeuda.Rows[0]["IMP_IMPTO2"].ToString());
                                    impuestos.Nombre = "ISR " + Convert.ToInt32(dtClibredeuda.Rows[0]["PORC_IMPTO2"]) + "%";
                                    impuestos.TipoImpuesto = TipoImpRetenidos.ISR;
                                    if (impuestos.Importe > 0) retenciones.Add(impuestos);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Line-based documents turn each accumulated tax code into one of two things. Type
                // 3 becomes a local transfer. Otherwise, a tax that is not exempt and not
                // integrated into the line amounts becomes a transferred tax at POR_IMP. Zero
                // totals are added too; the merge step below drops them.
                foreach (var item in diccionarioImpuestos)
                {
                    dtClibredeuda = ObtieneDatosParaDataTable("SELECT DES_TIPO,POR_IMP,INTEGRA_IMP,TIPO_IMP,DES_IMP FROM tblImpuestos " +
                            " JOIN tblTipoImpuesto ON tblImpuestos.TIPO_IMP = tblTipoImpuesto.COD_TIPO " +
                            " WHERE COD_IMP = " + item.Key, conexionGlobal);

                    if (dtClibredeuda.Rows[0]["TIPO_IMP"].ToString() == "3")
                    {
                        if (complemtImpuestosLocales == null)
                        {
                            complemtImpuestosLocales = new ImpuestosLocales();
                        }

                        ImpuestosLocalesTrasladosLocales traImpLocal = new ImpuestosLocalesTrasladosLocales();
                        traImpLocal.Importe = item.Value;
                        traImpLocal.ImpLocTrasladado = dtClibredeuda.Rows[0]["DES_IMP"].ToString();
                        traImpLocal.TasadeTraslado = Convert.ToDecimal(dtClibredeuda.Rows[0]["POR_IMP"].ToString());
                        traslaImpuestosLocales.Add(traImpLocal);
                    }
                    else if (dtClibredeuda.Rows[0]["DES_TIPO"].ToString() != "EXENTO")
                    {
                        if (!Math.Abs(Convert.ToInt32(dtClibredeuda.Rows[0]["INTEGRA_IMP"])).Equals(1))
                        {
                            var impuesto = new ImpuestoTranslado();
                            impuesto.Importe = item.Value;
                            impuesto.Nombre = dtClibredeuda.Rows[0]["DES_TIPO"].ToString();
                            impuesto.Tasa = Convert.ToDecimal(dtClibredeuda.Rows[0]["POR_IMP"].ToString());
                            impuesto.TipoImpuesto = (TipoImpTranslados)Enum.Parse(typeof(TipoImpTranslados), dtClibredeuda.Rows[0]["DES_TIPO"].ToString(), true);

                                transladados.Add(impuesto);
                        }
                    }
                }

                // This branch always lists one ISR retention of zero, so Retenciones holds an
                // entry while TotalImpuestosRetenidos stays 0.
                var retencion = new ImpuestoRetencion();
                retencion.Importe = Convert.ToDecimal(0);
                retencion.Nombre = "ISR";
                retencion.TipoImpuesto = TipoImpRetenidos.ISR;
                var lstRetenciones = new List<ImpuestoRetencion>();
                retenciones.Add(retencion);
            }

            if (strTipoDocto == "2")
            {
                // Type 2 documents replace every transferred tax with a single IVA taken from
                // their header. When POR_IMP is 0 the rate is derived: IMP_DOC 116 with IVA_DOC 16
                // gives 116 × 100 / 100 − 100 = 16. The (decimal) casts are unboxing conversions,
                // so these columns must come back as decimal values.
                dtClibredeuda = strTipoDocto == "2"
                    ? ObtieneDatosParaDataTable("SELECT IMP_DOC, IVA_DOC, POR_IMP FROM tblEncCargosAbonos WHERE FOL_GRL = ?", conexionGlobal, strFacturaFolio.Trim())
                    : new DataTable("tblEncDevolucion");

                if (dtClibredeuda.Rows.Count > 0)
                {
                    transladados.Clear();
                    var impuesto = new ImpuestoTranslado();
                    impuesto.Nombre = "IVA";
                    if (Convert.ToDecimal(dtClibredeuda.Rows[0]["POR_IMP"]).Equals(0m))
                    {
                        impuesto.Tasa = Math.Round(Convert.ToDecimal((decimal)dtClibredeuda.Rows[0]["IMP_DOC"] * 100 / ((decimal)dtClibredeuda.Rows[0]["IMP_DOC"] - (decimal)dtClibredeuda.Rows[0]["IVA_DOC"]) - 100), 0);
                    }
                    else
                    {
                        impuesto.Tasa = Convert.ToDecimal(dtClibredeuda.Rows[0]["POR_IMP"]);
                    }
                    impuesto.TipoImpuesto = TipoImpTranslados.IVA;
                    impuesto.Importe = Convert.ToDecimal(dtClibredeuda.Rows[0]["IVA_DOC"].ToString());
                    transladados.Add(impuesto);
                    sumaImpuestosTranslados = sumaImpuestosTranslados + impuesto.Importe;
                }
            }

            // The totals are taken from the list before the merge below.
            impuestosDetrasladar.TotalImpuestosTransladados = transladados.Sum(P => P.Importe);
            impuestosDetrasladar.TotalImpuestosRetenidos = retenciones.Sum(P => P.Importe);


            var transladadosSinDuplicados = new List<ImpuestoTranslado>();
            // Entries with the same rate and tax type are merged into one copy: IVA 16 of 10 and
            // IVA 16 of 6 become one IVA 16 of 16. An entry of zero or less that would start a new
            // copy is skipped, so zero taxes disappear. Later entries of a kind already copied
            // still merge into that copy.
            foreach (var tdts in transladados)
            {
                bool mentira = false;
                foreach (var tdtsdp in transladadosSinDuplicados)
                {
                    if (tdtsdp.Tasa.Equals(tdts.Tasa) && tdtsdp.TipoImpuesto.Equals(tdts.TipoImpuesto))
                    {
                        tdtsdp.Importe += tdts.Importe;
                        mentira = true;
                        break;
                    }
                }
                if (!mentira && tdts.Importe > 0)
                {
                    var it = new ImpuestoTranslado();
                    it.Importe = tdts.Importe;
                    it.Nombre = tdts.Nombre;
                    it.Tasa = tdts.Tasa;
                    it.TipoImpuesto = tdts.TipoImpuesto;
                    transladadosSinDuplicados.Add(it);
                }
            }
            impuestosDetrasladar.Transladados = transladadosSinDuplicados;

            var listaRetenciones = new List<ImpuestoRetencion>();
            listaRetenciones = retenciones;
            impuestosDetrasladar.Retenciones = listaRetenciones;
            CFDiReq.Impuestos = impuestosDetrasladar;

            Complemento ComplementoTmp = new Complemento();

            // Only traslaImpuestosLocales receives entries in this method, and each addition is
            // preceded by creating complemtImpuestosLocales, so that object is non-null here.
            // Without local taxes, Complemento stays null.
            if (traslaImpuestosLocales.Count > 0 || retenImpuestosLocales.Count > 0)
            {
                complemtImpuestosLocales.TotaldeTraslados = traslaImpuestosLocales.Sum(P => P.Importe);
                complemtImpuestosLocales.TotaldeRetenciones = retenImpuestosLocales.Sum(P => P.Importe);
                complemtImpuestosLocales.TrasladosLocales = traslaImpuestosLocales;
                complemtImpuestosLocales.RetencionesLocales = retenImpuestosLocales;


                ComplementoTmp.ImptosLocales = complemtImpuestosLocales;
                CFDiReq.Complemento = ComplementoTmp;
            }


            sqlStrFac = "SELECT DES_MON,TIP_CAM, ABREVIA FROM tblMonedas WHERE COD_MON = 1";
            dtCatMonedas = ObtieneDatosParaDataTable(sqlStrFac, conexionGlobal);

            CFDiReq.Moneda = dtCatMonedas.Rows[0]["DES_MON"].ToString();
            CFDiReq.TipoDeCambio = Convert.ToDecimal(dtCatMonedas.Rows[0]["TIP_CAM"]);

            // As in the payroll request, a TIPO_CAMBIO entry in the INI file overrides the stored
            // exchange rate.
            CFDiReq.TipoDeCambio = TomarTipoDeCambio_DeArchivoINI(CFDiReq.TipoDeCambio);

            CFDiReq.FormaDePagoFactura = "PAGO EN UNA SOLA EXHIBICIÓN.";

            // Service documents take their payment method and account from their own payment form,
            // as "CLAVE_SAT SAT_MPAGO". When both are empty the text is a single space, which
            // trims to empty and becomes "99 Por definir". An empty account becomes "No
            // Identificado".
            if (factConServ)
            {
                sqlStrFac = "SELECT CLAVE_SAT, SAT_MPAGO, NUM_CTA FROM tblFacturasServ JOIN tblFormasPago ON tblFacturasServ.MET_PAGO = tblFormasPago.COD_FRP WHERE FOLIO_FAC = ?;";
                DataTable dtFormasPago = ObtieneDatosParaDataTable(sqlStrFac, conexionGlobal, strFacturaFolio);
                CFDiReq.MetodoDePago = dtFormasPago.Rows[0]["CLAVE_SAT"].ToString() + " " + dtFormasPago.Rows[0]["SAT_MPAGO"].ToString();
                if (CFDiReq.MetodoDePago.Trim().Equals(string.Empty))
                {
                    CFDiReq.MetodoDePago = "99 Por definir";
                }
                CFDiReq.NumeroCuentaPago = dtFormasPago.Rows[0]["NUM_CTA"].ToString().Trim();
                if (CFDiReq.NumeroCuentaPago.Equals(string.Empty))
                {
                    CFDiReq.NumeroCuentaPago = "No Identificado";
                }
            }
            else
            {
                // An explicit method code is combined with its description from tblFormasPago. The
                // code must exist there, because Rows[0] is read without a check.
                if (_metodoPago.Length > 0)
                {
                    CFDiReq.MetodoDePago = _metodoPago;
                    sqlStrFac = "(SELECT DISTINCT SAT_MPAGO FROM tblFormasPago WHERE CLAVE_SAT = ?) ";
                    DataTable dtMetPagoX = ObtieneDatosParaDataTable(sqlStrFac, conexionGlobal, _metodoPago);
                    CFDiReq.MetodoDePago = CFDiReq.MetodoDePago + " " + dtMetPagoX.Rows[0]["SAT_MPAGO"].ToString();
                }
                else
                {
                    // Otherwise the payment forms come from the cash records linked to the
                    // document: through the sales notes for invoices, through the header for types
                    // 2 and 3, and through the return for type 4. They are ordered by summed
                    // amount, largest first, and joined with commas, so two forms give "<clave1>
                    // <desc1>,<clave2> <desc2>".
                    switch (strTipoDocto)
                    {
                        case "1":
                            CFDiReq.TipoDeComprobante = TipoComprobante.ingreso;
                            sqlStrFac = "(SELECT DISTINCT tblFormasPago.CLAVE_SAT, tblFormasPago.SAT_MPAGO, SUM(IMP_MBA) AS SUMATORIA" +
                                        " FROM (tblNotasporFactura JOIN tblAuxCaja ON tblNotasporFactura.FOLIO_NV = tblAuxCaja.REF_DOC)" +
                                        "             JOIN tblFormasPago ON tblFormasPago.COD_FRP = tblAuxCaja.COD_FRP" +
                                        " WHERE FOLIO_FACT = ? GROUP BY tblFormasPago.CLAVE_SAT,tblFormasPago.SAT_MPAGO ORDER BY SUMATORIA DESC) ";
                            break;
                        case "2":
                        case "3":
                            sqlStrFac = "(SELECT DISTINCT tblFormasPago.CLAVE_SAT, tblFormasPago.SAT_MPAGO, SUM(IMP_MBA) AS SUMATORIA" +
                                    " FROM (tblEncCargosAbonos JOIN tblAuxCaja ON tblEncCargosAbonos.FOL_DOC = tblAuxCaja.REF_DOC)" +
                                    "             JOIN tblFormasPago ON tblFormasPago.COD_FRP = tblAuxCaja.COD_FRP" +
                                    " WHERE tblEncCargosAbonos.FOL_GRL = ? GROUP BY tblFormasPago.CLAVE_SAT,tblFormasPago.SAT_MPAGO ORDER BY SUMATORIA DESC) ";
                            break;
                        case "4":
                            sqlStrFac = "(SELECT DISTINCT tblFormasPago.CLAVE_SAT, tblFormasPago.SAT_MPAGO, SUM(IMP_MBA) AS SUMATORIA" +
                                   " FROM (tblEncDevolucion JOIN tblAuxCaja ON tblEncDevolucion.FOL_DEV = tblAuxCaja.REF_DOC)" +
                                   "             JOIN tblFormasPago ON tblFormasPago.COD_FRP = tblAuxCaja.COD_FRP" +
                                   " WHERE FOL_DEV = ? GROUP BY tblFormasPago.CLAVE_SAT,tblFormasPago.SAT_MPAGO ORDER BY SUMATORIA DESC) ";
                            break;
                    }
                    DataTable dtMetPago = ObtieneDatosParaDataTable(sqlStrFac, conexionGlobal, strFacturaFolio);
                    CFDiReq.MetodoDePago = string.Empty;
                    for (int i = 0; i < dtMetPago.Rows.Count; i++)
                    {
                        CFDiReq.MetodoDePago = CFDiReq.MetodoDePago + (CFDiReq.MetodoDePago != string.Empty ? "," : "") + dtMetPago.Rows[i]["CLAVE_SAT"].ToString() + " " + dtMetPago.Rows[i]["SAT_MPAGO"].ToString();
                    }
                }
                if (CFDiReq.MetodoDePago.Trim().Equals(string.Empty))
                {
                    CFDiReq.MetodoDePago = "99 Por definir";
                }



                // With an explicit method, the account is the caller's account, or "No
                // Identificado" when none was given. Otherwise it is the account of the largest
                // cash record that has a non-empty account and a payment form other than 1. An
                // account shorter than four characters is replaced by "No Identificado": "123" is
                // dropped and "1234" is kept.
                if (_metodoPago.Length > 0)
                {
                    if (_cuentaPago != null && _cuentaPago.Length > 0)
                    {
                        CFDiReq.NumeroCuentaPago = _cuentaPago;
                    }
                    else
                    {
                        CFDiReq.NumeroCuentaPago = "No Identificado";
                    }
                }
                else
                {
                    switch (strTipoDocto)
                    {
                        case "1":
                            CFDiReq.TipoDeComprobante = TipoComprobante.ingreso;
                            sqlStrFac = "SELECT tblAuxCaja.CTA_PAGO" +
                                        " FROM tblNotasporFactura JOIN tblAuxCaja ON tblNotasporFactura.FOLIO_NV = tblAuxCaja.REF_DOC" +
                                        " WHERE FOLIO_FACT = ? AND tblAuxCaja.CTA_PAGO <> '' AND tblAuxCaja.COD_FRP<>1 ORDER BY IMP_MBA DESC";
                            break;
                        case "2":
                        case "3":
                            sqlStrFac = "SELECT tblAuxCaja.CTA_PAGO" +
                                        " FROM tblEncCargosAbonos JOIN tblAuxCaja ON tblEncCargosAbonos.FOL_DOC = tblAuxCaja.REF_DOC" +
                                        " WHERE tblEncCargosAbonos.FOL_GRL = ? AND tblAuxCaja.CTA_PAGO <> '' AND tblAuxCaja.COD_FRP<>1 ORDER BY IMP_MBA DESC";
                            break;
                        case "4":
                            sqlStrFac = "SELECT tblAuxCaja.CTA_PAGO" +
                                        " FROM tblEncDevolucion JOIN tblAuxCaja ON tblEncDevolucion.FOL_DEV = tblAuxCaja.REF_DOC" +
                                        " WHERE FOL_DEV = ? AND tblAuxCaja.CTA_PAGO <> '' AND tblAuxCaja.COD_FRP<>1 ORDER BY IMP_MBA DESC";
                            break;
                    }
                    DataTable dtNumCuentaPago = ObtieneDatosParaDataTable(sqlStrFac, conexionGlobal, strFacturaFolio);
                    CFDiReq.NumeroCuentaPago = dtNumCuentaPago.Rows.Count.Equals(0) || dtNumCuentaPago.Rows[0][0].Equals(string.Empty) || dtNumCuentaPago.Rows[0][0].ToString().Length < 4
                        ? "No Identificado"
                        : dtNumCuentaPago.Rows[0]["CTA_PAGO"].ToString();
                }




            }

            sqlStrFac = "SELECT DES_EXPED FROM tblEmpresa JOIN tblExpedicion ON tblEmpresa.EXPEDICION = tblExpedicion.COD_EXPED WHERE COD_EMPRESA = 1";
            dtCatEmpresa = ObtieneDatosParaDataTable(sqlStrFac, conexionGlobal);

            CFDiReq.LugarDeExpedicion = dtCatEmpresa.Rows.Count.Equals(0) || dtCatEmpresa.Rows[0][0].Equals(string.Empty)
                ? "No Identificado"
                : dtCatEmpresa.Rows[0]["DES_EXPED"].ToString();

            CFDiReq.TipoMonedaAbrev = dtCatMonedas.Rows[0]["ABREVIA"].ToString();

            CFDiReq.NotaFactura = dtFacturaEnc.Rows[0]["NOTA"].ToString();

            var facturasNVs = new List<string>();
            // Sales-note references for the printed document. For non-global invoices this is each
            // linked note as "FOLIO($total $subtotal $iva)", then, when linked returns exist, a "
            // -(DEVOLUCIONES)-" marker and each return in the same form. For other document types
            // it is the distinct FOL_REF values of tblRenCargosAbonos rows under the header with
            // that FOL_GRL. Global invoices get nothing here, since their notes were appended to
            // the last concept.
            if (_imprimirNVs)
            {
                switch (strTipoDocto)
                {
                    case "1":
                        if (!boolFacturaGlobal)
                        {
                            strSentencia = "SELECT REF_DOC AS FOLIO_NV, ROUND(TOT_DOC,2) AS TOT_DOC, ROUND(SUB_DOC+IMPTO_INT,2) AS SUB_DOC, ROUND(IVA_DOC,2) AS IVA_DOC FROM tblGralVentas INNER JOIN tblNotasPorFactura ON tblGralVentas.REF_DOC = tblNotasPorFactura.FOLIO_NV WHERE tblNotasPorFactura.FOLIO_FACT = ?;";
                            DataTable dtFacturasNVs = ObtieneDatosParaDataTable(strSentencia, conexionGlobal, strFacturaFolio);

                            foreach (DataRow drFacNVs in dtFacturasNVs.Rows)
                            {
                                facturasNVs.Add(drFacNVs["FOLIO_NV"].ToString() + "($" +
                                                    drFacNVs["TOT_DOC"].ToString() + " $" +
                                                    drFacNVs["SUB_DOC"].ToString() + " $" +
                                                    drFacNVs["IVA_DOC"].ToString() + ")");
                            }

                            strSentencia = "SELECT COUNT(*) AS Resultado FROM tblEncDevolucion AS EncDev INNER JOIN tblNotasPorFactura AS Notas ON Notas.FOLIO_NV = EncDev.REF_DOC WHERE Notas.FOLIO_FACT = ?;";
                            int boolDevoluciones = Convert.ToInt32(ObtieneDatosParaDataTable(strSentencia, conexionGlobal, strFacturaFolio).Rows[0]["Resultado"]);

                            if (!boolDevoluciones.Equals(0))
                            {
                                facturasNVs.Add(" -(DEVOLUCIONES)-");
                                strSentencia = "SELECT EncDev.FOL_DEV, ROUND(EncDev.TOT_DEV,2) AS TOT_DEV, ROUND(EncDev.SUB_DEV+EncDev.IMPTO_INT,2) AS SUB_DEV, ROUND(EncDev.IVA_DEV,2) AS IVA_DEV FROM tblEncDevolucion AS EncDev INNER JOIN tblNotasPorFactura AS Notas ON Notas.FOLIO_NV = EncDev.REF_DOC WHERE Notas.FOLIO_FACT = ?;";
                                DataTable dtDevolucions = ObtieneDatosParaDataTable(strSentencia, conexionGlobal, strFacturaFolio);
                                foreach (DataRow drDevolucions in dtDevolucions.Rows)
                                {
                                    facturasNVs.Add(drDevolucions["FOL_DEV"].ToString() + "($" +
                                                        drDevolucions["TOT_DEV"].ToString() + " $" +
                                                        drDevolucions["SUB_DEV"].ToString() + " $" +
                                                        drDevolucions["IVA_DEV"].ToString() + ")");
                                }
                            }
                        }
                        break;
                    default:
                        strSentencia = "SELECT DISTINCT tblRenCargosAbonos.FOL_REF AS FOLIO_NV" +
                                        " FROM tblEncCargosAbonos JOIN tblRenCargosAbonos ON tblEncCargosAbonos.FOL_DOC = tblRenCargosAbonos.FOL_DOC " +
                                        "WHERE tblEncCargosAbonos.FOL_GRL = ?";
                        DataTable dtFacturasNVs2 = ObtieneDatosParaDataTable(strSentencia, conexionGlobal, strFacturaFolio);
                        foreach (DataRow drFacNVs in dtFacturasNVs2.Rows)
                        {
                            facturasNVs.Add(drFacNVs["FOLIO_NV"].ToString());
                        }
                        break;
                }
            }

			CFDiReq.NotaDeVentas = facturasNVs;

	        Cursor.Current = Cursors.Default;
            
            return CFDiReq;
        }

        /// <summary>
        /// Reads FactIdeaDll.ini from the application folder line by line. Each line is uppercased,
        /// stripped of spaces and split at '='. The first line whose key is TIPO_CAMBIO returns its
        /// value, so "tipo_cambio = 17.5" yields 17.5, parsed with the current culture. Without the
        /// file or the key, the stored rate is returned. A TIPO_CAMBIO line without '=' has no
        /// second element and throws. The finally block closes the reader on every path.
        /// </summary>
        private decimal TomarTipoDeCambio_DeArchivoINI(decimal TipoDeCambio)
        {
            string strArchivo = Application.StartupPath + "\\FactIdeaDll.ini";

            if (File.Exists(strArchivo))
            {
                string strCadena;
                string[] strValores;
                System.IO.StreamReader oSR = null;
                try
                {
                    oSR = new System.IO.StreamReader(strArchivo);

                    while ((strCadena = oSR.ReadLine()) != null)
                    {
                        strValores = strCadena.ToUpper().Replace(" ", "").Split('=');
                        if (strValores[0].Equals("TIPO_CAMBIO"))
                        {
                            return Convert.ToDecimal(strValores[1]);
                        }
                    }
                }
                finally
                {
                    if (oSR != null)
                    {
                        oSR.Close();
                    }
                }

                
            }

            return TipoDeCambio;
        }

        private bool GuardaEnTblFacturaElectronicaDesdeBroker(string strXML, string strCadenaOriginal, TipoComprobante tipoComp)
        {
            XmlDocument xmlDecode = new XmlDocument();
            // An XML declaration naming UTF-8 is put in front of the stamped XML before it is
            // parsed.
            xmlDecode.LoadXml("<?xml version='1.0' encoding='UTF-8'?>" + strXML);

            XmlNode nodoComprobante;
            nodoComprobante = xmlDecode.SelectSingleNode("//*");

            string factFolio = _strFolioFactura;
            string timbreUUID = string.Empty;
            string sentencia;

            //guarda XML
            try
            {
                sentencia = "SELECT FE_RUTAXML FROM tblParametrosGenerales;";
                var resultado = ObtieneDatosParaDataTable(sentencia, conexionGlobal);
                // Despite its name, timbreUUID holds the output folder read from FE_RUTAXML. An
                // empty value skips writing the file.
                timbreUUID = resultado.Rows[0]["FE_RUTAXML"].ToString();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return false;
            }
                
                if (!timbreUUID.Equals(string.Empty))
                {
                    timbreUUID = timbreUUID.TrimEnd('\\') + @"\";

                    if (!Directory.Exists(timbreUUID))
                    {
                        Directory.CreateDirectory(timbreUUID);
                    }

                    // The file is written through a UTF-8 StreamWriter, which matches the
                    // declaration added above, and it replaces any earlier file with the same
                    // folio name.
                    using (TextWriter tr = new StreamWriter(timbreUUID + factFolio + ".XML", false, System.Text.Encoding.UTF8))
                    {
                        xmlDecode.Save(tr);
                    }
                }
            
            string status = "0";
            string tipoComprobante = "";
            // ingreso, egreso and traslado map to 1, 2 and 3. Any other value leaves an empty
            // string that Convert.ToByte cannot parse, so the method throws before inserting, and
            // the catch in MostrarPrefactura handles it.
            switch (tipoComp)
            {
                case TipoComprobante.ingreso: 
                    tipoComprobante = "1";
                    break;
                case TipoComprobante.egreso: 
                    tipoComprobante = "2";
                    break;
                case TipoComprobante.traslado: 
                    tipoComprobante = "3";
                    break;
            }
            string folioInterno = factFolio;
            string folioFiscalDLL = nodoComprobante.Attributes["folio"].Value;
            // The serie attribute is optional and is stored as "" when absent; folio, sello and
            // noCertificado are required.
            string serieFiscal = nodoComprobante.Attributes["serie"] == null ? "" : nodoComprobante.Attributes["serie"].Value;
            string mensajeFE = "";
            string selloFE = nodoComprobante.Attributes["sello"].Value;
            string anoAprobacion = nodoComprobante.Attributes["anoAprobacion"] != null ? nodoComprobante.Attributes["anoAprobacion"].Value : "0";
            string noAprobacion = nodoComprobante.Attributes["noAprobacion"] != null ? nodoComprobante.Attributes["noAprobacion"].Value : "0";
            string noCertificado = nodoComprobante.Attributes["noCertificado"].Value;
            string cadenaOriginal = strCadenaOriginal;

            DbConnection oConn = ConexionBD();

            oConn.Open();
            DbCommand oCmd = oConn.CreateCommand();
            sentencia = ("INSERT INTO tblFacturaElectronica (" +
                                    "FOLIO_INTERNO, TIPO_COMPROBANTE, ESTATUS_FE, FOLIO_FISCAL, " +
                                    "SERIE_FISCAL, MENSAJE_FE, SELLO_FE, ANO_APROBACION, NO_APROBACION, NO_CERTIFICADO, CADENA_ORIGINAL, " +
                                    "TIMBRE_UUID, FECHA_TIMBRADO, SELLO_SAT, CERTIFICADO_SAT, REGIMENES, COND_PAGO, METODO_PAGO, NUMCTA_PAGO, LUGAR_EXPED, TIPO_MONEDA, CONCILIADA, CVEPAGO_SAT" +
                                ") VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, '', '', '', '', '', '', '', '', 0, '', 0,'')");
            // Eleven bound values fill the first eleven columns. The remaining twelve columns get
            // literal empty strings or 0 until the update below fills them.
            AgregaParametro(oCmd, folioInterno);
            AgregaParametro(oCmd, Convert.ToByte(tipoComprobante));
            AgregaParametro(oCmd, Convert.ToByte(status));
            AgregaParametro(oCmd, folioFiscalDLL);
            AgregaParametro(oCmd, serieFiscal);
            AgregaParametro(oCmd, mensajeFE);
            AgregaParametro(oCmd, selloFE);
            AgregaParametro(oCmd, Convert.ToInt32(anoAprobacion));
            AgregaParametro(oCmd, noAprobacion);
            AgregaParametro(oCmd, noCertificado);
            AgregaParametro(oCmd, cadenaOriginal);
            try
            {
                oCmd.CommandText = sentencia;
                oCmd.ExecuteReader();
                oConn.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return false;
            }

            var ns = new XmlNamespaceManager(xmlDecode.NameTable);
            ns.AddNamespace("cfdi", @"http://www.sat.gob.mx/cfd/3");
            ns.AddNamespace("tfd", @"http://www.sat.gob.mx/TimbreFiscalDigital");

            var nodoTimbre = xmlDecode.SelectSingleNode("//cfdi:Comprobante/cfdi:Complemento/tfd:TimbreFiscalDigital", ns);

            if (nodoTimbre != null)
            {

                string strTFD_UUID = nodoTimbre.Attributes["UUID"].Value;
                string strTFD_FechaTimbrado = nodoTimbre.Attributes["FechaTimbrado"].Value;
                string strTFD_SelloSAT = nodoTimbre.Attributes["selloSAT"].Value;
                string strTFD_NoCertSAT = nodoTimbre.Attributes["noCertificadoSAT"].Value;

                //obtiene regimenes del emisor
                sentencia = "SELECT COD_REGIMEN FROM tblRegimenEmpresa WHERE ACTIVO <> 0";
                DataTable dtRegimenes = ObtieneDatosParaDataTable(sentencia, conexionGlobal);
                string cod_regimenes = string.Empty;
                // With no active regime, code 1 is used if it exists. The codes are joined with
                // commas and the trailing comma is removed, so codes 1 and 3 become "1,3".
                if (dtRegimenes.Rows.Count.Equals(0))
                {
                    sentencia = "SELECT COD_REGIMEN FROM tblRegimenEmpresa WHERE COD_REGIMEN = 1";
                    dtRegimenes = ObtieneDatosParaDataTable(sentencia, conexionGlobal);
                }
                foreach (DataRow drRegimen in dtRegimenes.Rows)
                {
                    cod_regimenes += drRegimen["COD_REGIMEN"].ToString() + ",";
                }
                if (cod_regimenes.Length > 1)
                {
                    cod_regimenes = cod_regimenes.Substring(0, cod_regimenes.Length - 1);
                }

                string condiciones = xmlDecode.SelectSingleNode("//cfdi:Comprobante", ns).Attributes["condicionesDePago"].Value;
                string tipoDePago = xmlDecode.SelectSingleNode("//cfdi:Comprobante", ns).Attributes["metodoDePago"].Value;
                string numCtaPago = xmlDecode.SelectSingleNode("//cfdi:Comprobante", ns).Attributes["NumCtaPago"].Value;
                // The "No Identificado" placeholder, in any letter case, is stored as an empty
                // account.
                if (numCtaPago.ToUpper().Equals("NO IDENTIFICADO"))
                {
                    numCtaPago = string.Empty;
                }
                
                sentencia = "SELECT COD_EXPED FROM tblExpedicion WHERE DES_EXPED = ?";
                DataTable dtLugExp = ObtieneDatosParaDataTable(sentencia, conexionGlobal, xmlDecode.SelectSingleNode("//cfdi:Comprobante", ns).Attributes["LugarExpedicion"].Value);
                // The place of issue is matched by description. With no matching row ("No
                // Identificado") or an empty code, 1 is used; the value is placed directly into
                // the SQL text.
                string lugarExpedicion = dtLugExp.Rows.Count == 0 || string.IsNullOrEmpty(dtLugExp.Rows[0]["COD_EXPED"].ToString()) ? "1" : dtLugExp.Rows[0]["COD_EXPED"].ToString();

                // The payment method is cut to its first 30 characters before it is stored.
                if (tipoDePago.Length > 30)
                {
                    tipoDePago = tipoDePago.Substring(0, 30);
                }

                sentencia = "SELECT ABREVIA FROM tblMonedas WHERE COD_MON = 1";
                DataTable dtAbreviaMon = ObtieneDatosParaDataTable(sentencia, conexionGlobal);
                string tipoMoneda = dtAbreviaMon.Rows[0]["ABREVIA"].ToString();

                // LUGAR_EXPED is placed into the SQL text, while the other ten values are bound in
                // marker order.
                sentencia = "UPDATE tblFacturaElectronica SET TIMBRE_UUID=?, FECHA_TIMBRADO=?, " +
                            "SELLO_SAT= ?, CERTIFICADO_SAT=?, " +
                            "REGIMENES=?, COND_PAGO=?, METODO_PAGO=?, NUMCTA_PAGO=?" +
                            ", LUGAR_EXPED=" + lugarExpedicion + ", TIPO_MONEDA=? WHERE FOLIO_INTERNO=? ";
                oCmd.Parameters.Clear();
                AgregaParametro(oCmd, strTFD_UUID);
                AgregaParametro(oCmd, strTFD_FechaTimbrado);
                AgregaParametro(oCmd, strTFD_SelloSAT);
                AgregaParametro(oCmd, strTFD_NoCertSAT);
                AgregaParametro(oCmd, cod_regimenes);
                AgregaParametro(oCmd, condiciones);
                AgregaParametro(oCmd, tipoDePago);
                AgregaParametro(oCmd, numCtaPago);
                AgregaParametro(oCmd, tipoMoneda);
                AgregaParametro(oCmd, factFolio);
                oConn.Open();
                try
                {
                    oCmd.CommandText = sentencia;
                    oCmd.ExecuteNonQuery();
                    oConn.Close();
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                    return false;
                }
            }

            return true;
        }
    }
}
