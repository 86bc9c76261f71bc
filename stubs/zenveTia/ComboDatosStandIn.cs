// Stand-in for the zenveTia OCX control ComboDatos (CLSID 13a8970e-...): the data combo, raising its events
// (__ComboDatos) through a connection point.
using System;
using System.Runtime.InteropServices.ComTypes;
using zenveTia;

namespace Sustitutos
{
    /// <summary>
    /// Maps the interop properties onto the WinForms combo and forwards each event hook to every
    /// advised __ComboDatos sink, copying ref key values back once the sinks return.
    /// </summary>
    public class ComboDatosStandIn : ComboStandIn, _ComboDatos, IConnectionPointContainer
    {
        readonly PuntoDeConexion<__ComboDatos> punto;

        public ComboDatosStandIn() { punto = new PuntoDeConexion<__ComboDatos>(this); }

        bool _ComboDatos.DropDown { get { return DroppedDown; } set { DroppedDown = value; } }
        short _ComboDatos.AnchoDropDown { get { return (short)DropDownWidth; } set { DropDownWidth = value; } }
        uint _ComboDatos.BackColor { get { return ColorOle(BackColor); } set { BackColor = ColorDe(value); } }
        uint _ComboDatos.ForeColor { get { return ColorOle(ForeColor); } set { ForeColor = ColorDe(value); } }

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
