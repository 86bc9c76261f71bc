/*
 * Printer name, image path and text handed to a builder.
 */
namespace PS_GeneraQR.Models
{
    public class QRParametros
    {
        public string PuertoImpresion { get; set; }
        public string RutaArchivo { get; set; }
        public string Cadena { get; set; }
    }
}
