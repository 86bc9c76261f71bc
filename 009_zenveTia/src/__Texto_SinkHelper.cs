/*
 * Hands each event of the __Texto interface to the delegate stored in the field for that event,
 * and ignores any event whose field is null. Besides click, change and key events, it carries
 * mouse down, move and up events with button, shift state and an x, y position. The key and mouse
 * arguments are all ref, so a handler's edits flow back to the caller. The internal constructor
 * clears every field, so only code in the same assembly creates instances, and it must then assign
 * the delegates.
 */
namespace zenveTia
{
  using System.Runtime.InteropServices;

  [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
  public sealed class __Texto_SinkHelper : __Texto
  {
    public __Texto_ClickEventHandler m_ClickDelegate;
    public __Texto_ChangeEventHandler m_ChangeDelegate;
    public __Texto_DblClickEventHandler m_DblClickDelegate;
    public __Texto_KeyDownEventHandler m_KeyDownDelegate;
    public __Texto_KeyPressEventHandler m_KeyPressDelegate;
    public __Texto_KeyUpEventHandler m_KeyUpDelegate;
    public __Texto_MouseDownEventHandler m_MouseDownDelegate;
    public __Texto_MouseMoveEventHandler m_MouseMoveDelegate;
    public __Texto_MouseUpEventHandler m_MouseUpDelegate;
    /// <summary>
    /// Stays zero after construction, because this class never changes it; any other value is set
    /// by outside code through this public field.
    /// </summary>
    public int m_dwCookie;

    public void Click()
    {
      if (this.m_ClickDelegate != null)
      {
        this.m_ClickDelegate();
        return;
      }
    }

    public void Change()
    {
      if (this.m_ChangeDelegate != null)
      {
        this.m_ChangeDelegate();
        return;
      }
    }

    public void DblClick()
    {
      if (this.m_DblClickDelegate != null)
      {
        this.m_DblClickDelegate();
        return;
      }
    }

    /// <summary>
    /// With no KeyDown handler, both ref arguments are left as they were and the method just
    /// returns.
    /// </summary>
    public void KeyDown(ref short keyCode, ref short shift)
    {
      if (this.m_KeyDownDelegate != null)
      {
        this.m_KeyDownDelegate(ref keyCode, ref shift);
        return;
      }
    }

    public void KeyPress(ref short keyAscii)
    {
      if (this.m_KeyPressDelegate != null)
      {
        this.m_KeyPressDelegate(ref keyAscii);
        return;
      }
    }

    public void KeyUp(ref short keyCode, ref short shift)
    {
      if (this.m_KeyUpDelegate != null)
      {
        this.m_KeyUpDelegate(ref keyCode, ref shift);
        return;
      }
    }

    /// <summary>
    /// button, shift, x and y are handed on by reference in the same order, so whatever the handler
    /// writes replaces the caller's values.
    /// </summary>
    public void MouseDown(ref short button, ref short shift, ref float x, ref float y)
    {
      if (this.m_MouseDownDelegate != null)
      {
        this.m_MouseDownDelegate(ref button, ref shift, ref x, ref y);
        return;
      }
    }

    public void MouseMove(ref short button, ref short shift, ref float x, ref float y)
    {
      if (this.m_MouseMoveDelegate != null)
      {
        this.m_MouseMoveDelegate(ref button, ref shift, ref x, ref y);
        return;
      }
    }

    public void MouseUp(ref short button, ref short shift, ref float x, ref float y)
    {
      if (this.m_MouseUpDelegate != null)
      {
        this.m_MouseUpDelegate(ref button, ref shift, ref x, ref y);
        return;
      }
    }

    internal __Texto_SinkHelper()
    {
      this.m_dwCookie = 0;
      this.m_ClickDelegate = null;
      this.m_ChangeDelegate = null;
      this.m_DblClickDelegate = null;
      this.m_KeyDownDelegate = null;
      this.m_KeyPressDelegate = null;
      this.m_KeyUpDelegate = null;
      this.m_MouseDownDelegate = null;
      this.m_MouseMoveDelegate = null;
      this.m_MouseUpDelegate = null;
    }
  }
}
