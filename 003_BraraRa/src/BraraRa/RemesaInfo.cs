/*
 * Holds an amount, a key, issuer data and origin and destination branch ids and names, together
 * with two ClienteInfo objects that are embedded as child elements. getXml writes the flat fields
 * and then imports each client's element, marking the two clients Ben and Rem through their Tipo.
 * loadXml(XmlNode) reads the flat fields with TryParse and rebuilds clients from children named
 * Cliente, choosing the slot by that Tipo. The string loader, getXmlString and saveXml wrap these
 * the same way as in ClienteInfo.
 */
using System;
using System.Xml;
using System.IO;
using System.Runtime.InteropServices;

namespace BraraRa
{
  [ClassInterface(ClassInterfaceType.AutoDual)]
	public class RemesaInfo
	{
    private int    l_importe = 0;
		private int    l_idEmisor        = 0;
    private string l_claveEnvio      = "";
    private int    l_idSucursalOrigen   = 0;
    private int    l_idSucursalDestino  = 0;
    private string l_nombreEmisor;
    private string l_descEmisor;
    private string l_SucursalOrigen;
    private string l_SucursalDestino;

    private string m_Id = "Remesa";
    
    /// <summary>
    /// Both clients exist from construction, so getXml emits two client elements by default, e.g.
    /// &lt;Cliente&gt;&lt;T&gt;Ben&lt;/T&gt;&lt;/Cliente&gt; when nothing else is filled in.
    /// Setting a property to null is the only way to leave a client out.
    /// </summary>
    private ClienteInfo l_Ben = new ClienteInfo();
    private ClienteInfo l_Rem = new ClienteInfo();
    
    public string Id
    {
      get{return m_Id;}
      set{m_Id = value;}
    }

		public int Importe
		{
			get{ return l_importe;}
			set{ l_importe = value;}
		}

		public string ClaveEnvio
		{
			get{ return l_claveEnvio;}
			set{ l_claveEnvio = value;}
		}

		public int IdEmisor
		{
			get{ return l_idEmisor;}
			set{ l_idEmisor = value;}
		}

    public string NomEmisor
		{
			get{ return l_nombreEmisor;}
			set{ l_nombreEmisor = value;}
		}

    public string descEmisor
		{
			get{ return l_descEmisor;}
			set{ l_descEmisor = value;}
		}

    public int IdSucursalOrigen
		{
			get{ return l_idSucursalOrigen;}
			set{ l_idSucursalOrigen = value;}
		}

    public string SucursalOrigen
		{
			get{ return l_SucursalOrigen;}
			set{ l_SucursalOrigen = value;}
		}

    public int IdSucursalDestino
		{
			get{ return l_idSucursalDestino;}
			set{ l_idSucursalDestino = value;}
		}

    public string SucursalDestino
		{
			get{ return l_SucursalDestino;}
			set{ l_SucursalDestino = value;}
		}

    public ClienteInfo Beneficiario
    {
      get{return l_Ben;}
      set{l_Ben = value;}
    }
    public ClienteInfo Remitente
    {
      get{return l_Rem;}
      set{l_Rem = value;}
    }
    

		public XmlDocument getXml()
		{
			// G is the general numeric format, producing plain digits with no separators: 2500 is
			// written as 2500.
			string numFmt = "G";
		
			XmlDocument	rqDoc = new XmlDocument();
			XmlElement  rqRoot = rqDoc.CreateElement(Id);

			XmlElement auxXml;
			
			if(Importe > 0)
			{
				auxXml = rqDoc.CreateElement("Importe");
				auxXml.InnerText = Importe.ToString(numFmt);
				rqRoot.AppendChild(auxXml);
			}

			if(IdEmisor > 0)
			{
        auxXml = rqDoc.CreateElement("IdEmisor");
				auxXml.InnerText = IdEmisor.ToString(numFmt);
				rqRoot.AppendChild(auxXml);
			}

      if(!string.IsNullOrEmpty(NomEmisor))
			{
        auxXml = rqDoc.CreateElement("NomEmisor");
        auxXml.InnerText = NomEmisor;
				rqRoot.AppendChild(auxXml);
			}

			if(!string.IsNullOrEmpty(ClaveEnvio))
			{
				// ClaveEnvio is written as Clave, which is the name loadXml looks for.
				auxXml = rqDoc.CreateElement("Clave");
				auxXml.InnerText = ClaveEnvio;
				rqRoot.AppendChild(auxXml);
			}
      
      if(!string.IsNullOrEmpty(descEmisor))
			{
        auxXml = rqDoc.CreateElement("DescEmisor");
        auxXml.InnerText = descEmisor;
				rqRoot.AppendChild(auxXml);
			}

      if(IdSucursalOrigen > 0)
			{
        auxXml = rqDoc.CreateElement("IdSucursalOrigen");
				auxXml.InnerText = IdSucursalOrigen.ToString(numFmt);
				rqRoot.AppendChild(auxXml);
			}

      if(!string.IsNullOrEmpty(SucursalOrigen))
			{
        auxXml = rqDoc.CreateElement("SucursalOrigen");
        auxXml.InnerText = SucursalOrigen;
				rqRoot.AppendChild(auxXml);
			}

      if(IdSucursalDestino > 0)
			{
        auxXml = rqDoc.CreateElement("IdSucursalDestino");
				auxXml.InnerText = IdSucursalDestino.ToString(numFmt);
				rqRoot.AppendChild(auxXml);
			}

      if(!string.IsNullOrEmpty(SucursalDestino))
			{
        auxXml = rqDoc.CreateElement("SucursalDestino");
        auxXml.InnerText = SucursalDestino;
				rqRoot.AppendChild(auxXml);
			}

      XmlNode xmlNode;      
      
      if(Beneficiario != null)
      {
        // This sets Tipo on the caller's own ClienteInfo object, so calling getXml changes
        // Beneficiario.Tipo as a side effect. loadXml relies on this value to put the client back
        // in the right slot.
        Beneficiario.Tipo = "Ben";
        xmlNode = Beneficiario.getXml().FirstChild;
        // A node created in another XmlDocument must be imported before it can be appended here.
        // The deep import copies the client's whole subtree.
        rqRoot.AppendChild(rqDoc.ImportNode(xmlNode,true));
      }

      if(Remitente != null)
      {
        Remitente.Tipo = "Rem";
        xmlNode = Remitente.getXml().FirstChild;
        rqRoot.AppendChild(rqDoc.ImportNode(xmlNode,true));
      }

			rqDoc.AppendChild(rqRoot);
			return(rqDoc);
		}

		public string getXmlString()
		{
			XmlDocument xml = getXml();
				
			StringWriter stringWriter = new StringWriter();
			XmlTextWriter xmlTextWriter = new XmlTextWriter(stringWriter);
			xml.WriteTo(xmlTextWriter);

			string xmlString = stringWriter.ToString();
				
			return(xmlString);
		}

		public bool loadXml( XmlNode Root )
		{
      string cdg = Root.Name;
			int	auxInt = 0;
			string	auxStr;
      
      if(!Root.Name.Equals(Id)) return(false);

			foreach(XmlNode child in Root.ChildNodes)
			{
				auxStr = child.Name;
          
				if(auxStr == "Importe")
				{
					// TryParse sets auxInt to 0 on failure, so malformed or empty text stores 0
					// instead of throwing, whereas ClienteInfo's int.Parse throws.
					int.TryParse(child.InnerText, out auxInt);
					Importe = auxInt;
				}

				if(auxStr == "IdEmisor")
				{
          int.TryParse(child.InnerText, out auxInt);
					IdEmisor = auxInt;
				}

        if(auxStr == "NomEmisor")
				{
					NomEmisor = child.InnerText;
				}

				if(auxStr == "Clave")
				{
					ClaveEnvio = child.InnerText;
				}

        if(auxStr == "DescEmisor")
				{
					descEmisor = child.InnerText;
				}

				if(auxStr == "IdSucursalOrigen") 
				{
					int.TryParse(child.InnerText, out auxInt);
					IdSucursalOrigen = auxInt;
				}

				if(auxStr == "SucursalOrigen")
				{
					SucursalOrigen = child.InnerText;
				}

        if(auxStr == "IdSucursalDestino") 
				{
					int.TryParse(child.InnerText, out auxInt);
					IdSucursalDestino = auxInt;
				}

				if(auxStr == "SucursalDestino")
				{
					SucursalDestino = child.InnerText;
				}

        // Only children named exactly Cliente are taken, so a client whose Id was changed before
        // writing is not read back.
        if(auxStr == "Cliente")
        {
          ClienteInfo auxClt = new ClienteInfo();
          // The boolean result is ignored. An int.Parse failure inside the client throws out of
          // this method.
          auxClt.loadXml(child);
          if(auxClt.Tipo.Equals("Ben")) Beneficiario = auxClt;
          // A client whose Tipo is neither Ben nor Rem is discarded, and a second Ben or Rem
          // element replaces the first.
          if(auxClt.Tipo.Equals("Rem")) Remitente = auxClt;
        }        
      }
      return(true);
    }
		
    public bool loadXml(string StrXml)
		{
			bool retValue = true;
      XmlDocument xmlDoc;
			XmlNode     _Root;
    
      try
      {
        xmlDoc = new System.Xml.XmlDocument();;
        // Parsing does not resolve external DTDs or entities.
        xmlDoc.XmlResolver = null;
        xmlDoc.LoadXml(StrXml);
        // The root element is taken directly, so a leading declaration or comment is passed
        // over before the name check.
        _Root   = xmlDoc.DocumentElement;
        return(loadXml(_Root));
      }
      catch(Exception)
      {
        // Parse errors and exceptions from nested client loading both end here as false, after any
        // earlier fields were already assigned.
        retValue = false;
      }
			
			return(retValue);			
		}

		public bool saveXml(string FullPath)
		{
			bool retValue = true;

			// Building the document happens outside the try; only Save failures become false.
			XmlDocument xmlDoc = getXml();			

			try
			{
				xmlDoc.Save(FullPath);
			}
			catch(Exception)
			{
				retValue = false;
			}
			
			return(retValue);						
		}
  }
}
