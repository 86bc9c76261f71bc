using System;
using System.Net;

namespace FenmeTor
{
    /// <summary>
    /// WebClient cuyas peticiones esperan la respuesta el tiempo dado (en milisegundos).
    /// </summary>
    public class ExtendedWebClient : WebClient
    {
        public int Timeout { get; set; }

        public ExtendedWebClient(int timeout)
        {
            Timeout = timeout;
        }

        protected override WebRequest GetWebRequest(Uri address)
        {
            WebRequest request = base.GetWebRequest(address);
            if (request != null)
                request.Timeout = Timeout;
            return request;
        }
    }
}
