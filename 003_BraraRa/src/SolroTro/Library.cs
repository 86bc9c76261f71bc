/*
 * Static helpers shared by the client. They cover text normalization to plain ASCII, framing of
 * ISO messages that carry a two-byte binary length right before the text "ISO" and end with the
 * EXT character, passphrase-keyed TripleDES encryption, WMI hardware lookups, and path, padding
 * and serial utilities. RegularizeString chains convierteAASCII and
 * Replace2BytesOrMoreCharactersAndTrim. findMessage and getCleanISOData both rely on the
 * big-endian decoding of the length prefix and on EXT. The static encodings are built by field
 * initializers, so the code-page provider registration has to stay declared before the field that
 * requests code page 20924.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using System.Management;
using Microsoft.Win32;

namespace SolroTro
{
	static class Library
	{
		#region "Limpieza de Input"

		public static string CleanInput(string strIn)
		{
			// Replace invalid characters with empty strings.
			return Regex.Replace(strIn, @"[^\w\.@-]", "");
		}

		#endregion
#region "Misc Routines"

/// <summary>
/// Returns the first IPv4 address in the order the lookup yields them; if there is none, or the
/// lookup throws, the loopback address is returned instead.
/// </summary>
public static IPAddress resolveHostName(string host)
{
   IPAddress ip = IPAddress.Loopback;
   try
   {
       IPAddress[] IPA = Dns.GetHostAddresses(host);
       for (int i = 0; i < IPA.Length; i++)
       {
           if (IPA[i].AddressFamily == AddressFamily.InterNetwork)
           {
               ip = IPA[i];
               break;
           }
       }
   }
   catch
   {
       ip = IPAddress.Loopback;
   }
   return ip;
}

/// <summary>
/// A missing value comes back as "", so callers never see null; a present but empty value is also
/// returned as "", but it is logged first.
/// </summary>
public static string getRegistryValue(RegistryKey root, string keyName)
{
	string res = "";

	res = (string)root.GetValue(keyName);

	if (res == null)
	{
		return "";
	}

	if(res.Equals(""))
	{
		LogClass.LogInfo("Empty Registry Value " + keyName);
	}

	return res;
}

/// <summary>
/// Expects the two length characters right before "ISO" and a message that runs from "ISO" through
/// EXT inclusive. With "ISO" at 2, a length of 10 and EXT at 11, 11 - 2 equals 10 - 1, so the ten
/// characters from index 2 are returned; any other spacing yields "".
/// </summary>
public static string getCleanISOData(string msg) {
string result = "";
        int startPos = msg.IndexOf("ISO");
        int endPost = msg.IndexOf(EXT);
	int isoLenght = 0;
	// Throws if "ISO" sits before index 2 or is absent, since the start index would then be
	// negative.
	string isoLenghtBytes = msg.Substring(startPos - 2, 2);

	isoLenght = getIsoLenght(isoLenghtBytes);

	if ( (endPost - startPos) != (isoLenght - 1 ) )
	{
			result = "";
	}
	else
	{
			result = msg.Substring(startPos, isoLenght);
	}

        return result;
}

/// <summary>
/// Returns its input unchanged.
/// </summary>
public static string getCleanISOMsg(string msg) {


        return msg;

}

public static int getIsoLenght(string LL) {

                                        char[] LLB = LL.ToCharArray();

                                        int P1 = Convert.ToInt32(LLB[0]);
                                        int P2 = Convert.ToInt32(LLB[1]);

                                        string S1 = Convert.ToString(P1, 16);
                                        string S2 = Convert.ToString(P2, 16);

                                        string S3 = S1.PadLeft(2,'0') + S2.PadLeft(2, '0');;

                                        int lenght = Convert.ToInt32(S3.PadLeft(4, '0'), 16);

        return lenght;
}

/// <summary>
/// Same decoding as the string overload, applied to the first two bytes of the array.
/// </summary>
public static int getIsoLenght(byte[] bytes) {

                                        int P1 = Convert.ToInt32(bytes[0]);
                                        int P2 = Convert.ToInt32(bytes[1]);

                                        string S1 = Convert.ToString(P1, 16);
                                        string S2 = Convert.ToString(P2, 16);

                                        string S3 = S1.PadLeft(2,'0') + S2.PadLeft(2, '0');;

                                        int lenght = Convert.ToInt32(S3.PadLeft(4, '0'), 16);

        return lenght;
}

/// <summary>
/// FormKD splits accented letters into a base letter plus combining marks, and the ASCII encoder
/// with an empty fallback then drops every non-ASCII character, so "Señor" becomes "Senor". The
/// bytes are pure ASCII, so reading them back as UTF-8 gives the same characters.
/// </summary>
public static string convierteAASCII(string inputString)
{
    string result = "";
    // Convertir a FormKD desasentuar y luego convertir de UTF8 a ASCII
    string strFormD = inputString.Normalize(System.Text.NormalizationForm.FormKD);
    var ASCIIEncoding = System.Text.Encoding.GetEncoding(System.Text.Encoding.ASCII.CodePage,
                                                         new System.Text.EncoderReplacementFallback(""),
                                                         new System.Text.DecoderReplacementFallback(""));

    var data = ASCIIEncoding.GetBytes(strFormD);

    result = System.Text.Encoding.UTF8.GetString(data);

	return result;
}

/// <summary>
/// Replaces each character whose UTF-8 form needs more than one byte with '?' and keeps the rest;
/// null or empty input gives "".
/// </summary>
public static string Replace2BytesOrMoreCharactersAndTrim(string input)
{
    if (String.IsNullOrEmpty(input))
    {
        return string.Empty;
    }

    char[] regional = input.ToCharArray();
    byte[] charSize;
    StringBuilder sb = new StringBuilder(string.Empty);
    string res;

    foreach (char c in regional)
    {
        charSize = System.Text.Encoding.UTF8.GetBytes(new[] { c });

        if (charSize.Length > 1)
        {
            sb.Append("?");
        }
        else
        {
            sb.Append(c);
        }
    }

    res = sb.ToString();

    return res;
}

/// <summary>
/// Every free-text setter of DSolicitud passes its trimmed value through here, so stored request
/// strings hold only ASCII characters.
/// </summary>
public static string RegularizeString(string input)
{
	string S = "";

	S = convierteAASCII(input);

	string S2 = "";

	S2 = Replace2BytesOrMoreCharactersAndTrim(S);

	return S2;
}

/// <summary>
/// Breaks text into chunks of at most MaxCharacters, each ending before a non-word character or the
/// end of a line; that separator is consumed and dropped. "hola mundo" with 5 gives "hola" and
/// "mundo", because "hola " would need a non-word character after it. Null or empty input yields a
/// list with one empty string.
/// </summary>
public static List<string> SplitOn(string initial, int MaxCharacters)
{
    List<string> result = new List<string>();

    if (!String.IsNullOrEmpty(initial))
    {
	string namedGroup = "Line";
	string pattern = string.Format(@"(?<{0}>.{{1,{1}}})(?:\W|$)", namedGroup, MaxCharacters);
	MatchCollection mc = Regex.Matches(initial, pattern, RegexOptions.Compiled | RegexOptions.ExplicitCapture | RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.CultureInvariant);
	if (mc != null)
		if (mc.Count > 0) {
			foreach (Match ma in mc)
				result.Add(ma.Groups[namedGroup].Value);
		}
    }
    else
    {
        result.Add("");
    }

    return result;
}

/// <summary>
/// The pattern is anchored at both ends, so the whole trimmed string must look like a number:
/// "-12.5" returns itself, while "12a" fails and returns "".
/// </summary>
public static string getNumbers(string str)
{
	str = str.Trim();

	Regex r = new Regex(@"^[\+\-]?\d*\.?[Ee]?[\+\-]?\d*$", RegexOptions.Compiled);
	Match mx = r.Match(str);

	return mx.Value;
}
#endregion
#region "Message Handling"

/// <summary>
/// Returns the index just past a complete message, or 0 when the buffer does not yet hold one. L
/// asks for the two-byte length before "ISO" to be read, and T asks for EXT to be found; with both
/// set, the span from "ISO" through EXT must equal that length.
/// </summary>
public static int findMessage(byte[] data, bool L, bool T)
{
	int idi = 0;
	int ide = 0;
	int len = 0;
	int bytesLen = 0;
	int ret = 0;
	string dt = Encoding.GetString(data);
	int f1 = Array.IndexOf(data, Convert.ToByte("I"[0]), 2);
	int f2 = dt.IndexOf("ISO");
	// When the byte search for 'I' from index 2 and the text search for "ISO" differ, the byte
	// position is used; a not-found -1 then becomes 0.
	idi = (f1 != f2) ? f1 : f2;

	idi = (idi > 0) ? idi : 0;

	if (L)
	{
		if (idi >= 2)
		{
			byte[] bLL = new byte[2];
			Array.Copy(data, idi - 2, bLL, 0, 2);
			// Same big-endian decoding as getIsoLenght: bytes 0x00 and 0x0A give 10.
			len = Convert.ToInt32("0x" + Convert.ToString(Convert.ToInt32(bLL[0]), 16).PadLeft(2, '0') + Convert.ToString(Convert.ToInt32(bLL[1]), 16).PadLeft(2, '0'), 16);
		}
		else
		{
			//no se haya la longitud en el buffer
			return 0;
		}

		// A length equal to or above the buffer size means the rest of the message has not arrived
		// yet.
		if (len >= data.Length)
		{
			//el buffer es menor a la longitud esperada
			return 0;
		}
	}

	if (T)
	{
		int sf1 = Array.IndexOf(data, Convert.ToByte(EXT), idi);
		int sf2 = dt.IndexOf(EXT, idi);
		int ext = 0;
		ext = (sf1 != sf2 ) ? sf1 : sf2;

		ide = ext;
		// Counts "ISO" through EXT inclusive: "ISO" at 2 and EXT at 11 give 10.
		bytesLen = (ide - idi) + 1;
		

		if (ide <= 2) 
		{
			//no se hayo el final del mensaje en el buffer
			return 0;
	    	}
	}
	if (T && L)
	{
		if (len != bytesLen)
		{
		//no se hayo el final del mensaje en la posicion esperada
		return 0;
		}
		// With "ISO" at 2 and a length of 10 this returns 12, the index right after EXT.
		ret = (len + idi);
	}
	else
	{
		ret = (L) ? (len + idi) : (bytesLen + idi);
	}


return ret;
}

/// <summary>
/// Keeps the last len characters of the trimmed text and masks the rest with '*': "1234567890"
/// becomes "******7890"; text shorter than len gives "".
/// </summary>
public static string obscureReference(string referencia, int len = 4)
{
	string res = referencia.Trim();

	if (res.Length < len)
	{
		return "";
	}
	return (res.Substring(res.Length - len, len)).PadLeft(res.Length, '*');
}

    #endregion
#region "Cripto Routines"
/// <summary>
/// The key is the 16-byte MD5 hash of the UTF-8 passphrase, used by TripleDES in ECB mode with
/// PKCS7 padding, and the result is Base64. Any exception returns "" instead of propagating.
/// </summary>
public static string Encrypt(string Passphrase, string Message)
{
	string sF = string.Empty;

	try
	{

		// Step 1. We hash the passphrase using MD5. We use the returned 128-bit hash value
		// as the key

	        byte[] bCodTmp;
		UTF8Encoding UTF8 = new UTF8Encoding();
		MD5CryptoServiceProvider  HashProvider = new MD5CryptoServiceProvider();
		byte[] KeyArray = HashProvider.ComputeHash(UTF8.GetBytes(Passphrase));

		// Step 2. Create a new TripleDESCryptoServiceProvider object
		TripleDESCryptoServiceProvider CryptoProvider = new TripleDESCryptoServiceProvider();

		// Step 3. Setup the encoder
		CryptoProvider.Key = KeyArray;
		CryptoProvider.Mode = CipherMode.ECB;
		CryptoProvider.Padding = PaddingMode.PKCS7;

		// Step 4. Convert the input string to a byte[]
		byte[] DataToEncrypt = UTF8.GetBytes(Message);

		// Step 5. Attempt to encrypt the string
		try
		{
		    ICryptoTransform Encryptor = CryptoProvider.CreateEncryptor();
		    bCodTmp = Encryptor.TransformFinalBlock(DataToEncrypt, 0, DataToEncrypt.Length);
		}
		finally
		{
		    // Clear the TripleDes and Hashprovider services of any sensitive information
		    CryptoProvider.Clear();
		    HashProvider.Clear();
		}

		// Step 6. Return the encrypted string as a base64 encoded string
		sF = Convert.ToBase64String(bCodTmp);

	}
	catch (Exception)
	{
		sF = string.Empty;
   	}
   	return sF;
}

/// <summary>
/// Reverses Encrypt only when given the same passphrase; malformed Base64 or a padding error ends
/// in the catch and returns "".
/// </summary>
public static string Decrypt(string Passphrase, string Message)
{
   string sF = string.Empty;

	try
	{
	    	// Step 1. We hash the passphrase using MD5
		// We use the MD5 hash generator as the result is a 128 bit byte array
		// which is a valid length for the TripleDES encoder we use below

		byte[] bCodTmp;
		UTF8Encoding UTF8 = new UTF8Encoding();
		MD5CryptoServiceProvider HashProvider = new MD5CryptoServiceProvider();
		byte[] KeyArray = HashProvider.ComputeHash(UTF8.GetBytes(Passphrase));

		// Step 2. Create a new TripleDESCryptoServiceProvider object
		TripleDESCryptoServiceProvider CryptoProvider = new TripleDESCryptoServiceProvider();

		// Step 3. Setup the decoder
		CryptoProvider.Key = KeyArray;
		CryptoProvider.Mode = CipherMode.ECB;
		CryptoProvider.Padding = PaddingMode.PKCS7;

		// Step 4. Convert the input string to a byte[]
		byte[] DataToDecrypt = Convert.FromBase64String(Message);

		// Step 5. Attempt to decrypt the string
		try
		{
		    ICryptoTransform Decryptor = CryptoProvider.CreateDecryptor();
		    bCodTmp = Decryptor.TransformFinalBlock(DataToDecrypt, 0, DataToDecrypt.Length);
		}
		finally
		{
		    // Clear the TripleDes and Hashprovider services of any sensitive information
		    CryptoProvider.Clear();
		    HashProvider.Clear();
		}

		// Step 6. Return the decrypted string in UTF8 format
		sF = UTF8.GetString(bCodTmp);
	}
	catch (Exception)
	{
		sF = string.Empty;
	}
	return sF;
}
#endregion

#region "Varios"

    // Mono trae la pagina 20924 solo con el proveedor de System.Text.Encoding.CodePages: se registra antes de pedirla.
    private static bool m_codePages = registerCodePages();
    /// <summary>
    /// Must stay declared above m_ASCIIE, because static field initializers run in text order;
    /// moving it below would request code page 20924 before the provider exists.
    /// </summary>
    private static bool registerCodePages() { Encoding.RegisterProvider(CodePagesEncodingProvider.Instance); return true; }

    private static Encoding m_ASCIIE = Encoding.GetEncoding(20924);

    static public Encoding ASCIIE
    {
	get { return m_ASCIIE; }
	set { m_ASCIIE = value; }
    }

    /// <summary>
    /// findMessage decodes its buffer with this encoding, so changing it changes where the "ISO"
    /// and EXT text positions are found.
    /// </summary>
    private static Encoding m_encoding = System.Text.Encoding.UTF8;

    static public Encoding Encoding
    {
        get { return m_encoding; }
        set { m_encoding = value; }
    }
#endregion

#region "Hardware ID"
/// <summary>
/// Reads the processorID of the first processor WMI returns; the loop breaks right after it.
/// </summary>
public static string getCPUId()
{
    string cpuInfo = String.Empty;
    ManagementClass mc = new ManagementClass( "win32_processor" );
    ManagementObjectCollection moc = mc.GetInstances();
    
    foreach ( ManagementObject mo in moc )
    {
       if ( cpuInfo == "" )
       {
           cpuInfo = mo.Properties[ "processorID" ].Value.ToString();
           break;
       }
    }
    return cpuInfo;
 }

/// <summary>
/// Returns the volume serial number of drive C:, which belongs to the logical volume, not to a
/// physical disk.
/// </summary>
public static string getHardDriveId()
{
	ManagementObject disk = new ManagementObject( "win32_logicaldisk.deviceid=\"C:\"");
	disk.Get();
 
	string serial = disk["VolumeSerialNumber"].ToString();
 
	return serial;
}
#endregion

#region "Limpieza de Input"

		/// <summary>
		/// Defaults to the character with code 3; getCleanISOData and findMessage treat it as the
		/// end of a message.
		/// </summary>
		private static char m_ext = Convert.ToChar(Convert.ToInt32("03", 16));

		static public char EXT
		{
			get { return m_ext; }
			set { m_ext = value; }
		}
		

		/// <summary>
		/// CodeBase is a file URI, and the first six characters left after GetDirectoryName are its
		/// scheme prefix, which Substring(6) removes to give a plain directory path.
		/// </summary>
		public static string getPath() {
			return Path.GetDirectoryName(Assembly.GetAssembly(typeof(Library)).CodeBase).Substring(6);
    		}

		/// <summary>
		/// Falls back to "C" when the drive's root directory does not exist.
		/// </summary>
		public static string checkDrive(string driveLetter)
		{
    			if (Directory.Exists(driveLetter + ":\\") == false)
				return "C";
			return driveLetter;
    		}

		/// <summary>
		/// Creates Drive:\Path\ if needed and returns Path on success, or "" when the check or the
		/// creation throws.
		/// </summary>
		public static string checkDir(string Drive, string Path)
		{
			bool res = false;
    			string fullDir = Drive + ":\\" + Path + "\\";

    			DirectoryInfo di = new DirectoryInfo(fullDir);

    			try
    			{
     				if (!di.Exists)
     				{
     				    di = Directory.CreateDirectory(di.FullName);
  				}
				res = true;
			}
    			catch (Exception)
    			{
     				res = false;
    			}
			return (res) ? Path : "";
    		}

		/// <summary>
		/// Checks whether needle occurs at startIndex; the caller must keep startIndex +
		/// needle.Length within the array, or indexing throws.
		/// </summary>
		public static bool Compare(byte[] array, byte[] needle, int startIndex)
	      	{
		     	int l = needle.Length;
		     	int n = 0;  
		     	int i = startIndex;
			while (n < l)
		     	{
		     		if (array[i] != needle[n])
		         	{
		            		return false;
		        	}
		        	n++;
		        	i++;
		     	}
		     	return true;
		}

		/// <summary>
		/// Searches for needle among the sourceLength bytes starting at startIndex and returns its
		/// index, or -1. IndexOf scans only positions where the whole needle still fits. After a
		/// mismatch at i, the window shrinks and the scan resumes at i + 1. For "xxABC" with needle
		/// "AB", start 0 and length 5, the first 'A' at 2 matches, so 2 is returned.
		/// </summary>
		public static int Find(byte[] array, byte[] needle, int startIndex, int sourceLength)
		{
			int n = 0;
			int i, j;
			int l = needle.Length;
			while (sourceLength >= l)
			{
			    i = Array.IndexOf<byte>(array, needle[0], startIndex, (sourceLength - l) + 1);
			    if (i == -1)
				return -1;
			    n = 0;
			    j = i;
			    while (n < l)
			    {
				if (array[j] != needle[n])
				{
				    break;
				}
				n++;
				j++;
			    }
			    if (n == l)
			    {
				return i;
			    }
			    sourceLength -= (i - startIndex) + 1;
			    startIndex = i + 1;
			}
			return -1;
		}

		/// <summary>
		/// Decodes the bytes with code page 437.
		/// </summary>
		public static string ASCII8ToANSI(byte[] ASCIIData)
		{
			System.Text.Encoding e = System.Text.Encoding.GetEncoding("437");
			return e.GetString(ASCIIData);
		}

		/// <summary>
		/// Truncates Text to len, then puts half the free space (rounded down) on the left and the
		/// rest on the right: "abc" in 8 gives two spaces, "abc" and three spaces.
		/// </summary>
		public static string centerText(string Text, int len)
		{
			string result = "";

			if (Text.Length > len)
				Text = Text.Substring(0, len);
			
			int dif = len - Text.Length;

			if (dif.Equals(0))
				return Text;
			
		    		dif = dif / 2;

		    		result = "".PadRight(dif, ' ') + Text.PadRight(len - dif, ' ');

			return result;
		}

		/// <summary>
		/// Passes the decimal's default string form to NumLetra.Convertir, with true as the second
		/// argument.
		/// </summary>
		public static string getNumText(decimal Num)
		{
			NumLetra N = new NumLetra();

			return N.Convertir(Num.ToString(), true);
		}


		/// <summary>
		/// Builds size groups joined by '-', each taken from the first len characters of a random
		/// file name, with any dot removed and upper-cased; the defaults give three five-character
		/// groups such as "ABCDE-FGHIJ-KLMNO". GetRandomFileName returns 12 characters with a dot
		/// at index 8, so len 9 to 12 yields one character fewer and a larger len throws.
		/// </summary>
		public static string generateSerial(int len = 5, int size = 3)
		{
			string[] gns = new string[size];

			for(int i=0; i < gns.Length; i++)
			{
				gns[i] = (System.IO.Path.GetRandomFileName().Substring(0, len)).Replace(".","").ToUpper();
			}
			return String.Join("-", gns);;
		}

#endregion
	}
}
