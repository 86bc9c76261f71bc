/*
 * Runs the LordaTorPrueba form with the cerrar argument and checks the rows it dumps. Each branch
 * line is followed by its warehouse lines, and lines end in their back colour, e.g. [White] or
 * [LightCyan].
 */
using System;
using Xunit;

namespace Pruebas
{
    public class FormaPruebaPruebas
    {
        [Fact]
        public void MuestraLosAlmacenesBajoSuSucursal()
        {
            var filas = Entorno.Inicio("LordaTorPrueba", "cerrar").Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);

            // Empty lines are dropped before counting, and on failure all rows are shown in the
            // message.
            Assert.True(filas.Length == 9, string.Join("\n", filas));
            Assert.StartsWith("DRV | DIR. COMERCIAL VERACRUZ", filas[1]);
            Assert.EndsWith("[White]", filas[1]);
            Assert.StartsWith(" |  |  | Almacén: COD_ALM", filas[2]);
            Assert.EndsWith("[LightCyan]", filas[3]);
            Assert.StartsWith("DRM |", filas[4]);
            Assert.StartsWith("PS1 |", filas[5]);
            Assert.EndsWith("[LightCyan]", filas[8]);
        }
    }
}
