/*
 * Holds one person's identity, address, contact and identification data as flat properties, and
 * converts it to and from a one-level XML element named by Id. getXml builds that element from the
 * properties. getXmlString and saveXml serialize the result to a string or a file. loadXml(string)
 * parses markup and hands the root to loadXml(XmlNode), which copies recognized children back into
 * the properties. The element names written and read are the same set, so getXml output loads
 * back, but values that are left out leave the receiving object's current values untouched,
 * because loading never clears anything first.
 */
using System;
using System.Xml;
using System.Runtime.InteropServices;

namespace BraraRa
{
  /// <summary>
  /// AutoDual exposes the class to COM through an automatically generated dual interface, so every
  /// public property and method here becomes part of that interface, and changing public members
  /// changes it.
  /// </summary>
  [ClassInterface(ClassInterfaceType.AutoDual)]
	public class ClienteInfo
	{
		/// <summary>
		/// getXml uses this as the root element name and loadXml(XmlNode) requires it as the root
		/// name. The containing types look for a child named Cliente, so a client with a different
		/// value is written but not read back by them.
		/// </summary>
		private string		m_Id = "Cliente";
		private int				m_idCliente = 0;
		private string		l_tipo = "";
		private string		l_NombreCompleto = "";
		private string		l_Genero = "";
		private string		l_nombre = "";
		private string		l_nombre2 = "";
		private string		l_paterno = "";
		private string		l_materno = "";
		private string		l_fechaNac = "";
		private string		l_RFC = "";
		private string		l_Calle = "";
		private string		l_numInt = "";
		/// <summary>
		/// The exterior number is an int while the interior number is a string, so only the
		/// exterior one goes through int.Parse on load and is dropped from output when zero or
		/// less.
		/// </summary>
		private int				l_numExt = 0;
		private string		l_Colonia = "";
		private string		l_Ciudad = "";
		private int				l_idEstado = 0;
		private string		l_Estado = "";
		private int				l_idPais = 0;
		private string		l_Pais = "";
		/// <summary>
		/// The postal code is stored as an int, so leading zeros do not survive: text 01000 is
		/// parsed to 1000 and written back as 1000.
		/// </summary>
		private int				l_cp = 0;
		private string		l_telFijo = "";
		private string		l_telCel = "";
		private string		l_eMail = "";
		private int				l_idPaisNacimiento = 0;
		private string		l_PaisNacimiento = "";
		private int				l_idPaisNacionalidad = 0;
		private string		l_PaisNacionalidad = "";
		private int				l_idTipoIdentificacion = 0;
		private string		l_tipoIdentificacion = "";
    /// <summary>
    /// This is the only string field without an initializer, so it starts as null rather than
    /// empty. getXml skips it either way through IsNullOrEmpty, but reading NumeroIdentificacion on
    /// a fresh object returns null.
    /// </summary>
    private string l_numeroIdentificacion;
    private string		l_fechaExpedicionId = "";
		private int				l_idEstadoExpedicionId = 0;
		private string		l_EstadoExpedicion = "";
		private int				l_idPaisExpedicion = 0;
		private string		l_PaisExpedicion = "";
    
    public string Id
    {
      get{return m_Id;}
      set{m_Id = value;}
    }
    public int IdCliente
    {
      get{return m_idCliente;}
      set{m_idCliente = value;}
    }
    public string Tipo
    {
      get{return l_tipo;}
      set{l_tipo = value;}
    }
    public string NombreCompleto
    {
      get{return l_NombreCompleto;}
      set{l_NombreCompleto = value;}
    }
    public string Genero
    {
      get{return l_Genero;}
      set{l_Genero = value;}
    }
    public string Nombre
    {
      get{return l_nombre;}
      set{l_nombre = value;}
    }
    public string Nombre2
    {
      get{return l_nombre2;}
      set{l_nombre2 = value;}
    }
    public string Paterno
    {
      get{return l_paterno;}
      set{l_paterno = value;}
    }
    public string Materno
    {
      get{return l_materno;}
      set{l_materno = value;}
    }
    public string FechaNac
    {
      get{return l_fechaNac;}
      set{l_fechaNac = value;}
    }
    public string RFC
    {
      get{return l_RFC;}
      set{l_RFC = value;}
    }
    public string Calle
    {
      get{return l_Calle;}
      set{l_Calle = value;}
    }
    public string NumInt
    {
      get{return l_numInt;}
      set{l_numInt = value;}
    }
    public int NumExt
    {
      get{return l_numExt;}
      set{l_numExt = value;}
    }

    /// <summary>
    /// This is read-only and never serialized. It joins street, interior number and exterior number
    /// with single spaces without skipping empty parts. Calle "Hidalgo", NumInt "" and NumExt 12
    /// give "Hidalgo  12" with two spaces, and NumExt 0 still appends "0".
    /// </summary>
    public string CalleNum
    {
      get{return l_Calle + " " + l_numInt + " " + l_numExt;}
    }

    public string Colonia
    {
      get{return l_Colonia;}
      set{l_Colonia = value;}
    }
    public string Ciudad
    {
      get{return l_Ciudad;}
      set{l_Ciudad = value;}
    }
    public int IdEstado
    {
      get{return l_idEstado;}
      set{l_idEstado = value;}
    }
		public string Estado 
    {
      get{return l_Estado;}
      set{l_Estado = value;}
    }
    public int CodigoPostal
    {
      get{return l_cp;}
      set{l_cp = value;}
    }
    public int IdPais
    {
      get{return l_idPais;}
      set{l_idPais = value;}
    }

    public string Pais
    {
      get{return l_Pais;}
      set{l_Pais = value;}
    }

    public string TelFijo 
    {
      get{return l_telFijo;}
      set{l_telFijo = value;}
    }
    public string TelCel
    {
      get{return l_telCel;}
      set{l_telCel = value;}
    }
    public string EMail
    {
      get{return l_eMail;}
      set{l_eMail = value;}
    }
    
    public int IdPaisNac
    {
      get{return l_idPaisNacimiento;}
      set{l_idPaisNacimiento = value;}
    }
    public string PaisNac
    {
      get{return l_PaisNacimiento;}
      set{l_PaisNacimiento = value;}
    }

		public int IdPaisNacion
    {
      get{return l_idPaisNacionalidad;}
      set{l_idPaisNacionalidad = value;}
    }
    public string PaisNacion
    {
      get{return l_PaisNacionalidad;}
      set{l_PaisNacionalidad = value;}
    }

    public int IdTipoIdentificacion
    {
      get{return l_idTipoIdentificacion;}
      set{l_idTipoIdentificacion = value;}
    }
    public string TipoIdentificacion
    {
      get{return l_tipoIdentificacion;}
      set{l_tipoIdentificacion = value;}
    }
    public string NumeroIdentificacion
		{
			get{ return l_numeroIdentificacion;}
			set{ l_numeroIdentificacion = value;}
		}

    public string FechaExpId 
    {
      get{return l_fechaExpedicionId;}
      set{l_fechaExpedicionId = value;}
    }
    public int IdEstadoExpId
    {
      get{return l_idEstadoExpedicionId;}
      set{l_idEstadoExpedicionId = value;}
    }
    public string EstadoExpId
    {
      get{return l_EstadoExpedicion;}
      set{l_EstadoExpedicion = value;}
    }
    public int IdPaisExpId
    {
      get{return l_idPaisExpedicion;}
      set{l_idPaisExpedicion = value;}
    }
    public string PaisExpId
    {
      get{return l_PaisExpedicion;}
      set{l_PaisExpedicion = value;}
    }
    
		/// <summary>
		/// Writes the root element named by Id, with a child for each field that is set. Integers
		/// are written only when greater than zero and strings only when non-empty.
		/// </summary>
		public XmlDocument getXml()
		{
			XmlDocument rqDoc = new XmlDocument();
			// CreateElement throws if Id is not a valid XML name. saveXml calls this method
			// outside its try, so such an Id surfaces there as an exception rather than false.
			XmlElement  rqRoot = rqDoc.CreateElement(Id);

			XmlElement auxXml;
			
			// Tipo is written under the short name T. RemesaInfo sets it to Ben or Rem before
			// embedding a client and reads it back from this element to decide where the client
			// goes.
			if (!string.IsNullOrEmpty(Tipo))
			{
        auxXml = rqDoc.CreateElement("T");
				auxXml.InnerText = Tipo;
				rqRoot.AppendChild(auxXml);
			}
			
			if (IdCliente > 0)
			{
			  auxXml = rqDoc.CreateElement("IdCliente");
				auxXml.InnerText = IdCliente.ToString();
				rqRoot.AppendChild(auxXml);
			}

			if (!string.IsNullOrEmpty(NombreCompleto))
			{
				auxXml = rqDoc.CreateElement("NomCompleto");
				auxXml.InnerText = NombreCompleto;
				rqRoot.AppendChild(auxXml);
			}

			if (!string.IsNullOrEmpty(Genero))
			{
				auxXml = rqDoc.CreateElement("Genero");
				auxXml.InnerText = Genero;
				rqRoot.AppendChild(auxXml);
      }

			if (!string.IsNullOrEmpty(Nombre))
			{
				auxXml = rqDoc.CreateElement("Nombre");
				auxXml.InnerText = Nombre;
				rqRoot.AppendChild(auxXml);
			}

      if (!string.IsNullOrEmpty(Nombre2))
			{
				auxXml = rqDoc.CreateElement("Nombre2");
				auxXml.InnerText = Nombre2;
				rqRoot.AppendChild(auxXml);
			}

      if (!string.IsNullOrEmpty(Paterno))
			{
        auxXml = rqDoc.CreateElement("Paterno");
				auxXml.InnerText = Paterno;
				rqRoot.AppendChild(auxXml);
      }

      if (!string.IsNullOrEmpty(Materno))
			{
        auxXml = rqDoc.CreateElement("Materno");
				auxXml.InnerText = Materno;
				rqRoot.AppendChild(auxXml);
			}

			if (!string.IsNullOrEmpty(FechaNac))
			{
        auxXml = rqDoc.CreateElement("FechaNac");
				auxXml.InnerText = FechaNac;
				rqRoot.AppendChild(auxXml);
			}

      if (!string.IsNullOrEmpty(RFC))
			{
        auxXml = rqDoc.CreateElement("RFC");
				auxXml.InnerText = RFC;
				rqRoot.AppendChild(auxXml);
			}

			if (!string.IsNullOrEmpty(Calle))
			{
        auxXml = rqDoc.CreateElement("Calle");
				auxXml.InnerText = Calle;
				rqRoot.AppendChild(auxXml);
      }

			// NumExt is written before NumInt although the properties are declared the other way
			// round. loadXml matches children by name, so their order does not matter when
			// reading.
			if (NumExt > 0)
			{
        auxXml = rqDoc.CreateElement("NumExt");
				auxXml.InnerText = NumExt.ToString();
				rqRoot.AppendChild(auxXml);
			}

      if (!string.IsNullOrEmpty(NumInt))
			{
        auxXml = rqDoc.CreateElement("NumInt");
				auxXml.InnerText = NumInt;
				rqRoot.AppendChild(auxXml);
			}

			if (!string.IsNullOrEmpty(Colonia))
			{
        auxXml = rqDoc.CreateElement("Colonia");
				auxXml.InnerText = Colonia;
				rqRoot.AppendChild(auxXml);
      }

			if (!string.IsNullOrEmpty(Ciudad))
			{
        auxXml = rqDoc.CreateElement("Ciudad");
				auxXml.InnerText = Ciudad;
				rqRoot.AppendChild(auxXml);
      }

      if (IdEstado > 0)
			{
        auxXml = rqDoc.CreateElement("IdEstado");
				auxXml.InnerText = IdEstado.ToString();
				rqRoot.AppendChild(auxXml);
			}

			if (!string.IsNullOrEmpty(Estado))
			{
        auxXml = rqDoc.CreateElement("Estado");
				auxXml.InnerText = Estado;
				rqRoot.AppendChild(auxXml);
			}

			// This is written under CP. loadXml assigns the backing field directly for this name,
			// which has the same effect as going through the setter.
			if (CodigoPostal > 0)
			{
        auxXml = rqDoc.CreateElement("CP");
				auxXml.InnerText = CodigoPostal.ToString();
				rqRoot.AppendChild(auxXml);
			}

      if (IdPais > 0)
			{
        auxXml = rqDoc.CreateElement("IdPais");
				auxXml.InnerText = IdPais.ToString();
				rqRoot.AppendChild(auxXml);
			}

      if (!string.IsNullOrEmpty(Pais))
			{
        auxXml = rqDoc.CreateElement("Pais");
				auxXml.InnerText = Pais;
				rqRoot.AppendChild(auxXml);
			}

			// TelFijo and TelCel are written as Telefono and Celular, and loadXml expects exactly
			// these names, so both sides must change together.
			if (!string.IsNullOrEmpty(TelFijo))
			{
        auxXml = rqDoc.CreateElement("Telefono");
				auxXml.InnerText = TelFijo;
				rqRoot.AppendChild(auxXml);
			}

			if (!string.IsNullOrEmpty(TelCel))
			{
        auxXml = rqDoc.CreateElement("Celular");
				auxXml.InnerText = TelCel;
				rqRoot.AppendChild(auxXml);
			}

			if (!string.IsNullOrEmpty(EMail))
			{
        auxXml = rqDoc.CreateElement("EMail");
				auxXml.InnerText = EMail;
				rqRoot.AppendChild(auxXml);
      }
      
      if (IdPaisNac > 0)
			{
        auxXml = rqDoc.CreateElement("IdPaisNac");
				auxXml.InnerText = IdPaisNac.ToString();
				rqRoot.AppendChild(auxXml);
			}

			if (!string.IsNullOrEmpty(PaisNac))
			{
        auxXml = rqDoc.CreateElement("PaisNac");
				auxXml.InnerText = PaisNac; 
				rqRoot.AppendChild(auxXml);
			}

      if (IdPaisNacion > 0)
			{
        auxXml = rqDoc.CreateElement("IdPaisNacion");
				auxXml.InnerText = IdPaisNacion.ToString();
				rqRoot.AppendChild(auxXml);
			}

			if (!string.IsNullOrEmpty(PaisNacion))
			{
        auxXml = rqDoc.CreateElement("PaisNacion");
				auxXml.InnerText = PaisNacion;
				rqRoot.AppendChild(auxXml);
			}

      if (IdTipoIdentificacion > 0)
			{
        auxXml = rqDoc.CreateElement("IdTipoIdentificacion");
				auxXml.InnerText = IdTipoIdentificacion.ToString();
				rqRoot.AppendChild(auxXml);
			}

			if (!string.IsNullOrEmpty(TipoIdentificacion))
			{
				auxXml = rqDoc.CreateElement("TipoId");
				auxXml.InnerText = TipoIdentificacion;
				rqRoot.AppendChild(auxXml);
			}

			if (!string.IsNullOrEmpty(NumeroIdentificacion))
			{
				auxXml = rqDoc.CreateElement("NumeroId");
				auxXml.InnerText = NumeroIdentificacion;
				rqRoot.AppendChild(auxXml);
			}

			if (!string.IsNullOrEmpty(FechaExpId))
			{
        auxXml = rqDoc.CreateElement("FechaExpId");
				auxXml.InnerText = FechaExpId;
				rqRoot.AppendChild(auxXml);
			}

			if (IdEstadoExpId > 0)
			{
        auxXml = rqDoc.CreateElement("IdEstadoExpId");
				auxXml.InnerText = IdEstadoExpId.ToString();
				rqRoot.AppendChild(auxXml);
			}

			if (!string.IsNullOrEmpty(EstadoExpId))
			{
        auxXml = rqDoc.CreateElement("EstadoExpId");
        auxXml.InnerText = EstadoExpId;
				rqRoot.AppendChild(auxXml);
			}

			if (IdPaisExpId > 0)
			{
        auxXml = rqDoc.CreateElement("IdPaisExpId");
				auxXml.InnerText = IdPaisExpId.ToString(); 
				rqRoot.AppendChild(auxXml);
			}

			if (!string.IsNullOrEmpty(PaisExpId))
			{
        auxXml = rqDoc.CreateElement("PaisExpId");
				auxXml.InnerText = PaisExpId;
				rqRoot.AppendChild(auxXml);
			}
			
			// The root is attached only after all children are added, and it is the document's
			// sole child. That is why RemesaInfo and TransferInfo can take FirstChild as this
			// element.
			rqDoc.AppendChild(rqRoot);
			return(rqDoc);
		}

		public string getXmlString()
		{
			XmlDocument xml = getXml();
				
			// No XML declaration appears in the string, because getXml never adds one; the text
			// starts directly with the root element.
			System.IO.StringWriter stringWriter = new System.IO.StringWriter();
			XmlTextWriter xmlTextWriter = new XmlTextWriter(stringWriter);
			xml.WriteTo(xmlTextWriter);

			string xmlString = stringWriter.ToString();
				
			return xmlString;
		}

		/// <summary>
		/// The root element is taken directly, so a leading XML declaration or comment is passed
		/// over. A malformed number inside the document ends up as false, through the catch.
		/// </summary>
		public bool loadXml(string StrXml)
		{
			bool retValue = true;

      XmlDocument xmlDoc;
			XmlNode     _Root;
    
      try
      {
        xmlDoc = new System.Xml.XmlDocument();;
        // A null resolver stops LoadXml from fetching any external DTD or entity that the markup
        // refers to.
        xmlDoc.XmlResolver = null;
        xmlDoc.LoadXml(StrXml);
        _Root   = xmlDoc.DocumentElement;
        // Exceptions raised inside the node overload also land in the catch below. Properties
        // assigned before the failing child keep their new values, so a false result can leave the
        // object partly loaded.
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
			string	auxStr;

			// The comparison is ordinal and case-sensitive, so a root named cliente returns false
			// before any property is touched.
			if(!Root.Name.Equals(Id)) return(false);

			// Only the element names tested below are acted on. Text, comment and unknown child
			// nodes fall through every test. A repeated element overwrites the earlier value,
			// since each match simply assigns.
			foreach (XmlNode child in Root.ChildNodes)
			{
				auxStr = child.Name;

				if (auxStr == "T")            { Tipo = child.InnerText; }
				// int.Parse throws FormatException on empty or non-numeric text and
				// OverflowException beyond the Int32 range. This overload does not catch, so an
				// empty <IdCliente /> throws to a direct caller; only calls made through
				// loadXml(string) turn that into false.
				if (auxStr == "IdCliente")          { IdCliente = int.Parse(child.InnerText); }
				if (auxStr == "NomCompleto")        { NombreCompleto = child.InnerText; }
				if (auxStr == "Genero")             { Genero = child.InnerText; }
				if (auxStr == "Nombre")             { Nombre = child.InnerText; }
				if (auxStr == "Nombre2")            { Nombre2 = child.InnerText; }
				if (auxStr == "Paterno")            { Paterno = child.InnerText; }
				if (auxStr == "Materno")            { Materno = child.InnerText; }
				if (auxStr == "FechaNac")           { FechaNac = child.InnerText; }
				if (auxStr == "RFC")                { RFC = child.InnerText; }
				if (auxStr == "Calle")              { Calle = child.InnerText; }
        if (auxStr == "NumInt")             { NumInt = child.InnerText; }
        if (auxStr == "NumExt")             { NumExt = int.Parse(child.InnerText); }
        if (auxStr == "Colonia")            { Colonia = child.InnerText; }
				if (auxStr == "Ciudad")             { Ciudad = child.InnerText; }
				if (auxStr == "IdEstado")           { IdEstado = int.Parse(child.InnerText); }
				if (auxStr == "Estado")             { Estado = child.InnerText; }
				if (auxStr == "IdPais")             { IdPais = int.Parse(child.InnerText); }
				if (auxStr == "Pais")               { Pais = child.InnerText; }
				if (auxStr == "CP")                 { l_cp = int.Parse(child.InnerText); }
				if (auxStr == "Telefono")           { TelFijo = child.InnerText; }
				if (auxStr == "Celular")            { TelCel = child.InnerText; }
        if (auxStr == "EMail")              { EMail = child.InnerText; }
				if (auxStr == "IdPaisNac")					{ IdPaisNac = int.Parse(child.InnerText); }
				if (auxStr == "PaisNac")            { PaisNac = child.InnerText; }
				if (auxStr == "IdPaisNacion")				{ IdPaisNacion = int.Parse(child.InnerText); }
				if (auxStr == "PaisNacion")         { PaisNacion = child.InnerText; }
				if (auxStr == "IdTipoIdentificacion")	{ IdTipoIdentificacion = int.Parse(child.InnerText); }
				if (auxStr == "TipoId")             { TipoIdentificacion = child.InnerText; }
				if (auxStr == "NumeroId")           { NumeroIdentificacion = child.InnerText; }
				if (auxStr == "FechaExpId")         { FechaExpId = child.InnerText; }
				if (auxStr == "IdEstadoExpId")			{ IdEstadoExpId = int.Parse(child.InnerText); }
				if (auxStr == "EstadoExpId")        { EstadoExpId = child.InnerText; }
				if (auxStr == "IdPaisExpId")				{ IdPaisExpId = int.Parse(child.InnerText); }
				if (auxStr == "PaisExpId")          { PaisExpId = child.InnerText; }
			}
			// This returns true whenever the root name matched, even if no child was recognized.
			return(true);
		}

		public bool saveXml(string FullPath)
		{
			bool retValue = true;

			// getXml runs outside the try, so an exception while building the document propagates.
			// Only failures of Save, such as a bad path or denied access, become false.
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
