// Stand-in for the PIN-entry device (pad) that Evtedor.Terminal drives over a serial line: it sits on the
// far end of a socat pty pair and answers every command Terminal sends, in the framing of the SDK's pad
// driver stand-in (STX payload ETX LRC; display frames "DSP" FS text). For a financial command it builds
// the SPDH request from the amount and its test card, relays the host's answer into its final FS reply.
// A control port (TCP, one line) sets the test card: "TARJETA <pan> <yymm> <C|S|H|Q>", "TARJETA" = default;
// "RUTA" answers the PC side's device path.
//   SimuladorPad010.exe <control port> <pty of the pad side> [pty of the PC side, kept open]
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Evtedor;

class Pad {
	const char FS = (char)28;
	const string Serie = "31000017", Tarjeta = "4111111111111111 2812 C";
	static FileStream entrada, salida;
	static readonly BlockingCollection<string> cola = new BlockingCollection<string>();
	static string pan, vence, modo;
	static readonly RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(1024);
	static readonly HashSet<string> opciones = new HashSet<string>();
	static readonly List<string[]> bins = new List<string[]>();
	static string idioma = "0", propina = "1", llave = "";
	static int transmision, secuencia, lote, loteImporte;
	static int espera = 400;
	static string rutaPc = "";
	static readonly List<string[]> saf = new List<string[]>();	// force posts stored offline, sent on "76"

	static void Main(string[] a) {
		TomaTarjeta(Tarjeta);
		entrada = new FileStream(a[1], FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
		salida = new FileStream(a[1], FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1);
		rutaPc = a.Length > 2 ? a[2] : a[1];
		if (a.Length > 2)
			new FileStream(a[2], FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1); // keeps the line up between users
		new Thread(Lector) { IsBackground = true }.Start();
		TcpListener control = new TcpListener(IPAddress.Loopback, int.Parse(a[0]));
		control.Start();
		new Thread(() => Control(control)) { IsBackground = true }.Start();
		while (true) {
			string cmd = cola.Take();
			try {
				Atiende(cmd);
			} catch (Exception e) {
				Console.WriteLine("error on " + cmd + ": " + e);
				Envia("052");
			}
		}
	}

	static void TomaTarjeta(string linea) {
		string[] t = linea.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		pan = t[0]; vence = t[1]; modo = t[2];
	}

	static void Control(TcpListener l) {
		while (true)
			using (TcpClient c = l.AcceptTcpClient())
			using (StreamReader r = new StreamReader(c.GetStream()))
			using (StreamWriter w = new StreamWriter(c.GetStream())) {
				string linea = (r.ReadLine() ?? "").Trim();
				if (linea.StartsWith("TARJETA")) {
					lock (cola) TomaTarjeta(linea.Length > 8 ? linea.Substring(8) : Tarjeta);
					w.WriteLine("OK " + pan + " " + vence + " " + modo);
				} else if (linea == "RUTA")
					w.WriteLine(rutaPc);
				else
					w.WriteLine("?");
			}
	}

	static void Lector() {
		while (true) {
			int b;
			while ((b = entrada.ReadByte()) != 2)
				if (b < 0) { Thread.Sleep(50); }
			StringBuilder s = new StringBuilder();
			byte lrc = 3;
			while ((b = entrada.ReadByte()) != 3) {
				if (b < 0) { Thread.Sleep(50); continue; }
				s.Append((char)b); lrc ^= (byte)b;
			}
			if (entrada.ReadByte() == lrc)
				cola.Add(s.ToString());
		}
	}

	static void Envia(string payload) {
		byte lrc = 3;
		foreach (char c in payload) lrc ^= (byte)c;
		byte[] f = Encoding.ASCII.GetBytes("\x02" + payload + "\x03").Concat(new[] { lrc }).ToArray();
		salida.Write(f, 0, f.Length);
		salida.Flush();
	}

	static void Pantalla(string texto) { Envia("DSP" + FS + texto); }

	// Waits for the customer; false when the PC cancels meanwhile ("72").
	static bool EsperaCliente(string texto) {
		Pantalla(texto);
		string cmd;
		if (cola.TryTake(out cmd, espera)) {
			if (cmd == "72") return false;
			cola.Add(cmd);
		}
		return true;
	}

	static string Hex(byte[] b) { return BitConverter.ToString(b).Replace("-", ""); }

	static void Atiende(string cmd) {
		string[] f = cmd.Split(FS);
		switch (f[0]) {
			case "72": return;	// cancel with nothing pending
			case "43": if (f.Length > 2) idioma = f[2]; Envia("099"); return;
			case "87": opciones.Add(f[1]); if (f[1] == "TF") opciones.Remove("TB"); if (f[1] == "SF") opciones.Remove("SO"); Envia("099"); return;
			case "86": propina = f[1]; Envia("099"); return;
			case "97": Envia("098"); return;
			case "99": Envia("052"); return;
			case "50": Envia("099" + FS + Serie); return;
			case "51":
				RSAParameters p = rsa.ExportParameters(false);
				Envia("099" + FS + "K1" + FS + Hex(p.Modulus) + FS + Hex(p.Exponent));
				return;
			case "52": Envia("099" + FS + "9F3303E0F8C8" + FS + "9F40056000F0A001" + FS + "9F1A020484"); return;
			case "53": Pantalla(f[1].ToUpper()); Envia("099"); return;
			case "41":
				if (!EsperaCliente("DESLICE TARJETA")) { Envia("401"); return; }
				lock (cola) Envia("099" + FS + "041" + FS + ";" + pan + "=" + vence + "101");
				return;
			case "77":
				string bajo = f[2], alto = f[3];
				int i = bins.FindIndex(b => b[0] == bajo && b[1] == alto);
				if (f[1] == "A" && i < 0) bins.Add(new[] { bajo, alto });
				else if (f[1] == "D" && i >= 0) bins.RemoveAt(i);
				else { Envia("410"); return; }
				Envia("099");
				return;
			case "78": Envia("099" + FS + "78" + FS + bins.Count.ToString("D3") + string.Concat(bins.Select(b => FS + b[0] + FS + b[1]))); return;
			case "85": Envia("099" + FS + "85" + FS + saf.Count.ToString("D3")); return;
			case "84": Envia("099" + FS + "84" + FS + saf.Count.ToString("D3")); saf.Clear(); return;
			case "76": if (saf.Count == 0) Envia("099" + FS + "76" + FS + "000"); else Financiera(saf[0]); return;
			case "65": Administrativa("65", "T", lote + "," + loteImporte); return;
			case "90": Administrativa("90", "K", ""); return;
			case "00": case "01": case "02": case "03": case "04": case "11": Financiera(f); return;
			default: Envia("052"); return;
		}
	}

	// Sends an SPDH request, relays the host's answers; returns the host's last answer or null on a reset.
	static Base24SpdhMsg Relevo(Base24SpdhMsg req) {
		Envia(req.ToString());
		string cmd = cola.Take();
		if (!cmd.StartsWith("9.")) { Atiende(cmd); return null; }
		return new Base24SpdhMsg(cmd);
	}

	static string Siguiente() { return (++transmision % 100).ToString("D2"); }

	static void Administrativa(string tcode, string fid, string valor) {
		Base24SpdhMsg req = Base24SpdhMsg.Create(Siguiente(), Serie, DateTime.Now, "A", "O", tcode, "000");
		if (valor != "") req.SetFid(fid, valor);
		Base24SpdhMsg res = Relevo(req);
		if (res == null) return;
		string rc = res.GetSpdhField("RESPONSE CODE");
		bool ok = int.Parse(rc) < 50;
		if (ok && tcode == "90") llave = res.GetFid("K") ?? "";
		bool cuadra = tcode != "65" || res.GetFid("T") == valor;
		if (ok && tcode == "65") { lote = 0; loteImporte = 0; }
		Envia("000");
		string fin = cola.Take();
		if (fin != "99") { Atiende(fin); return; }
		Envia((ok ? (cuadra ? "099" : "007") : "051") + FS + tcode + FS + DateTime.Now.ToString("yyMMddHHmmss") + FS + rc + (tcode == "65" ? FS + valor : ""));
	}

	static void Financiera(string[] f) {
		string[] guardada = f[0] == "03" && f.Length > 5 && f[5].Trim() != "" ? f : null;
		if (f[0] == "76") { guardada = f; f = (string[])f.Clone(); f[0] = "03"; }
		string tcode = f[0], centavos = f[1], track = f.Length > 2 ? f[2] : "", aut = f.Length > 3 ? f[3] : "";
		string tPan, tVence, tModo, servicio;
		if (track.StartsWith("ME")) {	// keyed in, encrypted with the pad's public key
			string claro = Encoding.ASCII.GetString(rsa.Decrypt(Convert.FromBase64String(track.Substring(track.IndexOf(':') + 1)), false));
			track = claro;
		}
		if (track.StartsWith("M") || track.StartsWith(";")) {
			int igual = track.IndexOf('=');
			tPan = track.Substring(1, igual - 1);
			tVence = track.Substring(igual + 1, 4);
			tModo = track.StartsWith("M") ? "M" : "S";
			servicio = track.Length >= igual + 8 && track[igual + 5] != '?' ? track.Substring(igual + 5, 3) : "101";
		} else {
			if (!EsperaCliente(modo == "S" ? "DESLICE TARJETA" : "INSERTE TARJETA")) { Envia("401"); return; }
			lock (cola) { tPan = pan; tVence = vence; tModo = modo; }
			servicio = tModo == "S" ? "101" : "201";
			Pantalla("INGRESE NIP");
		}
		bool chip = tModo == "C" || tModo == "H" || tModo == "Q";
		int seq = ++secuencia;
		string enmascarada = new string('*', tPan.Length - 4) + tPan.Substring(tPan.Length - 4);
		if (guardada != null && guardada[0] == "03") {	// store and forward: approved offline with the given auth code
			saf.Add(new[] { "76", centavos, "M" + tPan + "=" + tVence + servicio + "?", aut, "", guardada[5] });
			Envia(string.Join(FS.ToString(), new[] { "099", "03", DateTime.Now.ToString("yyMMddHHmmss"), centavos, enmascarada, tVence + servicio,
				"00", "027", aut.Substring(0, Math.Min(6, aut.Length)), seq.ToString("D6"), idioma, Serie, tModo, "4" }));
			return;
		}
		string t2 = ";" + tPan + "=" + tVence + servicio + "?";
		Base24SpdhMsg req = Base24SpdhMsg.Create(Siguiente(), Serie, DateTime.Now, "F", "O", tcode, "000");
		req.SetFid("B", centavos);
		req.SetFid("q", t2);
		req.SetFid("D", "4");
		req.SetFid("h", seq.ToString("D6"));
		req.SetFid("U", idioma);
		req.SetFid("e", tModo);
		if (tcode == "02" || tcode == "03" || tcode == "11") req.SetFid("a", aut);
		// The value placed under 9F26 is the first 16 hex digits of a SHA-1 over the card number,
		// amount, sequence and the key stored by the last "90". It is not an EMV application
		// cryptogram, which a real chip card computes itself under its own issuer-derived key.
		string arqc = Hex(SHA1.Create().ComputeHash(Encoding.ASCII.GetBytes(tPan + centavos + seq + llave))).Substring(0, 16);
		if (chip) req.SetFid("6", HttpsPipeSub() + "E05" + "9F26" + arqc);
		Pantalla("PROCESANDO");
		Base24SpdhMsg res = Relevo(req);
		if (res == null) return;
		string rc = res.GetSpdhField("RESPONSE CODE"), autorizacion = res.GetFid("F") ?? "", iso = res.GetFid("g") ?? "";
		bool aprobada = int.Parse(rc) < 50;
		if (aprobada && (tcode == "00" || tcode == "02" || tcode == "03")) { lote++; loteImporte += int.Parse(centavos); }
		if (aprobada && (tcode == "04" || tcode == "11")) { lote++; loteImporte -= int.Parse(centavos); }
		Pantalla(aprobada ? "APROBADA" : "DECLINADA");
		string plan = tPan.StartsWith("4") ? "V" : tPan.StartsWith("5") ? "M" : "AX";
		string aid = plan == "V" ? "A0000000031010" : plan == "M" ? "A0000000041010" : "A00000002501";
		// The final cryptogram reported after the host's answer is also just a SHA-1 digest, here
		// of the ARQC, the response code and the auth code. On a real card it would be generated
		// by the card.
		string tc = Hex(SHA1.Create().ComputeHash(Encoding.ASCII.GetBytes(arqc + rc + autorizacion))).Substring(0, 16);
		string[] emv = chip ? new[] { aid, plan == "V" ? "VISA CREDITO" : plan == "M" ? "MASTERCARD" : "AMEX", plan == "V" ? "VISA" : plan == "M" ? "MASTERCARD" : "AMEX",
			plan, arqc, "0000008000", tc, "0000008000", "P", "E800", "", plan } : new string[0];
		Envia(tcode == "01" && aprobada && chip ? "011" + FS + Convert.ToBase64String(Encoding.ASCII.GetBytes(aid + FS + arqc + FS + tc)) : "000");
		string fin = cola.Take();
		if (fin != "99") { Atiende(fin); return; }
		if (guardada != null) {	// a stored force post went to the host: report it and what is left
			if (aprobada) saf.RemoveAt(0);
			Envia(string.Join(FS.ToString(), new[] { aprobada ? "099" : "051", "76", saf.Count.ToString("D3"), DateTime.Now.ToString("yyMMddHHmmss"), enmascarada,
				tVence + servicio, centavos, aut.Substring(0, Math.Min(6, aut.Length)), aut.Substring(Math.Min(6, aut.Length)) }));
			return;
		}
		string[] campos = { aprobada ? "099" : "051", tcode, DateTime.Now.ToString("yyMMddHHmmss"), centavos, enmascarada,
			tVence + servicio, iso, rc, autorizacion, seq.ToString("D6"), idioma, Serie, tModo, "4" };
		Envia(string.Join(FS.ToString(), campos.Concat(emv)));
	}

	static string HttpsPipeSub() { return ((char)30).ToString(); }
}
