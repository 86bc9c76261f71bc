using System.IO;

namespace LansaNix.Framework.CFDi.Common.Crypto
{
    /// <summary>
    ///   Lectura de archivos (certificados y llaves)
    /// </summary>
    public static class FileIO
    {
        /// <summary>
        ///   Lee el contenido completo de un archivo
        /// </summary>
        public static byte[] ReadFile(string path)
        {
            return File.ReadAllBytes(path);
        }
    }
}
