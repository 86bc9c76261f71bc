/*
 * QRGenerator's two printing calls run inside Responde, so any dialog they open is answered when
 * INICIO_RESPUESTA is set; QRGenerator1's printing call does the same. The other QRGenerator1
 * commands write an image file and print the path they were given.
 */
using System;
using System.IO;
using PS_GeneraQR;
using PS_GeneraQR.BAK;

namespace Inicio
{
    // 021_PSGeneraQR: QR printing (QRGenerator, COM-visible in the POS) and the older QRGenerator1 (BAK).
    // The printer is a print queue name (e.g. PDF); "Ticket.txt" or "" prints nothing.
    public static partial class Comandos
    {
        [Comando("<texto> <impresora>")]
        public static int GeneraQRCadena(string[] a)
        {
            Responde(() => new QRGenerator().GeneraQRCadena(a[0], a[1]));
            return 0;
        }

        [Comando("<imagen del QR> <impresora>")]
        public static int GeneraQRRutaImagen(string[] a)
        {
            Responde(() => new QRGenerator().GeneraQRRutaImagen(a[0], a[1]));
            return 0;
        }

        [Comando("<texto> <archivo .jpg>: QRGenerator1.Generate, the stream written to the file")]
        public static int QR1Generate(string[] a)
        {
            var stream = new QRGenerator1().Generate(a[0]);
            // Rewound because CopyTo starts at the current position; a stream left at its end
            // would produce an empty file.
            stream.Position = 0;
            // File.Create replaces an existing file of that name, and the using block closes it
            // once the copy is done.
            using (var f = File.Create(a[1]))
                stream.CopyTo(f);
            Console.WriteLine(a[1]);
            return 0;
        }

        [Comando("<texto> <archivo .jpg>")]
        public static int QR1GenerateAndSaveDisk(string[] a)
        {
            // Only the path given is printed; whether the file was written depends on
            // GenerateAndSaveDisk.
            new QRGenerator1().GenerateAndSaveDisk(a[0], a[1]);
            Console.WriteLine(a[1]);
            return 0;
        }

        [Comando("<texto> <archivo .jpg>: replaces the file")]
        public static int QR1Generar_QRCodeImagen(string[] a)
        {
            new QRGenerator1().Generar_QRCodeImagen(a[0], a[1]);
            Console.WriteLine(a[1]);
            return 0;
        }

        [Comando("<impresora> <imagen del QR> <texto>")]
        public static int QR1Imprimir_QRCodeImagen(string[] a)
        {
            Responde(() => new QRGenerator1().Imprimir_QRCodeImagen(a[0], a[1], a[2]));
            return 0;
        }
    }
}
