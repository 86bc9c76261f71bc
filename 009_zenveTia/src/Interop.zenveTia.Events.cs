/*
 * Declares the COM types that managed code uses to reach a set of text and combo controls. There
 * is one dual interface of text-control properties and three dispatch-only event interfaces, and
 * each event interface comes with delegates whose signatures match its methods. Every member has
 * no managed body, so calls are bound by the GUIDs, member order and dispatch IDs given here.
 * Keyboard and mouse arguments travel by reference in both directions, so a value a handler
 * changes is seen again by the caller.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace zenveTia
{
    /// <summary>
    /// The GUID and flags must match the COM type library exactly. FDual means callers may use
    /// either the vtable or IDispatch, so both the member order below and the DispIds matter, and
    /// reordering members or changing IDs would send calls to the wrong property.
    /// </summary>
    [Guid("BB5F1F31-F87D-4B1A-92E9-5878071ABA1B")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface _Texto
    {
        /// <summary>
        /// Each accessor is InternalCall, which hands it to the runtime's COM call path instead of
        /// a managed body. The DispIds count down by one from this member to Text, and each must
        /// stay unique within the interface.
        /// </summary>
        [DispId(1745027086)]
        bool Apariencia { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(1745027085)]
        bool Enabled { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Strings cross the boundary as BSTRs in both directions, for the getter's return and the
        /// setter's value alike. The same marshaling appears on SinFormato, Mascara, SelText and
        /// Text.
        /// </summary>
        [DispId(1745027084)]
        string Formato { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(1745027083)]
        string SinFormato { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(1745027082)]
        bool Mayusculas { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(1745027081)]
        string Mascara { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Length and selection values are 16-bit shorts, so nothing above 32767 can be read or
        /// written through this interface.
        /// </summary>
        [DispId(1745027080)]
        short MaxLength { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(1745027079)]
        bool Numerico { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(1745027078)]
        short BorderStyle { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// ComAliasName marks the uint as an OLE_COLOR, so a color passes as its raw 32-bit value
        /// rather than as a managed color type. Any conversion is left to the caller, and the same
        /// holds for ForeColor.
        /// </summary>
        [DispId(1745027077)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint BackColor { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(1745027076)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint ForeColor { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(1745027075)]
        short SelLength { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// SelStart and SelText carry the hidden flag on both accessors. This keeps them out of the
        /// type library's browsing view but leaves them callable like any other property.
        /// </summary>
        [DispId(1745027074)]
        short SelStart { [MethodImpl(MethodImplOptions.InternalCall)] [TypeLibFunc(TypeLibFuncFlags.FHidden)] get; [MethodImpl(MethodImplOptions.InternalCall)] [TypeLibFunc(TypeLibFuncFlags.FHidden)] set; }

        [DispId(1745027073)]
        string SelText { [MethodImpl(MethodImplOptions.InternalCall)] [TypeLibFunc(TypeLibFuncFlags.FHidden)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [TypeLibFunc(TypeLibFuncFlags.FHidden)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(1745027072)]
        string Text { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr)] set; }
    }
    /// <summary>
    /// The delegates are kept out of COM with ComVisible(false). Each one takes the same parameters
    /// as the like-named method of __ComboDatos.
    /// </summary>
    [ComVisible(false)]
    public delegate void __ComboDatos_ChangeEventHandler();
    [ComVisible(false)]
    public delegate void __ComboDatos_ClickEventHandler();
    [ComVisible(false)]
    public delegate void __ComboDatos_DblClickEventHandler();
    /// <summary>
    /// In and Out on the ref shorts make the key code and shift state marshal back after the
    /// handler returns, so a changed value reaches the event source.
    /// </summary>
    [ComVisible(false)]
    public delegate void __ComboDatos_KeyDownEventHandler([In][Out] ref short KeyCode, [In][Out] ref short Shift);
    [ComVisible(false)]
    public delegate void __ComboDatos_KeyPressEventHandler([In][Out] ref short KeyAscii);
    [ComVisible(false)]
    public delegate void __ComboDatos_KeyUpEventHandler([In][Out] ref short KeyCode, [In][Out] ref short Shift);
    [ComVisible(false)]
    public delegate void __ComboDatos_ScrollEventHandler();
    /// <summary>
    /// Members of a dispatch-only interface are reached solely by DispId through IDispatch, so
    /// declaration order doesn't bind calls, but the IDs and parameter types must match the event
    /// source's. FNonExtensible means no members beyond these are accepted.
    /// </summary>
    [Guid("DFEB87DC-6560-4796-9083-593B09696A5D")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport]
    public interface __ComboDatos
    {
        /// <summary>
        /// PreserveSig keeps each signature as written, without the runtime turning a returned
        /// HRESULT into an exception.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Click();

        [DispId(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void DblClick();

        [DispId(3)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Change();

        /// <summary>
        /// KeyPress receives only the character code, whereas KeyDown and KeyUp receive both key
        /// code and shift state. All three take their arguments by reference in both directions.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void KeyPress([In][Out] ref short KeyAscii);

        [DispId(5)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void KeyDown([In][Out] ref short KeyCode, [In][Out] ref short Shift);

        [DispId(6)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void KeyUp([In][Out] ref short KeyCode, [In][Out] ref short Shift);

        [DispId(7)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Scroll();
    }
    /// <summary>
    /// These are the same seven delegates with the same signatures as the __ComboDatos set,
    /// declared separately so that each combo event interface has its own handler types.
    /// </summary>
    [ComVisible(false)]
    public delegate void __ComboLista_ChangeEventHandler();
    [ComVisible(false)]
    public delegate void __ComboLista_ClickEventHandler();
    [ComVisible(false)]
    public delegate void __ComboLista_DblClickEventHandler();
    [ComVisible(false)]
    public delegate void __ComboLista_KeyDownEventHandler([In][Out] ref short KeyCode, [In][Out] ref short Shift);
    [ComVisible(false)]
    public delegate void __ComboLista_KeyPressEventHandler([In][Out] ref short KeyAscii);
    [ComVisible(false)]
    public delegate void __ComboLista_KeyUpEventHandler([In][Out] ref short KeyCode, [In][Out] ref short Shift);
    [ComVisible(false)]
    public delegate void __ComboLista_ScrollEventHandler();
    /// <summary>
    /// This interface uses the same DispIds 1 to 7 in the same order as __ComboDatos, but under its
    /// own GUID, so the two interfaces are not interchangeable.
    /// </summary>
    [Guid("E7139007-530D-4BBB-BF8D-BF569115250C")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport]
    public interface __ComboLista
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Click();

        [DispId(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void DblClick();

        [DispId(3)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Change();

        [DispId(4)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void KeyPress([In][Out] ref short KeyAscii);

        [DispId(5)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void KeyDown([In][Out] ref short KeyCode, [In][Out] ref short Shift);

        [DispId(6)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void KeyUp([In][Out] ref short KeyCode, [In][Out] ref short Shift);

        [DispId(7)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Scroll();
    }
    /// <summary>
    /// The __Texto delegates share six signatures with the combo sets, omit Scroll, and add three
    /// mouse handlers.
    /// </summary>
    [ComVisible(false)]
    public delegate void __Texto_ChangeEventHandler();
    [ComVisible(false)]
    public delegate void __Texto_ClickEventHandler();
    [ComVisible(false)]
    public delegate void __Texto_DblClickEventHandler();
    [ComVisible(false)]
    public delegate void __Texto_KeyDownEventHandler([In][Out] ref short KeyCode, [In][Out] ref short Shift);
    [ComVisible(false)]
    public delegate void __Texto_KeyPressEventHandler([In][Out] ref short KeyAscii);
    [ComVisible(false)]
    public delegate void __Texto_KeyUpEventHandler([In][Out] ref short KeyCode, [In][Out] ref short Shift);
    /// <summary>
    /// Mouse events pass button and shift state as shorts and the pointer position as
    /// single-precision floats, all by reference in both directions.
    /// </summary>
    [ComVisible(false)]
    public delegate void __Texto_MouseDownEventHandler([In][Out] ref short Button, [In][Out] ref short Shift, [In][Out] ref float X, [In][Out] ref float Y);
    [ComVisible(false)]
    public delegate void __Texto_MouseMoveEventHandler([In][Out] ref short Button, [In][Out] ref short Shift, [In][Out] ref float X, [In][Out] ref float Y);
    [ComVisible(false)]
    public delegate void __Texto_MouseUpEventHandler([In][Out] ref short Button, [In][Out] ref short Shift, [In][Out] ref float X, [In][Out] ref float Y);
    /// <summary>
    /// Unlike the combo interfaces, this one numbers Change 2 and DblClick 3 and puts KeyDown
    /// before KeyPress, with mouse events at 7 to 9. The IDs are what bind events, so copying
    /// numbers from another interface would route events to the wrong method.
    /// </summary>
    [Guid("4DDAF9E2-AD15-480D-8BA6-A6D3531BB355")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport]
    public interface __Texto
    {
        /// <summary>
        /// Click keeps ID 1 here as in the combo interfaces. From ID 2 onward the numbering
        /// differs, so each ID must be checked against this interface alone.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Click();

        [DispId(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Change();

        [DispId(3)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void DblClick();

        [DispId(4)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void KeyDown([In][Out] ref short KeyCode, [In][Out] ref short Shift);

        [DispId(5)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void KeyPress([In][Out] ref short KeyAscii);

        [DispId(6)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void KeyUp([In][Out] ref short KeyCode, [In][Out] ref short Shift);

        /// <summary>
        /// MouseDown, MouseMove and MouseUp share one signature and differ only by DispId. A
        /// handler told apart only by its parameters would therefore receive all three kinds of
        /// event.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void MouseDown([In][Out] ref short Button, [In][Out] ref short Shift, [In][Out] ref float X, [In][Out] ref float Y);

        [DispId(8)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void MouseMove([In][Out] ref short Button, [In][Out] ref short Shift, [In][Out] ref float X, [In][Out] ref float Y);

        [DispId(9)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void MouseUp([In][Out] ref short Button, [In][Out] ref short Shift, [In][Out] ref float X, [In][Out] ref float Y);
    }
}
