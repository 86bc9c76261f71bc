// Stand-in for the zenveTia OCX control ComboLista (CLSID 59bcc250-...): the list combo, raising its events
// (__ComboLista) through a connection point.
using System;
using System.Runtime.InteropServices.ComTypes;
using zenveTia;

namespace Sustitutos
{
    /// <summary>
    /// Serves the interop get_/set_ accessors from the WinForms combo and forwards each event hook
    /// to every advised __ComboLista sink, copying ref key values back once the sinks return.
    /// </summary>
    public class ComboListaStandIn : ComboStandIn, _ComboLista, IConnectionPointContainer
    {
        readonly PuntoDeConexion<__ComboLista> punto;

        public ComboListaStandIn() { punto = new PuntoDeConexion<__ComboLista>(this); }

        bool _ComboLista.get_DropDown() { return DroppedDown; }
        void _ComboLista.set_DropDown(ref bool p0) { DroppedDown = p0; }
        short _ComboLista.get_AnchoDropDown() { return (short)DropDownWidth; }
        void _ComboLista.set_AnchoDropDown(ref short p0) { DropDownWidth = p0; }
        bool _ComboLista.get_Enabled() { return Enabled; }
        void _ComboLista.set_Enabled(ref bool p0) { Enabled = p0; }

        protected override void AlClick() { punto.Avisa(s => s.Click()); }
        protected override void AlDblClick() { punto.Avisa(s => s.DblClick()); }
        protected override void AlChange() { punto.Avisa(s => s.Change()); }
        protected override void AlKeyPress(ref short keyAscii) { var k = keyAscii; punto.Avisa(s => s.KeyPress(ref k)); keyAscii = k; }
        protected override void AlKeyDown(ref short keyCode, ref short shift) { short k = keyCode, m = shift; punto.Avisa(s => s.KeyDown(ref k, ref m)); keyCode = k; shift = m; }
        protected override void AlKeyUp(ref short keyCode, ref short shift) { short k = keyCode, m = shift; punto.Avisa(s => s.KeyUp(ref k, ref m)); keyCode = k; shift = m; }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) { throw new NotSupportedException("EnumConnectionPoints"); }
        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP) { punto.Busca(ref riid, out ppCP); }
    }
}
