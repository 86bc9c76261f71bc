/*
 * Holds a record of text fields, an integer amount and three integer tax figures, plus lists of
 * JPremioInfo and JCouponInfo entries, and converts it to and from one XML element named by Id.
 * The child elements use short names such as Bol, Imp, Aut and IF. getXml builds the tree that
 * getXmlString and saveXml serialize, and the loadXml overloads parse text or a node back into the
 * fields. Both date fields are plain strings, so no date format is checked in either direction.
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
    /// AutoDual makes the runtime generate a dual class interface, so COM clients can call these
    /// members through early or late binding.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class JBoletoInfo
    {
        #region Propiedades

        /// <summary>
        /// Used both as the root name getXml writes and as the name loadXml demands. A mismatch
        /// makes loading return false.
        /// </summary>
        private string m_Id = "JBoleto";
        public string Id
        {
            get { return m_Id; } set { m_Id = value; }
        }
        
        private string m_numeroBoleto = "";
        public string NumeroBoleto
        {
            get { return m_numeroBoleto; }
            set { m_numeroBoleto = value; }
        }

        /// <summary>
        /// Importe and the three tax fields are written only when above zero, so zero or negative
        /// amounts never appear in the XML and read back as whatever the field already holds.
        /// </summary>
        private int m_importe = 0;
        public int Importe
        {
            get { return m_importe; }
            set { m_importe = value; }
        }
        
        private string m_autorizacion = "";
        public string Autorizacion
        {
            get { return m_autorizacion; }
            set { m_autorizacion = value; }
        }
  
        /// <summary>
        /// Fecha and FechaVenta are free text: getXml copies them as given and loadXml only trims
        /// them.
        /// </summary>
        private string m_fecha = "";
        public string Fecha
        {
            get { return m_fecha; }
            set { m_fecha = value; }
        }
  
        private string m_agencia = "";
        public string Agencia
        {
            get { return m_agencia; }
            set { m_agencia = value; }
        }

        private string m_fechaVenta = "";
        public string FechaVenta
        {
            get { return m_fechaVenta; }
            set { m_fechaVenta = value; }
        }

        private string m_agenciaVenta = "";
        public string AgenciaVenta
        {
            get { return m_agenciaVenta; }
            set { m_agenciaVenta = value; }
        }

        private string m_boletoVenta = "";
        public string BoletoVenta
        {
            get { return m_boletoVenta; }
            set { m_boletoVenta = value; }
        }

        private int m_impFederal = 0;
        public int ImpuestoFederal
        {
            get { return m_impFederal; }
            set { m_impFederal = value; }
        }

        private int m_impEstatal = 0;
        public int ImpuestoEstatal
        {
            get { return m_impEstatal; }
            set { m_impEstatal = value; }
        }

        private int m_impLocal = 0;
        public int ImpuestoLocal
        {
            get { return m_impLocal; }
            set { m_impLocal = value; }
        }

        /// <summary>
        /// loadXml adds to these lists without clearing them, so repeated loads into one instance
        /// accumulate entries.
        /// </summary>
        private List<JCouponInfo> m_FreeCoupon = new List<JCouponInfo>();
        public List<JCouponInfo> FreeCoupon
        {
            get { return m_FreeCoupon; }
            set { m_FreeCoupon = value; }
        }

        private List<JPremioInfo> m_Premio = new List<JPremioInfo>();
        public List<JPremioInfo> Premio
        {
            get { return m_Premio; }
            set { m_Premio = value; }
        }

        #endregion

        #region Manejo de XML

        /// <summary>
        /// Builds a document with a single root named Id. Each string is written when not null or
        /// empty and each amount when above zero, in a fixed order. All prizes follow, then all
        /// coupons, each taken as the first child of that object's own getXml document.
        /// </summary>
        public XmlDocument getXml()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement Root = doc.CreateElement(Id);

            XmlElement newEle;

            if (!string.IsNullOrEmpty(NumeroBoleto))
            {
                newEle = doc.CreateElement("Bol");
                newEle.InnerText = NumeroBoleto;
                Root.AppendChild(newEle);
            }
            if (Importe > 0)
            {
                newEle = doc.CreateElement("Imp");
                newEle.InnerText = Importe.ToString();
                Root.AppendChild(newEle);
            }
            if (!string.IsNullOrEmpty(Autorizacion))
            {
                newEle = doc.CreateElement("Aut");
                newEle.InnerText = Autorizacion;
                Root.AppendChild(newEle);
            }
            if (!string.IsNullOrEmpty(Fecha))
            {
                newEle = doc.CreateElement("Fec");
                newEle.InnerText = Fecha;
                Root.AppendChild(newEle);
            }
            if (!string.IsNullOrEmpty(Agencia))
            {
                // Agencia is written under the name A. JuegoInfo uses the same name for a
                // different field, which can't clash because each class reads only the children of
                // its own root.
                newEle = doc.CreateElement("A");
                newEle.InnerText = Agencia;
                Root.AppendChild(newEle);
            }
            if (!string.IsNullOrEmpty(FechaVenta))
            {
                newEle = doc.CreateElement("FV");
                newEle.InnerText = FechaVenta;
                Root.AppendChild(newEle);
            }
            if (!string.IsNullOrEmpty(AgenciaVenta))
            {
                newEle = doc.CreateElement("AV");
                newEle.InnerText = AgenciaVenta;
                Root.AppendChild(newEle);
            }
            if (!string.IsNullOrEmpty(BoletoVenta))
            {
                newEle = doc.CreateElement("BV");
                newEle.InnerText = BoletoVenta;
                Root.AppendChild(newEle);
            }
            
            if (ImpuestoFederal > 0)
            {
                newEle = doc.CreateElement("IF");
                newEle.InnerText = ImpuestoFederal.ToString();
                Root.AppendChild(newEle);
            }
            if (ImpuestoEstatal > 0)
            {
                newEle = doc.CreateElement("IE");
                newEle.InnerText = ImpuestoEstatal.ToString();
                Root.AppendChild(newEle);
            }
            if (ImpuestoLocal > 0)
            {
                newEle = doc.CreateElement("IL");
                newEle.InnerText = ImpuestoLocal.ToString();
                Root.AppendChild(newEle);
            }

            int ct = 0;
            XmlNode Child;

            // A node from another XmlDocument must be imported before it can be appended, so each
            // prize and coupon is deep-copied into this document. Prizes come before coupons here,
            // but loadXml accepts them in any order.
            for (; ct < Premio.Count; ct++)
            {
                Child = Premio[ct].getXml().FirstChild;
                Root.AppendChild(doc.ImportNode(Child,true));
            }

            ct = 0;
            for (; ct < FreeCoupon.Count; ct++)
            {
                Child = FreeCoupon[ct].getXml().FirstChild;
                Root.AppendChild(doc.ImportNode(Child, true));
            }

            // The root is attached last, and no XML declaration is added.
            doc.AppendChild(Root);
            return doc;
        }

        /// <summary>
        /// Serializes the getXml document with default XmlTextWriter settings: no indentation and
        /// no declaration, so the text begins with the root element.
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
        /// Parses StrXml and passes its root element to loadXml(XmlNode). Malformed text or any
        /// exception gives false instead of propagating.
        /// </summary>
        public bool loadXml(string StrXml)
        {
            bool Res = true;
            XmlDocument doc;
            XmlNode Child;

            try
            {
                doc = new XmlDocument();
                // Without a resolver, external DTDs and entities named in the text are not
                // retrieved.
                doc.XmlResolver = null;
                doc.LoadXml(StrXml);
                // The message element is taken directly, so a leading declaration or comment is
                // passed over before the name check.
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
        /// ignores unknown names. Returns false if Root's name differs from Id, if it has no
        /// children, or if anything throws, including a null Root. After a throw, fields already
        /// assigned keep their new values. A repeated scalar element overwrites the earlier one,
        /// while each JPremio or JCoupon adds another entry.
        /// </summary>
        public bool loadXml(XmlNode Root)
        {
            bool Res = true;

            try
            {
                if(!Root.Name.Equals(Id))
                    return false;
                
                if (!Root.HasChildNodes)
                    return false;

                XmlNodeList lchild = Root.ChildNodes;

                foreach (XmlNode nd in lchild)
                {
                    switch (nd.Name)
                    {                   
                        // int.TryParse tolerates leading and trailing whitespace but writes 0 into
                        // the field for non-numeric text, so a bad value erases an earlier amount.
                        case "Imp":
                            string StrImp = nd.InnerText;
                            int.TryParse(StrImp, out m_importe);
                            break;
                        case "IF":
                            string StrIPF = nd.InnerText;
                            int.TryParse(StrIPF, out m_impFederal);
                            break;
                        case "IE":
                            string StrIPE = nd.InnerText;
                            int.TryParse(StrIPE, out m_impEstatal);
                            break;
                        case "IL":
                            string StrIPL = nd.InnerText;
                            int.TryParse(StrIPL, out m_impLocal);
                            break;
                        // Dates, numbers, authorization and agency texts are trimmed but otherwise
                        // stored unvalidated.
                        case "Fec":
                            this.m_fecha = nd.InnerText.Trim();
                            break;
                        case "Bol":
                            this.m_numeroBoleto = nd.InnerText.Trim();
                            break;
                        case "Aut":
                            this.m_autorizacion = nd.InnerText.Trim();
                            break;
                        case "A":
                            this.m_agencia = nd.InnerText.Trim();
                            break;
                        case "AV":
                            this.m_agenciaVenta = nd.InnerText.Trim();
                            break;
                        case "FV":
                            this.m_fechaVenta = nd.InnerText.Trim();
                            break;
                        case "BV":
                            this.m_boletoVenta = nd.InnerText.Trim();
                            break;
                        // A nested prize or coupon is added only when its own loadXml succeeds. A
                        // failed one is skipped and this load still returns true.
                        case "JPremio":
                            JPremioInfo EntP = new JPremioInfo();
                            if (EntP.loadXml(nd))
                            {
                                Premio.Add(EntP);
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
        /// getXml is called outside the try, so its exceptions propagate. Only failures while
        /// writing the file become false, and an existing file is overwritten.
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
