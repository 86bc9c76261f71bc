namespace zenveTia
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Flags 4304 mark this interface as dual, dispatchable, hidden and non-extensible. Because it
    /// is dual, early-bound calls go through the vtable in declaration order, so members must stay
    /// in this order and none may be inserted or removed. The DispIds serve late-bound callers and
    /// must match the type library.
    /// </summary>
    [ComImport, Guid("0F7B3A5D-37AC-4FC5-9C62-3D0B80EF410D"), TypeLibType((short) 4304)]
    public interface _ComboDatos
    {
        /// <summary>
        /// The DispIds of _ComboDatos sit one below those of _ComboLista for the same-named
        /// members. The two interfaces look alike but are not interchangeable, so ids must never be
        /// copied from one to the other.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60510013)]
        void AddItem();
        [DispId(0x60510014), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Buscar([In, Out, MarshalAs(UnmanagedType.BStr)] ref string sCadena);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030002)]
        bool get_DropDown();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030002)]
        void set_DropDown([In, Out] ref bool p0);
        /// <summary>
        /// TypeLibFunc 0x400 marks this property as non-browsable. _ComboLista exposes the same
        /// property without that flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x68030001), TypeLibFunc((short) 0x400), SpecialName]
        short get_AnchoDropDown();
        [DispId(0x68030001), TypeLibFunc((short) 0x400), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
        void set_AnchoDropDown([In, Out] ref short p0);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60510020)]
        void Clear();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60510021)]
        void Actualiza();
        [DispId(0x68030000), SpecialName, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool get_Enabled();
        [DispId(0x68030000), SpecialName, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_Enabled([In, Out] ref bool p0);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60510022)]
        void Rellena();
    }

    /// <summary>
    /// This has the same flags and member layout as _ComboDatos, but different DispIds: AddItem
    /// starts at 0x60510014 here, not 0x60510013. The id of every member must come from this
    /// interface's own type library entry.
    /// </summary>
    [ComImport, Guid("039FEF08-6F95-4755-A434-2DF1E02C43A8"), TypeLibType((short) 4304)]
    public interface _ComboLista
    {
        /// <summary>
        /// A dispatch call must use 0x60510014 on this interface. In _ComboDatos the same id is
        /// Buscar.
        /// </summary>
        [DispId(0x60510014), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AddItem();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60510015)]
        void Buscar([In, Out, MarshalAs(UnmanagedType.BStr)] ref string sCadena);
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x68030003)]
        bool get_DropDown();
        [DispId(0x68030003), SpecialName, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_DropDown([In, Out] ref bool p0);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x68030002), SpecialName]
        short get_AnchoDropDown();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x68030002), SpecialName]
        void set_AnchoDropDown([In, Out] ref short p0);
        /// <summary>
        /// Clear, Actualiza and Rellena each use an id one higher than in _ComboDatos, so
        /// late-bound code written against one combo will call the wrong member on the other.
        /// </summary>
        [DispId(0x60510021), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Clear();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60510022)]
        void Actualiza();
        [SpecialName, DispId(0x68030001), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool get_Enabled();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030001)]
        void set_Enabled([In, Out] ref bool p0);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60510023)]
        void Rellena();
    }

    /// <summary>
    /// TypeLibType 0x20 marks the coclass as a control. ComSourceInterfaces names the event source
    /// interface as a double-null-terminated list. ClassInterface None means only the declared
    /// interfaces are exposed, and no class interface is generated.
    /// </summary>
    [ComImport, Guid("13A8970E-A958-4A4A-A489-D590F84098EC"), TypeLibType((short) 0x20), ComSourceInterfaces("zenveTia.__ComboDatos\0\0"), ClassInterface(ClassInterfaceType.None)]
    public class ComboDatosClass : _ComboDatos, ComboDatos, __ComboDatos_Event
    {
        /// <summary>
        /// Each extern member must carry the same DispId as the matching member in _ComboDatos. A
        /// mismatch makes late-bound and early-bound calls reach different members.
        /// </summary>
        [DispId(0x60510013), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AddItem();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60510014)]
        public virtual extern void Buscar([In, Out, MarshalAs(UnmanagedType.BStr)] ref string sCadena);
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x68030002)]
        public virtual extern bool get_DropDown();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x68030002), SpecialName]
        public virtual extern void set_DropDown([In, Out] ref bool p0);
        /// <summary>
        /// This keeps the same non-browsable flag as the interface declaration, so that metadata
        /// for this member stays consistent.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030001), TypeLibFunc((short) 0x400)]
        public virtual extern short get_AnchoDropDown();
        [TypeLibFunc((short) 0x400), DispId(0x68030001), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
        public virtual extern void set_AnchoDropDown([In, Out] ref short p0);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60510020)]
        public virtual extern void Clear();
        [DispId(0x60510021), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Actualiza();
        [DispId(0x68030000), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
        public virtual extern bool get_Enabled();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x68030000), SpecialName]
        public virtual extern void set_Enabled([In, Out] ref bool p0);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60510022)]
        public virtual extern void Rellena();
    }

    /// <summary>
    /// This coclass implements _ComboLista, so its DispIds follow that interface, not
    /// ComboDatosClass.
    /// </summary>
    [ComImport, Guid("59BCC250-01C2-4F96-B3D0-8B96C52CEFF8"), ComSourceInterfaces("zenveTia.__ComboLista\0\0"), ClassInterface(ClassInterfaceType.None), TypeLibType((short) 0x20)]
    public class ComboListaClass : _ComboLista, ComboLista, __ComboLista_Event
    {
        /// <summary>
        /// The id 0x60510014 matches _ComboLista.AddItem. In ComboDatosClass the same id belongs to
        /// Buscar.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60510014)]
        public virtual extern void AddItem();
        [DispId(0x60510015), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Buscar([In, Out, MarshalAs(UnmanagedType.BStr)] ref string sCadena);
        [DispId(0x68030003), SpecialName, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool get_DropDown();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030003)]
        public virtual extern void set_DropDown([In, Out] ref bool p0);
        [DispId(0x68030002), SpecialName, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern short get_AnchoDropDown();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x68030002), SpecialName]
        public virtual extern void set_AnchoDropDown([In, Out] ref short p0);
        [DispId(0x60510021), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Clear();
        [DispId(0x60510022), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Actualiza();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030001)]
        public virtual extern bool get_Enabled();
        [DispId(0x68030001), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
        public virtual extern void set_Enabled([In, Out] ref bool p0);
        [DispId(0x60510023), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Rellena();
    }

    /// <summary>
    /// This is the formatted text box coclass. It exposes its members by DispId, and its events
    /// come from the __Texto source interface.
    /// </summary>
    [ComImport, Guid("4B9B00F4-9BD6-42BD-A64F-A7A46407582A"), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("zenveTia.__Texto\0\0"), TypeLibType((short) 0x20)]
    public class TextoClass : _Texto, Texto, __Texto_Event
    {
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6803000e)]
        public virtual extern bool get_Apariencia();
        [DispId(0x6803000e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
        public virtual extern void set_Apariencia([In, Out] ref bool p0);
        [SpecialName, DispId(0x6803000d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool get_Enabled();
        [DispId(0x6803000d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
        public virtual extern void set_Enabled([In, Out] ref bool p0);
        /// <summary>
        /// The string is returned as a BSTR, which the marshaller turns into a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x6803000c)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Formato();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6803000c), SpecialName]
        public virtual extern void set_Formato([In, Out, MarshalAs(UnmanagedType.BStr)] ref string p0);
        /// <summary>
        /// The setter takes its BSTR by reference, so the passed variable can change on return.
        /// </summary>
        [DispId(0x6803000b), SpecialName, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_SinFormato();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6803000b), SpecialName]
        public virtual extern void set_SinFormato([In, Out, MarshalAs(UnmanagedType.BStr)] ref string p0);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x6803000a)]
        public virtual extern bool get_Mayusculas();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6803000a), SpecialName]
        public virtual extern void set_Mayusculas([In, Out] ref bool p0);
        [DispId(0x68030009), SpecialName, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Mascara();
        [DispId(0x68030009), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
        public virtual extern void set_Mascara([In, Out, MarshalAs(UnmanagedType.BStr)] ref string p0);
        /// <summary>
        /// MaxLength is a 16-bit short, so values above 32767 cannot be represented.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x68030008), SpecialName]
        public virtual extern short get_MaxLength();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030008)]
        public virtual extern void set_MaxLength([In, Out] ref short p0);
        [SpecialName, DispId(0x68030007), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool get_Numerico();
        [DispId(0x68030007), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
        public virtual extern void set_Numerico([In, Out] ref bool p0);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030006)]
        public virtual extern short get_BorderStyle();
        [SpecialName, DispId(0x68030006), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_BorderStyle([In, Out] ref short p0);
        /// <summary>
        /// Selection values are shorts. This limits SelStart and SelLength to 32767 even if the
        /// text is longer.
        /// </summary>
        [SpecialName, DispId(0x68030003), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern short get_SelLength();
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x68030003)]
        public virtual extern void set_SelLength([In, Out] ref short p0);
        /// <summary>
        /// TypeLibFunc 0x40 hides SelStart, SelLength's neighbours SelText and SelStart from
        /// browsers. The members can still be called through the vtable and by DispId.
        /// </summary>
        [TypeLibFunc((short) 0x40), DispId(0x68030002), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
        public virtual extern short get_SelStart();
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x68030002), TypeLibFunc((short) 0x40)]
        public virtual extern void set_SelStart([In, Out] ref short p0);
        /// <summary>
        /// SelText, like SelStart, is flagged hidden and is still reachable by its DispId.
        /// </summary>
        [DispId(0x68030001), SpecialName, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x40)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_SelText();
        [DispId(0x68030001), SpecialName, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x40)]
        public virtual extern void set_SelText([In, Out, MarshalAs(UnmanagedType.BStr)] ref string p0);
    }
}
