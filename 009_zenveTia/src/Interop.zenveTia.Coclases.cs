namespace zenveTia
{
    using System.Runtime.InteropServices;

    // The coclass interfaces: each control's default interface joined with its event interface.
    [ComImport, Guid("0F7B3A5D-37AC-4FC5-9C62-3D0B80EF410D"), CoClass(typeof(ComboDatosClass))]
    public interface ComboDatos : _ComboDatos, __ComboDatos_Event
    {
    }

    [ComImport, Guid("039FEF08-6F95-4755-A434-2DF1E02C43A8"), CoClass(typeof(ComboListaClass))]
    public interface ComboLista : _ComboLista, __ComboLista_Event
    {
    }

    [ComImport, Guid("BB5F1F31-F87D-4B1A-92E9-5878071ABA1B"), CoClass(typeof(TextoClass))]
    public interface Texto : _Texto, __Texto_Event
    {
    }

    // The event interfaces name the source interface and the provider that advises a sink for each
    // handler (add_X/remove_X); the text box has no provider.
    [ComEventInterface(typeof(__ComboDatos), typeof(__ComboDatos_EventProvider)), ComVisible(false), TypeLibType((short) 16)]
    public interface __ComboDatos_Event
    {
    }

    [ComEventInterface(typeof(__ComboLista), typeof(__ComboLista_EventProvider)), ComVisible(false), TypeLibType((short) 16)]
    public interface __ComboLista_Event
    {
    }

    [ComVisible(false), TypeLibType((short) 16)]
    public interface __Texto_Event
    {
    }
}
