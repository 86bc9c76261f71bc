/*
 * Tests 019's clsBaseDatos queries, both through Entorno.Inicio and in-process with Globales
 * pointed at the same DSN. Also drives the search dialog FrmBusqueda from the test thread through
 * Ventanas.
 */
using System.Data.Odbc;
using System.Linq;
using PS_FacturarServicios.BaseDatos;
using PS_VariablesGlobales;
using Xunit;

namespace Pruebas
{
    /// <summary>019_PSFacturarServiciosBaseDatos against MariaDB (DSN ps_facturarservicios).</summary>
    public class BaseDatosPruebas
    {
        const string Cnx = "DSN=ps_facturarservicios";

        /// <summary>
        /// xUnit builds a new instance for each test, so this resets both tables to two known rows
        /// apiece before every test, e.g. SRV01 priced at 850.
        /// </summary>
        public BaseDatosPruebas()
        {
            using (var cnn = new OdbcConnection(Cnx))
            {
                cnn.Open();
                foreach (var s in new[] { "DELETE FROM tblCatArticulos", "DELETE FROM tblCatClientes",
                    "INSERT INTO tblCatArticulos VALUES ('SRV01','Mantenimiento',850),('SRV02','Instalación',1200)",
                    "INSERT INTO tblCatClientes VALUES ('C001','Hotel Plaza','HPL010101AA1'),('C002','Restaurante El Faro','REF020202BB2')" })
                    using (var cmd = new OdbcCommand(s, cnn)) cmd.ExecuteNonQuery();
            }
            // In-process calls such as new clsBaseDatos().sBusca use these globals. The 0 matches
            // the "0" passed to Inicio as the handler argument.
            Globales.sCadenaDeConexionBD = Cnx;
            Globales.bytManejadorBD = 0;
        }

        [Fact]
        public void DtBuscaDevuelveLasFilas()
        {
            var salida = Entorno.Inicio("ServiciosDtBusca", Cnx, "0", "SELECT COD1_ART, DES1_ART FROM tblCatArticulos ORDER BY COD1_ART");

            // Carriage returns are removed and only lines containing a | are kept, leaving one
            // line per row.
            Assert.Equal(new[] { "SRV01|Mantenimiento", "SRV02|Instalación" }, salida.Replace("\r", "").Split('\n').Where(l => l.Contains("|")));
        }

        [Fact]
        public void SBuscaDevuelveElValorOVacioSinFila()
        {
            var salida = Entorno.Inicio("ServiciosSBusca", Cnx, "0", "SELECT NOM_CLI FROM tblCatClientes WHERE COD_CLI='C002'");

            Assert.StartsWith("Restaurante El Faro" + System.Environment.NewLine, salida);
            // A query that matches no row gives an empty string, not null.
            Assert.Equal("", new clsBaseDatos().sBusca("SELECT NOM_CLI FROM tblCatClientes WHERE COD_CLI='C999'"));
        }

        [Fact]
        public void EjecutaCorreLaSentencia()
        {
            Assert.StartsWith("Sentencia ejecutada.", Entorno.Inicio("ServiciosEjecuta", Cnx, "0", "UPDATE tblCatArticulos SET PRE1_ART=900 WHERE COD1_ART='SRV01'"));

            // The updated price comes back with two decimals, 900.00.
            Assert.Equal("900.00", new clsBaseDatos().sBusca("SELECT PRE1_ART FROM tblCatArticulos WHERE COD1_ART='SRV01'"));
        }

        [Fact]
        public void SCuadroBuscaDevuelveLoElegidoYVacioAlCerrarSinElegir()
        {
            string elegido = null;
            // sCuadroBusca does not return while its dialog is shown, so it runs on its own STA
            // thread and its result leaves through the captured elegido.
            var hilo = Ventanas.Corre(() => elegido = new clsBaseDatos().sCuadroBusca("SELECT COD_CLI, NOM_CLI FROM tblCatClientes", clsBaseDatos.TablaBusqueda.clientes));
            // Double-clicking the row whose first cell is C002 chooses that row and lets the call
            // return.
            Ventanas.DobleClic(Ventanas.Abierta<FrmBusqueda>(), "dGridV", "C002");
            Assert.True(hilo.Join(30000));
            Assert.Equal("C002", elegido);

            hilo = Ventanas.Corre(() => elegido = new clsBaseDatos().sCuadroBusca("SELECT COD1_ART, DES1_ART FROM tblCatArticulos", clsBaseDatos.TablaBusqueda.articulos));
            // Closing the dialog without choosing, once its rows are loaded, makes sCuadroBusca
            // return an empty string. The title returned here shows which table was searched.
            var titulo = Ventanas.Cierra(Ventanas.Abierta<FrmBusqueda>(), "dGridV");
            Assert.True(hilo.Join(30000));

            Assert.Equal("SELECCIONAR ARTÍCULO", titulo);
            Assert.Equal("", elegido);
        }
    }
}
