/*
 * Holds a transfer's folio, identifier strings, amount, anonymity flag and an optional
 * ClienteInfo, and maps them to and from an XML element with short child names. loadXml(string)
 * parses the markup and delegates to loadXml(XmlNode), which dispatches on each child's name.
 * getXml writes the same names back, so its output reloads. Unlike RemesaInfo, the client is
 * absent until one is assigned, and Anon is written whatever its value.
 */
using System;
using System.Xml;
using System.Runtime.InteropServices;

namespace BraraRa
{
  [ClassInterface(ClassInterfaceType.AutoDual)]
  public class TransferInfo
  {
		private string		m_Id = "Transfer";
		private bool			m_Anon = false;
	  private int       m_Folio = 0;
    private string    m_MPSID = "";
    private string    m_NumCliente = "";
    private string    m_NumTarjeta = "";
		private string		m_NumCuenta = "";
		private string		m_NumCelular = "";
    private int       m_Importe = 0;  
    /// <summary>
    /// This starts null, so getXml writes no client element until one is assigned or loaded.
    /// </summary>
    private ClienteInfo m_Cliente = null;
    
    public string Id
    {
      get{return m_Id;}
      set{m_Id = value;}
    }
    
    public bool Anonimo
    {
      get{return m_Anon;}
      set{m_Anon = value;}
    }
    
    public string NumCliente
    {
      get{return m_NumCliente;}
      set{m_NumCliente = value;}
    }
    
    public string NumTarjeta
    {
      get{return m_NumTarjeta;}
      set{m_NumTarjeta = value;}
    }
    
    public string NumCuenta
    {
      get{return m_NumCuenta;}
      set{m_NumCuenta = value;}
    }
    
    public string NumCelular
    {
      get{return m_NumCelular;}
      set{m_NumCelular = value;}
    }
    
    public int Folio
    {
      get{return m_Folio;}
      set{m_Folio = value;}
    }
    
    public string MPSID
    {
      get{return m_MPSID;}
      set{m_MPSID = value;}
    }

    public int Importe
    {
      get{return m_Importe;}
      set{m_Importe = value;}
    }

    public ClienteInfo Cliente
    {
      get{return m_Cliente;}
      set{m_Cliente = value;}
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
        _Root   = xmlDoc.DocumentElement;
        return(loadXml(_Root));
      }
      catch(Exception)
      {
        retValue = false;
      }
			
			return(retValue);  		
		}
		
    public bool loadXml( XmlNode Root )
		{
			if(!Root.Name.Equals(Id)) return(false);

      foreach(XmlNode child in Root.ChildNodes)
      {
        switch(child.Name)
        {
          case "Fol":
            m_Folio = 0;
            // TryParse writes 0 into the field when the text is not a valid Int32, so a malformed
            // Fol sets Folio to 0 rather than failing the load.
            int.TryParse(child.InnerText, out m_Folio);
            break;
          case "MPS":
            m_MPSID = child.InnerText;
            break;
          case "nCl":
            m_NumCliente = child.InnerText;
            break;
          case "nCta":
            m_NumCuenta = child.InnerText;
          	break;
          case "TDD":
            m_NumTarjeta = child.InnerText;
          	break;
          case "nCel":
            m_NumCelular = child.InnerText;
          	break;
          case "Imp":
            m_Importe = 0;
            int.TryParse(child.InnerText, out m_Importe);
            break;
          // Any integer above zero means true: 1 or 2 give true, while 0, a negative number or
          // non-numeric text give false.
          case "Anon":
            int auxInt = 0;
            int.TryParse(child.InnerText, out auxInt);
            m_Anon = (auxInt > 0) ? true : false;
            break;
          case "Cliente":
            ClienteInfo auxClienteInfo = new ClienteInfo();
            // The child is already named Cliente, matching a fresh ClienteInfo's Id, so the nested
            // load returns true unless int.Parse throws inside it. In that case the exception
            // leaves this method and m_Cliente keeps its previous value.
            if(auxClienteInfo.loadXml(child)) m_Cliente = auxClienteInfo;
            break;
        }   
      }
      
      // This returns true once the root name matched. Children that are absent leave their fields
      // as they were.
      return(true);
    }
   
    public XmlDocument getXml()
		{
			XmlDocument rqDoc = new XmlDocument();
			XmlElement  rqRoot = rqDoc.CreateElement(Id);

			XmlElement auxXml;
			
      if(Folio > 0)
      {
        auxXml = rqDoc.CreateElement("Fol");
        auxXml.InnerText = Folio.ToString();
				rqRoot.AppendChild(auxXml);
      }
      
      // Anon is written in both branches, as 1 or 0, so a false flag also round-trips.
      if(Anonimo)
      {
        auxXml = rqDoc.CreateElement("Anon");
        auxXml.InnerText = "1";
				rqRoot.AppendChild(auxXml);        
      }else
      {
        auxXml = rqDoc.CreateElement("Anon");
        auxXml.InnerText = "0";
				rqRoot.AppendChild(auxXml);        
      }

      if(!string.IsNullOrEmpty(MPSID))
      {
        auxXml = rqDoc.CreateElement("MPS");
        auxXml.InnerText = MPSID;
				rqRoot.AppendChild(auxXml);
      }

      if(!string.IsNullOrEmpty(NumCliente))
      {
        auxXml = rqDoc.CreateElement("nCl");
        auxXml.InnerText = NumCliente;
				rqRoot.AppendChild(auxXml);
      }

      if(!string.IsNullOrEmpty(NumCuenta))
      {
        auxXml = rqDoc.CreateElement("nCta");
        auxXml.InnerText = NumCuenta;
				rqRoot.AppendChild(auxXml);
      }

      if(!string.IsNullOrEmpty(NumTarjeta))
      {
        auxXml = rqDoc.CreateElement("TDD");
        auxXml.InnerText = NumTarjeta;
				rqRoot.AppendChild(auxXml);
      }

      if(!string.IsNullOrEmpty(NumCelular))
      {
        auxXml = rqDoc.CreateElement("nCel");
        auxXml.InnerText = NumCelular;
				rqRoot.AppendChild(auxXml);
      }

      // An Importe of 0 or less is omitted, and loading such output leaves the receiver's existing
      // amount in place.
      if(Importe > 0)
      {
        auxXml = rqDoc.CreateElement("Imp");
        auxXml.InnerText = Importe.ToString();
				rqRoot.AppendChild(auxXml);
      }
      
      if(Cliente != null)
      {
        // FirstChild is the client's root element because its document holds nothing else. The
        // element is imported because nodes cannot be appended across documents. The client's Tipo
        // is not set here, unlike in RemesaInfo.
        XmlNode _root = Cliente.getXml().FirstChild;
        rqRoot.AppendChild(rqDoc.ImportNode(_root, true));
      }
      
			rqDoc.AppendChild(rqRoot);
			return rqDoc;
		}

		public string getXmlString()
		{
			XmlDocument xml = getXml();
				
			System.IO.StringWriter stringWriter = new System.IO.StringWriter();
			XmlTextWriter xmlTextWriter = new XmlTextWriter(stringWriter);
			xml.WriteTo(xmlTextWriter);

			string xmlString = stringWriter.ToString();
				
			return xmlString;
		}

		public bool saveXml(string FullPath)
		{
			bool retValue = true;

			// Building the document is outside the try; only Save failures become false.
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
