// Stand-in for the card gateway that Evtedor.Terminal's host link posts to (HTTP on 127.0.0.1): it checks
// store id and API token, reads the SPDH the pad built, approves or declines by a rule (cards ending in
// 0002 are declined; completions, refunds and corrections need a known transaction and a fitting amount),
// assigns transaction numbers, auth codes and receipt ids, and keeps the transactions (in memory) for
// refunds, completions, corrections, EMV data lookups/adds and batch totals.
//   SimuladorGateway010.exe <port> <store id> <api token>
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using Evtedor;

class Gateway {
	class Txn { public string Num, Orden, Tcode, Pan, Vence, Servicio, Modo, Emv = "", Estado; public int Centavos, Devuelto; }
	const string Comercio = "0030900000017";
	static readonly Dictionary<string, Txn> txns = new Dictionary<string, Txn>();
	static int siguiente = (int)(DateTime.UtcNow.Ticks / TimeSpan.TicksPerSecond % 10000000) * 100;	// unique across restarts

	static void Main(string[] a) {
		HttpListener l = new HttpListener();
		l.Prefixes.Add("http://127.0.0.1:" + a[0] + "/");
		l.Start();
		while (true) {
			HttpListenerContext c = l.GetContext();
			string respuesta;
			try {
				string cuerpo = new StreamReader(c.Request.InputStream, Encoding.UTF8).ReadToEnd();
				respuesta = Atiende(cuerpo, a[1], a[2]);
			} catch (Exception e) {
				Console.WriteLine(e);
				respuesta = Recibo(new Dictionary<string, string> { { "Message", "BAD REQUEST: " + e.Message }, { "Complete", "false" } });
			}
			byte[] b = Encoding.UTF8.GetBytes(respuesta);
			c.Response.ContentType = "text/xml; charset=utf-8";
			c.Response.OutputStream.Write(b, 0, b.Length);
			c.Response.Close();
		}
	}

	static string Recibo(Dictionary<string, string> r) {
		StringBuilder s = new StringBuilder("<?xml version=\"1.0\"?><response><receipt>");
		foreach (var kv in r)
			s.Append("<" + kv.Key + ">" + System.Security.SecurityElement.Escape(kv.Value ?? "") + "</" + kv.Key + ">");
		return s.Append("</receipt></response>").ToString();
	}

	static string Atiende(string cuerpo, string tienda, string token) {
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(cuerpo);
		XmlElement req = doc.DocumentElement;
		if (req["store_id"]?.InnerText != tienda || req["api_token"]?.InnerText != token)
			return Recibo(new Dictionary<string, string> { { "Message", "INVALID STORE ID OR API TOKEN" }, { "Complete", "false" } });
		XmlElement t = (XmlElement)req.ChildNodes.Cast<XmlNode>().Last(n => n is XmlElement);
		Func<string, string> campo = n => t[n]?.InnerText;
		Txn txn;
		lock (txns) {
			switch (t.Name) {
				case "emv_data_add":
					if (!txns.TryGetValue(campo("txn_number") ?? "", out txn))
						return Recibo(new Dictionary<string, string> { { "Message", "TRANSACTION NOT FOUND" }, { "Complete", "false" } });
					txn.Emv = campo("emv_completion_data") ?? "";
					if (!string.IsNullOrEmpty(campo("service_code"))) txn.Servicio = campo("service_code");
					return Recibo(new Dictionary<string, string> { { "ReceiptId", txn.Orden }, { "TransID", txn.Num }, { "Complete", "true" }, { "Message", "EMV DATA ADDED" } });
				case "emv_data_lookup":
					if (!txns.TryGetValue(campo("txn_number") ?? "", out txn) || txn.Orden != campo("order_id"))
						return Recibo(new Dictionary<string, string> { { "Message", "TRANSACTION NOT FOUND" }, { "Complete", "false" } });
					return Recibo(new Dictionary<string, string> { { "ReceiptId", txn.Orden }, { "TransID", txn.Num }, { "Complete", "true" }, { "EmvCompletionData", txn.Emv },
						{ "ServiceCode", txn.Servicio }, { "Pan", txn.Pan }, { "ExpDate", txn.Vence }, { "PanEntry", txn.Modo } });
				case "card_present":
					return Tarjeta(Encoding.ASCII.GetString(Convert.FromBase64String(campo("spdh"))), campo("order_id"), campo("txn_number"));
				default:
					throw new Exception("unknown transaction " + t.Name);
			}
		}
	}

	static string Tarjeta(string spdh, string orden, string original) {
		Base24SpdhMsg m = new Base24SpdhMsg(spdh);
		string tcode = m.GetSpdhField("TRANSACTION CODE"), subtipo = m.GetSpdhField("MESSAGE SUBTYPE");
		string ahora = DateTime.Now.ToString("yyyy-MM-dd"), hora = DateTime.Now.ToString("HH:mm:ss");
		Dictionary<string, string> r = new Dictionary<string, string> { { "TransDate", ahora }, { "TransTime", hora }, { "TransType", tcode } };
		Base24SpdhMsg res = Base24SpdhMsg.Create(m.GetSpdhField("TRANSMISSION NUMBER"), m.GetSpdhField("TERMINAL ID"), DateTime.Now, m.GetSpdhField("MESSAGE TYPE"), subtipo, tcode, "000");
		res.SetFid("d", Comercio);
		string rc = "027", mensaje = "APPROVED", iso = "00";
		Txn txn = null, previa = null;
		if (subtipo == "R" || subtipo == "T" || subtipo == "C" || subtipo == "I") {	// reversal of the last answer
			if (txns.TryGetValue(original ?? "", out previa)) previa.Estado = "R";
			mensaje = "REVERSED";
		} else if (tcode == "90") {
			res.SetFid("K", BitConverter.ToString(SHA1.Create().ComputeHash(Guid.NewGuid().ToByteArray())).Replace("-", "").Substring(0, 32));
			mensaje = "KEYS EXCHANGED";
		} else if (tcode == "65") {
			var lote = txns.Values.Where(x => x.Estado == "A" || x.Estado == "V" || x.Estado == "F").ToList();
			int cuenta = lote.Count(x => x.Tcode != "01"), total = lote.Where(x => x.Tcode != "01").Sum(x => (x.Tcode == "04" || x.Tcode == "11") ? -x.Centavos : x.Centavos);
			foreach (Txn x in lote) x.Estado = "C";
			res.SetFid("T", cuenta + "," + total);
			mensaje = "BATCH CLOSED " + cuenta + " " + (total / 100m).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
		} else {
			string t2 = m.GetFid("q") ?? "";
			int igual = t2.IndexOf('='), centavos = int.Parse(m.GetFid("B") ?? "0");
			txn = new Txn { Num = (++siguiente).ToString() + "-0_" + m.GetSpdhField("TRANSMISSION NUMBER"), Orden = string.IsNullOrEmpty(orden) ? "R" + siguiente : orden, Tcode = tcode,
				Pan = t2.Substring(1, igual - 1), Vence = t2.Substring(igual + 1, 4), Servicio = t2.Substring(igual + 5, 3), Modo = m.GetFid("e"), Centavos = centavos, Estado = "A" };
			if (tcode == "02" || tcode == "04" || tcode == "11") {
				txns.TryGetValue(original ?? "", out previa);
				string falta = previa == null ? "ORIGINAL TRANSACTION NOT FOUND"
					: tcode == "02" && (previa.Tcode != "01" || previa.Estado != "A" || centavos > previa.Centavos) ? "COMPLETION NOT ALLOWED"
					: tcode == "04" && (previa.Tcode == "01" || previa.Estado == "V" || previa.Devuelto + centavos > previa.Centavos) ? "REFUND NOT ALLOWED"
					: tcode == "11" && (previa.Tcode != "00" || previa.Estado != "A" || centavos != previa.Centavos) ? "CORRECTION NOT ALLOWED" : null;
				if (falta != null) { rc = "476"; iso = "12"; mensaje = falta; }
			} else if (txn.Pan.EndsWith("0002")) {
				rc = "481"; iso = "05"; mensaje = "DECLINED";
			}
			bool aprobada = rc == "027";
			if (aprobada && previa != null) {
				if (tcode == "02") previa.Estado = "F";
				if (tcode == "04") previa.Devuelto += centavos;
				if (tcode == "11") previa.Estado = "V";
			}
			if (!aprobada) txn.Estado = "D";
			string aut = aprobada ? (siguiente * 7919L % 1000000).ToString("D6") : "";
			txns[txn.Num] = txn;
			res.SetFid("F", aut);
			res.SetFid("g", iso);
			r["TransID"] = txn.Num;
			r["ReceiptId"] = txn.Orden;
			r["AuthCode"] = aut;
			r["ReferenceNum"] = m.GetSpdhField("TERMINAL ID") + m.GetFid("h");
			r["TransAmount"] = (centavos / 100m).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
			r["CardType"] = txn.Pan.StartsWith("4") ? "V" : txn.Pan.StartsWith("5") ? "M" : "AX";
		}
		res.SetSpdhField("RESPONSE CODE", rc);
		res.SetMlField("MESSAGE TYPE", m.GetSpdhField("MESSAGE TYPE") == "A" ? "0810" : "0210");
		r["ResponseCode"] = rc;
		r["ISO"] = iso;
		r["Message"] = mensaje;
		r["Complete"] = "true";
		r["Spdh"] = Convert.ToBase64String(Encoding.ASCII.GetBytes(res.ToString()));
		return Recibo(r);
	}
}
