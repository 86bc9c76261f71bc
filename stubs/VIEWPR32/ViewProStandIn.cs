// Stand-in for the report/preview/print ActiveX control behind AxViewPro (VIEWPR32Lib._DViewPro): a WinForms
// control that keeps the pages it is given (text, lines, rectangles, pictures; coordinates in 1/100 inch),
// paints the page shown, prints pages through PrintDocument to the default print queue, and saves and loads
// the document as a file. It raises the page, print and error events (_DViewProEvents) through a connection
// point. Members of _DViewPro it lacks throw NotSupportedException (see Reenvio).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;
using VIEWPR32Lib;

namespace Sustitutos
{
    public class ViewProStandIn : Panel, IConnectionPointContainer
    {
        /// <summary>One drawing on a page: kind (TEXT, LINE, RECT, PIC), box and text or picture bytes.</summary>
        class Trazo
        {
            public string Tipo;
            public int X, Y, W, H;
            public string Texto = "";
            public byte[] Imagen;
        }

        const float AnchoPagina = 850, AltoPagina = 1100;
        readonly PuntoDeConexion<_DViewProEvents> punto;
        readonly List<List<Trazo>> paginas = new List<List<Trazo>>();
        readonly Font letra = new Font(FontFamily.GenericSansSerif, 10f);
        int x0, y0, mostrada, impresa;
        string nombreDoc = "ViewPro";

        public ViewProStandIn()
        {
            punto = new PuntoDeConexion<_DViewProEvents>(this);
            BackColor = Color.Gray;
            DoubleBuffered = true;
        }

        public short StartDoc()
        {
            paginas.Clear();
            mostrada = 0;
            return NewPage();
        }

        public short NewPage()
        {
            var n = (short)(paginas.Count + 1);
            punto.Avisa(s => s.NewPageBefore(n));
            paginas.Add(new List<Trazo>());
            x0 = y0 = 0;
            punto.Avisa(s => s.NewPageAfter(n));
            return n;
        }

        /// <summary>Ends the document and returns its page count.</summary>
        public short EndDoc()
        {
            punto.Avisa(s => s.UpdateDocument());
            Invalidate();
            return (short)paginas.Count;
        }

        public void SetDocName(string name) { nombreDoc = name; }

        public short DrawText(int x, int y, string text) { return Agrega(new Trazo { Tipo = "TEXT", X = x, Y = y, Texto = text ?? "" }); }

        /// <summary>A line from the current point to x, y, which becomes the current point.</summary>
        public short DrawLine(int x, int y) { return DrawLine2(x0, y0, x, y); }

        public short DrawLine2(int x1, int y1, int x2, int y2)
        {
            x0 = x2;
            y0 = y2;
            return Agrega(new Trazo { Tipo = "LINE", X = x1, Y = y1, W = x2 - x1, H = y2 - y1 });
        }

        /// <summary>A rectangle from the current point to the corner x, y.</summary>
        public short DrawRectangle(int x, int y) { return DrawRectangle2(Math.Min(x0, x), Math.Min(y0, y), Math.Abs(x - x0), Math.Abs(y - y0)); }

        public short DrawRectangle2(int x, int y, int w, int h) { return Agrega(new Trazo { Tipo = "RECT", X = x, Y = y, W = w, H = h }); }

        public short DrawPicture(string filename, int x, int y, int w, int h)
        {
            byte[] imagen;
            try
            {
                imagen = File.ReadAllBytes(filename);
                using (Image.FromStream(new MemoryStream(imagen))) { }
            }
            catch (Exception e)
            {
                return Falla(2, e.Message);
            }
            return Agrega(new Trazo { Tipo = "PIC", X = x, Y = y, W = w, H = h, Imagen = imagen });
        }

        short Agrega(Trazo t)
        {
            if (paginas.Count == 0) return Falla(1, "No document started.");
            paginas[paginas.Count - 1].Add(t);
            return 1;
        }

        short Falla(short numero, string descripcion)
        {
            punto.Avisa(s => s.Error(numero, descripcion));
            return 0;
        }

        /// <summary>Shows the page (1 is the first); returns it, or 0 when there is no such page.</summary>
        public short ShowPage(short page)
        {
            if (page < 1 || page > paginas.Count) return 0;
            mostrada = page - 1;
            Invalidate();
            return page;
        }

        /// <summary>Prints the pages on the default printer; returns the number printed (0 and Error on failure).</summary>
        public short PrintPages(short startPage, short endPage)
        {
            if (startPage < 1 || endPage > paginas.Count || startPage > endPage)
                return Falla(3, "Invalid page range.");
            var impresas = (short)0;
            using (var doc = new PrintDocument { DocumentName = nombreDoc })
            {
                doc.BeginPrint += (s, e) => { impresa = startPage; punto.Avisa(x => x.NewPrintJob()); };
                doc.PrintPage += (s, e) =>
                {
                    var n = (short)impresa;
                    punto.Avisa(x => x.NewPrintPage(n));
                    e.Graphics.PageUnit = GraphicsUnit.Display;
                    Dibuja(e.Graphics, paginas[impresa - 1]);
                    impresas++;
                    punto.Avisa(x => x.NewPrintPageAfter(n));
                    e.HasMorePages = ++impresa <= endPage;
                };
                doc.EndPrint += (s, e) => punto.Avisa(x => x.NewPrintJobAfter());
                try
                {
                    doc.Print();
                }
                catch (Exception e)
                {
                    return Falla(4, e.Message);
                }
            }
            return impresas;
        }

        /// <summary>Saves the pages to a file: one line a drawing, PAGE between pages.</summary>
        public bool SaveDocument(string filePath)
        {
            try
            {
                using (var w = new StreamWriter(filePath))
                    foreach (var pagina in paginas)
                    {
                        w.WriteLine("PAGE");
                        foreach (var t in pagina)
                            w.WriteLine(string.Join("\t", t.Tipo, t.X, t.Y, t.W, t.H,
                                Convert.ToBase64String(t.Imagen ?? System.Text.Encoding.UTF8.GetBytes(t.Texto))));
                    }
                return true;
            }
            catch (Exception e)
            {
                Falla(5, e.Message);
                return false;
            }
        }

        /// <summary>Loads a saved document in place of the current one; returns its page count (0 on failure).</summary>
        public short LoadDocument(string filePath)
        {
            var leidas = new List<List<Trazo>>();
            try
            {
                foreach (var linea in File.ReadAllLines(filePath))
                {
                    if (linea == "PAGE") { leidas.Add(new List<Trazo>()); continue; }
                    var c = linea.Split('\t');
                    var datos = Convert.FromBase64String(c[5]);
                    leidas[leidas.Count - 1].Add(new Trazo
                    {
                        Tipo = c[0], X = int.Parse(c[1]), Y = int.Parse(c[2]), W = int.Parse(c[3]), H = int.Parse(c[4]),
                        Texto = c[0] == "PIC" ? "" : System.Text.Encoding.UTF8.GetString(datos),
                        Imagen = c[0] == "PIC" ? datos : null,
                    });
                }
            }
            catch (Exception e)
            {
                return Falla(6, e.Message);
            }
            paginas.Clear();
            paginas.AddRange(leidas);
            mostrada = 0;
            punto.Avisa(s => s.UpdateDocument());
            Invalidate();
            return (short)paginas.Count;
        }

        void Dibuja(Graphics g, List<Trazo> pagina)
        {
            foreach (var t in pagina)
                switch (t.Tipo)
                {
                    case "TEXT": g.DrawString(t.Texto, letra, Brushes.Black, t.X, t.Y); break;
                    case "LINE": g.DrawLine(Pens.Black, t.X, t.Y, t.X + t.W, t.Y + t.H); break;
                    case "RECT": g.DrawRectangle(Pens.Black, t.X, t.Y, t.W, t.H); break;
                    case "PIC":
                        using (var imagen = Image.FromStream(new MemoryStream(t.Imagen)))
                            g.DrawImage(imagen, t.X, t.Y, t.W, t.H);
                        break;
                }
        }

        /// <summary>Paints the page shown, scaled to fit the control.</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (paginas.Count == 0) return;
            var escala = Math.Min((ClientSize.Width - 20) / AnchoPagina, (ClientSize.Height - 20) / AltoPagina);
            if (escala <= 0) return;
            var estado = e.Graphics.Save();
            e.Graphics.TranslateTransform((ClientSize.Width - AnchoPagina * escala) / 2, 10);
            e.Graphics.ScaleTransform(escala, escala);
            e.Graphics.FillRectangle(Brushes.White, 0, 0, AnchoPagina, AltoPagina);
            Dibuja(e.Graphics, paginas[mostrada]);
            e.Graphics.Restore(estado);
        }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) { throw new NotSupportedException("EnumConnectionPoints"); }
        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP) { punto.Busca(ref riid, out ppCP); }
    }
}
