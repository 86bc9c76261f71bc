/*
 * Checks the zenveTia combos and text box by searching the output Entorno.Inicio returns for a run
 * of ZenveTiaForma; most tests share one run through Forma and each asserts that certain lines
 * appear in it.
 */
using System;
using System.Windows.Forms;
using AxzenveTia;
using Xunit;

namespace Pruebas
{
    // The zenveTia controls on a form (Inicio ZenveTiaForma), over the formaspago table of 002_AxzenveTia/db.
    public class ZenveTiaPruebas
    {
        /// <summary>
        /// Lazy runs the form once for every test that reads Forma.Value. The assertions below tie
        /// 1 to ListIndex 1, che to the Buscar text, 1234.5x to the keys typed into the numeric box
        /// and 99:OTRA FORMA to the added row.
        /// </summary>
        static readonly Lazy<string> Forma = new Lazy<string>(() =>
            Entorno.Inicio("ZenveTiaForma", "DSN=axzenvetia", "formaspago", "codigo", "descripcion", "1", "che", "1234.5x", "99:OTRA FORMA"));

        [Fact]
        public void RellenaElComboYAlEscogerUnRenglonLleganClickYChange()
        {
            var salida = Forma.Value;

            Assert.Contains("AxComboDatos.Rellena ListCount=5", salida);
            Assert.Contains("evento AxComboDatos.ClickEvent Codigo=02", salida);
            Assert.Contains("evento AxComboDatos.Change CtlText=TARJETA DE CREDITO", salida);
            // ListIndex 1 is the second of the five rows, code 02.
            Assert.Contains("AxComboDatos.ListIndex=1 Codigo=02 Descripcion=TARJETA DE CREDITO CtlText=TARJETA DE CREDITO", salida);
        }

        [Fact]
        public void BuscarEscogeLaDescripcionQueEmpiezaConElTexto()
        {
            Assert.Contains("AxComboDatos.Buscar(che)=CHEQUE Codigo=04 ListIndex=3", Forma.Value);
        }

        [Fact]
        public void AgregaUnRenglonYLuegoLimpiaLaLista()
        {
            var salida = Forma.Value;

            // The five table rows plus the added one make six.
            Assert.Contains("AxComboDatos.AddItem ListCount=6", salida);
            Assert.Contains("AxComboDatos.Codigo=99 Descripcion=OTRA FORMA", salida);
            Assert.Contains("AxComboDatos.Clear ListCount=0", salida);
        }

        [Fact]
        public void LoTecleadoEnLaCajaNumericaLlegaConChangeYSinFormato()
        {
            var salida = Forma.Value;

            Assert.Contains("evento AxTexto.KeyPressEvent KeyAscii=49", salida);
            // The x is not a digit, so the numeric box drops it and the text stays 1234.5; on
            // leaving, the format turns it into 1,234.50, and SinFormato strips the group
            // separator to give 1234.50.
            Assert.Contains("evento AxTexto.Change CtlText=1234.5", salida);
            Assert.Contains("AxTexto CtlText=1234.5 SinFormato=1234.5", salida);
            Assert.Contains("AxTexto al salir CtlText=1,234.50 SinFormato=1234.50", salida);
        }

        [Fact]
        public void RellenaYBuscaEnElComboDeLista()
        {
            var salida = Forma.Value;

            Assert.Contains("AxComboLista.Rellena ListCount=5", salida);
            Assert.Contains("evento AxComboLista.ClickEvent", salida);
            Assert.Contains("AxComboLista.Buscar(che)=CHEQUE", salida);
        }

        [Fact]
        public void BuscarSinCoincidenciaDevuelveVacioYNoDejaRenglonEscogido()
        {
            // A run of its own, where XYZ matches no description.
            var salida = Entorno.Inicio("ZenveTiaForma", "DSN=axzenvetia", "formaspago", "codigo", "descripcion", "0", "XYZ", "1");

            Assert.Contains("AxComboDatos.Buscar(XYZ)= Codigo= ListIndex=-1", salida);
        }

        [Fact]
        public void SinControlAdjuntoCadaMiembroLanzaInvalidActiveXState()
        {
            // A wrapper never sited on a form has no control behind it, so Rellena throws before
            // any stub code runs.
            var combo = new AxComboDatos();

            var e = Assert.Throws<AxHost.InvalidActiveXStateException>(() => combo.Rellena());
            Assert.Contains("Rellena", e.ToString());
        }
    }
}
