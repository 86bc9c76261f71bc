// Stand-in for the product's validity (licence) service that 013_TelreZa asks through IJalbeVia.ValidaApp:
// a licence check, so it always refuses. It reads the request <DATOS><Valida id=".." usuario=".."/></DATOS>
// and answers <DATOS><Valida Estatus="0"/><Mensaje>why</Mensaje></DATOS>, never a validity date.
// Served on plain HTTP at 127.0.0.1:PORT/JalbeVia/JalbeVia.svc; the proxy (stubs/Proxy) brings the host there.
//   ValidaApp013.exe <port>
using System;
using System.ServiceModel;
using System.Threading;
using System.Xml;

[ServiceContract(Namespace = "http://tempuri.org/")]
public interface IJalbeVia
{
    [OperationContract(Action = "http://tempuri.org/IJalbeVia/ValidaApp", ReplyAction = "http://tempuri.org/IJalbeVia/ValidaAppResponse")]
    [XmlSerializerFormat]
    string ValidaApp(string xml);
}

[ServiceBehavior(AddressFilterMode = AddressFilterMode.Any)]
public class Servicio : IJalbeVia
{
    public string ValidaApp(string xml)
    {
        string id = "", usuario = "";
        try
        {
            var doc = new XmlDocument { XmlResolver = null };
            doc.LoadXml(xml);
            var valida = (XmlElement)doc.SelectSingleNode("/DATOS/Valida");
            id = valida.GetAttribute("id");
            usuario = valida.GetAttribute("usuario");
        }
        catch (Exception) { }
        string motivo = usuario.Length == 0 ? "Usuario no registrado" : "La aplicacion " + id + " no tiene licencia vigente para el usuario " + usuario;
        return "<DATOS><Valida Estatus=\"0\"/><Mensaje>" + System.Security.SecurityElement.Escape(motivo) + "</Mensaje></DATOS>";
    }

    static void Main(string[] a)
    {
        var host = new ServiceHost(typeof(Servicio), new Uri("http://127.0.0.1:" + a[0] + "/JalbeVia/JalbeVia.svc"));
        host.AddServiceEndpoint(typeof(IJalbeVia), new BasicHttpBinding { HostNameComparisonMode = HostNameComparisonMode.Exact }, "");
        host.Open();
        Console.WriteLine("ValidaApp listening");
        Thread.Sleep(Timeout.Infinite);
    }
}
