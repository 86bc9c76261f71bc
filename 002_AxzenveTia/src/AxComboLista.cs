/*
 * Hosts the ComboLista ActiveX control on a Windows Forms form through AxHost. AttachInterfaces
 * casts the created control into ocx. CreateSink then connects an AxComboListaEventMulticaster to
 * the control's __ComboLista source interface, and the multicaster hands each COM event to the
 * matching RaiseOn method, which invokes the handlers the form subscribed. Methods and getters
 * forward to ocx and throw InvalidActiveXStateException until the control exists, and DetachSink
 * drops the event connection when AxHost tears the control down.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace AxzenveTia
{
    /// <summary>
    /// Wraps the ComboLista control for hosting on a form, in the same pattern as AxComboDatos:
    /// every member passes straight through to ocx and throws InvalidActiveXStateException while
    /// ocx is null.
    /// </summary>
    [DefaultEvent("ClickEvent")]
    [DesignTimeVisible(true)]
    [AxHost.ClsidAttribute("{59bcc250-01c2-4f96-b3d0-8b96c52ceff8}")]
    public class AxComboLista
        : AxHost
    {

        /// <summary>
        /// Typed interface of the live control; it stays null until AttachInterfaces succeeds, and
        /// every forwarding member tests it first.
        /// </summary>
        private zenveTia._ComboLista ocx;

        /// <summary>
        /// Receives the COM events and calls back into this wrapper's RaiseOn methods.
        /// </summary>
        private AxComboListaEventMulticaster eventMulticaster;

        /// <summary>
        /// Holds the connection-point link so that DetachSink can disconnect it.
        /// </summary>
        private ConnectionPointCookie cookie;

        /// <summary>
        /// Each delegate field backs one of the public events below and stays null while no handler
        /// is attached.
        /// </summary>
        EventHandler _ClickEventEvent;

        EventHandler _DblClickEvent;

        EventHandler _ChangeEvent;

        __ComboLista_KeyPressEventHandler _KeyPressEventEvent;

        __ComboLista_KeyDownEventHandler _KeyDownEventEvent;

        __ComboLista_KeyUpEventHandler _KeyUpEventEvent;

        EventHandler _ScrollEvent;

        /// <summary>
        /// Passes the same CLSID as the class attribute, so AxHost creates that COM class.
        /// </summary>
        public AxComboLista()
            : base("59bcc250-01c2-4f96-b3d0-8b96c52ceff8")
        {
        }

        //The container control invokes this method to create the event sink:
        protected override void CreateSink()
        {
            // Reads ocx, so it relies on AttachInterfaces having run first; any failure is
            // swallowed, which leaves the control without events but does not stop the form.
            try
            {
                eventMulticaster = new AxComboListaEventMulticaster(this);
                cookie = new ConnectionPointCookie(ocx, eventMulticaster, typeof(zenveTia.__ComboLista));
            }catch(System.Exception)
            {
            }
        }

        //The container control invokes this method to detach the sink:
        protected override void DetachSink()
        {
            try
            {
                // A missing cookie or a failing disconnect is swallowed, so detaching never throws
                // to the container.
                cookie.Disconnect();
            }catch(System.Exception)
            {
            }
        }

        //Casts the back end control from Object to its proper type.
        protected override void AttachInterfaces()
        {
            try
            {
                // If the cast fails, the exception is swallowed and ocx stays null, so later
                // member calls raise InvalidActiveXStateException instead.
                this.ocx = ((zenveTia._ComboLista)(this.GetOcx()));
            }catch(System.Exception)
            {
            }
        }

        /// <summary>
        /// The Event suffix on this and the key events keeps them apart from the Click, KeyPress,
        /// KeyDown and KeyUp events that AxHost inherits from Control; DefaultEvent points the
        /// designer here.
        /// </summary>
        public event EventHandler ClickEvent
        {
            // Synchronized locks on this instance, so concurrent subscribes and unsubscribes
            // cannot lose part of the combined delegate.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _ClickEventEvent = ((EventHandler)(System.Delegate.Combine(_ClickEventEvent, value)));
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _ClickEventEvent = ((EventHandler)(System.Delegate.Remove(_ClickEventEvent, value)));
            }
        }

        public event EventHandler DblClick
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _DblClickEvent = ((EventHandler)(System.Delegate.Combine(_DblClickEvent, value)));
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _DblClickEvent = ((EventHandler)(System.Delegate.Remove(_DblClickEvent, value)));
            }
        }

        public event EventHandler Change
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _ChangeEvent = ((EventHandler)(System.Delegate.Combine(_ChangeEvent, value)));
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _ChangeEvent = ((EventHandler)(System.Delegate.Remove(_ChangeEvent, value)));
            }
        }

        public event __ComboLista_KeyPressEventHandler KeyPressEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _KeyPressEventEvent = ((__ComboLista_KeyPressEventHandler)(System.Delegate.Combine(_KeyPressEventEvent, value)));
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _KeyPressEventEvent = ((__ComboLista_KeyPressEventHandler)(System.Delegate.Remove(_KeyPressEventEvent, value)));
            }
        }

        public event __ComboLista_KeyDownEventHandler KeyDownEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _KeyDownEventEvent = ((__ComboLista_KeyDownEventHandler)(System.Delegate.Combine(_KeyDownEventEvent, value)));
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _KeyDownEventEvent = ((__ComboLista_KeyDownEventHandler)(System.Delegate.Remove(_KeyDownEventEvent, value)));
            }
        }

        public event __ComboLista_KeyUpEventHandler KeyUpEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _KeyUpEventEvent = ((__ComboLista_KeyUpEventHandler)(System.Delegate.Combine(_KeyUpEventEvent, value)));
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _KeyUpEventEvent = ((__ComboLista_KeyUpEventHandler)(System.Delegate.Remove(_KeyUpEventEvent, value)));
            }
        }

        public event EventHandler Scroll
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _ScrollEvent = ((EventHandler)(System.Delegate.Combine(_ScrollEvent, value)));
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _ScrollEvent = ((EventHandler)(System.Delegate.Remove(_ScrollEvent, value)));
            }
        }

        /// <summary>
        /// Each forwarding member checks ocx first and names itself in the exception, so the caller
        /// sees which call came before the control existed.
        /// </summary>
        public virtual void AddItem()
        {
            if ((ocx == null))
            {
                throw new InvalidActiveXStateException("AddItem", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.AddItem();
        }

        /// <summary>
        /// sCadena is passed by reference, so any change the control makes to it comes back to the
        /// caller.
        /// </summary>
        public virtual void Buscar(ref string sCadena)
        {
            if ((ocx == null))
            {
                throw new InvalidActiveXStateException("Buscar", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.Buscar(ref sCadena);
        }

        /// <summary>
        /// Getters are plain get_ methods that only read from the control; this wrapper exposes no
        /// matching setters.
        /// </summary>
        public virtual bool get_DropDown()
        {
            if ((ocx == null))
            {
                throw new InvalidActiveXStateException("get_DropDown", ActiveXInvokeKind.MethodInvoke);
            }
            // The value is fetched from the control on every call; nothing is cached here.
            bool DropDownReturn = this.ocx.get_DropDown();
            return DropDownReturn;
        }

        public virtual short get_AnchoDropDown()
        {
            if ((ocx == null))
            {
                throw new InvalidActiveXStateException("get_AnchoDropDown", ActiveXInvokeKind.MethodInvoke);
            }
            short AnchoDropDownReturn = this.ocx.get_AnchoDropDown();
            return AnchoDropDownReturn;
        }

        /// <summary>
        /// Like AddItem, Clear, Actualiza and Rellena take no arguments and return nothing; their
        /// effect lives inside the control.
        /// </summary>
        public virtual void Clear()
        {
            if ((ocx == null))
            {
                throw new InvalidActiveXStateException("Clear", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.Clear();
        }

        public virtual void Actualiza()
        {
            if ((ocx == null))
            {
                throw new InvalidActiveXStateException("Actualiza", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.Actualiza();
        }

        public virtual bool get_Enabled()
        {
            if ((ocx == null))
            {
                throw new InvalidActiveXStateException("get_Enabled", ActiveXInvokeKind.MethodInvoke);
            }
            bool EnabledReturn = this.ocx.get_Enabled();
            return EnabledReturn;
        }

        public virtual void Rellena()
        {
            if ((ocx == null))
            {
                throw new InvalidActiveXStateException("Rellena", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.Rellena();
        }

        /// <summary>
        /// Called by the multicaster; with no subscribers the event is dropped silently.
        /// </summary>
        internal void RaiseOnClickEvent(object sender, EventArgs e)
        {
            if ((_ClickEventEvent != null))
            {
                _ClickEventEvent(sender, e);
            }
        }

        internal void RaiseOnDblClick(object sender, EventArgs e)
        {
            if ((_DblClickEvent != null))
            {
                _DblClickEvent(sender, e);
            }
        }

        internal void RaiseOnChange(object sender, EventArgs e)
        {
            if ((_ChangeEvent != null))
            {
                _ChangeEvent(sender, e);
            }
        }

        /// <summary>
        /// The key events pass the control's own event argument types through unchanged rather than
        /// Windows Forms key arguments.
        /// </summary>
        internal void RaiseOnKeyPressEvent(object sender, __ComboLista_KeyPressEvent e)
        {
            if ((_KeyPressEventEvent != null))
            {
                _KeyPressEventEvent(sender, e);
            }
        }

        internal void RaiseOnKeyDownEvent(object sender, __ComboLista_KeyDownEvent e)
        {
            if ((_KeyDownEventEvent != null))
            {
                _KeyDownEventEvent(sender, e);
            }
        }

        internal void RaiseOnKeyUpEvent(object sender, __ComboLista_KeyUpEvent e)
        {
            if ((_KeyUpEventEvent != null))
            {
                _KeyUpEventEvent(sender, e);
            }
        }

        /// <summary>
        /// Each raise method checks only its own field, so an event with no handlers costs just
        /// that null test.
        /// </summary>
        internal void RaiseOnScroll(object sender, EventArgs e)
        {
            if ((_ScrollEvent != null))
            {
                _ScrollEvent(sender, e);
            }
        }

    }

    //*end Class AxComboLista;

}
