/*
 * Tests the service-payment jobs of 024 through Inicio on the JalbeVia DSN, with the carriers
 * login cajero1/pds123 or the wrong key "otra". Output is compared exactly. A table prints as a
 * header line and then rows, with columns joined by " | ", and a single value prints followed by a
 * newline. Valor runs SQL directly with positional parameters, to prepare tblEmpresasSE and to
 * read back what the jobs stored. The test that adds a constraint removes it in a finally block.
 */
using System;
using System.Data.Odbc;
using Xunit;

namespace Pruebas
{
    // 024's jobs from the start, on the jalbevia database and the carriers stand-in (user cajero1, key pds123).
    public class PagoServiciosPruebas
    {
        const string Dsn = "DSN=JalbeVia";

        /// <summary>
        /// Each value is added as a '?' parameter in order; the result is the first column of the
        /// first row.
        /// </summary>
        static object Valor(string sql, params object[] valores)
        {
            using (var c = new OdbcConnection(Dsn))
            {
                c.Open();
                var cmd = new OdbcCommand(sql, c);
                foreach (var v in valores) cmd.Parameters.AddWithValue("?", v);
                return cmd.ExecuteScalar();
            }
        }

        [Fact]
        public void ConectaYReconoceLaBaseDeDatosGlobal()
        {
            // The output is not trimmed, so the exact "True\n" must match; a DSN for a different
            // database gives "False".
            Assert.Equal("True\n", Entorno.Inicio("JalbeViaConecta", Dsn));
            Assert.Equal("False\n", Entorno.Inicio("JalbeViaConecta", "DSN=ACService"));
        }

        [Fact]
        public void LlenaLasEmpresasDelServicio()
        {
            var salida = Entorno.Inicio("JalbeViaInsertaCarriers", Dsn, "cajero1", "pds123");

            // A count of 4 confirms that all four listed carriers were stored.
            Assert.Equal("True\nCOD_SERV | DES_SERV\n10 | TELCEL\n12 | MOVISTAR\n15 | CFE\n20 | TELMEX\n", salida);
            Assert.Equal(4L, Convert.ToInt64(Valor("SELECT COUNT(*) FROM tblEmpresasSE")));
        }

        [Fact]
        public void SoloLosCarriersActivos()
        {
            // Only carriers 10 and 20 out of the four are listed as active.
            Assert.Equal("IdCarrier | Nombre\n10 | TELCEL\n20 | TELMEX\n", Entorno.Inicio("JalbeViaCarriersServicio", Dsn, "cajero1", "pds123"));
        }

        [Fact]
        public void ConClaveEquivocadaNoHayCarriersYLaTablaQuedaIgual()
        {
            // Filling the table first means the later count of 4 shows the failed call left it
            // unchanged.
            Entorno.Inicio("JalbeViaInsertaCarriers", Dsn, "cajero1", "pds123");

            var inserta = Entorno.Inicio("JalbeViaInsertaCarriers", Dsn, "cajero1", "otra");
            var activos = Entorno.Inicio("JalbeViaCarriersServicio", Dsn, "cajero1", "otra");

            Assert.StartsWith("Aviso: No se pueden obtener carriers, inténtelo de nuevo.\nFalse\n", inserta);
            Assert.Equal(4L, Convert.ToInt64(Valor("SELECT COUNT(*) FROM tblEmpresasSE")));
            Assert.StartsWith("Aviso: No es posible obtener carriers.", activos);
            Assert.Contains("Usuario o clave incorrectos", activos);
            // After the error text, the output ends with an empty line.
            Assert.EndsWith("\n\n", activos);
        }

        [Fact]
        public void SiLaInsercionFallaLaTablaQuedaComoEstaba()
        {
            // The table is reset to a single row '99', and a check constraint is added that
            // rejects code '15', so inserting that carrier fails partway through.
            Valor("DELETE FROM tblEmpresasSE");
            Valor("INSERT INTO tblEmpresasSE VALUES ('99', 'OTRA')");
            Valor("ALTER TABLE tblEmpresasSE ADD CONSTRAINT sin_cfe CHECK (COD_SERV <> '15')");
            try
            {
                Assert.StartsWith("Aviso: No se pueden obtener carriers, inténtelo de nuevo.\nFalse\n", Entorno.Inicio("JalbeViaInsertaCarriers", Dsn, "cajero1", "pds123"));
                // Only "99" remains, so neither the clearing of the table nor the carriers
                // inserted before the failure were kept.
                Assert.Equal("99", Valor("SELECT GROUP_CONCAT(COD_SERV) FROM tblEmpresasSE"));
            }
            finally
            {
                // The constraint is dropped even if an assertion failed, so later tests can insert
                // '15' again.
                Valor("ALTER TABLE tblEmpresasSE DROP CONSTRAINT sin_cfe");
            }
        }

        [Fact]
        public void GuardaElFolioYLuegoSuResultado()
        {
            // "F" plus ten hex characters from a new GUID gives each run its own folio.
            string folio = "F" + Guid.NewGuid().ToString("N").Substring(0, 10);

            // The first job echoes the folio and stores an amount of 0.
            Assert.Equal(folio + "\n", Entorno.Inicio("JalbeViaGurdaFolio", Dsn, folio, "2024-05-02 10:15:00"));
            Assert.Equal(0m, Convert.ToDecimal(Valor("SELECT IMPOR_PAGO FROM tblPagoServicios WHERE FOL_SERV=?", folio)));

            // Arguments after the date are reference, two codes, amount, and two more values; they
            // are echoed joined by " | ", and the amount replaces the 0.
            var salida = Entorno.Inicio("JalbeViaGurdaFolioResto", Dsn, folio, "2024-05-02 10:15:00", "REF-778", "2", "1", "350.50", "20", "7.25");

            Assert.EndsWith(" | REF-778 | 2 | 1 | 350.50 | 20 | 7.25\n", salida);
            Assert.Equal(350.50m, Convert.ToDecimal(Valor("SELECT IMPOR_PAGO FROM tblPagoServicios WHERE FOL_SERV=?", folio)));
        }

        [Fact]
        public void BuscaElFolio()
        {
            string folio = "F" + Guid.NewGuid().ToString("N").Substring(0, 10);
            Entorno.Inicio("JalbeViaGurdaFolio", Dsn, folio, "2024-05-03 09:00:00");

            Assert.Equal(folio + "\n", Entorno.Inicio("JalbeViaBuscaFolio", Dsn, folio));
            // A folio that is not found prints only a newline.
            Assert.Equal("\n", Entorno.Inicio("JalbeViaBuscaFolio", Dsn, "NO-EXISTE"));
        }

        [Fact]
        public void BuscaElUsuario()
        {
            Assert.Equal("MARIA LOPEZ\n", Entorno.Inicio("JalbeViaBuscaUsuario", Dsn, "CAJ01"));
        }

        [Fact]
        public void ElIvaYLaSucursal()
        {
            // The IVA is printed with two decimals.
            Assert.Equal("16.00\n", Entorno.Inicio("JalbeViaBuscaIVA", Dsn));
            Assert.Equal("SUC01\n", Entorno.Inicio("JalbeViaSucursal", Dsn));
        }

        [Fact]
        public void LosDatosDeLaCaja()
        {
            Assert.Equal("COD_CAJ | DES_CAJ | COD_SUCU\n2 | CAJA EXPRESS | SUC01\n", Entorno.Inicio("JalbeViaDatosCaja", Dsn, "2"));
        }

        [Fact]
        public void LosDatosDeLaEmpresaConLosNombresDeCiudadEstadoYPais()
        {
            // The city, state and country codes are printed as names.
            Assert.Equal("COD_EMPRESA | NOM_EMPRESA | COD_CD | COD_EDO | COD_PAIS\n1 | COMERCIAL DEL NORTE | HERMOSILLO | SONORA | MEXICO\n",
                Entorno.Inicio("JalbeViaDatosEmpresa", Dsn));
        }
    }
}
