/*
 * WCF client for a single operation, ValidaApp, which sends an XML string and returns the
 * service's string reply.
 */
namespace TelreZa.servicioPS
{
    // The client of the validation service (IJalbeVia), as the service reference generates it.
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName = "servicioPS.IJalbeVia")]
    public interface IJalbeVia
    {
        /// <summary>
        /// Action and ReplyAction must match the service's SOAP actions, or the call is not
        /// dispatched.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IJalbeVia/ValidaApp", ReplyAction = "http://tempuri.org/IJalbeVia/ValidaAppResponse")]
        string ValidaApp(string xml);
    }

    public interface IJalbeViaChannel : IJalbeVia, System.ServiceModel.IClientChannel
    {
    }

    public partial class JalbeViaClient : System.ServiceModel.ClientBase<IJalbeVia>, IJalbeVia
    {
        /// <summary>
        /// The binding and endpoint address come from the caller, not from the configuration file.
        /// </summary>
        public JalbeViaClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }

        public string ValidaApp(string xml)
        {
            return base.Channel.ValidaApp(xml);
        }
    }
}
