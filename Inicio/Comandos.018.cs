using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LorroRo;

namespace Inicio
{
    // 018_LorroRo: electronic invoicing (LorroRo.FacturaElectronica, COM-visible in the POS).
    // The DSN argument is what the POS passes, e.g. DSN=LorroRo (odbc/odbc.ini).
    // With INICIO_RESPUESTA=aceptar|cancelar in the environment, the message boxes and previews the job
    // opens are answered by themselves (their text goes to the output); without it a person answers them.
    public static partial class Comandos
    {
        [Comando("<contraseña> <certificado .cer> <llave .key>")]
        public static int ValidaDatosSAT(string[] a)
        {
            var fe = new FacturaElectronica();
            Responde(() => Console.WriteLine(fe.ValidaDatosSAT(a[0], fe.HelperBase64Encode(a[1]), fe.HelperBase64Encode(a[2]))));
            return 0;
        }

        [Comando("<archivo>")]
        public static int HelperBase64Encode(string[] a)
        {
            Console.WriteLine(new FacturaElectronica().HelperBase64Encode(a[0]));
            return 0;
        }

        [Comando("<texto>")]
        public static int Base64Encode(string[] a)
        {
            Console.WriteLine(new FacturaElectronica().Base64Encode(a[0]));
            return 0;
        }

        [Comando("<texto de Base64Encode>")]
        public static int Base64Decode(string[] a)
        {
            Console.WriteLine(new FacturaElectronica().Base64Decode(a[0]));
            return 0;
        }

        [Comando("<DSN> <importe>")]
        public static int NumeroALetras(string[] a)
        {
            // The amount's currency is read through the connection an earlier call of the POS opened.
            FacturaElectronica.BuscarEnTablaFE("SELECT COD_MON FROM tblMonedas", a[0]);
            Console.WriteLine(FacturaElectronica.NumeroALetras(a[1]));
            return 0;
        }

        [Comando("<DSN> <consulta SQL>")]
        public static int BuscarEnTablaFE(string[] a)
        {
            DataTable dt = null;
            Responde(() => dt = FacturaElectronica.BuscarEnTablaFE(a[1], a[0]));
            Console.WriteLine(string.Join("|", dt.Columns.Cast<DataColumn>().Select(c => c.ColumnName)));
            foreach (DataRow r in dt.Rows)
                Console.WriteLine(string.Join("|", r.ItemArray.Select(v => Convert.ToString(v))));
            return 0;
        }

        [Comando("<carpeta de DELFIN.INI> <sección> <clave>")]
        public static int LeerArchivoINI(string[] a)
        {
            Console.WriteLine(ArchivosTexto("LeerArchivoINI").Invoke(null, new object[] { a[1], a[2], a[0] }));
            return 0;
        }

        [Comando("<carpeta de DELFIN.INI> <sección> <clave> <valor>")]
        public static int EscribirArchivoINI(string[] a)
        {
            ArchivosTexto("EscribirArchivoINI").Invoke(null, new object[] { a[1], a[2], a[3], a[0] });
            return 0;
        }

        /// <summary>The part's INI reader/writer (internal to LorroRo, used by its printing).</summary>
        static MethodInfo ArchivosTexto(string metodo)
        {
            return typeof(FacturaElectronica).Assembly.GetType("PS_ArchivosTexto.ArchivosTexto").GetMethod(metodo);
        }

        [Comando("<DSN> <folio>: the QR image goes to C:\\FE_Imagen.jpg (a file of that name in the current folder)")]
        public static int Generar_QRCodeImagen(string[] a)
        {
            Responde(() => new FacturaElectronica().Generar_QRCodeImagen(a[0], a[1]));
            Console.WriteLine(File.Exists(@"C:\FE_Imagen.jpg") ? Path.GetFullPath(@"C:\FE_Imagen.jpg") : "(sin imagen)");
            return 0;
        }

        [Comando("<carpeta de DELFIN.INI>: prints C:\\FE_Imagen.jpg on the printer of [TICKET] PUERTO")]
        public static int Imprimir_QRCodeImagen(string[] a)
        {
            Responde(() => new FacturaElectronica().Imprimir_QRCodeImagen(a[0]));
            return 0;
        }

        [Comando("<de> <contraseña> <para> <asunto> <cuerpo> <servidor smtp> <puerto> [archivo adjunto]")]
        public static int EnviaCorreo(string[] a)
        {
            var respuesta = Email.send(a[0], a[1], a[2], a[3], a[4], a[5], Convert.ToInt32(a[6]), false, a.Length > 7 ? a[7] : "");
            Console.WriteLine(respuesta == "" ? "Enviado" : respuesta);
            return 0;
        }

        [Comando("<DSN> <folio> <tipo: 1 venta, 2/3 cargo/abono, 4 devolución> [correos]")]
        public static int GeneraFactura(string[] a)
        {
            var fe = new FacturaElectronica();
            bool ok = false;
            Responde(() => ok = fe.GeneraFactura(a[0], a[1], Convert.ToByte(a[2]), a.Length > 3 ? a[3] : "", false, false, 0));
            Console.WriteLine(ok);
            Console.WriteLine(fe.strRespuestaXML);
            Console.WriteLine(fe.strErrorMessage);
            return 0;
        }

        [Comando("<DSN empresa> <DSN asistencias> <persona> <periodo> [correos]")]
        public static int GeneraNomina(string[] a)
        {
            var fe = new FacturaElectronica();
            bool ok = false;
            Responde(() => ok = fe.GeneraNomina(a[0], a[1], a[2], a[3], a.Length > 4 ? a[4] : ""));
            Console.WriteLine(ok);
            Console.WriteLine(fe.strRespuestaXML);
            Console.WriteLine(fe.strErrorMessage);
            return 0;
        }

        [Comando("<DSN> <folio>")]
        public static int ReimpresionFE(string[] a)
        {
            Responde(() => new FacturaElectronica().ReimpresionFE(a[0], a[1]));
            return 0;
        }

        [Comando("<DSN> <folio> <tipo: 01 factura, 02 otro documento>")]
        public static int CancelaFactura(string[] a)
        {
            bool ok = false;
            Responde(() => ok = new FacturaElectronica().CancelaFactura(a[0], a[1], a[2]));
            Console.WriteLine(ok);
            return 0;
        }

        [Comando("<DSN>")]
        public static int ConsultarFolios(string[] a)
        {
            var fe = new FacturaElectronica();
            long folios = 0;
            Responde(() => folios = fe.ConsultarFolios(a[0]));
            Console.WriteLine(folios);
            Console.WriteLine(fe.strErrorMessage);
            return 0;
        }

        [Comando("<DSN> <número de serie> <usuario> <contraseña>")]
        public static int ActivarLicencia(string[] a)
        {
            bool ok = false;
            Responde(() => ok = new FacturaElectronica().ActivarLicencia(a[0], a[1], a[2], a[3]));
            Console.WriteLine(ok);
            return 0;
        }

        /// <summary>
        /// Runs the job; with INICIO_RESPUESTA set, answers the dialogs it opens: a message box is printed
        /// and closed, a preview is accepted ("aceptar") or cancelled ("cancelar", when it offers it).
        /// </summary>
        static void Responde(Action trabajo)
        {
            var respuesta = Environment.GetEnvironmentVariable("INICIO_RESPUESTA");
            Timer reloj = null;
            if (!string.IsNullOrEmpty(respuesta))
            {
                reloj = new Timer { Interval = 300 };
                reloj.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        if (!f.Visible)
                            continue;
                        var texto = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        if (texto != null)
                        {
                            Console.WriteLine("[" + f.Text + "] " + texto.GetValue(f));
                            f.DialogResult = DialogResult.OK;
                            f.Close();
                        }
                        else
                        {
                            var boton = f.Controls.Find(respuesta == "cancelar" ? "btnCancelar" : "btnAceptar", true).FirstOrDefault();
                            if (boton == null || !boton.Visible)
                                boton = f.Controls.Find("btnAceptar", true).FirstOrDefault();
                            Console.WriteLine("[" + f.Text + "] " + boton?.Text);
                            ((Button)boton)?.PerformClick();
                        }
                    }
                };
                reloj.Start();
            }
            try
            {
                trabajo();
            }
            finally
            {
                reloj?.Stop();
            }
        }
    }
}
