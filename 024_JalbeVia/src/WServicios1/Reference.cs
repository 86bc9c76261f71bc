/*
 * Wraps one SOAP operation as a synchronous call. Each new proxy takes its endpoint from the
 * application settings. Empresas sends the user and key as a wrapped, literal document request and
 * returns the reply's first value cast to a string.
 */
namespace JalbeVia.WServicios1 {

    // Web reference to the provider's carriers service: Empresas(usuario, clave) returns the carriers as an XML string.
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="JalbeViaPDSSoap", Namespace="http://tempuri.org/")]
    public partial class JalbeViaPDS : System.Web.Services.Protocols.SoapHttpClientProtocol {

        public JalbeViaPDS() {
            this.Url = global::JalbeVia.Properties.Settings.Default.JalbeVia_WServicios1_JalbeViaPDS;
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Empresas", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Empresas(string usuario, string clave) {
            // Invoke finds the method by the name "Empresas" and reads its SOAP attribute;
            // results[0] holds the single return element.
            object[] results = this.Invoke("Empresas", new object[] {
                        usuario,
                        clave});
            return ((string)(results[0]));
        }
    }
}
