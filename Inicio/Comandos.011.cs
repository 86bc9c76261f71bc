/*
 * Turns certificate, encryption and CFDi contract utilities into commands, each creating a fresh
 * Utils. Encrypted bytes are shown as Base64, and decrypted bytes are shown as UTF-8 text. The
 * CFDi command reads a request with XmlSerializer, passes it through DataContractSerializer in
 * memory, and writes it back with XmlSerializer. Anything either serializer drops shows up as a
 * difference from the input file.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using FenveRex.Crypto;
using LansaNix.Framework.CFDi.Business.Entity.Contract;

namespace Inicio
{
    // 011_LansaNix: certificate/key check, 3DES, certificate number, CFDi contracts.
    public static partial class Comandos
    {
        [Comando("<certificado .cer> <llave .key> <contraseña>")]
        public static int ValidaCertificado(string[] a)
        {
            string error;
            // The bool result is printed first, then the error text the call returns through its
            // out parameter.
            Console.WriteLine(new Utils().ValidateCertificate(a[0], a[1], a[2], out error));
            Console.WriteLine(error);
            return 0;
        }

        [Comando("<texto>")]
        public static int Encripta(string[] a)
        {
            // Encrypt returns bytes. They are shown as Base64 so the same string can be given to
            // Desencripta.
            Console.WriteLine(Convert.ToBase64String(new Utils().Encrypt(a[0])));
            return 0;
        }

        [Comando("<texto cifrado en base 64>")]
        public static int Desencripta(string[] a)
        {
            // The decrypted bytes are read as UTF-8. A null result prints "(null)" instead of
            // throwing.
            var datos = new Utils().Decrypt(a[0], true);
            Console.WriteLine(datos == null ? "(null)" : Encoding.UTF8.GetString(datos));
            return 0;
        }

        [Comando("<certificado .cer>")]
        public static int NumeroCertificado(string[] a)
        {
            // The framework's GetSerialNumber returns the serial bytes in little-endian order, and
            // they are handed to getSerialNumber as they come.
            Console.WriteLine(new Utils().getSerialNumber(new X509Certificate2(a[0]).GetSerialNumber()));
            return 0;
        }

        [Comando("<CFDiRequestV2 .xml>: lo lee, lo pasa por el DataContractSerializer (WCF) y lo escribe de nuevo")]
        public static int SolicitudCFDi(string[] a)
        {
            var xml = new XmlSerializer(typeof(CFDiRequestV2));
            CFDiRequestV2 solicitud;
            using (var f = File.OpenRead(a[0]))
                solicitud = (CFDiRequestV2)xml.Deserialize(f);
            var dcs = new DataContractSerializer(typeof(CFDiRequestV2));
            var ms = new MemoryStream();
            dcs.WriteObject(ms, solicitud);
            // The stream is rewound after writing, because ReadObject reads from the current
            // position, which is at the end.
            ms.Position = 0;
            solicitud = (CFDiRequestV2)dcs.ReadObject(ms);
            xml.Serialize(Console.Out, solicitud);
            Console.WriteLine();
            return 0;
        }
    }
}
