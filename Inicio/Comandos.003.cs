/*
 * Exposes each operation of the switch client as a command. The arguments are parsed by position
 * into the client call, and the return code, message and out values are printed. Every command
 * builds a fresh Client, so nothing carries over between calls. Most commands start with the five
 * store-identity arguments, with the first and third parsed as integers. A separate command
 * round-trips one of the XML data classes through its string form by reflection and reports
 * whether the copy serializes the same way.
 */
using System;
using System.Linq;
using System.Threading;
using SolroTro;

namespace Inicio
{
    // 003_BraraRa: the switch client (SolroTro.Client, settings from HKLM\SOFTWARE\BriveZo\Cliente) and the
    // XML data classes of BraraRa.
    public static partial class Comandos
    {
        /// <summary>
        /// Attribute arguments must be constants, so the shared usage text is a const and is
        /// concatenated inside the attributes.
        /// </summary>
        const string Tienda003 = "<comercio> <sucursal> <corresponsal> <caja> <codigo>";

        [Comando(Tienda003)]
        public static int ClientEcho(string[] a)
        {
            string msg;
            // a[0] and a[2] must be integers. A non-numeric value throws FormatException before
            // the client is called.
            Console.WriteLine(new Client().echo(int.Parse(a[0]), a[1], int.Parse(a[2]), a[3], a[4], out msg));
            Console.WriteLine(msg);
            return 0;
        }

        [Comando(Tienda003 + " <tipo> <emisor> <importe centavos> <comision> <cargo> <ref1> <ref2> <ref3> <ticket> <operador> <sku>")]
        public static int ClientSolicita(string[] a)
        {
            int folio; string aut, ticket, msg, i1, i2, i3;
            // Arguments 5 to 9 are parsed as integers: tipo, emisor, the amount in cents (1250 is
            // 12.50), comision and cargo. Arguments 10 to 15 pass as strings, and the two trailing
            // parameters get empty strings.
            int codigo = new Client().solicita(int.Parse(a[0]), a[1], int.Parse(a[2]), a[3], a[4], int.Parse(a[5]), int.Parse(a[6]),
                int.Parse(a[7]), int.Parse(a[8]), int.Parse(a[9]), a[10], a[11], a[12], a[13], a[14], a[15], "", "",
                out folio, out aut, out ticket, out msg, out i1, out i2, out i3);
            ImprimeRespuesta003(codigo, msg, folio, aut, ticket, i1, i2, i3);
            // For return codes 334 to 336 the process sleeps 4 s, so the client's background
            // reversal can run before the process exits.
            if (codigo >= 334 && codigo <= 336)
            {
                // The client sends the reversal (0400) from its thread pool; a POS host keeps running meanwhile.
                Console.WriteLine("reverso en curso");
                Thread.Sleep(4000);
            }
            return 0;
        }

        [Comando(Tienda003 + " <tipo> <emisor> <importe centavos> <comision> <cargo> <ref1> <ref2> <ref3> <ticket> <operador> <sku>")]
        public static int ClientValida(string[] a)
        {
            int folio; string aut, ticket, msg, i1, i2, i3;
            // Same argument layout as solicita, but with one trailing empty string instead of two.
            int codigo = new Client().valida(int.Parse(a[0]), a[1], int.Parse(a[2]), a[3], a[4], int.Parse(a[5]), int.Parse(a[6]),
                int.Parse(a[7]), int.Parse(a[8]), int.Parse(a[9]), a[10], a[11], a[12], a[13], a[14], a[15], "",
                out folio, out aut, out ticket, out msg, out i1, out i2, out i3);
            ImprimeRespuesta003(codigo, msg, folio, aut, ticket, i1, i2, i3);
            return 0;
        }

        [Comando(Tienda003 + " <folio>")]
        public static int ClientConfirma(string[] a)
        {
            string msg;
            Console.WriteLine(new Client().confirma(int.Parse(a[0]), a[1], int.Parse(a[2]), a[3], a[4], int.Parse(a[5]), out msg));
            Console.WriteLine(msg);
            return 0;
        }

        [Comando(Tienda003 + " <tipo> <emisor> <importe centavos> <comision> <cargo> <ref1> <ref2> <ref3> <ticket> <operador> <sku>")]
        public static int ClientAdminRequest(string[] a)
        {
            // Same arguments as solicita, but the reply comes back as one object instead of out
            // parameters.
            DRespuesta r = new Client().adminRequest(int.Parse(a[0]), a[1], int.Parse(a[2]), a[3], a[4], int.Parse(a[5]), int.Parse(a[6]),
                int.Parse(a[7]), int.Parse(a[8]), int.Parse(a[9]), a[10], a[11], a[12], a[13], a[14], a[15], "");
            Console.WriteLine(r.CodigoRespuesta);
            Console.WriteLine(r.MsgRespuesta);
            Console.WriteLine("Importe: " + r.Importe);
            Console.WriteLine("Referencias: " + r.Referencia1 + "|" + r.Referencia2 + "|" + r.Referencia3);
            Console.WriteLine("Info: " + r.info1 + "|" + r.info2 + "|" + r.info3);
            return 0;
        }

        [Comando(Tienda003 + " <contraseña>")]
        public static int ClientActivaTerminal(string[] a)
        {
            string msg;
            Console.WriteLine(new Client().activaTerminal(int.Parse(a[0]), a[1], int.Parse(a[2]), a[3], a[4], a[5], out msg));
            Console.WriteLine(msg);
            return 0;
        }

        [Comando("")]
        public static int ClientCodigoActivacion(string[] a)
        {
            string codigo, msg;
            // Takes no arguments. The generated code comes back through the out parameter and is
            // printed after the message.
            Console.WriteLine(new Client().codigoActivacion(out codigo, out msg));
            Console.WriteLine(msg);
            Console.WriteLine("Codigo: " + codigo);
            return 0;
        }

        [Comando(Tienda003 + " <folio>")]
        public static int ClientPrint(string[] a)
        {
            string msg;
            Console.WriteLine(new Client().print(int.Parse(a[0]), a[1], int.Parse(a[2]), a[3], a[4], int.Parse(a[5]), out msg));
            Console.WriteLine(msg);
            return 0;
        }

        [Comando("")]
        public static int ClientVersion(string[] a)
        {
            var c = new Client();
            Console.WriteLine(c.Hello());
            Console.WriteLine("Version: " + c.Version);
            Console.WriteLine("Revision: " + c.Revision);
            return 0;
        }

        [Comando("<clase, e.g. ClienteInfo> <archivo.xml> [Propiedad=valor...]")]
        public static int BraraRaXml(string[] a)
        {
            // The name is resolved in the assembly that holds ClienteInfo, under the BraraRa
            // namespace. Passing true makes an unknown name throw here.
            Type tipo = typeof(BraraRa.ClienteInfo).Assembly.GetType("BraraRa." + a[0], true);
            object original = Activator.CreateInstance(tipo);
            // Each Property=valor after the file name is split at the first '=', so "A=b=c" sets A
            // to "b=c", and the value is converted to the property's type. An argument without '='
            // makes Substring throw.
            foreach (string p in a.Skip(2))
            {
                var prop = tipo.GetProperty(p.Substring(0, p.IndexOf('=')));
                prop.SetValue(original, Convert.ChangeType(p.Substring(p.IndexOf('=') + 1), prop.PropertyType));
            }
            // This is the round trip: serialize the filled object, load that XML into a fresh
            // instance, serialize the copy, and compare the two strings.
            string xml = (string)tipo.GetMethod("getXmlString").Invoke(original, null);
            object copia = Activator.CreateInstance(tipo);
            object cargado = tipo.GetMethod("loadXml", new[] { typeof(string) }).Invoke(copia, new object[] { xml });
            string xmlCopia = (string)tipo.GetMethod("getXmlString").Invoke(copia, null);
            Console.WriteLine(xml);
            Console.WriteLine("loadXml: " + cargado);
            Console.WriteLine("igual: " + (xml == xmlCopia));
            // Not every class has saveXml. GetMethod returns null when it is missing, and the
            // output says so instead of calling it.
            var guarda = tipo.GetMethod("saveXml");
            Console.WriteLine("saveXml: " + (guarda == null ? "(no lo tiene)" : guarda.Invoke(copia, new object[] { a[1] })));
            return 0;
        }

        /// <summary>
        /// Prints the reply fields shared by solicita and valida in a fixed order, with the three
        /// info values joined by '|'.
        /// </summary>
        static void ImprimeRespuesta003(int codigo, string msg, int folio, string aut, string ticket, string i1, string i2, string i3)
        {
            Console.WriteLine(codigo);
            Console.WriteLine(msg);
            Console.WriteLine("Folio: " + folio);
            Console.WriteLine("Autorizacion: " + aut);
            Console.WriteLine("Ticket: " + ticket);
            Console.WriteLine("Info: " + i1 + "|" + i2 + "|" + i3);
        }
    }
}
