// Stand-in for the terminal SDK's host link (outside code): the transactions it posts, the host's
// receipt, and the pipe that posts the XML to Host (https, or http when Host is 127.0.0.1/localhost).
// Request: <request><store_id/><api_token/><TYPE><field>value</field>...</TYPE></request>;
// answer: <response><receipt><Name>value</Name>...</receipt></response>. The spdh travels in Base64.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

namespace Evtedor {
	public abstract class Transaction {
		private readonly string tipo;
		private readonly List<string> orden = new List<string>();
		private readonly Dictionary<string, string> campos = new Dictionary<string, string>();

		protected Transaction(string tipo) { this.tipo = tipo; }

		public string GetField(string name) {
			string valor;
			return campos.TryGetValue(name, out valor) ? valor : null;
		}

		public void SetField(string name, string value) {
			if (!campos.ContainsKey(name))
				orden.Add(name);
			campos[name] = value;
		}

		internal string ToXml(string store_id, string api_token) {
			StringBuilder s = new StringBuilder();
			using (XmlWriter w = XmlWriter.Create(s, new XmlWriterSettings { OmitXmlDeclaration = true })) {
				w.WriteStartElement("request");
				w.WriteElementString("store_id", store_id ?? "");
				w.WriteElementString("api_token", api_token ?? "");
				w.WriteStartElement(tipo);
				foreach (string name in orden)
					if (campos[name] != null)
						w.WriteElementString(name, name == "spdh" ? Convert.ToBase64String(Encoding.ASCII.GetBytes(campos[name])) : campos[name]);
				w.WriteEndElement();
				w.WriteEndElement();
			}
			return s.ToString();
		}
	}

	public class CardPresent : Transaction {
		public CardPresent(string spdh, string card_type) : base("card_present") {
			SetField("spdh", spdh);
			SetField("card_type", card_type);
		}

		public CardPresent(string spdh, string card_type, string order_id, string txn_number, string cust_id, bool is_reseq) : this(spdh, card_type) {
			SetField("order_id", order_id);
			SetField("txn_number", txn_number);
			SetField("cust_id", cust_id);
			SetField("is_reseq", is_reseq ? "true" : "false");
		}
	}

	public class EmvDataLookup : Transaction {
		public EmvDataLookup() : base("emv_data_lookup") { }
		public string OrderId { get { return GetField("order_id"); } set { SetField("order_id", value); } }
		public string TransactionNo { get { return GetField("txn_number"); } set { SetField("txn_number", value); } }
	}

	public class EmvDataAdd : Transaction {
		public EmvDataAdd() : base("emv_data_add") { }
		public string OrderId { get { return GetField("order_id"); } set { SetField("order_id", value); } }
		public string TransactionNo { get { return GetField("txn_number"); } set { SetField("txn_number", value); } }
		public string ServiceCode { get { return GetField("service_code"); } set { SetField("service_code", value); } }
		public string PanEntry { get { return GetField("pan_entry"); } set { SetField("pan_entry", value); } }
		public string Aid { get { return GetField("aid"); } set { SetField("aid", value); } }
		public string AppLabel { get { return GetField("app_label"); } set { SetField("app_label", value); } }
		public string AppPreferredName { get { return GetField("app_preferred_name"); } set { SetField("app_preferred_name", value); } }
		public string CardPlan { get { return GetField("card_plan"); } set { SetField("card_plan", value); } }
		public string ARQC { get { return GetField("arqc"); } set { SetField("arqc", value); } }
		public string TvrARQC { get { return GetField("tvr_arqc"); } set { SetField("tvr_arqc", value); } }
		public string TCACC { get { return GetField("tc_acc"); } set { SetField("tc_acc", value); } }
		public string TvrTCACC { get { return GetField("tvr_tc_acc"); } set { SetField("tvr_tc_acc", value); } }
		public string CompletionData { get { return GetField("emv_completion_data"); } set { SetField("emv_completion_data", value); } }
		public string CvmIndicator { get { return GetField("cvm_indicator"); } set { SetField("cvm_indicator", value); } }
		public string TSI { get { return GetField("tsi"); } set { SetField("tsi", value); } }
	}

	public class Receipt {
		private readonly Dictionary<string, string> campos = new Dictionary<string, string>();

		public Receipt() { }

		internal Receipt(string xml) {
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.LoadXml(xml);
			XmlNode receipt = doc.SelectSingleNode("/response/receipt");
			if (receipt == null)
				throw new TerminalException(TerminalException.ErrorCodes.HostError, "No receipt in the host's answer");
			foreach (XmlNode n in receipt.ChildNodes)
				if (n.NodeType == XmlNodeType.Element)
					campos[n.Name] = n.InnerText;
		}

		public static IDictionary GenReceiptMap() {
			return new Hashtable();
		}

		private string Get(string name) {
			string valor;
			return campos.TryGetValue(name, out valor) ? valor : null;
		}

		public string GetSpdh() {
			string spdh = Get("Spdh");
			return spdh == null ? null : Encoding.ASCII.GetString(Convert.FromBase64String(spdh));
		}
		public string GetReceiptId() { return Get("ReceiptId"); }
		public string GetReferenceNum() { return Get("ReferenceNum"); }
		public string GetResponseCode() { return Get("ResponseCode"); }
		public string GetISO() { return Get("ISO"); }
		public string GetAuthCode() { return Get("AuthCode"); }
		public string GetTransTime() { return Get("TransTime"); }
		public string GetTransDate() { return Get("TransDate"); }
		public string GetTransAmount() { return Get("TransAmount"); }
		public string GetCardType() { return Get("CardType"); }
		public string GetTxnNumber() { return Get("TransID"); }
		public string GetComplete() { return Get("Complete"); }
		public string GetMessage() { return Get("Message"); }
		public string GetEmvCompletionData() { return Get("EmvCompletionData"); }
		public string GetServiceCode() { return Get("ServiceCode"); }
		public string GetPan() { return Get("Pan"); }
		public string GetExpDate() { return Get("ExpDate"); }
		public string GetPanEntry() { return Get("PanEntry"); }
	}

	public class HttpsPipe {
		internal static readonly string subfidCharStr = ((char)30).ToString();

		internal static string Url(string host) {
			if (host.Contains("://"))
				return host;
			bool local = host.StartsWith("127.0.0.1") || host.StartsWith("localhost");
			return (local ? "http://" : "https://") + host + "/terminal";
		}

		public static Receipt Send(Terminal terminal, string host, string store_id, string api_token, Transaction txn) {
			byte[] cuerpo = Encoding.UTF8.GetBytes(txn.ToXml(store_id, api_token));
			try {
				HttpWebRequest req = (HttpWebRequest)WebRequest.Create(Url(host));
				req.Method = "POST";
				req.ContentType = "text/xml; charset=utf-8";
				req.Timeout = terminal.CommandTimeout * 1000;
				req.ContentLength = cuerpo.Length;
				using (Stream s = req.GetRequestStream())
					s.Write(cuerpo, 0, cuerpo.Length);
				using (HttpWebResponse res = (HttpWebResponse)req.GetResponse())
				using (StreamReader r = new StreamReader(res.GetResponseStream(), Encoding.UTF8))
					return new Receipt(r.ReadToEnd());
			} catch (WebException e) {
				throw new TerminalException(TerminalException.ErrorCodes.NetworkError, e.Message);
			} catch (XmlException e) {
				throw new TerminalException(TerminalException.ErrorCodes.HostError, e.Message);
			}
		}

		public static IDictionary CreateReceiptMap(Receipt res) {
			IDictionary map = Receipt.GenReceiptMap();
			map["spdh"] = res.GetSpdh();
			map["RS"] = res.GetResponseCode();
			map["OI"] = res.GetReceiptId();
			map["AC"] = res.GetAuthCode();
			map["TN"] = res.GetTxnNumber();
			map["CT"] = res.GetCardType();
			map["TD"] = res.GetTransDate();
			map["TI"] = res.GetTransTime();
			map["RN"] = res.GetReferenceNum();
			map["IS"] = res.GetISO();
			map["AM"] = res.GetTransAmount();
			map["MS"] = res.GetMessage();
			map["Complete"] = res.GetComplete();
			return map;
		}
	}
}
