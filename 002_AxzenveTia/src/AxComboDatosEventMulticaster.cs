/*
 * Receives combo-box events through the COM event interface zenveTia.__ComboDatos and re-raises
 * each one as a .NET event on the owning AxComboDatos, with that control as sender. The key
 * callbacks wrap their ref arguments in event-argument objects and copy the handlers' values back
 * to the caller.
 */
using AxzenveTia;
using System;
using System.Runtime.InteropServices;
namespace AxzenveTia
{
    /// <summary>
    /// No class interface is generated, so COM sees this object only through the event interface it
    /// implements.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxComboDatosEventMulticaster: zenveTia.__ComboDatos
    {
        /// <summary>
        /// The control whose Raise methods every callback calls; it is set once, in the
        /// constructor.
        /// </summary>
        private AxComboDatos parent;
        
public AxComboDatosEventMulticaster(AxComboDatos parent)
        {
            this.parent = parent;
        }
        public virtual void Click()
        {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnClickEvent(this.parent, e);

        }
        public virtual void DblClick()
        {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnDblClick(this.parent, e);

        }
        public virtual void Change()
        {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnChange(this.parent, e);

        }
        public virtual void KeyPress(ref  short keyAscii)
        {
            __ComboDatos_KeyPressEvent e = new __ComboDatos_KeyPressEvent(keyAscii);
            this.parent.RaiseOnKeyPressEvent(this.parent, e);
            // Writing the value back returns any handler change to the event source through the
            // ref parameter.
            keyAscii = e.keyAscii;
        }
        public virtual void KeyDown(ref  short keyCode, ref  short shift)
        {
            __ComboDatos_KeyDownEvent e = new __ComboDatos_KeyDownEvent(keyCode, shift);
            this.parent.RaiseOnKeyDownEvent(this.parent, e);
            // Both ref values are copied back, so handlers can change the key code and the shift
            // state.
            keyCode = e.keyCode;
            shift = e.shift;
        }
        public virtual void KeyUp(ref  short keyCode, ref  short shift)
        {
            __ComboDatos_KeyUpEvent e = new __ComboDatos_KeyUpEvent(keyCode, shift);
            this.parent.RaiseOnKeyUpEvent(this.parent, e);
            keyCode = e.keyCode;
            shift = e.shift;
        }
        public virtual void Scroll()
        {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnScroll(this.parent, e);

        }
    }
}
