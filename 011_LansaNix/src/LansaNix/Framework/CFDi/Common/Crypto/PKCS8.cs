/*
 * Turns a password-protected PKCS#8 private key and a DER public key into RSACryptoServiceProvider
 * instances through BouncyCastle. SetParams must run before DERPkcs8, which reads both stored
 * fields. Decrypt and parse failures are rethrown as PKIException with the original message
 * appended.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Security;

namespace LansaNix.Framework.CFDi.Common.Crypto
{
    /// <summary>
    ///   Llave privada PKCS#8 cifrada con contraseña (archivo .key del CSD) y llave pública del certificado
    /// </summary>
    public class PKCS8
    {
        private SecureString _password;
        private byte[] _encryptedKey;

        /// <summary>
        ///   Asigna la contraseña y la llave cifrada (DER)
        /// </summary>
        public void SetParams(SecureString password, byte[] encryptedKey)
        {
            _password = password;
            _encryptedKey = encryptedKey;
        }

        /// <summary>
        ///   Descifra la llave privada con la contraseña
        /// </summary>
        public RSACryptoServiceProvider DERPkcs8()
        {
            AsymmetricKeyParameter key;
            try
            {
                // Password() is evaluated inside the try, so a failed SecureString conversion,
                // such as a null password, is also reported as PKIException.
                key = PrivateKeyFactory.DecryptKey(Password(), _encryptedKey);
            }
            catch (Exception ex)
            {
                throw new PKIException("No se pudo descifrar la llave privada: " + ex.Message);
            }
            // Only an RSA key carrying CRT components converts to .NET parameters here; any other
            // key type is rejected just below.
            var rsaKey = key as RsaPrivateCrtKeyParameters;
            if (rsaKey == null)
                throw new PKIException("La llave privada no es RSA");
            var rsa = new RSACryptoServiceProvider();
            rsa.ImportParameters(DotNetUtilities.ToRSAParameters(rsaKey));
            return rsa;
        }

        /// <summary>
        ///   Crea el proveedor RSA de una llave pública: RSAPublicKey o SubjectPublicKeyInfo (DER)
        /// </summary>
        public RSACryptoServiceProvider DecodeX509PublicKey(byte[] publicKey)
        {
            RsaPublicKeyStructure rsaKey;
            try
            {
                var seq = Asn1Sequence.GetInstance(publicKey);
                // A PKCS#1 RSAPublicKey is a two-element sequence that starts with the modulus
                // integer. SubjectPublicKeyInfo starts with an algorithm sequence instead, so this
                // test tells the two forms apart.
                if (seq.Count == 2 && seq[0] is DerInteger)
                    rsaKey = RsaPublicKeyStructure.GetInstance(seq);
                else
                    rsaKey = RsaPublicKeyStructure.GetInstance(SubjectPublicKeyInfo.GetInstance(seq).ParsePublicKey());
            }
            catch (Exception ex)
            {
                throw new PKIException("No se pudo leer la llave pública: " + ex.Message);
            }
            var rsa = new RSACryptoServiceProvider();
            // false marks the parameters as public-only; an error raised by ImportParameters here
            // is not wrapped in PKIException.
            rsa.ImportParameters(DotNetUtilities.ToRSAParameters(new RsaKeyParameters(false, rsaKey.Modulus, rsaKey.PublicExponent)));
            return rsa;
        }

        private char[] Password()
        {
            // The password is copied to unmanaged memory and read back as characters. The finally
            // block zeroes and frees that buffer even when reading fails.
            IntPtr ptr = Marshal.SecureStringToGlobalAllocUnicode(_password);
            try
            {
                return Marshal.PtrToStringUni(ptr).ToCharArray();
            }
            finally
            {
                Marshal.ZeroFreeGlobalAllocUnicode(ptr);
            }
        }
    }
}
