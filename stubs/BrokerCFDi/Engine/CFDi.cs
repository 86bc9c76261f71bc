// Stand-in for the CFDi client of the remote stamping broker (LansaNix.Framework.CFDi.Engine.CFDi):
// the calls 018_LorroRo makes, passed to the broker stand-in (stubs/BrokerCFDi, address in
// CFDI_BROKER, else http://127.0.0.1:9218/BrokerCFDi); the seal is made here, with the CSD key.
using System;
using System.Security.Cryptography;
using System.Text;
using FenveRex.Crypto;
using LansaNix.Framework.CFDi.Business.Entity.Contract;
using LansaNix.Framework.CFDi.Common.Crypto;

namespace LansaNix.Framework.CFDi.Engine
{
    public class CFDi
    {
        private readonly IBrokerCFDi broker = Canal.Abre<IBrokerCFDi>("CFDI_BROKER", "http://127.0.0.1:9218/BrokerCFDi");

        public bool GenerarPrefacturaV2(CFDiRequestV2 request, string usuario, string password, ref OperationResult resultado)
        {
            resultado = broker.GenerarPrefacturaV2(request, usuario, password);
            return resultado is CFDiResponse;
        }

        /// <summary>Base64 of the RSA-SHA1 signature of the UTF-8 cadena original, with the CSD key.</summary>
        public string GenerarSello(string cadenaOriginal, string certificadoB64, string llaveB64, string passwordLlave)
        {
            string error;
            if (!new Utils().ValidateCertificate(certificadoB64, llaveB64, passwordLlave, true, out error))
                throw new PKIException(error);
            var pkcs8 = new PKCS8();
            pkcs8.SetParams(new Utils().ProcessPassword(passwordLlave, false, false), Convert.FromBase64String(llaveB64));
            var llave = pkcs8.DERPkcs8();
            return Convert.ToBase64String(llave.SignData(Encoding.UTF8.GetBytes(cadenaOriginal), new SHA1CryptoServiceProvider()));
        }

        public bool GenerarFactura(CFDiTimbradoRequest request, string usuario, string password, ref OperationResult resultado)
        {
            resultado = broker.GenerarFactura(request, usuario, password);
            return resultado is CFDiTimbradoResponse;
        }

        public byte[] GenerarVersionImpresa(string usuario, string password, string rfc, string uuid, string folio, ref string error)
        {
            var resultado = broker.GenerarVersionImpresa(usuario, password, rfc, uuid, folio);
            var error2 = resultado as ErrorResponse;
            if (error2 != null)
            {
                error = error2.Mensaje;
                return null;
            }
            return ((CFDiTimbradoResponse)resultado).VersionImpresa;
        }

        public bool CancelarFactura(string usuario, string password, string rfc, string uuid, string folio, ref string error)
        {
            var resultado = broker.CancelarFactura(usuario, password, rfc, uuid, folio, null, null);
            if (resultado is ErrorResponse)
            {
                error = ((ErrorResponse)resultado).Mensaje;
                return false;
            }
            foreach (var r in ((CFDiCancelacionResponse)resultado).Results)
                if (!string.IsNullOrEmpty(r.MensajeError))
                {
                    error = r.MensajeError;
                    return false;
                }
            return true;
        }

        public OperationResult CancelarFactura(string usuario, string password, string rfc, string uuid, string folio,
                                               string passwordLlave, byte[] llave)
        {
            return broker.CancelarFactura(usuario, password, rfc, uuid, folio, passwordLlave, llave);
        }
    }
}
