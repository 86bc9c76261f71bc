/*
 * Converts a coupon record (play count, coupon number and game name) to and from an XML element
 * named by Id, by default "JCoupon". loadXml on a string parses it and passes the root to the node
 * overload, which fills the properties from the NP, CN and GN children. getXml and getXmlString
 * produce the reverse form.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml;
using System.IO;

namespace BraraRa
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class JCouponInfo
    {

        private string m_Id = "JCoupon";
        private int m_totalCupones = 0;
        private string m_couponNumber = "";
        private string m_couponName = "";

        public string Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        public int NumberOfPlays
        {
            get { return m_totalCupones; }
            set { m_totalCupones = value; }
        }

        public string CouponNumber
        {
            get { return m_couponNumber; }
            set { m_couponNumber = value; }
        }

        public string Game
        {
            get { return m_couponName; }
            set { m_couponName = value; }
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
                // Also reached when NP is not an integer, because int.Parse throws; children read
                // before it stay applied, so a false result can leave the object partly updated.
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
                // Each name is tested separately rather than in a switch; a node matches at most
                // one test, unknown names are ignored, and a repeated child overwrites the earlier
                // value.
                if (l_NodeName.Equals("NP"))
                {
                    // Non-numeric, empty or out-of-range text throws here; when this overload is
                    // called directly, the exception reaches the caller.
                    NumberOfPlays = int.Parse(l_Node.InnerText);
                }
                if (l_NodeName.Equals("CN"))
                {
                    // Leading and trailing whitespace is dropped, so " 42 " is stored and later
                    // written as "42".
                    CouponNumber = l_Node.InnerText.Trim();
                }
                if (l_NodeName.Equals("GN"))
                {
                    Game = l_Node.InnerText.Trim();
                }
            }
            return true;
        }
        public XmlDocument getXml()
        {
            XmlDocument l_XmlDoc = new XmlDocument();
            XmlElement l_Root = l_XmlDoc.CreateElement(Id);
            XmlElement l_Element;

            // A zero count is still written, unlike CN and GN, which are left out when empty; only
            // a negative count is omitted.
            if (NumberOfPlays >= 0)
            {
                l_Element = l_XmlDoc.CreateElement("NP");
                l_Element.InnerText = NumberOfPlays.ToString();
                l_Root.AppendChild(l_Element);
            }

            
            if (!string.IsNullOrEmpty(CouponNumber))
            {
                l_Element = l_XmlDoc.CreateElement("CN");
                l_Element.InnerText = CouponNumber;
                l_Root.AppendChild(l_Element);
            }

            if (!string.IsNullOrEmpty(Game))
            {
                l_Element = l_XmlDoc.CreateElement("GN");
                l_Element.InnerText = Game;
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
