using System;
using System.Windows.Forms;

namespace ActualizacionPaquetesModificables
{
    static class Program
    {
        /// <summary>
        /// Punto de entrada principal para la aplicación.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The application runs only while this form is open; closing it ends the message loop.
            Application.Run(new FrmIniciarSesion());
        }
    }
}
