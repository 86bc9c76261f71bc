/*
 * Base class for the builders: CrearNuevoQR creates the QRImpresion that each Set step fills in,
 * and GeneraQR returns it, so CrearNuevoQR must come before every other step.
 */
namespace PS_GeneraQR.Builder
{
    public abstract class QRBuilder
    {
        protected QRImpresion qrGenerador;
        public abstract void SetOperacion();
        public abstract void SetParametros(PS_GeneraQR.Models.QRParametros qrParametros);
        public abstract void SetPuertoImpresion();
        public abstract void SetRutaArchivoQR();
        public abstract void SetCadenaQR();
        public abstract void SetBitMap();
        public void CrearNuevoQR()
        {
            qrGenerador = new QRImpresion();
        }

        public QRImpresion GeneraQR()
        {
            return qrGenerador;
        }

    }
}
