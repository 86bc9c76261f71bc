/*
 * Holds a record of integer fields (Trantype, Emisor, Adelantados, PrecioTotal, NumeroSorteo), a
 * QuickPick flag, several text fields and lists of JPanelInfo, JPromoInfo, JCouponInfo and message
 * strings. It converts that record to and from one XML element named by Id. getXml builds the
 * tree, getXmlString and saveXml serialize it, and the loadXml overloads parse text or a node back
 * into the same fields. On write, empty strings, non-positive numbers and a false flag are left
 * out. On read, a missing element leaves its field unchanged, and the lists are appended to rather
 * than replaced.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Xml.Serialization;
using System.IO.Compression;
using System.Runtime.InteropServices;

namespace BraraRa
{
    /// <summary>
    /// AutoDual makes the runtime generate a dual class interface, exposing these members to COM
    /// clients through early or late binding.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class JuegoInfo
    {
        #region Propiedades

        /// <summary>
        /// The root element name for writing and the required name for reading. Changing it on one
        /// side only makes loads return false.
        /// </summary>
        private string m_Id = "Juego";
        public string Id
        {
            get { return m_Id; } set { m_Id = value; }
        }

        private int l_Trantype = 0;
        public int Trantype
        {
            get { return l_Trantype; }
            set { l_Trantype = value; }
        }
        
        private List<JPanelInfo> l_Paneles = new List<JPanelInfo>();
        public List<JPanelInfo> Paneles
        {
            get { return l_Paneles; }
            set { l_Paneles = value; }
        }
        
        private int l_Emisor = 0;
        public int Emisor
        {
            get { return l_Emisor; }
            set { l_Emisor = value; }
        }
        
        /// <summary>
        /// Starts at 1 rather than 0, so a new instance writes A with 1, and a load without an A
        /// element keeps 1.
        /// </summary>
        private int l_Adelantados = 1;
        public int Adelantados
        {
            get { return l_Adelantados; }
            set { l_Adelantados = value; }
        }
  
        private int l_montoJuego = 0;
        /// <summary>
        /// Backed by l_montoJuego and serialized under the name MT.
        /// </summary>
        public int PrecioTotal
        {
            get { return l_montoJuego; }
            set { l_montoJuego = value; }
        } 
     
        private List<JPromoInfo> l_Promo = new List<JPromoInfo>();
        public List<JPromoInfo> Promo
        {
            get { return l_Promo; }
            set { l_Promo = value; }
        }

        private List<JCouponInfo> l_coupon = new List<JCouponInfo>();
        public List<JCouponInfo> FreeCoupon
        {
            get { return l_coupon; }
            set { l_coupon = value; }
        }

        /// <summary>
        /// Each entry becomes its own Msg element. A null or empty entry is written as an empty
        /// element, and other entries are trimmed first.
        /// </summary>
        private List<string> m_Msg = new List<string>();
        public List<string> Msg
        {
            get { return m_Msg; }
            set { m_Msg = value; }
        }

        private int m_DrawNumber = 0;
        public int NumeroSorteo
        {
            get { return m_DrawNumber; }
            set { m_DrawNumber = value; }
        }

        /// <summary>
        /// Unlike the other strings this starts as null. The IsNullOrEmpty check in getXml treats
        /// null the same as empty, so nothing is written for it.
        /// </summary>
        private string l_NomJuego;
        public string NomJuego
        {
            get { return l_NomJuego; }
            set { l_NomJuego = value; }
        }

        private string m_Boleto = "";
        public string Boleto
        {
            get { return m_Boleto; }
            set { m_Boleto = value; }
        }
  
        private string m_cupon = "";
        public string Cupon
        {
            get { return m_cupon; }
            set { m_cupon = value; }
        }

        private string m_Fecha = "";
        public string Fecha
        {
            get { return m_Fecha; }
            set { m_Fecha = value; }
        }
        
        private string m_sorteo = "";
        public string Sorteo
        {
            get { return m_sorteo; }
            set { m_sorteo = value; }
        }

        private string m_DrawFecha = "";
        public string FechaSorteo
        {
            get { return m_DrawFecha; }
            set { m_DrawFecha = value; }
        }

        private string m_SecurityCode = "";
        public string SecurityCode
        {
            get { return m_SecurityCode; }
            set { m_SecurityCode = value; }
        }

        /// <summary>
        /// Serialized as a QP element only when true, and getXml writes nothing at all for false.
        /// </summary>
        private bool m_QuickPick = false;
        public bool QuickPick
        {
            get { return m_QuickPick; }
            set { m_QuickPick = value; }
        }
        #endregion

        #region Manejo de XML

        /// <summary>
        /// Builds a document with one root named Id. Scalar children come in a fixed order, each
        /// only when set, followed by panels, promotions, coupons and finally messages. An Id that
        /// isn't a valid XML name makes CreateElement throw.
        /// </summary>
        public XmlDocument getXml()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement Root = doc.CreateElement(Id);
            XmlElement newEle;

            if (Trantype > 0)
            {
                newEle = doc.CreateElement("TT");
                newEle.InnerText = Trantype.ToString();
                Root.AppendChild(newEle);
            }
            if (Emisor > 0)
            {
                newEle = doc.CreateElement("E");
                newEle.InnerText = Emisor.ToString();
                Root.AppendChild(newEle);
            }
            if (!string.IsNullOrEmpty(Boleto))
            {
                newEle = doc.CreateElement("Bol");
                newEle.InnerText = Boleto;
                Root.AppendChild(newEle);
            }
            if (!string.IsNullOrEmpty(NomJuego))
            {
                newEle = doc.CreateElement("Prod");
                newEle.InnerText = NomJuego;
                Root.AppendChild(newEle);
            }
            if (Adelantados > 0)
            {
                newEle = doc.CreateElement("A");
                newEle.InnerText = Adelantados.ToString();
                Root.AppendChild(newEle);
            } 
            if (PrecioTotal > 0)
            {
                newEle = doc.CreateElement("MT");
                newEle.InnerText = PrecioTotal.ToString();
                Root.AppendChild(newEle);
            }    
            if (!string.IsNullOrEmpty(Cupon))
            {
                newEle = doc.CreateElement("CN");
                newEle.InnerText = Cupon;
                Root.AppendChild(newEle);
            }
            // QuickPick is written as the text 1, which loadXml reads back as true because it is
            // above zero.
            if (QuickPick)
            {
                newEle = doc.CreateElement("QP");
                newEle.InnerText = "1";
                Root.AppendChild(newEle);
            }
            if (!string.IsNullOrEmpty(Fecha))
            {
                newEle = doc.CreateElement("Fecha");
                newEle.InnerText = Fecha;
                Root.AppendChild(newEle);
            }
            if (!string.IsNullOrEmpty(Sorteo))
            {
                newEle = doc.CreateElement("Sorteo");
                newEle.InnerText = Sorteo;
                Root.AppendChild(newEle);
            }
            if (!string.IsNullOrEmpty(SecurityCode))
            {
                newEle = doc.CreateElement("SC");
                newEle.InnerText = SecurityCode;
                Root.AppendChild(newEle);
            }
            if (NumeroSorteo > 0)
            {
                newEle = doc.CreateElement("Draw");
                newEle.InnerText = NumeroSorteo.ToString();
                Root.AppendChild(newEle);
            }
            if (!string.IsNullOrEmpty(FechaSorteo))
            {
                newEle = doc.CreateElement("FDraw");
                newEle.InnerText = FechaSorteo;
                Root.AppendChild(newEle);
            }

            int ct = 0;
            XmlNode Child;
            // Each nested object's first child comes from its own document and is imported as a
            // deep copy, since nodes from another XmlDocument can't be appended directly.
            for (; ct < Paneles.Count; ct++)
            {
                Child = Paneles[ct].getXml().FirstChild;
                Root.AppendChild(doc.ImportNode(Child, true));
            }

            ct = 0;
            for (; ct < Promo.Count; ct++)
            {
                Child = Promo[ct].getXml().FirstChild;
                Root.AppendChild(doc.ImportNode(Child, true));
            }

            ct = 0;
            for (; ct < FreeCoupon.Count; ct++)
            {
                Child = FreeCoupon[ct].getXml().FirstChild;
                Root.AppendChild(doc.ImportNode(Child, true));
            }

            ct = 0;
            for (; ct < Msg.Count; ct++)
            {
                newEle = doc.CreateElement("Msg");
                // Trim is called only on a non-empty entry, because calling it on null would
                // throw. An entry made only of spaces becomes an empty element.
                newEle.InnerText = string.IsNullOrEmpty(Msg[ct]) ?   "" : Msg[ct].Trim();
                Root.AppendChild(newEle);
            }
   
            // The root is attached only after all its children are in place, and no XML
            // declaration is created.
            doc.AppendChild(Root); 

            return doc;
        }

        /// <summary>
        /// Serializes the getXml document through a default XmlTextWriter, producing unindented
        /// text that starts at the root element.
        /// </summary>
        public string getXmlString()
        {
            XmlDocument doc = getXml();
            StringWriter sw = new StringWriter();
            XmlTextWriter xt = new XmlTextWriter(sw);

            doc.WriteTo(xt);

            string Str = sw.ToString();

            return Str;
        }

        /// <summary>
        /// Parses StrXml and forwards its root element to loadXml(XmlNode). Malformed text or any
        /// other exception yields false.
        /// </summary>
        public bool loadXml(string StrXml)
        {
            bool Res = true;
            XmlDocument doc;
            XmlNode Child;

            try
            {
                doc = new XmlDocument();
                // With the resolver cleared, external DTDs and entities referenced in the text are
                // not fetched.
                doc.XmlResolver = null;
                doc.LoadXml(StrXml);
                // The root element is taken directly, so a leading declaration or comment is
                // passed over before the root name check.
                Child = doc.DocumentElement;
                return loadXml(Child);
            }
            catch (Exception)
            {
                Res = false;
            }
            return Res;
        }

        /// <summary>
        /// Copies recognised children of Root into the fields by element name, in any order, and
        /// skips unknown names. Returns false if the name differs from Id, if Root has no children,
        /// or if anything throws, including a null Root. Fields set before a throw stay changed.
        /// Repeated scalar elements overwrite each other, while every Msg, JPanel, JPromo or
        /// JCoupon adds an entry.
        /// </summary>
        public bool loadXml(XmlNode Root)
        {
            bool Res = true;

            try
            {
                if (!Root.Name.Equals(Id))
                    return false;

                if (!Root.HasChildNodes)
                    return false;

                XmlNodeList lchild = Root.ChildNodes;

                foreach (XmlNode nd in lchild)
                {
                    switch (nd.Name)
                    {
                        // int.TryParse allows surrounding whitespace. For non-numeric text it
                        // stores 0, replacing any earlier value.
                        case "TT":
                            string StrTT = nd.InnerText;
                            int.TryParse(StrTT, out l_Trantype);
                            break;
                        case "E":
                            string StrE = nd.InnerText;
                            int.TryParse(StrE, out l_Emisor);
                            break;
                        // An A element overrides the default 1. Text that doesn't parse sets
                        // Adelantados to 0, which getXml then omits.
                        case "A":
                            string StrA = nd.InnerText;
                            int.TryParse(StrA, out l_Adelantados);
                            break;
                        case "MT":
                            string StrMt = nd.InnerText;
                            int.TryParse(StrMt, out l_montoJuego);
                            break;
                        case "CN":
                            m_cupon = nd.InnerText.Trim();
                            break;
                        // The text 1 that getXml writes, or any larger integer, gives true. 0, a
                        // negative number or non-numeric text gives false.
                        case "QP":
                            string StrQp = nd.InnerText;
                            int qp =0;
                            int.TryParse(StrQp, out qp);
                            m_QuickPick = qp > 0 ? true : false;
                            break;
                        case "Bol":
                            this.m_Boleto = nd.InnerText.Trim();
                            break;
                        case "Prod":
                            this.l_NomJuego = nd.InnerText.Trim();
                            break;
                        // Every Msg element adds one entry, including empty ones, so the list
                        // keeps the count and order of the elements read.
                        case "Msg":
                            Msg.Add(nd.InnerText.Trim());
                            break;
                        case "Fecha":
                            this.m_Fecha = nd.InnerText.Trim();
                            break;
                        case "Sorteo":
                            this.m_sorteo = nd.InnerText.Trim();
                            break;
                        case "Draw":
                            string StrDraw = nd.InnerText;
                            int.TryParse(StrDraw, out m_DrawNumber);
                            break;
                        case "FDraw":
                            this.m_DrawFecha = nd.InnerText.Trim();
                            break;
                        case "SC":
                            this.m_SecurityCode = nd.InnerText.Trim();
                            break;
                        // Each nested panel, promotion or coupon is added only when its own
                        // loadXml returns true. A rejected one is skipped without failing this
                        // load.
                        case "JPanel":
                            JPanelInfo Pn = new JPanelInfo();
                            if (Pn.loadXml(nd))
                            {
                                Paneles.Add(Pn);
                            }
                            break;
                        case "JPromo":
                            JPromoInfo Prm = new JPromoInfo();
                            if (Prm.loadXml(nd))
                            {
                                Promo.Add(Prm);
                            }
                            break;
                        case "JCoupon":
                            JCouponInfo Coupon = new JCouponInfo();
                            if (Coupon.loadXml(nd))
                            {
                                FreeCoupon.Add(Coupon);
                            }
                            break;
                    }
                }
            }
            catch (Exception)
            {
                return Res = false;
            }
            return Res;
        }

        /// <summary>
        /// getXml runs outside the try, so its exceptions reach the caller. Only errors while
        /// saving, such as an invalid path or denied access, become false.
        /// </summary>
        public bool saveXml(string FullPath)
        {
            bool Res = true;
            XmlDocument doc = getXml();

            try
            {
                doc.Save(FullPath);
            }
            catch (Exception)
            {
                return Res = false;
            }
            return Res;
        }

        #endregion
    }
}
