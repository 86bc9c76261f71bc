/*
 * Declares the managed binding for a COM type library: two interfaces and three coclasses whose
 * members have no managed bodies, so the runtime forwards every call to a registered COM object. A
 * caller creates a coclass with new, which activates the COM object through its class GUID. It
 * then reads and writes properties and calls methods, with strings marshalled as BSTR and colors
 * as OLE_COLOR values. _ComboDatos exposes its settable values as properties, while _ComboLista
 * exposes DropDown, AnchoDropDown and Enabled as get_/set_ method pairs whose setters take the
 * value by reference. The GUIDs, DISPIDs and member order must match the registered type library,
 * because binding relies on all three.
 */
namespace zenveTia
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// TypeLibType 4304 is 0x1000 + 0x80 + 0x40 + 0x10, the dispatchable, nonextensible, dual and
    /// hidden flags, so the interface can be called through its vtable or through IDispatch. A
    /// ComImport interface binds by vtable slot in declaration order, and each accessor takes one
    /// slot in the order written. Moving, removing or inserting a member shifts every later slot
    /// and sends calls to the wrong COM method.
    /// </summary>
    [ComImport, Guid("0F7B3A5D-37AC-4FC5-9C62-3D0B80EF410D"), TypeLibType((short) 4304)]
    public interface _ComboDatos
    {
        /// <summary>
        /// Each property's get and set accessors share one DISPID, and the BStr attributes make the
        /// marshaller convert between System.String and BSTR in both directions.
        /// </summary>
        [DispId(0x68030012)]
        string Codigo { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x68030011)]
        string Descripcion { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x68030010)]
        string CampoDeDatos { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x6803000f)]
        string ListaDeDatos { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// short is a signed 16-bit type, so List, ListIndex and ListCount can only carry values
        /// from -32768 to 32767.
        /// </summary>
        [DispId(0x6803000e)]
        short List { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(0x6803000d)]
        short ListIndex { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// ListCount has only a get accessor, so managed code can read the count but not assign it,
        /// and it takes a single vtable slot.
        /// </summary>
        [DispId(0x6803000c)]
        short ListCount { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(0x6803000b)]
        string NombreDelRecordSet { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x6803000a)]
        bool SoloLectura { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// ComAliasName keeps the stdole OLE_COLOR alias while the value travels as an unsigned
        /// 32-bit integer. An RGB color packs as 0x00BBGGRR, so pure red is 0x000000FF and pure
        /// blue is 0x00FF0000.
        /// </summary>
        [DispId(0x68030009), ComAliasName("stdole.OLE_COLOR")]
        uint BackColor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(0x68030008), ComAliasName("stdole.OLE_COLOR")]
        uint ForeColor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(0x68030007)]
        short Style { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(0x68030006)]
        string Text { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x68030005)]
        string PassWord { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x68030004)]
        bool VerToolTip { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(0x68030003)]
        string ConnectionString { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// AddItem takes no argument and returns nothing. With default HRESULT handling, a failure
        /// code from the COM object reaches the caller as an exception instead of a return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60510013)]
        void AddItem();
        /// <summary>
        /// sCadena is marshalled In and Out as a BSTR by reference: the current string goes to the
        /// COM object, and the string it leaves there is copied back into the caller's variable. So
        /// after Buscar(ref s), s may hold a different value, and the argument must be an
        /// assignable variable, not a literal.
        /// </summary>
        [DispId(0x60510014), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Buscar([In, Out, MarshalAs(UnmanagedType.BStr)] ref string sCadena);
        [DispId(0x68030002)]
        bool DropDown { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// TypeLibFunc 0x400 is the nonbrowsable flag, set on both accessors; it hides
        /// AnchoDropDown from property browsers but leaves it callable from code.
        /// </summary>
        [DispId(0x68030001)]
        short AnchoDropDown { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [TypeLibFunc((short) 0x400)] get; [TypeLibFunc((short) 0x400)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// Clear, Actualiza and Rellena take no arguments and return nothing, and their work
        /// happens entirely inside the COM object. Whatever state they change can only be seen by
        /// reading the properties afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60510020)]
        void Clear();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60510021)]
        void Actualiza();
        [DispId(0x68030000)]
        bool Enabled { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60510022)]
        void Rellena();
    }

    /// <summary>
    /// Uses the same TypeLibType flags as _ComboDatos but has a smaller member set, and members
    /// with the same names carry different DISPIDs. AddItem is 0x60510014 here, while Buscar uses
    /// that value in _ComboDatos, so a late-bound caller must take DISPIDs from the interface it
    /// actually holds. Vtable order binds calls here just as it does there.
    /// </summary>
    [ComImport, Guid("039FEF08-6F95-4755-A434-2DF1E02C43A8"), TypeLibType((short) 4304)]
    public interface _ComboLista
    {
        [DispId(0x60510014), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AddItem();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60510015)]
        void Buscar([In, Out, MarshalAs(UnmanagedType.BStr)] ref string sCadena);
        /// <summary>
        /// DropDown, AnchoDropDown and Enabled are declared as SpecialName get_/set_ methods rather
        /// than C# properties, and each getter shares its DISPID with its setter.
        /// </summary>
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x68030003)]
        bool get_DropDown();
        /// <summary>
        /// The setter takes its value by reference as In/Out, so the caller passes a variable, as
        /// in bool v = true; set_DropDown(ref v);, and the COM object may write a new value back
        /// into it. In a COM interface, bool marshals by default as a VARIANT_BOOL.
        /// </summary>
        [DispId(0x68030003), SpecialName, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_DropDown([In, Out] ref bool p0);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x68030002), SpecialName]
        short get_AnchoDropDown();
        /// <summary>
        /// The width uses the same by-reference pattern with a 16-bit value: after short w = 200;
        /// set_AnchoDropDown(ref w);, w holds whatever the COM object left in it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x68030002), SpecialName]
        void set_AnchoDropDown([In, Out] ref short p0);
        [DispId(0x60510021), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Clear();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60510022)]
        void Actualiza();
        /// <summary>
        /// Toggling Enabled needs a temporary because the setter takes a reference: bool e =
        /// !get_Enabled(); set_Enabled(ref e);.
        /// </summary>
        [SpecialName, DispId(0x68030001), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool get_Enabled();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030001)]
        void set_Enabled([In, Out] ref bool p0);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60510023)]
        void Rellena();
    }

    /// <summary>
    /// new ComboDatosClass() activates the COM object registered under this class GUID, and if that
    /// class is not registered, construction throws a COMException. TypeLibType 0x20 flags the
    /// coclass as a control, and ClassInterface None stops the runtime from generating a class
    /// interface. ComSourceInterfaces names __ComboDatos as the event source; its string is a
    /// null-separated list ended by a double null.
    /// </summary>
    [ComImport, Guid("13A8970E-A958-4A4A-A489-D590F84098EC"), TypeLibType((short) 0x20), ComSourceInterfaces("zenveTia.__ComboDatos\0\0"), ClassInterface(ClassInterfaceType.None)]
    public class ComboDatosClass : _ComboDatos, ComboDatos, __ComboDatos_Event
    {
        /// <summary>
        /// Every member is virtual extern with a body supplied by the runtime, which forwards the
        /// call to the COM object. Each DISPID here repeats the one on _ComboDatos for the same
        /// name, and the two must stay equal.
        /// </summary>
        [DispId(0x68030012)]
        public virtual extern string Codigo { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x68030011)]
        public virtual extern string Descripcion { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x68030010)]
        public virtual extern string CampoDeDatos { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x6803000f)]
        public virtual extern string ListaDeDatos { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x6803000e)]
        public virtual extern short List { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(0x6803000d)]
        public virtual extern short ListIndex { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// As on the interface, the count is read-only and limited to the 16-bit short range.
        /// </summary>
        [DispId(0x6803000c)]
        public virtual extern short ListCount { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(0x6803000b)]
        public virtual extern string NombreDelRecordSet { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x6803000a)]
        public virtual extern bool SoloLectura { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(0x68030009), ComAliasName("stdole.OLE_COLOR")]
        public virtual extern uint BackColor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(0x68030008), ComAliasName("stdole.OLE_COLOR")]
        public virtual extern uint ForeColor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(0x68030007)]
        public virtual extern short Style { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(0x68030006)]
        public virtual extern string Text { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x68030005)]
        public virtual extern string PassWord { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x68030004)]
        public virtual extern bool VerToolTip { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(0x68030003)]
        public virtual extern string ConnectionString { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// AddItem and Buscar keep _ComboDatos's DISPIDs 0x60510013 and 0x60510014. As on the
        /// interface, Buscar copies the returned string back into the caller's variable.
        /// </summary>
        [DispId(0x60510013), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AddItem();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60510014)]
        public virtual extern void Buscar([In, Out, MarshalAs(UnmanagedType.BStr)] ref string sCadena);
        [DispId(0x68030002)]
        public virtual extern bool DropDown { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// Both accessors keep the nonbrowsable TypeLibFunc flag 0x400 from the interface, so this
        /// member stays out of property browsers on the coclass too.
        /// </summary>
        [DispId(0x68030001)]
        public virtual extern short AnchoDropDown { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [TypeLibFunc((short) 0x400)] get; [TypeLibFunc((short) 0x400)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60510020)]
        public virtual extern void Clear();
        [DispId(0x60510021), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Actualiza();
        [DispId(0x68030000)]
        public virtual extern bool Enabled { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60510022)]
        public virtual extern void Rellena();
    }

    /// <summary>
    /// Activated through this class GUID, with events sourced from __ComboLista. Unlike
    /// ComboDatosClass, it declares no Text, ListIndex or color members, and DropDown,
    /// AnchoDropDown and Enabled are reached through get_/set_ methods.
    /// </summary>
    [ComImport, Guid("59BCC250-01C2-4F96-B3D0-8B96C52CEFF8"), ComSourceInterfaces("zenveTia.__ComboLista\0\0"), ClassInterface(ClassInterfaceType.None), TypeLibType((short) 0x20)]
    public class ComboListaClass : _ComboLista, ComboLista, __ComboLista_Event
    {
        /// <summary>
        /// DISPIDs on this class follow _ComboLista, not _ComboDatos: AddItem is 0x60510014, Buscar
        /// 0x60510015 and Rellena 0x60510023, each one higher than its counterpart on the data
        /// combo.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60510014)]
        public virtual extern void AddItem();
        [DispId(0x60510015), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Buscar([In, Out, MarshalAs(UnmanagedType.BStr)] ref string sCadena);
        [DispId(0x68030003), SpecialName, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool get_DropDown();
        /// <summary>
        /// As on _ComboLista, the new value is passed by reference, so the call needs a variable
        /// and may find that variable changed after it returns.
        /// </summary>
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
        /// <summary>
        /// Enabled shares DISPID 0x68030001 between its getter and setter, while on ComboDatosClass
        /// Enabled is 0x68030000.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030001)]
        public virtual extern bool get_Enabled();
        [DispId(0x68030001), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
        public virtual extern void set_Enabled([In, Out] ref bool p0);
        [DispId(0x60510023), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Rellena();
    }

    /// <summary>
    /// Activated through this class GUID, with events sourced from __Texto; like the combo
    /// coclasses, it is flagged as a control and gets no generated class interface. Each get/set
    /// pair shares one DISPID, running from 0x68030000 for Text up to 0x6803000e for Apariencia
    /// with no gaps.
    /// </summary>
    [ComImport, Guid("4B9B00F4-9BD6-42BD-A64F-A7A46407582A"), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("zenveTia.__Texto\0\0"), TypeLibType((short) 0x20)]
    public class TextoClass : _Texto, Texto, __Texto_Event
    {
        [DispId(0x6803000e)]
        public virtual extern bool Apariencia { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(0x6803000d)]
        public virtual extern bool Enabled { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// Formato, SinFormato and Mascara are separate BSTR properties with their own DISPIDs, so
        /// setting one through this wrapper sends only that value to the COM object.
        /// </summary>
        [DispId(0x6803000c)]
        public virtual extern string Formato { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// The setter takes its BSTR by value, as a property setter.
        /// </summary>
        [DispId(0x6803000b)]
        public virtual extern string SinFormato { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x6803000a)]
        public virtual extern bool Mayusculas { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(0x68030009)]
        public virtual extern string Mascara { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// MaxLength is a signed 16-bit value, so the largest length it can carry is 32767.
        /// Assigning an int needs an explicit cast, which wraps in an unchecked context:
        /// (short)40000 becomes 40000 - 65536 = -25536.
        /// </summary>
        [DispId(0x68030008)]
        public virtual extern short MaxLength { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(0x68030007)]
        public virtual extern bool Numerico { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(0x68030006)]
        public virtual extern short BorderStyle { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// Besides RGB values packed as 0x00BBGGRR, an OLE_COLOR with the high bit set, such as
        /// 0x80000005, names a system color index rather than a literal color.
        /// </summary>
        [DispId(0x68030005), ComAliasName("stdole.OLE_COLOR")]
        public virtual extern uint BackColor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(0x68030004), ComAliasName("stdole.OLE_COLOR")]
        public virtual extern uint ForeColor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// SelLength is a signed 16-bit short like SelStart, and unlike SelStart and SelText it
        /// carries no TypeLibFunc flag.
        /// </summary>
        [DispId(0x68030003)]
        public virtual extern short SelLength { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// TypeLibFunc 0x40 is the hidden flag, set on both accessors of SelStart and SelText;
        /// type-library browsers omit these members, but code can still call them.
        /// </summary>
        [DispId(0x68030002)]
        public virtual extern short SelStart { [TypeLibFunc((short) 0x40)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [TypeLibFunc((short) 0x40)] set; }
        [DispId(0x68030001)]
        public virtual extern string SelText { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [TypeLibFunc((short) 0x40)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [TypeLibFunc((short) 0x40)] [param: MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Text has DISPID 0x68030000, the lowest in this class. Its getter returns a new managed
        /// string converted from the returned BSTR, and its setter converts the managed string into
        /// a BSTR for the call.
        /// </summary>
        [DispId(0x68030000)]
        public virtual extern string Text { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: MarshalAs(UnmanagedType.BStr)] set; }
    }
}
