/*
 * These tests run the certificate, encryption and CFDI commands through Entorno.Inicio on files
 * from the suite's datos folder, which Dato resolves under Entorno.Raiz. The CFDI test parses the
 * printed XML and compares it with the request through Normaliza.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace Pruebas
{
    public class LansaNixPruebas
    {
        static string Dato(string nombre) => Path.Combine(Entorno.Raiz, "tests", "011_LansaNix", "datos", nombre);

        [Fact]
        public void UnCertificadoYSuLlaveSonPares()
        {
            // The arguments are the certificate, the private key and the key's password.
            var salida = Entorno.Inicio("ValidaCertificado", Dato("csd.cer"), Dato("csd.key"), "12345678a");

            Assert.StartsWith("True", salida);
        }

        [Fact]
        public void UnaContraseñaMalaOUnaLlaveAjenaSeRechazanConSuMotivo()
        {
            // A wrong password fails while decrypting the key, while a key from another pair
            // decrypts but fails the pairing check. Each failure prints its own reason.
            var mala = Entorno.Inicio("ValidaCertificado", Dato("csd.cer"), Dato("csd.key"), "otra");
            var ajena = Entorno.Inicio("ValidaCertificado", Dato("csd.cer"), Dato("otra.key"), "12345678a");

            Assert.StartsWith("False", mala);
            Assert.Contains("No se pudo descifrar la llave privada", mala);
            Assert.StartsWith("False", ajena);
            Assert.Contains("las llave no son pares", ajena);
        }

        [Fact]
        public void LoQueSeEncriptaSeDesencriptaIgual()
        {
            // Trim drops the printed newline, so the round trip compares only the text.
            var cifrado = Entorno.Inicio("Encripta", "contraseña del broker").Trim();

            Assert.NotEqual("contraseña del broker", cifrado);
            Assert.Equal("contraseña del broker", Entorno.Inicio("Desencripta", cifrado).Trim());
        }

        [Fact]
        public void ElNumeroDeCertificadoSonLosVeinteDigitosDeLaSerie()
        {
            Assert.Equal("00001000000200000293", Entorno.Inicio("NumeroCertificado", Dato("csd.cer")).Trim());
        }

        [Fact]
        public void UnaSolicitudCFDiPasaPorElServicioSinPerderDatos()
        {
            // The reply is parsed as XML. Both trees are normalized against the request, so
            // attributes the service adds and the order of attributes are ignored.
            var salida = Entorno.Inicio("SolicitudCFDi", Dato("solicitud.xml"));

            var entrada = XDocument.Load(Dato("solicitud.xml")).Root;
            var leida = XDocument.Parse(salida.Trim()).Root;
            Assert.Equal(Normaliza(entrada, entrada), Normaliza(leida, entrada));
        }

        /// <summary>The element as text, with only the attributes the original has, in name order.</summary>
        static string Normaliza(XElement e, XElement original)
        {
            // Only attribute names that appear on the original element are kept.
            var nombres = original.Attributes().Select(x => x.Name).ToList();
            var hijos = e.Elements().ToList();
            var hijosOriginal = original.Elements().ToList();
            // When the number of children differs, a short marker is returned that cannot equal
            // the full text, so the comparison fails.
            if (hijos.Count != hijosOriginal.Count)
                return e.Name + ": " + hijos.Count + " hijos";
            // Children are paired by position with the original's children, and text is taken only
            // from leaves. For example, <A y="2" x="1"/> against the original <A x="1"/> gives "<A
            // x=1></A>".
            return "<" + e.Name + string.Concat(e.Attributes().Where(x => nombres.Contains(x.Name)).OrderBy(x => x.Name.ToString())
                       .Select(x => " " + x.Name + "=" + x.Value)) + ">" + (hijos.Count == 0 ? e.Value : "")
                   + string.Concat(hijos.Select((h, i) => Normaliza(h, hijosOriginal[i]))) + "</" + e.Name + ">";
        }
    }
}
