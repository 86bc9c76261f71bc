using System;
using System.Runtime.InteropServices;

namespace SolroTro
{
	#region Response Class
	/// <summary>
	/// Estructura de la respuesta 
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class DRespuesta
	{

		/// <summary>
		/// Defaults a response reports until a caller overwrites them: code 350 with "Default
		/// Respuesta". The public field and its property share storage, so COM clients may use
		/// either.
		/// </summary>
		public int m_CodigoRespuesta = 350;

		public int CodigoRespuesta
		{

			get {return m_CodigoRespuesta; }

			set {m_CodigoRespuesta = value;}

		}

		public string m_MsgRespuesta = "Default Respuesta";

		public string MsgRespuesta
		{
 
			get { return m_MsgRespuesta; }

			set { m_MsgRespuesta = value; }

		}

		/// <summary>
		/// String fields start empty rather than null. Unlike DSolicitud, these setters store the
		/// value as given, null included, with no trimming or cleanup.
		/// </summary>
		public string m_Referencia1 = "";

		public string Referencia1
		{

			get { return m_Referencia1; }

			set { m_Referencia1 = value; }

		}

		public string m_Referencia2 = "";

		public string Referencia2
		{

			get { return m_Referencia2; }

			set { m_Referencia2 = value; }

		}

 		public string m_Referencia3 = "";

		public string Referencia3
		{

			get { return m_Referencia3; }

			set { m_Referencia3 = value; }

		}

 		public int m_Importe = 0;

		public int Importe
		{

			get { return m_Importe; }

			set { m_Importe = value; }

		}

 		public int m_Comision = 0;

		public int Comision
		{

			get { return m_Comision; }

			set { m_Comision = value; }

		}

 		public int m_Trace = 0;

		public int Trace
		{

			get { return m_Trace; }

			set { m_Trace = value; }

		}

 		public int m_Folio = 0;

		public int Folio
		{

			get { return m_Folio; }

			set { m_Folio = value; }

		}

		public string m_Autorizacion = "";

		public string Autorizacion
		{

			get { return m_Autorizacion; }

			set { m_Autorizacion = value; }

		}

		public string m_MsgTicket = "";

		public string MsgTicket
		{

			get { return m_MsgTicket; }

			set { m_MsgTicket = value; }

		}

		public string m_info1 = "";

		public string info1
		{
	          get {return m_info1;}
	          set {m_info1 = value;}

		}

		public string m_info2 = "";

		public string info2
		{

          		get {return m_info2;}
          		set {m_info2 = value;}

		}

		public string m_info3 = "";

		public string info3
		{
          		get {return m_info3;}
          		set {m_info3 = value;}

		}

 		public string m_Ticket = "";

		public string Ticket
		{

			get { return m_Ticket; }

			set { m_Ticket = value; }

		}

                public int m_Operacion = 0;

		public int Operacion
		{

			get { return m_Operacion; }

			set { m_Operacion = value; }

		}

 		public int m_idEquipo = 0;

		public int idEquipo
		{

			get { return m_idEquipo; }

			set { m_idEquipo = value; }

		}
	} // fin de la clase respuesta


	#endregion

	#region Request Class
	/// <summary>
	/// Estructura de la solicitud
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]	
	public class DSolicitud
	{

		/// <summary>
		/// Tipo de operacion, 100-venta, 200-Refund/Cancelacion, etc...
		/// </summary>
		private int m_Operacion = 0;

		/// <summary>
		/// No range check: any int is stored, zero and negatives included.
		/// </summary>
		public int Operacion
		{

			get {return m_Operacion; }

			set {m_Operacion = value;}

		}

		/// <summary>
		/// Folio de la operacion, para control del cliente
		/// si es menor o igual a cero, se asigna uno aleatorio
		/// </summary>
		private int m_Folio = 0;

		/// <summary>
		/// The setter stores any value as given; nothing here replaces zero or negatives.
		/// </summary>
		public int Folio
		{

			get {return m_Folio; }

			set {m_Folio = value;}

		}

		/// <summary>
		/// estructura de elemento, 
		/// es para distinguir entre diferentes tipos de servicios, dentro del mismo comercio.
		/// </summary>

		private int m_Comercio = 0;
		public int Comercio
		{
			get {return m_Comercio;}
			set {m_Comercio = value;}
		}


		private int m_Corresponsal = 0;
		public int Corresponsal
		{
			get {return m_Corresponsal;}
			set {m_Corresponsal = value;}
		}

		/// <summary>
		/// Codigo de la sucursal y el bloqueo para la consulta del codigo
		/// </summary>
		private string m_Sucursal = "";
		public string Sucursal
		{
			get {return m_Sucursal;}
			// Every cleaned setter calls Trim() first, so assigning null throws
			// NullReferenceException. RegularizeString then drops characters outside 7-bit ASCII
			// or reduces them to their base letter, e.g. "  José " becomes "Jose".
			set {m_Sucursal = Library.RegularizeString(value.Trim());}
		}

		private string m_Codigo = "";
		public string Codigo
		{
			get {return m_Codigo;}
			set {m_Codigo = Library.RegularizeString(value.Trim());}
		}

		/// <summary>
		///  Codigo de la caja, nombre de la maquina donde esta el control de caja
		/// </summary>
		private string m_Caja = "";
		public string Caja{
			get {return m_Caja;}
			set {m_Caja = Library.RegularizeString(value.Trim());}
		}


		/// <summary>
		/// Codigo del Cajero, identificacion del usuario que esta operando la caja.
		/// </summary>
		private string m_Cajero = "";

		public string Cajero
		{

			get {return m_Cajero; }

			set {m_Cajero = Library.RegularizeString(value.Trim());}

		}

		/// <summary>
		/// SKU, este es el codigo en el sistema del proveedor del cliente
		/// </summary>
		private string m_Sku = "";
		public string SKU{
			get {return m_Sku;}
			set {m_Sku = Library.RegularizeString(value.Trim());}
		}


		/// <summary>
		/// Tipo de tarjeta/operacion, 0 procesador, 1 debito, 2 credito
		/// </summary>
		private int m_TranType = 0;

		public int TranType
		{

			get {return m_TranType; }

			set {m_TranType = value;}

		}


		/// <summary>
		/// emisor de la tarjeta, 951200-BSM, 554410-Banamex
		/// </summary>
		private int m_Emisor = 0;

		public int Emisor
		{

			get {return m_Emisor; }

			set {m_Emisor = value;}

		}

		/// <summary>
		/// Importe de la venta
		/// </summary>
		private int m_Importe = 0;

		public int Importe
		{

			get {return m_Importe; }

			set {m_Importe = value;}

		}

		/// <summary>
		/// Monto que gana el comercio por la operacion.
		/// </summary>

		private int m_Comision = 0;

		public int Comision
		{

			get {return m_Comision; }

			set {m_Comision = value;}

		}

		/// <summary>
		/// Monto que se necesita 
		/// </summary>
		private int m_Cargo = 0;

		public int Cargo
		{

			get {return m_Cargo; }

			set {m_Cargo = value;}
		}

		/// <summary>
		/// Ticket del cliente
		/// </summary>
		private string m_Ticket = "";

		public string Ticket
		{

			get {return m_Ticket; }

			set {m_Ticket = Library.RegularizeString(value.Trim());}
		}


		/// <summary>
		/// entrymode, esta feature NO esta implementada actualmente,
		/// es para indicar si la operacion sera manual, es decir con 
		/// la tarjeta impresa, o operada por banda.
		/// </summary>

		private string m_EntryMode = "";
		/// <summary>
		/// The only string setter here with no Trim or RegularizeString, so null and non-ASCII text
		/// are stored unchanged.
		/// </summary>
		public string EntryMode
		{
			get {return m_EntryMode;}
			set {m_EntryMode = value;}
		}

		/// <summary>
		/// 3 posibles campos generales, 
		/// dependiendo de la tienda, elemento o servicio, 
		/// puede incluir cualquier dato en formato texto, ASCII Extendido ANSI, incluyendo
		/// caracteres para impresora.
		/// </summary>

		private string m_Referencia1 = "";
		public string Referencia1
		{
			get {return m_Referencia1;}
			// Characters above 0x7F do not survive this setter. ASCII control characters below
			// 0x80 are kept unless Trim removes them as edge whitespace.
			set {m_Referencia1 = Library.RegularizeString(value.Trim());}
		}

		private string m_Referencia2 = "";

		public string Referencia2
		{

			get {return m_Referencia2; }

			set {m_Referencia2 = Library.RegularizeString(value.Trim());}

		}

		private string m_Referencia3 = "";

		public string Referencia3
		{

			get {return m_Referencia3; }

			set {m_Referencia3 = Library.RegularizeString(value.Trim());}

		}

		/// <summary>
		/// session ID para asociar operaciones entre misma tienda o cliente
		/// </summary>
		private string m_SessionId = "";

		public string SessionId
		{
			get {return m_SessionId;}
			// A null SessionId throws here, just like the other cleaned setters.
			set {m_SessionId = Library.RegularizeString(value.Trim());}
		}
	}
	#endregion
}
