// Stand-in for the licence-activation service of the remote CFDi broker (ActivationService.ActivarLicencia):
// a licence check that stays in force, so every activation is refused.
using System;
using System.ServiceModel;
using LansaNix.Framework.CFDi.Business.Entity.Contract;
using LansaNix.Framework.CFDi.Engine;

namespace Licencias
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class Servicio : ILicencias
    {
        public OperationResult ActivarLicencia(string serial, string usuario, string passwordCifrado, string rfc,
                                               string sucursalId, string sucursalDesc, string zonaHoraria)
        {
            return new ErrorResponse { ErrorID = "LIC-0001", Mensaje = "El número de serie " + serial + " no es una licencia válida" };
        }

        static void Main(string[] args)
        {
            var host = new ServiceHost(new Servicio(), new Uri("http://127.0.0.1:" + args[0] + "/Licencias"));
            host.AddServiceEndpoint(typeof(ILicencias), Canal.Binding(), "");
            host.Open();
            Console.WriteLine("Licencias en " + host.BaseAddresses[0]);
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }
    }
}
