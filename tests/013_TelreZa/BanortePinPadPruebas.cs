/*
 * Drives 013_TelreZa end to end. Most tests pass a command name and its arguments to
 * Entorno.Inicio and check the returned fields. Tests that print wrap the call in Tickets.Imprime,
 * so they see only the text that job added to the ticket file. Each test that needs a sale makes a
 * fresh one, and its IdReferencia then feeds the cancellation and reprint commands. The dialog
 * tests instead call BanortePinPad directly on an STA thread and fill its form from that thread's
 * idle event.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using TelreZa;
using Xunit;

namespace Pruebas
{
    // 013_TelreZa through the Inicio commands (and BanortePinPad itself for its dialogs), against the bank
    // pin-pad simulator, the ticket printer, MariaDB (DSN TelreZa) and the validity service stand-in.
    public class BanortePinPadPruebas
    {
        const string Cnx = "DSN=TelreZa";

        /// <summary>
        /// Puts the command name in front of its arguments, runs them through Entorno.Inicio and
        /// turns the output into a field dictionary with Salida.Campos. Lookups such as
        /// r["Resultado"] throw if the output lacks that field.
        /// </summary>
        static Dictionary<string, string> Job(string comando, params string[] args)
        {
            var todos = new List<string>(args);
            todos.Insert(0, comando);
            return Salida.Campos(Entorno.Inicio(todos.ToArray()));
        }

        static Dictionary<string, string> Venta(string referencia, out string impreso)
        {
            // Loads the keys before every sale, so a sale test does not rely on another test
            // having loaded them.
            Job("TelreZaIniciaLlave", "COM4", "1234567", "cajero1", "secreto");
            Dictionary<string, string> r = null;
            // Imprime returns only the printed text, so the command's fields leave the lambda
            // through the captured r. Imprime reads the ticket file only after the TICKETS queue
            // has emptied.
            impreso = Tickets.Imprime(() => r = Job("TelreZaVenta", "COM4", "T001", "80.00", referencia, "cajero1", "secreto", "1234567", Tickets.Impresora, Cnx));
            return r;
        }

        [Fact]
        public void IniciaLlaveCargaLasLlavesYRechazaDatosInvalidos()
        {
            Assert.Equal("True", Job("TelreZaIniciaLlave", "COM4", "1234567", "cajero1", "secreto")["Resultado"]);
            // An empty affiliation number is the invalid case: the command reports False and puts
            // its message in the lower-case mensaje field.
            var r = Job("TelreZaIniciaLlave", "COM4", "", "cajero1", "secreto");
            Assert.Equal("False", r["Resultado"]);
            Assert.Equal("DATOS DE AFILIACION INVALIDOS", r["mensaje"]);
        }

        [Fact]
        public void VentaApruebaYImprimeElTicketConLosDatosDeLaEmpresa()
        {
            string impreso;
            // The reference is PS- plus the first 8 hex digits of a new GUID, e.g. PS-3f9a01c2, so
            // each run's sale gets its own reference.
            var r = Venta("PS-" + Guid.NewGuid().ToString("N").Substring(0, 8), out impreso);
            Assert.Equal("True", r["Resultado"]);
            Assert.Equal("True", r["TransaccionExitosa"]);
            Assert.Equal("1", r["TipoTransaccion"]);
            Assert.Equal("1", r["TipoEntrada"]);
            Assert.Equal("0456", r["NumeroTarjeta"]);
            Assert.Matches("^[0-9]{6}$", r["CodigoAutorizacion"]);
            Assert.Matches("^[0-9]{4}-[0-9]{2}-[0-9]{2} [0-9]{2}:[0-9]{2}:[0-9]{2}$", r["Fecha"]);
            Assert.Contains("ABARROTES LA ESQUINA", impreso);
            Assert.Contains("GUADALAJARA, JALISCO, MEXICO CP 44100.", impreso);
            // The ticket must carry the same reference the command returned.
            Assert.Contains("Referencia: " + r["IdReferencia"], impreso);
            Assert.Contains("FIRMA ELECTRONICA", impreso);
        }

        [Fact]
        public void VentaConTarjetaDeclinadaImprimeLasEtiquetasEmv()
        {
            // Switches the pin-pad simulator to a card for which the sale comes back declined. The
            // finally block sends a bare TARJETA (the empty argument is trimmed away), which
            // restores the default card for later tests.
            Tickets.Tarjeta(Tickets.PinPad013, "4000000000000002 2812 CHIP PEREZ/LUIS");
            try
            {
                string impreso;
                var r = Venta("PS-D1", out impreso);
                // Resultado True with TransaccionExitosa False: the command ran, but the sale was
                // declined.
                Assert.Equal("True", r["Resultado"]);
                Assert.Equal("False", r["TransaccionExitosa"]);
                Assert.Equal("Declinada", r["MensajeDelEstatus"]);
                Assert.Contains("DECLINADA", impreso);
                // 9F02 is the EMV amount-authorised tag: the 80.00 sale appears as 8000 cents
                // padded to twelve digits, 000000008000.
                Assert.Contains("9F02  000000008000", impreso);
            }
            finally
            {
                Tickets.Tarjeta(Tickets.PinPad013, "");
            }
        }

        [Fact]
        public void CancelacionDeUnaVentaYNoDosVeces()
        {
            string impreso;
            var venta = Venta("PS-C1", out impreso);
            Dictionary<string, string> r = null;
            // The cancellation gets its own new reference and prints a ticket naming the original
            // one.
            impreso = Tickets.Imprime(() => r = Job("TelreZaCancelacion", "COM4", "T001", venta["IdReferencia"], "cajero1", "secreto", "1234567", Tickets.Impresora, Cnx));
            Assert.Equal("True", r["TransaccionExitosa"]);
            Assert.Equal("2", r["TipoTransaccion"]);
            Assert.NotEqual(venta["IdReferencia"], r["IdReferencia"]);
            Assert.Contains("Cancelacion", impreso);
            Assert.Contains("Referencia original : " + venta["IdReferencia"], impreso);
            // Run again on the same original reference, the cancellation must be refused. This
            // call is not wrapped in Imprime, so no ticket is awaited.
            r = Job("TelreZaCancelacion", "COM4", "T001", venta["IdReferencia"], "cajero1", "secreto", "1234567", Tickets.Impresora, Cnx);
            Assert.Equal("False", r["TransaccionExitosa"]);
            Assert.Equal("TRANSACCION YA CANCELADA", r["MensajeDelEstatus"]);
        }

        [Fact]
        public void ReimpresionBuscaLaVentaYLaVuelveAImprimir()
        {
            string impreso;
            var venta = Venta("PS-R1", out impreso);
            Dictionary<string, string> r = null;
            impreso = Tickets.Imprime(() => r = Job("TelreZaReimpresion", "COM4", "T001", venta["IdReferencia"], "cajero1", "secreto", "1234567", Tickets.Impresora, Cnx));
            Assert.Equal("True", r["Resultado"]);
            Assert.Equal(venta["IdReferencia"], r["IdReferencia"]);
            Assert.Equal(venta["CodigoAutorizacion"], r["CodigoAutorizacion"]);
            Assert.Equal("0456", r["NumeroTarjeta"]);
            Assert.Contains("REIMPRESION", impreso);
            // A reference that no sale has, run without waiting for a ticket.
            r = Job("TelreZaReimpresion", "COM4", "T001", "999999999999", "cajero1", "secreto", "1234567", Tickets.Impresora, Cnx);
            Assert.Equal("False", r["Resultado"]);
            Assert.Equal("REFERENCIA NO ENCONTRADA", r["mensaje"]);
        }

        [Fact]
        public void EjemploImprimeUnTicketDeMuestra()
        {
            // Inicio is called directly because only the printed sample is checked, not any result
            // fields.
            string impreso = Tickets.Imprime(() => Entorno.Inicio("TelreZaEjemplo", Tickets.Impresora, Cnx));
            Assert.Contains("TICKET DE EJEMPLO", impreso);
            Assert.Contains("ABARROTES LA ESQUINA", impreso);
        }

        [Fact]
        public void ValidaVigenciaRechazadaDevuelveFalseConElMensajeDelServicio()
        {
            var r = Job("TelreZaValidaVigencia", "cajero1");
            Assert.Equal("False", r["Resultado"]);
            Assert.Equal("La aplicacion 93 no tiene licencia vigente para el usuario cajero1", r["mensaje"]);
        }

        /// <summary>
        /// Runs abre on a new STA thread, as WinForms dialogs need, and hooks that thread's
        /// Application.Idle so llena runs once the form named forma is open and visible. The result
        /// comes back through the captured r. The test fails if the thread has not ended within 30
        /// s, for example when llena never closes the dialog.
        /// </summary>
        static T EnDialogo<T>(Func<T> abre, string forma, Action<Form> llena)
        {
            T r = default(T);
            var hilo = new Thread(() =>
            {
                EventHandler idle = null;
                idle = (s, e) =>
                {
                    // OpenForms is indexed by the form's Name, not its caption. The handler
                    // unhooks itself before calling llena, so llena runs only once.
                    var f = Application.OpenForms[forma];
                    if (f == null || !f.Visible) return;
                    Application.Idle -= idle;
                    llena(f);
                };
                // Registered before abre, since the line after abre runs only once abre has
                // returned.
                Application.Idle += idle;
                r = abre();
            });
            hilo.SetApartmentState(ApartmentState.STA);
            hilo.Start();
            Assert.True(hilo.Join(30000));
            return r;
        }

        [Fact]
        public void ValidaSerieTomaLaAfiliacionCapturada()
        {
            var p = new BanortePinPad();
            // ValidaSerie is passed as a method group, and the affiliation typed into the form is
            // expected in the idAfiliacion field.
            bool r = EnDialogo(p.ValidaSerie, "frmValida", f =>
            {
                f.Controls["txtAfiliacion"].Text = "7654321";
                ((Button)f.Controls["btnAceptar"]).PerformClick();
            });
            Assert.True(r);
            Assert.Equal("7654321", p.idAfiliacion);
        }

        [Fact]
        public void DatosTerminalNoAceptaSinTodosLosDatos()
        {
            var p = new BanortePinPad();
            // The first click, with only the user filled in, must leave frmLlaves open with its
            // message. The second click, with every field set, must close it and make
            // DatosTerminal return True.
            bool r = EnDialogo(p.DatosTerminal, "frmLlaves", f =>
            {
                f.Controls["txtUsuario"].Text = "cajero1";
                ((Button)f.Controls["btnAceptar"]).PerformClick();
                Assert.True(f.Visible);
                Assert.Equal("Capture todos los datos", f.Controls["lblMensaje"].Text);
                f.Controls["txtPassword"].Text = "secreto";
                f.Controls["txtTerminal"].Text = "T001";
                f.Controls["cmbPuerto"].Text = "COM4";
                ((Button)f.Controls["btnAceptar"]).PerformClick();
            });
            Assert.True(r);
            Assert.Equal("secreto", p.password);
            Assert.Equal("T001", p.noTerminal);
            Assert.Equal("COM4", p.puerto);
        }

        [Fact]
        public void PruebaBanorteArrancaYMuestraSuVentana()
        {
            // The built pruebaBanorte executable under bin/Debug/net48, started with mono.
            var exe = Path.Combine(Entorno.Raiz, "013_TelreZa", "src", "pruebaBanorte", "bin", "Debug", "net48", "pruebaBanorte.exe");
            using (var p = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false, RedirectStandardError = true }))
            {
                // A process still running after 4 s counts as a pass: it started and did not exit.
                // It is then killed.
                Assert.False(p.WaitForExit(4000));
                p.Kill();
            }
        }
    }
}
