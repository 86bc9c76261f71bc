// Stand-in for the terminal SDK's SPDH message class (outside code). The layout is this stand-in's own,
// shared by the pad and gateway simulators:
//   optional ML header, 75 chars: "ML" + MESSAGE TYPE(4) + space filler
//   header, 48 chars: "9." + TRANSMISSION NUMBER(2) + TERMINAL ID(16) + EMPLOYEE ID(6) + DATE TIME(12, yyMMddHHmmss)
//                     + MESSAGE TYPE(1: F financial, A administrative) + MESSAGE SUBTYPE(1: O online, R/T/C/I reversal)
//                     + TRANSACTION CODE(2) + PROCESSING FLAGS(3) + RESPONSE CODE(3)
//   then each FID as FS + one letter or digit + value.
using System;
using System.Collections.Generic;
using System.Text;

namespace Evtedor {
	public class Base24SpdhMsg {
		const char FS = (char)28;
		public const int MlLength = 75, HeaderLength = 48;
		private static readonly Dictionary<string, int[]> spdhFields = new Dictionary<string, int[]> {
			{ "DEVICE TYPE", new[] { 0, 2 } }, { "TRANSMISSION NUMBER", new[] { 2, 2 } }, { "TERMINAL ID", new[] { 4, 16 } },
			{ "EMPLOYEE ID", new[] { 20, 6 } }, { "CURRENT DATE", new[] { 26, 12 } }, { "MESSAGE TYPE", new[] { 38, 1 } },
			{ "MESSAGE SUBTYPE", new[] { 39, 1 } }, { "TRANSACTION CODE", new[] { 40, 2 } },
			{ "PROCESSING FLAGS", new[] { 42, 3 } }, { "RESPONSE CODE", new[] { 45, 3 } },
		};
		private static readonly Dictionary<string, int[]> mlFields = new Dictionary<string, int[]> {
			{ "MESSAGE TYPE", new[] { 2, 4 } },
		};

		private StringBuilder ml;
		private StringBuilder header;
		private List<KeyValuePair<string, string>> fids = new List<KeyValuePair<string, string>>();

		public Base24SpdhMsg(string msg) {
			if (msg == null)
				throw new BadSpdhException("No message");
			if (msg.StartsWith("ML") && msg.Length >= MlLength) {
				ml = new StringBuilder(msg.Substring(0, MlLength));
				msg = msg.Substring(MlLength);
			}
			if (!msg.StartsWith("9.") || msg.Length < HeaderLength || (msg.Length > HeaderLength && msg[HeaderLength] != FS))
				throw new BadSpdhException("Not an SPDH message: " + msg.Substring(0, Math.Min(msg.Length, 10)));
			header = new StringBuilder(msg.Substring(0, HeaderLength));
			foreach (string fid in msg.Substring(HeaderLength).Split(FS))
				if (fid.Length > 0)
					fids.Add(new KeyValuePair<string, string>(fid.Substring(0, 1), fid.Substring(1)));
		}

		// A new message: header fields in order, values cut or padded to their width.
		public static Base24SpdhMsg Create(string transmission, string terminalId, DateTime when, string msgType, string msgSubtype, string tranCode, string responseCode) {
			return new Base24SpdhMsg("9." + transmission.PadLeft(2, '0').Substring(0, 2) + (terminalId ?? "").PadRight(16).Substring(0, 16) + "000000" +
				when.ToString("yyMMddHHmmss") + msgType + msgSubtype + tranCode + "000" + responseCode.PadLeft(3, '0'));
		}

		public string GetFid(string fid) {
			foreach (KeyValuePair<string, string> f in fids)
				if (f.Key == fid)
					return f.Value;
			return null;
		}

		public void SetFid(string fid, string value) {
			for (int i = 0; i < fids.Count; i++)
				if (fids[i].Key == fid) {
					fids[i] = new KeyValuePair<string, string>(fid, value ?? "");
					return;
				}
			fids.Add(new KeyValuePair<string, string>(fid, value ?? ""));
		}

		public void RemoveFid(string fid) {
			fids.RemoveAll(f => f.Key == fid);
		}

		public string GetSpdhField(string name) {
			int[] p = spdhFields[name];
			return header.ToString(p[0], p[1]).Trim();
		}

		public void SetSpdhField(string name, string value) {
			int[] p = spdhFields[name];
			header.Remove(p[0], p[1]).Insert(p[0], (value ?? "").PadRight(p[1]).Substring(0, p[1]));
		}

		public void SetMlField(string name, string value) {
			if (ml == null)
				ml = new StringBuilder("ML".PadRight(MlLength));
			int[] p = mlFields[name];
			ml.Remove(p[0], p[1]).Insert(p[0], (value ?? "").PadRight(p[1]).Substring(0, p[1]));
		}

		public override string ToString() {
			StringBuilder s = new StringBuilder();
			if (ml != null)
				s.Append(ml);
			s.Append(header);
			foreach (KeyValuePair<string, string> f in fids)
				s.Append(FS).Append(f.Key).Append(f.Value);
			return s.ToString();
		}
	}
}
