// Stand-in for a COM connection point of an ActiveX control: keeps the sinks advised for one source
// interface and calls them when the control raises an event.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Sustitutos
{
    public class PuntoDeConexion<T> : IConnectionPoint where T : class
    {
        readonly IConnectionPointContainer contenedor;
        readonly Dictionary<int, T> sinks = new Dictionary<int, T>();
        int siguiente;

        public PuntoDeConexion(IConnectionPointContainer contenedor) { this.contenedor = contenedor; }

        /// <summary>Raises an event on every advised sink.</summary>
        public void Avisa(Action<T> evento)
        {
            foreach (var s in new List<T>(sinks.Values)) evento(s);
        }

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            var sink = pUnkSink as T;
            if (sink == null) throw new InvalidCastException(typeof(T).Name);
            pdwCookie = ++siguiente;
            sinks.Add(pdwCookie, sink);
        }

        public void Unadvise(int dwCookie) { sinks.Remove(dwCookie); }

        public void GetConnectionInterface(out Guid pIID) { pIID = typeof(T).GUID; }

        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) { ppCPC = contenedor; }

        public void EnumConnections(out IEnumConnections ppEnum) { throw new NotSupportedException("EnumConnections"); }

        /// <summary>FindConnectionPoint of a container with this one point.</summary>
        public void Busca(ref Guid riid, out IConnectionPoint ppCP)
        {
            if (riid != typeof(T).GUID) throw new COMException("CONNECT_E_NOCONNECTION", unchecked((int)0x80040200));
            ppCP = this;
        }
    }
}
