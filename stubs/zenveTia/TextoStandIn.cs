// Stand-in for the zenveTia OCX control Texto (CLSID 4b9b00f4-...): a formatted text box (numeric only,
// upper case, input mask, number format shown on leaving) that raises its events (__Texto) through a
// connection point. What the designer stores in the control (Formato, Mascara, Numerico...) is set on it.
using System;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices.ComTypes;
using System.Text;
using System.Windows.Forms;
using zenveTia;

namespace Sustitutos
{
    /// <summary>
    /// A TextBox that re-lays its text through Mascara on every change, rejects keys that are not
    /// digits, one point or a leading minus when Numerico, and reformats with Formato when left.
    /// Mask literals are written only while typed characters remain, and SinFormato reads the value
    /// back without them or without group separators. Key events reach every advised __Texto sink
    /// before the base handler, and a key a sink sets to 0 on KeyPress or KeyDown is swallowed.
    /// Change, click and mouse events go to the sinks too, with mouse positions multiplied by 15 as
    /// twips.
    /// </summary>
    public class TextoStandIn : TextBox, _Texto, IConnectionPointContainer
    {
        readonly PuntoDeConexion<__Texto> punto;
        bool enCambio;

        public TextoStandIn() { punto = new PuntoDeConexion<__Texto>(this); }

        /// <summary>.NET number format shown when the box is left (Numerico), e.g. "#,##0.00".</summary>
        public string Formato { get; set; } = "";
        /// <summary>Input mask: # digit, ? letter, A letter or digit, &amp; any character; the rest are literals.</summary>
        public string Mascara { get; set; } = "";
        public bool Numerico { get; set; }

        public bool Apariencia
        {
            get { return base.BorderStyle == System.Windows.Forms.BorderStyle.Fixed3D; }
            set { base.BorderStyle = value ? System.Windows.Forms.BorderStyle.Fixed3D : System.Windows.Forms.BorderStyle.FixedSingle; }
        }

        public bool Mayusculas
        {
            get { return CharacterCasing == CharacterCasing.Upper; }
            set { CharacterCasing = value ? CharacterCasing.Upper : CharacterCasing.Normal; }
        }

        /// <summary>The value without mask literals or number format.</summary>
        public string SinFormato
        {
            get
            {
                if (Mascara != "") return Enmascara(Text, false);
                if (Numerico) return Text.Replace(NumberFormatInfo.CurrentInfo.NumberGroupSeparator, "").Trim();
                return Text;
            }
            set { Text = value; AplicaFormato(); }
        }

        short _Texto.MaxLength { get { return (short)MaxLength; } set { MaxLength = value; } }
        short _Texto.BorderStyle
        {
            get { return (short)(base.BorderStyle == System.Windows.Forms.BorderStyle.None ? 0 : 1); }
            set { base.BorderStyle = value == 0 ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }
        uint _Texto.BackColor { get { return (uint)ColorTranslator.ToOle(BackColor); } set { BackColor = ColorTranslator.FromOle((int)value); } }
        uint _Texto.ForeColor { get { return (uint)ColorTranslator.ToOle(ForeColor); } set { ForeColor = ColorTranslator.FromOle((int)value); } }
        short _Texto.SelLength { get { return (short)SelectionLength; } set { SelectionLength = value; } }
        short _Texto.SelStart { get { return (short)SelectionStart; } set { SelectionStart = value; } }
        string _Texto.SelText { get { return SelectedText; } set { SelectedText = value; } }

        /// <summary>
        /// Places the characters of the text that fit the mask's places, with the literals between them.
        /// conLiterales false gives only the placed characters.
        /// </summary>
        string Enmascara(string texto, bool conLiterales)
        {
            var salida = new StringBuilder();
            var j = 0;
            foreach (var m in Mascara)
            {
                if ("#?A&".IndexOf(m) < 0)
                {
                    if (conLiterales && j < texto.Length) salida.Append(m);
                    if (j < texto.Length && texto[j] == m) j++;
                    continue;
                }
                while (j < texto.Length && !Cabe(m, texto[j])) j++;
                if (j >= texto.Length) break;
                salida.Append(texto[j++]);
            }
            return salida.ToString();
        }

        static bool Cabe(char m, char c)
        {
            switch (m)
            {
                case '#': return char.IsDigit(c);
                case '?': return char.IsLetter(c);
                case 'A': return char.IsLetterOrDigit(c);
                default: return !char.IsControl(c);
            }
        }

        void AplicaFormato()
        {
            decimal valor;
            if (Numerico && Formato != "" && decimal.TryParse(SinFormato, NumberStyles.Number, CultureInfo.CurrentCulture, out valor))
                Text = valor.ToString(Formato, CultureInfo.CurrentCulture);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (enCambio) return;
            if (Mascara != "")
            {
                var conMascara = Enmascara(Text, true);
                if (conMascara != Text)
                {
                    enCambio = true;
                    Text = conMascara;
                    SelectionStart = Text.Length;
                    enCambio = false;
                }
            }
            base.OnTextChanged(e);
            punto.Avisa(s => s.Change());
        }

        protected override void OnLeave(EventArgs e)
        {
            AplicaFormato();
            base.OnLeave(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            var k = (short)e.KeyChar;
            punto.Avisa(s => s.KeyPress(ref k));
            if (Numerico && !char.IsControl((char)k) && !char.IsDigit((char)k)
                && !((char)k == '.' && !Text.Contains(".")) && !((char)k == '-' && SelectionStart == 0 && !Text.Contains("-")))
                k = 0;
            if (k == 0) e.Handled = true;
            else e.KeyChar = (char)k;
            base.OnKeyPress(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            short k = (short)e.KeyCode, s = ComboStandIn.Mayus(e);
            punto.Avisa(x => x.KeyDown(ref k, ref s));
            if (k == 0) e.Handled = true;
            base.OnKeyDown(e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            short k = (short)e.KeyCode, s = ComboStandIn.Mayus(e);
            punto.Avisa(x => x.KeyUp(ref k, ref s));
            base.OnKeyUp(e);
        }

        protected override void OnClick(EventArgs e) { base.OnClick(e); punto.Avisa(s => s.Click()); }
        protected override void OnDoubleClick(EventArgs e) { base.OnDoubleClick(e); punto.Avisa(s => s.DblClick()); }

        protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); Raton(e, (s, b, m, x, y) => s.MouseDown(ref b, ref m, ref x, ref y)); }
        protected override void OnMouseMove(MouseEventArgs e) { base.OnMouseMove(e); Raton(e, (s, b, m, x, y) => s.MouseMove(ref b, ref m, ref x, ref y)); }
        protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); Raton(e, (s, b, m, x, y) => s.MouseUp(ref b, ref m, ref x, ref y)); }

        /// <summary>VB mouse values: button 1 left, 2 right, 4 middle; the shift mask; x, y in twips.</summary>
        void Raton(MouseEventArgs e, Action<__Texto, short, short, float, float> evento)
        {
            var b = (short)(((e.Button & MouseButtons.Left) != 0 ? 1 : 0) | ((e.Button & MouseButtons.Right) != 0 ? 2 : 0) | ((e.Button & MouseButtons.Middle) != 0 ? 4 : 0));
            var m = (short)(((ModifierKeys & Keys.Shift) != 0 ? 1 : 0) | ((ModifierKeys & Keys.Control) != 0 ? 2 : 0) | ((ModifierKeys & Keys.Alt) != 0 ? 4 : 0));
            punto.Avisa(s => evento(s, b, m, e.X * 15f, e.Y * 15f));
        }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) { throw new NotSupportedException("EnumConnectionPoints"); }
        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP) { punto.Busca(ref riid, out ppCP); }
    }
}
