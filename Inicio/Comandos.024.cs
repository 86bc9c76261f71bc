/*
 * Runs single operations of clsBaseDatos from the command line, with one [Comando] method for
 * each. Every command connects a new clsBaseDatos through Jalbe024, using the DSN in its first
 * argument. It converts the other arguments to the types the operation takes and prints the
 * result, sending tables through Imprime024. Calls wrapped in Avisos024 print and close any
 * message box they show instead of waiting for a click.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using JalbeVia;

namespace Inicio
{
    // 024_JalbeVia: the bill-payment data layer (clsBaseDatos) on the ODBC connection <dsn> (e.g. DSN=JalbeVia),
    // and the provider's carriers service. A message box the part shows is printed as "Aviso: ..." and closed.
    public static partial class Comandos
    {
        [Comando("<dsn>  ConectaBD, then EsBaseDatosGlobal")]
        public static int JalbeViaConecta(string[] a)
        {
            Console.WriteLine(Jalbe024(a[0]).EsBaseDatosGlobal());
            return 0;
        }

        [Comando("<dsn> <usuario> <clave>  fills tblEmpresasSE with the service's carriers (InsertaCarriers)")]
        public static int JalbeViaInsertaCarriers(string[] a)
        {
            var bd = Jalbe024(a[0]);
            Console.WriteLine(Avisos024(() => bd.InsertaCarriers(a[1], a[2])));
            // Reading the table back shows the rows that ended up in tblEmpresasSE, not only what
            // InsertaCarriers returned.
            Imprime024(bd.ObtieneDatosParaDataTable("SELECT COD_SERV, DES_SERV FROM tblEmpresasSE"));
            return 0;
        }

        [Comando("<dsn> <usuario> <clave>  the service's carriers that are active in tblservicios (carriersServicio)")]
        public static int JalbeViaCarriersServicio(string[] a)
        {
            var bd = Jalbe024(a[0]);
            Imprime024(Avisos024(() => bd.carriersServicio(a[1], a[2])));
            return 0;
        }

        [Comando("<dsn> <folio> <fecha>  writes a payment folio (GurdaFolio)")]
        public static int JalbeViaGurdaFolio(string[] a)
        {
            var bd = Jalbe024(a[0]);
            bd.GurdaFolio(a[1], a[2]);
            Console.WriteLine(bd.sBuscaFolio(a[1]));
            return 0;
        }

        [Comando("<dsn> <folio> <fecha> <referencia> <caja> <éxito> <importe> <idCarrier> <comisión>  completes the folio (GurdaFolioResto)")]
        public static int JalbeViaGurdaFolioResto(string[] a)
        {
            var bd = Jalbe024(a[0]);
            // The short and decimal arguments are parsed with the current culture. A bad or
            // out-of-range value throws before GurdaFolioResto runs, and the start prints the
            // error and returns 1.
            bd.GurdaFolioResto(a[1], a[2], a[3], short.Parse(a[4]), short.Parse(a[5]), decimal.Parse(a[6]), short.Parse(a[7]), decimal.Parse(a[8]));
            var consulta = clsBaseDatos.conexionglobal.CreateCommand();
            consulta.CommandText = "SELECT * FROM tblPagoServicios WHERE FOL_SERV=?";
            var folio = consulta.CreateParameter();
            folio.Value = a[1];
            consulta.Parameters.Add(folio);
            var fila = new DataTable();
            // Open throws if the connection is already open, so this relies on GurdaFolioResto
            // leaving conexionglobal closed. Load reads the whole result before Close.
            clsBaseDatos.conexionglobal.Open();
            fila.Load(consulta.ExecuteReader());
            clsBaseDatos.conexionglobal.Close();
            Imprime024(fila);
            return 0;
        }

        [Comando("<dsn> <folio>  sBuscaFolio")]
        public static int JalbeViaBuscaFolio(string[] a)
        {
            Console.WriteLine(Avisos024(() => Jalbe024(a[0]).sBuscaFolio(a[1])));
            return 0;
        }

        [Comando("<dsn> <usuario>  the user's name (sBuscaUsuario)")]
        public static int JalbeViaBuscaUsuario(string[] a)
        {
            Console.WriteLine(Avisos024(() => Jalbe024(a[0]).sBuscaUsuario(a[1])));
            return 0;
        }

        [Comando("<dsn>  the services' VAT (sBuscaIVA)")]
        public static int JalbeViaBuscaIVA(string[] a)
        {
            Console.WriteLine(Avisos024(() => Jalbe024(a[0]).sBuscaIVA()));
            return 0;
        }

        [Comando("<dsn>  the branch (sSucursal)")]
        public static int JalbeViaSucursal(string[] a)
        {
            Console.WriteLine(Avisos024(() => Jalbe024(a[0]).sSucursal()));
            return 0;
        }

        [Comando("<dsn> <caja>  the till's row (DatosCaja)")]
        public static int JalbeViaDatosCaja(string[] a)
        {
            Imprime024(Jalbe024(a[0]).DatosCaja(int.Parse(a[1])));
            return 0;
        }

        [Comando("<dsn>  the company's row with city, state and country names (DatosEmpresa)")]
        public static int JalbeViaDatosEmpresa(string[] a)
        {
            Imprime024(Avisos024(() => Jalbe024(a[0]).DatosEmpresa()));
            return 0;
        }

        static clsBaseDatos Jalbe024(string dsn)
        {
            var bd = new clsBaseDatos();
            bd.ConectaBD(dsn);
            return bd;
        }

        static void Imprime024(DataTable datos)
        {
            // Prints a header of column names, then one line per row. DBNull values print as empty
            // text, and an empty table prints only the header.
            Console.WriteLine(string.Join(" | ", datos.Columns.Cast<DataColumn>().Select(c => c.ColumnName)));
            foreach (DataRow fila in datos.Rows)
                Console.WriteLine(string.Join(" | ", fila.ItemArray));
        }

        // Runs a job; each message box it shows is printed and closed (the start waits for no click).
        static T Avisos024<T>(Func<T> trabajo)
        {
            // A WinForms timer ticks only through this thread's message loop, so it fires while
            // the job waits inside a modal dialog's loop. Closing the form ends that dialog and
            // lets the job go on. Every 100 ms it closes every open form, not only message boxes.
            var reloj = new Timer { Interval = 100 };
            reloj.Tick += (s, e) =>
            {
                // The forms are copied to a list first, since closing a form changes
                // Application.OpenForms during the walk.
                foreach (var f in Application.OpenForms.Cast<Form>().ToList())
                {
                    // Prints the non-public msgbox_text field when the form's type has one and its
                    // value is not null. Otherwise it prints the form's title.
                    var texto = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(f);
                    Console.WriteLine("Aviso: " + (texto ?? f.Text));
                    f.Close();
                }
            };
            reloj.Start();
            // Disposing in finally stops the timer whether the job returns or throws.
            try { return trabajo(); }
            finally { reloj.Dispose(); }
        }
    }
}
