// Stand-in for the bill-payment provider's carriers web service that 024_JalbeVia calls (served by stubs/AsmxHost):
// Empresas(usuario, clave) checks the credentials against its own store (datos.xml in the site folder) and
// returns the carriers it holds as <Empresas><Empresa Id Nombre/>...</Empresas>; wrong credentials give a SOAP fault.
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml;

namespace JalbeViaPDS
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class JalbeViaPDS : WebService
    {
        [WebMethod]
        public string Empresas(string usuario, string clave)
        {
            var datos = new XmlDocument();
            datos.Load(Server.MapPath("datos.xml"));
            bool valido = false;
            foreach (XmlElement u in datos.GetElementsByTagName("Usuario"))
                valido |= u.GetAttribute("usuario") == usuario && u.GetAttribute("clave") == clave;
            if (!valido)
                throw new SoapException("Usuario o clave incorrectos", SoapException.ClientFaultCode);

            var respuesta = new XmlDocument();
            var empresas = respuesta.AppendChild(respuesta.CreateElement("Empresas"));
            foreach (XmlElement e in datos.GetElementsByTagName("Empresa"))
                empresas.AppendChild(respuesta.ImportNode(e, false));
            return respuesta.OuterXml;
        }
    }
}
