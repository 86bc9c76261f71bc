/*
 * Connects .NET handlers for a combo list control to a COM connection point. Each add_ method
 * advises a new sink helper that carries one delegate and the cookie returned by Advise, and keeps
 * that helper in a shared list. The matching remove_ method unadvises and drops the first helper
 * holding an equal delegate. The connection point is found on the first add and released when the
 * list's last helper is removed; after that, both shared fields are null again. All add_ and
 * remove_ calls lock this instance, so Init and the list updates do not interleave.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace zenveTia
{
/// <summary>
/// Handler state lives in the sink helpers; this class only tracks them and the connection point
/// they are advised on.
/// </summary>
internal sealed class __ComboLista_EventProvider
: __ComboLista_Event, IDisposable
{
	/// <summary>
	/// Source object passed to the constructor; it is read only by Init and never released here.
	/// </summary>
	private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
	/// <summary>
	/// One entry per advised handler of any event kind; it is null exactly when m_ConnectionPoint
	/// is null.
	/// </summary>
	private ArrayList m_aEventSinkHelpers;
	/// <summary>
	/// Found by Init on demand and cleared again once no helper remains.
	/// </summary>
	private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

	/// <summary>
	/// Called only with the lock held and only when no connection point is set. It looks up the
	/// connection point for the interface id built from the byte array and then starts an empty
	/// helper list. A throwing lookup leaves both fields null.
	/// </summary>
	private void Init()
	{
		System.Runtime.InteropServices.ComTypes.IConnectionPoint tmp;
		Guid tmp2 = new Guid( new byte[] { 0x7, 0x90, 0x13, 0xe7, 0xd, 0x53, 0xbb, 0x4b, 0xbf, 0x8d, 0xbf, 0x56, 0x91, 0x15, 0x25, 0xc } );
		this.m_ConnectionPointContainer.FindConnectionPoint(ref tmp2, out tmp);
		this.m_ConnectionPoint =  (System.Runtime.InteropServices.ComTypes.IConnectionPoint) tmp;
		this.m_aEventSinkHelpers = new ArrayList();
	}


	/// <summary>
	/// Every call creates and advises its own helper, so one handler added twice needs two
	/// remove_Click calls.
	/// </summary>
	public void add_Click(__ComboLista_ClickEventHandler eventSink)
	{
		System.Threading.Monitor.Enter(this);
		try
		{
			// Only the first add of any event kind pays for the lookup.
			if (null == this.m_ConnectionPoint)
				this.Init();
			
			__ComboLista_SinkHelper eventSinkHelper = new __ComboLista_SinkHelper();
			Int32 cookie = 0;
			// The helper is added to the list only after Advise returns, so a failed Advise leaves
			// no stale entry.
			this.m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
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
	/// Looks for the first helper whose Click delegate equals the argument; if none matches or no
	/// list exists, the call changes nothing.
	/// </summary>
	public void remove_Click(__ComboLista_ClickEventHandler eventSink)
	{
		System.Threading.Monitor.Enter(this);
		try
		{
			if (null != this.m_aEventSinkHelpers)
			{
				Int32 count = this.m_aEventSinkHelpers.Count;
				for (Int32 index = 0; index < count; ++index)
				{
					__ComboLista_SinkHelper eventSinkHelper = (__ComboLista_SinkHelper) this.m_aEventSinkHelpers[index];
					// Helpers without a Click delegate fail the null check and are passed over, so
					// Click removal never disturbs handlers of other kinds.
					if (null != eventSinkHelper.m_ClickDelegate && eventSinkHelper.m_ClickDelegate.Equals(eventSink))
					{
					    // The break that follows makes this in-loop removal safe, because the
					    // indexes after this one shift down by one.
					    this.m_aEventSinkHelpers.RemoveAt(index);
						this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
						// count was taken before RemoveAt. Example: with handlers for Click,
						// Change and KeyUp, count is 3 on the first removal and then 2, and only
						// the third removal sees 1 and releases the connection point.
						if (1 == count)
						{
							// Nulling both fields after the release lets the next add_ call Init
							// again instead of using a released object.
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
	/// Identical to add_Click apart from the helper field that receives the handler.
	/// </summary>
	public void add_DblClick(__ComboLista_DblClickEventHandler eventSink)
	{
		System.Threading.Monitor.Enter(this);
		try
		{
			if (null == this.m_ConnectionPoint)
				this.Init();
			
			__ComboLista_SinkHelper eventSinkHelper = new __ComboLista_SinkHelper();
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
	/// Only the DblClick field is compared; a Click helper wrapping the same method is not
	/// affected.
	/// </summary>
	public void remove_DblClick(__ComboLista_DblClickEventHandler eventSink)
	{
		System.Threading.Monitor.Enter(this);
		try
		{
			if (null != this.m_aEventSinkHelpers)
			{
				Int32 count = this.m_aEventSinkHelpers.Count;
				for (Int32 index = 0; index < count; ++index)
				{
					__ComboLista_SinkHelper eventSinkHelper = (__ComboLista_SinkHelper) this.m_aEventSinkHelpers[index];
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
	/// A Change helper keeps the connection point alive for all events while it stays in the list.
	/// </summary>
	public void add_Change(__ComboLista_ChangeEventHandler eventSink)
	{
		System.Threading.Monitor.Enter(this);
		try
		{
			if (null == this.m_ConnectionPoint)
				this.Init();
			
			__ComboLista_SinkHelper eventSinkHelper = new __ComboLista_SinkHelper();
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

	/// <summary>
	/// Removes at most one matching Change helper per call.
	/// </summary>
	public void remove_Change(__ComboLista_ChangeEventHandler eventSink)
	{
		System.Threading.Monitor.Enter(this);
		try
		{
			if (null != this.m_aEventSinkHelpers)
			{
				Int32 count = this.m_aEventSinkHelpers.Count;
				for (Int32 index = 0; index < count; ++index)
				{
					__ComboLista_SinkHelper eventSinkHelper = (__ComboLista_SinkHelper) this.m_aEventSinkHelpers[index];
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
	/// Runs Init first if every earlier handler has been removed and the connection point was
	/// released.
	/// </summary>
	public void add_KeyPress(__ComboLista_KeyPressEventHandler eventSink)
	{
		System.Threading.Monitor.Enter(this);
		try
		{
			if (null == this.m_ConnectionPoint)
				this.Init();
			
			__ComboLista_SinkHelper eventSinkHelper = new __ComboLista_SinkHelper();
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

	public void remove_KeyPress(__ComboLista_KeyPressEventHandler eventSink)
	{
		System.Threading.Monitor.Enter(this);
		try
		{
			if (null != this.m_aEventSinkHelpers)
			{
				Int32 count = this.m_aEventSinkHelpers.Count;
				for (Int32 index = 0; index < count; ++index)
				{
					__ComboLista_SinkHelper eventSinkHelper = (__ComboLista_SinkHelper) this.m_aEventSinkHelpers[index];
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

	/// <summary>
	/// The lock is held from the null check through the list insert, so two threads cannot both run
	/// Init.
	/// </summary>
	public void add_KeyDown(__ComboLista_KeyDownEventHandler eventSink)
	{
		System.Threading.Monitor.Enter(this);
		try
		{
			if (null == this.m_ConnectionPoint)
				this.Init();
			
			__ComboLista_SinkHelper eventSinkHelper = new __ComboLista_SinkHelper();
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

	public void remove_KeyDown(__ComboLista_KeyDownEventHandler eventSink)
	{
		System.Threading.Monitor.Enter(this);
		try
		{
			if (null != this.m_aEventSinkHelpers)
			{
				Int32 count = this.m_aEventSinkHelpers.Count;
				for (Int32 index = 0; index < count; ++index)
				{
					__ComboLista_SinkHelper eventSinkHelper = (__ComboLista_SinkHelper) this.m_aEventSinkHelpers[index];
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

	/// <summary>
	/// The cookie stored on the helper is the only handle later used to unadvise it.
	/// </summary>
	public void add_KeyUp(__ComboLista_KeyUpEventHandler eventSink)
	{
		System.Threading.Monitor.Enter(this);
		try
		{
			if (null == this.m_ConnectionPoint)
				this.Init();
			
			__ComboLista_SinkHelper eventSinkHelper = new __ComboLista_SinkHelper();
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
	/// An unknown handler leaves the list and the connection point untouched.
	/// </summary>
	public void remove_KeyUp(__ComboLista_KeyUpEventHandler eventSink)
	{
		System.Threading.Monitor.Enter(this);
		try
		{
			if (null != this.m_aEventSinkHelpers)
			{
				Int32 count = this.m_aEventSinkHelpers.Count;
				for (Int32 index = 0; index < count; ++index)
				{
					__ComboLista_SinkHelper eventSinkHelper = (__ComboLista_SinkHelper) this.m_aEventSinkHelpers[index];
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

	public void add_Scroll(__ComboLista_ScrollEventHandler eventSink)
	{
		System.Threading.Monitor.Enter(this);
		try
		{
			if (null == this.m_ConnectionPoint)
				this.Init();
			
			__ComboLista_SinkHelper eventSinkHelper = new __ComboLista_SinkHelper();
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

	/// <summary>
	/// Removing the final helper of any kind, not just the final Scroll helper, releases the
	/// connection point.
	/// </summary>
	public void remove_Scroll(__ComboLista_ScrollEventHandler eventSink)
	{
		System.Threading.Monitor.Enter(this);
		try
		{
			if (null != this.m_aEventSinkHelpers)
			{
				Int32 count = this.m_aEventSinkHelpers.Count;
				for (Int32 index = 0; index < count; ++index)
				{
					__ComboLista_SinkHelper eventSinkHelper = (__ComboLista_SinkHelper) this.m_aEventSinkHelpers[index];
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
	/// The cast throws InvalidCastException if pUnk lacks IConnectionPointContainer. Nothing else
	/// happens until the first add_.
	/// </summary>
	public __ComboLista_EventProvider(object pUnk)
	{
		this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) pUnk;
	}


	#region IDisposable implementation
	public void Dispose()
	{
		GC.SuppressFinalize(this);
	}
	#endregion
}



}
