/*
 * Holds one passenger's ticket data as COM-visible properties and converts it to and from a flat
 * XML element. getXml builds a document whose root element is named by Id and adds a child only
 * for each field that is non-empty or above zero; getXmlString and saveXml serialize that
 * document. The string overload of loadXml parses text and passes the root to the node overload,
 * which checks the root name against the current Id and copies recognized children into the
 * fields. Id must therefore hold the same value when loading as when the XML was written.
 */
using System;
using System.IO;
using System.Xml;
using System.Runtime.InteropServices;

namespace BraraRa
{
    /// <summary>
    /// AutoDual generates a dual class interface, so COM clients can reach these properties and
    /// methods both by late binding and through a vtable.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class BusBoletoInfo
    {
        public BusBoletoInfo() { }

        #region Propiedades

        /// <summary>
        /// The value is used as the root element name when writing and is required as the root name
        /// when reading; a value that is not a valid XML name makes CreateElement in getXml throw.
        /// </summary>
        private string m_Id = "Pasajero";
        public string Id { get { return m_Id; } set { m_Id = value; } }

        private string m_Nombre = string.Empty;
        public string Nombre { get { return m_Nombre; } set { m_Nombre = value; } }

        private string m_Categoria = string.Empty;
        public string Categoria { get { return m_Categoria; } set { m_Categoria = value; } }

        private string m_dCategoria = string.Empty;
        public string DescCategoria { get { return m_dCategoria; } set { m_dCategoria = value; } }

        private string m_Frecuente = string.Empty;
        public string Frecuente { get { return m_Frecuente; } set { m_Frecuente = value; } }

        private string m_Folio = string.Empty;
        public string Folio { get { return m_Folio; } set { m_Folio = value; } }

        private string m_Codigo = string.Empty;
        public string Codigo { get { return m_Codigo; } set { m_Codigo = value; } }

        private string m_Token = string.Empty;
        public string Token { get { return m_Token; } set { m_Token = value; } }

        /// <summary>
        /// Zero counts as absent: getXml writes Asiento only when it is above zero, so zero or
        /// negative seats are not serialized.
        /// </summary>
        private int m_Asiento = 0;
        public int Asiento { get { return m_Asiento; } set { m_Asiento = value; } }

        private decimal m_Importe = 0.0M;
        public decimal Importe { get { return m_Importe; } set { m_Importe = value; } }

        #endregion

        #region Funciones

        public System.Xml.XmlDocument getXml()
        {
            XmlDocument xDoc = new XmlDocument();
            XmlElement xRoot = xDoc.CreateElement(this.Id);
            XmlElement xElem;

            if (!string.IsNullOrEmpty(this.Nombre))
            {
                xElem = xDoc.CreateElement("Nombre");
                xElem.InnerText = this.Nombre;
                xRoot.AppendChild(xElem);
            }
            if (this.Asiento > 0)
            {
                xElem = xDoc.CreateElement("Asiento");
                xElem.InnerText = this.Asiento.ToString();
                xRoot.AppendChild(xElem);
            }
            if (!string.IsNullOrEmpty(this.Categoria))
            {
                xElem = xDoc.CreateElement("Categoria");
                xElem.InnerText = this.Categoria;
                xRoot.AppendChild(xElem);
            }
            if (!string.IsNullOrEmpty(this.DescCategoria))
            {
                xElem = xDoc.CreateElement("dCategoria");
                xElem.InnerText = this.DescCategoria;
                xRoot.AppendChild(xElem);
            }
            if (this.Importe > 0)
            {
                xElem = xDoc.CreateElement("Importe");
                // ToString here and decimal.TryParse in loadXml both use the current culture, so
                // 12.50 may be written as "12,50" and reads back correctly only under a culture
                // with the same decimal separator.
                xElem.InnerText = this.Importe.ToString();
                xRoot.AppendChild(xElem);
            }
            if (!string.IsNullOrEmpty(this.Folio))
            {
                xElem = xDoc.CreateElement("Folio");
                xElem.InnerText = this.Folio;
                xRoot.AppendChild(xElem);
            }
            if (!string.IsNullOrEmpty(this.Codigo))
            {
                xElem = xDoc.CreateElement("Codigo");
                xElem.InnerText = this.Codigo;
                xRoot.AppendChild(xElem);
            }
            if (!string.IsNullOrEmpty(this.Token))
            {
                xElem = xDoc.CreateElement("Token");
                xElem.InnerText = this.Token;
                xRoot.AppendChild(xElem);
            }
            if (!string.IsNullOrEmpty(this.Frecuente))
            {
                xElem = xDoc.CreateElement("Frecuente");
                xElem.InnerText = this.Frecuente;
                xRoot.AppendChild(xElem);
            }

            // Children are added to the still-detached root first, and the finished root then
            // becomes the document element.
            xDoc.AppendChild(xRoot);

            return xDoc;
        }

        public string getXmlString()
        {
            XmlDocument xDoc = getXml();
            StringWriter sWriter = new StringWriter();
            // The document has no declaration node, so the text produced holds only the root
            // element and its children.
            XmlTextWriter xWriter = new XmlTextWriter(sWriter);

            xDoc.WriteTo(xWriter);

            string xml = sWriter.ToString();

            return xml;
        }

        public bool loadXml(string StrXml)
        {
            bool res = true;

            try
            {
                XmlDocument xDoc = new XmlDocument();
                // With no resolver, external DTDs and entities referenced by the input are not
                // fetched.
                xDoc.XmlResolver = null;
                xDoc.LoadXml(StrXml);
                // The root element is taken directly, so a leading XML declaration is passed over
                // before the name check in the overload.
                System.Xml.XmlNode xRoot = xDoc.DocumentElement;

                // Malformed or null input throws inside the try and is reported as false rather
                // than propagated.
                res = this.loadXml(xRoot);
            }
            catch (Exception)
            {
                res = false;
            }

            return res;
        }

        public bool loadXml(System.Xml.XmlNode Root)
        {
            bool res = true;

            try
            {
                // The comparison is case-sensitive, and a mismatch returns false before any field
                // is touched.
                if (!Root.Name.Equals(this.Id))
                { return false; }

                // An empty root such as the one getXml writes when every field is empty or zero is
                // rejected, so that output does not load back.
                if (!Root.HasChildNodes)
                { return false; }

                System.Xml.XmlNodeList nodes = Root.ChildNodes;

                // Fields are overwritten directly, one child at a time: unknown names are ignored,
                // a repeated name leaves its last value, and absent names keep their previous
                // values.
                foreach (XmlNode node in nodes)
                {
                    switch (node.Name)
                    {
                        case "Nombre":
                            m_Nombre = node.InnerText.Trim();
                            break;
                        case "Categoria":
                            m_Categoria = node.InnerText.Trim();
                            break;
                        case "dCategoria":
                            m_dCategoria = node.InnerText.Trim();
                            break;
                        case "Frecuente":
                            m_Frecuente = node.InnerText.Trim();
                            break;
                        case "Asiento":
                            string asi = node.InnerText;
                            // A value that does not parse sets the seat to 0 without failing the
                            // load; surrounding whitespace is accepted by the default integer
                            // style, so no Trim is needed.
                            int.TryParse(asi, out m_Asiento);
                            break;
                        case "Importe":
                            string imp = node.InnerText;
                            // As with the seat, text like "abc" gives an amount of 0 and the
                            // method still returns true.
                            decimal.TryParse(imp, out m_Importe);
                            break;
                        case "Folio":
                            m_Folio = node.InnerText.Trim();
                            break;
                        case "Codigo":
                            m_Codigo = node.InnerText.Trim();
                            break;
                        case "Token":
                            m_Token = node.InnerText.Trim();
                            break;
                    }
                }
            }
            catch (Exception)
            {
                res = false;
            }

            return res;
        }

        public bool saveXml(string FullPath)
        {
            bool res = true;

            // getXml is called outside the try, so an invalid Id throws here, and only errors from
            // Save, such as a bad path or denied access, return false.
            XmlDocument xDoc = this.getXml();

            try
            {
                xDoc.Save(FullPath);
            }
            catch (Exception)
            {
                res = false;
            }

            return res;
        }

        #endregion
    }
}
