/*
 * Holds the settings for a reference field as four settable properties: name, length, whether it
 * is required, and a type code. Only the name getter adds logic.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace BraraRa
{
	/// <summary>
	/// Información acerca de la referencia requerida por un comercio
	/// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]

	public class Referencia
	{
		private string _Nombre = string.Empty;
		private int _Longitud = 0;
		private bool _Obligatorio = false;
		private string _Tipo = "A";

		public string Nombre
		{
			get
			{
				// A null or empty name reads back as "Referencia". The stored field itself stays
				// unchanged.
				if (string.IsNullOrEmpty(_Nombre) || _Nombre.Equals(0))
					return "Referencia";
				return _Nombre;
			}
			// The value is stored as given, even null or empty, so the fallback applies only when
			// reading.
			set { _Nombre = value; }
		}

		public int Longitud
		{
			get { return _Longitud; }
			set { _Longitud = value; }
		}

		public bool Obligatorio
		{
			get { return _Obligatorio; }
			set { _Obligatorio = value; }
		}

		public string Tipo
		{
			get { return _Tipo; }
			set { _Tipo = value; }
		}
	}
}
