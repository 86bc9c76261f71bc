/*
 * Tests the PS_Costos costing against the ps_costos database. Before each test the constructor
 * empties five tables and records the three movements E1, E2 and SAL-001. Entrada adds an entry
 * layer of ART001 in warehouse A1, and Salida adds an exit row of folio SAL-001. Each test then
 * runs one costing routine, through Entorno.Inicio or Costos directly, and compares the tables
 * through Filas.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Globalization;
using System.Linq;
using PS_Costos;
using Xunit;

namespace Pruebas
{
    /// <summary>015_PSCostos against MariaDB (DSN ps_costos): article ART001 in warehouse A1, entry
    /// layers E1 (10 at 10, earlier) and E2 (10 at 12), exits of folio SAL-001.</summary>
    public class CostosPruebas
    {
        const string Cnx = "DSN=ps_costos";

        public CostosPruebas()
        {
            // xUnit runs this before every test, and all tests share one database, so each starts
            // from these rows alone.
            Sql("DELETE FROM tblCostos", "DELETE FROM tblGralAlmacen", "DELETE FROM tblAdicionalCapas", "DELETE FROM tblUndCosPreArt", "DELETE FROM tblPromedios",
                "INSERT INTO tblGralAlmacen VALUES ('E1','2024-01-05'),('E2','2024-01-10'),('SAL-001','2024-01-15')");
        }

        static void Sql(params string[] sentencias)
        {
            using (var cnn = new OdbcConnection(Cnx))
            {
                cnn.Open();
                foreach (var s in sentencias)
                    using (var cmd = new OdbcCommand(s, cnn)) cmd.ExecuteNonQuery();
            }
        }

        static string[] Filas(string sentencia)
        {
            using (var da = new OdbcDataAdapter(sentencia, Cnx))
            {
                var t = new DataTable();
                da.Fill(t);
                // Columns are joined with "|". A decimal divided by 1.000000000000m loses its
                // trailing zeros, so 12.000000 prints as 12 and 12.333333 stays as it is.
                return t.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray.Select(v => v is decimal d ? (d / 1.000000000000m).ToString(CultureInfo.InvariantCulture) : Convert.ToString(v, CultureInfo.InvariantCulture)))).ToArray();
            }
        }

        /// <summary>Runs an INSERT with its values as parameters.</summary>
        static void Inserta(string sentencia, params object[] valores)
        {
            using (var cnn = new OdbcConnection(Cnx))
            using (var cmd = new OdbcCommand(sentencia, cnn))
            {
                // A null becomes DBNull, so an entry with no expiry keeps FEC_CAD empty.
                foreach (var v in valores) cmd.Parameters.AddWithValue("?", v ?? (object)DBNull.Value);
                cnn.Open();
                cmd.ExecuteNonQuery();
            }
        }

        static void Entrada(string referencia, string fecha, decimal existencia, decimal costo, string caducidad)
        {
            // The quantity is sent twice, as CAN_ART and EXI_ART, so a new layer starts with all
            // of it in stock. EQV_UND is fixed at 1, and the lot is "L" plus the reference.
            Inserta("INSERT INTO tblCostos (TIP_MOV, COD_ALM, COD1_ART, REF_MOV, FEC_MOV, CAN_ART, EXI_ART, COS_UNI, EQV_UND, NUM_LOT, FEC_CAD) VALUES ('EALM','A1','ART001',?,?,?,?,?,1,?,?)",
                referencia, fecha, existencia, existencia, costo, "L" + referencia, caducidad);
        }

        /// <summary>
        /// Every exit row belongs to folio SAL-001 of A1, with its quantity in both CAN_ART and
        /// EXI_ART.
        /// </summary>
        static void Salida(decimal cantidad) => Inserta("INSERT INTO tblCostos (TIP_MOV, COD_ALM, COD1_ART, REF_MOV, FEC_MOV, CAN_ART, EXI_ART) VALUES ('SALM','A1','ART001','SAL-001','2024-01-15',?,?)", cantidad, cantidad);

        [Fact]
        public void CosteoSalidaPromedioCuestaLaSalidaContraLasCapasEnOrden()
        {
            Entrada("E1", "2024-01-05", 10, 10, null);
            Entrada("E2", "2024-01-10", 10, 12, "2025-01-31");
            Salida(14);

            var salida = Entorno.Inicio("CosteoSalidaPromedio", Cnx, "0", "A1", "SAL-001", "ART001");

            // An exit of 14 takes all 10 of E1 at 10 (100) and 4 of E2 at 12 (48), so the first
            // printed line is 148.
            Assert.Equal(148m, decimal.Parse(salida.Split('\n')[0].Trim(), CultureInfo.InvariantCulture));
            // Only E2 is left in tblCostos, with 4 taken and 6 in stock. E1 and the exit row are
            // gone.
            Assert.Equal(new[] { "E2|4|6" }, Filas("SELECT REF_MOV, SAL_ART, EXI_ART FROM tblCostos"));
            // One layer row per entry used. E1's missing expiry comes back as the fixed default
            // date.
            Assert.Equal(new[] { "E1|10|SAL-001|2024-01-15|10|1800-01-01", "E2|4|SAL-001|2024-01-15|12|2025-01-31" },
                Filas("SELECT REF_ENT, CAN_SAL, REF_SAL, DATE_FORMAT(FEC_SAL,'%Y-%m-%d'), COS_REF, DATE_FORMAT(FEC_CAD,'%Y-%m-%d') FROM tblAdicionalCapas ORDER BY NUM_ENT"));
        }

        [Fact]
        public void CosteoSalidaPromedioConDosRenglonesDeSalidaLosTomaDeLaMismaCapa()
        {
            Entrada("E1", "2024-01-05", 10, 10, null);
            Entrada("E2", "2024-01-10", 10, 12, null);
            Salida(3);
            Salida(2);
            decimal costo = 0;

            // The cost comes back through the ref argument.
            Costos.CosteoSalidaPromedio(Cnx, 0, "A1", "SAL-001", "ART001", ref costo);

            // Exits of 3 and 2 both come from E1 at 10: 5 × 10 = 50, and E2 is not touched.
            Assert.Equal(50m, costo);
            Assert.Equal(new[] { "E1|5|5", "E2|0|10" }, Filas("SELECT REF_MOV, SAL_ART, EXI_ART FROM tblCostos ORDER BY NUM_MOV"));
            // Each exit row makes its own layer row, even from the same entry.
            Assert.Equal(new[] { "E1|3", "E1|2" }, Filas("SELECT REF_ENT, CAN_SAL FROM tblAdicionalCapas"));
        }

        [Fact]
        public void CosteoSalidaPromedioConEquivalenciaCeroTomaElCostoTalCual()
        {
            Entrada("E1", "2024-01-05", 10, 10, null);
            // EQV_UND 0 on the entry layer.
            Sql("UPDATE tblCostos SET EQV_UND=0");
            Salida(4);
            decimal costo = 0;

            Costos.CosteoSalidaPromedio(Cnx, 0, "A1", "SAL-001", "ART001", ref costo);

            // With equivalence 0 the unit cost is used as it is: 4 × 10 = 40.
            Assert.Equal(40m, costo);
            Assert.Equal(new[] { "E1|4|6" }, Filas("SELECT REF_MOV, SAL_ART, EXI_ART FROM tblCostos ORDER BY NUM_MOV"));
        }

        [Fact]
        public void AplicarSalidasSinCaducidadTomaLaEntradaMasAntigua()
        {
            Entrada("E1", "2024-01-05", 10, 10, null);
            Entrada("E2", "2024-01-10", 10, 12, "2025-01-31");
            Salida(5);

            // "false" ignores expiry, so the exit of 5 comes from E1, the oldest entry.
            Assert.StartsWith("Salidas aplicadas.", Entorno.Inicio("AplicarSalidas", Cnx, "0", "ART001", "A1", "false"));

            Assert.Equal(new[] { "E1|5|5", "E2|0|10" }, Filas("SELECT REF_MOV, SAL_ART, EXI_ART FROM tblCostos ORDER BY NUM_MOV"));
            Assert.Equal(new[] { "E1|5|SAL-001|10|1800-01-01" }, Filas("SELECT REF_ENT, CAN_SAL, REF_SAL, COS_REF, DATE_FORMAT(FEC_CAD,'%Y-%m-%d') FROM tblAdicionalCapas"));
        }

        [Fact]
        public void AplicarSalidasConCaducidadTomaLaQueCaducaPrimero()
        {
            Entrada("E1", "2024-01-05", 10, 10, "2025-06-30");
            Entrada("E2", "2024-01-10", 10, 12, "2025-01-31");
            Salida(5);

            // "true" orders by expiry, so the 5 come from E2, which expires before E1.
            Assert.StartsWith("Salidas aplicadas.", Entorno.Inicio("AplicarSalidas", Cnx, "0", "ART001", "A1", "true"));

            Assert.Equal(new[] { "E1|0|10", "E2|5|5" }, Filas("SELECT REF_MOV, SAL_ART, EXI_ART FROM tblCostos ORDER BY NUM_MOV"));
            Assert.Equal(new[] { "E2|5|12|2025-01-31" }, Filas("SELECT REF_ENT, CAN_SAL, COS_REF, DATE_FORMAT(FEC_CAD,'%Y-%m-%d') FROM tblAdicionalCapas"));
        }

        [Fact]
        public void CalcularCostoPromedioPoneElCostoDeCadaUnidadYElDelDia()
        {
            Entrada("E1", "2024-01-05", 5, 10, null);
            Entrada("E2", "2024-01-10", 10, 12, null);
            Sql("INSERT INTO tblUndCosPreArt (COD1_ART, COD_UND, EQV_UND) VALUES ('ART001','PZA',1),('ART001','CJA',12)",
                "INSERT INTO tblPromedios VALUES ('ART001','2024-01-30',9)");

            // The first run uses E1 at cost 10.
            Assert.StartsWith("Costo promedio calculado.", Entorno.Inicio("CalcularCostoPromedio", Cnx, "0", "ART001", "2024-01-31"));
            // E1's cost is then raised to 13 and the same day is computed again.
            Sql("UPDATE tblCostos SET COS_UNI=13 WHERE REF_MOV='E1'");
            Costos.CalcularCostoPromedio(Cnx, 0, "ART001", new DateTime(2024, 1, 31));

            // (5 × 13 + 10 × 12) / 15 = 185 / 15 = 12.333333 per PZA, and CJA at equivalence 12
            // gives 148.
            Assert.Equal(new[] { "CJA|148", "PZA|12.333333" }, Filas("SELECT COD_UND, COS_PRO FROM tblUndCosPreArt ORDER BY COD_UND"));
            // The day's row holds only the second result, so a rerun replaces it rather than
            // adding a row. The earlier day's 9 is kept.
            Assert.Equal(new[] { "2024-01-30|9", "2024-01-31|12.333333" }, Filas("SELECT DATE_FORMAT(FEC_PROM,'%Y-%m-%d'), COS_PROM FROM tblPromedios ORDER BY FEC_PROM"));
        }

        [Fact]
        public void ActualizarCostosOtrasUnidadesRepartePorEquivalencia()
        {
            Sql("INSERT INTO tblUndCosPreArt (COD1_ART, COD_UND, EQV_UND, COS_UCO) VALUES ('ART001','PZA',1,0),('ART001','PAQ',6,0),('ART001','CJA',12,0)");

            // CJA is the unit given with a cost of 120, and CJA holds 12 units.
            Assert.StartsWith("Costos actualizados.", Entorno.Inicio("ActualizarCostosOtrasUnidades", Cnx, "0", "ART001", "CJA", "120"));

            // 120 / 12 gives 10 per PZA and 60 per PAQ of 6. The unit that was passed in keeps its
            // 0.
            Assert.Equal(new[] { "CJA|0", "PAQ|60", "PZA|10" }, Filas("SELECT COD_UND, COS_UCO FROM tblUndCosPreArt ORDER BY COD_UND"));
        }
    }
}
