/*
 * Stores and reads machine-wide settings under HKEY_LOCAL_MACHINE, writing many values both to a
 * plain path and to its Wow6432Node counterpart. DOC and VER are stored encrypted through Library
 * with one fixed key. The same code or version is also added, unencrypted, as a value name with
 * data "IEAK" under Internet Explorer's User Agent Post Platform keys. For that reason the remove
 * methods decrypt the stored value before deleting it. Each step catches its own errors: some are
 * logged through LogClass, others are dropped, and several methods return true regardless.
 */
using System;
using BraraRa;
using Microsoft.Win32;

namespace SolroTro
{
    static class Regedit
    {
        /// <summary>
        /// Every path below is opened relative to HKEY_LOCAL_MACHINE. OpenSubKey returns null for a
        /// missing key, and in the writers the following call on that null is caught like any other
        /// error.
        /// </summary>
        static private RegistryKey Registro = Registry.LocalMachine;
        static private string RE_RegistryRoot = @"SOFTWARE\BriveZo";
        /// <summary>
        /// Path of the same BriveZo key as seen through the 32-bit registry view on a 64-bit
        /// machine. Readers try this path first and fall back to the plain path.
        /// </summary>
        static private string RE64_RegistryRoot = @"SOFTWARE\Wow6432Node\BriveZo";
        static private string IE_RegistryRoot = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Internet Settings\5.0\User Agent\Post Platform";
        static private string IE64_RegistryRoot = @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Internet Settings\5.0\User Agent\Post Platform";

        /// <summary>
        /// This is the Cliente subkey used by getRegistryValue and setRegistryValue. The getter
        /// reads only this plain path.
        /// </summary>
        static private string RE_Client = @"SOFTWARE\BriveZo\Cliente";
        static private string RE64_Client = @"SOFTWARE\Wow6432Node\BriveZo\Cliente";

        /// <summary>
        /// Decrypts DOC with the same key setKey uses. It returns "" when neither key path exists,
        /// when DOC is empty, or when reading or decryption throws.
        /// </summary>
        public static string checkCode()
        {
            RegistryKey myKey;
            string Code = "";
            try
            {
                myKey = Registro.OpenSubKey(RE64_RegistryRoot);
                if (myKey == null)
                {
                    myKey = Registro.OpenSubKey(RE_RegistryRoot);
                    if (myKey == null)
                        return "";
                }

                string EncCode = Library.getRegistryValue(myKey, "DOC");
                myKey.Close();
                // An empty stored value skips decryption, and the method returns "".
                if (EncCode.Length > 0)
                {
                    Code = Library.Decrypt("ENCRYPTION_KEY_PLACEHOLDER", EncCode);
                }
            }
            catch (Exception)
            {
                Code = "";
            }
            finally
            {
                myKey = null;
            }
            return Code;
        }

        /// <summary>
        /// The result still carries the "CRE" prefix that setVer adds; removeVer strips it before
        /// using the text as a value name.
        /// </summary>
        public static string checkVer()
        {
            RegistryKey myKey;
            string Code = "";
            try
            {
                myKey = Registro.OpenSubKey(RE64_RegistryRoot);
                if (myKey == null)
                {
                    myKey = Registro.OpenSubKey(RE_RegistryRoot);
                    if (myKey == null)
                        return "";
                }
                string EncCode = Library.getRegistryValue(myKey, "VER");
                myKey.Close();
                if (EncCode.Length > 0)
                {
                    Code = Library.Decrypt("ENCRYPTION_KEY_PLACEHOLDER", EncCode);
                }
            }
            catch (Exception)
            {
                Code = "";
            }
            finally
            {
                myKey = null;
            }
            return Code;
        }

        /// <summary>
        /// The decoded code must be read before DOC is deleted, because after the deletion
        /// checkCode can no longer recover the Post Platform value name to remove. Each of the four
        /// deletions has its own try, so a failure in one place does not stop the others; failures
        /// are only logged.
        /// </summary>
        public static void removeKey()
        {
            string Code = checkCode();
            RegistryKey myKey;
            try
            {
                // Eliminamos el DOC para anular la version vieja
                myKey = Registro.OpenSubKey(RE_RegistryRoot, true);
                // An absent key makes OpenSubKey return null, and an absent value makes
                // DeleteValue throw. Both cases land in the catch and are logged.
                myKey.DeleteValue("DOC");
                myKey.Close();
            }
            catch (Exception error)
            {
                LogClass.LogError("", "RemoveKey", error.Message);
            }
            try
            {
                // Eliminamos el DOC para anular la version vieja
                myKey = Registro.OpenSubKey(RE64_RegistryRoot, true);
                myKey.DeleteValue("DOC");
                myKey.Close();
            }
            catch (Exception error)
            {
                LogClass.LogError("", "RemoveKey", error.Message);
            }


            // Eliminamos la Key del IE
            try
            {
                myKey = Registro.OpenSubKey(IE_RegistryRoot, true);
                myKey.DeleteValue(Code);
                myKey.Close();
            }
            catch (Exception error)
            {
                LogClass.LogError("", "IE RemoveKey", error.Message);
            }
            // Eliminamos la Key del IE
            try
            {
                myKey = Registro.OpenSubKey(IE64_RegistryRoot, true);
                myKey.DeleteValue(Code);
                myKey.Close();
            }
            catch (Exception error)
            {
                LogClass.LogError("", "IE RemoveKey", error.Message);
            }
        }
        /// <summary>
        /// Follows the same read-then-delete order as removeKey, applied to VER, but drops every
        /// error without logging.
        /// </summary>
        public static void removeVer()
        {
            string Code = checkVer();
            if (Code.StartsWith("CRE", StringComparison.Ordinal))
                Code = Code.Substring(3);
            RegistryKey myKey;
            try
            {
                // Eliminamos el VER para anular la version vieja
                myKey = Registro.OpenSubKey(RE_RegistryRoot, true);
                // The plain and Wow6432Node deletions share one try, so a failure on the plain
                // path skips the Wow6432Node deletion.
                myKey.DeleteValue("VER");
                myKey.Close();
                myKey = null;
                myKey = Registro.OpenSubKey(RE64_RegistryRoot, true);
                myKey.DeleteValue("VER");
                myKey.Close();
            }
            catch (Exception error)
            {

            }
            // Eliminamos la Key del IE
            try
            {
                // Code here is checkVer's result with the "CRE" prefix removed. setVer writes
                // the Post Platform value under the version without that prefix.
                myKey = Registro.OpenSubKey(IE_RegistryRoot, true);
                myKey.DeleteValue(Code);
                myKey.Close();
            }
            catch (Exception error)
            {

            }
            // Eliminamos la Key del IE
            try
            {
                myKey = Registro.OpenSubKey(IE64_RegistryRoot, true);
                myKey.DeleteValue(Code);
                myKey.Close();
            }
            catch (Exception error)
            {

            }
        }
        /// <summary>
        /// Encrypts Codigo into DOC and registers the plain Codigo as a Post Platform value name
        /// with data "IEAK". With x64 set, the Wow6432Node paths are written first; the plain paths
        /// are always written. Once Codigo is non-empty the method returns true, even if every
        /// write failed and was only logged.
        /// </summary>
        public static bool setKey(string Codigo, bool x64 = false)
        {
            // Codigo must not be null, because reading Length on null throws before any registry
            // access.
            if (Codigo.Length == 0)
            {
                LogClass.LogError("setKey", "Regedit", "Codigo Vacio");
                return false;
            }

            string EncCode = Library.Encrypt("ENCRYPTION_KEY_PLACEHOLDER", Codigo);
            RegistryKey myKey;
            if( x64 )
            {
                try
                {
                    myKey = Registro.OpenSubKey(RE64_RegistryRoot, true);
                    myKey.SetValue("DOC", EncCode);
                    myKey.Close();
                }
                catch (Exception error)
                {
                    LogClass.LogError("x64", "Regedit", error.Message);
                }
                try
                {
                    myKey = Registro.OpenSubKey(IE64_RegistryRoot, true);
                    myKey.SetValue(Codigo, "IEAK");
                    myKey.Close();
                }
                catch (Exception error)
                {
                    LogClass.LogError("IEx64", "Regedit", error.Message);
                }
            }

            try
            {
                myKey = Registro.OpenSubKey(RE_RegistryRoot, true);
                myKey.SetValue("DOC", EncCode);
                myKey.Close();
            }
            catch (Exception error)
            {
                LogClass.LogError("Default", "Regedit", error.Message);
            }
            try
            {
                myKey = Registro.OpenSubKey(IE_RegistryRoot, true);
                myKey.SetValue(Codigo, "IEAK");
                myKey.Close();
            }
            catch (Exception error)
            {
                LogClass.LogError("IE Default", "Regedit", error.Message);
            }
            return true;
        }

        /// <summary>
        /// Stores "CRE" + Version, encrypted, under VER on both paths whatever the platform. For
        /// example, "2.1" is stored as the encryption of "CRE2.1", while the Post Platform value
        /// name is "2.1" itself. The method returns true once Version is non-empty.
        /// </summary>
        public static bool setVer(string Version)
        {
            if (Version.Length == 0)
            {
                return false;
            }
            string EncCode = Library.Encrypt("ENCRYPTION_KEY_PLACEHOLDER", "CRE" + Version);
            RegistryKey myKey;
            try
            {
                // Both roots are written in one try, so a failure at the plain path skips the
                // Wow6432Node write, and the error is not logged.
                myKey = Registro.OpenSubKey(RE_RegistryRoot, true);
                myKey.SetValue("VER", EncCode);
                myKey.Close();
                myKey = null;
                myKey = Registro.OpenSubKey(RE64_RegistryRoot, true);
                myKey.SetValue("VER", EncCode);
                myKey.Close();
            }
            catch (Exception error)
            {
            }
            try
            {
                myKey = Registro.OpenSubKey(IE_RegistryRoot, true);
                myKey.SetValue(Version, "IEAK");
                myKey.Close();
            }
            catch (Exception error)
            {
            }
            try
            {
                myKey = Registro.OpenSubKey(IE64_RegistryRoot, true);
                myKey.SetValue(Version, "IEAK");
                myKey.Close();
            }
            catch (Exception error)
            {
            }
            return true;
        }
        /// <summary>
        /// Stores the printer name and size as one comma-joined string (for example "Caja" and 80
        /// give "Caja,80") and stores PrintMode unchanged. With x64 set, a failure on the
        /// Wow6432Node path returns false before the plain path is tried.
        /// </summary>
        public static bool setPrinter(string PrinterName, int size, string PrintMode, bool x64 = false)
        {
            if (PrinterName.Length == 0)
            {
                return false;
            }

            string Printer = PrinterName + "," + size;

            RegistryKey myKey;
            if (x64)
            {
                try
                {
                    myKey = Registro.OpenSubKey(RE64_RegistryRoot, true);
                    myKey.SetValue("Printer", Printer);
                    myKey.SetValue("PrintMode", PrintMode);
                    myKey.Close();
                }
                catch (Exception error)
                {
                    LogClass.LogError("", "SetPrinter", error.Message);
                    return false;
                }
            }
            try
            {
                myKey = Registro.OpenSubKey(RE_RegistryRoot, true);
                myKey.SetValue("Printer", Printer);
                myKey.SetValue("PrintMode", PrintMode);
                myKey.Close();
            }
            catch (Exception error)
            {
                LogClass.LogError("", "SetPrinter", error.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the stored name-and-size string as it is, or "" when neither path exists, the
        /// value is empty, or reading throws.
        /// </summary>
        public static string getPrinter()
        {
            RegistryKey myKey;
            string Printer = "";
            try
            {
                myKey = Registro.OpenSubKey(RE64_RegistryRoot);
                if (myKey == null)
                {
                    myKey = Registro.OpenSubKey(RE_RegistryRoot);
                    if (myKey == null)
                        return "";
                }

                string aux = Library.getRegistryValue(myKey, "Printer");
                myKey.Close();
                if (aux.Length > 0)
                {
                    Printer = aux;
                }
            }
            catch (Exception)
            {
                Printer = "";
            }
            finally
            {
                myKey = null;
            }
            return Printer;
        }
        /// <summary>
        /// Uses the same lookup order and "" fallbacks as getPrinter, but for PrintMode.
        /// </summary>
        public static string getPrintMode()
        {
            RegistryKey myKey;
            string PrintMode = "";
            try
            {
                myKey = Registro.OpenSubKey(RE64_RegistryRoot);
                if (myKey == null)
                {
                    myKey = Registro.OpenSubKey(RE_RegistryRoot);
                    if (myKey == null)
                        return "";
                }
                string aux = Library.getRegistryValue(myKey, "PrintMode");
                myKey.Close();
                if (aux.Length > 0)
                {
                    PrintMode = aux;
                }
            }
            catch (Exception)
            {
                PrintMode = "";
            }
            finally
            {
                myKey = null;
            }
            return PrintMode;
        }
        /// <summary>
        /// Reports for each Post Platform path whether regKey exists with non-empty data. Both out
        /// values are assigned on every path, and the result is true if either one is set.
        /// </summary>
        public static bool checkIEKey(string regKey, out bool IEKey, out bool IE64Key)
        {
            RegistryKey myKey;
            string Code = "";
            try
            {
                myKey = Registro.OpenSubKey(IE_RegistryRoot);
                if (myKey == null)
                {
                    IEKey = false;
                }
                else
                {
                    Code = Library.getRegistryValue(myKey, regKey);
                    myKey.Close();
                    IEKey = (Code.Length > 0);
                }
            }
            catch
            {
                IEKey = false;
                Code = "";
            }
            finally
            {
                myKey = null;
            }
            try
            {
                myKey = Registro.OpenSubKey(IE64_RegistryRoot);
                if (myKey == null)
                {
                    IE64Key = false;
                }
                else
                {
                    Code = Library.getRegistryValue(myKey, regKey);
                    myKey.Close();
                    IE64Key = (Code.Length > 0);
                }
            }
            catch
            {
                IE64Key = false;
                Code = "";
            }
            finally
            {
                myKey = null;
            }
            return (IEKey || IE64Key);
        }

        /// <summary>
        /// Writes regKey with data "IEAK" to both Post Platform paths, each in its own try.
        /// Failures are swallowed and the result is always true.
        /// </summary>
        public static bool updateIEKey(string regKey)
        {
            RegistryKey myKey;
            try
            {
                myKey = Registro.OpenSubKey(IE_RegistryRoot, true);
                myKey.SetValue(regKey, "IEAK");
                myKey.Close();
            }
            catch (Exception error)
            {

            }
            try
            {
                myKey = Registro.OpenSubKey(IE64_RegistryRoot, true);
                myKey.SetValue(regKey, "IEAK");
                myKey.Close();
            }
            catch (Exception error)
            {

            }
            return true;
        }


        /// <summary>
        /// Reads only the plain Cliente path, with no Wow6432Node fallback. A missing key, a
        /// missing value or a non-string value all yield "", the last because the cast throws.
        /// </summary>
        public static string getRegistryValue(string keyName)
        {
            string Ret = "";
            try
            {
                RegistryKey myKey = Registro.OpenSubKey(RE_Client);
                Ret = (string)myKey.GetValue(keyName);
                myKey.Close();
                if (Ret == null)
                    Ret = "";
            }
            catch
            {
                return Ret;
            }
            return Ret;
        }

        /// <summary>
        /// With x64 set, the Wow6432Node Cliente key is written first, and a failure there returns
        /// false without writing the plain key.
        /// </summary>
        public static bool setRegistryValue(string keyName, string keyValue, bool x64 = false)
        {
            RegistryKey myKey;
            if (x64)
            {
                try
                {
                    myKey = Registro.OpenSubKey(RE64_Client, true);
                    myKey.SetValue(keyName, keyValue);
                    myKey.Close();
                }
                catch (Exception error)
                {
                    LogClass.LogError("x64", "Regedit", error.Message);
                    return false;
                }
            }
            try
            {
                myKey = Registro.OpenSubKey(RE_Client, true);
                myKey.SetValue(keyName, keyValue);
                myKey.Close();
            }
            catch (Exception error)
            {
                LogClass.LogError("Default", "Regedit", error.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads straight from the plain BriveZo root, with the same "" fallbacks as
        /// getRegistryValue.
        /// </summary>
        public static string getParamValue(string keyName)
        {

            string Ret = "";
            try
            {
                RegistryKey myKey = Registro.OpenSubKey(RE_RegistryRoot);
                Ret = (string)myKey.GetValue(keyName);
                myKey.Close();
                if (Ret == null)
                    Ret = "";
            }
            catch
            {
                return Ret;
            }
            return Ret;
        }

        /// <summary>
        /// Same write order and early return as setRegistryValue, but against the BriveZo root
        /// instead of Cliente.
        /// </summary>
        public static bool setParamValue(string keyName, string keyValue, bool x64 = false)
        {
            RegistryKey myKey;
            if (x64)
            {
                try
                {
                    myKey = Registro.OpenSubKey(RE64_RegistryRoot, true);
                    myKey.SetValue(keyName, keyValue);
                    myKey.Close();
                }
                catch (Exception error)
                {
                    LogClass.LogError("x64", "Regedit", error.Message);
                    return false;
                }
            }
            try
            {
                // This write is reached only when the x64 write succeeded or was not requested.
                myKey = Registro.OpenSubKey(RE_RegistryRoot, true);
                myKey.SetValue(keyName, keyValue);
                myKey.Close();
            }
            catch (Exception error)
            {
                LogClass.LogError("x64", "Regedit", error.Message);
                return false;
            }
            return true;
        }

    }
}
