/*
 * Each test runs one LordaTor command through Entorno.Inicio and compares its text output against
 * the seeded articles ART001 and ART002. The output is a header line, then one line per row with
 * fields separated by " | ".
 */
using Xunit;

namespace Pruebas
{
    // The branch-stock query of 017 from the start, through 001's running service and the lordator database.
    public class ExistenciaSucursalesPruebas
    {
        /// <summary>
        /// The ERP and the dependency connections both point at the same DSN.
        /// </summary>
        const string Erp = "DSN=LordaTor", Dp = "DSN=LordaTor";

        [Fact]
        public void BuscaElArticuloPorOdbc()
        {
            var salida = Entorno.Inicio("LordaTorBuscaArt", Erp, "ART001");

            Assert.Equal("COD1_ART | DES1_ART | COD_UND\nART001 | TORNILLO 1/4 | PZA\n", salida);
        }

        [Fact]
        public void BuscaElArticuloConMySqlData()
        {
            // The same lookup as above, made through a direct MySQL connection string on port 3307
            // instead of the ODBC DSN.
            var salida = Entorno.Inicio("LordaTorBuscaArt", "Data Source=127.0.0.1;Port=3307;Database=lordator;User Id=pos;Password=pos", "ART002");

            Assert.Equal("COD1_ART | DES1_ART | COD_UND\nART002 | TUERCA 1/4 | PZA\n", salida);
        }

        [Fact]
        public void ListaLasDependencias()
        {
            var salida = Entorno.Inicio("LordaTorDependencias", Erp, Dp);

            Assert.Contains("\nDRH | DIR. COMERCIAL HERMOSILLO | SONORA | 0\nDRV | DIR. COMERCIAL VERACRUZ | VERACRUZ | 0\n", salida);
            Assert.Contains("\nPS1 | EMPRESA DEMO FABRICA | UNICA | 1\n", salida);
        }

        [Fact]
        public void SolicitaLaExistenciaConLaDescripcionDelEstatus()
        {
            var salida = Entorno.Inicio("LordaTorSolicitud", Erp, Dp, "ART001");

            Assert.StartsWith("Mensaje: \n", salida);
            // DRH has no ART001, so its status text is Sin existencia and its warehouse list is
            // empty. DRV lists both its warehouses, joined by a comma, under its total.
            Assert.Contains("\nDRH | DIR. COMERCIAL HERMOSILLO | SONORA | 0 | Sin existencia | Almacen:  | 0.000\n", salida);
            Assert.Contains("\nDRV | DIR. COMERCIAL VERACRUZ | VERACRUZ | 0 | 1,253.250 | Almacen: VER1, VER2 | 0.000\n", salida);
        }

        [Fact]
        public void VerificaElEstatusYLaExistenciaPorAlmacen()
        {
            // The last argument picks the mode: 1 is used with ART001 and 2 with ART002. Both
            // modes give one line per warehouse.
            var estatus = Entorno.Inicio("LordaTorVerifica", Erp, Dp, "ART001", "1");
            var existencia = Entorno.Inicio("LordaTorVerifica", Erp, Dp, "ART002", "2");

            // DRV's two warehouse lines add up to its total: 3.000 + 1,250.250 = 1,253.250.
            Assert.Contains("\nDRV | DIR. COMERCIAL VERACRUZ | VERACRUZ | 0 | 1,253.250 | VER1 | 3.000\n"
                + "DRV | DIR. COMERCIAL VERACRUZ | VERACRUZ | 0 | 1,253.250 | VER2 | 1,250.250\n"
                + "PS1 | EMPRESA DEMO FABRICA | UNICA | 1 | 12.500 | MAT1 | 12.500\n", estatus);
            // DRH holds no ART001, so in this mode it gets no line at all.
            Assert.DoesNotContain("DRH", estatus);
            Assert.EndsWith("Cant\nDRH | DIR. COMERCIAL HERMOSILLO | SONORA | 0 | 7.000 | HMO1 | 7.000\n", existencia);
        }

        [Fact]
        public void DespliegaLaExistenciaPorDependencia()
        {
            var salida = Entorno.Inicio("LordaTorDespliegaGrid", Erp, Dp, "ART001");

            Assert.Contains("\nDRV | DIR. COMERCIAL VERACRUZ | VERACRUZ | 0 | 1,253.250 | VER1, VER2\n", salida);
            Assert.Contains("\nPS1 | EMPRESA DEMO FABRICA | UNICA | 1 | 12.500 | MAT1\n", salida);
        }

        [Fact]
        public void UnArticuloQueNoExisteDaElMensajeYNingunaFila()
        {
            Assert.Equal("COD1_ART | DES1_ART | COD_UND\n", Entorno.Inicio("LordaTorBuscaArt", Erp, "NOEXISTE"));
            // An unknown article gives only the header line, and the grid command also reports it
            // in its Mensaje line.
            Assert.Equal("Mensaje: No existe el artículo NOEXISTE\nCodSucursal | Nombre | Sede | Estatus | DescEstatus | Almacen\n",
                Entorno.Inicio("LordaTorDespliegaGrid", Erp, Dp, "NOEXISTE"));
        }
    }
}
