// Stand-in for the terminal SDK's pin-pad driver (outside code) and its track-2 encryptor.
// Frames on the serial line: STX payload ETX LRC (LRC = XOR of payload and ETX). The pad answers each
// command with one frame; before it, it may send display frames "DSP" FS text. The port is opened with
// FileStream (Mono's SerialPort can't open a pty); the setting SPED_PUERTOS ("NAME=path;*=path") maps a
// port name to the device path.
using System;
using System.Collections;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Evtedor {
	internal class Sped {
		const char FS = (char)28;
		const byte STX = 2, ETX = 3;
		private readonly Terminal terminal;
		private readonly TerminalReadyEventHandler readyEvent;
		private readonly SpedDisplayEventHandler displayEvent;
		private readonly int promptTimeout;
		private readonly PinpadLogHandler log;
		private FileStream entrada, salida;
		private readonly object escritura = new object();

		public Sped(Terminal terminal, string comport, TerminalReadyEventHandler readyEvent, SpedDisplayEventHandler displayEvent, int promptTimeout, PinpadLogHandler log) {
			this.terminal = terminal;
			this.readyEvent = readyEvent;
			this.displayEvent = displayEvent;
			this.promptTimeout = promptTimeout;
			this.log = log;
			string ruta = Ruta(comport);
			try {
				entrada = new FileStream(ruta, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
				salida = new FileStream(ruta, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1);
			} catch (Exception e) {
				Close();
				throw new SpedNotConnectedException("Can't open " + comport + ": " + e.Message);
			}
		}

		internal static string Ruta(string comport) {
			string porDefecto = null;
			foreach (string par in (Environment.GetEnvironmentVariable("SPED_PUERTOS") ?? "").Split(';')) {
				int igual = par.IndexOf('=');
				if (igual <= 0)
					continue;
				string nombre = par.Substring(0, igual).Trim();
				if (string.Equals(nombre, comport, StringComparison.OrdinalIgnoreCase))
					return par.Substring(igual + 1).Trim();
				if (nombre == "*")
					porDefecto = par.Substring(igual + 1).Trim();
			}
			return porDefecto ?? comport;
		}

		private void Escribe(string payload) {
			byte[] datos = Encoding.ASCII.GetBytes(payload);
			byte lrc = ETX;
			foreach (byte b in datos)
				lrc ^= b;
			MemoryStream m = new MemoryStream();
			m.WriteByte(STX);
			m.Write(datos, 0, datos.Length);
			m.WriteByte(ETX);
			m.WriteByte(lrc);
			lock (escritura) {
				if (salida == null)
					throw new SpedNotConnectedException("Pin pad closed");
				salida.Write(m.ToArray(), 0, (int)m.Length);
				salida.Flush();
			}
		}

		private string Lee() {
			int b;
			while ((b = entrada.ReadByte()) != STX)
				if (b < 0)
					throw new SpedNotConnectedException("Pin pad line closed");
			MemoryStream m = new MemoryStream();
			byte lrc = 0;
			while ((b = entrada.ReadByte()) != ETX) {
				if (b < 0)
					throw new SpedNotConnectedException("Pin pad line closed");
				m.WriteByte((byte)b);
				lrc ^= (byte)b;
			}
			lrc ^= ETX;
			if (entrada.ReadByte() != lrc)
				throw new TerminalException(TerminalException.ErrorCodes.PospadError, "LRC");
			return Encoding.ASCII.GetString(m.ToArray());
		}

		public string Request(string request) {
			lock (this) {
				if (entrada == null)
					throw new SpedNotConnectedException("Pin pad closed");
				log(">" + request);
				Escribe(request);
				while (true) {
					string respuesta = Lee();
					log("<" + respuesta);
					if (respuesta.StartsWith("DSP" + FS)) {
						if (displayEvent != null)
							displayEvent(terminal, new SpedDisplayEventArgs(respuesta.Substring(4)));
						continue;
					}
					return respuesta;
				}
			}
		}

		// Asks the pad to stop what it is doing; the pad answers the pending command with "401".
		public void Cancel() {
			Escribe("72");
		}

		public string RetrieveSerialNumber() {
			string[] f = Request("50").Split(FS);
			return f[0] == "099" && f.Length > 1 ? f[1] : "";
		}

		public void Display(string msgKey, Language lang) {
			Request("53" + FS + msgKey + FS + (int)lang + FS + promptTimeout);
		}

		public string[] GetMCEmvData() {
			string[] f = Request("52").Split(FS);
			return f[0] == "099" && f.Length > 3 ? f : null;
		}

		public IDictionary GetPublicKeyData() {
			string[] f = Request("51").Split(FS);
			if (f[0] != "099" || f.Length < 4)
				return null;
			IDictionary datos = new Hashtable();
			datos["alias"] = f[1];
			datos["modulus"] = f[2];
			datos["exponent"] = f[3];
			return datos;
		}

		public void Close() {
			lock (escritura) {
				if (salida != null)
					salida.Dispose();
				salida = null;
			}
			if (entrada != null)
				entrada.Dispose();
			entrada = null;
		}
	}

	// Encrypts a manually keyed track 2 with the pad's public key: "ME" + alias + ":" + Base64(RSA PKCS#1).
	internal class RsaEncryptor {
		private readonly string alias;
		private readonly RSAParameters clave;

		public RsaEncryptor(string alias, string modulus, string exponent) {
			this.alias = alias;
			clave = new RSAParameters { Modulus = Hex(modulus), Exponent = Hex(exponent) };
		}

		internal static byte[] Hex(string hex) {
			byte[] b = new byte[hex.Length / 2];
			for (int i = 0; i < b.Length; i++)
				b[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
			return b;
		}

		public string Track2Encrypt(string track2) {
			using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider()) {
				rsa.ImportParameters(clave);
				return "ME" + alias + ":" + Convert.ToBase64String(rsa.Encrypt(Encoding.ASCII.GetBytes(track2), false));
			}
		}
	}
}
