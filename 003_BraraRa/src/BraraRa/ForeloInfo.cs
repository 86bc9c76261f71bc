/*
 * Maps an account record to and from a small XML element whose name comes from Id, with the two
 * money amounts stored in XML as whole hundredths. The string loadXml parses text and hands the
 * root element to the node overload, which copies known children into the fields. getXml builds
 * the reverse document, and getXmlString renders it as text. Fields are not reset before a load,
 * so a child missing from the input leaves the value the instance already holds.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml;
using System.IO;

namespace BraraRa
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class ForeloInfo
    {
        /// <summary>
        /// Default root element name: loadXml rejects a root with any other name, and getXml uses
        /// it for the root it writes.
        /// </summary>
        private string m_Id = "Forelo";
        private string m_Cuenta = string.Empty;
        private decimal m_Saldo = 0m;
        private decimal m_Forelo = 0m;
        private int m_Nivel = 0;

        public string Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        public string Cuenta
        {
            get { return m_Cuenta; }
            set { m_Cuenta = value; }
        }

        public decimal Saldo
        {
            get { return m_Saldo; }
            set { m_Saldo = value; }
        }

        public decimal Forelo
        {
            get { return m_Forelo; }
            set { m_Forelo = value; }
        }

        public int Nivel
        {
            get { return m_Nivel; }
            set { m_Nivel = value; }
        }

        public bool loadXml(string StrXml)
        {
            bool r;
            try
            {
                XmlDocument l_XmlDoc = new XmlDocument();
                // With no resolver, the parser does not fetch external DTDs or entities named in
                // the input.
                l_XmlDoc.XmlResolver = null;
                l_XmlDoc.LoadXml(StrXml); //Load the Xml
                XmlNode l_NodoParametros = l_XmlDoc.DocumentElement; //Get the parameters node
                r = this.loadXml(l_NodoParametros);
            }
            catch (Exception e)
            {
                // Any parse error, including malformed or empty text, yields false instead of an
                // exception.
                r = false;
            }
            return r;
        }

        public bool loadXml(XmlNode Root)
        {
            // The name comparison is case-sensitive; a null Root throws here, since this overload
            // catches nothing.
            if (!Root.Name.Equals(Id))
            {
                return false;
            }
            int depTMP,forTMP;
            foreach (XmlNode l_Node in Root.ChildNodes)
            {
                switch (l_Node.Name)
                {
                    case "Cta":
                        m_Cuenta = l_Node.InnerText;
                        break;

                    case "Saldo":
                        // int.TryParse writes 0 on failure, so text such as "12.50" or "abc" ends
                        // as 0.00 rather than the old value, while "12345" gives 123.45.
                        depTMP = 0; m_Saldo = 0;
                        int.TryParse(l_Node.InnerText, out depTMP);
                        m_Saldo = (decimal)depTMP/(decimal)100;
                        break;

                   case "Forelo":
                        forTMP = 0; m_Forelo = 0;
                        int.TryParse(l_Node.InnerText, out forTMP);
                        m_Forelo = (decimal)forTMP / (decimal)100;
                        break;
                   
                    case "Nivel":
                        m_Nivel = 0;
                        int.TryParse(l_Node.InnerText, out m_Nivel);
                        break;

                    default:
                        // Unknown children are skipped, and a repeated child overwrites the
                        // earlier one, so the last one wins.
                        break;
                }
            }
            return true;
        }

        /// <summary>
        /// Forelo, Saldo and Nivel are each written only when positive.
        /// </summary>
        public XmlDocument getXml()
        {
            XmlDocument l_XmlDoc = new XmlDocument();
            XmlElement l_Root = l_XmlDoc.CreateElement(Id);
            XmlElement l_Element;
            if (!string.IsNullOrEmpty(Cuenta))
            {
                l_Element = l_XmlDoc.CreateElement("Cta");
                l_Element.InnerText = Cuenta;
                l_Root.AppendChild(l_Element);
            }
            if (Forelo > 0)
            {
                l_Element = l_XmlDoc.CreateElement("Forelo");
                // Multiplying by 100 and casting truncates toward zero, so 1.239 becomes 123.9 and
                // is written as 123; an amount above 21474836.47 exceeds int and the cast throws
                // OverflowException.
                l_Element.InnerText = ((int)(Forelo * 100)).ToString();
                l_Root.AppendChild(l_Element);
            }
            if (Saldo > 0)
            {
                l_Element = l_XmlDoc.CreateElement("Saldo");
                l_Element.InnerText = ((int)(Saldo * 100)).ToString();
                l_Root.AppendChild(l_Element);
            }
            // A zero Nivel is left out, so a later loadXml keeps whatever Nivel the reading
            // instance already holds.
            if (Nivel > 0)
            {
                l_Element = l_XmlDoc.CreateElement("Nivel");
                l_Element.InnerText = Nivel.ToString();
                l_Root.AppendChild(l_Element);
            }
            l_XmlDoc.AppendChild(l_Root);
            return l_XmlDoc;
        }

        public string getXmlString()
        {
            XmlDocument l_XmlDoc = this.getXml();
            StringWriter l_StrWriter = new StringWriter();
            // The writer adds no indentation, and since getXml adds no declaration node, the
            // string starts at the root element.
            XmlTextWriter l_TxtWriter = new XmlTextWriter(l_StrWriter);
            l_XmlDoc.WriteTo(l_TxtWriter);
            String l_XmlStr = l_StrWriter.ToString();
            return l_XmlStr;
        }
    }
}
