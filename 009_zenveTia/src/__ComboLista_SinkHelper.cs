/*
 * Receives the events of the __ComboLista interface and hands each one to the delegate field named
 * for that event. Each method checks only its own field and does nothing when that field is null,
 * so an event with no handler is dropped silently. The delegate fields and the cookie are public
 * and start empty, so other code must fill them before events arrive.
 */
namespace zenveTia
{
  using System.Runtime.InteropServices;

  /// <summary>
  /// ClassInterfaceType.None exposes only the implemented interface to COM, and FHidden hides the
  /// type from type library browsers.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
  public sealed class __ComboLista_SinkHelper : __ComboLista
  {
    public __ComboLista_ClickEventHandler m_ClickDelegate;
    public __ComboLista_DblClickEventHandler m_DblClickDelegate;
    public __ComboLista_ChangeEventHandler m_ChangeDelegate;
    public __ComboLista_KeyPressEventHandler m_KeyPressDelegate;
    public __ComboLista_KeyDownEventHandler m_KeyDownDelegate;
    public __ComboLista_KeyUpEventHandler m_KeyUpDelegate;
    public __ComboLista_ScrollEventHandler m_ScrollDelegate;
    /// <summary>
    /// Starts at zero, and nothing in this class reads or changes it afterward.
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

    public void DblClick()
    {
      if (this.m_DblClickDelegate != null)
      {
        this.m_DblClickDelegate();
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

    /// <summary>
    /// keyAscii is passed by ref, so a handler that changes it changes the value the caller sees
    /// once this returns.
    /// </summary>
    public void KeyPress(ref short keyAscii)
    {
      if (this.m_KeyPressDelegate != null)
      {
        this.m_KeyPressDelegate(ref keyAscii);
        return;
      }
    }

    public void KeyDown(ref short keyCode, ref short shift)
    {
      if (this.m_KeyDownDelegate != null)
      {
        this.m_KeyDownDelegate(ref keyCode, ref shift);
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

    public void Scroll()
    {
      if (this.m_ScrollDelegate != null)
      {
        this.m_ScrollDelegate();
        return;
      }
    }

    internal __ComboLista_SinkHelper()
    {
      this.m_dwCookie = 0;
      this.m_ClickDelegate = null;
      this.m_DblClickDelegate = null;
      this.m_ChangeDelegate = null;
      this.m_KeyPressDelegate = null;
      this.m_KeyDownDelegate = null;
      this.m_KeyUpDelegate = null;
      this.m_ScrollDelegate = null;
    }
  }
}
