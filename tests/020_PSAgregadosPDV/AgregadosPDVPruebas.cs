/*
 * Tests the 020 database and INI helpers by running each Inicio command through Entorno.Inicio,
 * which starts Inicio.exe under mono with every argument quoted and returns its standard output
 * followed by its standard error. Lineas then splits that text into lines. Tests that write to
 * tblComercios use a random key and delete the row once their checks pass. The other tests rely on
 * fixed rows already in the PSAgregadosPDV and Delfin databases.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Pruebas
{
    /// <summary>020's helpers through the Inicio commands, on the PSAgregadosPDV and Delfin DSNs.</summary>
    public class AgregadosPDVPruebas
    {
        const string Bd = "DSN=PSAgregadosPDV";

        /// <summary>
        /// Dropping every '\r' makes Windows and Unix line endings split the same way, and TrimEnd
        /// removes the final newline so there is no empty last element; "True\r\nmsg\r\n" becomes
        /// ["True", "msg"].
        /// </summary>
        static string[] Lineas(string salida)
        {
            return salida.Replace("\r", "").TrimEnd('\n').Split('\n');
        }

        [Fact]
        public void TestConexionDiceSiLaBaseResponde()
        {
            Assert.Equal("S", Entorno.Inicio("AgregadosTestConexion", Bd).Trim());
            // A DSN that cannot connect gives "N" instead of an exception.
            Assert.Equal("N", Entorno.Inicio("AgregadosTestConexion", "DSN=Paquetes012Caida").Trim());
        }

        [Fact]
        public void EjecutaGrabaYStringValorLee()
        {
            // Next(1000, 1000000) gives a key from 1000 to 999999, clear of the seeded rows 1 and
            // 2.
            var clave = new Random().Next(1000, 1000000).ToString();
            // The command's first output line is its success flag.
            var salida = Lineas(Entorno.Inicio("AgregadosEjecuta", Bd, "INSERT INTO tblComercios VALUES (" + clave + ", 'Sucursal " + clave + "')"));
            Assert.Equal("True", salida[0]);

            Assert.Equal("Sucursal " + clave, Entorno.Inicio("AgregadosStringValor", Bd, "SELECT NOM_COM FROM tblComercios WHERE NUM_EMP = " + clave).Trim());
            Entorno.Inicio("AgregadosEjecuta", Bd, "DELETE FROM tblComercios WHERE NUM_EMP = " + clave);
        }

        [Fact]
        public void EjecutaConErrorDevuelveFalseYElMensaje()
        {
            // On failure the flag is "False" and the second line carries the database error, which
            // names the missing table.
            var salida = Lineas(Entorno.Inicio("AgregadosEjecuta", Bd, "INSERT INTO tblNoExiste VALUES (1)"));
            Assert.Equal("False", salida[0]);
            Assert.Contains("tblNoExiste", salida[1]);
        }

        [Fact]
        public void Ejecuta1CorreVariasSentenciasEnUnaConexion()
        {
            var clave = new Random().Next(1000, 1000000).ToString();
            // Each statement is a separate argument, and each prints one line starting with
            // "True". The user variable @x in the last statement only works if all three
            // statements share one connection.
            var salida = Lineas(Entorno.Inicio("AgregadosEjecuta1", Bd,
                "INSERT INTO tblComercios VALUES (" + clave + ", 'A')",
                "UPDATE tblComercios SET NOM_COM = 'B' WHERE NUM_EMP = " + clave,
                "SELECT NOM_COM INTO @x FROM tblComercios WHERE NUM_EMP = " + clave));
            Assert.All(salida, l => Assert.StartsWith("True", l));
            // Reading back "B" shows that the UPDATE in the batch took effect.
            Assert.Equal("B", Entorno.Inicio("AgregadosStringValor", Bd, "SELECT NOM_COM FROM tblComercios WHERE NUM_EMP = " + clave).Trim());
            Entorno.Inicio("AgregadosEjecuta", Bd, "DELETE FROM tblComercios WHERE NUM_EMP = " + clave);
        }

        [Fact]
        public void DatatableBDDevuelveLasFilas()
        {
            // Each row prints as one line with its columns separated by tabs.
            var salida = Lineas(Entorno.Inicio("AgregadosDatatableBD", Bd, "SELECT NUM_EMP, NOM_COM FROM tblComercios WHERE NUM_EMP <= 2 ORDER BY NUM_EMP"));
            Assert.Equal(new[] { "1\tSucursal Centro", "2\tSucursal Norte" }, salida);
        }

        [Fact]
        public void ConexionBDCambiaLaBaseDeLasConsultas()
        {
            // The first DSN is the starting connection and the second is the one switched to, so
            // SELECT DATABASE() must name Delfin's database.
            Assert.Equal("delfin", Entorno.Inicio("AgregadosConexionBD", Bd, "DSN=Delfin", "SELECT DATABASE()").Trim());
        }

        [Fact]
        public void LeeElCatalogoDelfin()
        {
            // No DSN is passed: the command itself queries the Delfin catalog.
            var salida = Lineas(Entorno.Inicio("AgregadosDelfin", "SELECT NUM_EMP, NOM_EMP FROM tblEmpresas WHERE MOTORDEDATOS <> 2 ORDER BY NUM_EMP"));
            Assert.Equal(new[] { "1\tRestaurante Centro", "2\tRestaurante Playa" }, salida);
        }

        [Fact]
        public void ObtieneDatoOLESinCoincidenciaNoRepiteElDatoAnterior()
        {
            // Keys 1 and 99 are looked up in turn, and each line is the key, a tab, then the value
            // found. Key 99 has no match, so its value must be empty and not carry over
            // "Restaurante Centro".
            var salida = Lineas(Entorno.Inicio("AgregadosObtieneDatoOLE", "NOM_EMP", "tblEmpresas", "NUM_EMP", "1", "99"));
            Assert.Equal(new[] { "1\tRestaurante Centro", "99\t" }, salida);
        }

        [Fact]
        public void LeerArchivoINIDevuelveElValorOError()
        {
            var carpeta = Entorno.CarpetaNueva();
            // The key is written with spaces around '=', and the value still comes back as "2"; a
            // key that is missing gives "(error)".
            File.WriteAllText(Path.Combine(carpeta, "DELFIN.INI"), "[VARIOS]\r\nEMPRESA = 2\r\n");

            Assert.Equal("2", Entorno.Inicio("AgregadosLeerArchivoINI", "VARIOS", "EMPRESA", carpeta).Trim());
            Assert.Equal("(error)", Entorno.Inicio("AgregadosLeerArchivoINI", "VARIOS", "CAJA", carpeta).Trim());
        }

        [Fact]
        public void LlenaComboMuestraComerciosPorEmpresa()
        {
            // Only the items' lines: Mono's X11 driver may add a warning of its own on stderr.
            var salida = Lineas(Entorno.Inicio("AgregadosLlenaCombo", Bd, "SELECT NUM_EMP, NOM_COM FROM tblComercios WHERE NUM_EMP <= 2 ORDER BY NUM_EMP"));
            // Only lines containing a tab are item lines; any other stderr text is filtered out.
            Assert.Equal(new[] { "1\tSucursal Centro", "2\tSucursal Norte" }, salida.Where(l => l.Contains("\t")));
        }
    }
}
