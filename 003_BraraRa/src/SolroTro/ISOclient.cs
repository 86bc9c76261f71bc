/*
 * Holds two plain data types for the ISO messaging side. ISOElement describes one message field by
 * name, description, type, length and length kind. SocketInfo pairs a socket with a 2048-byte
 * receive buffer and a connected flag. Neither type has behavior, so callers fill and read the
 * public fields directly.
 */
using System;
using System.Net.Sockets;

namespace SolroTro
{
        #region Estructura de los Mensajes ISO
        /// <summary>
        /// Estructura de cada elemento ISO
        /// </summary>
        internal class ISOElement
        {
		public string Name;
		public string Description;
		public string Type;
		public int Lenght;
		public int LenghtType;

		public ISOElement() { }

		public ISOElement(string eName, string eDesc, string eType, int eLenght, int eLenghtType) {
                        Name = eName;
                        Description = eDesc;
                        Type = eType;
                        Lenght = eLenght;
                        LenghtType = eLenghtType;
                }
        }
        #endregion

        #region Socket Information and buffer
        internal class SocketInfo 
        {
                public byte[] buffer = new byte[2048];		//datos de recepcion
                public Socket socket = null;				//Socket
                public bool Conected = false;   //Conectado

                public SocketInfo()
                {
                }

        }
        #endregion
}
