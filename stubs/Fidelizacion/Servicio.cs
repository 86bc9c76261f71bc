// Stand-in for the loyalty ("fidelización") WCF service that 005_CyvaTec's Fidelizacion calls over basicHttpBinding.
// Only the five operations the part calls, under the contract's names (IService, http://tempuri.org/). It keeps the
// merchants of comercios.txt (merchant, user, password, branches) and, in memory, the members of each merchant by
// e-mail with their points and the folios already used. Every reply is the XML the part reads:
// <RESPUESTA><MENSAJE Codigo="1|0" Msj="..." [Saldo=".."] [NombreAfiliado=".."]/></RESPUESTA>.
// Usage: ServicioFidelizacion.exe http://127.0.0.1:9005/LoyaltyService/LoyaltyService.svc
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Xml.Linq;

namespace ServicioFidelizacion
{
    [ServiceContract(Name = "IService", Namespace = "http://tempuri.org/")]
    public interface IService
    {
        [OperationContract] string ValidaComercio(string Usuario, string Contrasena, string Sucursal);
        [OperationContract] string AgregarAfiliado(string Usuario, string Contrasena, string Sucursal, string Nombre, string Correo);
        [OperationContract] string ValidarAfiliado(string Usuario, string Contrasena, string Sucursal, string Correo);
        [OperationContract] string ConsultarSaldoAfiliado(string Usuario, string Contrasena, string Sucursal, string Correo);
        [OperationContract] string AgregarTransaccion(string Usuario, string Contrasena, string Sucursal, string Correo, int TipoTransaccion, string Folio, string Fecha, int Puntos);
    }

    class Usuario { public string Comercio, Contrasena; public HashSet<string> Sucursales; }
    class Afiliado { public string Nombre; public int Puntos; }
    class Comercio
    {
        public Dictionary<string, Afiliado> Afiliados = new Dictionary<string, Afiliado>(StringComparer.OrdinalIgnoreCase);
        public HashSet<string> Folios = new HashSet<string>();
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    public class Servicio : IService
    {
        readonly Dictionary<string, Usuario> usuarios = new Dictionary<string, Usuario>();
        readonly Dictionary<string, Comercio> comercios = new Dictionary<string, Comercio>();

        public Servicio(string archivo)
        {
            foreach (var linea in File.ReadAllLines(archivo).Where(l => l.Trim() != "" && !l.StartsWith("#")))
            {
                var c = linea.Split('|');
                usuarios[c[1]] = new Usuario { Comercio = c[0], Contrasena = c[2], Sucursales = new HashSet<string>(c[3].Split(',')) };
                if (!comercios.ContainsKey(c[0])) comercios[c[0]] = new Comercio();
            }
        }

        static string Respuesta(bool ok, string msj, params object[] extra)
        {
            var m = new XElement("MENSAJE", new XAttribute("Codigo", ok ? "1" : "0"), new XAttribute("Msj", msj), extra);
            return new XElement("RESPUESTA", m).ToString(SaveOptions.DisableFormatting);
        }

        // The merchant of a user whose password and branch are right, else null and the reason.
        Comercio Valida(string usuario, string contrasena, string sucursal, out string error)
        {
            Usuario u;
            error = null;
            if (!usuarios.TryGetValue(usuario ?? "", out u) || u.Contrasena != contrasena) error = "Usuario o contraseña incorrectos";
            else if (!u.Sucursales.Contains(sucursal ?? "")) error = "La sucursal " + sucursal + " no pertenece al comercio";
            return error == null ? comercios[u.Comercio] : null;
        }

        public string ValidaComercio(string Usuario, string Contrasena, string Sucursal)
        {
            string error;
            return Valida(Usuario, Contrasena, Sucursal, out error) == null ? Respuesta(false, error)
                : Respuesta(true, "Comercio valido: " + usuarios[Usuario].Comercio);
        }

        public string AgregarAfiliado(string Usuario, string Contrasena, string Sucursal, string Nombre, string Correo)
        {
            string error;
            var c = Valida(Usuario, Contrasena, Sucursal, out error);
            if (c == null) return Respuesta(false, error);
            if (string.IsNullOrWhiteSpace(Nombre) || Correo == null || !Correo.Contains("@")) return Respuesta(false, "Nombre o correo no validos");
            if (c.Afiliados.ContainsKey(Correo)) return Respuesta(false, "El correo " + Correo + " ya esta afiliado");
            c.Afiliados[Correo] = new Afiliado { Nombre = Nombre };
            return Respuesta(true, "Afiliado agregado", new XAttribute("Saldo", 0));
        }

        public string ValidarAfiliado(string Usuario, string Contrasena, string Sucursal, string Correo)
        {
            string error;
            var c = Valida(Usuario, Contrasena, Sucursal, out error);
            if (c == null) return Respuesta(false, error);
            Afiliado a;
            return c.Afiliados.TryGetValue(Correo ?? "", out a) ? Respuesta(true, "Afiliado valido", new XAttribute("NombreAfiliado", a.Nombre))
                : Respuesta(false, "El correo " + Correo + " no esta afiliado");
        }

        public string ConsultarSaldoAfiliado(string Usuario, string Contrasena, string Sucursal, string Correo)
        {
            string error;
            var c = Valida(Usuario, Contrasena, Sucursal, out error);
            if (c == null) return Respuesta(false, error);
            Afiliado a;
            return c.Afiliados.TryGetValue(Correo ?? "", out a) ? Respuesta(true, "Saldo del afiliado", new XAttribute("Saldo", a.Puntos))
                : Respuesta(false, "El correo " + Correo + " no esta afiliado");
        }

        public string AgregarTransaccion(string Usuario, string Contrasena, string Sucursal, string Correo, int TipoTransaccion, string Folio, string Fecha, int Puntos)
        {
            string error;
            var c = Valida(Usuario, Contrasena, Sucursal, out error);
            if (c == null) return Respuesta(false, error);
            Afiliado a;
            if (!c.Afiliados.TryGetValue(Correo ?? "", out a)) return Respuesta(false, "El correo " + Correo + " no esta afiliado");
            DateTime fecha;
            if (!DateTime.TryParse(Fecha, out fecha)) return Respuesta(false, "Fecha no valida: " + Fecha);
            if (TipoTransaccion < 0 || TipoTransaccion > 2 || Puntos <= 0) return Respuesta(false, "Tipo de transaccion o puntos no validos");
            if (string.IsNullOrEmpty(Folio) || c.Folios.Contains(Folio)) return Respuesta(false, "El folio " + Folio + " ya fue registrado");
            if (TipoTransaccion == 2 && Puntos > a.Puntos)
                return Respuesta(false, "Saldo insuficiente", new XAttribute("Saldo", a.Puntos));
            a.Puntos += TipoTransaccion == 2 ? -Puntos : Puntos;
            c.Folios.Add(Folio);
            return Respuesta(true, "Transaccion registrada", new XAttribute("Saldo", a.Puntos));
        }

        public static void Main(string[] args)
        {
            var archivo = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "comercios.txt");
            var host = new ServiceHost(new Servicio(archivo), new Uri(args[0]));
            host.AddServiceEndpoint(typeof(IService), new BasicHttpBinding(), "");
            host.Open();
            Console.WriteLine("Servicio de fidelizacion en " + args[0]);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
