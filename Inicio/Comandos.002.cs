/*
 * Opens a form with a data combo, a formatted text box and a list combo, and drives them once from
 * the command-line arguments after the form is shown. It prints each result and each event the
 * controls raise to the console. The work is queued from Shown, so it runs on the UI thread once
 * the window exists, which the typing helper needs because it targets the window handle. A timer
 * then closes the form, which ends Application.Run and the command. An exception in the sequence
 * is printed, and the form still closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AxzenveTia;
using Sustitutos;

namespace Inicio
{
    // 002_AxzenveTia (with 009_zenveTia): the data combo, the formatted text box and the list combo on a form.
    public static partial class Comandos
    {
        /// <summary>
        /// Arguments 0 to 6 are required. Without a[7] the add-item step is skipped, and without
        /// a[8] the form closes as soon as the work ends.
        /// </summary>
        [Comando("<cadena de conexión ODBC> <tabla o SELECT> <campo código> <campo descripción> <renglón a escoger> <texto a buscar> <texto a teclear> [código:descripción a agregar] [segundos abierta]")]
        public static int ZenveTiaForma(string[] a)
        {
            // A missing value means zero seconds. A non-numeric value throws here, before any form
            // exists.
            int segundos = a.Length > 8 ? int.Parse(a[8]) : 0;
            var forma = new Form { Text = "zenveTia", ClientSize = new Size(420, 130) };
            var combo = new AxComboDatos { Location = new Point(10, 10), Size = new Size(400, 21) };
            var texto = new AxTexto { Location = new Point(10, 50), Size = new Size(400, 21) };
            var lista = new AxComboLista { Location = new Point(10, 90), Size = new Size(400, 21) };
            forma.Controls.AddRange(new Control[] { combo, texto, lista });
            AxStandIn.Attach(combo);
            // The text box and list wrappers are cast to their specific types so their properties
            // can be set directly. The combo's wrapper is not kept.
            var cajaTexto = (TextoStandIn)AxStandIn.Attach(texto);
            var comboLista = (ComboListaStandIn)AxStandIn.Attach(lista);
            // What the designer would have stored in the controls.
            cajaTexto.Numerico = true;
            cajaTexto.Formato = "#,##0.00";
            // The list combo gets its data source through its wrapper before the form runs. The
            // data combo gets the same four values on the control itself, inside the deferred
            // work.
            comboLista.ConnectionString = a[0];
            comboLista.NombreDelRecordSet = a[1];
            comboLista.CampoDeDatos = a[2];
            comboLista.ListaDeDatos = a[3];

            // These handlers only log, so the console shows which events each step raises and in
            // what order.
            combo.ClickEvent += (s, e) => Console.WriteLine("evento AxComboDatos.ClickEvent Codigo=" + combo.Codigo);
            combo.Change += (s, e) => Console.WriteLine("evento AxComboDatos.Change CtlText=" + combo.CtlText);
            texto.Change += (s, e) => Console.WriteLine("evento AxTexto.Change CtlText=" + texto.CtlText);
            texto.KeyPressEvent += (s, e) => Console.WriteLine("evento AxTexto.KeyPressEvent KeyAscii=" + e.keyAscii);
            lista.ClickEvent += (s, e) => Console.WriteLine("evento AxComboLista.ClickEvent");
            lista.Change += (s, e) => Console.WriteLine("evento AxComboLista.Change");

            forma.Shown += (s, e) => forma.BeginInvoke(new Action(() =>
            {
                try
                {
                    combo.ConnectionString = a[0];
                    combo.NombreDelRecordSet = a[1];
                    combo.CampoDeDatos = a[2];
                    combo.ListaDeDatos = a[3];
                    combo.Rellena();
                    Console.WriteLine("AxComboDatos.Rellena ListCount=" + combo.ListCount);
                    // a[4] must fit in a short. The Codigo and Descripcion printed next belong to
                    // the row this index selects.
                    combo.ListIndex = short.Parse(a[4]);
                    Console.WriteLine("AxComboDatos.ListIndex=" + combo.ListIndex + " Codigo=" + combo.Codigo + " Descripcion=" + combo.Descripcion + " CtlText=" + combo.CtlText);
                    var buscado = a[5];
                    // Buscar takes the text by ref and may rewrite it, so a copy is passed and
                    // both the original and the returned value are printed.
                    combo.Buscar(ref buscado);
                    Console.WriteLine("AxComboDatos.Buscar(" + a[5] + ")=" + buscado + " Codigo=" + combo.Codigo + " ListIndex=" + combo.ListIndex);

                    // The text box gets focus before typing because the keystrokes go to whichever
                    // control has focus.
                    cajaTexto.Focus();
                    Teclea(forma, a[6]);
                    Console.WriteLine("AxTexto CtlText=" + texto.CtlText + " SinFormato=" + texto.get_SinFormato());
                    // Moving focus away and pumping messages lets the text box react to losing
                    // focus. The second print shows whether CtlText or SinFormato changed.
                    combo.Focus();
                    Application.DoEvents();
                    Console.WriteLine("AxTexto al salir CtlText=" + texto.CtlText + " SinFormato=" + texto.get_SinFormato());

                    lista.Rellena();
                    Console.WriteLine("AxComboLista.Rellena ListCount=" + comboLista.ListCount);
                    // The earlier Buscar may have rewritten buscado, so it is reset to the
                    // original search text.
                    buscado = a[5];
                    lista.Buscar(ref buscado);
                    Console.WriteLine("AxComboLista.Buscar(" + a[5] + ")=" + buscado);

                    if (a.Length > 7 && a[7] != "")
                    {
                        // The pair must contain a colon, or par[1] throws and the catch below
                        // prints it. In "a:b:c" only "a" and "b" are used.
                        var par = a[7].Split(':');
                        combo.Codigo = par[0];
                        combo.Descripcion = par[1];
                        combo.AddItem();
                        Console.WriteLine("AxComboDatos.AddItem ListCount=" + combo.ListCount);
                        combo.Codigo = par[0];
                        Console.WriteLine("AxComboDatos.Codigo=" + combo.Codigo + " Descripcion=" + combo.Descripcion);
                        combo.Clear();
                        Console.WriteLine("AxComboDatos.Clear ListCount=" + combo.ListCount);
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
                // The interval is never zero: 0 seconds gives 1 ms, and 3 gives 3001 ms. The timer
                // starts after the try/catch, so the form closes even after an error.
                var t = new Timer { Interval = 1 + 1000 * segundos };
                t.Tick += (s2, e2) => { t.Stop(); forma.Close(); };
                t.Start();
            }));
            Application.Run(forma);
            return 0;
        }

        /// <summary>Types the text on the keyboard into the form's focused control, as a person would (xdotool).</summary>
        static void Teclea(Form forma, string texto)
        {
            // Double quotes are escaped so the text stays one argument. The focus step waits on
            // the form's window, and the keys are typed 30 ms apart.
            var p = System.Diagnostics.Process.Start("xdotool", "windowfocus --sync " + forma.Handle + " type --delay 30 -- \"" + texto.Replace("\"", "\\\"") + "\"");
            // Messages are pumped while the process runs so the form handles the incoming keys
            // instead of blocking the UI thread.
            while (!p.HasExited) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
            // About 200 ms more of pumping lets keystrokes still queued after the process exits
            // reach the control.
            for (var i = 0; i < 20; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
        }
    }
}
