/*
 * Converts a prize record (amount, date and level) to and from an XML element named by Id, by
 * default "JPremio". String input is parsed and its root passed to the node overload, which fills
 * the properties from the Imp, FP and NP children. getXml and getXmlString produce the element and
 * its text.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml;
using System.IO;

namespace BraraRa
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class JPremioInfo
    {
        private string m_Id = "JPremio";
        private string m_fecha = "";
        private int m_importe = 0;
        private string m_nivel = "";

        public string Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }
               
        public int Importe
        {
            get { return m_importe; }
            set { m_importe = value; }
        }
        
        public string Fecha
        {
            get { return m_fecha; }
            set { m_fecha = value; }
        }

        public string Nivel
        {
            get { return m_nivel; }
            set { m_nivel = value; }
        }

        public bool loadXml(string StrXml)
        {
            bool r;
            try
            {
                XmlDocument l_XmlDoc = new XmlDocument();
                l_XmlDoc.XmlResolver = null;
                l_XmlDoc.LoadXml(StrXml); //Load the Xml
                XmlNode l_NodoParametros = l_XmlDoc.DocumentElement; //Get the parameters node
                r = this.loadXml(l_NodoParametros);
            }
            catch (Exception e)
            {
                // Malformed XML and a non-integer Imp both return false here; values read before
                // the failure remain set.
                r = false;
            }
            return r;
        }

        public bool loadXml(XmlNode Root)
        {
            // The name test is case-sensitive, and a null Root throws here because this overload
            // has no try.
            if (!Root.Name.Equals(Id))
            {
                return false;
            }
            string l_NodeName;
            foreach (XmlNode l_Node in Root.ChildNodes)
            {
                l_NodeName = l_Node.Name;
                // int.Parse throws on non-integer text; calling the node overload directly lets
                // that exception through to the caller.
                if (l_NodeName.Equals("Imp"))
                {
                    this.Importe = int.Parse(l_Node.InnerText);
                }
                if (l_NodeName.Equals("FP"))
                {
                    this.Fecha = l_Node.InnerText.Trim();
                }
                // NP carries Nivel as trimmed text, not as a number, and Fecha is likewise kept as
                // the text given, with no date parsing.
                if (l_NodeName.Equals("NP"))
                {
                    this.Nivel= l_Node.InnerText.Trim();
                }
                
            }
            return true;
        }
        public XmlDocument getXml()
        {
            XmlDocument l_XmlDoc = new XmlDocument();
            XmlElement l_Root = l_XmlDoc.CreateElement(Id);
            XmlElement l_Element;

            // A zero amount is still written and only a negative Importe is omitted, whereas empty
            // Fecha and Nivel are left out entirely.
            if (Importe >= 0)
            {
                l_Element = l_XmlDoc.CreateElement("Imp");
                l_Element.InnerText = Importe.ToString();
                l_Root.AppendChild(l_Element);
            }
            
            
            if (!string.IsNullOrEmpty(Fecha))
            {
                l_Element = l_XmlDoc.CreateElement("FP");
                l_Element.InnerText = Fecha;
                l_Root.AppendChild(l_Element);
            }

            if (!string.IsNullOrEmpty(Nivel))
            {
                l_Element = l_XmlDoc.CreateElement("NP");
                l_Element.InnerText = Nivel;
                l_Root.AppendChild(l_Element);
            }


            l_XmlDoc.AppendChild(l_Root);
            return l_XmlDoc;
        }

        public string getXmlString()
        {
            XmlDocument l_XmlDoc = this.getXml();
            StringWriter l_StrWriter = new StringWriter();
            XmlTextWriter l_TxtWriter = new XmlTextWriter(l_StrWriter);
            l_XmlDoc.WriteTo(l_TxtWriter);
            String l_XmlStr = l_StrWriter.ToString();
            return l_XmlStr;
        }

    }
}
