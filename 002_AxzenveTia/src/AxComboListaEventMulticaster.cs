/*
 * Receives the combo control's events through the __ComboLista methods and forwards each one to
 * the owning AxComboLista, which raises it with itself as sender. Key events carry their ref
 * arguments in an event object and copy them back after the handlers run.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using zenveTia;

namespace AxzenveTia
{
	/// <summary>
	/// ClassInterfaceType.None keeps COM from generating a class interface, so only the implemented
	/// __ComboLista members are exposed.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public class AxComboListaEventMulticaster : __ComboLista
	{
		private AxComboLista parent;

		public AxComboListaEventMulticaster(AxComboLista parent)
		{
			this.parent = parent;
		}

		public virtual void Click()
		{
			EventArgs e = new EventArgs();
			parent.RaiseOnClickEvent(parent, e);
		}

		public virtual void DblClick()
		{
			EventArgs e = new EventArgs();
			parent.RaiseOnDblClick(parent, e);
		}

		public virtual void Change()
		{
			EventArgs e = new EventArgs();
			parent.RaiseOnChange(parent, e);
		}

		public virtual void KeyPress(ref short keyAscii)
		{
			__ComboLista_KeyPressEvent e = new __ComboLista_KeyPressEvent(keyAscii);
			parent.RaiseOnKeyPressEvent(parent, e);
			// Copying back after raising lets a handler change the key value before the caller
			// sees it.
			keyAscii = e.keyAscii;
		}

		public virtual void KeyDown(ref short keyCode, ref short shift)
		{
			__ComboLista_KeyDownEvent e = new __ComboLista_KeyDownEvent(keyCode, shift);
			parent.RaiseOnKeyDownEvent(parent, e);
			keyCode = e.keyCode;
			shift = e.shift;
		}

		public virtual void KeyUp(ref short keyCode, ref short shift)
		{
			__ComboLista_KeyUpEvent e = new __ComboLista_KeyUpEvent(keyCode, shift);
			parent.RaiseOnKeyUpEvent(parent, e);
			keyCode = e.keyCode;
			shift = e.shift;
		}

		public virtual void Scroll()
		{
			EventArgs e = new EventArgs();
			parent.RaiseOnScroll(parent, e);
		}
	}
}
