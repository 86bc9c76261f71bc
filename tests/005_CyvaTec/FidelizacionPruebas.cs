/*
 * These tests run the loyalty commands through Entorno.Inicio, with the merchant's three
 * credentials placed after the command name, and inspect the printed text, which starts with True
 * or False. Afiliado registers a member under a random e-mail, so each test has its own member and
 * balance and no run collides with an earlier one.
 */
using System;
using Xunit;

namespace Pruebas
{
    // 005_CyvaTec through the Inicio commands, against the loyalty stand-in (stubs/Fidelizacion, merchants of comercios.txt).
    public class FidelizacionPruebas
    {
        /// <summary>
        /// These are the merchant's three credentials, passed in this order after each command.
        /// </summary>
        static readonly string[] Comercio = { "cafe01", "secreto1", "MATRIZ" };

        static string Corre(string comando, params string[] mas)
        {
            // The layout is the command, then the credentials, then the extra arguments. For
            // example, Corre("ValidarAfiliado", correo) gives ValidarAfiliado, the three
            // credentials, then correo.
            var args = new string[1 + Comercio.Length + mas.Length];
            args[0] = comando;
            Comercio.CopyTo(args, 1);
            mas.CopyTo(args, 1 + Comercio.Length);
            return Entorno.Inicio(args);
        }

        static string Afiliado(string nombre)
        {
            // A GUID keeps the address unused, so registration is expected to succeed.
            var correo = Guid.NewGuid().ToString("N") + "@correo.mx";
            Assert.StartsWith("True", Corre("AgregarAfiliado", nombre, correo));
            return correo;
        }

        [Fact]
        public void ValidaElComercio()
        {
            var salida = Corre("ValidarComercio");
            Assert.StartsWith("True", salida);
            Assert.Contains("CodigoRespuesta=1", salida);
        }

        [Fact]
        public void UnaContrasenaIncorrectaDelComercioSeRechaza()
        {
            // Only the second credential differs, and that alone gives False with
            // CodigoRespuesta=0.
            var salida = Entorno.Inicio("ValidarComercio", "cafe01", "otra", "MATRIZ");
            Assert.StartsWith("False", salida);
            Assert.Contains("CodigoRespuesta=0", salida);
            Assert.Contains("incorrectos", salida);
        }

        [Fact]
        public void AgregaUnAfiliadoYRechazaElMismoCorreo()
        {
            var correo = Afiliado("Ana Lopez");
            var salida = Corre("AgregarAfiliado", "Otra Ana", correo);
            Assert.StartsWith("False", salida);
            Assert.Contains("ya esta afiliado", salida);
        }

        [Fact]
        public void RegalaAbonaYCanjeaPuntosSinPasarDelSaldoNiRepetirFolio()
        {
            var correo = Afiliado("Luis Perez");
            // Folios are this prefix plus a suffix, so each one is new, and reusing f + "2" checks
            // that folios are not repeated.
            var f = Guid.NewGuid().ToString("N");
            Assert.StartsWith("True", Corre("AgregarTransaccion", correo, "RegaloDeAfiliacion", f + "1", "50"));
            Assert.StartsWith("True", Corre("AgregarTransaccion", correo, "Abonar", f + "2", "30"));
            Assert.StartsWith("False", Corre("AgregarTransaccion", correo, "Abonar", f + "2", "30"));
            // The balance is 50 + 30 = 80 (the repeated folio was refused), so redeeming 81
            // exceeds it.
            Assert.Contains("Saldo insuficiente", Corre("AgregarTransaccion", correo, "Canjear", f + "3", "81"));
            Assert.StartsWith("True", Corre("AgregarTransaccion", correo, "Canjear", f + "4", "60"));
            // Redeeming 60 of 80 leaves 20.
            Assert.Contains("Saldo=20", Corre("ConsultarSaldoAfiliado", correo));
        }

        [Fact]
        public void ValidaAlAfiliadoYDevuelveSuNombre()
        {
            var correo = Afiliado("Marta Ruiz");
            var salida = Corre("ValidarAfiliado", correo);
            Assert.StartsWith("True", salida);
            Assert.Contains("NombreDelAFiliado=Marta Ruiz", salida);
            // The prefix makes an address that was never registered.
            Assert.StartsWith("False", Corre("ValidarAfiliado", "nadie-" + correo));
        }

        [Fact]
        public void ConsultaElSaldoDelAfiliado()
        {
            var correo = Afiliado("Pedro Gil");
            // This result is not asserted; the balance check below shows the credit was applied.
            Corre("AgregarTransaccion", correo, "Abonar", Guid.NewGuid().ToString("N"), "15");
            var salida = Corre("ConsultarSaldoAfiliado", correo);
            Assert.StartsWith("True", salida);
            Assert.Contains("Saldo=15", salida);
        }
    }
}
