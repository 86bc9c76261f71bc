/*
 * Reads a CFDI XML file, checks its header, issuer, receiver and each concept's article, unit and
 * taxes against catalog tables through clsBaseDatos, and writes a comma-separated text file named
 * from the stamp UUID under appRuta\temp. The header line tagged E is written first, then one line
 * tagged D per concept, each appended by escribe. The static connection string must be set before
 * the clsBaseDatos instance is built, because its constructor reads it to choose the provider.
 * When a concept matches several articles, a modal frmBusqueda lets the user choose one. On any
 * failure the method returns false, mensaje holds the reason, the partial file is deleted and
 * nombreArchivo is emptied.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;
using System.Data;

namespace SydaRo
{
    /// <summary>
    /// With AutoDual and ComVisible, COM clients get a class interface exposing the public method
    /// and both public fields, so they can read mensaje and nombreArchivo after a call.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]

    public class funciones
    {
        /// <summary>
        /// Set on each failure path and never cleared at the start of a call, so it only describes
        /// the current call when CreaArchivoTxt returned false.
        /// </summary>
        public String mensaje = "";
        /// <summary>
        /// Holds only the file name, without the temp folder; it stays empty when a call fails.
        /// </summary>
        public String nombreArchivo = "";

        /// <summary>
        /// cnx is the connection string, appRuta the folder containing temp, and archivo the full
        /// path of the XML to read; the result is the same value as procesar.
        /// </summary>
        public Boolean CreaArchivoTxt(String cnx, String appRuta, String archivo)
        {
            // Single success flag: each failed check sets it false, later stages test it before
            // running, and it is returned at the end.
            Boolean procesar = true;
            // An earlier call's name is dropped, so a failure of this call never removes its file.
            nombreArchivo = "";

            // The constructor sends a string starting with DSN to the ODBC connection and any
            // other string to SqlClient, and both connections are static, so this assignment also
            // changes them for every other clsBaseDatos user.
            clsBaseDatos.cxnBD = cnx;
            clsBaseDatos bd = new clsBaseDatos();
            String ruta_origen = archivo;

            String tipoComprobante = "";
            String rfcEmisor = "";
            String rfcReceptor = "";
            String UUID = "";

            String Moneda = "";
            String Folio = "";
            String codProd = "";
            String claObli = "";

            String fechaTimbrado = "";
            String folioNativo = "";

            String TasaOCuota = "";
            String Impuesto = "";
            String TipoFactor = "";

            // The temp folder must already exist, because File.AppendText in escribe creates the
            // file but not its directory.
            String ruta_destino = appRuta + @"\temp\";

            String MetodoPago = "";
            String TipoCambio = "";

            String lote = "";
            String caducidad = "";

            String cod_prov = "";
            String cod_art = "";

            String unidad = "";
            String IVA = "";
            String ImpuestoOmitido = "";

            String NoIdentificacion = "";

            String ValorUnitario = "";
            String Cantidad = "";
            String descripcion = "";

            String cadenaSql = "";

            // A missing XML gives false with a message, and no text file is created.
            if (System.IO.File.Exists(ruta_origen))
            {
                FileStream fs = new FileStream(ruta_origen, FileMode.Open, FileAccess.Read);

                XmlDocument document = new XmlDocument();
                // With no resolver, loading does not fetch external DTDs or entities referenced by
                // the XML.
                document.XmlResolver = null;
                try
                {
                    document.Load(ruta_origen);
                    String DocumentElement = document.OuterXml;


                    XmlTextReader reader = new XmlTextReader(new StringReader(DocumentElement));
                    // Elements are matched by their qualified name, so only documents that use the
                    // tfd and cfdi prefixes are recognised; without a stamp element the document
                    // is rejected further down.
                    XmlNodeList nlist = document.GetElementsByTagName("tfd:TimbreFiscalDigital");
                    if (nlist.Count > 0)
                    {
                        // If there are several stamp elements, the UUID and date of the last one
                        // are kept.
                        foreach (XmlElement xe in nlist)
                        {
                            UUID = xe.GetAttribute("UUID");
                            fechaTimbrado = xe.GetAttribute("FechaTimbrado");
                        }

                        // A UUID of ABC gives the name CFDIP-ABC.txt; an empty UUID still gives
                        // CFDIP-.txt.
                        nombreArchivo = "CFDIP-" + UUID + ".txt";

                        // Rejecting invalid file-name characters, such as path separators, keeps
                        // the output inside the temp folder.
                        if (nombreArchivo.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                        {
                            mensaje = "El UUID del CFDI no es válido.";
                            nombreArchivo = "";
                            fs.Close();
                            return false;
                        }

                        // escribe only appends, so a file left by an earlier run with the same
                        // UUID is removed first to avoid mixing its lines into the new one.
                        if (File.Exists(ruta_destino + nombreArchivo))
                        {
                            File.Delete(ruta_destino + nombreArchivo);
                        }

                        // Every output field is wrapped in this double quote and fields are
                        // separated by commas.
                        String val1 = "\"";

                        foreach (XmlElement elem in document.GetElementsByTagName("cfdi:Comprobante"))
                        {
                            tipoComprobante = elem.GetAttribute("TipoDeComprobante");
                            Moneda = elem.GetAttribute("Moneda");
                            Folio = elem.GetAttribute("Folio");
                            MetodoPago = elem.GetAttribute("MetodoPago");
                        
                            try
                            {
                                // A missing attribute makes GetAttribute return an empty string,
                                // which falls back to an exchange rate of 1.0000.
                                TipoCambio = elem.GetAttribute("TipoDeCambio");
                                if (TipoCambio.Length == 0)
                                {
                                    TipoCambio = "1.0000";
                                }
                           
                            }
                            catch
                            {
                                TipoCambio = "1.0000";
                            }


                            // Only income documents, type I, are converted; break leaves the
                            // Comprobante loop with procesar false.
                            if (tipoComprobante != "I")
                            {
                                mensaje = "El CFDI no es de INGRESO.";
                                procesar = false;
                                break;
                            }

                            if (procesar)
                            {
                                // stringValor returns the count as text, which is converted to a
                                // number here; the currency's COD_MON then goes into the header as
                                // folioNativo.
                                if (Convert.ToInt16(bd.stringValor("SELECT COUNT(*) FROM tblmonedas WHERE ABREVIA = @p0;", Moneda)) == 0)
                                {
                                    mensaje = "La Moneda del CFDI no existe.";
                                    procesar = false;
                                    break;
                                }
                                folioNativo = bd.stringValor("SELECT COD_MON FROM tblmonedas WHERE ABREVIA = @p0;", Moneda);
                            }
                        }

                        if (procesar)
                        {
                            foreach (XmlElement elem1 in document.GetElementsByTagName("cfdi:Emisor"))
                            {
                                rfcEmisor = elem1.GetAttribute("Rfc");

                                // The issuer RFC must belong to a supplier, and that supplier's
                                // COD_PROV goes into the header.
                                if (Convert.ToInt16(bd.stringValor("SELECT COUNT(*)  FROM tblCatProveedor WHERE RFC_PROV = @p0;", rfcEmisor)) == 0)
                                {
                                    mensaje = "No existe el proveedor.";
                                    procesar = false;
                                    break;
                                }
                                cod_prov = bd.stringValor("SELECT COD_PROV FROM tblCatProveedor WHERE RFC_PROV = @p0;", rfcEmisor);
                            }
                        }

                        if (procesar)
                        {
                            foreach (XmlElement elem1 in document.GetElementsByTagName("cfdi:Receptor"))
                            {
                                rfcReceptor = elem1.GetAttribute("Rfc");

                                // The receiver RFC must be one of the companies in tblEmpresa;
                                // nothing from it goes into the output.
                                if (Convert.ToInt16(bd.stringValor("SELECT COUNT(*)  FROM tblEmpresa WHERE RFC1_EMP  = @p0;", rfcReceptor)) == 0)
                                {
                                    mensaje = "La empresa no es el receptor del CFDI.";
                                    procesar = false;
                                    break;
                                }
                            }
                        }

                        if (procesar)
                        {
                            // Header field order is E, document type, supplier code, Folio, stamp
                            // date, UUID, currency code, exchange rate and payment method, for
                            // example "E","I","P1",...
                            String msCFD = val1 + "E" + val1;
                            msCFD += "," + val1 + tipoComprobante + val1;
                            msCFD += "," + val1 + cod_prov + val1;
                            msCFD += "," + val1 + Folio + val1;
                            msCFD += "," + val1 + fechaTimbrado + val1;
                            msCFD += "," + val1 + UUID + val1;
                            msCFD += "," + val1 + folioNativo + val1;
                            msCFD += "," + val1 + TipoCambio + val1;
                            msCFD += "," + val1 + MetodoPago + val1;

                            escribe(1, msCFD, ruta_destino + nombreArchivo);
                        }

                        if (procesar)
                        {
                            // A break inside the Concepto loop only leaves that loop, so the check
                            // at the top of the next iteration, including one under a further
                            // Conceptos element, stops any more concepts once procesar is false.
                            foreach (XmlElement elem1 in document.GetElementsByTagName("cfdi:Conceptos"))
                            {
                                foreach (XmlElement elem2 in elem1.GetElementsByTagName("cfdi:Concepto"))
                                {
                                    if (procesar == false)
                                    {
                                        break;
                                    }

                                    try
                                    {
                                        // NoIdentificacion, when present, is the search key and
                                        // codProd is cleared; otherwise ClaveProdServ becomes the
                                        // key and is kept in codProd.
                                        NoIdentificacion = elem2.GetAttribute("NoIdentificacion");
                                        if (NoIdentificacion.Length == 0)
                                        {
                                            codProd = elem2.GetAttribute("ClaveProdServ");
                                            NoIdentificacion = "";
                                        }
                                        else
                                        {
                                            codProd = "";
                                        }
                                    }
                                    catch
                                    {
                                        codProd = elem2.GetAttribute("ClaveProdServ");
                                        NoIdentificacion = "";
                                    }

                                    claObli = elem2.GetAttribute("ClaveUnidad");
                                    Cantidad = elem2.GetAttribute("Cantidad");
                                    ValorUnitario = elem2.GetAttribute("ValorUnitario");
                                    descripcion = elem2.GetAttribute("Descripcion");

                                    String claveBusqueda = NoIdentificacion.Length > 0 ? NoIdentificacion : codProd;

                                    // NoIdentificacion is searched as the article code COD1_ART,
                                    // and ClaveProdServ as the article's CFDI key CVE_CFDI.
                                    if (NoIdentificacion.Length > 0)
                                    {
                                        cadenaSql = "SELECT COUNT(*)  FROM tblCatArticulos WHERE COD1_ART = @p0; ";
                                    }
                                    else
                                    {
                                        cadenaSql = "SELECT COUNT(*)  FROM tblCatArticulos WHERE CVE_CFDI = @p0; ";
                                    }

                                    int RowsEncontrados = Convert.ToInt16(bd.stringValor(cadenaSql, claveBusqueda));
                                    DataTable dt;
                                    // With no direct match, the key is tried as an extra article
                                    // code and then as a supplier article code, and the first row
                                    // found gives cod_art; if both searches fail, the conversion
                                    // fails.
                                    if (RowsEncontrados == 0)
                                    {
                                        //Alineacion por código extra del artículo
                                        cadenaSql = "SELECT COD_ART FROM tblcodarticuloextra WHERE CODART_EXTRA = @p0;";

                                        dt = bd.datatableBD(cadenaSql, claveBusqueda);
                                        if (dt.Rows.Count == 0)
                                        {
                                            cadenaSql = "SELECT COD1_ART FROM tblArtiProveedor WHERE ART_PROV = @p0;";

                                            dt = bd.datatableBD(cadenaSql, claveBusqueda);
                                            if (dt.Rows.Count == 0)
                                            {
                                                mensaje = "No existe el artículo " + claveBusqueda + ".";
                                                procesar = false;
                                                break;
                                            }

                                            cod_art = dt.Rows[0]["COD1_ART"].ToString();
                                        }
                                        else
                                        {
                                            cod_art = dt.Rows[0]["COD_ART"].ToString();
                                        }

                                    }
                                    else if (RowsEncontrados > 1)
                                    {
                                        // Several matches open a modal list of the articles whose
                                        // CVE_CFDI equals codProd, captioned with the concept
                                        // description; a double-click in the list sets codigo and
                                        // closes it.
                                        frmBusqueda search_art = new frmBusqueda();
                                        search_art.descripcion = descripcion;
                                        search_art.dtDatos = bd.datatableBD("SELECT COD1_ART, DES1_ART FROM tblCatArticulos WHERE CVE_CFDI = @p0;", codProd);
                                        search_art.ShowDialog();


                                        // The dialog's exit button clears codigo, so leaving
                                        // without choosing fails the whole conversion.
                                        if (search_art.codigo.Length > 0)
                                        {
                                            cod_art = search_art.codigo;
                                        }
                                        else
                                        {
                                            mensaje = "No se seleccionó artículo para " + codProd + ".";
                                            procesar = false;
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        // With exactly one match, NoIdentificacion is itself the
                                        // article code, so only the ClaveProdServ case needs a
                                        // lookup.
                                        if (NoIdentificacion.Length > 0)
                                        {
                                            cod_art = NoIdentificacion;
                                        }
                                        else
                                        {
                                            cod_art = bd.stringValor("SELECT COD1_ART FROM tblCatArticulos WHERE CVE_CFDI = @p0;", codProd);
                                        }
                                    }

                                    #region Claves Unidades
                                    // One CFDI unit key can map to several internal units; the
                                    // first of them that tblUndCosPreArt lists for this article is
                                    // used, so if the key maps to units A and B and the article
                                    // only has B, unidad becomes B.
                                    if (Convert.ToInt16(bd.stringValor("SELECT COUNT(*) FROM tblCatUnidades WHERE CVE_CFDI = @p0", claObli)) == 0)
                                    {
                                        mensaje = "No existe la unidad " + claObli + ".";
                                        procesar = false;
                                        break;
                                    }

                                    Boolean unidadAsignada = false;
                                    foreach (DataRow renUnidad in bd.datatableBD("SELECT COD_UND FROM tblCatUnidades WHERE CVE_CFDI = @p0", claObli).Rows)
                                    {
                                        if (Convert.ToInt16(bd.stringValor("SELECT COUNT(*) FROM tblUndCosPreArt WHERE COD1_ART = @p0 AND COD_UND = @p1", cod_art, renUnidad["COD_UND"].ToString())) != 0)
                                        {
                                            unidad = renUnidad["COD_UND"].ToString();
                                            unidadAsignada = true;
                                            break;
                                        }
                                    }

                                    if (!unidadAsignada)
                                    {
                                        mensaje = "El artículo " + cod_art + " no tiene asignada la unidad " + claObli + ".";
                                        procesar = false;
                                        break;
                                    }
                                    #endregion Claves Unidades

                                    // Every Traslado under the concept's Impuestos and Traslados
                                    // elements is checked against tblimpuestos; only transferred
                                    // taxes are looked at.
                                    foreach (XmlElement elem4 in elem2.GetElementsByTagName("cfdi:Impuestos"))
                                    {
                                        foreach (var elem3 in elem4.GetElementsByTagName("cfdi:Traslados"))
                                        {
                                            XmlElement elemt = (XmlElement)elem3;

                                            foreach (XmlElement elem5 in elemt.GetElementsByTagName("cfdi:Traslado"))
                                            {
                                                Impuesto = elem5.GetAttribute("Impuesto");

                                                TasaOCuota = elem5.GetAttribute("TasaOCuota");
                                                // The rate is turned into a percent, so 0.160000
                                                // becomes 16.000000, keeping the decimal's scale;
                                                // parsing uses the current culture, and a Traslado
                                                // without TasaOCuota makes the conversion throw,
                                                // which ends in the outer catch.
                                                TasaOCuota = (Convert.ToDecimal(TasaOCuota) * 100).ToString();

                                                TipoFactor = elem5.GetAttribute("TipoFactor");

                                                // Tasa is stored as 0 and Cuota as 1 to match
                                                // EN_IMPORTE; any other factor keeps the text read
                                                // from the XML.
                                                switch (elem5.GetAttribute("TipoFactor"))
                                                {
                                                    case "Tasa":
                                                        TipoFactor = "0";//Porcentaje
                                                        break;

                                                    case "Cuota":
                                                        TipoFactor = "1";//Neto
                                                        break;
                                                }

                                                // The break only leaves the Traslado loop; procesar
                                                // false then blocks the D line and stops the next
                                                // concept.
                                                if (Convert.ToInt16(bd.stringValor("SELECT COUNT(*) FROM tblimpuestos WHERE CLAVE_CFDI = @p0 AND POR_IMP = @p1 AND EN_IMPORTE = @p2", Impuesto, TasaOCuota, TipoFactor)) == 0)
                                                {
                                                    mensaje = "No existe el impuesto: " + Impuesto + " tasaOCuota: " + Convert.ToDecimal(TasaOCuota).ToString("#,##0.0000") + " tipoFactor: " + TipoFactor;
                                                    procesar = false;
                                                    break;
                                                }
                                                else
                                                {
                                                    // The first tax found on a concept fills IVA and any
                                                    // later one overwrites ImpuestoOmitido; both hold
                                                    // POR_IMP from the table, or 0 when it comes back
                                                    // empty, and are cleared after the D line is
                                                    // written.
                                                    if (IVA.Length == 0)
                                                    {
                                                        IVA = bd.stringValor("SELECT POR_IMP FROM tblimpuestos WHERE CLAVE_CFDI = @p0 AND POR_IMP = @p1 AND EN_IMPORTE = @p2", Impuesto, TasaOCuota, TipoFactor);
                                                        if (IVA.Length == 0)
                                                        {
                                                            IVA = "0";
                                                        }
                                                    }
                                                    else
                                                    {
                                                        ImpuestoOmitido = bd.stringValor("SELECT POR_IMP FROM tblimpuestos WHERE CLAVE_CFDI = @p0 AND POR_IMP = @p1 AND EN_IMPORTE = @p2", Impuesto, TasaOCuota, TipoFactor);
                                                        if (ImpuestoOmitido.Length == 0)
                                                        {
                                                            ImpuestoOmitido = "0";
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // Each Addenda resets the lot to empty and the expiry date to
                                    // 1800-01-01, then looks for a MATERIAL whose CodigoSAP equals
                                    // the concept key and whose Cantidad is the same text as the
                                    // concept's.
                                    foreach (XmlElement newElem in document.GetElementsByTagName("cfdi:Addenda"))
                                    {
                                        caducidad = "1800-01-01";
                                        lote = "";

                                        foreach (XmlElement newInnerElem in newElem.GetElementsByTagName("MATERIAL"))
                                        {
                                            String sapSupuesto1 = "";
                                            if (NoIdentificacion.Length > 0)
                                            {
                                                sapSupuesto1 = NoIdentificacion;
                                            }
                                            else
                                            {
                                                sapSupuesto1 = codProd;
                                            }
                                            if (sapSupuesto1 == newInnerElem.GetAttribute("CodigoSAP") && Cantidad == newInnerElem.GetAttribute("Cantidad"))
                                            {
                                                lote = newInnerElem.GetAttribute("Lote");

                                                caducidad = newInnerElem.GetAttribute("Caducidad");
                                                // The expiry date is read with the day at characters
                                                // 0 and 1, the month at 3 and 4 and the year at 6 to
                                                // 9, and is rewritten as year-month-day; a shorter
                                                // value makes Substring throw, which ends in the
                                                // outer catch.
                                                caducidad = caducidad.Substring(6, 4) + "-" + caducidad.Substring(3, 2) + "-" + caducidad.Substring(0, 2);
                                                break;
                                            }
                                        }
                                    }

                                    if (procesar)
                                    {
                                        // Detail field order is D, article code, quantity, unit
                                        // code, unit value, first tax percent, second tax percent,
                                        // lot and expiry date.
                                        String msCFD = val1 + "D" + val1;
                                        msCFD += "," + val1 + cod_art + val1;
                                        msCFD += "," + val1 + Cantidad + val1;
                                        msCFD += "," + val1 + unidad + val1;
                                        msCFD += "," + val1 + ValorUnitario + val1;
                                        msCFD += "," + val1 + IVA + val1; 
                                        msCFD += "," + val1 + ImpuestoOmitido + val1; 
                                        msCFD += "," + val1 + lote + val1; 
                                        msCFD += "," + val1 + caducidad + val1;
                                        escribe(1, msCFD, ruta_destino + nombreArchivo);
                                        IVA = "";
                                        ImpuestoOmitido = "";
                                    }
                                }
                            }
                        }
                        // File.Delete does not throw when the file was never created, which is the
                        // case when a check fails before the header is written.
                        fs.Close();
                        if (!procesar)
                        {
                            File.Delete(ruta_destino + nombreArchivo);
                            nombreArchivo = "";

                        }

                    }
                    else
                    {
                        mensaje = "No es un XML válido.";
                        procesar = false;
                    }
                }
                catch (Exception ex)
                {
                    // Any exception, including failed number conversions, becomes the reason in
                    // mensaje, and a partly written file is removed as on the other failures.
                    mensaje = ex.Message;
                    procesar = false;
                    // This also runs when the exception came before the file name was set, in
                    // which case the path is the temp folder itself, which File.Exists reports as
                    // false.
                    if (File.Exists(ruta_destino + nombreArchivo))
                    {
                        File.Delete(ruta_destino + nombreArchivo);
                    }
                    nombreArchivo = "";
                }
            }
            else
            {
                mensaje = "No se encontró el archivo XML.";
                procesar = false;
            }

            return procesar;

        }

        /// <summary>
        /// Each call appends one line, opening and closing the file. Only numero 1 writes anything.
        /// A write error goes on to the caller, whose catch gives false and removes the file.
        /// </summary>
        private void escribe(int numero, String dato, String ruta)
        {
            try
            {
                // Opening and closing the file on every call means each line is on disk before the
                // next database query runs.
                StreamWriter Archivo = File.AppendText(ruta);
                if (numero == 1)
                {
                    Archivo.WriteLine(dato);
                }
                Archivo.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error");
                // Rethrowing with throw keeps the original exception and stack trace for the
                // caller's catch.
                throw;
            }
        }
    }
}
