using System;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using LansaNix.Framework.CFDi.Common.Crypto;

namespace FenveRex.Crypto
{
    /// <summary>
    /// Clase con Metodos comunes de encripcion y decrepcion
    /// </summary>
    public class Utils
    {
        //encripcion metodos comunes
        private const string Password = "PLACEHOLDER_ENCRYPTION_PASSWORD";

        /// <summary>
        /// Encripta una cedena dada
        /// </summary>
        /// <param name="data">cadena a ser incriptada</param>
        /// <returns>cadena encriptada</returns>
        public byte[] Encrypt(string data)
        {
            // The string's UTF-8 bytes are encrypted with the class-wide password. A null string
            // throws here instead of returning null, because this call sits outside any try.
            return Encrypt(Encoding.UTF8.GetBytes(data), Password);
        }

        /// <summary>
        /// Encripta una cedena dada
        /// </summary>
        /// <param name="data">cadena a ser incriptada</param>
        /// <param name="keyRSA">Password usada para la encripción</param>
        /// <returns>cadena encriptada</returns>
        public byte[] Encrypt(byte[] data, string keyRSA)
        {
            // The key and IV both come from one SHA-512 hash of the password, so a given password
            // always yields the same key and IV. Decrypt must derive them the same way to reverse
            // this output.
            TripleDES DES;
            var sha = new SHA512Managed();

            byte[] hash = null;

            CryptoStream encStream = null;

            byte[] key;
            var buffer = new byte[8];

            byte[] clearBytes = data;

            int index;
            int count;

            try
            {
                // Make a triple DES object.
                DES = TripleDES.Create();

                // Hash the password with SHA-512.
                hash = sha.ComputeHash(Encoding.ASCII.GetBytes(keyRSA));

                // Clear releases the hash object only; the hash array computed above stays usable.
                sha.Clear();

                // Create Secret Key from the hashed password.
                key = new byte[DES.KeySize/8];

                // The key takes the first KeySize/8 bytes of the 64-byte hash. With the default
                // 192-bit TripleDES key size, that is hash bytes 0 to 23.
                for (index = 0; index < DES.KeySize/8; index++)
                {
                    key[index] = hash[index];
                }

                // The IV takes hash bytes 1 to 8, one TripleDES block. Decrypt uses the same
                // offset, and changing it makes previously encrypted data unreadable.
                for (count = 0; count < 8; count++)
                {
                    buffer[count] = hash[count + 1];
                }

                DES.Key = key;
                DES.IV = buffer;

                // Create an encryptor and encrypt the data.
                var ms = new System.IO.MemoryStream();

                encStream = new CryptoStream(ms, DES.CreateEncryptor(), CryptoStreamMode.Write);
                encStream.Write(clearBytes, 0, clearBytes.Length);
                // FlushFinalBlock writes the padded last block, so output length rounds up to the
                // next multiple of 8. For example, 5 input bytes give 8, and 8 input bytes give
                // 16.
                encStream.FlushFinalBlock();

                encStream.Close();

                byte[] encArray = ms.ToArray();

                return encArray;
            }
            catch (Exception)
            {
                // Any failure, including a null array or null password, is returned as null.
                // Callers must check for null.
                return null;
            }
        }

        /// <summary>
        /// Decrypta una cadena usando el password generico
        /// </summary>
        /// <param name="data">Cadena a ser decryptada</param>
        /// <param name="inBase64">Indica si la cadena esta en base 64</param>
        /// <returns>Cadena decryptada</returns>
        public byte[] Decrypt(string data, bool inBase64)
        {
            // Invalid Base64 throws FormatException from here. When inBase64 is false, the raw
            // UTF-8 bytes are treated as ciphertext, and a length that is not a multiple of 8
            // yields null.
            if (inBase64)
            {
                return Decrypt(Convert.FromBase64String(data), Password);
            }
            else
            {
                return Decrypt(Encoding.UTF8.GetBytes(data), Password);
            }
        }

        /// <summary>
        /// Decrypta una cadena usando el password generico
        /// </summary>
        /// <param name="data">Cadena a ser decryptada</param>
        /// <returns>Cadena decryptada</returns>
        public byte[] Decrypt(byte[] data)
        {
            return Decrypt(data, Password);
        }

        /// <summary>
        /// Decrypta una cedena dada
        /// </summary>
        /// <param name="data">cedena a ser decryptada</param>
        /// <param name="keyRSA">Password usada para la exencripción</param>
        /// <returns>cedena decryptada</returns>
        public byte[] Decrypt(byte[] data, string keyRSA)
        {
            // This mirrors Encrypt's key and IV derivation byte for byte. The two must stay in
            // step, or data already encrypted can no longer be read.
            TripleDES DES;
            var sha = new SHA512Managed();

            byte[] hash = null;

            CryptoStream encStream = null;

            byte[] key;
            var buffer = new byte[8];

            byte[] clearBytes = data;

            int index;
            int count;

            try
            {
                // Make a triple DES object.
                DES = TripleDES.Create();

                // Hash the password with SHA-512.
                hash = sha.ComputeHash(Encoding.ASCII.GetBytes(keyRSA));

                sha.Clear();

                // Create Secret Key from the hashed password.
                key = new byte[DES.KeySize/8];

                for (index = 0; index < DES.KeySize/8; index++)
                {
                    key[index] = hash[index];
                }

                for (count = 0; count < 8; count++)
                {
                    buffer[count] = hash[count + 1];
                }

                DES.Key = key;
                DES.IV = buffer;

                // Create a decryptor and decrypt the data.
                var ms = new System.IO.MemoryStream();


                encStream = new CryptoStream(ms, DES.CreateDecryptor(), CryptoStreamMode.Write);
                encStream.Write(clearBytes, 0, clearBytes.Length);
                // Here the padding is checked and stripped. A wrong password or altered data
                // raises CryptographicException, which becomes a null return.
                encStream.FlushFinalBlock();

                encStream.Close();

                byte[] encArray = ms.ToArray();

                return encArray;
            }
            catch (Exception)
            {
                return null;
            }
        }

        #region Metodos para el procesamiento de los passwords

        /// <summary>
        /// Procesa un password encriptado y crea un SecureString con el password processado
        /// </summary>
        /// <param name="data">Password encriptado o clave en texto</param>
        /// <param name="inBase64">Indica si el password esta en base 64</param>
        /// <param name="isEncrypt">Inidica si el password esta encriptado o no</param>
        /// <returns>Instancia de SecureString</returns>
        public SecureString ProcessPassword(string data, bool inBase64, bool isEncrypt)
        {
            // Invalid Base64 throws from here, because only the byte-array overload catches
            // exceptions.
            if (inBase64)
            {
                return ProcessPassword(Convert.FromBase64String(data), isEncrypt);
            }
            else
            {
                return ProcessPassword(Encoding.UTF8.GetBytes(data), isEncrypt);
            }
        }

        /// <summary>
        /// Procesa un password encriptado y crea un SecureString con el password processado
        /// </summary>
        /// <param name="passwordEncrypt">Password encriptado o clave en arreglo de bytes</param>
        /// <param name="Encrypt">Indica si el password esta encriptado o no</param>
        /// <returns>Instancia de SecureString</returns>
        public SecureString ProcessPassword(byte[] passwordEncrypt, bool Encrypt)
        {
            byte[] keyPass = null;

            try
            {
                // If decryption fails, keyPass is null and the loop below throws. That exception
                // is caught, so the result is null.
                if (Encrypt)
                {
                    keyPass = Decrypt(passwordEncrypt, Password);
                }
                else
                {
                    keyPass = passwordEncrypt;
                }

                var secure = new SecureString();

                // Each byte becomes exactly one char. A character stored as several UTF-8 bytes,
                // such as a 2-byte accented letter, comes out as 2 chars.
                for (int value = 0; value < keyPass.Length; value++)
                    secure.InsertAt(value, Convert.ToChar(keyPass[value]));

                return secure;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Valida que exista correspondencia entre un certificado y la llave privada
        /// </summary>
        /// <param name="certPath">Ruta del certificado</param>
        /// <param name="PrivateKeyPath">Ruta de la llave privada</param>
        /// <param name="password">Password usado por la llave privada</param>
        /// <param name="error">Si falla al ejecutar la operación, retorna el mensaje de error</param>
        /// <returns>Indica si es correcto</returns>
        public bool ValidateCertificate(string certPath, string PrivateKeyPath, string password, out string error)
        {
            // Errors raised while reading either file are not caught in this method.
            return ValidateCertificate(FileIO.ReadFile(certPath), FileIO.ReadFile(PrivateKeyPath), password, out error);
        }

        /// <summary>
        /// Valida que exista correspondencia entre un certificado y la llave privada
        /// </summary>
        /// <param name="certB64">Certificado en base 64</param>
        /// <param name="privateKeyB64">Llave del certificado en base 64</param>
        /// <param name="password">Password usado por la llave privada</param>
        /// <param name="inBase64">Indica si esta en Base64 ya que no es soportado todavia</param>
        /// <param name="error">Si falla al ejecutar la operación, retorna el mensaje de error</param>
        /// <returns>Indica si es correcto</returns>
        public bool ValidateCertificate(string certB64, string privateKeyB64, string password, bool inBase64,
                                        out string error)
        {
            // Only Base64 input is accepted. Passing false throws ApplicationException instead of
            // returning false with an error.
            if (inBase64)
            {
                return
                    ValidateCertificate(Convert.FromBase64String(certB64), Convert.FromBase64String(privateKeyB64),
                                        password, out error);
            }
            else
            {
                throw new ApplicationException("No se encuentra codificados en base 64");
            }
        }

        /// <summary>
        /// Valida que exista correspondencia entre un certificado y la llave privada
        /// </summary>
        /// <param name="certArray">Certificado arreglo de bytes</param>
        /// <param name="privateKeyArray">Llave del certificado en un arreglo de bytes</param>
        /// <param name="password">Password usado por la llave privada</param>
        /// <param name="error">Si falla al ejecutar la operación, retorna el mensaje de error</param>
        /// <returns>Indica si es correcto</returns>
        public bool ValidateCertificate(byte[] certArray, byte[] privateKeyArray, string password, out string error)
        {
            try
            {
                byte[] testBytes = new byte[] {72, 111, 108, 97};

                var cert = new X509Certificate2(certArray);

                // NotAfter and NotBefore are local times compared against DateTime.Now. An
                // out-of-range certificate returns false before the private key is touched.
                if (cert.NotAfter <= DateTime.Now)
                {
                    error = "El certificado ya vencio";
                    return false;
                }

                if (cert.NotBefore > DateTime.Now)
                {
                    error = "El certificado aun no es valido";
                    return false;
                }

                var pkcs8 = new PKCS8();
                // The password is taken as plain, unencrypted, non-Base64 text. A null password
                // throws inside the string overload and is rethrown by the last catch.
                pkcs8.SetParams(ProcessPassword(password, false, false), privateKeyArray);

                RSACryptoServiceProvider privateKey = pkcs8.DERPkcs8();
                RSACryptoServiceProvider testKey = pkcs8.DecodeX509PublicKey(cert.GetPublicKey());

                // A fixed sample is signed with the private key and verified with the
                // certificate's public key. Only a matching key pair verifies.
                byte[] verifyTest = privateKey.SignData(testBytes, new MD5CryptoServiceProvider());
                if (testKey.VerifyData(testBytes, new MD5CryptoServiceProvider(), verifyTest))
                {
                    error = string.Empty;
                    return true;
                }
                else
                {
                    error = "No se pueden verificar firmas las llave no son pares";
                    return false;
                }
            }
            catch (CryptographicException ex)
            {
                // Cryptographic and PKI failures become false plus a message. Any other exception
                // propagates to the caller.
                error = ex.Message;
                return false;
            }
            catch (PKIException ex)
            {
                error = ex.Message;
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        /// <summary>
        ///   Convierte un serie hexadecimal a una cadena de caracteres
        /// </summary>
        /// <param name="serial">Serial del certificado en hexadecimal</param>
        /// <returns>Cadena de caracteres</returns>
        public string getSerialNumber(byte[] serial)
        {
            // Only 20-byte serials are converted; any other length returns null. Output char i
            // comes from byte Length-1-i, so the serial is read in reverse.
            int index = 0;
            //Valida si tiene las 20 posiciones
            if (serial.Length == 20)
            {
                var str = new char[serial.Length];
                int offset = serial.Length - 1;

                for (index = 0; index < serial.Length; ++index, --offset)
                {
                    // Index visits all 20 positions, so a zero byte anywhere makes the whole
                    // result null.
                    if (serial[index] != Convert.ToInt32(0))
                        str[index] = (char) serial[offset];
                    else
                        return null;
                }
                return new string(str);
            }
            return null;
        }
    }
}
