/*
 * Assembles a ticket record (product name, ticket, total price, date, draw text and number, and
 * security code) with nested JPanelInfo panels and free-text messages, all held in one XML element
 * named by Id, by default "JPromo". On load, the node overload walks the children, parses numbers
 * leniently and hands each JPanel child to a fresh JPanelInfo. On save, getXml writes the scalar
 * children first, then each panel, then each message, and saveXml writes that document to a file.
 * Panels and messages are appended and never cleared, so loading twice into one instance
 * accumulates them.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml;
using System.IO;
using System.Collections.Generic;

namespace BraraRa
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class JPromoInfo
    {
        private string m_Id = "JPromo";
        private int m_PrecioJuego = 0;
        private int m_DrawNumber = 0;
        private string m_Boleto = "";
        
        /// <summary>
        /// The getter returns this same list, so panels a caller adds to Paneles are what getXml
        /// later writes.
        /// </summary>
        private List<JPanelInfo> l_Paneles = new List<JPanelInfo>();
        private List<string> m_Msg = new List<string>();
        /// <summary>
        /// This field has no initializer, so NomJuego starts as null; getXml treats null like empty
        /// and writes no Producto.
        /// </summary>
        private string l_NomJuego;
        private string m_Fecha="";
        private string m_sorteo="";
        private string m_SecurityCode = "";

        public string Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        public List<JPanelInfo> Paneles
        {
            get { return l_Paneles; }
            set { l_Paneles = value; }
        }

        public List<string> Msg
        {
            get { return m_Msg; }
            set { m_Msg = value; }
        }

        public int PrecioTotal
        {
            get { return m_PrecioJuego; }
            set { m_PrecioJuego = value; }
        }

        public int DrawNumber
        {
            get { return m_DrawNumber; }
            set { m_DrawNumber = value; }
        }

        public string NomJuego
        {
            get { return l_NomJuego; }
            set { l_NomJuego = value; }
        }

        public string Boleto
        {
            get { return m_Boleto; }
            set { m_Boleto = value; }
        }

        public string Fecha
        {
            get { return m_Fecha; }
            set { m_Fecha = value; }
        }

        public string Sorteo
        {
            get { return m_sorteo; }
            set { m_sorteo = value; }
        }

        public string SecurityCode
        {
            get { return m_SecurityCode; }
            set { m_SecurityCode = value; }
        }

        public XmlDocument getXml()
        {
            XmlDocument l_XmlDoc = new XmlDocument();
            XmlElement l_Root = l_XmlDoc.CreateElement(Id);
            XmlElement l_Element;

            if (!string.IsNullOrEmpty(NomJuego))
            {
                l_Element = l_XmlDoc.CreateElement("Producto");
                l_Element.InnerText = NomJuego;
                l_Root.AppendChild(l_Element);
            }

            if (!string.IsNullOrEmpty(Boleto))
            {
                l_Element= l_XmlDoc.CreateElement("Boleto");
                l_Element.InnerText=Boleto;
                l_Root.AppendChild(l_Element);
            }

            // Unlike the panel prices, a zero total or draw number is omitted rather than written
            // as "0".
            if (PrecioTotal>0)
            {
                l_Element = l_XmlDoc.CreateElement("MT");
                l_Element.InnerText = PrecioTotal.ToString();
                l_Root.AppendChild(l_Element);
            }
            if (!string.IsNullOrEmpty(Fecha))
            {
                l_Element= l_XmlDoc.CreateElement("Fecha");
                l_Element.InnerText=Fecha;
                l_Root.AppendChild(l_Element);
            }

            if (!string.IsNullOrEmpty(Sorteo))
            {
                l_Element= l_XmlDoc.CreateElement("Sorteo");
                l_Element.InnerText=Sorteo;
                l_Root.AppendChild(l_Element);
            }

            if (DrawNumber > 0)
            {
                l_Element= l_XmlDoc.CreateElement("Draw");
                l_Element.InnerText = DrawNumber.ToString();
                l_Root.AppendChild(l_Element);
            }

            if (!string.IsNullOrEmpty(SecurityCode))
            {
                l_Element= l_XmlDoc.CreateElement("SC");
                l_Element.InnerText=SecurityCode;
                l_Root.AppendChild(l_Element);
            }

            for (int i = 0; i < this.Paneles.Count; i++)
            {
                // A panel's getXml returns a document whose only child is the panel root, so
                // FirstChild is that element; a deep ImportNode is needed because a node from
                // another XmlDocument cannot be appended here directly.
                XmlNode l_Temp=Paneles[i].getXml().FirstChild;
                l_Root.AppendChild(l_XmlDoc.ImportNode(l_Temp,true));
            }

            for (int i = 0; i < this.Msg.Count; i++)
            {
                l_Element = l_XmlDoc.CreateElement("Msg");
                // Messages are trimmed on write as well as on load, and an empty message still
                // produces an empty Msg element.
                l_Element.InnerText = Msg[i].Trim();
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
                r = false;
            }
            return r;
        }

        public bool loadXml(XmlNode Root)
        {
            // Unlike the other loaders, this overload catches its own exceptions, so a null Root,
            // or a panel whose integer fields fail to parse, returns false instead of throwing;
            // children read before the failure stay applied.
            bool r = true;
            try
            {
                if (!Root.Name.Equals(Id))
                {
                    return false;
                }
                // A root with no children is rejected, so a record written with every field empty
                // and no panels or messages does not load back.
                if (!Root.HasChildNodes)
                {
                    return false;
                }

                XmlNodeList l_List = Root.ChildNodes;
                string tmpValue,tmpValue1;
                JPanelInfo l_Panel;

                foreach (XmlNode l_Node in l_List)
                {
                    switch (l_Node.Name)
                    {
                        case "MT":
                            // TryParse writes straight into the field and sets it to 0 on failure,
                            // so "abc" or "12.5" yields 0; the Draw case below behaves the same
                            // way.
                            tmpValue=l_Node.InnerText;int.TryParse(tmpValue, out m_PrecioJuego);
                            break;

                        case "Fecha":
                            this.m_Fecha = l_Node.InnerText.Trim();
                            break;

                        case "Producto":
                            this.NomJuego= l_Node.InnerText.Trim();
                            break;

                        case "Boleto":
                            m_Boleto = l_Node.InnerText.Trim();
                            break;

                        case "Sorteo":
                            m_sorteo = l_Node.InnerText.Trim();
                            break;

                        case "Draw":
                            tmpValue1 = l_Node.InnerText;
                            int.TryParse(tmpValue1, out this.m_DrawNumber);
                            break;

                        case "SC":
                            m_SecurityCode = l_Node.InnerText.Trim();
                            break;

                        case "Msg":
                            this.Msg.Add(l_Node.InnerText.Trim());
                            break;

                        case "JPanel":
                            l_Panel= new JPanelInfo();
                            // Each child gets its own JPanelInfo, so panels share no state, and a
                            // panel is added only when its own loadXml returns true.
                            if (l_Panel.loadXml(l_Node))
                            {
                                this.Paneles.Add(l_Panel);
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception l_Ex)
            {            
                r=false;
            }
            return r;
        }

        public bool saveXml(string FullPath)
        {
            // getXml runs outside the try, so only the save itself is turned into false; a bad
            // path, a missing folder or denied access all return false.
            bool res = true;
            XmlDocument l_XmlDoc = this.getXml();

            try
            {
                l_XmlDoc.Save(FullPath);
            }
            catch (Exception err)
            {
                res = false;
            }
            return res;
        }
    }
}
