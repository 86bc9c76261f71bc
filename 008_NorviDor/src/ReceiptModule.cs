/*
 * Reads eleven operation parameters from the SDK and copies the card fields into FuncionesSmart.
 * It then builds a list of text lines laid out for 40 columns and prints them as a single page.
 * sendReceipToPrinter fills lineas before calling Print, and imprimePagina draws whatever lineas
 * holds at that moment, so the handler depends on that order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;

namespace NorviDor
{
    /// <summary>
    /// Prints the card receipt of the operation the SDK just finished on the printer named in
    /// FuncionesSmart.impresora_, and leaves the card data of that operation in the static fields
    /// that asigna() and guarda() read. importe is "0" when the amount comes from the SDK.
    /// </summary>
    class ReceiptModule
    {
        /// <summary>
        /// The list is reused: each receipt clears and refills it, and the PrintPage handler reads
        /// it. Two receipts printed at once on one instance would share the same list.
        /// </summary>
        private List<string> lineas = new List<string>();

        public void sendReceipToPrinter(PN4002_Sample.SmartPayment sp, string importe)
        {
            string tipo, tarjeta, autorizacion, referencia, fecha, hora, entrada, monto, propina, tipoTarjeta, nombre;
            sp.getOperationParam("TRANSACTION_TYPE", out tipo);
            sp.getOperationParam("CARD_NUMBER", out tarjeta);
            sp.getOperationParam("CARD_TYPE", out tipoTarjeta);
            sp.getOperationParam("CARDHOLDER_NAME", out nombre);
            sp.getOperationParam("APPROVAL_CODE", out autorizacion);
            sp.getOperationParam("REFERENCE_NUMBER", out referencia);
            sp.getOperationParam("TXN_DATE", out fecha);
            sp.getOperationParam("TXN_TIME", out hora);
            sp.getOperationParam("ENTRY_MODE", out entrada);
            sp.getOperationParam("AMOUNT", out monto);
            sp.getOperationParam("TIP", out propina);

            FuncionesSmart.tipoTarjeta_ = tipoTarjeta;
            FuncionesSmart.numeroTarjeta_ = tarjeta;
            FuncionesSmart.codigoAutorizacion_ = autorizacion;
            FuncionesSmart.codigoReferencia_ = referencia;
            FuncionesSmart.Fecha_ = fecha + " " + hora;
            // An empty type is stored as "0", but tipo itself is left as read, so an empty type
            // still prints as "OPERACION " in the title below.
            FuncionesSmart.TipoTransaccion_ = tipo.Length > 0 ? tipo : "0";
            byte modo;
            // Entry mode falls back to 0 when it is not a whole number from 0 to 255. For example,
            // "5" gives 5, while "" or "300" gives 0.
            FuncionesSmart.tipoEntradas = byte.TryParse(entrada, out modo) ? modo : (byte)0;

            // With importe "0" the SDK amount is read as cents, so "12550" prints as 125.50. Any
            // other importe is printed exactly as given, with no reformatting.
            string total = importe == "0" ? pesos(monto) : importe;
            lineas.Clear();
            lineas.Add(centro(FuncionesSmart.nombreEmpresa_));
            lineas.Add(centro(FuncionesSmart.calle_ + " " + FuncionesSmart.numero_));
            lineas.Add(centro(FuncionesSmart.colonia_ + " CP " + FuncionesSmart.cp_));
            lineas.Add(centro(FuncionesSmart.ciudad_ + ", " + FuncionesSmart.estado_));
            lineas.Add("");
            lineas.Add(centro(nombreOperacion(tipo)));
            lineas.Add("TARJETA      " + tipoTarjeta);
            lineas.Add("NUMERO       " + tarjeta);
            lineas.Add("TITULAR      " + nombre);
            lineas.Add("FECHA/HORA   " + fecha + " " + hora);
            lineas.Add("REFERENCIA   " + referencia);
            lineas.Add("AUTORIZACION " + autorizacion);
            // The tip line is added only when TIP is non-empty and not the literal "0". A value
            // such as "00" still prints, as 0.00.
            if (propina.Length > 0 && propina != "0")
                lineas.Add("PROPINA      $" + pesos(propina));
            lineas.Add("IMPORTE      $" + total);
            if (FuncionesSmart.meses_.Length > 0)
                lineas.Add("MESES        " + FuncionesSmart.meses_);
            lineas.Add("");
            // Operation types 1 and 11 end with a signature line, and every other type ends with
            // the customer-copy caption.
            lineas.Add(centro(tipo == "1" || tipo == "11" ? "FIRMA ____________________" : "COPIA CLIENTE"));

            PrintDocument documento = new PrintDocument();
            documento.PrinterSettings.PrinterName = FuncionesSmart.impresora_;
            documento.DocumentName = "Recibo " + referencia;
            // StandardPrintController prints without the progress dialog that the default print
            // controller shows.
            documento.PrintController = new StandardPrintController();
            documento.PrintPage += imprimePagina;
            documento.Print();
        }

        private void imprimePagina(object sender, PrintPageEventArgs e)
        {
            // Lines are drawn top-down from the top-left corner of the margin, each one lower by
            // the font's line height. With HasMorePages false the receipt is always one page.
            using (Font fuente = new Font(FontFamily.GenericMonospace, 8))
            {
                float y = e.MarginBounds.Top;
                foreach (string linea in lineas)
                {
                    e.Graphics.DrawString(linea, fuente, Brushes.Black, e.MarginBounds.Left, y);
                    y += fuente.GetHeight(e.Graphics);
                }
            }
            e.HasMorePages = false;
        }

        private static string pesos(string centavos)
        {
            decimal c;
            // An unparsable value leaves c at 0, which gives "0.00". The result always has two
            // decimals and a dot, so "7" gives 0.07 and "1,000" gives 10.00.
            decimal.TryParse(centavos, NumberStyles.Number, CultureInfo.InvariantCulture, out c);
            return (c / 100).ToString("0.00", CultureInfo.InvariantCulture);
        }

        private static string centro(string texto)
        {
            // Centres text in 40 columns by padding it on the left up to the midpoint. "VENTA" (5
            // characters) is padded to (40+5)/2 = 22 wide, so 17 spaces go before it. Text of 40
            // characters or more is cut to 40.
            return texto.Length >= 40 ? texto.Substring(0, 40) : texto.PadLeft((40 + texto.Length) / 2);
        }

        private static string nombreOperacion(string tipo)
        {
            // Unknown codes fall through to "OPERACION " followed by the raw code, so "3" prints
            // OPERACION 3.
            switch (tipo)
            {
                case "1": return "VENTA";
                case "2": return "DEVOLUCION";
                case "5": return "CANCELACION";
                case "11": return "AJUSTE DE PROPINA";
                default: return "OPERACION " + tipo;
            }
        }
    }
}
