// Stand-in for IIS (xsp4 does not start on this Mono): serves an ASP.NET site folder, its .asmx web services,
// on http://127.0.0.1:PORT/VPATH/. HttpListener in front of System.Web.Hosting.ApplicationHost.
// Usage: AsmxHost.exe <port> <virtual path, e.g. /WSAC> <site folder (web.config, *.asmx, bin/ holding AsmxHost.exe)>
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace AsmxHost
{
    public static class Programa
    {
        public static int Main(string[] args)
        {
            string vpath = "/" + args[1].Trim('/');
            Func<Sitio> crea = () => (Sitio)ApplicationHost.CreateApplicationHost(typeof(Sitio), vpath, Path.GetFullPath(args[2]));
            var sitio = crea();
            var oyente = new HttpListener();
            oyente.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
            oyente.Start();
            Console.WriteLine("AsmxHost: http://127.0.0.1:" + args[0] + vpath.TrimEnd('/') + "/ -> " + args[2]);
            while (true)
            {
                var ctx = oyente.GetContext();
                try
                {
                    var cuerpo = new MemoryStream();
                    ctx.Request.InputStream.CopyTo(cuerpo);
                    var cabeceras = new List<string>();
                    foreach (string nombre in ctx.Request.Headers)
                    {
                        cabeceras.Add(nombre);
                        cabeceras.Add(ctx.Request.Headers[nombre]);
                    }
                    string ruta = ctx.Request.Url.AbsolutePath;
                    string pagina = ruta.StartsWith(vpath + "/", StringComparison.OrdinalIgnoreCase) ? ruta.Substring(vpath.Length + 1) : ruta.TrimStart('/');
                    int estado;
                    string[] respCab;
                    byte[] salida;
                    try
                    {
                        salida = sitio.Atiende(ctx.Request.HttpMethod, pagina, ctx.Request.Url.Query.TrimStart('?'),
                            cabeceras.ToArray(), cuerpo.ToArray(), out estado, out respCab);
                    }
                    catch (Exception e) when (e is AppDomainUnloadedException || e is ThreadAbortException)
                    {
                        // ASP.NET restarts the application when its bin/ or web.config change, aborting the request
                        // under way: start it again and run the request there.
                        if (e is ThreadAbortException)
                            Thread.ResetAbort();
                        sitio = crea();
                        salida = sitio.Atiende(ctx.Request.HttpMethod, pagina, ctx.Request.Url.Query.TrimStart('?'),
                            cabeceras.ToArray(), cuerpo.ToArray(), out estado, out respCab);
                    }
                    ctx.Response.StatusCode = estado;
                    for (int i = 0; i < respCab.Length; i += 2)
                    {
                        // ASP.NET's own Content-Length is dropped because ContentLength64 is set
                        // below from the bytes actually gathered in Salida.
                        if (string.Equals(respCab[i], "Content-Length", StringComparison.OrdinalIgnoreCase)) continue;
                        if (string.Equals(respCab[i], "Content-Type", StringComparison.OrdinalIgnoreCase)) ctx.Response.ContentType = respCab[i + 1];
                        else ctx.Response.AddHeader(respCab[i], respCab[i + 1]);
                    }
                    ctx.Response.ContentLength64 = salida.Length;
                    ctx.Response.OutputStream.Write(salida, 0, salida.Length);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                    if (e is ThreadAbortException)
                        Thread.ResetAbort();
                    ctx.Response.StatusCode = 500;
                }
                ctx.Response.Close();
            }
        }
    }

    /// <summary>Lives in the site's application domain and runs one request through ASP.NET.</summary>
    public class Sitio : MarshalByRefObject
    {
        public override object InitializeLifetimeService() { return null; }

        public byte[] Atiende(string verbo, string pagina, string consulta, string[] cabeceras, byte[] cuerpo, out int estado, out string[] respCab)
        {
            var p = new Peticion(pagina, consulta, verbo, cabeceras, cuerpo);
            HttpRuntime.ProcessRequest(p);
            // Waits at most five minutes for EndOfRequest. After that, the status (200 unless
            // SendStatus ran) and whatever bytes were gathered so far are returned as they are.
            p.Terminada.WaitOne(TimeSpan.FromMinutes(5));
            estado = p.Estado;
            respCab = p.RespCab.ToArray();
            return p.Salida.ToArray();
        }
    }

    class Peticion : SimpleWorkerRequest
    {
        readonly string verbo;
        readonly string[] cabeceras;
        readonly byte[] cuerpo;
        internal readonly MemoryStream Salida = new MemoryStream();
        internal readonly List<string> RespCab = new List<string>();
        internal readonly System.Threading.ManualResetEvent Terminada = new System.Threading.ManualResetEvent(false);
        internal int Estado = 200;

        public Peticion(string pagina, string consulta, string verbo, string[] cabeceras, byte[] cuerpo)
            : base(pagina, consulta, TextWriter.Null)
        {
            this.verbo = verbo;
            this.cabeceras = cabeceras;
            this.cuerpo = cuerpo;
        }

        string Cabecera(string nombre)
        {
            for (int i = 0; i < cabeceras.Length; i += 2)
                if (string.Equals(cabeceras[i], nombre, StringComparison.OrdinalIgnoreCase)) return cabeceras[i + 1];
            return null;
        }

        public override string GetHttpVerbName() { return verbo; }
        public override string GetKnownRequestHeader(int index) { return Cabecera(GetKnownRequestHeaderName(index)); }
        public override string GetUnknownRequestHeader(string name) { return Cabecera(name); }
        public override string[][] GetUnknownRequestHeaders()
        {
            var r = new List<string[]>();
            for (int i = 0; i < cabeceras.Length; i += 2)
                if (GetKnownRequestHeaderIndex(cabeceras[i]) < 0) r.Add(new[] { cabeceras[i], cabeceras[i + 1] });
            return r.ToArray();
        }
        public override byte[] GetPreloadedEntityBody() { return cuerpo; }
        public override int GetPreloadedEntityBodyLength() { return cuerpo.Length; }
        public override int GetTotalEntityBodyLength() { return cuerpo.Length; }
        public override bool IsEntireEntityBodyIsPreloaded() { return true; }
        /// <summary>
        /// The whole body is announced as preloaded, so ASP.NET takes it from
        /// GetPreloadedEntityBody and this never needs to return more bytes.
        /// </summary>
        public override int ReadEntityBody(byte[] buffer, int size) { return 0; }
        public override void SendStatus(int statusCode, string statusDescription) { Estado = statusCode; }
        public override void SendKnownResponseHeader(int index, string value) { RespCab.Add(GetKnownResponseHeaderName(index)); RespCab.Add(value); }
        public override void SendUnknownResponseHeader(string name, string value) { RespCab.Add(name); RespCab.Add(value); }
        public override void SendResponseFromMemory(byte[] data, int length) { Salida.Write(data, 0, length); }
        public override void SendResponseFromFile(string filename, long offset, long length)
        {
            using (var f = File.OpenRead(filename))
            {
                f.Seek(offset, SeekOrigin.Begin);
                var b = new byte[length < 0 ? f.Length - offset : length];
                Salida.Write(b, 0, f.Read(b, 0, b.Length));
            }
        }
        public override void EndOfRequest() { Terminada.Set(); }
    }
}
