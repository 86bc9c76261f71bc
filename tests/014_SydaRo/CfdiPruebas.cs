/*
 * Checks CreaArchivoTxt, which turns a supplier's CFDI XML into the quoted, comma-separated import
 * file temp/CFDIP-<UUID>.txt under the given app folder, looking up the supplier, articles and
 * units in the sydaro database. Each test gets a new app folder with an empty temp subfolder.
 * Variante writes changed copies of cfdi-compra.xml to cause each failure. The command is run
 * either through Entorno.Inicio, reading its printed result, or directly on funciones, reading
 * mensaje and nombreArchivo.
 */
using System;
using System.IO;
using SydaRo;
using Xunit;

namespace Pruebas
{
    /// <summary>014_SydaRo: a supplier's CFDI to the import text file, against the sydaro catalogue
    /// that servicios.sh loads (014_SydaRo/db/sydaro.sql).</summary>
    public class CfdiPruebas
    {
        /// <summary>
        /// The header line expected for cfdi-compra.xml. Its UUID is the one in the output file
        /// name.
        /// </summary>
        const string Encabezado = "\"E\",\"I\",\"P001\",\"1001\",\"2023-05-10T10:05:12\",\"6F1C2A9E-3B4D-4E5F-8A7B-9C0D1E2F3A4B\",\"1\",\"1.0000\",\"PUE\"";
        static readonly string Datos = Path.Combine(Entorno.Raiz, "tests", "014_SydaRo");
        readonly string app = Entorno.CarpetaNueva();

        public CfdiPruebas() => Directory.CreateDirectory(Path.Combine(app, "temp"));

        /// <summary>
        /// The output file is named by the CFDI's UUID, so one invoice always maps to one file.
        /// </summary>
        string Salida(string uuid) => Path.Combine(app, "temp", "CFDIP-" + uuid + ".txt");

        /// <summary>cfdi-compra.xml with one text replaced.</summary>
        string Variante(string de, string a)
        {
            var xml = Path.Combine(app, "cfdi.xml");
            // Replace changes every match; if the text is not found, the copy is identical to the
            // original. It is written into the test's own folder.
            File.WriteAllText(xml, File.ReadAllText(Path.Combine(Datos, "cfdi-compra.xml")).Replace(de, a));
            return xml;
        }

        [Fact]
        public void UnaFacturaBuenaDaElEncabezadoYUnaLineaPorConcepto()
        {
            var salida = Entorno.Inicio("CreaArchivoTxt", "DSN=sydaro", app, Path.Combine(Datos, "cfdi-compra.xml"));

            Assert.StartsWith("True", salida);
            Assert.Contains("CFDIP-6F1C2A9E-3B4D-4E5F-8A7B-9C0D1E2F3A4B.txt", salida);
            Assert.Equal(new[]
            {
                Encabezado,
                "\"D\",\"ART001\",\"10\",\"PZA\",\"12.50\",\"16.000000\",\"\",\"L-778\",\"2024-12-31\"",
                "\"D\",\"ART002\",\"24\",\"PZA\",\"8.00\",\"0.000000\",\"\",\"\",\"1800-01-01\"",
                "\"D\",\"ART020\",\"2\",\"CJA\",\"200.00\",\"8.000000\",\"16.000000\",\"\",\"1800-01-01\"",
            }, File.ReadAllLines(Salida("6F1C2A9E-3B4D-4E5F-8A7B-9C0D1E2F3A4B")));
        }

        [Fact]
        public void LaMismaFacturaOtraVezDejaUnaSolaCopia()
        {
            var xml = Path.Combine(Datos, "cfdi-compra.xml");
            // A first run creates the file; the second run on the next line must still succeed.
            Entorno.Inicio("CreaArchivoTxt", "DSN=sydaro", app, xml);

            Assert.StartsWith("True", Entorno.Inicio("CreaArchivoTxt", "DSN=sydaro", app, xml));

            var lineas = File.ReadAllLines(Salida("6F1C2A9E-3B4D-4E5F-8A7B-9C0D1E2F3A4B"));
            // Four lines (a header and three concepts) after two runs show the second run replaces
            // the file and does not append to it.
            Assert.Equal(4, lineas.Length);
            Assert.Equal(Encabezado, lineas[0]);
        }

        [Fact]
        public void UnProveedorDesconocidoDaFalseConElMensajeYSinArchivo()
        {
            var salida = Entorno.Inicio("CreaArchivoTxt", "DSN=sydaro", app, Variante("Rfc=\"DIS010203AB1\"", "Rfc=\"XYZ010203AB1\""));

            Assert.StartsWith("False" + Environment.NewLine + "No existe el proveedor.", salida);
            // A failure leaves no file at all, not a partial one.
            Assert.Empty(Directory.GetFiles(Path.Combine(app, "temp")));
        }

        [Fact]
        public void UnaCaducidadCortaDaFalseSinArchivoNiNombre()
        {
            var f = new funciones();

            // A two-digit year in the expiry date is refused.
            Assert.False(f.CreaArchivoTxt("DSN=sydaro", app, Variante("Caducidad=\"31/12/2024\"", "Caducidad=\"31/12/24\"")));
            // On failure nombreArchivo stays empty.
            Assert.Equal("", f.nombreArchivo);
            Assert.Empty(Directory.GetFiles(Path.Combine(app, "temp")));
        }

        [Fact]
        public void SinCarpetaTempDaFalseConElMensaje()
        {
            // With no temp folder the write fails, and mensaje still names the file it tried to
            // create.
            Directory.Delete(Path.Combine(app, "temp"));
            var f = new funciones();

            Assert.False(f.CreaArchivoTxt("DSN=sydaro", app, Path.Combine(Datos, "cfdi-compra.xml")));
            Assert.Contains("CFDIP-6F1C2A9E-3B4D-4E5F-8A7B-9C0D1E2F3A4B.txt", f.mensaje);
            Assert.Equal("", f.nombreArchivo);
        }

        [Fact]
        public void UnaUnidadNoAsignadaAlArticuloSeNombraEnElMensaje()
        {
            var f = new funciones();

            Assert.False(f.CreaArchivoTxt("DSN=sydaro", app, Variante("NoIdentificacion=\"ART001\" Cantidad=\"10\" ClaveUnidad=\"H87\"", "NoIdentificacion=\"ART010\" Cantidad=\"10\" ClaveUnidad=\"XBX\"")));
            Assert.Equal("El artículo ART010 no tiene asignada la unidad XBX.", f.mensaje);
        }

        [Fact]
        public void VariosArticulosConLaMismaClaveSeEligenEnElBuscador()
        {
            var f = new funciones();
            var hecho = false;
            // Run on its own STA thread, since two articles share one code and the call shows
            // frmBusqueda and waits for a choice.
            var hilo = Ventanas.Corre(() => hecho = f.CreaArchivoTxt("DSN=sydaro", app, Path.Combine(Datos, "cfdi-dos-articulos.xml")));

            // Choosing the ART011 row lets the blocked call go on.
            Ventanas.DobleClic(Ventanas.Abierta<frmBusqueda>(), "dGridV", "ART011");

            // Join with a 30 s limit, so a picker that never closes fails the test instead of
            // hanging it.
            Assert.True(hilo.Join(30000));
            Assert.True(hecho, f.mensaje);
            // Index 2 is the second concept line, the one resolved through the picker.
            Assert.Equal("\"D\",\"ART011\",\"12\",\"PZA\",\"18.00\",\"16.000000\",\"\",\"\",\"1800-01-01\"",
                File.ReadAllLines(Salida("0A9B8C7D-6E5F-4A3B-2C1D-0E9F8A7B6C5D"))[2]);
        }
    }
}
