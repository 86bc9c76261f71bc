/*
 * Wraps the ComboDatos ActiveX control in a Windows Forms AxHost so it can sit on a form and be
 * used from .NET code. AxHost creates the COM object from the class id and then calls
 * AttachInterfaces, which stores the typed object in ocx. CreateSink then connects an event
 * multicaster to the control's __ComboDatos event interface, and DetachSink disconnects it when
 * the control is released. Every property and every public method checks ocx first and throws
 * InvalidActiveXStateException while it is null; otherwise the call passes straight through to the
 * COM object. Events are kept in private delegate fields with synchronized add/remove accessors
 * and are fired through the internal Raise methods.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AxzenveTia
{
    /// <summary>
    /// DefaultEvent makes the designer generate a ClickEvent handler when the control is
    /// double-clicked. The class id in ClsidAttribute and the string passed to the base constructor
    /// name the same COM class, so they have to be changed together.
    /// </summary>
    [DefaultEvent("ClickEvent")]
    [DesignTimeVisible(true)]
    [AxHost.ClsidAttribute("{13a8970e-a958-4a4a-a489-d590f84098ec}")]
    public class AxComboDatos 
        : AxHost
    {
        
        /// <summary>
        /// Typed reference to the live COM object, set only by AttachInterfaces. It stays null
        /// until the ActiveX instance exists, and every member that uses it checks it first.
        /// </summary>
        private zenveTia._ComboDatos ocx;

        /// <summary>
        /// Receives calls from the COM event interface. It is built with a reference to this
        /// wrapper so it can reach the internal Raise methods.
        /// </summary>
        private AxComboDatosEventMulticaster eventMulticaster;

        /// <summary>
        /// Connection to the control's event source, kept so DetachSink can disconnect exactly this
        /// connection. If the connection fails inside CreateSink, it stays null.
        /// </summary>
        private ConnectionPointCookie cookie;

        /// <summary>
        /// Backing delegate fields for the public events. Each is null while nothing is subscribed,
        /// which is why every Raise method tests for null before invoking.
        /// </summary>
        EventHandler _ClickEventEvent;
        
        EventHandler _DblClickEvent;
        
        EventHandler _ChangeEvent;
        
        /// <summary>
        /// The three key events use handler types of the ComboDatos interop library rather than
        /// EventHandler, so their arguments carry that library's key event types.
        /// </summary>
        __ComboDatos_KeyPressEventHandler _KeyPressEventEvent;
        
        __ComboDatos_KeyDownEventHandler _KeyDownEventEvent;
        
        __ComboDatos_KeyUpEventHandler _KeyUpEventEvent;
        
        EventHandler _ScrollEvent;

        /// <summary>
        /// The string passed to the base is the CLSID that AxHost uses to create the ActiveX
        /// instance. Members can only reach the object after AxHost has created it and run
        /// AttachInterfaces.
        /// </summary>
        public AxComboDatos()
            : base("13a8970e-a958-4a4a-a489-d590f84098ec")
        {
        }
        
        //The container control invokes this method to create the event sink:
        protected override void CreateSink()
        {

            // Any failure is swallowed, so the control still works for properties and methods but
            // raises no events. This relies on AttachInterfaces having already filled ocx, because
            // the cookie connects to that object.
            try
            {

                // The multicaster is created before the cookie because the cookie needs it as the
                // sink object passed to the COM connection point.
                eventMulticaster = new AxComboDatosEventMulticaster(this);

                // Connects the multicaster to the source's connection point for the __ComboDatos
                // interface. If ocx were null or did not expose that interface, this would fail
                // and the empty catch would leave cookie null.
                cookie = new ConnectionPointCookie(ocx, eventMulticaster, typeof(zenveTia.__ComboDatos));

            }catch(System.Exception)
            {
            }

        }

        //The container control invokes this method to detach the sink:
        protected override void DetachSink()
        {

            // Swallows every exception. This includes the case where CreateSink failed and cookie
            // is null, so releasing the control never throws from here.
            try
            {

                // Breaks the COM connection so the control stops calling into the multicaster,
                // which would otherwise keep this wrapper reachable from the COM side.
                cookie.Disconnect();

            }catch(System.Exception)
            {
            }

        }

        //Casts the back end control from Object to its proper type.
        protected override void AttachInterfaces()
        {

            // If the cast fails, the exception is swallowed and ocx stays null. Every property and
            // method would then throw InvalidActiveXStateException instead of failing at this
            // point.
            try
            {

                // GetOcx returns the raw COM object AxHost created. The cast succeeds only if that
                // object implements _ComboDatos.
                this.ocx = ((zenveTia._ComboDatos)(this.GetOcx()));

            }catch(System.Exception)
            {
            }

        }

        /// <summary>
        /// Hidden keeps the value out of designer-generated code, so it is read and written only at
        /// run time through the live object. The same pattern applies to every property below.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [DispId(1745027090)]
        public virtual string Codigo
        {
            get
            {
                // The null check distinguishes calls made before the ActiveX object exists, or
                // after it is released, from real COM errors. PropertyGet and PropertySet in the
                // exception tell the caller which accessor was used.
                if ((ocx == null))
                {
                    throw new InvalidActiveXStateException("Codigo", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Codigo;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new InvalidActiveXStateException("Codigo", ActiveXInvokeKind.PropertySet);
                }
                ocx.Codigo = value;
            }
        }

        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [DispId(1745027089)]
        public virtual string Descripcion
        {
            get
            {
                if ((ocx == null))
                {
                    throw new InvalidActiveXStateException("Descripcion", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Descripcion;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new InvalidActiveXStateException("Descripcion", ActiveXInvokeKind.PropertySet);
                }
                ocx.Descripcion = value;
            }
        }

        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [DispId(1745027088)]
        public virtual string CampoDeDatos
        {
            get
            {
                if ((ocx == null))
                {
                    throw new InvalidActiveXStateException("CampoDeDatos", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.CampoDeDatos;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new InvalidActiveXStateException("CampoDeDatos", ActiveXInvokeKind.PropertySet);
                }
                ocx.CampoDeDatos = value;
            }
        }

        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [DispId(1745027087)]
        public virtual string ListaDeDatos
        {
            get
            {
                if ((ocx == null))
                {
                    throw new InvalidActiveXStateException("ListaDeDatos", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ListaDeDatos;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new InvalidActiveXStateException("ListaDeDatos", ActiveXInvokeKind.PropertySet);
                }
                ocx.ListaDeDatos = value;
            }
        }

        /// <summary>
        /// A plain short pass-through. No range is checked here, so any value goes to the COM
        /// object as is.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [DispId(1745027086)]
        public virtual short List
        {
            get
            {
                if ((ocx == null))
                {
                    throw new InvalidActiveXStateException("List", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.List;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new InvalidActiveXStateException("List", ActiveXInvokeKind.PropertySet);
                }
                ocx.List = value;
            }
        }

        /// <summary>
        /// Browsable(false) hides ListIndex from the property grid while leaving it usable in code.
        /// Writes go straight to the control, which decides how to treat out-of-range indexes.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [DispId(1745027085)]
        public virtual short ListIndex
        {
            get
            {
                if ((ocx == null))
                {
                    throw new InvalidActiveXStateException("ListIndex", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ListIndex;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new InvalidActiveXStateException("ListIndex", ActiveXInvokeKind.PropertySet);
                }
                ocx.ListIndex = value;
            }
        }

        /// <summary>
        /// Read-only: there is no setter, so the count can only change through the control's own
        /// methods, such as AddItem or Clear.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [DispId(1745027084)]
        public virtual short ListCount
        {
            get
            {
                if ((ocx == null))
                {
                    throw new InvalidActiveXStateException("ListCount", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ListCount;
            }
        }

        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [DispId(1745027083)]
        public virtual string NombreDelRecordSet
        {
            get
            {
                if ((ocx == null))
                {
                    throw new InvalidActiveXStateException("NombreDelRecordSet", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.NombreDelRecordSet;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new InvalidActiveXStateException("NombreDelRecordSet", ActiveXInvokeKind.PropertySet);
                }
                ocx.NombreDelRecordSet = value;
            }
        }

        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [DispId(1745027082)]
        public virtual bool SoloLectura
        {
            get
            {
                if ((ocx == null))
                {
                    throw new InvalidActiveXStateException("SoloLectura", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.SoloLectura;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new InvalidActiveXStateException("SoloLectura", ActiveXInvokeKind.PropertySet);
                }
                ocx.SoloLectura = value;
            }
        }

        /// <summary>
        /// The COM property is an OLE color carried as an unsigned 32-bit value, as ComAliasName
        /// records. The wrapper converts it to and from System.Drawing.Color. The Ctl prefix
        /// separates it from the host window's inherited Control.BackColor, which this property
        /// does not touch.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [ComAliasName("System.UInt32")]
        [DispId(1745027081)]
        public virtual Color CtlBackColor
        {
            get
            {
                if ((ocx == null))
                {
                    throw new InvalidActiveXStateException("CtlBackColor", ActiveXInvokeKind.PropertyGet);
                }
                // GetColorFromOleColor is the AxHost helper that turns the OLE color value into a
                // Color.
                return GetColorFromOleColor(ocx.BackColor);
            }
            set
            {
                if ((ocx == null))
                {
                    throw new InvalidActiveXStateException("CtlBackColor", ActiveXInvokeKind.PropertySet);
                }
                // GetOleColorFromColor does the reverse conversion before the value is handed to
                // the COM object.
                ocx.BackColor = GetOleColorFromColor(value);
            }
        }

        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [ComAliasName("System.UInt32")]
        [DispId(1745027080)]
        public virtual Color CtlForeColor
        {
            get
            {
                if ((ocx == null))
                {
                    throw new InvalidActiveXStateException("CtlForeColor", ActiveXInvokeKind.PropertyGet);
                }
                return GetColorFromOleColor(ocx.ForeColor);
            }
            set
            {
                if ((ocx == null))
                {
                    throw new InvalidActiveXStateException("CtlForeColor", ActiveXInvokeKind.PropertySet);
                }
                ocx.ForeColor = GetOleColorFromColor(value);
            }
        }

        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [DispId(1745027079)]
        public virtual short Style
        {
            get
            {
                if ((ocx == null))
                {
                    throw new InvalidActiveXStateException("Style", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Style;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new InvalidActiveXStateException("Style", ActiveXInvokeKind.PropertySet);
                }
                ocx.Style = value;
            }
        }

        /// <summary>
        /// Maps to the control's own Text property. The inherited Control.Text of the host window
        /// is a separate value.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [DispId(1745027078)]
        public virtual string CtlText
        {
            get
            {
                if ((ocx == null))
                {
                    throw new InvalidActiveXStateException("CtlText", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Text;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new InvalidActiveXStateException("CtlText", ActiveXInvokeKind.PropertySet);
                }
                ocx.Text = value;
            }
        }

        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [DispId(1745027077)]
        public virtual string PassWord
        {
            get
            {
                if ((ocx == null))
                {
                    throw new InvalidActiveXStateException("PassWord", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.PassWord;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new InvalidActiveXStateException("PassWord", ActiveXInvokeKind.PropertySet);
                }
                ocx.PassWord = value;
            }
        }

        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [DispId(1745027076)]
        public virtual bool VerToolTip
        {
            get
            {
                if ((ocx == null))
                {
                    throw new InvalidActiveXStateException("VerToolTip", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.VerToolTip;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new InvalidActiveXStateException("VerToolTip", ActiveXInvokeKind.PropertySet);
                }
                ocx.VerToolTip = value;
            }
        }

        /// <summary>
        /// The string is handed to the COM object unchanged. Nothing in this wrapper reads, checks
        /// or stores it.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [DispId(1745027075)]
        public virtual string ConnectionString
        {
            get
            {
                if ((ocx == null))
                {
                    throw new InvalidActiveXStateException("ConnectionString", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ConnectionString;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new InvalidActiveXStateException("ConnectionString", ActiveXInvokeKind.PropertySet);
                }
                ocx.ConnectionString = value;
            }
        }

        /// <summary>
        /// Each event uses explicit accessors over its own delegate field instead of a field-like
        /// event. The field is then what the matching Raise method reads.
        /// </summary>
        public event EventHandler ClickEvent
        {
            // Synchronized makes these instance accessors lock on this wrapper, so concurrent
            // subscriptions cannot lose a handler between reading and writing the field.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Delegate.Combine with a null field simply returns the new handler. The first
                // subscription therefore needs no special case.
                _ClickEventEvent = ((EventHandler)(System.Delegate.Combine(_ClickEventEvent, value)));
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Removing a handler that was never added leaves the field unchanged. Removing the
                // last handler sets the field back to null.
                _ClickEventEvent = ((EventHandler)(System.Delegate.Remove(_ClickEventEvent, value)));
            }
        }

       
        /// <summary>
        /// DblClick, Change and Scroll follow the same add/remove pattern as ClickEvent, each over
        /// its own field.
        /// </summary>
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

       
        /// <summary>
        /// The key events use the same synchronized pattern, but Combine and Remove results are
        /// cast to the interop handler types.
        /// </summary>
        public event __ComboDatos_KeyPressEventHandler KeyPressEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _KeyPressEventEvent = ((__ComboDatos_KeyPressEventHandler)(System.Delegate.Combine(_KeyPressEventEvent, value)));
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _KeyPressEventEvent = ((__ComboDatos_KeyPressEventHandler)(System.Delegate.Remove(_KeyPressEventEvent, value)));
            }
        }

       
        public event __ComboDatos_KeyDownEventHandler KeyDownEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _KeyDownEventEvent = ((__ComboDatos_KeyDownEventHandler)(System.Delegate.Combine(_KeyDownEventEvent, value)));
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _KeyDownEventEvent = ((__ComboDatos_KeyDownEventHandler)(System.Delegate.Remove(_KeyDownEventEvent, value)));
            }
        }

       
        public event __ComboDatos_KeyUpEventHandler KeyUpEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _KeyUpEventEvent = ((__ComboDatos_KeyUpEventHandler)(System.Delegate.Combine(_KeyUpEventEvent, value)));
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _KeyUpEventEvent = ((__ComboDatos_KeyUpEventHandler)(System.Delegate.Remove(_KeyUpEventEvent, value)));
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
        /// The public methods below forward directly to the COM object after the same null check,
        /// reporting MethodInvoke as the kind of call that failed.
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
        /// The string is passed by reference, so the control can change sCadena and the caller sees
        /// the new value after the call returns.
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
        /// Exposes the COM DropDown property as a getter method only, so callers can read it but
        /// not set it through this wrapper.
        /// </summary>
        public virtual bool get_DropDown()
        {
            if ((ocx == null))
            {
                throw new InvalidActiveXStateException("get_DropDown", ActiveXInvokeKind.MethodInvoke);
            }
            bool DropDownReturn = this.ocx.DropDown;
            return DropDownReturn;
        }

        /// <summary>
        /// Like get_DropDown, this reads AnchoDropDown once from the COM object and returns it,
        /// with no setter offered.
        /// </summary>
        public virtual short get_AnchoDropDown()
        {
            if ((ocx == null))
            {
                throw new InvalidActiveXStateException("get_AnchoDropDown", ActiveXInvokeKind.MethodInvoke);
            }
            short AnchoDropDownReturn = this.ocx.AnchoDropDown;
            return AnchoDropDownReturn;
        }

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

        /// <summary>
        /// Reads the ActiveX object's Enabled value, which is separate from the Enabled property
        /// that the host control inherits from Control.
        /// </summary>
        public virtual bool get_Enabled()
        {
            if ((ocx == null))
            {
                throw new InvalidActiveXStateException("get_Enabled", ActiveXInvokeKind.MethodInvoke);
            }
            bool EnabledReturn = this.ocx.Enabled;
            return EnabledReturn;
        }

        /// <summary>
        /// Forwards directly to the COM method. Nothing here checks whether list-related properties
        /// have been set first, so that order is left to the control.
        /// </summary>
        public virtual void Rellena()
        {
            if ((ocx == null))
            {
                throw new InvalidActiveXStateException("Rellena", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.Rellena();
        }

        /// <summary>
        /// Internal so the event multicaster in this assembly can fire the wrapper's events. The
        /// sender and arguments are passed on unchanged to every subscribed handler.
        /// </summary>
        internal void RaiseOnClickEvent(object sender, EventArgs e)
        {
            // With no subscribers the field is null, and the event is simply dropped.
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
        /// The key event Raise methods pass the interop argument objects through to handlers as
        /// they are, so handlers receive exactly what the multicaster supplied.
        /// </summary>
        internal void RaiseOnKeyPressEvent(object sender, __ComboDatos_KeyPressEvent e)
        {
            if ((_KeyPressEventEvent != null))
            {
                _KeyPressEventEvent(sender, e);
            }
        }

        internal void RaiseOnKeyDownEvent(object sender, __ComboDatos_KeyDownEvent e)
        {
            if ((_KeyDownEventEvent != null))
            {
                _KeyDownEventEvent(sender, e);
            }
        }

        internal void RaiseOnKeyUpEvent(object sender, __ComboDatos_KeyUpEvent e)
        {
            if ((_KeyUpEventEvent != null))
            {
                _KeyUpEventEvent(sender, e);
            }
        }

        internal void RaiseOnScroll(object sender, EventArgs e)
        {
            if ((_ScrollEvent != null))
            {
                _ScrollEvent(sender, e);
            }
        }

    }

    //*end Class AxComboDatos;

}
