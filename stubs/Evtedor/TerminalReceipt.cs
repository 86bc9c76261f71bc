// Stand-in for the terminal SDK's receipt (outside code): what a transaction leaves, filled from the
// receipt map that Terminal builds out of the host's answer and the pad's final reply. Strings default "".
using System;
using System.Collections;

namespace Evtedor {
	public class TerminalReceipt {
		// receipt map key -> property
		private static readonly string[,] claves = {
			{ "RS", "ResponseCode" }, { "OI", "ReceiptId" }, { "AC", "AuthCode" }, { "TN", "TransactionNo" },
			{ "CT", "CardType" }, { "AT", "AccountType" }, { "TD", "TransDate" }, { "TI", "TransTime" },
			{ "RN", "RefNum" }, { "IS", "IsoCode" }, { "AM", "Amount" }, { "F4", "Pan" }, { "EC", "PanEntry" },
			{ "pan_entry", "PanEntry" }, { "MS", "Message" }, { "Complete", "Completed" }, { "aid", "Aid" },
			{ "app_label", "AppLabel" }, { "app_preferred_name", "AppPreferredName" }, { "card_plan", "CardPlan" },
			{ "arqc", "ARQC" }, { "tvr_arqc", "TvrARQC" }, { "tc_acc", "TCACC" }, { "tvr_tc_acc", "TvrTCACC" },
			{ "tsi", "TSI" }, { "cvm_indicator", "CvmIndicator" }, { "EmvCompletionData", "EmvCompletionData" },
			{ "cashback_amount", "CashBackAmount" },
		};

		public string track2 = "";

		public TerminalReceipt() { }

		public TerminalReceipt(string order_id, string amount, string txnNo, string ecom, string tcode) {
			OrderId = order_id ?? "";
			Amount = amount ?? "";
			TransactionNo = txnNo ?? "";
			Ecom = ecom ?? "";
			TransType = tcode ?? "";
		}

		public void FillFromReceiptMap(IDictionary map) {
			if (map == null)
				return;
			for (int i = 0; i < claves.GetLength(0); i++) {
				object valor = map[claves[i, 0]];
				if (valor != null && !(claves[i, 0] == "EC" && map["pan_entry"] != null))
					GetType().GetProperty(claves[i, 1]).SetValue(this, valor.ToString().Trim(), null);
			}
		}

		public TransCode TransCode {
			get {
				switch (TransType) {
					case "00": return TransCode.Purchase;
					case "01": return TransCode.Preauth;
					case "02": return TransCode.Completion;
					case "03": return TransCode.ForcePost;
					case "04": return TransCode.Refund;
					case "11": return TransCode.Correction;
					case "65": return TransCode.BatchClose;
					case "90": return TransCode.Initialization;
					case "76": case "84": case "85": return TransCode.SafAdmin;
					default: return TransCode.Unknown;
				}
			}
		}

		public TerminalException.ErrorCodes ErrorCode { get; set; } = TerminalException.ErrorCodes.NoError;
		public string ErrorMessage { get; set; } = "";
		public string OrderId { get; set; } = "";
		public string ReceiptId { get; set; } = "";
		public string Amount { get; set; } = "";
		public string TransactionNo { get; set; } = "";
		public string TransType { get; set; } = "";
		public string Ecom { get; set; } = "";
		public string TerminalId { get; set; } = "";
		public string StoreId { get; set; } = "";
		public string ApiToken { get; set; } = "";
		public string ResponseCode { get; set; } = "";
		public string IsoCode { get; set; } = "";
		public string Message { get; set; } = "";
		public string Completed { get; set; } = "";
		public string AuthCode { get; set; } = "";
		public string RefNum { get; set; } = "";
		public string TransDate { get; set; } = "";
		public string TransTime { get; set; } = "";
		public string CardType { get; set; } = "";
		public string AccountType { get; set; } = "";
		public string Pan { get; set; } = "";
		public string PanEntry { get; set; } = "";
		public string TipAmount { get; set; } = "";
		public string CashBackAmount { get; set; } = "";
		public string DebitSurchargeAmount { get; set; } = "";
		public string CreditSurchargeAmount { get; set; } = "";
		public string EchoData { get; set; } = "";
		public string SafCount { get; set; } = "";
		public string EmvCompletionData { get; set; } = "";
		public string MCEmvData1 { get; set; } = "";
		public string MCEmvData2 { get; set; } = "";
		public string MCEmvData3 { get; set; } = "";
		public string Aid { get; set; } = "";
		public string AppLabel { get; set; } = "";
		public string AppPreferredName { get; set; } = "";
		public string CardPlan { get; set; } = "";
		public string ARQC { get; set; } = "";
		public string TvrARQC { get; set; } = "";
		public string TCACC { get; set; } = "";
		public string TvrTCACC { get; set; } = "";
		public string TSI { get; set; } = "";
		public string CvmIndicator { get; set; } = "";
	}
}
