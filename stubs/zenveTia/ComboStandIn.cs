// Stand-in for the zenveTia OCX combo controls (ComboDatos, ComboLista): a WinForms combo filled from a
// database table through ODBC, each row a code and a description, with search and manual items. What the
// designer stores in the control (connection, table, fields) is set on these public properties.
using System;
using System.Data.Odbc;
using System.Drawing;
using System.Windows.Forms;

namespace Sustitutos
{
    public abstract class ComboStandIn : ComboBox
    {
        /// <summary>One row of the list: the code and the description shown.</summary>
        public class Renglon
        {
            public string Codigo, Descripcion;
            public Renglon(string codigo, string descripcion) { Codigo = codigo; Descripcion = descripcion; }
            public override string ToString() { return Descripcion; }
        }

        string codigo = "", descripcion = "";
        readonly ToolTip ayuda = new ToolTip();

        public string ConnectionString { get; set; } = "";
        public string PassWord { get; set; } = "";
        public string NombreDelRecordSet { get; set; } = "";
        public string CampoDeDatos { get; set; } = "";
        public string ListaDeDatos { get; set; } = "";
        public bool SoloLectura { get; set; }
        public bool VerToolTip { get; set; }
        public short List { get; set; }

        protected abstract void AlClick();
        protected abstract void AlDblClick();
        protected abstract void AlChange();
        protected abstract void AlKeyPress(ref short keyAscii);
        protected abstract void AlKeyDown(ref short keyCode, ref short shift);
        protected abstract void AlKeyUp(ref short keyCode, ref short shift);

        Renglon Seleccionado { get { return SelectedItem as Renglon; } }

        public string Codigo
        {
            get { return Seleccionado != null ? Seleccionado.Codigo : codigo; }
            set
            {
                codigo = value ?? "";
                SelectedIndex = IndiceDe(r => r.Codigo == codigo);
            }
        }

        public string Descripcion
        {
            get { return Seleccionado != null ? Seleccionado.Descripcion : descripcion; }
            set { descripcion = value ?? ""; }
        }

        public short ListIndex { get { return (short)SelectedIndex; } set { SelectedIndex = value; } }
        public short ListCount { get { return (short)Items.Count; } }
        public short Style
        {
            get { return (short)(DropDownStyle == ComboBoxStyle.DropDownList ? 2 : 0); }
            set { DropDownStyle = value == 2 ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
        }

        /// <summary>Fills the list with the code and description fields of the table (or SELECT).</summary>
        public void Rellena()
        {
            var cadena = ConnectionString + (PassWord != "" ? ";PWD=" + PassWord : "");
            var origen = NombreDelRecordSet.TrimStart().StartsWith("SELECT", StringComparison.OrdinalIgnoreCase)
                ? "(" + NombreDelRecordSet + ") t" : NombreDelRecordSet;
            BeginUpdate();
            try
            {
                Items.Clear();
                using (var cn = new OdbcConnection(cadena))
                using (var cmd = new OdbcCommand("SELECT " + CampoDeDatos + ", " + ListaDeDatos + " FROM " + origen, cn))
                {
                    cn.Open();
                    using (var r = cmd.ExecuteReader())
                        while (r.Read())
                            Items.Add(new Renglon(Convert.ToString(r[0]).Trim(), Convert.ToString(r[1]).Trim()));
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>Fills again and keeps the selected code.</summary>
        public void Actualiza()
        {
            var actual = Codigo;
            Rellena();
            Codigo = actual;
        }

        /// <summary>Adds a row with the Codigo and Descripcion set (the text when no description was set).</summary>
        public void AddItem()
        {
            Items.Add(new Renglon(codigo, descripcion != "" ? descripcion : Text));
            codigo = descripcion = "";
        }

        public new void Clear()
        {
            Items.Clear();
            Text = "";
            codigo = descripcion = "";
        }

        /// <summary>
        /// Selects the first row whose description starts with the text and returns that description;
        /// when none does, nothing stays selected and the text comes back empty.
        /// </summary>
        public void Buscar(ref string sCadena)
        {
            var buscado = sCadena ?? "";
            var i = IndiceDe(r => r.Descripcion.StartsWith(buscado, StringComparison.CurrentCultureIgnoreCase));
            SelectedIndex = i;
            sCadena = i >= 0 ? ((Renglon)Items[i]).Descripcion : "";
        }

        int IndiceDe(Predicate<Renglon> cumple)
        {
            for (var i = 0; i < Items.Count; i++)
                if (Items[i] is Renglon && cumple((Renglon)Items[i])) return i;
            return -1;
        }

        protected uint ColorOle(Color c) { return (uint)ColorTranslator.ToOle(c); }
        protected Color ColorDe(uint ole) { return ColorTranslator.FromOle((int)ole); }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (SelectedIndex < 0) return;
            if (VerToolTip) ayuda.SetToolTip(this, Descripcion);
            AlClick();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            AlChange();
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            AlDblClick();
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            var k = (short)e.KeyChar;
            AlKeyPress(ref k);
            if (k == 0 || SoloLectura) e.Handled = true;
            else e.KeyChar = (char)k;
            base.OnKeyPress(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            short k = (short)e.KeyCode, s = Mayus(e);
            AlKeyDown(ref k, ref s);
            if (k == 0) e.Handled = true;
            base.OnKeyDown(e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            short k = (short)e.KeyCode, s = Mayus(e);
            AlKeyUp(ref k, ref s);
            base.OnKeyUp(e);
        }

        /// <summary>The VB shift mask: 1 Shift, 2 Ctrl, 4 Alt.</summary>
        internal static short Mayus(KeyEventArgs e)
        {
            return (short)((e.Shift ? 1 : 0) | (e.Control ? 2 : 0) | (e.Alt ? 4 : 0));
        }
    }
}
