// Stand-in for the COM object behind an interop interface: presents a stand-in control as that interface,
// each call going to the control's public method of the same name and parameter types. A member the
// stand-in does not have throws NotSupportedException.
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace Sustitutos
{
    public class Reenvio : RealProxy, IRemotingTypeInfo
    {
        readonly object destino;
        readonly Type interfaz;

        public Reenvio(object destino, Type interfaz) : base(typeof(MarshalByRefObject))
        {
            this.destino = destino;
            this.interfaz = interfaz;
        }

        public string TypeName { get { return interfaz.FullName; } set { } }

        public bool CanCastTo(Type fromType, object o) { return fromType.IsAssignableFrom(interfaz); }

        public override IMessage Invoke(IMessage msg)
        {
            var llamada = (IMethodCallMessage)msg;
            var m = (MethodInfo)llamada.MethodBase;
            var tipos = m.GetParameters().Select(p => p.ParameterType).ToArray();
            var metodo = destino.GetType().GetMethod(m.Name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, null, tipos, null);
            if (metodo == null || metodo.ReturnType != m.ReturnType)
                return new ReturnMessage(new NotSupportedException(interfaz.Name + "." + m.Name), llamada);
            var args = llamada.Args;
            try
            {
                var r = metodo.Invoke(destino, args);
                return new ReturnMessage(r, args, args.Length, llamada.LogicalCallContext, llamada);
            }
            catch (TargetInvocationException e)
            {
                return new ReturnMessage(e.InnerException, llamada);
            }
        }
    }
}
