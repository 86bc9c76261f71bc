/*
 * Tests the pedimentos program from its start. xUnit makes a new instance for each test, so the
 * constructor reseeds tblComprasEnc and tblcostos and a new Conductor runs the program in its own
 * AppDomain. Dispose closes the program. Each test connects through the dialog, clicks the form's
 * buttons and then checks the grid, the counters, the message boxes and the database.
 */
using System;
using System.Data.Odbc;
using Xunit;

namespace Pruebas
{
    /// <summary>026_PSPedimentos from its start (PedimentoForm, its connection dialog and its buttons)
    /// against MariaDB (DSN ps_pedimentos) and the BrireTro stand-in.</summary>
    public class PedimentosPruebas : IDisposable
    {
        /// <summary>
        /// Bueno1 and Bueno2 are the numbers the tests expect to validate, Malo one expected to
        /// fail, and Corregido its corrected form.
        /// </summary>
        const string Bueno1 = "23  47  3420  3001234", Bueno2 = "23  24  1627  3000871";
        const string Malo = "23  47  3420  4001235", Corregido = "23  47  3420  3001235";
        /// <summary>
        /// This field is created again for every test instance, so no program state carries over
        /// between tests.
        /// </summary>
        readonly Conductor programa = Conductor.Crea();

        public PedimentosPruebas()
        {
            // Folios C1 to C3 have a number and cost lines; C4's number is empty and C5 has no
            // cost lines, and neither appears in the grid.
            Sql("DELETE FROM tblComprasEnc");
            Sql("DELETE FROM tblcostos");
            Sql("INSERT INTO tblComprasEnc VALUES ('C1',?),('C2',?),('C3',?),('C4',''),('C5',?)", Bueno1, Bueno2, Malo, Bueno1);
            // C1 has two cost lines, which is why the movement test expects a count of 2.
            Sql("INSERT INTO tblcostos (REF_MOV, COD1_ART) VALUES ('C1','A1'),('C1','A2'),('C2','A1'),('C3','A3'),('C4','A1')");
        }

        public void Dispose() => programa.Cierra();

        /// <summary>Runs a statement with its values as parameters; gives its first value.</summary>
        static object Sql(string sentencia, params object[] valores)
        {
            using (var cnn = new OdbcConnection("DSN=ps_pedimentos"))
            using (var cmd = new OdbcCommand(sentencia, cnn))
            {
                foreach (var v in valores) cmd.Parameters.AddWithValue("?", v);
                cnn.Open();
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// A null result becomes an empty string through Convert.ToString.
        /// </summary>
        static string Valor(string sentencia, params object[] valores) => Convert.ToString(Sql(sentencia, valores));

        [Fact]
        public void AceptarConectaConElDsnEscritoYCierraElDialogo()
        {
            programa.Inicia("ps_pedimentos");

            Assert.Empty(programa.Mensajes());
        }

        [Fact]
        public void UnDsnQueNoExisteAvisaYElDialogoSigueAbierto()
        {
            // The first DSN fails and shows one warning, and the still-open dialog then accepts
            // the second DSN.
            programa.Inicia("no_existe", "ps_pedimentos");

            Assert.Equal(new[] { "Verifique la conexión." }, programa.Mensajes());
        }

        [Fact]
        public void MostrarPedimentosPintaCadaFolioSegunElServicioYCuenta()
        {
            programa.Inicia("ps_pedimentos");

            programa.Pulsa("button1");

            // Each row is folio|number|row colour: green for valid, red for invalid.
            Assert.Equal(new[] { "C1|" + Bueno1 + "|Green", "C2|" + Bueno2 + "|Green", "C3|" + Malo + "|Red" }, programa.Filas());
            Assert.Equal("Total: 3, Validos: 2, No Validos: 1", programa.Contadores());
        }

        [Fact]
        public void VolverAValidarGuardaElNumeroCorregidoYDejaRojoElQueSigueMal()
        {
            // C2 starts with a number that is stored in the database, and the still-invalid number
            // typed over it must not replace it.
            Sql("UPDATE tblComprasEnc SET PED_IMP='23  24  16A7  3000871' WHERE FOL_DOC='C2'");
            programa.Inicia("ps_pedimentos");
            programa.Pulsa("button1");

            programa.Escribe("C2", "23  24  16B7  3000871");
            programa.Escribe("C3", Corregido);
            programa.Pulsa("button2");

            Assert.Equal(new[] { "C1|" + Bueno1 + "|Green", "C2|23  24  16B7  3000871|Red", "C3|" + Corregido + "|Green" }, programa.Filas());
            Assert.Equal("Total: 3, Validos: 2, No Validos: 1", programa.Contadores());
            Assert.Equal(Corregido, Valor("SELECT PED_IMP FROM tblComprasEnc WHERE FOL_DOC='C3'"));
            Assert.Equal("23  24  16A7  3000871", Valor("SELECT PED_IMP FROM tblComprasEnc WHERE FOL_DOC='C2'"));
        }

        [Fact]
        public void UnPedimentoCortoQuedaRojoYLosDemasSeVuelvenAValidar()
        {
            Sql("UPDATE tblComprasEnc SET PED_IMP=? WHERE FOL_DOC='C2'", Malo);
            programa.Inicia("ps_pedimentos");
            programa.Pulsa("button1");

            // A number this short stays red without stopping C3's corrected number from validating
            // and turning green.
            programa.Escribe("C2", "23  47");
            programa.Escribe("C3", Corregido);
            programa.Pulsa("button2");

            Assert.Equal(new[] { "C1|" + Bueno1 + "|Green", "C2|23  47|Red", "C3|" + Corregido + "|Green" }, programa.Filas());
            Assert.Equal("Total: 3, Validos: 2, No Validos: 1", programa.Contadores());
        }

        [Fact]
        public void RealizarMovimientoPoneElPedimentoEnLosCostosDeLosFoliosValidos()
        {
            programa.Inicia("ps_pedimentos");
            programa.Pulsa("button1");

            // Only the valid folios C1 and C2 get their number written to their cost lines; C3's
            // stays empty.
            programa.Pulsa("button3");

            Assert.Equal(new[] { "Proceso finalizado." }, programa.Mensajes());
            Assert.Equal("2", Valor("SELECT COUNT(*) FROM tblcostos WHERE REF_MOV='C1' AND NUM_PEDIM=?", Bueno1));
            Assert.Equal(Bueno2, Valor("SELECT NUM_PEDIM FROM tblcostos WHERE REF_MOV='C2'"));
            Assert.Equal("", Valor("SELECT NUM_PEDIM FROM tblcostos WHERE REF_MOV='C3'"));
        }
    }
}
