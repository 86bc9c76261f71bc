/*
 * Holds a recharge record (client number and name, meter, info message, company, a debt flag with
 * a percentage, four tokens and a serial) and converts it to and from an XML element named by Id,
 * by default "Id143". The string loadXml parses the text and delegates to the node overload, which
 * copies each recognized child as raw text or as a lenient integer. getXml writes the children
 * back in a fixed order and getXmlString renders them as a string. Fields are kept between loads,
 * so children missing from the input leave earlier values in place.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml;
using System.IO;
namespace BraraRa
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class RecargaGNMInfo
    {
        private string m_Id = "Id143";
        private string m_NumCliente = "";
        private string m_NomCliente = "";
        private string m_Medidor = "";
        private string m_MsgInfo = "";
        /// <summary>
        /// Compania has no XML child in either direction, so it is neither loaded nor written and
        /// lives only in memory.
        /// </summary>
        private string m_Compania = "";
        /// <summary>
        /// Written as Debt "1" or "0"; Debt is the only child that getXml emits every time.
        /// </summary>
        private bool m_Deuda = false;
        private int m_PerDeuda = 0; 
        private string m_Token1 = "";
        private string m_Token2 = "";
        private string m_Token3 = "";
        private string m_Token4 = "";
        private string m_Serial = "";

        public string Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        public string NumCliente
        {
            get { return m_NumCliente; }
            set { m_NumCliente = value; }
        }

        public string Cliente
        {
            get { return m_NomCliente; }
            set { m_NomCliente = value; }
        }

        public string Medidor
        {
            get { return m_Medidor; }
            set { m_Medidor = value; }
        }

        public string MsgInfo
        {
            get { return m_MsgInfo; }
            set { m_MsgInfo = value; }
        }

        public string Compania
        {
            get { return m_Compania; }
            set { m_Compania = value; }
        }

        public bool Deuda
        {
            get { return m_Deuda; }
            set { m_Deuda = value; }
        }

        public int Percentage
        {
            get { return m_PerDeuda; }
            set { m_PerDeuda = value; }
        }

        public string Token1
        {
            get { return m_Token1; }
            set { m_Token1 = value; }
        }

        public string Token2
        {
            get { return m_Token2; }
            set { m_Token2 = value;}
        }

       public string Token3
        {
            get { return m_Token3;}
            set { m_Token3 = value; }
        }

       public string Token4
       {
           get { return m_Token4; }
           set { m_Token4 = value; }
       }

       public string Serial
       {
           get { return m_Serial; }
           set { m_Serial = value; }
       }

        public RecargaGNMInfo()
        {
        }

        public bool loadXml(string StrXml)
        {
            bool r;
            try
            {
                XmlDocument l_XmlDoc = new XmlDocument();
                // Without a resolver, the parser does not follow external DTD or entity
                // references.
                l_XmlDoc.XmlResolver = null;
                l_XmlDoc.LoadXml(StrXml); //Load the Xml
                XmlNode l_NodoParametros = l_XmlDoc.DocumentElement; //Get the parameters node
                r = this.loadXml(l_NodoParametros);
            }
            catch (Exception e)
            {
                // Reached on malformed or empty text; the node overload parses numbers with
                // TryParse and has no other parsing step, so once the text parses, no child value
                // can make the load fail.
                r = false;
            }
            return r;
        }

        public bool loadXml(XmlNode Root)
        {
            // The name match against Id is case-sensitive; with a different root the method
            // returns false and changes nothing.
            if (!Root.Name.Equals(Id))
            {
                return false;
            }
            int depTMP;
            foreach (XmlNode l_Node in Root.ChildNodes)
            {
                switch (l_Node.Name)
                {
                    case "NCL":
                        // Text fields keep InnerText as it is, including surrounding whitespace,
                        // unlike the JPromoInfo and JPanelInfo loaders, which trim.
                        m_NumCliente = l_Node.InnerText;
                        break;

                    case "NOCL":
                        m_NomCliente = l_Node.InnerText;
                        break;

                    case "Med":
                        m_Medidor = l_Node.InnerText;
                        break;

                    case "Inf":
                        m_MsgInfo = l_Node.InnerText;
                        break;

                    case "Per":
                        m_PerDeuda = 0;
                        // On failure TryParse stores 0 in the field, so "abc" or "12.5" yields a
                        // percentage of 0.
                        int.TryParse(l_Node.InnerText, out m_PerDeuda);
                        break;

                    case "Debt":
                        depTMP = 0;
                        int.TryParse(l_Node.InnerText, out depTMP);
                        // Any positive integer sets the flag: "1" or "7" give true, while "0",
                        // "-1", "yes" or "" give false.
                        m_Deuda = (depTMP > 0 ? true : false);
                        break;

                    case "T1":
                        m_Token1 = l_Node.InnerText;
                        break;

                    case "T2":
                        m_Token2 = l_Node.InnerText;
                        break;

                    case "T3":
                        m_Token3 = l_Node.InnerText;
                        break;

                    case "T4":
                        m_Token4 = l_Node.InnerText;
                        break;

                    case "TS":
                        m_Serial = l_Node.InnerText;
                        break;
                    default:
                         break;
                }
            }
            return true;
        }

        public XmlDocument getXml()
        {
            XmlDocument l_XmlDoc = new XmlDocument();
            XmlElement l_Root = l_XmlDoc.CreateElement(Id);
            XmlElement l_Element;
            if (!string.IsNullOrEmpty(NumCliente))
            {
                l_Element = l_XmlDoc.CreateElement("NCL");
                l_Element.InnerText = NumCliente;
                l_Root.AppendChild(l_Element);
            }
            if (!string.IsNullOrEmpty(Cliente))
            {
                l_Element = l_XmlDoc.CreateElement("NOCL");
                l_Element.InnerText = Cliente;
                l_Root.AppendChild(l_Element);
            }

            if (!string.IsNullOrEmpty(Medidor))
            {
                l_Element = l_XmlDoc.CreateElement("Med");
                l_Element.InnerText = Medidor;
                l_Root.AppendChild(l_Element);
            }

            if (!string.IsNullOrEmpty(MsgInfo))
            {
                l_Element = l_XmlDoc.CreateElement("Inf");
                l_Element.InnerText = MsgInfo;
                l_Root.AppendChild(l_Element);
            }

            // A zero or negative percentage is omitted, so reloading into a fresh instance yields
            // 0, while reloading into a used one keeps its old value.
            if (Percentage > 0)
            {
                l_Element = l_XmlDoc.CreateElement("Per");
                l_Element.InnerText = Percentage.ToString();
                l_Root.AppendChild(l_Element);
            }

            // Both branches write Debt, so the element is always present and a reload reproduces
            // the flag exactly.
            if (Deuda)
            {
                l_Element = l_XmlDoc.CreateElement("Debt");
                l_Element.InnerText = "1";
                l_Root.AppendChild(l_Element);
            }
            else
            {
                l_Element = l_XmlDoc.CreateElement("Debt");
                l_Element.InnerText = "0";
                l_Root.AppendChild(l_Element);
            }

            // Empty tokens and an empty serial are omitted, while a token made of spaces is
            // written as it is.
            if (!string.IsNullOrEmpty(Token1))
            {
                l_Element = l_XmlDoc.CreateElement("T1");
                l_Element.InnerText = Token1;
                l_Root.AppendChild(l_Element);
            }

            if (!string.IsNullOrEmpty(Token2))
            {
                l_Element = l_XmlDoc.CreateElement("T2");
                l_Element.InnerText = Token2;
                l_Root.AppendChild(l_Element);
            }

            if (!string.IsNullOrEmpty(Token3))
            {
                l_Element = l_XmlDoc.CreateElement("T3");
                l_Element.InnerText = Token3;
                l_Root.AppendChild(l_Element);
            }

            if (!string.IsNullOrEmpty(Token4))
            {
                l_Element = l_XmlDoc.CreateElement("T4");
                l_Element.InnerText = Token4;
                l_Root.AppendChild(l_Element);
            }

            if (!string.IsNullOrEmpty(Serial))
            {
                l_Element = l_XmlDoc.CreateElement("TS");
                l_Element.InnerText = Serial;
                l_Root.AppendChild(l_Element);
            }

            l_XmlDoc.AppendChild(l_Root);
            return l_XmlDoc;        }

        public string getXmlString()
        {
            XmlDocument l_XmlDoc = this.getXml();
            StringWriter l_StrWriter = new StringWriter();
            // The output has no indentation and no XML declaration, since getXml adds none; it
            // starts at the root element.
            XmlTextWriter l_TxtWriter = new XmlTextWriter(l_StrWriter);
            l_XmlDoc.WriteTo(l_TxtWriter);
            String l_XmlStr = l_StrWriter.ToString();
            return l_XmlStr;
        }
    }
}
