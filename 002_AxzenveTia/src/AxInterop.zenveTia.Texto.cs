/*
 * Wraps an ActiveX text control, identified by its CLSID, as a Windows Forms control, so managed
 * code can read and set its colors, text and other settings and receive its events. Once AxHost
 * has the control running, AttachInterfaces casts the live COM object to zenveTia._Texto and
 * stores it in ocx. Every property and get_ method reads or writes through ocx and throws
 * InvalidActiveXStateException while ocx is null. CreateSink then connects an
 * AxTextoEventMulticaster to the control's __Texto event interface. The internal RaiseOn methods
 * pass those events on to handlers attached through the public events, whose add and remove
 * accessors lock the instance.
 */
namespace AxzenveTia { 
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using System.Drawing;
    
    
    /// <summary>
    ///Clase ActiveX:AxzenveTia.Texto</summary>
    [AxHost.ClsidAttribute("{4b9b00f4-9bd6-42bd-a64f-a7a46407582a}")]
    [DefaultEvent("ClickEvent")]
    [DesignTimeVisible(true)]
    public class AxTexto : AxHost {
        
        /// <summary>
        /// Typed interface to the hosted COM object. It is set only in AttachInterfaces and stays
        /// null until then, or for good if the cast there fails, and every member below checks it
        /// first.
        /// </summary>
        private zenveTia._Texto ocx;
        /// <summary>
        /// Sink object created in CreateSink and handed to the connection point, with this wrapper
        /// passed to its constructor.
        /// </summary>
        private AxTextoEventMulticaster eventMulticaster;
        /// <summary>
        /// Handle to the event connection made in CreateSink. DetachSink calls Disconnect on it to
        /// end that connection.
        /// </summary>
        private ConnectionPointCookie cookie;
        /// <summary>
        /// Passes the same CLSID as the ClsidAttribute above to AxHost, which uses it to create the
        /// ActiveX object this wrapper hosts.
        /// </summary>
        public AxTexto() : 
                base("4b9b00f4-9bd6-42bd-a64f-a7a46407582a") {
        }
        
        #region Propiedades
        /// <summary>
        /// The control stores colors as unsigned OLE color values. The getter converts them to
        /// System.Drawing.Color with AxHost.GetColorFromOleColor, and the setter converts back with
        /// GetOleColorFromColor, so callers deal only in Color.
        /// </summary>
        [ComAliasName("System.UInt32")]
        [DispId(1745027077)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual Color CtlBackColor {
            get {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("CtlBackColor", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return GetColorFromOleColor(this.ocx.BackColor);
            }
            set {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("CtlBackColor", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.BackColor = GetOleColorFromColor(value);
            }
        }
        
        /// <summary>
        /// Same OLE color conversion as CtlBackColor, applied to the control's ForeColor.
        /// </summary>
        [ComAliasName("System.UInt32")]
        [DispId(1745027076)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual Color CtlForeColor {
            get {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("CtlForeColor", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return GetColorFromOleColor(this.ocx.ForeColor);
            }
            set {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("CtlForeColor", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ForeColor = GetOleColorFromColor(value);
            }
        }
        
        /// <summary>
        /// Passes the control's Text straight through in both directions with no conversion. The
        /// Ctl prefix keeps it apart from the Control.Text property that AxHost inherits.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1745027072)]
        public virtual string CtlText {
            get {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("CtlText", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Text;
            }
            set {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("CtlText", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Text = value;
            }
        }
        #endregion

        #region Eventos
        /// <summary>
        /// Backing delegate for ClickEvent. It is null while nothing is subscribed, which
        /// RaiseOnClickEvent checks before invoking it.
        /// </summary>
        private EventHandler Texto_ClickEvent;
        
        /// <summary>
        /// Synchronized on add and remove makes each accessor lock this instance, so subscriptions
        /// from several threads do not overwrite one another's combined delegate. Each event below
        /// follows the same pattern with its own backing field.
        /// </summary>
        public event System.EventHandler ClickEvent {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                Texto_ClickEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                Texto_ClickEvent -= value;
            }
        }
        
        private EventHandler Texto_Change;
        
        public event System.EventHandler Change {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                Texto_Change += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                Texto_Change -= value;
            }
        }
        
        private EventHandler Texto_DblClick;
        
        public event System.EventHandler DblClick {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                Texto_DblClick += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                Texto_DblClick -= value;
            }
        }
        
        /// <summary>
        /// The key and mouse events use their own delegate types, so handlers get a typed argument
        /// object (key code, shift state, coordinates) instead of EventArgs.
        /// </summary>
        private __Texto_KeyDownEventHandler Texto_KeyDownEvent;
        
        public event __Texto_KeyDownEventHandler KeyDownEvent {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                Texto_KeyDownEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                Texto_KeyDownEvent -= value;
            }
        }
        
        private __Texto_KeyPressEventHandler Texto_KeyPressEvent;
        
        public event __Texto_KeyPressEventHandler KeyPressEvent {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                Texto_KeyPressEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                Texto_KeyPressEvent -= value;
            }
        }
        
        private __Texto_KeyUpEventHandler Texto_KeyUpEvent;
        
        public event __Texto_KeyUpEventHandler KeyUpEvent {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                Texto_KeyUpEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                Texto_KeyUpEvent -= value;
            }
        }
        
        private __Texto_MouseDownEventHandler Texto_MouseDownEvent;
        
        public event __Texto_MouseDownEventHandler MouseDownEvent {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                Texto_MouseDownEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                Texto_MouseDownEvent -= value;
            }
        }
        
        private __Texto_MouseMoveEventHandler Texto_MouseMoveEvent;
        
        public event __Texto_MouseMoveEventHandler MouseMoveEvent {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                Texto_MouseMoveEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                Texto_MouseMoveEvent -= value;
            }
        }
        
        private __Texto_MouseUpEventHandler Texto_MouseUpEvent;
        
        public event __Texto_MouseUpEventHandler MouseUpEvent {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                Texto_MouseUpEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                Texto_MouseUpEvent -= value;
            }
        }
        #endregion

        #region Metodos
        /// <summary>
        /// Each get_ method below reads one property of the COM object and returns it unchanged.
        /// They are plain methods, not properties, so there is no matching setter in this wrapper.
        /// Before the control is attached they throw InvalidActiveXStateException with the
        /// MethodInvoke kind.
        /// </summary>
        public virtual bool get_Apariencia() {
            if ((ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("get_Apariencia", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool RetVal = this.ocx.Apariencia;
            return RetVal;
        }
        
        public virtual bool get_Enabled() {
            if ((ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("get_Enabled", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool RetVal = this.ocx.Enabled;
            return RetVal;
        }
        
        public virtual string get_Formato() {
            if ((ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("get_Formato", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string RetVal = this.ocx.Formato;
            return RetVal;
        }
        
        public virtual string get_SinFormato() {
            if ((ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("get_SinFormato", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string RetVal = this.ocx.SinFormato;
            return RetVal;
        }
        
        public virtual bool get_Mayusculas() {
            if ((ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("get_Mayusculas", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool RetVal = this.ocx.Mayusculas;
            return RetVal;
        }
        
        public virtual string get_Mascara() {
            if ((ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("get_Mascara", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string RetVal = this.ocx.Mascara;
            return RetVal;
        }
        
        /// <summary>
        /// The value arrives as a 16-bit short, so it can hold at most 32767.
        /// </summary>
        public virtual short get_MaxLength() {
            if ((ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("get_MaxLength", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            short RetVal = this.ocx.MaxLength;
            return RetVal;
        }
        
        public virtual bool get_Numerico() {
            if ((ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("get_Numerico", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool RetVal = this.ocx.Numerico;
            return RetVal;
        }
        
        public virtual short get_BorderStyle() {
            if ((ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("get_BorderStyle", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            short RetVal = this.ocx.BorderStyle;
            return RetVal;
        }
        
        /// <summary>
        /// SelLength, like SelStart below, is a 16-bit short read directly from the control. A
        /// selection of 5 characters starting at the third character would come back as SelStart 2
        /// and SelLength 5 if the control counts from zero, which this wrapper leaves to the
        /// control.
        /// </summary>
        public virtual short get_SelLength() {
            if ((ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("get_SelLength", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            short RetVal = this.ocx.SelLength;
            return RetVal;
        }
        
        public virtual short get_SelStart() {
            if ((ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("get_SelStart", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            short RetVal = this.ocx.SelStart;
            return RetVal;
        }
        
        public virtual string get_SelText() {
            if ((ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("get_SelText", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string RetVal = this.ocx.SelText;
            return RetVal;
        }
        #endregion

        #region Internal Members
        /// <summary>
        /// This uses this.ocx as the event source, so it relies on AttachInterfaces having set ocx
        /// first.
        /// </summary>
        protected override void CreateSink() {
            try {
                // Any exception from building the sink or connecting it is caught and dropped.
                // Events then never arrive, and cookie may stay null.
                this.eventMulticaster = new AxTextoEventMulticaster(this);
                // Connects the sink to the control's connection point for the zenveTia.__Texto
                // interface. The returned cookie is kept so the connection can be broken in
                // DetachSink.
                this.cookie = new ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(zenveTia.__Texto));
            }
            catch (System.Exception) {
            }
        }
        
        /// <summary>
        /// If CreateSink never set cookie, the call below throws NullReferenceException, which the
        /// empty catch absorbs, so detaching without a connection has no visible effect.
        /// </summary>
        protected override void DetachSink() {
            try {
                this.cookie.Disconnect();
            }
            catch (System.Exception) {
            }
        }
        
        /// <summary>
        /// GetOcx returns the running COM object. If the cast to zenveTia._Texto fails, the
        /// exception is dropped and ocx stays null, so every later property or method call throws
        /// InvalidActiveXStateException.
        /// </summary>
        protected override void AttachInterfaces() {
            try {
                // The cast makes the runtime query the COM object for the _Texto interface. Every
                // typed call through ocx depends on that interface.
                this.ocx = ((zenveTia._Texto)(this.GetOcx()));
            }
            catch (System.Exception) {
            }
        }
        
        /// <summary>
        /// The RaiseOn methods are internal, so only code in this assembly can fire the events.
        /// Each one does nothing when no handler is subscribed, and otherwise passes on the sender
        /// and arguments it was given unchanged.
        /// </summary>
        internal void RaiseOnClickEvent(object sender, EventArgs e) {
            if ((Texto_ClickEvent != null)) {
                Texto_ClickEvent(sender, e);
            }
        }
        
        internal void RaiseOnChange(object sender, EventArgs e) {
            if ((Texto_Change != null)) {
                Texto_Change(sender, e);
            }
        }
        
        internal void RaiseOnDblClick(object sender, EventArgs e) {
            if ((Texto_DblClick != null)) {
                Texto_DblClick(sender, e);
            }
        }
        
        /// <summary>
        /// The argument object is handed to every subscribed handler in turn, so a change one
        /// handler makes to its public fields is visible to the handlers after it.
        /// </summary>
        internal void RaiseOnKeyDownEvent(object sender, __Texto_KeyDownEvent e) {
            if ((Texto_KeyDownEvent != null)) {
                Texto_KeyDownEvent(sender, e);
            }
        }
        
        internal void RaiseOnKeyPressEvent(object sender, __Texto_KeyPressEvent e) {
            if ((Texto_KeyPressEvent != null)) {
                Texto_KeyPressEvent(sender, e);
            }
        }
        
        internal void RaiseOnKeyUpEvent(object sender, __Texto_KeyUpEvent e) {
            if ((Texto_KeyUpEvent != null)) {
                Texto_KeyUpEvent(sender, e);
            }
        }
        
        internal void RaiseOnMouseDownEvent(object sender, __Texto_MouseDownEvent e) {
            if ((Texto_MouseDownEvent != null)) {
                Texto_MouseDownEvent(sender, e);
            }
        }
        
        internal void RaiseOnMouseMoveEvent(object sender, __Texto_MouseMoveEvent e) {
            if ((Texto_MouseMoveEvent != null)) {
                Texto_MouseMoveEvent(sender, e);
            }
        }
        
        internal void RaiseOnMouseUpEvent(object sender, __Texto_MouseUpEvent e) {
            if ((Texto_MouseUpEvent != null)) {
                Texto_MouseUpEvent(sender, e);
            }
        }
        #endregion
    }

    #region Delegates and Events
    /// <summary>
    /// Carries the key code and shift state of a key-down event as public, writable 16-bit fields,
    /// set once by the constructor.
    /// </summary>
    public class __Texto_KeyDownEvent {
        
        public short keyCode;
        
        public short shift;
        
        public __Texto_KeyDownEvent(short keyCode, short shift) {
            this.keyCode = keyCode;
            this.shift = shift;
        }
    }
    
    public delegate void __Texto_KeyDownEventHandler(object sender, __Texto_KeyDownEvent e);

    /// <summary>
    /// Holds the single character code reported by a key-press event. The field is public and
    /// writable like the others.
    /// </summary>
    public class __Texto_KeyPressEvent {
        
        public short keyAscii;
        
        public __Texto_KeyPressEvent(short keyAscii) {
            this.keyAscii = keyAscii;
        }
    }
    
    public delegate void __Texto_KeyPressEventHandler(object sender, __Texto_KeyPressEvent e);

    public class __Texto_KeyUpEvent {
        
        public short keyCode;
        
        public short shift;
        
        public __Texto_KeyUpEvent(short keyCode, short shift) {
            this.keyCode = keyCode;
            this.shift = shift;
        }
    }
    
    public delegate void __Texto_KeyUpEventHandler(object sender, __Texto_KeyUpEvent e);

    /// <summary>
    /// Mouse arguments carry the button and shift states as shorts and the pointer position as
    /// floats. The move and up classes below have the same four fields in the same constructor
    /// order.
    /// </summary>
    public class __Texto_MouseDownEvent {
        
        public short button;
        
        public short shift;
        
        public float x;
        
        public float y;
        
        public __Texto_MouseDownEvent(short button, short shift, float x, float y) {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }
    
    public delegate void __Texto_MouseDownEventHandler(object sender, __Texto_MouseDownEvent e);

    public class __Texto_MouseMoveEvent {
        
        public short button;
        
        public short shift;
        
        public float x;
        
        public float y;
        
        public __Texto_MouseMoveEvent(short button, short shift, float x, float y) {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }
    
    public delegate void __Texto_MouseMoveEventHandler(object sender, __Texto_MouseMoveEvent e);

    public class __Texto_MouseUpEvent {
        
        public short button;
        
        public short shift;
        
        public float x;
        
        public float y;
        
        public __Texto_MouseUpEvent(short button, short shift, float x, float y) {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }
    
    public delegate void __Texto_MouseUpEventHandler(object sender, __Texto_MouseUpEvent e);

    /// <summary>
    /// Argument and delegate types with the same shape as the Texto key events, for a control named
    /// ComboDatos. AxTexto itself does not raise them.
    /// </summary>
    public class __ComboDatos_KeyDownEvent {
        
        public short keyCode;
        
        public short shift;
        
        public __ComboDatos_KeyDownEvent(short keyCode, short shift) {
            this.keyCode = keyCode;
            this.shift = shift;
        }
    }
    
    public delegate void __ComboDatos_KeyDownEventHandler(object sender, __ComboDatos_KeyDownEvent e);

    public class __ComboDatos_KeyPressEvent {
        
        public short keyAscii;
        
        public __ComboDatos_KeyPressEvent(short keyAscii) {
            this.keyAscii = keyAscii;
        }
    }
    
    public delegate void __ComboDatos_KeyPressEventHandler(object sender, __ComboDatos_KeyPressEvent e);

    public class __ComboDatos_KeyUpEvent {
        
        public short keyCode;
        
        public short shift;
        
        public __ComboDatos_KeyUpEvent(short keyCode, short shift) {
            this.keyCode = keyCode;
            this.shift = shift;
        }
    }
    
    public delegate void __ComboDatos_KeyUpEventHandler(object sender, __ComboDatos_KeyUpEvent e);

    /// <summary>
    /// Key event arguments and delegates for a control named ComboLista, laid out like the
    /// ComboDatos ones above.
    /// </summary>
    public class __ComboLista_KeyDownEvent {
        
        public short keyCode;
        
        public short shift;
        
        public __ComboLista_KeyDownEvent(short keyCode, short shift) {
            this.keyCode = keyCode;
            this.shift = shift;
        }
    }
    
    public delegate void __ComboLista_KeyDownEventHandler(object sender, __ComboLista_KeyDownEvent e);

    public class __ComboLista_KeyPressEvent {
        
        public short keyAscii;
        
        public __ComboLista_KeyPressEvent(short keyAscii) {
            this.keyAscii = keyAscii;
        }
    }
    
    public delegate void __ComboLista_KeyPressEventHandler(object sender, __ComboLista_KeyPressEvent e);

    public class __ComboLista_KeyUpEvent {
        
        public short keyCode;
        
        public short shift;
        
        public __ComboLista_KeyUpEvent(short keyCode, short shift) {
            this.keyCode = keyCode;
            this.shift = shift;
        }
    }
    
    public delegate void __ComboLista_KeyUpEventHandler(object sender, __ComboLista_KeyUpEvent e);
    #endregion
}
