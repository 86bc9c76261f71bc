// Stand-in for ThoughtWorks.QRCode's QRCodeEncoder (the library is not served): only the members that
// 018_LorroRo and 021_PSGeneraQR call. The symbol is made by QRCoder (NuGet).
using System;
using System.Drawing;
using System.Text;
using QRCoder;

namespace ThoughtWorks.QRCode.Codec
{
    public class QRCodeEncoder
    {
        public enum ENCODE_MODE { BYTE }

        public enum ERROR_CORRECTION { L, M, Q, H }

        public ENCODE_MODE QRCodeEncodeMode { get; set; } = ENCODE_MODE.BYTE;
        public ERROR_CORRECTION QRCodeErrorCorrect { get; set; } = ERROR_CORRECTION.M;
        /// <summary>Pixels per module.</summary>
        public int QRCodeScale { get; set; } = 4;
        /// <summary>Symbol version 1-40; 0 picks the smallest that holds the data.</summary>
        public int QRCodeVersion { get; set; } = 7;

        /// <summary>The text as a QR symbol (UTF-8 bytes), black on white, without quiet zone.</summary>
        public Bitmap Encode(string content)
        {
            return Encode(content, Encoding.UTF8);
        }

        public Bitmap Encode(string content, Encoding encoding)
        {
            var ecc = (QRCodeGenerator.ECCLevel)Enum.Parse(typeof(QRCodeGenerator.ECCLevel), QRCodeErrorCorrect.ToString());
            using (var generador = new QRCodeGenerator())
            using (var datos = generador.CreateQrCode(content, ecc, encoding is UTF8Encoding, false,
                       QRCodeGenerator.EciMode.Default, QRCodeVersion > 0 ? QRCodeVersion : -1))
            using (var qr = new QRCoder.QRCode(datos))
                return qr.GetGraphic(QRCodeScale, Color.Black, Color.White, false);
        }
    }
}

namespace ThoughtWorks.QRCode.Codec.Util
{
    /// <summary>Named by a using of 018; nothing of it is called.</summary>
    public static class QRCodeUtility
    {
    }
}

namespace ThoughtWorks.QRCode.Codec.Data
{
    /// <summary>Named by usings of 021; nothing of it is called.</summary>
    public interface QRCodeImage
    {
    }
}
