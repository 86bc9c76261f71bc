// Stand-in for what Windows does when an ActiveX control is placed on a form: CoCreateInstance of the
// control's CLSID (looked up here in a small map, as the registry would) and the connection point that
// hands the control's events to the wrapper's multicaster. Mono's AxHost cannot create either.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;

namespace Sustitutos
{
    public static class AxStandIn
    {
        // CLSID -> stand-in class, as the registry maps a CLSID to the control's server.
        static readonly Dictionary<Guid, string> Clases = new Dictionary<Guid, string>
        {
            { new Guid("13a8970e-a958-4a4a-a489-d590f84098ec"), "Sustitutos.ComboDatosStandIn, zenveTia.Sustitutos" },
            { new Guid("59bcc250-01c2-4f96-b3d0-8b96c52ceff8"), "Sustitutos.ComboListaStandIn, zenveTia.Sustitutos" },
            { new Guid("4b9b00f4-9bd6-42bd-a64f-a7a46407582a"), "Sustitutos.TextoStandIn, zenveTia.Sustitutos" },
            { new Guid("7e1f0a2c-0000-4000-8000-000000000007"), "Sustitutos.ViewProStandIn, VIEWPR32.Sustitutos" },
        };

        const BindingFlags Instancia = BindingFlags.Instance | BindingFlags.NonPublic;

        /// <summary>
        /// Creates the stand-in control for the wrapper's CLSID and attaches it: the wrapper's own
        /// AttachInterfaces takes it as its ocx, its event multicaster is advised at the stand-in's
        /// connection point (the wrapper's CreateSink is not run), and the stand-in fills the wrapper.
        /// Call it after adding the wrapper to its form and before the form shows. Returns the stand-in,
        /// on which the host sets what the designer would have stored in OcxState.
        /// </summary>
        public static Control Attach(AxHost ax)
        {
            var clsid = ((AxHost.ClsidAttribute)ax.GetType().GetCustomAttributes(typeof(AxHost.ClsidAttribute), true)[0]).Value;
            var control = (Control)Activator.CreateInstance(Type.GetType(Clases[new Guid(clsid)], true));

            var tipoOcx = Campo(ax.GetType(), "ocx").FieldType;
            var ocx = tipoOcx.IsInstanceOfType(control) ? control : new Reenvio(control, tipoOcx).GetTransparentProxy();
            var instancia = typeof(AxHost).GetField("instance", Instancia);
            var enWindows = typeof(AxHost).GetField("runningOnWindows", BindingFlags.Static | BindingFlags.NonPublic);
            instancia.SetValue(ax, ocx);
            enWindows.SetValue(null, true);
            try
            {
                var h = ax.Handle; // AxHost.CreateHandle: AttachInterfaces, then a real window
            }
            finally
            {
                instancia.SetValue(ax, null); // so that Dispose does not release it as a COM object
                enWindows.SetValue(null, false);
            }

            var campo = Campo(ax.GetType(), "eventMulticaster");
            var multicaster = Activator.CreateInstance(campo.FieldType, ax);
            campo.SetValue(ax, multicaster);
            var fuente = campo.FieldType.GetInterfaces().Single().GUID;
            IConnectionPoint punto;
            ((IConnectionPointContainer)control).FindConnectionPoint(ref fuente, out punto);
            int cookie;
            punto.Advise(multicaster, out cookie);

            control.Dock = DockStyle.Fill;
            ax.Controls.Add(control);
            return control;
        }

        static FieldInfo Campo(Type t, string nombre)
        {
            for (; t != null; t = t.BaseType)
            {
                var f = t.GetField(nombre, Instancia);
                if (f != null) return f;
            }
            throw new MissingFieldException(nombre);
        }
    }
}
