// Stand-in for the BrireTro validation WCF service (basicHttpBinding, contract IBrireTro of
// 026_PSPedimentos/src/ValidaCFDi/Reference.cs), the one outside service 026 calls. Its catalogue
// enums come from 025_BrireTroTablas. Only ValidaPedimentoCFDI, the operation 026 calls, is served:
// it checks the parts of a pedimento number and answers "valido" or the reason it is not.
using System;
using System.ServiceModel;
using BrireTro.Tablas;

namespace BrireTro
{
    [ServiceContract(Name = "IBrireTro", Namespace = "http://tempuri.org/")]
    public interface IBrireTro
    {
        [OperationContract(Action = "http://tempuri.org/IBrireTro/Lista", ReplyAction = "http://tempuri.org/IBrireTro/ListaResponse")]
        string Lista(Tablas.Tablas tabla);

        [OperationContract(Action = "http://tempuri.org/IBrireTro/Valida", ReplyAction = "http://tempuri.org/IBrireTro/ValidaResponse")]
        string Valida(string codigo, Tablas.Tablas tabla);

        [OperationContract(Action = "http://tempuri.org/IBrireTro/ValidaPedimentoCFDI", ReplyAction = "http://tempuri.org/IBrireTro/ValidaPedimentoCFDIResponse")]
        string ValidaPedimentoCFDI(string patente, string aduana, string validacion, string añoCurso, string consecutivoAduana);
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class Servicio : IBrireTro
    {
        public string Lista(Tablas.Tablas tabla)
        {
            throw new FaultException("El sustituto no tiene catálogos.");
        }

        public string Valida(string codigo, Tablas.Tablas tabla)
        {
            throw new FaultException("El sustituto no tiene catálogos.");
        }

        /// <summary>Pedimento "AA  AD  PPPP  NNNNNNN": validacion = AA (year), aduana = AD, patente = PPPP,
        /// añoCurso = last digit of the year, consecutivoAduana = the six digits after it.</summary>
        public string ValidaPedimentoCFDI(string patente, string aduana, string validacion, string añoCurso, string consecutivoAduana)
        {
            if (!Digitos(patente, 4)) return "La patente debe ser de 4 dígitos.";
            if (!Digitos(aduana, 2)) return "La aduana debe ser de 2 dígitos.";
            if (!Digitos(validacion, 2)) return "El año de validación debe ser de 2 dígitos.";
            if (!Digitos(añoCurso, 1)) return "El año en curso debe ser de 1 dígito.";
            if (añoCurso[0] != validacion[1]) return "El año en curso no corresponde al año de validación.";
            if (!Digitos(consecutivoAduana, 6)) return "El consecutivo debe ser de 6 dígitos.";
            return "valido";
        }

        static bool Digitos(string s, int largo)
        {
            if (s == null || s.Length != largo) return false;
            foreach (var c in s)
                if (c < '0' || c > '9') return false;
            return true;
        }
    }

    public static class Program
    {
        public static void Main(string[] args)
        {
            var puerto = args.Length > 0 ? args[0] : "9026";
            var host = new ServiceHost(new Servicio(), new Uri("http://127.0.0.1:" + puerto + "/BrireTro"));
            host.AddServiceEndpoint(typeof(IBrireTro), new BasicHttpBinding(), "");
            host.Open();
            Console.WriteLine("BrireTro en http://127.0.0.1:" + puerto + "/BrireTro");
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }
    }
}
