// Stand-in for the activation client of the remote stamping broker
// (LansaNix.Framework.CFDi.Engine.ActivationService): licence activation goes to the licence-service
// stand-in (stubs/Licencias, CFDI_LICENCIAS, else http://127.0.0.1:9318/Licencias), which always
// refuses; the folios left come from the broker stand-in.
using LansaNix.Framework.CFDi.Business.Entity.Contract;

namespace LansaNix.Framework.CFDi.Engine
{
    public class ActivationService
    {
        public bool ActivarLicencia(string serial, string usuario, string passwordCifrado, string rfc,
                                    string sucursalId, string sucursalDesc, string zonaHoraria, ref OperationResult resultado)
        {
            resultado = Canal.Abre<ILicencias>("CFDI_LICENCIAS", "http://127.0.0.1:9318/Licencias")
                .ActivarLicencia(serial, usuario, passwordCifrado, rfc, sucursalId, sucursalDesc, zonaHoraria);
            return resultado is ActivationResponse;
        }

        public bool ConsultarFolios(string usuario, string password, string rfc, ref OperationResult resultado)
        {
            resultado = Canal.Abre<IBrokerCFDi>("CFDI_BROKER", "http://127.0.0.1:9218/BrokerCFDi")
                .ConsultarFolios(usuario, password, rfc);
            return resultado is ActivationResponse;
        }
    }
}
