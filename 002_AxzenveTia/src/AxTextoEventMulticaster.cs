/*
 * Relays events from a COM text control to its .NET wrapper. Each method packs the incoming
 * arguments into an event object, then asks the parent wrapper to raise the matching event with
 * itself as sender. For key and mouse events, the fields are then copied back into the ref
 * parameters.
 */
namespace AxzenveTia 
{
	using System;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;

	/// <summary>
	/// With ClassInterfaceType.None, COM gets no generated class interface, so callers reach these
	/// methods only through the implemented event interface.
	/// </summary>
	[ClassInterface( ClassInterfaceType.None )]
	public class AxTextoEventMulticaster : zenveTia.__Texto 
	{
		/// <summary>
		/// The wrapper that raises the events. It is set once by the constructor and passed as
		/// sender every time.
		/// </summary>
		private AxTexto parent;
		public AxTextoEventMulticaster( AxTexto parent )
		{
			this.parent = parent;
		}
		public virtual void Click(){
			System.EventArgs e = new System.EventArgs();
			parent.RaiseOnClickEvent( parent, e);
		}
		public virtual void Change(){
			System.EventArgs e = new System.EventArgs();
			parent.RaiseOnChange( parent, e);
		}
		public virtual void DblClick(){
			System.EventArgs e = new System.EventArgs();
			parent.RaiseOnDblClick( parent, e);
		}
		public virtual void KeyDown(ref short keyCode, ref short shift){
			__Texto_KeyDownEvent e = new __Texto_KeyDownEvent(keyCode, shift);
			parent.RaiseOnKeyDownEvent( parent, e);
			// Copying back after handlers run lets a handler alter the key code or shift state
			// returned to the caller.
			keyCode = e.keyCode;
			shift = e.shift;
		}
		public virtual void KeyPress(ref short keyAscii){
			__Texto_KeyPressEvent e = new __Texto_KeyPressEvent(keyAscii);
			parent.RaiseOnKeyPressEvent( parent, e);
			// A handler's change to keyAscii is returned to the caller the same way.
			keyAscii = e.keyAscii;
		}
		public virtual void KeyUp(ref short keyCode, ref short shift){
			__Texto_KeyUpEvent e = new __Texto_KeyUpEvent(keyCode, shift);
			parent.RaiseOnKeyUpEvent( parent, e);
			keyCode = e.keyCode;
			shift = e.shift;
		}
		public virtual void MouseDown(ref short button, ref short shift, ref float x, ref float y){
			__Texto_MouseDownEvent e = new __Texto_MouseDownEvent(button, shift, x, y);
			parent.RaiseOnMouseDownEvent( parent, e);
			// Button, shift and coordinates are written back so handler edits reach the caller.
			button = e.button;
			shift = e.shift;
			x = e.x;
			y = e.y;
		}
		public virtual void MouseMove(ref short button, ref short shift, ref float x, ref float y){
			__Texto_MouseMoveEvent e = new __Texto_MouseMoveEvent(button, shift, x, y);
			parent.RaiseOnMouseMoveEvent( parent, e);
			button = e.button;
			shift = e.shift;
			x = e.x;
			y = e.y;
		}
		public virtual void MouseUp(ref short button, ref short shift, ref float x, ref float y){
			__Texto_MouseUpEvent e = new __Texto_MouseUpEvent(button, shift, x, y);
			parent.RaiseOnMouseUpEvent( parent, e);
			button = e.button;
			shift = e.shift;
			x = e.x;
			y = e.y;
		}
	}
}
