/*
 * Holds one panel's type, description, selection, two integer prices and three reference strings,
 * and converts them to and from an XML element named by Id, by default "JPanel". The string
 * loadXml parses the text and delegates to the node overload; getXml builds the element and
 * getXmlString serializes it. JPromoInfo calls the node overload for each JPanel child it reads,
 * and imports each panel's getXml root into its own document when writing.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml;
using System.IO;

namespace BraraRa
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class JPanelInfo
    {
        /// <summary>
        /// JPromoInfo passes only nodes named "JPanel" to a freshly built instance, so changing
        /// this default makes the name check fail and those panels are not added.
        /// </summary>
        private string m_Id = "JPanel";
        private int l_Tipo = 0;
        private string m_dTipo = "";
        private string l_Seleccion = "";
        private int l_montoBase = 0;
        private int l_montoPanel = 0;
        private string l_Referencia1 = "";
        private string l_Referencia2 = "";
        private string l_Referencia3 = "";

        public string Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        public int Tipo
        {
            get { return l_Tipo; }
            set { l_Tipo = value; }
        }

        public string DescTipo
        {
            get { return m_dTipo; }
            set { m_dTipo = value; }
        }


        public string Seleccion
        {
            get { return l_Seleccion; }
            set { l_Seleccion= value; }
        }

        public int precioBase
        {
            get { return l_montoBase; }
            set { l_montoBase = value; }
        }

        public int precioPanel
        {
            get { return l_montoPanel; }
            set { l_montoPanel = value; }
        }

        public string Ref1
        {
            get { return l_Referencia1; }
            set { l_Referencia1 = value; }
        }

        public string Ref2
        {
            get { return l_Referencia2; }
            set { l_Referencia2 = value; }
        }

        public string Ref3
        {
            get { return l_Referencia3; }
            set { l_Referencia3 = value; }
        }


        public bool loadXml(string StrXml)
        {
            bool r;
            try
            {
                XmlDocument l_XmlDoc = new XmlDocument();
                // Nulling the resolver keeps the parser from loading external DTDs or entities.
                l_XmlDoc.XmlResolver = null;
                l_XmlDoc.LoadXml(StrXml); //Load the Xml
                XmlNode l_NodoParametros = l_XmlDoc.DocumentElement; //Get the parameters node
                r = this.loadXml(l_NodoParametros);
            }
            catch (Exception e)
            {
                // Malformed text and non-integer T, PB or PP values all end here as false;
                // children processed before the failing one keep their new values.
                r = false;
            }
            return r;
        }

        public bool loadXml(XmlNode Root)
        {
            if (!Root.Name.Equals(Id))
            {
                return false;
            }
            string l_NodeName;
            foreach (XmlNode l_Node in Root.ChildNodes)
            {
                l_NodeName = l_Node.Name;
                // The tests are independent ifs: each child matches at most one name, unknown
                // names are ignored, and a repeated child overwrites the previous value.
                if (l_NodeName.Equals("T"))
                {
                    // int.Parse throws on text such as "" or "1.5"; when JPromoInfo loads this
                    // panel, that exception stops its whole load.
                    this.Tipo = int.Parse(l_Node.InnerText);
                }
                if (l_NodeName.Equals("DT"))
                {
                    this.DescTipo = l_Node.InnerText.Trim();
                }
                if (l_NodeName.Equals("Sel"))
                {
                    this.Seleccion = l_Node.InnerText.Trim();
                }
                if (l_NodeName.Equals("PB"))
                {
                    this.precioBase = int.Parse(l_Node.InnerText);
                }
                if (l_NodeName.Equals("PP"))
                {
                    this.precioPanel = int.Parse(l_Node.InnerText);
                }
                if (l_NodeName.Equals("R1"))
                {
                    this.Ref1 = l_Node.InnerText.Trim();
                }
                if (l_NodeName.Equals("R2"))
                {
                    this.Ref2 = l_Node.InnerText.Trim();
                }
                if (l_NodeName.Equals("R3"))
                {
                    this.Ref3 = l_Node.InnerText.Trim();
                }
                
            }
            return true;
        }
        public XmlDocument getXml()
        {
            XmlDocument l_XmlDoc = new XmlDocument();
            XmlElement l_Root = l_XmlDoc.CreateElement(Id);
            XmlElement l_Element;

            // Zero and positive T, PB and PP values are always written and only negatives are left
            // out, so a new panel writes all three as "0".
            if (Tipo >= 0)
            {
                l_Element = l_XmlDoc.CreateElement("T");
                l_Element.InnerText = Tipo.ToString();
                l_Root.AppendChild(l_Element);
            }
            
            if (!string.IsNullOrEmpty(DescTipo))
            {
                l_Element = l_XmlDoc.CreateElement("DT");
                l_Element.InnerText = DescTipo;
                l_Root.AppendChild(l_Element);
            }

            // DT and Sel are written as held without trimming, while loading trims them.
            if (!string.IsNullOrEmpty(Seleccion))
            {
                l_Element = l_XmlDoc.CreateElement("Sel");
                l_Element.InnerText = Seleccion;
                l_Root.AppendChild(l_Element);
            }

            if (precioBase >= 0)
            {
                l_Element = l_XmlDoc.CreateElement("PB");
                l_Element.InnerText = precioBase.ToString();
                l_Root.AppendChild(l_Element);
            }

            if (precioPanel >= 0)
            {
                l_Element = l_XmlDoc.CreateElement("PP");
                l_Element.InnerText = precioPanel.ToString();
                l_Root.AppendChild(l_Element);
            }

            // A reference made only of spaces passes the emptiness check and, after Trim, is
            // written as an empty R1 element, so a reload gives "" rather than the spaces.
            if (!string.IsNullOrEmpty(Ref1))
            {
                l_Element = l_XmlDoc.CreateElement("R1");
                l_Element.InnerText = Ref1.Trim();
                l_Root.AppendChild(l_Element);
            }

            if (!string.IsNullOrEmpty(Ref2))
            {
                l_Element = l_XmlDoc.CreateElement("R2");
                l_Element.InnerText = Ref2.Trim();
                l_Root.AppendChild(l_Element);
            }

            if (!string.IsNullOrEmpty(Ref3))
            {
                l_Element = l_XmlDoc.CreateElement("R3");
                l_Element.InnerText = Ref3.Trim();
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
