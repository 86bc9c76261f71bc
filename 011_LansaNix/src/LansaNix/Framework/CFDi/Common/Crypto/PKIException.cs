using System;

namespace LansaNix.Framework.CFDi.Common.Crypto
{
    /// <summary>
    ///   Error al procesar una llave o un certificado
    /// </summary>
    public class PKIException : Exception
    {
        public PKIException(string message) : base(message)
        {
        }
    }
}
