/*
 * Reads and writes keys in a file named DELFIN.INI inside a given folder, using the Windows
 * profile-string functions from kernel32.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace PS_ArchivosTexto
{
    static class ArchivosTexto
    {
        [DllImport("kernel32")]
        static extern int WritePrivateProfileString(String section, String key,String val, String filePath);

        [DllImport("user32")]
        public static extern int WinHelp(
            int hwnd,
            String lpHelpFile,
            int wCommand,
            int dwData
          );

        [DllImport("kernel32")]
        static extern int GetPrivateProfileString(String section, String key, String def, StringBuilder retVal, int size, String filePath);

        /// <summary>
        /// Reads at most 254 characters and returns exactly the number of characters the call
        /// reports. For a missing key the default "(error)" is copied, the count is 7, and the
        /// result is "(error)".
        /// </summary>
        public static string LeerArchivoINI(string encabezado, string campo, string Path)
        {
            string sRespuesta = "                                                                                                                                                                                                                                                                ";
            int iRespuesta = 0;
            string sNombreArchivoINI = "";
            string dato_final = "";

            // Only the capacity of the builder matters; its starting content is overwritten by
            // GetPrivateProfileString.
            sRespuesta = Environment.GetFolderPath(Environment.SpecialFolder.System);

            StringBuilder lpRetVal = new System.Text.StringBuilder(sRespuesta);
            lpRetVal.EnsureCapacity(255);

            // The folder must not end with a backslash; for example, C:\App becomes
            // C:\App\DELFIN.INI.
            sNombreArchivoINI = Path + "\\DELFIN.INI";
            iRespuesta = GetPrivateProfileString(encabezado, campo, "(error)", lpRetVal, 255, sNombreArchivoINI);

            sRespuesta = lpRetVal.ToString();
            dato_final = sRespuesta.Substring(0, iRespuesta);

            return dato_final;
        }

        public static void EscribirArchivoINI(string encabezado, string campo, string valor, string Path)
        {
            string sNombreArchivoINI = "";
            sNombreArchivoINI = Path + "\\DELFIN.INI";
            // The return value is not read, so the caller gets no indication of whether the write
            // succeeded.
            WritePrivateProfileString(encabezado, campo, valor, sNombreArchivoINI);
        }
    }
}
