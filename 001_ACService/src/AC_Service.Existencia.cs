/*
 * Builds the XML answers of the branch-stock web methods. Every call creates one XmlDocument with
 * an EXISTENCIA root and a Mensaje child, then appends one Dependencias element per branch row.
 * LlenaGridExiInicio stops at that branch list. The three article methods share
 * ExistenciaArticulo, which first checks that the article exists and then attaches each branch's
 * warehouse rows and total.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Web.Services;
using System.Xml;
using AC_Service.DataBases;

namespace AC_Service
{
    // Stock of an article in the branches' warehouses, for the branch-stock query (017_LordaTor): XML
    // <EXISTENCIA><Mensaje/><Dependencias CodSucursal Nombre Sede Estatus EstDesc Almacen><Almacenes COD_ALM Cantidad/>...
    public partial class AC_Service
    {
        [WebMethod(Description = "Lista de Dependencias para la consulta de existencias")]
        public string LlenaGridExiInicio()
        {
            XmlDocument doc = new XmlDocument();
            // The list carries only the four branch attributes; EstDesc, Almacen and the Almacenes
            // children are added by ExistenciaArticulo alone.
            XmlElement raiz = Existencia(doc, "");
            foreach (DataRow dep in Dependencias().Rows)
                raiz.AppendChild(Dependencia(doc, dep));
            return doc.OuterXml;
        }

        [WebMethod(Description = "Solicita la existencia de un artículo a las Dependencias")]
        public string SolicitaExistencia(string codArt)
        {
            // All three article methods return the same full snapshot, and nothing is kept between
            // calls.
            return ExistenciaArticulo(codArt);
        }

        [WebMethod(Description = "Estatus de la solicitud de existencia y existencia por almacén")]
        public string ConsultaEstatusSolicitud(string codArt)
        {
            return ExistenciaArticulo(codArt);
        }

        [WebMethod(Description = "Existencia de un artículo por Dependencia y almacén")]
        public string DespliegaGrid(string codArt)
        {
            return ExistenciaArticulo(codArt);
        }

        private string ExistenciaArticulo(string codArt)
        {
            clsBaseDatos con = new clsBaseDatos();
            XmlDocument doc = new XmlDocument();
            // An empty string from stringMySQL means no row, so the answer is just the root
            // holding the message, with no branches.
            if (con.stringMySQL("SELECT COD1_ART FROM tblArtTiposAlmacen WHERE COD1_ART=" + clsBaseDatos.parametro(0) + ";", codArt).Length == 0)
            {
                Existencia(doc, "No existe el artículo " + codArt);
                return doc.OuterXml;
            }
            XmlElement raiz = Existencia(doc, "");
            // One query fetches every warehouse's stock for the article, sorted by branch, so each
            // branch is then filtered in memory instead of queried again.
            DataTable almacenes = con.datatableBD("SELECT a.COD_SUCU, a.COD_ALM, e.EXI_ALM FROM tblcatalmacenes a INNER JOIN tblExiPorAlmacen e ON e.COD_ALM = a.COD_ALM WHERE e.COD1_ART = " + clsBaseDatos.parametro(0) + " ORDER BY a.COD_SUCU, a.COD_ALM;", codArt);
            foreach (DataRow dep in Dependencias().Rows)
            {
                XmlElement xDep = Dependencia(doc, dep);
                decimal total = 0;
                List<string> codigos = new List<string>();
                // DataTable.Select parses a filter expression, so single quotes in the branch code
                // are doubled to keep the literal intact.
                foreach (DataRow alm in almacenes.Select("COD_SUCU = '" + dep[0].ToString().Replace("'", "''") + "'"))
                {
                    decimal cantidad = Convert.ToDecimal(alm["EXI_ALM"]);
                    XmlElement xAlm = doc.CreateElement("Almacenes");
                    xAlm.SetAttribute("COD_ALM", alm["COD_ALM"].ToString());
                    xAlm.SetAttribute("Cantidad", cantidad.ToString("#,##0.000", CultureInfo.InvariantCulture));
                    xDep.AppendChild(xAlm);
                    codigos.Add(alm["COD_ALM"].ToString());
                    total += cantidad;
                }
                // Only a branch with no warehouse rows reads Sin existencia; a row holding zero
                // still shows 0.000. Example: 1234.5 plus 10 gives 1,244.500 in the invariant
                // culture.
                xDep.SetAttribute("EstDesc", codigos.Count == 0 ? "Sin existencia" : total.ToString("#,##0.000", CultureInfo.InvariantCulture));
                xDep.SetAttribute("Almacen", string.Join(", ", codigos));
                raiz.AppendChild(xDep);
            }
            return doc.OuterXml;
        }

        /// <summary>
        /// XmlDocument accepts a single root element, so this runs once per document; on success
        /// the Mensaje text is empty.
        /// </summary>
        private static XmlElement Existencia(XmlDocument doc, string mensaje)
        {
            XmlElement raiz = doc.CreateElement("EXISTENCIA");
            doc.AppendChild(raiz);
            raiz.AppendChild(doc.CreateElement("Mensaje")).InnerText = mensaje;
            return raiz;
        }

        private static DataTable Dependencias()
        {
            clsBaseDatos con = new clsBaseDatos();
            // Dependencia and the branch filter read these columns by index (code, name, seat,
            // status), so their order must not change.
            return con.datatableBD("SELECT d.Id_Sucursal, s.DES_SUCU, s.SEDE, d.Estatus FROM tblac_dependencias d INNER JOIN tblsucursales s ON s.COD_SUCU = d.Id_Sucursal ORDER BY d.Id_Sucursal;");
        }

        private static XmlElement Dependencia(XmlDocument doc, DataRow dep)
        {
            XmlElement x = doc.CreateElement("Dependencias");
            x.SetAttribute("CodSucursal", dep[0].ToString());
            x.SetAttribute("Nombre", dep[1].ToString());
            x.SetAttribute("Sede", dep[2].ToString());
            x.SetAttribute("Estatus", dep[3].ToString());
            return x;
        }
    }
}
