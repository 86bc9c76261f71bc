/*
 * Holds a set of text fields (origin, destination, line and class with their descriptions,
 * departure time, authorization), a DateTime, several integers and a list of BusBoletoInfo
 * entries, and converts them to and from one XML element whose name is Id. getXml builds the
 * element tree, which getXmlString and saveXml turn into text or a file. The two loadXml overloads
 * parse text or an existing node back into the fields. On write, empty strings, non-positive
 * numbers and an unset date are left out. On read, a field whose element is absent keeps its
 * current value, so a load fills an instance rather than replacing it.
 */
using System;
using System.Collections.Generic;

using System.Xml;
using System.IO;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Runtime.InteropServices;

namespace BraraRa
{
    /// <summary>
    /// AutoDual makes the runtime generate a dual class interface, so COM clients can reach these
    /// properties and methods through early or late binding.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class BusVentaInfo
    {
        #region Propiedades

        /// <summary>
        /// Serves both as the root element name getXml writes and as the name loadXml requires on
        /// the node it reads. Changing it on only one side makes every load return false.
        /// </summary>
        private string m_Id = "BusVenta";
        public string Id
        {
            get { return m_Id; } set { m_Id = value; }
        }   

        private string m_Origen = string.Empty;
        public string Origen 
        {
            get { return m_Origen; }
            set { m_Origen = value; }
        }

        private string m_dOrigen = string.Empty;
        public string DescOrigen
        {
            get { return m_dOrigen; }
            set { m_dOrigen = value; }
        }

        private string m_Destino = string.Empty;
        public string Destino
        {
            get { return m_Destino; }
            set { m_Destino = value; }
        }

        private string m_dDestino = string.Empty;
        public string DescDestino
        {
            get { return m_dDestino; }
            set { m_dDestino = value; }
        }

        private string m_Linea = string.Empty;
        public string Linea
        {
            get { return m_Linea; }
            set { m_Linea = value; }
        }

        private string m_dLinea = string.Empty;
        public string DescLinea
        {
            get { return m_dLinea; }
            set { m_dLinea = value; }
        }

        private string m_Clase = string.Empty;
        public string Clase
        {
            get { return m_Clase; }
            set { m_Clase = value; }
        }

        private string m_dClase = string.Empty;
        public string DescClase
        {
            get { return m_dClase; }
            set { m_dClase = value; }
        }

        private string m_Hora = string.Empty;
        public string Hora
        {
            get { return m_Hora; }
            set { m_Hora = value; }
        }

        /// <summary>
        /// Left unset, this holds DateTime's default, which equals the new DateTime(1,1,1) that
        /// getXml compares against, so an unset date is not written.
        /// </summary>
        private DateTime m_Fecha;
        public DateTime Fecha
        {
            get { return m_Fecha; }
            set { m_Fecha = value; }
        }

        private int m_Corrida = 0;
        public int Corrida
        {
            get { return m_Corrida; }
            set { m_Corrida = value; }
        }

        private string m_Autorizacion = string.Empty;
        public string Autorizacion
        {
            get { return m_Autorizacion; }
            set { m_Autorizacion = value; }
        }

        /// <summary>
        /// Year, Month and Day are stored apart from Fecha and are never derived from it or kept in
        /// step with it. Each is written and read as its own element.
        /// </summary>
        private int m_Year = 0;
        public int Year
        {
            get { return m_Year; }
            set { m_Year = value; }
        }

        private int m_Month = 0;
        public int Month
        {
            get { return m_Month; }
            set { m_Month = value; }
        }

        private int m_Day = 0;
        public int Day
        {
            get { return m_Day; }
            set { m_Day = value; }
        }

        /// <summary>
        /// loadXml appends to this list without clearing it, so two loads into the same instance
        /// keep the tickets of both.
        /// </summary>
        private List<BusBoletoInfo> m_Boletos = new List<BusBoletoInfo>();
        public List<BusBoletoInfo> Boletos
        {
            get { return m_Boletos; }
            set { m_Boletos = value; }
        } 
        
        #endregion

        #region Manejo de XML

        /// <summary>
        /// Builds a new document with one root named Id. It adds a child for each set field in a
        /// fixed order, then one imported element per ticket. A string counts as set when not null
        /// or empty, and Corrida, Year, Month and Day only when above zero, so 0 or a negative
        /// number is dropped. An Id that isn't a valid XML name makes CreateElement throw here.
        /// </summary>
        public XmlDocument getXml()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement Root = doc.CreateElement(Id);

            XmlElement newEle;

            if (!string.IsNullOrEmpty(Autorizacion))
            {
                newEle = doc.CreateElement("Autorizacion");
                newEle.InnerText = Autorizacion;
                Root.AppendChild(newEle);
            }
            if (!string.IsNullOrEmpty(Origen))
            {
                newEle = doc.CreateElement("Origen");
                newEle.InnerText = Origen;
                Root.AppendChild(newEle);
            }
            // The descriptions use the names dOrigen, dDestino, dLinea and dClase, and Hora is
            // written as HoraSalida. loadXml matches exactly these names, so renaming one here
            // breaks reading it back.
            if (!string.IsNullOrEmpty(DescOrigen))
            {
                newEle = doc.CreateElement("dOrigen");
                newEle.InnerText = DescOrigen;
                Root.AppendChild(newEle);
            }
            if (!string.IsNullOrEmpty(Destino))
            {
                newEle = doc.CreateElement("Destino");
                newEle.InnerText = Destino;
                Root.AppendChild(newEle);
            }
            if (!string.IsNullOrEmpty(DescDestino))
            {
                newEle = doc.CreateElement("dDestino");
                newEle.InnerText = DescDestino;
                Root.AppendChild(newEle);
            }
            if (!string.IsNullOrEmpty(Linea))
            {
                newEle = doc.CreateElement("Linea");
                newEle.InnerText = Linea;
                Root.AppendChild(newEle);
            }
            if (!string.IsNullOrEmpty(DescLinea))
            {
                newEle = doc.CreateElement("dLinea");
                newEle.InnerText = DescLinea;
                Root.AppendChild(newEle);
            }
            if (!string.IsNullOrEmpty(Clase))
            {
                newEle = doc.CreateElement("Clase");
                newEle.InnerText = Clase;
                Root.AppendChild(newEle);
            }
            if (!string.IsNullOrEmpty(DescClase))
            {
                newEle = doc.CreateElement("dClase");
                newEle.InnerText = DescClase;
                Root.AppendChild(newEle);
            }
            if (!string.IsNullOrEmpty(Hora))
            {
                newEle = doc.CreateElement("HoraSalida");
                newEle.InnerText = Hora;
                Root.AppendChild(newEle);
            }
            // Only midnight of that first day counts as unset, because a DateTime with a non-zero
            // time of day on the same day compares unequal and is still written.
            if (Fecha != new DateTime(1,1,1))
            {
                newEle = doc.CreateElement("Fecha");
                // Day and month are written without leading zeros, the year with four digits and
                // the time of day is dropped. For example, day 5 and month 3 give 5/3/ followed by
                // the year, the form loadXml splits on '/'.
                newEle.InnerText = Fecha.ToString("d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                Root.AppendChild(newEle);
            }
            if (Corrida > 0)
            {
                newEle = doc.CreateElement("Corrida");
                newEle.InnerText = Corrida.ToString();
                Root.AppendChild(newEle);
            }
            
            if (Year > 0)
            {
                newEle = doc.CreateElement("Year");
                newEle.InnerText = Year.ToString();
                Root.AppendChild(newEle);
            }
            if (Month > 0)
            {
                newEle = doc.CreateElement("Month");
                newEle.InnerText = Month.ToString();
                Root.AppendChild(newEle);
            }
            if (Day > 0)
            {
                newEle = doc.CreateElement("Day");
                newEle.InnerText = Day.ToString();
                Root.AppendChild(newEle);
            }

            int ct = 0;
            XmlNode Child;

            // Each ticket builds its own document, and its first child is imported as a deep copy.
            // A node created by another XmlDocument can't be appended to this one directly.
            for (; ct < Boletos.Count; ct++)
            {
                Child = Boletos[ct].getXml().FirstChild;
                Root.AppendChild(doc.ImportNode(Child, true));
            }

            // The root is attached only after all its children are added. No XML declaration is
            // created.
            doc.AppendChild(Root);

            return doc;
        }

        /// <summary>
        /// Writes the getXml document through an XmlTextWriter with default settings. The text
        /// therefore has no indentation and, lacking a declaration, starts directly with the root
        /// element.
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
        /// Parses StrXml and hands its root element to loadXml(XmlNode). Malformed text, or any
        /// other exception, returns false instead of propagating.
        /// </summary>
        public bool loadXml(string StrXml)
        {
            bool Res = true;
            XmlDocument doc;
            XmlNode Child;

            try
            {
                doc = new XmlDocument();
                // With no resolver, external DTDs and entities referenced in the text are not
                // fetched while parsing.
                doc.XmlResolver = null;
                doc.LoadXml(StrXml);
                // The root element is taken directly, so a leading declaration or comment is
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
        /// Fills fields from the children of Root, matched by element name in any order.
        /// Unrecognised names are ignored, and a repeated name overwrites the earlier value, except
        /// Pasajero, which adds one more ticket each time. Returns false when the name differs from
        /// Id, when Root has no children, or when any step throws. In that last case, fields set
        /// before the failure keep their new values, and a null Root also ends in the catch.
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
                        case "Autorizacion":
                            m_Autorizacion = nd.InnerText.Trim();
                            break;
                        case "Origen":
                            this.m_Origen = nd.InnerText.Trim();
                            break;
                        case "dOrigen":
                            this.m_dOrigen = nd.InnerText.Trim();
                            break;
                        case "Destino":
                            this.m_Destino = nd.InnerText.Trim();
                            break;
                        case "dDestino":
                            this.m_dDestino = nd.InnerText.Trim();
                            break;
                        case "Linea":
                            this.m_Linea = nd.InnerText.Trim();
                            break;
                        case "dLinea":
                            this.m_dLinea = nd.InnerText.Trim();
                            break;
                        case "Clase":
                            this.m_Clase = nd.InnerText.Trim();
                            break;
                        case "dClase":
                            this.m_dClase = nd.InnerText.Trim();
                            break;
                        case "HoraSalida":
                            this.m_Hora = nd.InnerText.Trim();
                            break;
                        // int.TryParse accepts surrounding whitespace, so the text isn't trimmed
                        // first. On text that isn't an integer it writes 0 into the field,
                        // clearing any earlier value instead of keeping it.
                        case "Corrida":
                            string StrCorrida = nd.InnerText;
                            int.TryParse(StrCorrida, out m_Corrida);
                            break;
                        case "Year":
                            string StrYear = nd.InnerText;
                            int.TryParse(StrYear, out m_Year);
                            break;
                        case "Month":
                            string StrMonth = nd.InnerText;
                            int.TryParse(StrMonth, out m_Month);
                            break;
                        case "Day":
                            string StrDay = nd.InnerText;
                            int.TryParse(StrDay, out m_Day);
                            break;
                        case "Fecha":
                            string StrFecha = nd.InnerText.Trim();
                            // The parts are read as day/month/year, the form getXml writes. Text
                            // with fewer than two '/' makes Fec[2] throw. A part that fails to
                            // parse stays 0, which the DateTime constructor rejects as it does a
                            // month above 12. Either way the load ends in the catch with false.
                            string[] Fec  = StrFecha.Split('/');
                            int d = 0, m = 0, y = 0;
                            
                            int.TryParse(Fec[2], out y);
                            int.TryParse(Fec[1], out m);
                            int.TryParse(Fec[0], out d);
                            
                            m_Fecha = new DateTime(y,m,d);
                            break;
                        // Each Pasajero element loads into a new BusBoletoInfo, which is added
                        // only if its own loadXml returns true. A rejected entry is dropped
                        // without failing this load.
                        case "Pasajero":
                            BusBoletoInfo boleto = new BusBoletoInfo();
                            if (boleto.loadXml(nd))
                            {
                                this.Boletos.Add(boleto);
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
        /// getXml runs outside the try, so its exceptions reach the caller. Only errors from
        /// writing, such as a bad path or denied access, turn into false. Save overwrites an
        /// existing file at FullPath.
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
