/*
 * Three data classes, each exposed to COM through an AutoDual class interface, convert their
 * fields to and from a flat XML element whose root name is their Id property. loadXml(string)
 * parses the text and passes the document element to loadXml(XmlNode). That overload rejects a
 * root with the wrong name and copies recognized child elements into fields. getXml builds the
 * reverse document, and getXmlString turns it into text. Money fields are whole hundredths in XML
 * and decimals in memory: loading divides by 100 and writing multiplies back. ServicioInfo copies
 * its three message strings into a MsgTicketInfo, which joins them with '|'.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.IO;
using System.Xml;

namespace BraraRa
{
    /// <summary>
    /// AutoDual generates a dual class interface that exposes the public members to COM clients.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class ServicioInfo
    {

        /// <summary>
        /// This is the root element name that loadXml expects and that getXml writes. Changing it
        /// changes both, so a document produced under one Id is rejected under another.
        /// </summary>
        private string m_Id = "Servicio";
        /// <summary>
        /// loadXml fills this directly with int.TryParse, so text that isn't an integer leaves it
        /// at 0. getXml omits it unless it is positive.
        /// </summary>
        private int m_idEmisor;
        private int m_idOpcion;
        /// <summary>
        /// getXml always writes this as 1 or 0. The other fields are omitted when they are empty or
        /// zero.
        /// </summary>
        private bool m_Consulta = false;
        private string m_Token = string.Empty;
        private string m_CodigoProducto;
        private string m_NombreServicio;
        /// <summary>
        /// This is held in currency units. XML carries hundredths, so loadXml divides by 100 and
        /// getXml multiplies by 100 again.
        /// </summary>
        private decimal m_Comision = new decimal(0);
        private decimal m_Cargo = new decimal(0);
        private string m_Msg1 = string.Empty;
        private string m_Msg2 = string.Empty;
        private string m_Msg3 = string.Empty;
        /// <summary>
        /// Each reference starts as its own Referencia instance, so loadXml can set its members and
        /// getXml can read Longitud without creating one first.
        /// </summary>
        private Referencia _Referencia1 = new Referencia();
        private Referencia _Referencia2 = new Referencia();
        private Referencia _Referencia3 = new Referencia();

        public string Id
        {
            get
            {
                return m_Id;
            }

            set
            {
                m_Id = value;
            }
        }

        public int Emisor
        {
            get
            {
                return m_idEmisor;
            }

            set
            {
                m_idEmisor = value;
            }
        }
        public int Opcion
        {
            get
            {
                return m_idOpcion;
            }

            set
            {
                m_idOpcion = value;
            }
        }


        public bool Consulta
        {
            get
            {
                return m_Consulta;
            }

            set
            {
                m_Consulta = value;
            }
        }
        public string CodigoProducto
        {
            get
            {
                return m_CodigoProducto;
            }
            set
            {
                m_CodigoProducto = value;
            }
        }

        public string Name
        {
            get
            {
                return m_NombreServicio;
            }
            set
            {
                m_NombreServicio = value;
            }
        }
        public Referencia Referencia1
        {
            get
            {
                return _Referencia1;
            }
            set
            {
                _Referencia1 = value;
            }
        }
        public Referencia Referencia2
        {
            get
            {
                return _Referencia2;
            }
            set
            {
                _Referencia2 = value;
            }
        }
        public Referencia Referencia3
        {
            get
            {
                return _Referencia3;
            }
            set
            {
                _Referencia3 = value;
            }
        }


        public string Token
        {
            get
            {
                return m_Token;
            }
            set
            {
                m_Token = value;
            }
        }
        public decimal Comision
        {
            get
            {
                return m_Comision;
            }
            set
            {
                m_Comision = value;
            }
        }

        public decimal Cargo
        {
            get
            {
                return m_Cargo;
            }
            set
            {
                m_Cargo = value;
            }
        }
        public string Msg1
        {
            get
            {
                return m_Msg1;
            }
            set
            {
                m_Msg1 = value;
            }
        }
        public string Msg2
        {
            get
            {
                return m_Msg2;
            }
            set
            {
                m_Msg2 = value;
            }
        }
        public string Msg3
        {
            get
            {
                return m_Msg3;
            }
            set
            {
                m_Msg3 = value;
            }
        }

        /// <summary>
        /// Each call builds a new MsgTicketInfo. AddMessage drops null or empty strings, so with
        /// Msg1 "A", Msg2 "" and Msg3 "C" the result holds two entries, A then C.
        /// </summary>
        public MsgTicketInfo getMsgData()
        {
            // Esto solo sirve para imprimir:
            MsgTicketInfo MsgData = new MsgTicketInfo();
            MsgData.AddMessage(m_Msg1);
            MsgData.AddMessage(m_Msg2);
            MsgData.AddMessage(m_Msg3);
            return MsgData;
        }



        /// <summary>
        /// A malformed string, or any exception thrown by the node overload (for example a Ref
        /// element missing Len), is caught and returned as false. A wrong root name also yields
        /// false, through the inner return.
        /// </summary>
        public bool loadXml(string StrXml)
        {
            bool Ret = true;
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(StrXml);
                // The root element is taken directly, so a leading declaration or comment is
                // passed over before the Id check.
                XmlNode Root = xmlDoc.DocumentElement;
                return loadXml(Root);
            }
            catch (Exception)
            {
                Ret = false;
            }
            return Ret;
        }

        public bool loadXml(XmlNode Root)
        {
            // The name comparison is ordinal and case-sensitive, so a root named servicio is
            // rejected under the default Id.
            if (!Root.Name.Equals(Id))
            {
                return false;
            }
            // Only recognized child names are applied and others are ignored. Fields whose element
            // is absent keep their current values rather than being reset. When a name repeats,
            // the last occurrence wins.
            foreach (XmlNode xNode in Root.ChildNodes)
            {
                switch (xNode.Name)
                {
                    case "Nombre":
                        Name = xNode.InnerText;
                        break;
                    case "Emisor":
                        // When the text is not an integer, for example "abc", TryParse itself sets
                        // the field to 0. Whitespace around the digits is accepted.
                        Emisor = 0;
                        int.TryParse(xNode.InnerText, out m_idEmisor);
                        break;
                    case "Opcion":
                        Opcion= 0;
                        int.TryParse(xNode.InnerText, out m_idOpcion);
                        break;
                    case "Ref1":
                        _Referencia1.Nombre = xNode.InnerText;
                        // Ref elements need Len, Type and Req attributes. A missing one makes
                        // GetNamedItem return null and the .Value access throw, and a non-integer
                        // Len makes int.Parse throw. Fields set before the throw, in this element
                        // or earlier ones, keep their new values.
                        _Referencia1.Longitud = int.Parse(xNode.Attributes.GetNamedItem("Len").Value);
                        _Referencia1.Tipo = xNode.Attributes.GetNamedItem("Type").Value;
                        // Only the exact text "1" counts as required; "true" or "01" read as
                        // false.
                        _Referencia1.Obligatorio = xNode.Attributes.GetNamedItem("Req").Value.Equals("1");
                        break;
                    case "Ref2":
                        _Referencia2.Nombre = xNode.InnerText;
                        _Referencia2.Longitud = int.Parse(xNode.Attributes.GetNamedItem("Len").Value);
                        _Referencia2.Tipo = xNode.Attributes.GetNamedItem("Type").Value;
                        _Referencia2.Obligatorio = xNode.Attributes.GetNamedItem("Req").Value.Equals("1");
                        break;
                    case "Ref3":
                        _Referencia3.Nombre = xNode.InnerText;
                        _Referencia3.Longitud = int.Parse(xNode.Attributes.GetNamedItem("Len").Value);
                        _Referencia3.Tipo = xNode.Attributes.GetNamedItem("Type").Value;
                        _Referencia3.Obligatorio = xNode.Attributes.GetNamedItem("Req").Value.Equals("1");
                        break;
                    case "Token":
                        // Token is the only field trimmed here; Nombre and the reference names
                        // keep any surrounding whitespace.
                        m_Token = xNode.InnerText.Trim();
                        break;
                    case "Comision":
                        Comision = 0;
                        // This converts hundredths to units: "250" becomes 2.50 and "5" becomes
                        // 0.05. Unparsable text gives 0. Parsing follows the current culture's
                        // number format.
                        decimal.TryParse(xNode.InnerText, out m_Comision);
                        m_Comision = m_Comision / 100;
                        break;
                    case "Cargo":
                        Cargo = 0;
                        decimal.TryParse(xNode.InnerText, out m_Cargo);
                        m_Cargo = m_Cargo / 100;
                        break;
                    case "Consulta":
                        m_Consulta = false;
                        int Consulta = 0;
                        int.TryParse(xNode.InnerText, out Consulta);
                        // Any nonzero integer turns the flag on: "1" or "2" give true, while "0"
                        // or non-numeric text give false.
                        m_Consulta =( !Consulta.Equals(0));
                        break;

                }
            }
            // This returns true even when no recognized child was present.
            return true;
        }

        /// <summary>
        /// This builds a detached document with one root named by Id and appends elements in a
        /// fixed order. Empty or non-positive fields are skipped, so loading the result into a
        /// fresh object leaves those fields at their defaults.
        /// </summary>
        public System.Xml.XmlDocument getXml()
        {
            System.Xml.XmlDocument DataXml = new System.Xml.XmlDocument();

            System.Xml.XmlElement eRoot = DataXml.CreateElement(Id);
            if (!string.IsNullOrEmpty(Name))
            {
                System.Xml.XmlElement eVersion = DataXml.CreateElement("Nombre");
                eVersion.InnerText = Name;
                eRoot.AppendChild(eVersion);
            }
            // Zero and negative values are not written, so a fresh object reloads them as 0.
            if( Emisor >0)
            {
                System.Xml.XmlElement eVersion = DataXml.CreateElement("Emisor");
                eVersion.InnerText = Emisor.ToString();
                eRoot.AppendChild(eVersion);
            }
            if (Opcion > 0)
            {
                System.Xml.XmlElement eVersion = DataXml.CreateElement("Opcion");
                eVersion.InnerText = Opcion.ToString();
                eRoot.AppendChild(eVersion);
            }
            // A reference is written only when its Longitud is positive. Its Req attribute is
            // written as 1 or 0, matching the "1" test in loadXml.
            if (Referencia1.Longitud > 0)
            {
                System.Xml.XmlElement eVersion = DataXml.CreateElement("Ref1");
                eVersion.InnerText = Referencia1.Nombre;
                eVersion.SetAttribute("Len", Referencia1.Longitud.ToString());
                eVersion.SetAttribute("Type", Referencia1.Tipo);
                eVersion.SetAttribute("Req", (Referencia1.Obligatorio ? 1 : 0).ToString());
                eRoot.AppendChild(eVersion);
            }
            if (Referencia2.Longitud > 0)
            {
                System.Xml.XmlElement eVersion = DataXml.CreateElement("Ref2");
                eVersion.InnerText = Referencia2.Nombre;
                eVersion.SetAttribute("Len", Referencia2.Longitud.ToString());
                eVersion.SetAttribute("Type", Referencia2.Tipo);
                eVersion.SetAttribute("Req", (Referencia2.Obligatorio?1:0).ToString());
                eRoot.AppendChild(eVersion);
            }
            if (Referencia3.Longitud > 0)
            {
                System.Xml.XmlElement eVersion = DataXml.CreateElement("Ref3");
                eVersion.InnerText = Referencia3.Nombre;
                eVersion.SetAttribute("Len", Referencia3.Longitud.ToString());
                eVersion.SetAttribute("Type", Referencia3.Tipo);
                eVersion.SetAttribute("Req", (Referencia3.Obligatorio ? 1 : 0).ToString());
                eRoot.AppendChild(eVersion);
            }
            if (!string.IsNullOrEmpty(Token))
            {
                System.Xml.XmlElement eVersion = DataXml.CreateElement("Token");
                eVersion.InnerText = Token;
                eRoot.AppendChild(eVersion);
            }
            if (Comision > 0)
            {
                System.Xml.XmlElement eVersion = DataXml.CreateElement("Comision");
                // This converts units back to hundredths, truncating toward zero: 2.50 gives 250
                // and 2.555 gives 255. A value whose hundredths exceed the int range makes the
                // cast throw OverflowException.
                eVersion.InnerText = ((int)(Comision * 100)).ToString();
                eRoot.AppendChild(eVersion);
            }
            if (Cargo > 0)
            {
                System.Xml.XmlElement eVersion = DataXml.CreateElement("Cargo");
                eVersion.InnerText = ((int)(Cargo * 100)).ToString();
                eRoot.AppendChild(eVersion);
            }
            // Consulta is emitted in both branches, so every document carries it.
            if (Consulta)
            {
                System.Xml.XmlElement eVersion = DataXml.CreateElement("Consulta");
                eVersion.InnerText = "1";
                eRoot.AppendChild(eVersion);
            }
            else
            {
                System.Xml.XmlElement eVersion = DataXml.CreateElement("Consulta");
                eVersion.InnerText = "0";
                eRoot.AppendChild(eVersion);
            }

            DataXml.AppendChild(eRoot);
            return DataXml;
        }
        /// <summary>
        /// The getXml document is written through an XmlTextWriter with default settings. The
        /// document holds no declaration node, so the text is just the root element, with no
        /// indentation.
        /// </summary>
        public string getXmlString()
        {
            XmlDocument DataXml = getXml();
            StringWriter oStringWriter = new StringWriter();
            XmlTextWriter oXmlTextWriter = new XmlTextWriter(oStringWriter);
            DataXml.WriteTo(oXmlTextWriter);
            String strXml = oStringWriter.ToString();
            return strXml;
        }

    }
    /// <summary>
    /// Holds an ordered list of ticket text lines. Its XML form is a root named by Id with one Msg
    /// element per entry.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class MsgTicketInfo
    {
        private string m_Id = "MsgTicket";
        /// <summary>
        /// Entries loaded from XML can be empty strings, because loadXml adds trimmed text without
        /// the emptiness check that AddMessage applies.
        /// </summary>
        private List<string> m_Msg = new List<string>();

        public string Id
        {
            get
            {
                return m_Id;
            }

            set
            {
                m_Id = value;
            }
        }

        public List<string> Msg
        {
            get
            {
                return m_Msg;
            }

            set
            {
                m_Msg = value;
            }
        }

        public void AddMessage(string Msg)
        {
            if (!string.IsNullOrEmpty(Msg))
            {
                m_Msg.Add(Msg);
            }
        }

        /// <summary>
        /// Entries are joined with '|' and no trailing separator: ["A","B","C"] gives "A|B|C", a
        /// single entry gives itself, and no entries give an empty string.
        /// </summary>
        public string getMsgTicketString()
        {
            string MsgString = string.Empty;
            for (int i = 0; i < m_Msg.Count; i++) {
                // A separator goes before every entry except the first, so an empty entry in the
                // middle still produces adjacent bars, e.g. "A||C".
                MsgString = MsgString + (i.Equals(0) ? "" : "|") + m_Msg[i];
            }
            return MsgString;
        }

        public bool loadXml(string StrXml)
        {
            bool Ret = true;
            try {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(StrXml);
                XmlNode Root = xmlDoc.DocumentElement;
                return loadXml(Root);
            } catch (Exception)
            {
                Ret = false;
            }
            return Ret;
        }

        /// <summary>
        /// This appends to the existing list without clearing it, so loading twice, or loading into
        /// a list that already holds entries, accumulates them.
        /// </summary>
        public bool loadXml(XmlNode Root)
        {
            if (!Root.Name.Equals(Id))
            {
                return false;
            }
            foreach (XmlNode xNode in Root.ChildNodes)
            {
                switch (xNode.Name) {
                    case "Msg":
                        Msg.Add(xNode.InnerText.Trim());
                        break;

                }
            }

            return true;
        }

        public System.Xml.XmlDocument getXml()
        {
            System.Xml.XmlDocument DataXml = new System.Xml.XmlDocument();

            System.Xml.XmlElement eRoot = DataXml.CreateElement(Id);
            for (int i = 0; i < Msg.Count; i++)
            {
                System.Xml.XmlElement eMsg = DataXml.CreateElement("Msg");
                // Null entries become empty Msg elements and the rest are trimmed, so text written
                // here reloads unchanged.
                eMsg.InnerText = (string.IsNullOrEmpty(Msg[i]) ? "" : Msg[i].Trim());
                eRoot.AppendChild(eMsg);
            }

            DataXml.AppendChild(eRoot);
            return DataXml;
        }

        public string getXmlString()
        {
            XmlDocument DataXml = getXml();
            StringWriter oStringWriter = new StringWriter();
            XmlTextWriter oXmlTextWriter = new XmlTextWriter(oStringWriter);
            DataXml.WriteTo(oXmlTextWriter);
            String strXml = oStringWriter.ToString();
            return strXml;
        }

    }

    /// <summary>
    /// Holds amounts plus contract, client and issuer strings, read from and written to an element
    /// named Saldo by default. Unlike ServicioInfo, its getXml writes every field even when it is
    /// empty or zero.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class ConsultaServicioInfo
    {
        private string m_Id = "Saldo";
        /// <summary>
        /// In both loadXml and getXml this maps to the XML element SaldoFactura, not
        /// ImporteFactura.
        /// </summary>
        private decimal m_ImporteFactura = new decimal(0);
        private decimal m_SaldoActual = new decimal(0);
        private decimal m_SaldoTotal = new decimal(0);
        private decimal m_Comision = new decimal(0);
        private decimal m_Cargo = new decimal(0);
        private string m_Contrato = string.Empty;
        private string m_Cliente = string.Empty;
        private string m_Emisor = string.Empty;

        public string Id
        {
            get
            {
                return m_Id;
            }

            set
            {
                m_Id = value;
            }
        }

        public string Emisor
        {
            get
            {
                return m_Emisor;
            }

            set
            {
                m_Emisor = value;
            }
        }

        public decimal ImporteFactura
        {
            get
            {
                return m_ImporteFactura;
            }
            set
            {
                m_ImporteFactura = value;
            }
        }

        public decimal SaldoActual
        {
            get
            {
                return m_SaldoActual;
            }

            set
            {
                m_SaldoActual = value;
            }
        }

        public decimal SaldoTotal
        {
            get
            {
                return m_SaldoTotal;
            }

            set
            {
                m_SaldoTotal = value;
            }
        }
        public decimal Comision
        {
            get
            {
                return m_Comision;
            }

            set
            {
                m_Comision = value;
            }
        }

        public decimal Cargo
        {
            get
            {
                return m_Cargo;
            }

            set
            {
                m_Cargo = value;
            }
        }

        public string Contrato
        {
            get
            {
                return m_Contrato;
            }

            set
            {
                m_Contrato = value;
            }
        }

        public string Cliente
        {
            get
            {
                return m_Cliente;
            }

            set
            {
                m_Cliente = value;
            }
        }

        /// <summary>
        /// Malformed XML or any exception from parsing returns false. Fields assigned before the
        /// failure keep their new values.
        /// </summary>
        public bool loadXml(string StrXml)
        {
            bool Ret = true;
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(StrXml);
                XmlNode Root = xmlDoc.DocumentElement;
                return loadXml(Root);
            }
            catch (Exception)
            {
                Ret = false;
            }
            return Ret;
        }

        public bool loadXml(XmlNode Root)
        {
            if (!Root.Name.Equals(Id))
            {
                return false;
            }
            foreach (XmlNode xNode in Root.ChildNodes)
            {
                switch (xNode.Name)
                {

                    // The element name differs from the property name. Amounts are read as
                    // hundredths, so "12345" becomes 123.45.
                    case "SaldoFactura":
                        m_ImporteFactura = 0;
                        decimal.TryParse(xNode.InnerText, out m_ImporteFactura);
                        m_ImporteFactura = m_ImporteFactura / 100;
                        break;
                    case "SaldoActual":
                        m_SaldoActual = 0;
                        decimal.TryParse(xNode.InnerText, out m_SaldoActual);
                        m_SaldoActual = m_SaldoActual / 100;
                        break;
                    case "SaldoTotal":
                        m_SaldoTotal = 0;
                        decimal.TryParse(xNode.InnerText, out m_SaldoTotal);
                        m_SaldoTotal = m_SaldoTotal / 100;
                        break;
                    case "Comision":
                        m_Comision = 0;
                        decimal.TryParse(xNode.InnerText, out m_Comision);
                        m_Comision = m_Comision / 100;
                        break;
                    case "Cargo":
                        m_Cargo = 0;
                        decimal.TryParse(xNode.InnerText, out m_Cargo);
                        m_Cargo = m_Cargo / 100;
                        break;
                    case "Contrato":
                        m_Contrato = xNode.InnerText;
                        break;
                    case "Cliente":
                        m_Cliente = xNode.InnerText;
                        break;
                    case "Emisor":
                        m_Emisor = xNode.InnerText;
                        break;

                }
            }
            return true;
        }

        /// <summary>
        /// Every element is emitted, with amounts as hundredths truncated toward zero: 123.456
        /// gives 12345. The element order differs from loadXml's switch, which does not depend on
        /// order.
        /// </summary>
        public System.Xml.XmlDocument getXml()
        {
            System.Xml.XmlDocument DataXml = new System.Xml.XmlDocument();

            System.Xml.XmlElement eRoot = DataXml.CreateElement(Id);


            // Emisor is plain text here, whereas ServicioInfo parses it as an integer.
            System.Xml.XmlElement eEmisor = DataXml.CreateElement("Emisor");
            eEmisor.InnerText = Emisor;
            eRoot.AppendChild(eEmisor);

            System.Xml.XmlElement eImpFactura = DataXml.CreateElement("SaldoFactura");
            // Casting to int throws OverflowException when the hundredths exceed the int range,
            // which aborts the whole document.
            eImpFactura.InnerText = ((int)(m_ImporteFactura * 100)).ToString();
            eRoot.AppendChild(eImpFactura);
            System.Xml.XmlElement eSaldoActual = DataXml.CreateElement("SaldoActual");
            eSaldoActual.InnerText = ((int)(m_SaldoActual * 100)).ToString();
            eRoot.AppendChild(eSaldoActual);

            System.Xml.XmlElement eSaldoTotal = DataXml.CreateElement("SaldoTotal");
            eSaldoTotal.InnerText = ((int)(m_SaldoTotal * 100)).ToString();
            eRoot.AppendChild(eSaldoTotal);

            System.Xml.XmlElement eComision = DataXml.CreateElement("Comision");
            eComision.InnerText = ((int)(m_Comision * 100)).ToString();
            eRoot.AppendChild(eComision);

            System.Xml.XmlElement eCargo = DataXml.CreateElement("Cargo");
            eCargo.InnerText = ((int)(m_Cargo * 100)).ToString();
            eRoot.AppendChild(eCargo);

            System.Xml.XmlElement eContrato = DataXml.CreateElement("Contrato");
            eContrato.InnerText = m_Contrato;
            eRoot.AppendChild(eContrato);

            System.Xml.XmlElement eCliente = DataXml.CreateElement("Cliente");
            eCliente.InnerText = m_Cliente;
            eRoot.AppendChild(eCliente);


            DataXml.AppendChild(eRoot);
            return DataXml;
        }

        public string getXmlString()
        {
            XmlDocument DataXml = getXml();
            StringWriter oStringWriter = new StringWriter();
            XmlTextWriter oXmlTextWriter = new XmlTextWriter(oStringWriter);
            DataXml.WriteTo(oXmlTextWriter);
            String strXml = oStringWriter.ToString();
            return strXml;
        }

    }
}
