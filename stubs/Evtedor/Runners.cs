// Stand-in for the terminal SDK's background runners (outside code): each runs one Terminal job on its
// own thread and hands on the receipt callback (the SDK's dummy handler when the caller gave none, so the
// ReceiptReady event still fires).
using System;
using System.Threading;

namespace Evtedor {
	internal abstract class Background {
		protected readonly Terminal t;
		protected readonly ReceiptReadyHandler cb;

		protected Background(Terminal t, ReceiptReadyHandler cb) {
			this.t = t;
			this.cb = cb ?? t.DummyReceiptHandler;
		}

		protected void Start() {
			Thread hilo = new Thread(Corre);
			hilo.IsBackground = true;
			hilo.Start();
		}

		private void Corre() {
			try {
				Run();
			} catch (Exception e) {
				t.pinpad_log_Func("background job failed: " + e);
			}
		}

		protected abstract void Run();
	}

	internal class TransactionBackground : Background {
		private readonly string order_id, txn_no, amount, cc_num, cc_exp, track2, tcode, cust_id, ecom, card_type, auth_code, echoData, safMode, cashBack, debitAmount, creditAmount;
		private readonly TransactionType txnType;

		public TransactionBackground(Terminal t, string order_id, string txn_no, string amount, string cc_num, string cc_exp, string track2, TransactionType txnType, string tcode, string cust_id, string ecom, string card_type, string auth_code, string echoData, string safMode, string cashBack, string debitAmount, string creditAmount, ReceiptReadyHandler cb)
			: base(t, cb) {
			this.order_id = order_id; this.txn_no = txn_no; this.amount = amount; this.cc_num = cc_num; this.cc_exp = cc_exp;
			this.track2 = track2; this.txnType = txnType; this.tcode = tcode; this.cust_id = cust_id; this.ecom = ecom;
			this.card_type = card_type; this.auth_code = auth_code; this.echoData = echoData; this.safMode = safMode;
			this.cashBack = cashBack; this.debitAmount = debitAmount; this.creditAmount = creditAmount;
			Start();
		}

		protected override void Run() {
			if (tcode == "65")
				t.DoBatchClose(cb);
			else if (tcode == "90")
				t.DoInitialization(cb);
			else
				t.DoTransaction(order_id, txn_no, amount, cc_num, cc_exp, track2, txnType, tcode, cust_id, ecom, card_type, auth_code, echoData, safMode, cashBack, debitAmount, creditAmount, cb);
		}
	}

	internal class MCEmvDataBackground : Background {
		public MCEmvDataBackground(Terminal t, ReceiptReadyHandler cb) : base(t, cb) { Start(); }
		protected override void Run() { t.DoMCEmvData(cb); }
	}

	internal class SpedReadTrack2Background : Background {
		public SpedReadTrack2Background(Terminal t, ReceiptReadyHandler cb) : base(t, cb) { Start(); }
		protected override void Run() { t.DoSpedReadTrack2(cb); }
	}

	internal class SafAdminBackground : Background {
		private readonly string tcode, order_id;
		public SafAdminBackground(Terminal t, string tcode, string order_id, ReceiptReadyHandler cb) : base(t, cb) {
			this.tcode = tcode;
			this.order_id = order_id;
			Start();
		}
		protected override void Run() { t.DoSafAdmin(tcode, order_id, cb); }
	}

	internal class SpedDisplayPromptBackground : Background {
		private readonly string msgKey;
		private readonly Language lang;
		public SpedDisplayPromptBackground(Terminal t, string msgKey, Language lang) : base(t, null) {
			this.msgKey = msgKey;
			this.lang = lang;
			Start();
		}
		protected override void Run() { t.DoSpedDisplayPrompt(msgKey, lang); }
	}
}
