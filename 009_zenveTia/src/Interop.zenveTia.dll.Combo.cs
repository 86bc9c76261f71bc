/*
 * Receives the events of the __ComboDatos source interface and forwards each to its matching
 * delegate field, calling it only when that field is non-null, so an unassigned handler turns its
 * event into a no-op. The cookie and delegate fields are public, so outside code sets them, and
 * the event methods read nothing else.
 */
namespace zenveTia
{
    using System.Runtime.InteropServices;

    // Represents the source interface helper for the __ComboDatos interface.
    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class __ComboDatos_SinkHelper : __ComboDatos
    {
		/// <summary>
		/// Internal, so only this assembly can create it; starting with no delegates means every
		/// event is ignored until a handler field is assigned.
		/// </summary>
		internal __ComboDatos_SinkHelper()
		{
			m_dwCookie = 0;
			m_ClickDelegate = null;
			m_DblClickDelegate = null;
			m_ChangeDelegate = null;
			m_KeyPressDelegate = null;
			m_KeyDownDelegate = null;
			m_KeyUpDelegate = null;
			m_ScrollDelegate = null;
		}

		public void Click() 
		{
			if (m_ClickDelegate != null) 
			{
				m_ClickDelegate();
			}
		}

		public void DblClick() 
		{
			if (m_DblClickDelegate != null) 
			{
				m_DblClickDelegate();
			}
		}

		public void Change() 
		{
			if (m_ChangeDelegate != null) 
			{
				m_ChangeDelegate();
			}
		}

		/// <summary>
		/// The ref argument is handed straight to the handler, so any change it makes is seen by
		/// the caller.
		/// </summary>
		public void KeyPress(ref short a)
		{
			if (m_KeyPressDelegate != null) 
			{
				m_KeyPressDelegate(ref a);
			}
		}

		public void KeyDown(ref short a, ref short b) 
		{
			if (m_KeyDownDelegate != null) 
			{
				m_KeyDownDelegate(ref a, ref b);
			}
		}

		public void KeyUp(ref short a, ref short b) 
		{
			if (m_KeyUpDelegate != null) 
			{
				m_KeyUpDelegate(ref a, ref b);
			}
		}

		public void Scroll() 
		{
			if (m_ScrollDelegate != null) 
			{
				m_ScrollDelegate();
			}
		}

		// Holds the cookie for the connection point.
		public int m_dwCookie;

		// Handlers that this helper will call
		public __ComboDatos_ClickEventHandler m_ClickDelegate;
		public __ComboDatos_DblClickEventHandler m_DblClickDelegate;
		public __ComboDatos_ChangeEventHandler m_ChangeDelegate;
		public __ComboDatos_KeyPressEventHandler m_KeyPressDelegate;
		public __ComboDatos_KeyDownEventHandler m_KeyDownDelegate;
		public __ComboDatos_KeyUpEventHandler m_KeyUpDelegate;
		public __ComboDatos_ScrollEventHandler m_ScrollDelegate;
    }
}
