/*
 * Tests drive the client by command name through Entorno.Inicio and read its text output, whose
 * first line is the status code that most assertions check. Terminal activates a new cash register
 * for a test, and Pago builds the argument list of a payment for it. Tests that call Pago more
 * than once pass the same Terminal array each time, so they work on one activated register.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Pruebas
{
    // 003_BraraRa: SolroTro.Client against the switch stand-in (stubs/SwitchISO), through the Inicio commands.
    public class ClienteSwitchPruebas
    {
        /// <summary>
        /// Carriage returns are removed before splitting, so CRLF and LF output give the same
        /// lines; a trailing newline leaves an empty last element.
        /// </summary>
        static string[] Lineas(string salida) => salida.Replace("\r", "").Split('\n');

        // Each test works on its own cash register, activated with a fresh activation code.
        static string[] Terminal()
        {
            // The fourth value is "C" plus 8 hex digits from a new Guid, which keeps activations
            // from clashing between tests and runs.
            var t = new[] { "10", "S1", "5", "C" + Guid.NewGuid().ToString("N").Substring(0, 8), "E01" };
            // The third output line reads "Codigo: " plus the code; removing that prefix leaves
            // only the code.
            var codigo = Lineas(Entorno.Inicio("ClientCodigoActivacion"))[2].Replace("Codigo: ", "");
            // Prepend puts the command first, then the five terminal values, then the code; a
            // status starting with "0" means activation succeeded.
            Assert.StartsWith("0", Entorno.Inicio(t.Concat(new[] { codigo }).Prepend("ClientActivaTerminal").ToArray()));
            return t;
        }

        /// <summary>
        /// Arguments in order: command, the five terminal values, "1", emitter, amount, "500", "0",
        /// "REF-" plus the ticket, two empty values, the ticket, "OP1", "SKU1".
        /// </summary>
        static string[] Pago(string comando, string[] t, string emisor, string importe, string ticket) =>
            Lineas(Entorno.Inicio(new[] { comando }.Concat(t).Concat(new[] { "1", emisor, importe, "500", "0", "REF-" + ticket, "", "", ticket, "OP1", "SKU1" }).ToArray()));

        [Fact]
        public void ActivaLaTerminalSoloConElCodigoDeActivacion()
        {
            var t = new[] { "10", "S1", "5", "C" + Guid.NewGuid().ToString("N").Substring(0, 8), "E01" };
            var codigo = Lineas(Entorno.Inicio("ClientCodigoActivacion"));
            Assert.Equal("0", codigo[0]);
            Assert.Matches("^Codigo: [0-9]{8}$", codigo[2]);

            // A code of all zeros is refused with 55, and the register stays inactive.
            Assert.Equal("55", Lineas(Entorno.Inicio(new[] { "ClientActivaTerminal" }.Concat(t).Concat(new[] { "00000000" }).ToArray()))[0]);
            // A payment on the inactive register is refused with 58.
            Assert.Equal("58", Pago("ClientSolicita", t, "1", "1000", "A1")[0]);
            // Substring(8) drops the 8 characters of "Codigo: ", so the real code is sent and
            // activation returns 0.
            Assert.Equal("0", Lineas(Entorno.Inicio(new[] { "ClientActivaTerminal" }.Concat(t).Concat(new[] { codigo[2].Substring(8) }).ToArray()))[0]);
            Assert.Equal("0", Pago("ClientSolicita", t, "1", "1000", "A2")[0]);
        }

        [Fact]
        public void EchoRespondeCero()
        {
            // Echo is sent on a register that is not activated, with fixed values, and still
            // answers 0.
            var r = Lineas(Entorno.Inicio("ClientEcho", "10", "S1", "5", "C1", "E01"));
            Assert.Equal(new[] { "0", "Echo OK" }, r.Take(2));
        }

        [Fact]
        public void SolicitaDevuelveFolioAutorizacionYTicket()
        {
            // The amount is in hundredths: 12550 shows as "$125.50" on the ticket line r[4].
            var r = Pago("ClientSolicita", Terminal(), "1", "12550", "T1");
            Assert.Equal("0", r[0]);
            Assert.Equal("Aprobada", r[1]);
            Assert.Matches("^Folio: [1-9][0-9]*$", r[2]);
            Assert.Matches("^Autorizacion: [0-9]{6}$", r[3]);
            Assert.Contains("IMPORTE: $125.50", r[4]);
        }

        [Fact]
        public void SolicitaSinRespuestaReintentaYReversa()
        {
            var t = Terminal();
            var r = Pago("ClientSolicita", t, "9", "30000", "P1");
            Assert.Equal("335", r[0]);
            Assert.Equal("reverso en curso", r[6]);
            // The switch log must show an incoming 0220 message whose field 41 is this register's
            // unique value; the trailing space stops a longer value from matching.
            Assert.Contains(File.ReadAllLines(Path.Combine(Entorno.Servicios, "switchiso.log")), l => l.StartsWith("<- MTI 0220") && l.Contains("[41]=" + t[3] + " "));

            // Validating the same ticket afterwards returns 17 and marks it as reversed.
            var v = Pago("ClientValida", t, "9", "30000", "P1");
            Assert.Equal("17", v[0]);
            Assert.Equal("Info: REVERSADA||", v[5]);
        }

        [Fact]
        public void ValidaDevuelveLaTransaccionGuardada()
        {
            var t = Terminal();
            var s = Pago("ClientSolicita", t, "2", "4000", "V1");
            var v = Pago("ClientValida", t, "2", "4000", "V1");
            Assert.Equal("0", v[0]);
            // Validation repeats the folio and authorisation lines of the original payment; a
            // ticket never paid returns 25.
            Assert.Equal(s[2], v[2]);
            Assert.Equal(s[3], v[3]);
            Assert.Equal("25", Pago("ClientValida", t, "2", "4000", "NO-EXISTE")[0]);
        }

        [Fact]
        public void ConfirmaElFolio()
        {
            var t = Terminal();
            // Substring(7) drops "Folio: ", which leaves only the number.
            var folio = Pago("ClientSolicita", t, "3", "2000", "F1")[2].Substring(7);
            var r = Lineas(Entorno.Inicio(new[] { "ClientConfirma" }.Concat(t).Concat(new[] { folio }).ToArray()));
            Assert.Equal(new[] { "0", "Confirmada" }, r.Take(2));
            // After the confirmation, validating the ticket reports CONFIRMADA.
            Assert.Equal("Info: CONFIRMADA||", Pago("ClientValida", t, "3", "2000", "F1")[5]);
        }

        [Fact]
        public void PrintDevuelveElTextoDelTicket()
        {
            var t = Terminal();
            var s = Pago("ClientSolicita", t, "1", "999", "R1");
            var r = Lineas(Entorno.Inicio(new[] { "ClientPrint" }.Concat(t).Concat(new[] { s[2].Substring(7) }).ToArray()));
            Assert.Equal("0", r[0]);
            // The reprint line is "REIMPRESION|" followed by the payment's ticket line from its
            // ninth character on.
            Assert.Equal("REIMPRESION|" + s[4].Substring(8), r[1]);
        }

        [Fact]
        public void AdminRequestSumaLoCobradoEnLaTerminal()
        {
            var t = Terminal();
            Pago("ClientSolicita", t, "1", "1000", "M1");
            Pago("ClientSolicita", t, "2", "2550", "M2");
            var r = Lineas(Entorno.Inicio(new[] { "ClientAdminRequest" }.Concat(t).Concat(new[] { "2", "0", "0", "0", "0", "A", "B", "C", "", "OP1", "" }).ToArray()));
            Assert.Equal("0", r[0]);
            // The two payments on this register add up to 1000 + 2550 = 3550.
            Assert.Equal("Importe: 3550", r[2]);
            Assert.Equal("Referencias: A|B|C", r[3]);
            Assert.Equal("Info: 2||", r[4]);
        }

        [Fact]
        public void VersionYRevision()
        {
            Assert.Equal(new[] { "Say Hello", "Version: 3.0", "Revision: 1.0" }, Lineas(Entorno.Inicio("ClientVersion")).Take(3));
        }

        [Theory]
        [InlineData("ClienteInfo", "TipoIdentificacion=INE", "<TipoId>INE</TipoId>")]
        [InlineData("BusBoletoInfo", "DescCategoria=Adulto", "<dCategoria>Adulto</dCategoria>")]
        public void LosDatosSobrevivenGetXmlYLoadXml(string clase, string propiedad, string elemento)
        {
            var archivo = Path.Combine(Entorno.CarpetaNueva(), "datos.xml");
            // Each case writes to a new folder; r[0] holds the XML, and the next three lines
            // report loading, equality and saving.
            var r = Lineas(Entorno.Inicio("BraraRaXml", clase, archivo, "Nombre=Ana", propiedad));
            Assert.Contains(elemento, r[0]);
            Assert.Equal(new[] { "loadXml: True", "igual: True", "saveXml: True" }, r.Skip(1).Take(3));
            Assert.Contains(elemento, File.ReadAllText(archivo));
        }

        [Fact]
        public void ElCreditoYElNivelDeUnaCuentaSinSaldoSobrevivenGetXml()
        {
            // "-" is passed where a file path would go.
            var r = Lineas(Entorno.Inicio("BraraRaXml", "ForeloInfo", "-", "Cuenta=77", "Forelo=12.5", "Nivel=3"));
            // Forelo=12.5 is written as 1250, in hundredths; only the equality line r[2] is
            // checked here.
            Assert.Contains("<Forelo>1250</Forelo>", r[0]);
            Assert.Contains("<Nivel>3</Nivel>", r[0]);
            Assert.Equal("igual: True", r[2]);
        }
    }
}
