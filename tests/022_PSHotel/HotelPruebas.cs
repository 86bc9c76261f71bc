/*
 * Tests the hotel room-charge commands of 022 through Inicio, passing Ruta as the database path.
 * The first output line of most commands is a status code, and the following lines are the result.
 * Cuenta reads one column of a CUENTA row straight over ODBC, so a test can check what Grabar
 * stored. One test calls PSVentana.Grabar in-process under the es-MX culture to check the stored
 * hour format.
 */
using System;
using System.Data.Odbc;
using System.Globalization;
using System.Threading;
using PS_Hotel;
using Xunit;

namespace Pruebas
{
    /// <summary>022 against the hotel database PSHotel.mdb (DSN PSHotel, 022_PSHotel/db/pshotel.sql).</summary>
    public class HotelPruebas
    {
        /// <summary>
        /// Every command receives this path, and a successful charge echoes it as its last field.
        /// </summary>
        const string Ruta = @"C:\Hotel\PSHotel.mdb";

        static string[] Lineas(string salida)
        {
            // Unlike a TrimEnd, Trim also drops any leading newlines before splitting.
            return salida.Replace("\r", "").Trim('\n').Split('\n');
        }

        /// <summary>
        /// The column name is inserted into the SQL text, while the ticket goes in as the
        /// positional '?' parameter; the result is the first column of the first matching row.
        /// </summary>
        static object Cuenta(string columna, double tiket)
        {
            using (var c = new OdbcConnection("DSN=PSHotel"))
            {
                c.Open();
                var cmd = new OdbcCommand("SELECT " + columna + " FROM CUENTA WHERE tiket = ?", c);
                cmd.Parameters.Add(new OdbcParameter { Value = tiket });
                return cmd.ExecuteScalar();
            }
        }

        [Fact]
        public void CargaAUnaHabitacionConHuesped()
        {
            // Arguments are amount, room and article; status 0 means the charge was accepted.
            var salida = Lineas(Entorno.Inicio("Hotel", Ruta, "150.5", "101", "REST01"));
            Assert.Equal("0", salida[0]);
            // The amount is echoed with two decimals: 150.5 becomes "150.50".
            Assert.Equal("101|REST01|150.50|Cargo aceptado|" + Ruta, salida[1]);
        }

        [Fact]
        public void RechazaSinHuespedPorEstadoOPorPlanDeComidas()
        {
            // Room 102 gives status 1 and room 103 gives status 2.
            Assert.Equal("1", Lineas(Entorno.Inicio("Hotel", Ruta, "10", "102", "REST01"))[0]);
            Assert.Equal("2", Lineas(Entorno.Inicio("Hotel", Ruta, "10", "103", "REST01"))[0]);
            // 104's meal plan grants no extras (modo 0).
            Assert.Equal("2", Lineas(Entorno.Inicio("Hotel", Ruta, "10", "104", "REST01"))[0]);
        }

        [Fact]
        public void LaVentanaRechazaUnaHabitacionQueNoEsNumero()
        {
            // A non-numeric room prints the prompt, status -1 and a line of five empty fields.
            Assert.Equal(new[] { "Capture el número de habitación.", "-1", "||||" }, Lineas(Entorno.Inicio("Hotel", Ruta, "10", "abc", "REST01")));
        }

        [Fact]
        public void BusquedaDevuelveLaHabitacionElegidaOVacio()
        {
            // The chosen room comes back in brackets; with no room argument the result is "[]".
            Assert.Equal("[104]", Lineas(Entorno.Inicio("HotelBusqueda", Ruta, "104"))[0]);
            Assert.StartsWith("[]", Entorno.Inicio("HotelBusqueda", Ruta).Trim());
        }

        [Fact]
        public void GrabarAsientaElCargoConElTicketDelFolio()
        {
            var numero = new Random().Next(100000, 999999);
            // The CUENTA row is later found by tiket = numero, so the number after "CAJA1-" in the
            // folio is what becomes the ticket.
            var salida = Entorno.Inicio("HotelGrabar", Ruta, "101", "CAJA1-" + numero, "150.5", "24.08", "3", "JUANITO",
                "Consumo restaurante con nombre muy largo", "2").Trim();

            // "[]" means the command reported no error.
            Assert.Equal("[]", salida);
            Assert.Equal("101", Cuenta("HABITACION", numero).ToString());
            // The operator is stored as its first two characters: "JUANITO" becomes "JU".
            Assert.Equal("JU", Cuenta("operador", numero));
            // The description is cut to 30 characters, which ends at "nombre".
            Assert.Equal("Consumo restaurante con nombre", Cuenta("nombre", numero));
            Assert.Equal(DateTime.Today, Convert.ToDateTime(Cuenta("Fecha", numero)));
            Assert.Equal("P", Cuenta("flag", numero));
        }

        [Fact]
        public void GrabarGuardaLaHoraEn24Horas()
        {
            var antes = Thread.CurrentThread.CurrentCulture;
            // es-MX is set so the test shows the hour is saved as HH:mm whatever the culture; the
            // finally restores the thread's culture for other tests.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("es-MX");
            try
            {
                var numero = new Random().Next(100000, 999999);
                var hora = DateTime.Now;
                // Grabar returns an empty string on success.
                Assert.Equal("", new PSVentana().Grabar(101, "T" + numero, 1, 0, 1, "AB", "Cafe", Ruta, 1));
                var guardada = (string)Cuenta("hora", numero);
                // The next minute is also accepted because the clock may roll over between reading
                // hora and saving.
                Assert.Contains(guardada, new[] { hora.ToString("HH:mm"), hora.AddMinutes(1).ToString("HH:mm") });
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = antes;
            }
        }

        [Fact]
        public void ExisteArticuloBuscaEnElCatalogo()
        {
            // The first line is the status code and the second is whether the article exists.
            Assert.Equal(new[] { "0", "True" }, Lineas(Entorno.Inicio("HotelExisteArticulo", Ruta, "101", "REST01")));
            Assert.Equal(new[] { "0", "False" }, Lineas(Entorno.Inicio("HotelExisteArticulo", Ruta, "101", "NOEXISTE")));
        }

        [Fact]
        public void ExisteHabitacionBuscaLaHabitacionEnElCatalogo()
        {
            Assert.Equal(new[] { "1", "True" }, Lineas(Entorno.Inicio("HotelExisteHabitacion", Ruta, "102")));
            Assert.Equal(new[] { "1", "False" }, Lineas(Entorno.Inicio("HotelExisteHabitacion", Ruta, "999")));
        }
    }
}
