/*
 * Runs a builder's steps in a fixed order (new object, operation, parameters, then the fields that
 * read them, bitmap last) and returns the filled QRImpresion.
 */
using PS_GeneraQR.Builder;
using PS_GeneraQR.Models;

namespace PS_GeneraQR
{
    public class DirectorGeneraQR
    {
        public QRImpresion GeneraQR(QRBuilder qrBuilder, QRParametros qrParametros)
        {
            qrBuilder.CrearNuevoQR();
            qrBuilder.SetOperacion();
            qrBuilder.SetParametros(qrParametros);
            qrBuilder.SetPuertoImpresion();
            qrBuilder.SetRutaArchivoQR();
            qrBuilder.SetCadenaQR();
            qrBuilder.SetBitMap();

            return qrBuilder.GeneraQR();
        }
    }
}
