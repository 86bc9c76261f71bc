using System;
using System.Windows.Forms;
using System.CodeDom.Compiler;
using System.ServiceModel;
using System.Diagnostics;
using PS_Pedimentos.ValidaCFDi;
using PS_Pedimentos.Properties;
using System.Drawing;

namespace PS_Pedimentos {
    namespace ValidaCFDi
    {
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        public class BrireTroClient : System.ServiceModel.ClientBase<IBrireTro>,
            IBrireTro {
            public BrireTroClient() {
            }

            public BrireTroClient(string endpointConfigurationName) :
                base(endpointConfigurationName) {
            }

            public BrireTroClient(string endpointConfigurationName, string remoteAddress) :
                base(endpointConfigurationName, remoteAddress) {
            }

            public BrireTroClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
                base(endpointConfigurationName, remoteAddress) {
            }

            public BrireTroClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress) {
            }

            public string Lista(Tablas tabla) {
                return base.Channel.Lista(tabla);
            }

            public string Valida(string codigo, Tablas tabla) {
                return base.Channel.Valida(codigo, tabla);
            }

            public string ValidaTotalCFDI(string tipo){
                return base.Channel.ValidaTotalCFDI(tipo);
            }

            public string ValidaPedimentoCFDI(string patente, string aduana, string validacion, string añoCurso,
                                              string consecutivoAduana){
                return base.Channel.ValidaPedimentoCFDI(patente, aduana, validacion, añoCurso, consecutivoAduana);
            }

            public string ValidaAduanaCFDI(int aduana){
                return Channel.ValidaAduanaCFDI(aduana);
            }

            public string DivisionesProdServ() {
                return Channel.DivisionesProdServ();
            }

            public string SubDivisionesProdServ(string id){
                return Channel.SubDivisionesProdServ(id);
            }

            public string ClaveProdServ(string id) {
                return Channel.ClaveProdServ(id);
            }

            public string Divisiones(string id) {
                return Channel.Divisiones(id);
            }

            public string Grupos(string id){
                return Channel.Grupos(id);
            }

            public string Clases(string id) {
                return Channel.Clases(id);
            }

            public string Productos(string id){
                return Channel.Productos(id);
            }

            public string ValidaClaveProdServ(string id) {
                return Channel.ValidaClaveProdServ(id);
            }

            public string BusquedaCadena(string palabra) {
                return Channel.BusquedaCadena(palabra);
            }

            public string ValidaRegistroPago(string id){
                return Channel.ValidaRegistroPago(id);
            }

            public string RegresTipoCadenaPago() {
                return Channel.RegresTipoCadenaPago();
            }
        }
    }

    namespace Properties
    {
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        internal class Resources{
            private static global::System.Resources.ResourceManager resourceMan;

            private static global::System.Globalization.CultureInfo resourceCulture;

            [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            internal Resources() {}

            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
            internal static global::System.Resources.ResourceManager ResourceManager {
                get {
                    if (object.ReferenceEquals(resourceMan, null)) {
                        var temp =
                            new global::System.Resources.ResourceManager(
                                "PS_Pedimentos.Properties.Resources", typeof (Resources).Assembly);
                        resourceMan = temp;
                    }
                    return resourceMan;
                }
            }

            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
            internal static global::System.Globalization.CultureInfo Culture {
                get { return resourceCulture; }
                set { resourceCulture = value; }
            }

            internal static System.Drawing.Bitmap Logo_220x90_con_pag_web {
                get{
                    object obj = ResourceManager.GetObject("Logo 220x90 con pag web", resourceCulture);
                    return ((global::System.Drawing.Bitmap) (obj));
                }
            }
        }
    }

    static class Program {

        /// <summary>
        /// Punto de entrada principal para la aplicación.
        /// </summary>
        [STAThread]
        static void Main() {
            // No synchronization context on the UI thread: under Mono the WCF client's synchronous call
            // can wait forever for a completion posted to it. The program has no asynchronous code.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new PedimentoForm());
        }
    }
}
