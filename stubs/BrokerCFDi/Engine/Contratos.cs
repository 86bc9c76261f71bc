// Stand-in for the remote CFDi stamping broker and licence service: the service contracts that the
// client stand-in (CFDi, ActivationService) calls and that the stand-in servers stubs/BrokerCFDi and
// stubs/Licencias answer. Errors travel as ErrorResponse.
using System.ServiceModel;
using LansaNix.Framework.CFDi.Business.Entity.Contract;

namespace LansaNix.Framework.CFDi.Engine
{
    [ServiceContract(Namespace = "urn:cfdi-broker")]
    public interface IBrokerCFDi
    {
        /// <summary>CFDiResponse (cadena original, folio de prefactura, PDF) or ErrorResponse.</summary>
        [OperationContract]
        OperationResult GenerarPrefacturaV2(CFDiRequestV2 request, string usuario, string password);

        /// <summary>CFDiTimbradoResponse (the stamped cfdi:Comprobante, UUID, PDF) or ErrorResponse.</summary>
        [OperationContract]
        OperationResult GenerarFactura(CFDiTimbradoRequest request, string usuario, string password);

        /// <summary>CFDiTimbradoResponse with VersionImpresa, or ErrorResponse.</summary>
        [OperationContract]
        OperationResult GenerarVersionImpresa(string usuario, string password, string rfc, string uuid, string folio);

        /// <summary>CFDiCancelacionResponse or ErrorResponse; without a key the broker cancels on its own.</summary>
        [OperationContract]
        OperationResult CancelarFactura(string usuario, string password, string rfc, string uuid, string folio,
                                        string passwordLlave, byte[] llave);

        /// <summary>ActivationResponse with the folios left, or ErrorResponse.</summary>
        [OperationContract]
        OperationResult ConsultarFolios(string usuario, string password, string rfc);
    }

    [ServiceContract(Namespace = "urn:cfdi-licencias")]
    public interface ILicencias
    {
        /// <summary>ActivationResponse or ErrorResponse.</summary>
        [OperationContract]
        OperationResult ActivarLicencia(string serial, string usuario, string passwordCifrado, string rfc,
                                        string sucursalId, string sucursalDesc, string zonaHoraria);
    }

    public static class Canal
    {
        /// <summary>A client channel to the stand-in at the address in the variable, else the local default.</summary>
        internal static T Abre<T>(string variable, string porOmision)
        {
            var binding = Binding();
            binding.UseDefaultWebProxy = false;
            var direccion = System.Environment.GetEnvironmentVariable(variable) ?? porOmision;
            return new ChannelFactory<T>(binding, new EndpointAddress(direccion)).CreateChannel();
        }

        /// <summary>The binding of both ends: large messages (PDFs, XML).</summary>
        public static BasicHttpBinding Binding()
        {
            var binding = new BasicHttpBinding { MaxReceivedMessageSize = 64 * 1024 * 1024 };
            binding.ReaderQuotas.MaxArrayLength = 64 * 1024 * 1024;
            binding.ReaderQuotas.MaxStringContentLength = 64 * 1024 * 1024;
            return binding;
        }
    }
}
