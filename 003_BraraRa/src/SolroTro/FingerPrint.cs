using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace SolroTro
{
    /// <summary>
    /// Identificador del equipo (REF_IDENT): MD5 del procesador y del disco; donde WMI no existe, del
    /// machine-id del sistema o del nombre del equipo. Nunca lanza excepciones.
    /// </summary>
    internal static class FingerPrint
    {
        private static string m_value = null;

        public static string Value()
        {
            if (m_value != null)
                return m_value;
            string id;
            try
            {
                id = Library.getCPUId() + Library.getHardDriveId();
            }
            catch (Exception)
            {
                id = "";
            }
            try
            {
                if (id.Length == 0 && File.Exists("/etc/machine-id"))
                    id = File.ReadAllText("/etc/machine-id").Trim();
            }
            catch (Exception)
            {
            }
            if (id.Length == 0)
                id = Environment.MachineName;
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(id));
                m_value = BitConverter.ToString(hash).Replace("-", "");
            }
            return m_value;
        }
    }
}
