/*
 * Prints receipts one line at a time on a 40-column printer by handing raw strings to
 * RawPrinterHelper.SendStringToPrinter for the printer named in impresora. The Texto*, Agrega* and
 * Lineas* helpers each build one line into the ticket field, truncating and padding it to 40
 * columns, and send it at once, so paper order is call order and nothing is held back. The ticket*
 * receipt methods set the static clsBaseDatos connection string, read the company header from the
 * database, print fields from a ticket object and end with CortaTicket. ticketRecarga and
 * ticketDevolucion print recharge receipts from plain arguments, and mensajeC fills the validity
 * and notice text kept in fields between calls.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Data.OleDb;
using System.Data;
using System.Windows.Forms;


namespace TelreZa
{
    /// <summary>
    /// Every public print method depends on impresora already holding the target printer name,
    /// because each line is sent the moment it is built.
    /// </summary>
    public class CreaTicket
    {
        
        /// <summary>
        /// Holds only the most recent line or fragment built for sending; each helper overwrites or
        /// resets it first, so it never accumulates a whole receipt.
        /// </summary>
        private string ticket = "";
        /// <summary>
        /// Scratch values shared by all formatting helpers and overwritten on every call, so they
        /// carry no meaning from one call to the next.
        /// </summary>
        private string parte1, parte2;
        /// <summary>
        /// max is reused as a length, a padding count and a loop bound within a single method; cort
        /// is how many trailing characters to drop when truncating.
        /// </summary>
        private int max, cort;
        /// <summary>
        /// Printer name given to every SendStringToPrinter call; the ticket* methods set it from
        /// the ticket data, while ticketRecarga and ticketDevolucion use whatever value it already
        /// holds.
        /// </summary>
        public string impresora = "";
        /// <summary>
        /// Notice text set by mensajeC and printed by ticketRecarga; it stays from one call to the
        /// next unless mensajeC sets it again.
        /// </summary>
        private string Aclaraciones = "";
        /// <summary>
        /// Validity text set by mensajeC; like Aclaraciones, it keeps its previous value when
        /// mensajeC's switch has no matching case.
        /// </summary>
        private string TiempoVigente = ""; 

        /// <summary>
        /// Each fixed-pattern method sends exactly 40 characters plus a newline, so the rule fills
        /// one full printer line.
        /// </summary>
        public void LineasGuion()
        {
            this.ticket= "----------------------------------------" + "\n";   
            RawPrinterHelper.SendStringToPrinter(impresora, this.ticket);
        }
        public void LineasAsterisco()
        {
            this.ticket = "****************************************" + "\n";
            RawPrinterHelper.SendStringToPrinter(impresora, this.ticket);
        }
        public void LineasIgual()
        {
            this.ticket = "========================================" + "\n";
            RawPrinterHelper.SendStringToPrinter(impresora, this.ticket);
        }
        public void LineasTotales()
        {
            // Places a 11-character rule in the last columns, lining up with the amount column
            // used by AgregaArticulo.
            this.ticket = "                             -----------" + "\n";
            RawPrinterHelper.SendStringToPrinter(impresora, this.ticket);
        }
        public void EncabezadoVenta()
        {
            // Puts the heading at the right edge, over the 11-column amount field that
            // AgregaArticulo fills.
            this.ticket = "                                 Importe" + "\n";
            RawPrinterHelper.SendStringToPrinter(impresora, this.ticket);
        }
        /// <summary>
        /// Left-aligns text: anything over 40 characters is cut to its first 40, and no padding is
        /// added.
        /// </summary>
        public void TextoIzquierda(String par1)
        {
            max = par1.Length;
            if (max > 40)
            {
                // For a 45-character input, cort is 5, so Remove(40, 5) drops the last five
                // characters and keeps columns 1 to 40.
                cort = max - 40;
                parte1 = par1.Remove(40, cort);
            }
            else
                parte1 = par1;
            this.ticket = parte1 + "\n";
            RawPrinterHelper.SendStringToPrinter(impresora, this.ticket);
        }
        /// <summary>
        /// Right-aligns text in 40 columns by putting spaces before it.
        /// </summary>
        public void TextoDerecha(String par1)
        {
            this.ticket = "";
            max = par1.Length;
            if (max > 40)
            {
                cort = max - 40;
                parte1 = par1.Remove(40, cort);
            }
            else
                parte1 = par1;
            // The padding count comes from the untruncated par1; for input of 40 characters or
            // more it is zero or negative, so the loop adds nothing and the truncated text starts
            // at column 1.
            max = 40 - par1.Length;
            for (int i = 0; i < max; i++)
                this.ticket += " ";
            this.ticket += parte1 + "\n";
            RawPrinterHelper.SendStringToPrinter(impresora, this.ticket);
        }
        /// <summary>
        /// Centers text by putting half of the free columns before it; no trailing spaces are
        /// added.
        /// </summary>
        public void TextoCentro(String par1)
        {
            this.ticket = "";
            max = par1.Length;
            if (max > 40)
            {
                cort = max - 40;
                parte1 = par1.Remove(40, cort);
            }
            else
                parte1 = par1;
            // Integer division rounds down: "Venta" (5 characters) gives (40 - 5) / 2 = 17 leading
            // spaces. An empty string gives 20 spaces and a newline, which is how the receipt
            // methods print a blank line.
            max = (40 - parte1.Length) / 2;
            for (int i = 0; i < max; i++)
                this.ticket += " ";
            this.ticket += parte1 + "\n";
            RawPrinterHelper.SendStringToPrinter(impresora, this.ticket);
        }
        /// <summary>
        /// Prints one value at the left edge and one at the right edge of the same line, each cut
        /// to 18 characters so at least 4 spaces always separate them.
        /// </summary>
        public void TextoExtremos(String par1, String par2)
        {
            max = par1.Length;
            if (max > 18)
            {
                cort = max - 18;
                parte1 = par1.Remove(18, cort);
            }
            else
                parte1 = par1;
            this.ticket = parte1;

            max = par2.Length;
            if (max > 18)
            {
                cort = max - 18;
                parte2 = par2.Remove(18, cort);
            }
            else
                parte2 = par2;
            // Gap = 40 minus both lengths: "Total" and "12.00" (5 each) leave 30 spaces, so par2
            // ends exactly at column 40.
            max = 40 - (parte1.Length + parte2.Length);
            for (int i = 0; i < max; i++)
                this.ticket += " ";
            this.ticket += parte2 + "\n";
            RawPrinterHelper.SendStringToPrinter(impresora, this.ticket);
        }
        /// <summary>
        /// Prints a label cut to 25 characters with the amount right-aligned at column 40.
        /// </summary>
        public void AgregaTotales(String par1, double total)
        {
            max = par1.Length;
            if (max > 25)
            {
                cort = max - 25;
                parte1 = par1.Remove(25, cort);
            }
            else
                parte1 = par1;
            this.ticket = parte1;
            // Formats with the current culture's currency format, so the symbol and separators
            // follow the machine settings; if label and amount together exceed 40, the negative
            // pad count adds no spaces.
            parte2 = total.ToString("c");
            max = 40 - (parte1.Length + parte2.Length);
            for (int i = 0; i < max; i++)
                this.ticket += " ";
            this.ticket += parte2 + "\n";
            RawPrinterHelper.SendStringToPrinter(impresora, this.ticket);
        }
        /// <summary>
        /// Prints one item line only when the total, formatted as currency, fits in 11 characters;
        /// otherwise a fixed error line is printed in its place.
        /// </summary>
        public void AgregaArticulo(String par1, int cant, double precio, double total)
        {
            if (total.ToString("c").Length <= 11)
            {
                max = par1.Length;
                if (max > 16)
                {
                    cort = max - 16;
                    parte1 = par1.Remove(16, cort);
                }
                else
                    parte1 = par1;
                this.ticket = parte1;
                // The name, cut to 16 characters, is padded to column 19, then 10 more spaces
                // reach column 29, leaving 11 columns for the amount.
                max = 3 + (16 - parte1.Length);
                for (int i = 0; i < max; i++)
                    this.ticket += " ";
                max = 10;
                for (int i = 0; i < max; i++)
                    this.ticket += " ";
                // Right-aligns the amount in the last 11 columns: "Cafe" takes 4 + 15 + 10 = 29
                // columns, and an amount formatted as "$12.50" (6 characters) gets 5 more spaces,
                // ending at column 40.
                max = 11 - total.ToString("c").Length;
                for (int i = 0; i < max; i++)
                    this.ticket += " ";
                this.ticket += total.ToString("c") + "\n";
                RawPrinterHelper.SendStringToPrinter(impresora, this.ticket);

            }
            else
            {
                RawPrinterHelper.SendStringToPrinter(impresora, "Error, valor fuera de rango\n");
            }
        }
        /// <summary>
        /// Sends two raw control sequences as separate calls, the one in enterStr first and then
        /// the one in cutStr; every receipt method ends with this call.
        /// </summary>
        public void CortaTicket()
        {
            string cutStr = "\x1b\x6d";
            string enterStr = "\x1b\x64" + "\x05";
            RawPrinterHelper.SendStringToPrinter(impresora, enterStr);
            RawPrinterHelper.SendStringToPrinter(impresora, cutStr);
        }

        public void AbreCajon()
        {
            string cutStr = "\x1b\x70" + "\x00" + "\x0F" + "\x96";
            RawPrinterHelper.SendStringToPrinter(impresora, cutStr);
        }

        /// <summary>
        /// Sends three raw control sequences in order; the last one carries the message.
        /// </summary>
        public void CodigoBarras(String mensaje)
        {
            string cutStr = "\x1D" + "h" + "#";
            RawPrinterHelper.SendStringToPrinter(impresora, cutStr);
            cutStr = "\x1D" + "H" + "\x02";
            RawPrinterHelper.SendStringToPrinter(impresora, cutStr);
            // The message length is sent as a single character in front of the message data,
            // followed by a terminating zero character.
            cutStr = "\x1D" + "k" + "H" + (char)mensaje.Length + mensaje + "\x00";
            RawPrinterHelper.SendStringToPrinter(impresora, cutStr);
        }

        /// <summary>
        /// Pads Cadena to Longitud: format 1 adds spaces on the right, format 2 adds them on the
        /// left, and any other value centers it. Strings already at or over Longitud come back
        /// unchanged, never truncated.
        /// </summary>
        public String Formatea(String Cadena, int Longitud, int Formato)
        {
            String Resultado = "";
            switch (Formato)
            {

                case (1):
                    if (Cadena.Length < Longitud)
                        Resultado = Cadena + new string(' ', (Longitud - Cadena.Length));
                    else
                        Resultado = Cadena;
                    break;
                case (2):
                    if (Cadena.Length < Longitud)
                        Resultado = new string(' ', (Longitud - Cadena.Length)) + Cadena;
                    else
                        Resultado = Cadena;
                    break;
                default:
                    if (Cadena.Length < Longitud)
                        {
                            // The division is integer before the cast, so Round changes nothing:
                            // Longitud 10 and "abc" give 7 / 2 = 3 leading spaces and a
                            // 6-character result with no trailing spaces.
                            int total = Convert.ToInt32(Math.Round((decimal)((Longitud - Cadena.Length) / 2)));
                            Resultado = new string(' ', total) + Cadena;
                        }
                    else
                        Resultado = Cadena;
                    break;
            }
            return Resultado;
        }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL string literal in the
        /// lookups below.
        /// </summary>
        private static string LiteralSql(string valor)
        {
            return valor.Replace("'", "''");
        }

        /// <summary>
        /// Prints a signed-sale receipt: header, company block, terminal and card data, amount,
        /// then a signature line or an unsigned-authorization notice, date and time, and a cut.
        /// </summary>
        public void ticketVenta(ticket datos, string cnx)
        {
            // The connection string is a static field of clsBaseDatos, shared by every instance,
            // and is assigned before the instance is created and queried.
            clsBaseDatos.cxnBD = cnx;
            clsBaseDatos objConexion = new clsBaseDatos();
            // Must come before the first TextoCentro call, because every helper sends immediately
            // to impresora.
            impresora = datos.Impresora;

            TextoCentro("BANORTE");
            TextoCentro("Venta");
            TextoCentro("");
            DataTable datosEmpresa = new DataTable();
            // The company block is printed once per returned row; if no row matches company code
            // 1, the receipt has no company header.
            datosEmpresa = objConexion.datatableBD("SELECT * FROM tblempresa WHERE COD_EMPRESA = 1;");
            string Empresa = "";
            foreach (DataRow Empresa_row in datosEmpresa.Rows)
            {
                Empresa = Empresa_row["NOM_COM"].ToString();
                TextoCentro(Empresa);
                // The interior number is added, with its " Int. " prefix, only when that column is
                // non-empty.
                Empresa = Empresa_row["DIR1_EMP"].ToString() + " #" + Empresa_row["EXT_EMP"].ToString() + 
                    (Empresa_row["INT_EMP"].ToString().Length > 0?" Int. "+Empresa_row["INT_EMP"].ToString(): "") + 
                    " Col. "+
                    Empresa_row["COL_EMP"].ToString();
                TextoCentro(Empresa);
                // City, state and country names are each looked up by the code stored in the
                // company row and joined with commas, followed by the postal code.
                Empresa = objConexion.stringValor("SELECT DES_CID FROM tblciudad WHERE COD_CID = '" + LiteralSql(Empresa_row["COD_CD"].ToString())+"'");
                Empresa=Empresa+", "+ objConexion.stringValor("SELECT NOM_EST FROM tblestado WHERE COD_EST = '" + LiteralSql(Empresa_row["COD_EDO"].ToString()) + "'");
                Empresa = Empresa + ", " + objConexion.stringValor("SELECT DES_PAIS FROM tblpais WHERE COD_PAIS = '" + LiteralSql(Empresa_row["COD_PAIS"].ToString()) + "'");
                Empresa = Empresa + " CP "+
                    Empresa_row["CP_EMP"].ToString() + ".";
                TextoCentro(Empresa);
                Empresa = "Tel:"+Empresa_row["TEL1_EMP"].ToString();
                TextoCentro(Empresa);
            }
            Empresa="";
            TextoCentro(Empresa);
            // Each optional line is printed only when its field is non-empty; the ticket fields
            // must not be null, because .Length on a null string throws.
            if (datos.Afiliacion.Length>0)
            {
                Empresa = "Afiliacion:  " + datos.Afiliacion;
                TextoIzquierda(Empresa);
            }
            if (datos.TerminalID.Length>0)
            {
                Empresa = "Terminal ID: " + datos.TerminalID;
                TextoIzquierda(Empresa);
            }
            if (datos.NumControl.Length>0)
            {
                Empresa = "Numero de control: " + datos.NumControl;
                TextoIzquierda(Empresa);
            }
            // Prints card number and expiry under a shared heading when either one is present; an
            // empty one just leaves its place blank.
            if (datos.NumTarjeta.Length > 0 || datos.Vigencia.Length>0)
            {
                Empresa = "Numero de tarjeta"+"   Vigencia";
                TextoCentro(Empresa);
                Empresa = datos.NumTarjeta + "     " + datos.Vigencia;
                TextoCentro(Empresa);
            }
            Empresa = "";
            TextoCentro(Empresa);
            // Mensaje is always printed, uppercased and centered, even when empty.
            Empresa = datos.Mensaje.ToUpper();
            TextoCentro(Empresa);
            if (datos.Tipo1.Length>0||datos.Tipo2.Length>0)
            {
                Empresa = "Tipo de tarjeta: " + datos.Tipo1+" "+"Tipo: "+datos.Tipo2;
                TextoIzquierda(Empresa);
            }
            if (datos.Banco.Length>0)
            {
                Empresa = "Banco Emisor: " + datos.Banco;
                TextoIzquierda(Empresa);
            }
            Empresa = "";
            TextoCentro(Empresa);
            if (datos.Autorizacion.Length>0)
            {
                Empresa = "Codigo Autorizacion: " + datos.Autorizacion;
                TextoIzquierda(Empresa);
            }
            if (datos.Referencia.Length>0)
            {
                Empresa = "Referencia: " + datos.Referencia;
                TextoIzquierda(Empresa);
                Empresa = "";
                TextoCentro(Empresa);
            }
            Empresa = "";
            TextoCentro(Empresa);
            Empresa = "Importe: $" + datos.Importe;
            TextoIzquierda(Empresa);
            Empresa = "";
            // A non-empty Nombre prints a signature rule above the name; otherwise the receipt
            // states that no signature was required.
            if (datos.Nombre.Length>0)
            {
                TextoCentro(Empresa);
                Empresa = "_________________________________";
                TextoCentro(Empresa);
                Empresa = datos.Nombre;
                TextoCentro(Empresa);
                Empresa = "";
                TextoCentro(Empresa);
            }
            else
            {
                TextoCentro(Empresa);
                Empresa = "AUTORIZADO SIN FIRMA";
                TextoCentro(Empresa);
            }
            Empresa = "Fecha: " + datos.Fecha;
            TextoIzquierda(Empresa);
            Empresa = "Hora: " + datos.Hora;
            TextoIzquierda(Empresa);
            // These trailing empty centered lines advance the paper before CortaTicket.
            Empresa = "";
            TextoCentro(Empresa);
            Empresa = "";
            TextoCentro(Empresa);
            Empresa = "";
            TextoCentro(Empresa);
            TextoCentro(Empresa);
            Empresa = "";
            TextoCentro(Empresa);
            CortaTicket();
        }

        /// <summary>
        /// Same layout as ticketVenta up to the amount, then it prints a fixed
        /// electronic-authorization notice, Modo and Nombre, and always prints the four EMV value
        /// lines, even when their values are empty.
        /// </summary>
        public void ticketVentaNIP(ticket datos, string cnx)
        {
            clsBaseDatos.cxnBD = cnx;
            clsBaseDatos objConexion = new clsBaseDatos();
            impresora = datos.Impresora;
            TextoCentro("BANORTE");
            TextoCentro("Venta");
            TextoCentro("");
            DataTable datosEmpresa = new DataTable();
            datosEmpresa = objConexion.datatableBD("SELECT * FROM tblempresa WHERE COD_EMPRESA = 1;");
            string Empresa = "";
            foreach (DataRow Empresa_row in datosEmpresa.Rows)
            {
                Empresa = Empresa_row["NOM_COM"].ToString();
                TextoCentro(Empresa);
                Empresa = Empresa_row["DIR1_EMP"].ToString() + " #" + Empresa_row["EXT_EMP"].ToString() + 
                    (Empresa_row["INT_EMP"].ToString().Length > 0?" Int. " +Empresa_row["INT_EMP"].ToString(): "") + 
                    " Col. " +
                    Empresa_row["COL_EMP"].ToString();
                TextoCentro(Empresa);
                Empresa = objConexion.stringValor("SELECT DES_CID FROM tblciudad WHERE COD_CID = '" + LiteralSql(Empresa_row["COD_CD"].ToString()) + "'");
                Empresa = Empresa + ", " + objConexion.stringValor("SELECT NOM_EST FROM tblestado WHERE COD_EST = '" + LiteralSql(Empresa_row["COD_EDO"].ToString()) + "'");
                Empresa = Empresa + ", " + objConexion.stringValor("SELECT DES_PAIS FROM tblpais WHERE COD_PAIS = '" + LiteralSql(Empresa_row["COD_PAIS"].ToString()) + "'");
                Empresa = Empresa + " CP " +
                    Empresa_row["CP_EMP"].ToString() + ".";
                TextoCentro(Empresa);
                Empresa = "Tel:" + Empresa_row["TEL1_EMP"].ToString();
                TextoCentro(Empresa);
            }
            Empresa = "";
            TextoCentro(Empresa);
            if (datos.Afiliacion.Length > 0)
            {
                Empresa = "Afiliacion:  " + datos.Afiliacion;
                TextoIzquierda(Empresa);
            }
            if (datos.TerminalID.Length > 0)
            {
                Empresa = "Terminal ID: " + datos.TerminalID;
                TextoIzquierda(Empresa);
            }
            if (datos.NumControl.Length > 0)
            {
                Empresa = "Numero de control: " + datos.NumControl;
                TextoIzquierda(Empresa);
            }
            if (datos.NumTarjeta.Length > 0 || datos.Vigencia.Length > 0)
            {
                Empresa = "Numero de tarjeta"+"   Vigencia";
                TextoCentro(Empresa);
                Empresa = datos.NumTarjeta+ "     "+ datos.Vigencia;
                TextoCentro(Empresa);
            }
            Empresa = "";
            TextoCentro(Empresa);
            Empresa = datos.Mensaje.ToUpper();
            TextoCentro(Empresa);
            if (datos.Tipo1.Length > 0 || datos.Tipo2.Length > 0)
            {
                Empresa = "Tipo de tarjeta: " + datos.Tipo1+" "+"Tipo: "+datos.Tipo2;
                TextoIzquierda(Empresa);
            }
            if (datos.Banco.Length > 0)
            {
                Empresa = "Banco Emisor: " + datos.Banco;
                TextoIzquierda(Empresa);
            }
            Empresa = "";
            TextoCentro(Empresa);
            if (datos.Autorizacion.Length > 0)
            {
                Empresa = "Codigo Autorizacion: " + datos.Autorizacion;
                TextoIzquierda(Empresa);
            }
            if (datos.Referencia.Length > 0)
            {
                Empresa = "Referencia: " + datos.Referencia;
                TextoIzquierda(Empresa);
                Empresa = "";
                TextoCentro(Empresa);
            }
            // There is no blank line before the amount here, unlike ticketVenta, so it follows the
            // reference block directly.
            Empresa = "Importe: $" + datos.Importe;
            TextoIzquierda(Empresa);
            Empresa = "";
            TextoCentro(Empresa);
            Empresa = "AUTORIZADO CON";
            TextoCentro(Empresa);
            Empresa = "FIRMA ELECTRONICA";
            TextoCentro(Empresa);
            Empresa = datos.Modo;
            TextoCentro(Empresa);
            Empresa = datos.Nombre;
            TextoCentro(Empresa);
            Empresa = "";
            TextoCentro(Empresa);
            

            Empresa = "Fecha: " + datos.Fecha;
            TextoIzquierda(Empresa);
            Empresa = "Hora: " + datos.Hora;
            TextoIzquierda(Empresa);
            Empresa = "";
            TextoCentro(Empresa);
            Empresa = "";
            TextoCentro(Empresa);
            // Printed unconditionally and centered, unlike ticketDeclinadaEMV, which prints these
            // only when non-empty and left-aligned.
            Empresa = "AID: "+ datos.AID;
            TextoCentro(Empresa);
            Empresa = "TVR: " + datos.TVR;
            TextoCentro(Empresa);
            Empresa = "TSI: " + datos.TSI;
            TextoCentro(Empresa);
            Empresa = "APN: " + datos.APN;
            TextoCentro(Empresa);
            Empresa = "";
            TextoCentro(Empresa);
            TextoCentro(Empresa);
            CortaTicket();
        }

        /// <summary>
        /// Prints a declined-transaction receipt: header, company block, terminal data, message,
        /// date and time, the non-empty EMV values, then one line per entry decoded from TAGS_EMV.
        /// </summary>
        public void ticketDeclinadaEMV(ticket datos, string cnx)
        {
            clsBaseDatos.cxnBD = cnx;
            clsBaseDatos objConexion = new clsBaseDatos();
            impresora = datos.Impresora;
            TextoCentro("BANORTE");
            TextoCentro("Venta");
            TextoCentro("");
            DataTable datosEmpresa = new DataTable();
            datosEmpresa = objConexion.datatableBD("SELECT * FROM tblempresa WHERE COD_EMPRESA = 1;");
            string Empresa = "";
            foreach (DataRow Empresa_row in datosEmpresa.Rows)
            {
                Empresa = Empresa_row["NOM_COM"].ToString();
                TextoCentro(Empresa);
                Empresa = Empresa_row["DIR1_EMP"].ToString() + " #" + Empresa_row["EXT_EMP"].ToString() + 
                    (Empresa_row["INT_EMP"].ToString().Length > 0?" Int. " +Empresa_row["INT_EMP"].ToString(): "") + 
                    " Col. " +
                    Empresa_row["COL_EMP"].ToString();
                TextoCentro(Empresa);
                Empresa = objConexion.stringValor("SELECT DES_CID FROM tblciudad WHERE COD_CID = '" + LiteralSql(Empresa_row["COD_CD"].ToString()) + "'");
                Empresa = Empresa + ", " + objConexion.stringValor("SELECT NOM_EST FROM tblestado WHERE COD_EST = '" + LiteralSql(Empresa_row["COD_EDO"].ToString()) + "'");
                Empresa = Empresa + ", " + objConexion.stringValor("SELECT DES_PAIS FROM tblpais WHERE COD_PAIS = '" + LiteralSql(Empresa_row["COD_PAIS"].ToString()) + "'");
                Empresa = Empresa + " CP " +
                    Empresa_row["CP_EMP"].ToString() + ".";
                TextoCentro(Empresa);
                Empresa = "Tel:" + Empresa_row["TEL1_EMP"].ToString();
                TextoCentro(Empresa);
            }
            Empresa = "";
            TextoCentro(Empresa);
            if (datos.Afiliacion.Length > 0)
            {
                Empresa = "Afiliacion:  " + datos.Afiliacion;
                TextoIzquierda(Empresa);
            }
            if (datos.TerminalID.Length > 0)
            {
                Empresa = "Terminal ID: " + datos.TerminalID;
                TextoIzquierda(Empresa);
            }
            if (datos.NumControl.Length > 0)
            {
                Empresa = "Numero de control: " + datos.NumControl;
                TextoIzquierda(Empresa);
            }
            Empresa = "";
            TextoCentro(Empresa);
            Empresa = datos.Mensaje.ToUpper();
            TextoCentro(Empresa);
            Empresa = "";
            TextoCentro(Empresa);
            

            Empresa = "Fecha: " + datos.Fecha;
            TextoIzquierda(Empresa);
            Empresa = "Hora: " + datos.Hora;
            TextoIzquierda(Empresa);
            Empresa = "";
            TextoCentro(Empresa);
            Empresa = "";
            TextoCentro(Empresa);
            // Only values that are present get a line, so missing fields leave no empty labels.
            if (datos.AID.Length > 0)
            {
                Empresa = "AID: " + datos.AID;
                TextoIzquierda(Empresa);
            }
            if (datos.TVR.Length > 0)
            {
                Empresa = "TVR: " + datos.TVR;
                TextoIzquierda(Empresa);
            }
            if (datos.TSI.Length > 0)
            {
                Empresa = "TSI: " + datos.TSI;
                TextoIzquierda(Empresa);
            }
            if (datos.APN.Length > 0)
            {
                Empresa = "APN: " + datos.APN;
                TextoIzquierda(Empresa);
            }
            Empresa = "";
            TextoCentro(Empresa);

            // TAGS_EMV is read as back-to-back hex text entries of tag, one-byte length and value.
            // It must hold at least one complete entry: the body runs before the length check, and
            // Substring fails on shorter text.
            string tagList = datos.TAGS_EMV;
            do
            {
                // The first four characters decide the tag size: the listed codes are two-byte
                // tags (four hex characters), and every other tag is taken as one byte (two
                // characters).
                string tag = tagList.Substring(0, 4);
                int pos = 0;
                switch (tag)
                {
                    case "5F20": case "5F24": case "5F25": case "5F28": case "5F2A": case "5F30": case "5F34":
                    case "9F02": case "9F03": case "9F07": case "9F09": case "9F0D": case "9F0E": case "9F0F":
                    case "9F10": case "9F12": case "9F15": case "9F1A": case "9F1C": case "9F1E": case "9F21":
                    case "9F26": case "9F27": case "9F33": case "9F34": case "9F35": case "9F36": case "9F37":
                    case "9F39": case "9F41": case "9F53":
                        pos = 4;
                        break;
                    default:
                        pos = 2;
                        break;
                }
                tag = tagList.Substring(0, pos);
                // The two hex characters after the tag give the value length in bytes; the value
                // spans twice that many characters.
                int tagLength = Convert.ToInt32(tagList.Substring(pos, 2), 16);
                // Trace: "9F120241429A01FF" gives tag 9F12, length 02, value "4142"; the next pass
                // gives tag 9A, length 01, value "FF"; the list is then empty and the loop ends.
                string tagValue = tagList.Substring(pos + 2, tagLength * 2);
                switch (tag)
                {
                    // These two tags have their value turned from hex into characters before
                    // printing, so "4142" prints as "AB".
                    case "9F12": case "50":
                        TextoIzquierda(tag + "  " + ConvertHex(tagValue));
                        break;
                    // Entries with these tags are parsed and skipped without printing anything.
                    case "5F24": case "5A":
                        break;
                    default:
                        // All other tags print as the tag followed by its raw hex value, cut to 40
                        // columns by TextoIzquierda.
                        TextoIzquierda(tag + "  " + tagValue);
                        break;
                }
                // Drops the entry just handled; an entry whose stated length runs past the end of
                // the text makes Substring throw.
                tagList = tagList.Substring(pos + 2 + tagLength * 2);
            } while (tagList.Length > 0);

            TextoCentro(Empresa);
            CortaTicket();
        }

        /// <summary>
        /// Turns each pair of hex digits into the character with that code. Any failure, such as a
        /// non-hex pair or an odd length, is written to the console and returns an empty string,
        /// discarding anything already decoded.
        /// </summary>
        private string ConvertHex(String hexString)
        {
            try
            {
                string ascii = string.Empty;

                for (int i = 0; i < hexString.Length; i += 2)
                {
                    string hs = string.Empty;

                    hs = hexString.Substring(i, 2);
                    UInt64 decval = System.Convert.ToUInt64(hs, 16);
                    char character = System.Convert.ToChar(System.Convert.ToInt64(hs, 16));
                    ascii += character;
                }

                return ascii;
            }
            catch (Exception ex) { Console.WriteLine(ex.Message); }

            return string.Empty;
        }
        /// <summary>
        /// Prints a cancellation receipt in the ticketVenta layout, adding the original reference;
        /// when Nombre is empty it prints nothing at the signature spot.
        /// </summary>
        public void ticketCancelacion(ticket datos, string cnx)
        {
            clsBaseDatos.cxnBD = cnx;
            clsBaseDatos objConexion = new clsBaseDatos();
            impresora = datos.Impresora;
            TextoCentro("BANORTE");
            TextoCentro("Cancelacion");
            TextoCentro("");
            DataTable datosEmpresa = new DataTable();
            datosEmpresa = objConexion.datatableBD("SELECT * FROM tblempresa WHERE COD_EMPRESA = 1;");
            string Empresa = "";
            foreach (DataRow Empresa_row in datosEmpresa.Rows)
            {
                Empresa = Empresa_row["NOM_COM"].ToString();
                TextoCentro(Empresa);
                Empresa = Empresa_row["DIR1_EMP"].ToString() + " #" + Empresa_row["EXT_EMP"].ToString() + (Empresa_row["INT_EMP"].ToString().Length>0?" Int. "+Empresa_row["INT_EMP"].ToString():"")+" Col. " + Empresa_row["COL_EMP"].ToString();
                TextoCentro(Empresa);
                Empresa = objConexion.stringValor("SELECT DES_CID FROM tblciudad WHERE COD_CID = '" + LiteralSql(Empresa_row["COD_CD"].ToString()) + "'");
                Empresa = Empresa+", "+ objConexion.stringValor("SELECT NOM_EST FROM tblestado WHERE COD_EST = '" + LiteralSql(Empresa_row["COD_EDO"].ToString()) + "'");
                Empresa = Empresa + ", " + objConexion.stringValor("SELECT DES_PAIS FROM tblpais WHERE COD_PAIS = '" + LiteralSql(Empresa_row["COD_PAIS"].ToString()) + "'");
                Empresa = Empresa + " CP " + Empresa_row["CP_EMP"].ToString() + ".";
                TextoCentro(Empresa);
                Empresa = "Tel:" + Empresa_row["TEL1_EMP"].ToString();
                TextoCentro(Empresa);
            }
            Empresa = "";
            TextoCentro(Empresa);
            if (datos.Afiliacion.Length > 0)
            {
                Empresa = "Afiliacion:  " + datos.Afiliacion;
                TextoIzquierda(Empresa);
            }
            if (datos.TerminalID.Length > 0)
            {
                Empresa = "Terminal ID: " + datos.TerminalID;
                TextoIzquierda(Empresa);
            }
            if (datos.NumControl.Length > 0)
            {
                Empresa = "Numero de control: " + datos.NumControl;
                TextoIzquierda(Empresa);
            }
            if (datos.NumTarjeta.Length > 0 || datos.Vigencia.Length > 0)
            {
                Empresa = "Numero de tarjeta"+"   Vigencia";
                TextoCentro(Empresa);
                Empresa = datos.NumTarjeta + "     " + datos.Vigencia;
                TextoCentro(Empresa);
            }
            Empresa = "";
            TextoCentro(Empresa);
            Empresa = datos.Mensaje.ToUpper();
            TextoCentro(Empresa);
            if (datos.Tipo1.Length > 0 || datos.Tipo2.Length > 0)
            {
                Empresa = "Tipo de tarjeta: " + datos.Tipo1+" "+"Tipo: "+datos.Tipo2;
                TextoIzquierda(Empresa);
            }
            // In this receipt the blank separator line belongs to the bank block, so it only
            // appears when Banco is present.
            if (datos.Banco.Length > 0)
            {
                Empresa = "Banco Emisor: " + datos.Banco;
                TextoIzquierda(Empresa);
                Empresa = "";
                TextoCentro(Empresa);
            }
            if (datos.Autorizacion.Length > 0)
            {
                Empresa = "Codigo Autorizacion: " + datos.Autorizacion;
                TextoIzquierda(Empresa);
            }
            if (datos.Referencia.Length > 0)
            {
                Empresa = "Referencia: " + datos.Referencia;
               TextoIzquierda(Empresa);
            }
            // Tested on Referencia, not ReferenciaOriginal, so the original reference line appears
            // only when Referencia is non-empty.
            if (datos.Referencia.Length > 0)
            {
                Empresa = "Referencia original : " + datos.ReferenciaOriginal;
                TextoIzquierda(Empresa);
                Empresa = "";
                TextoCentro(Empresa);
            }
            Empresa = "Importe: $" + datos.Importe;
            TextoIzquierda(Empresa);
            Empresa = "";
            TextoCentro(Empresa);
            if (datos.Nombre.Length > 0)
            {
                Empresa = "_________________________________";
                TextoCentro(Empresa);
                Empresa = datos.Nombre;
                TextoCentro(Empresa);
                Empresa = "";
                TextoCentro(Empresa);
            }
            Empresa = "Fecha: " + datos.Fecha;
            TextoIzquierda(Empresa);
            Empresa = "Hora: " + datos.Hora;
            TextoIzquierda(Empresa);
            Empresa = "";
            TextoCentro(Empresa);
            Empresa = "";
            TextoCentro(Empresa);
            Empresa = "";
            TextoCentro(Empresa);
            TextoCentro(Empresa);
            Empresa = "";
            TextoCentro(Empresa);
            CortaTicket();
        }
        
        /// <summary>
        /// Prints a recharge receipt from plain arguments; impresora is not set here, so it must
        /// already hold the printer name from an earlier assignment.
        /// </summary>
        public void ticketRecarga(string empresa , string Folio ,string moneda,string mensaje,int idEmpresa)
        {
            TextoIzquierda("Empresa: "+ empresa);
            TextoIzquierda("Folio: "+Folio);
            TextoIzquierda("Importe: " + moneda);
            TextoIzquierda("Fecha: " + DateTime.Now.ToString("dd/MM/yyyy"));
            TextoIzquierda("Mensaje: " + mensaje);

            // Must run before the loops below, because it fills TiempoVigente and Aclaraciones for
            // this company and amount.
            mensajeC(idEmpresa , moneda);
            int i = 0, l = 40;
            // Splits the text into 40-character pieces, one printed line each: a 65-character text
            // gives a 40-character line and then a 25-character line.
            for (i = 0; i < TiempoVigente.Length; i = i + 40)
            {
                if (TiempoVigente.Length - i < 40)
                    l = TiempoVigente.Length - i;
                else
                    l = 40;
                TextoIzquierda(TiempoVigente.Substring(i, l));
            }
            l = 40;
            // An empty Aclaraciones, as for company 1 on a new instance, prints no lines.
            for (i = 0; i < Aclaraciones.Length; i = i + 40)
            {
                if (Aclaraciones.Length - i < 40)
                    l = Aclaraciones.Length - i;
                else
                    l = 40;
                TextoIzquierda(Aclaraciones.Substring(i,l));
            }
            CortaTicket();
        }
        /// <summary>
        /// Prints a failed-recharge notice with today's date; like ticketRecarga, it uses the
        /// printer already set in impresora.
        /// </summary>
        public void ticketDevolucion(string empresa, string moneda)
        {
            TextoCentro("Tiempo Aire");
            TextoIzquierda("Empresa: " + empresa);
            TextoIzquierda("Importe: " + moneda);
            TextoIzquierda("Fecha: " + DateTime.Now.ToString("dd/MM/yyyy"));
            TextoIzquierda("Mensaje: No se realizo la recarga");
            CortaTicket();
        }
        /// <summary>
        /// Chooses validity and notice text by company id, and sometimes by amount. Unmatched ids,
        /// and amounts outside case 1's list, leave both fields as they were.
        /// </summary>
        void mensajeC(int i, string monto)
        {
            switch (i)
            {
                case (1):
                    // Company 1 matches the amount as exact text, so "100" matches and "100.00"
                    // does not; Aclaraciones is never set for this company.
                    switch (monto)
                    {
                        case ("100"):
                            TiempoVigente = "Vigencia del tiempo abonado: 60 Dias";
                            break;
                        case ("150"):
                        case ("200"):
                        case ("300"):
                            TiempoVigente = "Vigencia del tiempo abonado: 90 Dias";
                            break;
                        case ("10"):
                            TiempoVigente = "Vigencia del tiempo abonado: 10 Dias";
                            break;
                        case ("20"):
                            TiempoVigente = "Vigencia del tiempo abonado: 20 Dias";
                            break;
                        case ("30"):
                            TiempoVigente = "Vigencia del tiempo abonado: 30 Dias";
                            break;
                        case ("60"):
                            TiempoVigente = "Vigencia del tiempo abonado: 60 Dias";
                            break;
                    }
                    break;
                case (2):
                    Aclaraciones = "DUDA SIN  COSTO MARCA: *8482 DESDE TU IUSACELL O  AL 01800-333-0611";
                    TiempoVigente = "Vigencia del tiempo abonado: 30 Dias";
                    break;
                case (3):
                    Aclaraciones = "Estimado cliente en caso de presentarse "+
                        "algún problema con su tiempo aire favor de comunicarse"+
                        " a atención a clientes TELCEL *264 desde su telcel o desde"+
                        " el interior de la república al 01800-710-5687";
                    TiempoVigente = "Vigencia del tiempo abonado: 30 Dias";
                    break;
                case (4):
                    Aclaraciones = "DUDA SIN  COSTO MARCA: *2473 DESDE TU UNEFON O  AL 01800-234-9000";
                    TiempoVigente = "Vigencia del tiempo abonado: 30 Dias";
                    break;
                case (5):
                    Aclaraciones = "PARA ACLARACIONES MARCA SIN COSTO *MAS O AL 01800-200-9333 DF 1018-3333 PARA CONSULTA SALDO MARCA: *SALDO";
                    // Parses the amount with the current culture, so non-numeric text throws
                    // FormatException. Bands: 30 or less gives 15 days, 31 to 499.99 gives 30
                    // days, and 500 or more gives 60 days.
                    if (Convert.ToDecimal(monto) <= 30)
                    {
                        TiempoVigente = "Vigencia del tiempo abonado: 15 Dias";
                    }
                    else
                        if (Convert.ToDecimal(monto) < 500)
                        {
                            TiempoVigente = "Vigencia del tiempo aire abonado: 30 Dias";
                        }
                    else
                    {
                        TiempoVigente = "Vigencia del tiempo abonado: 60 Dias";
                    }
                    break;
                case (6):
                    Aclaraciones = "DUDA SIN  COSTO MARCA: *611 DESDE TU MOVISTAR O  AL 01800-888-8366";
                    TiempoVigente = "VIGENCIA DEL TIEMPO ABONADO: 60 DIAS";
                    break;
            }

        }
     }
}
