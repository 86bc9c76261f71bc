/*
 * Connects .NET event handlers for a combo control to a COM connection point. Each add_ method
 * wraps one handler in a new sink helper, advises that helper on the connection point and records
 * it together with its cookie. Each remove_ method finds the helper holding an equal delegate,
 * unadvises its cookie and drops it. The connection point is looked up on the first add and
 * released when the last helper is removed or on Dispose, so m_ConnectionPoint and
 * m_aEventSinkHelpers are either both null or both set. Every add_, remove_ and Dispose call holds
 * the lock on this instance while it touches those fields.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace zenveTia
{
/// <summary>
/// Holds no handler directly: each subscription lives in its own sink helper object kept in the
/// shared list.
/// </summary>
internal sealed class __ComboDatos_EventProvider
: __ComboDatos_Event, IDisposable
{
	/// <summary>
	/// Source object handed to the constructor; only Init reads it, to look up the connection
	/// point, and this class never releases it.
	/// </summary>
	private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
	/// <summary>
	/// Sink helpers currently advised, one per successful add_ call and mixed across all event
	/// kinds; Init creates it empty and teardown sets it to null.
	/// </summary>
	private ArrayList m_aEventSinkHelpers;
	/// <summary>
	/// Non-null once Init has run; set back to null when the last helper is removed or on Dispose,
	/// so the next add_ looks it up again.
	/// </summary>
	private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

	/// <summary>
	/// Runs only under the caller's lock, when m_ConnectionPoint is null. Asks the container for
	/// the connection point matching the interface id built from the byte array, then starts an
	/// empty helper list. If FindConnectionPoint throws, neither field is assigned and the next
	/// add_ tries again.
	/// </summary>
	private void Init()
	{
		System.Runtime.InteropServices.ComTypes.IConnectionPoint tmp;
		Guid tmp2 = new Guid( new byte[] { 0xdc, 0x87, 0xeb, 0xdf, 0x60, 0x65, 0x96, 0x47, 0x90, 0x83, 0x59, 0x3b, 0x9, 0x69, 0x6a, 0x5d } );
		this.m_ConnectionPointContainer.FindConnectionPoint(ref tmp2, out tmp);
		this.m_ConnectionPoint =  (System.Runtime.InteropServices.ComTypes.IConnectionPoint) tmp;
		this.m_aEventSinkHelpers = new ArrayList();
	}


	/// <summary>
	/// Each call advises a separate sink object. Adding the same handler twice therefore gives two
	/// helpers with two cookies, and remove_Click must be called twice to detach both.
	/// </summary>
	public void add_Click(__ComboDatos_ClickEventHandler eventSink)
	{
		System.Threading.Monitor.Enter(this);
		try
		{
			// The first subscription of any kind triggers the lookup; later subscriptions reuse
			// the same connection point.
			if (null == this.m_ConnectionPoint)
				this.Init();
			
			__ComboDatos_SinkHelper eventSinkHelper = new __ComboDatos_SinkHelper();
			Int32 cookie = 0;
			// Advise runs before the helper is stored. If it throws, the list is left unchanged,
			// but a connection point found by Init just before stays set.
			this.m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
			// The cookie is kept on the helper because Unadvise needs it at removal or Dispose
			// time.
			eventSinkHelper.m_dwCookie = cookie;
			eventSinkHelper.m_ClickDelegate = eventSink;
			this.m_aEventSinkHelpers.Add(eventSinkHelper);
		}
		finally
		{
			System.Threading.Monitor.Exit(this);
		}
	}

	/// <summary>
	/// Detaches only the first helper whose Click delegate equals the argument. No match, or a list
	/// that was never created, leaves all state unchanged.
	/// </summary>
	public void remove_Click(__ComboDatos_ClickEventHandler eventSink)
	{
		System.Threading.Monitor.Enter(this);
		try
		{
			if (null != this.m_aEventSinkHelpers)
			{
				Int32 count = this.m_aEventSinkHelpers.Count;
				for (Int32 index = 0; index < count; ++index)
				{
					__ComboDatos_SinkHelper eventSinkHelper = (__ComboDatos_SinkHelper) this.m_aEventSinkHelpers[index];
					// The null check skips helpers with no Click delegate. Delegate Equals
					// compares target and method, so an equal but separately created delegate
					// still matches.
					if (null != eventSinkHelper.m_ClickDelegate && eventSinkHelper.m_ClickDelegate.Equals(eventSink))
					{
					    // Removing inside the loop is only sound because the loop breaks right
					    // after. Continuing would skip the element that shifted into this index
					    // and could read past the shortened list.
					    this.m_aEventSinkHelpers.RemoveAt(index);
						this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
						// count was read before RemoveAt, so 1 here means the list is now empty.
						// Example: with one Click and one Scroll handler, count is 2, so removing
						// Click keeps the connection point; removing Scroll afterwards sees count
						// 1 and releases it.
						if (1 == count)
						{
							// Releasing and nulling both fields returns the provider to its
							// starting state, so a later add_ runs Init again.
							Marshal.ReleaseComObject(this.m_ConnectionPoint);
							this.m_ConnectionPoint = null;
							this.m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
		}
		finally
		{
			System.Threading.Monitor.Exit(this);
		}
	}

	/// <summary>
	/// Same flow as add_Click, with the handler stored in the helper's DblClick field.
	/// </summary>
	public void add_DblClick(__ComboDatos_DblClickEventHandler eventSink)
	{
		System.Threading.Monitor.Enter(this);
		try
		{
			if (null == this.m_ConnectionPoint)
				this.Init();
			
			__ComboDatos_SinkHelper eventSinkHelper = new __ComboDatos_SinkHelper();
			Int32 cookie = 0;
			this.m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
			eventSinkHelper.m_dwCookie = cookie;
			eventSinkHelper.m_DblClickDelegate = eventSink;
			this.m_aEventSinkHelpers.Add(eventSinkHelper);
		}
		finally
		{
			System.Threading.Monitor.Exit(this);
		}
	}

	/// <summary>
	/// Matches on the DblClick field only. The last removal of any event kind tears down the shared
	/// connection point.
	/// </summary>
	public void remove_DblClick(__ComboDatos_DblClickEventHandler eventSink)
	{
		System.Threading.Monitor.Enter(this);
		try
		{
			if (null != this.m_aEventSinkHelpers)
			{
				Int32 count = this.m_aEventSinkHelpers.Count;
				for (Int32 index = 0; index < count; ++index)
				{
					__ComboDatos_SinkHelper eventSinkHelper = (__ComboDatos_SinkHelper) this.m_aEventSinkHelpers[index];
					if (null != eventSinkHelper.m_DblClickDelegate && eventSinkHelper.m_DblClickDelegate.Equals(eventSink))
					{
					    this.m_aEventSinkHelpers.RemoveAt(index);
						this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
						if (1 == count)
						{
							Marshal.ReleaseComObject(this.m_ConnectionPoint);
							this.m_ConnectionPoint = null;
							this.m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
		}
		finally
		{
			System.Threading.Monitor.Exit(this);
		}
	}

	/// <summary>
	/// A Change helper counts toward the shared list, so while it stays advised it keeps the
	/// connection point alive for handlers of other events.
	/// </summary>
	public void add_Change(__ComboDatos_ChangeEventHandler eventSink)
	{
		System.Threading.Monitor.Enter(this);
		try
		{
			if (null == this.m_ConnectionPoint)
				this.Init();
			
			__ComboDatos_SinkHelper eventSinkHelper = new __ComboDatos_SinkHelper();
			Int32 cookie = 0;
			this.m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
			eventSinkHelper.m_dwCookie = cookie;
			eventSinkHelper.m_ChangeDelegate = eventSink;
			this.m_aEventSinkHelpers.Add(eventSinkHelper);
		}
		finally
		{
			System.Threading.Monitor.Exit(this);
		}
	}

	public void remove_Change(__ComboDatos_ChangeEventHandler eventSink)
	{
		System.Threading.Monitor.Enter(this);
		try
		{
			if (null != this.m_aEventSinkHelpers)
			{
				Int32 count = this.m_aEventSinkHelpers.Count;
				for (Int32 index = 0; index < count; ++index)
				{
					__ComboDatos_SinkHelper eventSinkHelper = (__ComboDatos_SinkHelper) this.m_aEventSinkHelpers[index];
					if (null != eventSinkHelper.m_ChangeDelegate && eventSinkHelper.m_ChangeDelegate.Equals(eventSink))
					{
					    this.m_aEventSinkHelpers.RemoveAt(index);
						this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
						if (1 == count)
						{
							Marshal.ReleaseComObject(this.m_ConnectionPoint);
							this.m_ConnectionPoint = null;
							this.m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
		}
		finally
		{
			System.Threading.Monitor.Exit(this);
		}
	}

	/// <summary>
	/// Initialises the connection point lazily if no handler of any kind is attached yet.
	/// </summary>
	public void add_KeyPress(__ComboDatos_KeyPressEventHandler eventSink)
	{
		System.Threading.Monitor.Enter(this);
		try
		{
			if (null == this.m_ConnectionPoint)
				this.Init();
			
			__ComboDatos_SinkHelper eventSinkHelper = new __ComboDatos_SinkHelper();
			Int32 cookie = 0;
			this.m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
			eventSinkHelper.m_dwCookie = cookie;
			eventSinkHelper.m_KeyPressDelegate = eventSink;
			this.m_aEventSinkHelpers.Add(eventSinkHelper);
		}
		finally
		{
			System.Threading.Monitor.Exit(this);
		}
	}

	/// <summary>
	/// A KeyPress handler that was never added finds no match, and the loop ends without touching
	/// the connection point.
	/// </summary>
	public void remove_KeyPress(__ComboDatos_KeyPressEventHandler eventSink)
	{
		System.Threading.Monitor.Enter(this);
		try
		{
			if (null != this.m_aEventSinkHelpers)
			{
				Int32 count = this.m_aEventSinkHelpers.Count;
				for (Int32 index = 0; index < count; ++index)
				{
					__ComboDatos_SinkHelper eventSinkHelper = (__ComboDatos_SinkHelper) this.m_aEventSinkHelpers[index];
					if (null != eventSinkHelper.m_KeyPressDelegate && eventSinkHelper.m_KeyPressDelegate.Equals(eventSink))
					{
					    this.m_aEventSinkHelpers.RemoveAt(index);
						this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
						if (1 == count)
						{
							Marshal.ReleaseComObject(this.m_ConnectionPoint);
							this.m_ConnectionPoint = null;
							this.m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
		}
		finally
		{
			System.Threading.Monitor.Exit(this);
		}
	}

	public void add_KeyDown(__ComboDatos_KeyDownEventHandler eventSink)
	{
		System.Threading.Monitor.Enter(this);
		try
		{
			if (null == this.m_ConnectionPoint)
				this.Init();
			
			__ComboDatos_SinkHelper eventSinkHelper = new __ComboDatos_SinkHelper();
			Int32 cookie = 0;
			this.m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
			eventSinkHelper.m_dwCookie = cookie;
			eventSinkHelper.m_KeyDownDelegate = eventSink;
			this.m_aEventSinkHelpers.Add(eventSinkHelper);
		}
		finally
		{
			System.Threading.Monitor.Exit(this);
		}
	}

	/// <summary>
	/// Each call detaches at most one KeyDown helper, even when several equal ones exist.
	/// </summary>
	public void remove_KeyDown(__ComboDatos_KeyDownEventHandler eventSink)
	{
		System.Threading.Monitor.Enter(this);
		try
		{
			if (null != this.m_aEventSinkHelpers)
			{
				Int32 count = this.m_aEventSinkHelpers.Count;
				for (Int32 index = 0; index < count; ++index)
				{
					__ComboDatos_SinkHelper eventSinkHelper = (__ComboDatos_SinkHelper) this.m_aEventSinkHelpers[index];
					if (null != eventSinkHelper.m_KeyDownDelegate && eventSinkHelper.m_KeyDownDelegate.Equals(eventSink))
					{
					    this.m_aEventSinkHelpers.RemoveAt(index);
						this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
						if (1 == count)
						{
							Marshal.ReleaseComObject(this.m_ConnectionPoint);
							this.m_ConnectionPoint = null;
							this.m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
		}
		finally
		{
			System.Threading.Monitor.Exit(this);
		}
	}

	public void add_KeyUp(__ComboDatos_KeyUpEventHandler eventSink)
	{
		System.Threading.Monitor.Enter(this);
		try
		{
			if (null == this.m_ConnectionPoint)
				this.Init();
			
			__ComboDatos_SinkHelper eventSinkHelper = new __ComboDatos_SinkHelper();
			Int32 cookie = 0;
			this.m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
			eventSinkHelper.m_dwCookie = cookie;
			eventSinkHelper.m_KeyUpDelegate = eventSink;
			this.m_aEventSinkHelpers.Add(eventSinkHelper);
		}
		finally
		{
			System.Threading.Monitor.Exit(this);
		}
	}

	/// <summary>
	/// Removal order across event kinds does not matter; only the final remaining helper triggers
	/// the release.
	/// </summary>
	public void remove_KeyUp(__ComboDatos_KeyUpEventHandler eventSink)
	{
		System.Threading.Monitor.Enter(this);
		try
		{
			if (null != this.m_aEventSinkHelpers)
			{
				Int32 count = this.m_aEventSinkHelpers.Count;
				for (Int32 index = 0; index < count; ++index)
				{
					__ComboDatos_SinkHelper eventSinkHelper = (__ComboDatos_SinkHelper) this.m_aEventSinkHelpers[index];
					if (null != eventSinkHelper.m_KeyUpDelegate && eventSinkHelper.m_KeyUpDelegate.Equals(eventSink))
					{
					    this.m_aEventSinkHelpers.RemoveAt(index);
						this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
						if (1 == count)
						{
							Marshal.ReleaseComObject(this.m_ConnectionPoint);
							this.m_ConnectionPoint = null;
							this.m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
		}
		finally
		{
			System.Threading.Monitor.Exit(this);
		}
	}

	/// <summary>
	/// Like the other add_ methods, it holds the lock across Init, Advise and the list insert, so
	/// concurrent adds cannot both run Init.
	/// </summary>
	public void add_Scroll(__ComboDatos_ScrollEventHandler eventSink)
	{
		System.Threading.Monitor.Enter(this);
		try
		{
			if (null == this.m_ConnectionPoint)
				this.Init();
			
			__ComboDatos_SinkHelper eventSinkHelper = new __ComboDatos_SinkHelper();
			Int32 cookie = 0;
			this.m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
			eventSinkHelper.m_dwCookie = cookie;
			eventSinkHelper.m_ScrollDelegate = eventSink;
			this.m_aEventSinkHelpers.Add(eventSinkHelper);
		}
		finally
		{
			System.Threading.Monitor.Exit(this);
		}
	}

	public void remove_Scroll(__ComboDatos_ScrollEventHandler eventSink)
	{
		System.Threading.Monitor.Enter(this);
		try
		{
			if (null != this.m_aEventSinkHelpers)
			{
				Int32 count = this.m_aEventSinkHelpers.Count;
				for (Int32 index = 0; index < count; ++index)
				{
					__ComboDatos_SinkHelper eventSinkHelper = (__ComboDatos_SinkHelper) this.m_aEventSinkHelpers[index];
					if (null != eventSinkHelper.m_ScrollDelegate && eventSinkHelper.m_ScrollDelegate.Equals(eventSink))
					{
					    this.m_aEventSinkHelpers.RemoveAt(index);
						this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
						if (1 == count)
						{
							Marshal.ReleaseComObject(this.m_ConnectionPoint);
							this.m_ConnectionPoint = null;
							this.m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
		}
		finally
		{
			System.Threading.Monitor.Exit(this);
		}
	}


	/// <summary>
	/// The cast throws InvalidCastException if pUnk does not support IConnectionPointContainer. No
	/// connection point is looked up until the first add_.
	/// </summary>
	public __ComboDatos_EventProvider(object pUnk)
	{
		this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) pUnk;
	}


	#region IDisposable implementation
	/// <summary>
	/// Unadvises every attached handler and releases the connection point, then suppresses
	/// finalization.
	/// </summary>
	public void Dispose()
	{
		System.Threading.Monitor.Enter(this);
		try
		{
			// A non-null connection point means Init has run, so the helper list is non-null too.
			// A second Dispose finds both fields null and does nothing.
			if (null != this.m_ConnectionPoint)
			{
				Int32 count = this.m_aEventSinkHelpers.Count;
				for (Int32 index = 0; index < count; ++index)
				{
					__ComboDatos_SinkHelper eventSinkHelper = (__ComboDatos_SinkHelper) this.m_aEventSinkHelpers[index];
					// Helpers are unadvised but left in the list, which is dropped as a whole just
					// below.
					this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
				}
				Marshal.ReleaseComObject(this.m_ConnectionPoint);
				this.m_ConnectionPoint = null;
				this.m_aEventSinkHelpers = null;
			}
		}
		finally
		{
			System.Threading.Monitor.Exit(this);
		}
		// Called after the lock is released, since it reads no shared state.
		GC.SuppressFinalize(this);
	}
	#endregion
}



}
