/*
 * Drives a card PIN pad (the Sped object) over a serial port and relays its messages to a remote
 * host through HttpsPipe, reporting each outcome as a TerminalReceipt. Public methods pass their
 * arguments and a transaction code to background helper objects, and the internal Do* methods do
 * the work: they build an FS-delimited request, send it to the pad, hand the pad's message to
 * SendToHost, and pass host replies back to the pad until the pad ends the exchange.
 * Per-transaction state lives in instance fields (fid_*, last4, isEmv, isReversal, the req* and
 * res* values), which are reset at the start of a run and read while building receipts. Callbacks
 * are one-shot: each Do* method arms currentReceiptCallback and currentTrCallback, and
 * callReceiptCallback and callTerminalReadyCallback clear them after firing. Initialize must
 * connect the pad first, since most operations fail with NoSped while sped is null.
 */
using System;
using System.Text;
using System.Threading;
using System.Text.RegularExpressions;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Evtedor {
	/// <summary>
	/// Exposes the events to COM clients through the named source interface. Each event below has
	/// an EventArgs-style form and a parameterless form, and the private ForCOM handlers forward
	/// from the first to the second.
	/// </summary>
	[ComSourceInterfaces("Evtedor.ITerminalEvents")]
	public class Terminal : ITerminal 	{

		/// <summary>
		/// ASCII 28, the separator between fields in every request sent to the pad and every reply
		/// read back from it.
		/// </summary>
		const char FS = (char)28;

		/// <summary>
		/// Each accessor is Synchronized, which locks this instance, so subscription changes cannot
		/// interleave with callReceiptCallback and callTerminalReadyCallback, which take the same
		/// lock.
		/// </summary>
		public event SpedDisplayEventHandler SpedDisplayEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { SpedDisplayEventInternal += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { SpedDisplayEventInternal -= value; }
		}

		/// <summary>
		/// Parameterless display event: OnSpedDisplayEventForCOM passes the Display text of each
		/// SpedDisplayEvent to these subscribers.
		/// </summary>
		public event SpedDisplayHandler SpedDisplay
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { SpedDisplayInternal += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { SpedDisplayInternal -= value; }
		}

		/// <summary>
		/// Raised directly, with no null check, before each pad configuration step (ConnectPinpad,
		/// the TerminalLanguage, Tip and Saf setters, and bin range operations); init seeds it with
		/// the COM forwarder so a handler is present.
		/// </summary>
		public event SpedPowerUpEventHandler SpedPowerUpEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { SpedPowerUpEventInternal += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { SpedPowerUpEventInternal -= value; }
		}

		/// <summary>
		/// Raised with no arguments by OnSpedPowerUpEventForCOM each time SpedPowerUpEvent fires.
		/// </summary>
		public event SpedPowerUpHandler SpedPowerUp
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { SpedPowerUpInternal += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { SpedPowerUpInternal -= value; }
		}

		/// <summary>
		/// Raised from callReceiptCallback just after the per-call receipt callback, and only when
		/// such a callback was armed; runs that were given a null callback do not raise it.
		/// </summary>
		public event ReceiptReadyHandler ReceiptReady
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { ReceiptReadyInternal += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { ReceiptReadyInternal -= value; }
		}

		/// <summary>
		/// Its backing delegate is handed to each new Sped in SpedAttachNewInstance; init wires it
		/// to Terminal_ReadyEvent, which fires whatever ready callbacks are armed.
		/// </summary>
		private event TerminalReadyEventHandler TerminalReadyEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { TerminalReadyEventInternal += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { TerminalReadyEventInternal -= value; }
		}

		/// <summary>
		/// Raised by callTerminalReadyCallback, but only while currentTerminalReadyInternal is
		/// non-null; the Do* methods and setters arm it by copying this event's delegate into that
		/// field.
		/// </summary>
		public event TerminalReadyHandler TerminalReady
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { TerminalReadyInternal += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { TerminalReadyInternal -= value; }
		}

		/// <summary>
		/// Adds handlers to the arming field itself; every later arm overwrites that field with
		/// TerminalReadyInternal, so handlers added here last only until the next operation starts.
		/// </summary>
		public event TerminalReadyHandler currentTerminalReady
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { currentTerminalReadyInternal += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { currentTerminalReadyInternal -= value; }
		}

		/// <summary>
		/// Backing delegates for the events above. Only the two Event-style ones are seeded by
		/// init; the others stay null until a client subscribes, which is why their forwarders
		/// check for null.
		/// </summary>
		SpedDisplayEventHandler SpedDisplayEventInternal;
		SpedDisplayHandler SpedDisplayInternal;
		SpedPowerUpEventHandler SpedPowerUpEventInternal;
		SpedPowerUpHandler SpedPowerUpInternal;
		ReceiptReadyHandler ReceiptReadyInternal;
		TerminalReadyEventHandler TerminalReadyEventInternal;
		TerminalReadyHandler TerminalReadyInternal;

		/// <summary>
		/// A non-null value means a TerminalReady raise is pending; callTerminalReadyCallback
		/// clears it after one raise.
		/// </summary>
		TerminalReadyHandler currentTerminalReadyInternal;

		/// <summary>
		/// Null means no pad is attached; DisconnectPinpad resets it and most operations then raise
		/// NoSped.
		/// </summary>
		internal Sped sped;
		private string host = "esqa.moneris.com";
		/// <summary>
		/// Used only by Initialize. The default keeps its trailing colon because the trimming
		/// setter is not applied to it.
		/// </summary>
		private string spedCommPort = "COM1:";
		private string store_id;
		private string api_token;
		private int commandTimeout = 15;
		internal Language termLang = Language.English;
		/// <summary>
		/// Seconds; SpedAttachNewInstance multiplies it by 1000, so the default 3 reaches Sped as
		/// 3000.
		/// </summary>
		private int promptTimeout = 3;
		/// <summary>
		/// Shared by EcrId and TerminalId: a value set through EcrId takes priority, and otherwise
		/// TerminalId fills it from the pad's serial number.
		/// </summary>
		private string terminal_id;
		/// <summary>
		/// The permanent ready handler. currentTrCallback only acts as an armed flag, since
		/// callTerminalReadyCallback always invokes trCallback.
		/// </summary>
		internal TerminalReadyHandler trCallback;
		internal TerminalReadyHandler currentTrCallback;
		/// <summary>
		/// Sent in the initialization command and stamped into fid "d" of each host request;
		/// SendToHost replaces it with the fid "d" found in each host reply.
		/// </summary>
		private string merchant_id = "0030100000001";
		private bool tip = true;
		private TipType tipType = TipType.Choice;
		private string firstTipPercent;
		private string secondTipPercent;
		private string thirdTipPercent;
		private bool saf = true;
		private int maxSwipes;
		/// <summary>
		/// Three-character pad reply prefixes that SendToHost treats as a retry: it sends "98" to
		/// the pad and resubmits to the host with is_retry set.
		/// </summary>
		private static ArrayList retryCodes = new ArrayList();
		TSSpedRequestHandler tsSpedRequest;

		/// <summary>
		/// DoTransaction blanks these ecom values after trimming, so they behave as if no ecom
		/// value were given.
		/// </summary>
		private static string[] legacyEcomsArray = new string[] { "00", "27" };
		private static List<string> legacyEcoms = new List<string>(legacyEcomsArray);

		/// <summary>
		/// One-shot per-call receipt callback; callReceiptCallback invokes it once and then clears
		/// it.
		/// </summary>
		internal ReceiptReadyHandler currentReceiptCallback;

		internal bool isEmv = false;
		internal bool isReversal = false;
		internal bool isChipReversal = false;
		/// <summary>
		/// Becomes "M" for keyed entry, "C" when the pad message carries the EMV marker, a value
		/// from the completion lookup, or the whole non-"M" result of GetManualTrack2.
		/// </summary>
		string panEntry = "";

		/// <summary>
		/// Holds the TerminalException caught in SendToHost, or a BadRequest one for a
		/// BadSpdhException; set to null at the start of each catch.
		/// </summary>
		internal TerminalException syncTerminalException = null;

		/// <summary>
		/// Fid values from the first pad message of a transaction that had them. SendToHost fills
		/// only empty ones and DoTransaction clears them, and they back the fallback receipt fields
		/// LA, RN, F4, AT and the pan entry.
		/// </summary>
		internal string fid_h = "";
		internal string fid_U = "";
		internal string fid_q = "";
		internal string fid_D = "";
		internal string fid_e = "";

		/// <summary>
		/// Set by InitPublicKeyData when the pad returns key data; while it is non-null, tracks
		/// built here are encrypted and last4 is captured from the plain text first.
		/// </summary>
		private RsaEncryptor rsaEncryptor = null;
		/// <summary>
		/// Cached last four digits. Once set, GetMaskedPan returns it whatever track it is given,
		/// so DoTransaction must clear it before each run.
		/// </summary>
		private string last4 = null;

		/// <summary>
		/// Values from the latest host reply in SendToHost, which resets all but resReceiptId;
		/// FillReceiptMapFromEmvFields uses them to fill blank receipt fields.
		/// </summary>
		private string b24ResCode = "";
		private string b24ISOCode = "";
		private string resTxnNumber = "";
		private string resReceiptId = "";
		private string resCardType = "";

		/// <summary>
		/// Snapshot of request amounts taken in DoTransaction and echoed into EMV receipt maps;
		/// callReceiptCallback restores these defaults once a receipt callback has fired.
		/// </summary>
		internal string reqTipAmount = "0.00";
		internal string reqTransType = "";
		internal string reqDebitSurchargeAmount = "0.00";
		internal string reqCreditSurchargeAmount = "0.00";
		internal string reqCashBackAmount = "0.00";

		/// <summary>
		/// Runs once per application domain, before the first isRetryCode call.
		/// </summary>
		static Terminal() {
			retryCodes.Add("050");
			retryCodes.Add("205");
			retryCodes.Add("304");
			retryCodes.Add("305");
			retryCodes.Add("309");
			retryCodes.Add("310");
			retryCodes.Add("402");
		}

		/// <summary>
		/// Exact match against the list, so callers must pass exactly the three-character prefix.
		/// </summary>
		private static bool isRetryCode(string code) {
			return retryCodes.Contains(code);
		}

		/// <summary>
		/// Chooses between two field layouts by serial prefix: a TerminalId starting with "28"
		/// returns false, any other returns true. Reading TerminalId may query the pad.
		/// </summary>
		private bool isIngenicoDevice() {
			return !TerminalId.StartsWith("28");
		}

		/// <summary>
		/// Leaves the English default and no ready callback; init still wires the default handlers.
		/// </summary>
		public Terminal() {
			init();
		}

		/// <summary>
		/// Sets language and ready callback before init so both are in place before any pad call.
		/// </summary>
		public Terminal(Language termLang, TerminalReadyHandler trCallback) {
			this.termLang = termLang;
			this.trCallback = trCallback;
			init();
		}

		/// <summary>
		/// Every constructor must run this: direct raises of SpedPowerUpEventInternal and the
		/// delegates handed to Sped depend on these defaults. Assigning rather than adding replaces
		/// anything already in those fields.
		/// </summary>
		private void init() {
			SpedPowerUpEventInternal = new SpedPowerUpEventHandler(OnSpedPowerUpEventForCOM);
			SpedDisplayEventInternal = new SpedDisplayEventHandler(Terminal_SpedDisplayEvent);
			SpedDisplayEventInternal += new SpedDisplayEventHandler(OnSpedDisplayEventForCOM);
			TerminalReadyEventInternal = new TerminalReadyEventHandler(Terminal_ReadyEvent);
			giftBinRanges = new BinRanges(this);
		}

		private string TerminalId {
			get {
				// Queries the pad only when the cached id is null or blank and a pad is attached;
				// otherwise returns the stored value, which can still be null.
				terminal_id = (terminal_id == null || terminal_id.Trim() == "") && sped != null ? sped.RetrieveSerialNumber() : terminal_id;
				return terminal_id;
			}
		}

		/// <summary>
		/// Setting a non-blank value stops TerminalId from querying the serial number;
		/// ConnectPinpad fills it with the serial when blank.
		/// </summary>
		public string EcrId {
			get { return terminal_id; }
			set { terminal_id = value; }
		}

		/// <summary>
		/// Given to Sped as its ready event; nothing fires unless a Do* method or setter armed the
		/// callbacks first.
		/// </summary>
		private void Terminal_ReadyEvent(object o, EventArgs e) {
			callTerminalReadyCallback();
		}

		private void OnSpedPowerUpEventForCOM(object sender, EventArgs e) {
			if (SpedPowerUpInternal != null)
				SpedPowerUpInternal();
		}

		private void OnSpedDisplayEventForCOM(object sender, SpedDisplayEventArgs e) {
			if (SpedDisplayInternal != null)
				SpedDisplayInternal(e.Display);
		}

		/// <summary>
		/// No-op kept first in the display delegate so the Event-style field is never null after
		/// init.
		/// </summary>
		private static void Terminal_SpedDisplayEvent(object o, SpedDisplayEventArgs e) {	// default handler, does nothing
		}

		public TerminalReadyHandler TerminalReadyCallback {
			get { return trCallback; }
			set { trCallback = value; }
		}

		public string SpedCommPort {
			get { return this.spedCommPort; }
			// Trims spaces, tabs, line breaks and colons at both ends, so " COM2: " is stored as
			// "COM2".
			set {
				string junk = " \t\r\n:";
				this.spedCommPort = value.Trim(junk.ToCharArray());
			}
		}

		public string Host {
			get { return host; }
			set { host = value; }
		}

		public string StoreId {
			get { return store_id; }
			set { store_id = value; }
		}

		public string ApiToken {
			get { return api_token; }
			set { api_token = value; }
		}

		public Language TerminalLanguage {
			get { return termLang; }
			// With a pad attached, raises the power-up event first. The finally block arms and
			// fires the ready callbacks even if a handler throws. The language is only stored here
			// and is not sent to the pad.
			set {
				if (sped != null) {
					try {
						SpedPowerUpEventInternal(this, new EventArgs());
						termLang = value;
					} finally {
						currentTrCallback = trCallback;
						currentTerminalReadyInternal = TerminalReadyInternal;
						callTerminalReadyCallback();
					}
				} else termLang = value;
			}
		}

		public int CommandTimeout {
			get { return commandTimeout; }
			set { commandTimeout = value; }
		}

		public int PromptTimeout {
			get { return promptTimeout; }
			set { promptTimeout = value; }
		}

		public bool Tip {
			get { return tip; }
			// The pad is updated before the field, so tip stays unchanged if EnableOrDisableTip
			// throws; the ready callbacks still fire through the finally block.
			set {
				if (sped != null) {
					try {
						SpedPowerUpEventInternal(this, new EventArgs());
						EnableOrDisableTip(value);
						tip = value;
					} finally {
						currentTrCallback = trCallback;
						currentTerminalReadyInternal = TerminalReadyInternal;
						callTerminalReadyCallback();
					}
				} else tip = value;
			}
		}

		public bool Saf {
			get { return saf; }
			// Same order as Tip: the field changes only after the extended option command returns
			// without a PospadError.
			set {
				if (sped != null) {
					try {
						SpedPowerUpEventInternal(this, new EventArgs());
						EnableOrDisableSaf(value);
						saf = value;
					} finally {
						currentTrCallback = trCallback;
						currentTerminalReadyInternal = TerminalReadyInternal;
						callTerminalReadyCallback();
					}
				} else saf = value;
			}
		}

		public TipType TipType {
			get { return tipType; }
			set { tipType = value; }
		}

		/// <summary>
		/// Sent unchanged as the last three fields of the "86" command in EnableOrDisableTip; a
		/// null value becomes an empty field through string concatenation.
		/// </summary>
		public string FirstTipPercent {
			get { return firstTipPercent; }
			set { firstTipPercent = value; }
		}

		public string SecondTipPercent {
			get { return secondTipPercent; }
			set { secondTipPercent = value; }
		}

		public string ThirdTipPercent {
			get { return thirdTipPercent; }
			set { thirdTipPercent = value; }
		}

		public int MaxSwipes {
			get { return maxSwipes; }
			// Negative values are stored as 0.
			set { maxSwipes = value < 0 ? 0 : value; }
		}

		public TSSpedRequestHandler TSSpedRequest {
			get { return tsSpedRequest; }
			set { tsSpedRequest = value; }
		}

		public void Initialize() {
			// Uses the stored port, so SpedCommPort has to be set before this call.
			ConnectPinpad(spedCommPort);
		}

		public void Cancel() {
			if (sped != null)
				sped.Cancel();
		}

		public string SpedRetrieveSerialNumber() {
			if (sped == null)
				return "";
			return sped.RetrieveSerialNumber();
		}

		/// <summary>
		/// Closes any current pad first so only one Sped owns the port, then passes the ready and
		/// display delegates and the prompt timeout in milliseconds.
		/// </summary>
		public void SpedAttachNewInstance(string comport) {
			DisconnectPinpad();
			sped = new Sped(this, comport, TerminalReadyEventInternal, SpedDisplayEventInternal, promptTimeout*1000, pinpad_log_Func);
		}

		/// <summary>
		/// Order matters: the pad must be attached before the configuration commands. Any of those
		/// that gets an unexpected reply throws PospadError, which stops the remaining steps and
		/// skips the ready callback, as it is not in a finally block. EcrId is filled before the
		/// key data is loaded.
		/// </summary>
		private void ConnectPinpad(string comport) {
			SpedPowerUpEventInternal(this, new EventArgs());
			SpedAttachNewInstance(comport);
			TurnEchoDisplayOff();
			EnableML();
			EnableEmvPreauth();
			EnableOrDisableTip(tip);
			if (EcrId == null || EcrId.Trim() == "")
				EcrId = TerminalId;
			InitPublicKeyData();
			currentTrCallback = trCallback;
			currentTerminalReadyInternal = TerminalReadyInternal;
			callTerminalReadyCallback();
		}

		internal void pinpad_log_Func(string str) {
		}

		/// <summary>
		/// Nulling sped makes later operations report NoSped instead of using a closed port.
		/// </summary>
		private void DisconnectPinpad() {
			if (sped != null) {
				sped.Close();
				sped = null;
			}
		}

		public void Close() {
			DisconnectPinpad();
		}


		/// <summary>
		/// The single letters M, C and D pass through, in upper case and unvalidated. Otherwise the
		/// number must be 13 to 19 digits and the expiry 4 digits, and the track is "M" + number +
		/// "=" + expiry halves swapped + "?": "4111111111111111" with "1225" gives
		/// "M4111111111111111=2512?".
		/// </summary>
		private string GetManualTrack2(string cc_num, string cc_exp) {
			if (cc_num != null && cc_num.ToUpper() == "M")
				return "M";
			if (cc_num != null && cc_num.ToUpper() == "C")
				return "C";
			if (cc_num != null && cc_num.ToUpper() == "D")
				return "D";
			if (!Regex.IsMatch(cc_num, "^[0-9]*$") || cc_num.Length > 19 || cc_num.Length < 13)
				throw new Exception("Bad credit card number: '" + cc_num + "'");
			if (!Regex.IsMatch(cc_exp, "^[0-9]*$") || cc_exp.Length != 4)
				throw new Exception("Bad expiry date: '" + cc_exp + "'");
			string track2 = "M" + cc_num + "=" + cc_exp.Substring(2, 2) + cc_exp.Substring(0, 2) + "?";
			// last4 is taken from the plain track before encryption ("1111" in the example above),
			// because the encrypted text can no longer be masked.
			if (rsaEncryptor != null) {
				last4 = GetMaskedPan(track2);	// forces a set of last4 using unencrypted track2
				track2 = rsaEncryptor.Track2Encrypt(track2);
			}
			return track2;
		}

		/// <summary>
		/// Converts a dollar string to a whole number of cents: "15.25" gives "1525", "0.05" gives
		/// "5" and "0.00" gives "0". Null or blank input is returned unchanged, and every failure
		/// becomes a CancelException.
		/// </summary>
		private static string ToCentAmount(string amount) {
			string amountInCents = null;
			if (amount == null || amount.Trim() == "") {
				return amount;
			}

			try {
				// An amount of all zeros trims to an empty string, so a "0" is put back in front
				// of the trimmed input to keep the pattern matching.
				string strippedAmount = amount.Trim().TrimStart('0');
				amount = strippedAmount == "" ? "0" + amount.Trim() : strippedAmount;
				// The pattern is not anchored; it needs a dot followed by two digits somewhere in
				// the value.
				if (!Regex.IsMatch(amount, "[0-9]*\\.[0-9]{2,2}"))
					throw new Exception("Bad amount format!");
				amountInCents = amount.Replace(".", "");
				strippedAmount = amountInCents.TrimStart('0');	// we can also handle amounts like '00015.25' (equiv to '15.25')
				amountInCents = strippedAmount == "" ? "0" : strippedAmount;
				// More than nine digits of cents is rejected, so "10000000.00" (1000000000 cents)
				// fails.
				if (amountInCents.Length > 9)
					throw new Exception("Amount too big!");
				return UInt64.Parse(amountInCents).ToString();
			} catch (Exception e) {
				throw new CancelException(e.Message);
			}
		}

		public void BatchClose() {
			BatchClose((ReceiptReadyHandler)null);
		}

		/// <summary>
		/// Batch close carries no card or amount, only the "65" code and the callback.
		/// </summary>
		public void BatchClose(ReceiptReadyHandler receiptCallback) {
			new TransactionBackground(this, null, null, null, null, null, null, TransactionType.Unknown, "65", null, null, null, null, null, null, null, null, null, receiptCallback);
		}

		/// <summary>
		/// Sends the "65" command to the pad and runs the pad's reply through SendToHost.
		/// CancelException maps to Cancelled, SpedNotConnectedException to NoSped,
		/// TerminalException keeps its own code, and anything else becomes UnknownError.
		/// </summary>
		internal TerminalReceipt DoBatchClose(ReceiptReadyHandler receiptCallback) {
			isEmv = false;
			currentReceiptCallback = receiptCallback;
			currentTrCallback = trCallback;
			currentTerminalReadyInternal = TerminalReadyInternal;
			IDictionary ret = Receipt.GenReceiptMap();
			TerminalReceipt termReceipt = new TerminalReceipt();
			// Set before the try so error receipts still carry the transaction type.
			termReceipt.TransType = "65";
			try {
				if (sped == null)
					throw new TerminalException(TerminalException.ErrorCodes.NoSped);
				string request = GetBatchCloseCmd();
				string sped_rsp = sped.Request(request);
				ret = SendToHost("65", new CardPresent(sped_rsp, null));
				termReceipt.FillFromReceiptMap(ret);
				termReceipt.TerminalId = TerminalId;
			} catch(Exception e) {
				if (e is CancelException) {
					termReceipt.ErrorCode = TerminalException.ErrorCodes.Cancelled;
					termReceipt.ErrorMessage = TerminalException.GetErrorMessage(TerminalException.ErrorCodes.Cancelled);
				}
				else
				if (e is SpedNotConnectedException) {
					termReceipt.ErrorCode = TerminalException.ErrorCodes.NoSped;
					termReceipt.ErrorMessage = TerminalException.GetErrorMessage(termReceipt.ErrorCode);
					callReceiptCallback(termReceipt);
					return termReceipt;
				} else
				if (e is TerminalException) {
					termReceipt.ErrorCode = ((TerminalException)e).ErrorCode;
					termReceipt.ErrorMessage = ((TerminalException)e).ErrorMessage;
				} else {
					termReceipt.ErrorCode = TerminalException.ErrorCodes.UnknownError;
					termReceipt.ErrorMessage = e.Message;
				}
			}
			// Receipt callback fires before the ready callback, on success and failure alike.
			callReceiptCallback(termReceipt);
			callTerminalReadyCallback();
			return termReceipt;
		}

		/// <summary>
		/// Each public transaction overload fixes a transaction code ("00" here and for cash-back
		/// and surcharge purchases, "03" force post, "04" refunds, "01" preauth, "02" completion,
		/// "11" correction) and passes null in slots it does not use.
		/// </summary>
		public void Purchase(string order_id, string amount, string cc_num, string cc_exp, string track2, string cust_id, string ecom, string card_type) {
			new TransactionBackground(this, order_id, null, amount, cc_num, cc_exp, track2, TransactionType.Unknown, "00", cust_id, ecom, card_type, null, null, null, null, null, null, null);
		}

		public void Purchase(string order_id, string amount, string cc_num, string cc_exp, string track2, string cust_id, string ecom, string card_type, ReceiptReadyHandler receiptCallback) {
			new TransactionBackground(this, order_id, null, amount, cc_num, cc_exp, track2, TransactionType.Unknown, "00", cust_id, ecom, card_type, null, null, null, null, null, null, receiptCallback);
		}

		public void ForcePost(string order_id, string amount, string cc_num, string cc_exp, string track2, string auth_code, string ecom, string card_type) {
			new TransactionBackground(this, order_id, null, amount, cc_num, cc_exp, track2, TransactionType.Unknown, "03", null, ecom, card_type, auth_code, null, null, null, null, null, null);
		}

		public void ForcePost(string order_id, string amount, string cc_num, string cc_exp, string track2, string auth_code, string ecom, string card_type, ReceiptReadyHandler receiptCallback) {
			new TransactionBackground(this, order_id, null, amount, cc_num, cc_exp, track2, TransactionType.Unknown, "03", null, ecom, card_type, auth_code, null, null, null, null, null, receiptCallback);
		}

		public void ForcePost(string order_id, string amount, string cc_num, string cc_exp, string track2, string auth_code, string ecom, string card_type, string echoData, string safMode) {
			new TransactionBackground(this, order_id, null, amount, cc_num, cc_exp, track2, TransactionType.Unknown, "03", null, ecom, card_type, auth_code, echoData, safMode, null, null, null, null);
		}

		public void ForcePost(string order_id, string amount, string cc_num, string cc_exp, string track2, string auth_code, string ecom, string card_type, string echoData, string safMode, ReceiptReadyHandler receiptCallback) {
			new TransactionBackground(this, order_id, null, amount, cc_num, cc_exp, track2, TransactionType.Unknown, "03", null, ecom, card_type, auth_code, echoData, safMode, null, null, null, receiptCallback);
		}

		/// <summary>
		/// Cash-back and surcharge purchases send no track or expiry; DoTransaction appends their
		/// extra amounts only for code "00".
		/// </summary>
		public void CashBackPurchase(string order_id, string amount, string cashBackAmount, string cust_id) {
			new TransactionBackground(this, order_id, null, amount, null, null, null, TransactionType.Unknown, "00", cust_id, null, null, null, null, null, cashBackAmount, null, null, null);
		}

		public void CashBackPurchase(string order_id, string amount, string cashBackAmount, string cust_id, ReceiptReadyHandler receiptCallback) {
			new TransactionBackground(this, order_id, null, amount, null, null, null, TransactionType.Unknown, "00", cust_id, null, null, null, null, null, cashBackAmount, null, null, receiptCallback);
		}

		public void CashBackPurchase(string order_id, string amount, string cashBackAmount, string debitAmount, string cust_id) {
			new TransactionBackground(this, order_id, null, amount, null, null, null, TransactionType.Unknown, "00", cust_id, null, null, null, null, null, cashBackAmount, debitAmount, null, null);
		}

		public void CashBackPurchase(string order_id, string amount, string cashBackAmount, string debitAmount, string cust_id, ReceiptReadyHandler receiptCallback) {
			new TransactionBackground(this, order_id, null, amount, null, null, null, TransactionType.Unknown, "00", cust_id, null, null, null, null, null, cashBackAmount, debitAmount, null, receiptCallback);
		}

		/// <summary>
		/// The cc_num given here goes through GetManualTrack2 in DoTransaction, so it must be a
		/// single letter M, C or D or a valid 13 to 19 digit number.
		/// </summary>
		public void CashBackPurchase(string order_id, string amount, string cashBackAmount, string debitAmount, string cust_id, string cc_num) {
			new TransactionBackground(this, order_id, null, amount, cc_num, null, null, TransactionType.Unknown, "00", cust_id, null, null, null, null, null, cashBackAmount, debitAmount, null, null);
		}

		public void CashBackPurchase(string order_id, string amount, string cashBackAmount, string debitAmount, string cust_id, string cc_num, ReceiptReadyHandler receiptCallback) {
			new TransactionBackground(this, order_id, null, amount, cc_num, null, null, TransactionType.Unknown, "00", cust_id, null, null, null, null, null, cashBackAmount, debitAmount, null, receiptCallback);
		}

		public void SurchargePurchase(string order_id, string amount, string debitAmount, string creditAmount, string cust_id) {
			new TransactionBackground(this, order_id, null, amount, null, null, null, TransactionType.Unknown, "00", cust_id, null, null, null, null, null, null, debitAmount, creditAmount, null);
		}

		public void SurchargePurchase(string order_id, string amount, string debitAmount, string creditAmount, string cust_id, ReceiptReadyHandler receiptCallback) {
			new TransactionBackground(this, order_id, null, amount, null, null, null, TransactionType.Unknown, "00", cust_id, null, null, null, null, null, null, debitAmount, creditAmount, receiptCallback);
		}

		/// <summary>
		/// tenderType travels in the cc_num slot, so the same GetManualTrack2 rules apply to it.
		/// </summary>
		public void SurchargePurchase(string order_id, string amount, string debitAmount, string creditAmount, string cust_id, string tenderType) {
			new TransactionBackground(this, order_id, null, amount, tenderType, null, null, TransactionType.Unknown, "00", cust_id, null, null, null, null, null, null, debitAmount, creditAmount, null);
		}

		public void SurchargePurchase(string order_id, string amount, string debitAmount, string creditAmount, string cust_id, string tenderType, ReceiptReadyHandler receiptCallback) {
			new TransactionBackground(this, order_id, null, amount, tenderType, null, null, TransactionType.Unknown, "00", cust_id, null, null, null, null, null, null, debitAmount, creditAmount, receiptCallback);
		}

		/// <summary>
		/// Independent refund passes a customer id and no transaction number, while Refund passes
		/// the original transaction number and no customer id.
		/// </summary>
		public void IndRefund(string order_id, string amount, string cc_num, string cc_exp, string track2, string cust_id, string ecom, string card_type) {
			new TransactionBackground(this, order_id, null, amount, cc_num, cc_exp, track2, TransactionType.Unknown, "04", cust_id, ecom, card_type, null, null, null, null, null, null, null);
		}

		public void IndRefund(string order_id, string amount, string cc_num, string cc_exp, string track2, string cust_id, string ecom, string card_type, ReceiptReadyHandler receiptCallback) {
			new TransactionBackground(this, order_id, null, amount, cc_num, cc_exp, track2, TransactionType.Unknown, "04", cust_id, ecom, card_type, null, null, null, null, null, null, receiptCallback);
		}

		public void CreditPreauth(string order_id, string amount, string cc_num, string cc_exp, string track2, string cust_id, string ecom, string card_type) {
			new TransactionBackground(this, order_id, null, amount, cc_num, cc_exp, track2, TransactionType.Unknown, "01", cust_id, ecom, card_type, null, null, null, null, null, null, null);
		}

		public void CreditPreauth(string order_id, string amount, string cc_num, string cc_exp, string track2, string cust_id, string ecom, string card_type, ReceiptReadyHandler receiptCallback) {
			new TransactionBackground(this, order_id, null, amount, cc_num, cc_exp, track2, TransactionType.Unknown, "01", cust_id, ecom, card_type, null, null, null, null, null, null, receiptCallback);
		}

		/// <summary>
		/// Completion ("02") is the only code for which DoTransaction looks up stored EMV data by
		/// order id and transaction number.
		/// </summary>
		public void CreditPreauthCompletion(string order_id, string txn_no, string amount, string cc_num, string cc_exp, string track2, string ecom, string card_type) {
			new TransactionBackground(this, order_id, txn_no, amount, cc_num, cc_exp, track2, TransactionType.Unknown, "02", null, ecom, card_type, null, null, null, null, null, null, null);
		}

		public void CreditPreauthCompletion(string order_id, string txn_no, string amount, string cc_num, string cc_exp, string track2, string ecom, string card_type, ReceiptReadyHandler receiptCallback) {
			new TransactionBackground(this, order_id, txn_no, amount, cc_num, cc_exp, track2, TransactionType.Unknown, "02", null, ecom, card_type, null, null, null, null, null, null, receiptCallback);
		}

		public void PurchaseCorrection(string order_id, string txn_no, string amount, string cc_num, string cc_exp, string track2, string ecom, string card_type) {
			new TransactionBackground(this, order_id, txn_no, amount, cc_num, cc_exp, track2, TransactionType.Unknown, "11", null, ecom, card_type, null, null, null, null, null, null, null);
		}

		public void PurchaseCorrection(string order_id, string txn_no, string amount, string cc_num, string cc_exp, string track2, string ecom, string card_type, ReceiptReadyHandler receiptCallback) {
			new TransactionBackground(this, order_id, txn_no, amount, cc_num, cc_exp, track2, TransactionType.Unknown, "11", null, ecom, card_type, null, null, null, null, null, null, receiptCallback);
		}

		public void Refund(string order_id, string txn_no, string amount, string cc_num, string cc_exp, string track2, string ecom, string card_type) {
			new TransactionBackground(this, order_id, txn_no, amount, cc_num, cc_exp, track2, TransactionType.Unknown, "04", null, ecom, card_type, null, null, null, null, null, null, null);
		}

		public void Refund(string order_id, string txn_no, string amount, string cc_num, string cc_exp, string track2, string ecom, string card_type, ReceiptReadyHandler receiptCallback) {
			new TransactionBackground(this, order_id, txn_no, amount, cc_num, cc_exp, track2, TransactionType.Unknown, "04", null, ecom, card_type, null, null, null, null, null, null, receiptCallback);
		}

		/// <summary>
		/// Runs one card transaction: builds the pad request, sends it, exchanges with the host
		/// through SendToHost when the pad returns a message for it, builds the receipt, fires the
		/// receipt callback unless a reversal occurred, and always ends in EndTransaction except on
		/// the NoSped early return.
		/// </summary>
		internal TerminalReceipt DoTransaction(string order_id, string txnNo, string amount, string cc_num, string cc_exp, string track_data, TransactionType txnType, string tcode, string cust_id, string ecom, string card_type, string authCode, string echoData, string safMode, string cashBackAmount, string debitSurchargeAmount, string creditSurchargeAmount, ReceiptReadyHandler receiptCallback) {
			if (ecom != null && legacyEcoms.Contains(ecom.Trim()))
				ecom = "";
			// GetMaskedPan returns any cached value, so a value left from the previous card would
			// mask this card with the wrong digits.
			last4 = null;	// required
			// SendToHost fills these only when empty, so they must be cleared or the previous
			// transaction's values would persist.
			fid_h = "";
			fid_U = "";
			fid_q = "";
			fid_D = "";
			fid_e = "";
			isEmv = false;
			isReversal = false;
			isChipReversal = false;
			panEntry = "";
			// Arms the one-shot callbacks that callReceiptCallback and callTerminalReadyCallback
			// consume at the end.
			currentReceiptCallback = receiptCallback;
			currentTrCallback = trCallback;
			currentTerminalReadyInternal = TerminalReadyInternal;

			if(card_type != null && card_type.Trim() == "")
				card_type = null;

			IDictionary ret = Receipt.GenReceiptMap();
			// Seeded with the request values so error receipts still show order, amount and code.
			TerminalReceipt termReceipt = new TerminalReceipt(order_id, amount, txnNo, ecom, tcode);

			if (track_data == null)
				track_data = "";
			string track2 = track_data;

			// A blank customer id becomes null so it is treated the same as one not given.
			if (cust_id != null) {
				cust_id = cust_id.Trim();
				if (cust_id == "")
					cust_id = null;
			}
			// Numeric form of the pad's three-digit reply code on failure. Codes starting with 6
			// take the EMV field path in the catch block; the default 0 takes the fid fallback
			// path.
			int indicator = 0;
			
			try {
				// Keyed entry applies only when no track data was supplied; supplied track data
				// takes priority over cc_num.
				if (cc_num != null && cc_num.Trim() != "") {
					if (track_data == null || track_data.Trim() == "") {
						track2 = GetManualTrack2(cc_num, cc_exp);
						if (!track2.StartsWith("M"))
							panEntry = track2;
						else
							panEntry = "M";
					}
				}
				string fieldA4 = "";
				try {
					// For a completion, the stored EMV data can supply the extra field and, when a
					// service code exists and the track is empty or keyed, a rebuilt track ";" +
					// pan + "=" + expiry + serviceCode + "?". Any failure here becomes BadRequest.
					if (tcode == "02") {
						string[] emvData = GetEmvCompletionData(order_id, txnNo);
						string serviceCode = null, pan = null, expiry = null;
						if (emvData != null) {
							fieldA4 = emvData[0];
							serviceCode = emvData[1];
							pan = emvData[2];
							expiry = emvData[3];
						}
						if (serviceCode != null) {
							if (track2 == null || track2.Trim() == "" || track2.StartsWith("M")) {
								track2 = ";" + pan + "=" + expiry + serviceCode + "?";
								if (rsaEncryptor != null) {
									last4 = GetMaskedPan(track2);	// forces a set of last4 using unencrypted track2
									track2 = rsaEncryptor.Track2Encrypt(track2);
								}
							}
						}
					}
				} catch { 
					throw new TerminalException(TerminalException.ErrorCodes.BadRequest);
				}

				StringBuilder sped_req;
				// SAF request layout: code, cents, track, authCode joined directly to echoData
				// without a separator, ecom, safMode. A null authCode or echoData adds nothing.
				if (Saf && safMode != null && safMode.Trim() != "") {
					sped_req = new StringBuilder(tcode + FS + ToCentAmount(amount) + FS + track2 + FS +
						 authCode + "" + echoData + FS + (ecom != null && ecom.Trim() != "" ? ecom : "") + FS + safMode);
					termReceipt.EchoData = echoData;
				} else {
					// The fourth field is authCode for "02" or "03" when given, "AAAAAAAA" for
					// "11" or when authCode is missing, and empty for other codes. A plain
					// purchase of "15.25" with no track is "00", FS, "1525", then three FS.
					sped_req = new StringBuilder(tcode + FS + ToCentAmount(amount) + FS + track2 + FS +
						((tcode == "02" || tcode == "11" || tcode == "03") ? ((tcode == "02" || tcode == "03") && (authCode != null) ? authCode : "AAAAAAAA") : "") + FS + fieldA4);
					string extraFields = "";
					// Only code "00" carries the cash-back, debit-surcharge and credit-surcharge
					// amounts, each in cents or empty.
					if (tcode == "00") {
						extraFields = FS + (cashBackAmount != null ? ToCentAmount(cashBackAmount) : "") + FS +
									 (debitSurchargeAmount != null ? ToCentAmount(debitSurchargeAmount) : "") + FS +
									 (creditSurchargeAmount != null ? ToCentAmount(creditSurchargeAmount) : "");
					}
					// The tail is added when any of ecom or the three amounts is non-blank: two
					// FS, the amount fields for "00", two more FS, then ecom.
					if ((ecom != null && ecom.Trim() != "") || (cashBackAmount != null && cashBackAmount.Trim() != "") || (debitSurchargeAmount != null && debitSurchargeAmount.Trim() != "") || (creditSurchargeAmount != null && creditSurchargeAmount.Trim() != ""))
						sped_req.Append("" + FS + FS + (tcode=="00"? extraFields : "") + FS + FS + (ecom != null && ecom.Trim() != "" ? ecom : ""));
				}
				// Checked after the request is built, so a bad amount is reported as Cancelled
				// even with no pad attached.
				if (sped == null)
					throw new TerminalException(TerminalException.ErrorCodes.NoSped);
				string sped_rsp = sped.Request(sped_req.ToString());
				// A "099" or "052" reply means the pad finished without a message for the host;
				// any other reply is parsed as a host message.
				if (!sped_rsp.StartsWith("099") && !sped_rsp.StartsWith("052")) {
					Base24SpdhMsg b24Msg = null;
					try {
						b24Msg = new Base24SpdhMsg(sped_rsp);
						// The transaction counts as EMV when fid 6 holds the subfield marker
						// followed by "E05".
						string f6 = b24Msg.GetFid("6");
						if (f6 != null && f6.IndexOf(HttpsPipe.subfidCharStr+"E05") >= 0)
							isEmv = true;
						if (isEmv)
							panEntry = "C";
						track2 = b24Msg.GetFid("q");

						// Tip is inferred from the total in fid "B" minus the requested amount and
						// any cash-back or surcharges: a total of 1800 on "15.00" with no extras
						// leaves 300, shown as "3.00". Zero or negative results set no tip.
						if (tip && tcode == "00") {
							int tipAmt = int.Parse(b24Msg.GetFid("B")) - int.Parse(ToCentAmount(amount));
							if (cashBackAmount != null && cashBackAmount.Trim() != "")
								tipAmt -= int.Parse(ToCentAmount(cashBackAmount));
							if (debitSurchargeAmount != null && debitSurchargeAmount.Trim() != "")
								tipAmt -= int.Parse(ToCentAmount(debitSurchargeAmount));
							if (creditSurchargeAmount != null && creditSurchargeAmount.Trim() != "")
								tipAmt -= int.Parse(ToCentAmount(creditSurchargeAmount));
							if (tipAmt > 0)
								termReceipt.TipAmount = Dollarize(tipAmt);
						}

						// Snapshot for FillReceiptMapFromEmvFields; callReceiptCallback restores
						// the defaults afterwards.
						reqTipAmount = termReceipt.TipAmount;
						reqTransType = termReceipt.TransType;
						reqDebitSurchargeAmount = debitSurchargeAmount;
						reqCreditSurchargeAmount = creditSurchargeAmount;
						reqCashBackAmount = cashBackAmount;
					}
					catch {
						// The reply did not parse as a message. Its first three characters become
						// the error detail, and the raw reply is kept in the map only when its
						// code starts with 6.
						string spedRes = sped_rsp.Substring(0,3);
						indicator = int.Parse(spedRes);
						ret[ "SpedResponse" ]=sped_rsp;
						if (!spedRes.StartsWith("6"))
							ret[ "SpedResponse" ]="";
						throw new TerminalException(TerminalException.ErrorCodes.PospadError, spedRes );
					}
					// Taken from the pad's message before the host exchange and recorded as the
					// account type.
					string D_fld = b24Msg.GetFid("D");
					string host_query = track2;
					
					// SendToHost runs every remaining host and pad round trip and returns the
					// merged receipt map.
					ret = SendToHost(tcode, new CardPresent(b24Msg.ToString(), card_type, order_id, txnNo, cust_id, false));
					// If the host gave no masked PAN, the last four digits come from the pad's
					// track data.
					if (ret["F4"] == null || ((string)ret["F4"]).Trim() == "") {
						string pan = GetMaskedPan(host_query);
						ret["F4"] = pan;
					}
					termReceipt.FillFromReceiptMap(ret);
					termReceipt.AccountType = D_fld;
					termReceipt.Ecom = ecom;
					termReceipt.StoreId = store_id;
					termReceipt.ApiToken = api_token;
					termReceipt.TerminalId = TerminalId;
					termReceipt.ErrorMessage = TerminalException.GetErrorMessage(termReceipt.ErrorCode);
					
					if (debitSurchargeAmount != null && debitSurchargeAmount.Trim() != "")
						termReceipt.DebitSurchargeAmount = debitSurchargeAmount;
					if (creditSurchargeAmount != null && creditSurchargeAmount.Trim() != "")
						termReceipt.CreditSurchargeAmount = creditSurchargeAmount;

					// When completion data came back, the pad reply is split into at most 15 parts
					// so part 14 holds the rest of the reply; that rest is cut at its last FS,
					// appended after an FS, and the whole is Base64 encoded as ASCII.
					// EndTransaction later uploads the value stored in the map.
					if (termReceipt.EmvCompletionData.Trim() != "") {
						string spedResponse = (string)ret["SpedResponse"];
						string[] flds = spedResponse.Split(new char[] { FS }, 15);
						flds[14] = flds[14].Substring(0, flds[14].LastIndexOf(FS));
						termReceipt.EmvCompletionData = termReceipt.EmvCompletionData + FS + flds[14];
						termReceipt.EmvCompletionData = Convert.ToBase64String(Encoding.ASCII.GetBytes(termReceipt.EmvCompletionData));
						ret["EmvCompletionData"] = termReceipt.EmvCompletionData;
					}

				} else {
					// Pad-only outcome with no host exchange: the fifth reply field is stored as
					// F4 without masking.
					ret ["SpedResponse"] = sped_rsp;
					ret ["HasException"] = "false";
					string[] spFields = sped_rsp.Split(FS);
					if (spFields.Length > 4)
						ret ["F4"] = spFields [4];
				}
			} catch (Exception e) {
				// A network failure on a force post ("03") with SAF enabled is reported as
				// success, using the receipt map carried by the exception.
				if (e is TerminalException && ((TerminalException)e).ErrorCode == TerminalException.ErrorCodes.NetworkError
							&& Saf && tcode == "03") {
					ret = ((TerminalException)e).ReceiptMap;
					ret ["HasException"] = "false";
					termReceipt.ErrorCode = TerminalException.ErrorCodes.NoError;
					termReceipt.ErrorMessage = TerminalException.GetErrorMessage(TerminalException.ErrorCodes.NoError);
				} else {
					// Merges the exception's map and reads the pad's reply code from it so the
					// branch below can choose a receipt source.
					if (e is TerminalException && ((TerminalException)e).ReceiptMap != null) {
						foreach (string key in ((TerminalException)e).ReceiptMap.Keys) 
							ret[key] = ((TerminalException)e).ReceiptMap[key];
						string spedResponse = (string)ret["SpedResponse"];
						if (spedResponse != null) {
							string spedRes = spedResponse.Substring(0,3);
							indicator = int.Parse(spedRes);
						}
					}
					// int.Parse drops leading zeros, so "052" yields "52"; only three-digit codes
					// from 600 upward start with 6 and take the EMV branch.
					if (!indicator.ToString().StartsWith("6")) {
						ret["LA"] = fid_U;
						ret["RN"] = TerminalId + fid_h;
						ret["F4"] = GetMaskedPan(fid_q);
						ret["AT"] = fid_D;
						ret["pan_entry"] = panEntry;
					} else {
						string spedResponse = (string)ret["SpedResponse"];
						string[] resFlds = spedResponse.Split(FS);
						if (resFlds.Length >= 14)
							FillReceiptMapFromEmvFields(ret, resFlds);
					}
					termReceipt.FillFromReceiptMap(ret);
					if (e is CancelException) {
						termReceipt.ErrorCode = TerminalException.ErrorCodes.Cancelled;
						termReceipt.ErrorMessage = TerminalException.GetErrorMessage(TerminalException.ErrorCodes.Cancelled);
					}
					else
					if (e is SpedNotConnectedException) {
						termReceipt.ErrorCode = TerminalException.ErrorCodes.NoSped;
						termReceipt.ErrorMessage = TerminalException.GetErrorMessage(termReceipt.ErrorCode);
						callReceiptCallback(termReceipt);
						return termReceipt;
					} else
					if (e is TerminalException) {
						// Second check for the SAF force-post case, for when the network error
						// reaches the receipt through the map rather than the exception.
						if (termReceipt.ErrorCode == TerminalException.ErrorCodes.NetworkError && Saf && tcode == "03") {
							ret["HasException"] = "false";
							termReceipt.ErrorCode = TerminalException.ErrorCodes.NoError;
							termReceipt.ErrorMessage = TerminalException.GetErrorMessage(TerminalException.ErrorCodes.NoError);
						} else {
							termReceipt.ErrorCode = ((TerminalException)e).ErrorCode;
							termReceipt.ErrorMessage = ((TerminalException)e).ErrorMessage;
						}
					} else {
						termReceipt.ErrorCode = TerminalException.ErrorCodes.UnknownError;
						termReceipt.ErrorMessage = e.Message;
					}
					if (ret == null) {
						ret = Receipt.GenReceiptMap();
					}
				}
			}

			// Reversals skip the receipt callback; EndTransaction still fires the ready callbacks
			// after a one-second pause.
			if (!isReversal) {
				string hasException = (string)ret["HasException"];
				// With an encryption key loaded, an outcome that has the HasException entry, or a
				// "76" code, is rebuilt from the pad's own reply fields.
				if (rsaEncryptor != null && (string)ret["SpedResponse"] != "") {
					if (hasException != null || tcode == "76") {
						string spedResponse = (string)ret["SpedResponse"];
						string[] flds = spedResponse.Split(FS);
						if (tcode == "76") {
							DoSafAdmin_low(flds, termReceipt);
						} else {
							// Replaces the map with one built from the pad reply, keeping the raw
							// reply and taking the auth code from field 8.
							ret = FillReceiptMapFromSpedResponseFields(flds);
							ret["SpedResponse"] = spedResponse;
							if (flds.Length > 8)
								ret["AC"] = flds[8];
							termReceipt.FillFromReceiptMap(ret);
						}

						// Fallbacks: card type from the latest host reply, transaction type from
						// reply field 1.
						if (termReceipt.CardType == null || termReceipt.CardType.Trim() == "") {
							termReceipt.CardType = resCardType;
						}
						if (termReceipt.TransType == null || termReceipt.TransType.Trim() == "") {
							if (flds.Length > 1)
								termReceipt.TransType = flds[1];
						}
					}
				}
				callReceiptCallback(termReceipt);
			}
			EndTransaction(termReceipt, ret);
			return termReceipt;
		}

		/// <summary>
		/// Returns [extra request field, service code, pan, expiry], or null when no usable data
		/// exists. Send and parse errors are swallowed, leaving the values null, and the literal
		/// text "NULL" counts as absent.
		/// </summary>
		private string[] GetEmvCompletionData(string order_id, string txn_number) {
			EmvDataLookup completionData = new EmvDataLookup();
			completionData.OrderId = order_id;
			completionData.TransactionNo = txn_number;
			Receipt txnRes = null;
			string emvCompletionData = null;
			string serviceCode = null;
			string pan = null;
			string expiry = null;
			try {
				txnRes = HttpsPipe.Send(this, host, store_id, api_token, completionData);
				emvCompletionData = txnRes.GetEmvCompletionData();
				serviceCode = txnRes.GetServiceCode();
				pan = txnRes.GetPan();
				expiry = txnRes.GetExpDate();
				string pan_entry = ((Receipt)txnRes).GetPanEntry();
				if (pan_entry != null && pan_entry != "" && pan_entry.ToUpper() != "NULL")
					panEntry = pan_entry;
			} catch (Exception) {}
			string[] batchFields = new string[4];

			// No stored EMV blob: if pan and expiry are known, the extra field becomes a run of
			// empty FS-separated fields followed by panEntry.
			if (emvCompletionData == null || emvCompletionData == "" || emvCompletionData.ToUpper() == "NULL") {
				batchFields[0] = "";
				batchFields[1] = "";
				batchFields[2] = "";
				batchFields[3] = "";

				if (pan != null && pan.ToUpper() != "NULL" && expiry != null && expiry.ToUpper() != "NULL") {
					batchFields[0] = FS+""+FS+""+FS+""+FS+""+FS+""+FS+""+FS+""+FS+""+FS+""+FS+""+FS+""
						+FS+""+FS+""+FS+""+FS+""+FS+""+FS+""+FS+""+FS+""+FS+""+FS+""
						+FS+panEntry;
					if (serviceCode != null && serviceCode.ToUpper() != "NULL")
						batchFields[1] = serviceCode;
					batchFields[2] = pan;
					batchFields[3] = expiry;
					return batchFields;
				} else
					return null;
			}

			string [] emvData;
			try {
				// When isIngenicoDevice is true the decoded blob is used as is, followed by FS and
				// panEntry. Otherwise the decoded fields are reordered as 0 to 6, 10, 11, 12, 7,
				// 13 to 16 and then 8, and a blob with fewer than 17 fields makes this method
				// return null.
				if (isIngenicoDevice()) {	// Ingenico
					batchFields[0] = "" + Encoding.ASCII.GetString(Convert.FromBase64String(emvCompletionData)) + FS + panEntry;
				}
				else {	// Verifone
					emvData = Encoding.ASCII.GetString(Convert.FromBase64String(emvCompletionData)).Split(FS);
					batchFields[0] = "" + emvData[0] + FS + emvData[1] + FS + emvData[2] + FS + emvData[3] + FS + emvData[4] + FS +
									emvData[5] + FS + emvData[6] + FS + emvData[10] + FS + emvData[11] + FS + emvData[12] + FS +
									emvData[7] + FS + emvData[13] + FS + emvData[14] + FS + emvData[15] + FS + emvData[16] + FS + emvData[8];

				}
			} catch (Exception) {
				return null;
			}
			batchFields[1] = serviceCode;
			batchFields[2] = pan;
			batchFields[3] = expiry;
			return batchFields;
		}

		/// <summary>
		/// Returns the cached last4 when set; otherwise the four characters before the first "=",
		/// or the last four when there is none. ";4111111111111111=2512?" gives "1111", and null or
		/// empty gives "". Needs at least four characters before that point.
		/// </summary>
		internal string GetMaskedPan(string track2) {
			if (last4 != null)
				return last4;
			StringBuilder mPan = new StringBuilder();
			if (track2 == null || track2 == "")
				return mPan.ToString();
			int eqPos = track2.IndexOf("=");
			int endpos = eqPos != -1 ? eqPos : track2.Length;
			string pan = track2.Substring(endpos-4, 4);
			mPan.Append(pan);
			return mPan.ToString();
		}

		/// <summary>
		/// Same as Initialization: the "90" exchange.
		/// </summary>
		public void KeyExchange() {
			Initialization((ReceiptReadyHandler)null);
		}

		public void KeyExchange(ReceiptReadyHandler receiptCallback) {
			Initialization(receiptCallback);
		}

		public void Initialization() {
			Initialization((ReceiptReadyHandler)null);
		}

		public void Initialization(ReceiptReadyHandler receiptCallback) {
			new TransactionBackground(this, null, null, null, null, null, null, TransactionType.Unknown, "90", null, null, null, null, null, null, null, null, null, receiptCallback);
		}

		/// <summary>
		/// Sends the "90" command to the pad and the reply to the host. Key data is reloaded unless
		/// the map marks HasException "true", and the SAF setting is sent to the pad again; a
		/// failure there is reported on this receipt.
		/// </summary>
		internal TerminalReceipt DoInitialization(ReceiptReadyHandler receiptCallback) {
			isEmv = false;
			currentReceiptCallback = receiptCallback;
			currentTrCallback = trCallback;
			currentTerminalReadyInternal = TerminalReadyInternal;
			IDictionary ret = Receipt.GenReceiptMap();
			TerminalReceipt termReceipt = new TerminalReceipt();
			termReceipt.TransType = "90";
			try {
				if (sped == null)
					throw new TerminalException(TerminalException.ErrorCodes.NoSped);
				string request = GetInitializationCmd();
				string sped_rsp = sped.Request(request);
				ret = SendToHost("90", new CardPresent(sped_rsp, null));
				if (ret["HasException"] == null || ((string)ret["HasException"]).ToLower() != "true")
					InitPublicKeyData();
				termReceipt.FillFromReceiptMap(ret);
				EnableOrDisableSaf(saf);
			} catch(Exception e) {
				if (e is CancelException) {
					termReceipt.ErrorCode = TerminalException.ErrorCodes.Cancelled;
					termReceipt.ErrorMessage = TerminalException.GetErrorMessage(TerminalException.ErrorCodes.Cancelled);
				}
				else
				if (e is SpedNotConnectedException) {
					termReceipt.ErrorCode = TerminalException.ErrorCodes.NoSped;
					termReceipt.ErrorMessage = TerminalException.GetErrorMessage(termReceipt.ErrorCode);
					callReceiptCallback(termReceipt);
					return termReceipt;
				} else
				if (e is TerminalException) {
					termReceipt.ErrorCode = ((TerminalException)e).ErrorCode;
					termReceipt.ErrorMessage = ((TerminalException)e).ErrorMessage;
				} else {
					termReceipt.ErrorCode = TerminalException.ErrorCodes.UnknownError;
					termReceipt.ErrorMessage = e.Message;
				}
			}
			callReceiptCallback(termReceipt);
			callTerminalReadyCallback();
			return termReceipt;
		}

		/// <summary>
		/// A null result leaves any earlier encryptor in place.
		/// </summary>
		private void InitPublicKeyData() {
			IDictionary keyData = sped.GetPublicKeyData();
			if (keyData != null) {
				rsaEncryptor = new RsaEncryptor((string)keyData["alias"], (string)keyData["modulus"], (string)keyData["exponent"]);
			}
		}

		public void MCEmvData() {
			MCEmvData((ReceiptReadyHandler)null);
		}

		public void MCEmvData(ReceiptReadyHandler receiptCallback) {
			new MCEmvDataBackground(this, receiptCallback);
		}

		/// <summary>
		/// Copies elements 1 to 3 of the pad's data into the receipt; element 0 is not used.
		/// </summary>
		internal TerminalReceipt DoMCEmvData(ReceiptReadyHandler receiptCallback) {
			currentReceiptCallback = receiptCallback;
			currentTrCallback = trCallback;
			currentTerminalReadyInternal = TerminalReadyInternal;
			TerminalReceipt termReceipt = new TerminalReceipt();
			try {
				if (sped == null)
					throw new TerminalException(TerminalException.ErrorCodes.NoSped);
				string[] data = sped.GetMCEmvData();
				if (data != null) {
					termReceipt.MCEmvData1 = data[1];
					termReceipt.MCEmvData2 = data[2];
					termReceipt.MCEmvData3 = data[3];
				}
			} catch (Exception e) {
				if (e is CancelException) {
					termReceipt.ErrorCode = TerminalException.ErrorCodes.Cancelled;
					termReceipt.ErrorMessage = TerminalException.GetErrorMessage(TerminalException.ErrorCodes.Cancelled);
				}
				else
				if (e is SpedNotConnectedException) {
					termReceipt.ErrorCode = TerminalException.ErrorCodes.NoSped;
					termReceipt.ErrorMessage = TerminalException.GetErrorMessage(termReceipt.ErrorCode);
					callReceiptCallback(termReceipt);
					return termReceipt;
				} else
				if (e is TerminalException) {
					termReceipt.ErrorCode = ((TerminalException)(e)).ErrorCode;
					termReceipt.ErrorMessage = ((TerminalException)(e)).ErrorMessage;
				} else {
					termReceipt.ErrorCode = TerminalException.ErrorCodes.UnknownError;
					termReceipt.ErrorMessage = e.Message;
				}
			}
			callReceiptCallback(termReceipt);
			callTerminalReadyCallback();
			return termReceipt;
		}

		// hack!!
		private void TurnEchoDisplayOff() {
			// The reply is not checked, so this step cannot stop ConnectPinpad.
			sped.Request("43" + FS + "0");
		}

		// hack!!
		private Language EchoDisplayLanguage {
			// Sends "1" as the last field for any language other than English; any reply other
			// than "099" or "052" raises PospadError with its first three characters.
			set {
				string resp = sped.Request("43" + FS + "1" + FS + (value==Language.English ? "0":"1"));
				if (!resp.StartsWith("099") && !resp.StartsWith("052"))
					throw new TerminalException(TerminalException.ErrorCodes.PospadError, resp.Substring(0,3));
			}
		}

		/// <summary>
		/// Unlike the other commands, success here is a reply of "098" or "052".
		/// </summary>
		private void ResetPospad() {
			string res = sped.Request("97");
			if (!res.StartsWith("098") && !res.StartsWith("052")) {
				throw new TerminalException(TerminalException.ErrorCodes.PospadError, res.Substring(0,3));
			}
		}

		/// <summary>
		/// Sends "87", FS and the option; any reply other than "099" or "052" raises PospadError,
		/// which stops ConnectPinpad and the Tip and Saf setters.
		/// </summary>
		private void EnableExtendedOption(string opt) {
			string res = sped.Request("87" + FS + opt);
			if (!res.StartsWith("099") && !res.StartsWith("052")) {
				throw new TerminalException(TerminalException.ErrorCodes.PospadError, res.Substring(0,3));
			}
		}

		private void EnableML() {
			EnableExtendedOption("ML");
		}

		private void EnableEmvPreauth() {
			EnableExtendedOption("PE");
		}

		private void EnableOrDisableTip(bool enable) {
			// The extended option step can throw; errors from the "86" step that follows are
			// swallowed, so the Tip setter still stores the new value.
			EnableExtendedOption( enable ? "TB" : "TF");
		  try {
			// Disabling sends mode "1"; enabling sends the text of TipType plus two, then the
			// three percentages.
			string resp = sped.Request("86" + FS + (!enable ? "1" : (TipType+2).ToString()) + FS + firstTipPercent + FS + secondTipPercent + FS + thirdTipPercent);
			if (!resp.StartsWith("099") && !resp.StartsWith("052")) {
				throw new TerminalException(TerminalException.ErrorCodes.PospadError, resp.Substring(0,3));
			}
		  } catch { }
		}

		/// <summary>
		/// Sends the extended option "SO" to enable and "SF" to disable.
		/// </summary>
		private void EnableOrDisableSaf(bool enable) {
			EnableExtendedOption( enable ? "SO" : "SF" );
		}

		private string GetInitializationCmd() {
			// Terminal id and merchant id, followed by a trailing FS.
			return "90" + FS + TerminalId + FS + merchant_id + FS;
		}		

		private string GetBatchCloseCmd() {
			return "65" + FS + FS + "C";
		}

		/// <summary>
		/// Three characters starting at offset 3 of the text after the first "="; throws when there
		/// is no "=" or too little text after it.
		/// </summary>
		private string getServiceCode(string track2) {
			string[] tmp1 = track2.Split('=');
			string serviceCode = tmp1[1].Substring(3, 3);
			return serviceCode;
		}

		/// <summary>
		/// Finishes every transaction. Reversals and "607" replies wait one second and fire the
		/// ready callbacks. EMV and preauth results with a transaction number and a "099" or "052"
		/// reply upload their EMV details to the host, and any error in that upload is ignored.
		/// </summary>
		private void EndTransaction(TerminalReceipt terminalReceipt, IDictionary retMap) {
			string spedResponse = (string)retMap["SpedResponse"];
			string[] flds = spedResponse.Split(FS);
			if (isReversal || flds[0] == "607") {
				Thread.Sleep(1000);
				callTerminalReadyCallback();
				return;
			}
			if (isEmv || terminalReceipt.TransCode == TransCode.Preauth) {
				if (terminalReceipt.TransactionNo != null)
					if (flds[0] == "099" || flds[0] == "052") {
						try {
							EmvDataAdd addData = new EmvDataAdd();
							addData.OrderId = terminalReceipt.OrderId;
							addData.TransactionNo = terminalReceipt.TransactionNo;
							// Service code is reply field 5 without its first four characters.
							if (flds[5] != null && flds[5].Trim() != "")
								addData.ServiceCode = flds[5].Substring(4);
							addData.PanEntry = (string)retMap["pan_entry"];
							// Map lookups return null for missing keys, so absent EMV keys leave
							// those properties null.
							try {
								addData.Aid = (string)retMap["aid"];
								addData.AppLabel = (string)retMap["app_label"];
								addData.AppPreferredName = (string)retMap["app_preferred_name"];
								addData.CardPlan = (string)retMap["card_plan"];
								addData.ARQC = (string)retMap["arqc"];
								addData.TvrARQC = (string)retMap["tvr_arqc"];
								addData.TCACC = (string)retMap["tc_acc"];
								addData.TvrTCACC = (string)retMap["tvr_tc_acc"];
							} catch { }
							if (retMap["EmvCompletionData"] != null) {
								addData.CompletionData = (string)retMap["EmvCompletionData"];
							}
							if (flds.Length > 22)
								addData.CvmIndicator = flds[22];
							if (flds.Length > 23)
								addData.TSI = flds[23];
							HttpsPipe.Send(this, host, store_id, api_token, addData);
						} catch (Exception) { }
					}
			}
			// Ready fires at once for a one-field reply or for a non-EMV reply of up to 14 fields
			// whose field 1 is not "81". Otherwise, or when nothing was armed, the code waits for
			// the card to be removed first.
			bool terminalReadyFired = false;
			if (flds.Length == 1) {
				if(!isEmv)
					terminalReadyFired = callTerminalReadyCallback();
			}
			else
			if (flds.Length > 1 && !isEmv && flds.Length <= 14 && flds[1] != "81")
				terminalReadyFired = callTerminalReadyCallback();

			if (!terminalReadyFired) {
				waitForCardRemoval();
				callTerminalReadyCallback();
			}
		}

		/// <summary>
		/// Waits one second, then sends "97" every 500 ms until the reply starts with "098" or
		/// "052". There is no attempt limit: the loop ends only on those replies or when Request
		/// throws.
		/// </summary>
		internal void waitForCardRemoval() {
			bool pospadInTransaction = false;
			Thread.Sleep(1000);					// hack!!
			while(!pospadInTransaction) {
				Thread.Sleep(500);
				string pospad_rsp = sped.Request("97");
				if (pospad_rsp.StartsWith("098") || pospad_rsp.StartsWith("052"))
					pospadInTransaction = true;
			}
		}

		/// <summary>
		/// A null receipt is built from the fid fallback values. Only an armed callback causes
		/// anything further: it is called, cleared, then ReceiptReady is raised and the request
		/// snapshot is reset.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		internal void callReceiptCallback(TerminalReceipt termReceipt) {
			if (termReceipt == null) {
				IDictionary receiptMap = new ListDictionary();
				receiptMap["AT"] = fid_D;
				receiptMap["LA"] = fid_U;
				receiptMap["F4"] = GetMaskedPan(fid_q);
				receiptMap["RN"] = TerminalId + fid_h;
				receiptMap["pan_entry"] = panEntry;
				termReceipt = new TerminalReceipt();
				termReceipt.FillFromReceiptMap(receiptMap);
			}
			if (currentReceiptCallback != null) {
				currentReceiptCallback(termReceipt);
				currentReceiptCallback = null;
				if (ReceiptReadyInternal != null)
					ReceiptReadyInternal(termReceipt);
				reqTipAmount = "0.00";
				reqTransType = "";
				reqDebitSurchargeAmount = "0.00";
				reqCreditSurchargeAmount = "0.00";
				reqCashBackAmount = "0.00";
			}
		}

		/// <summary>
		/// The armed fields are only markers: the permanent trCallback and TerminalReadyInternal
		/// are invoked, then disarmed. A handler that throws leaves its marker armed. Returns
		/// whether either fired, which EndTransaction relies on.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		internal bool callTerminalReadyCallback() {
			bool fired = false;
			if (currentTrCallback != null) {
				trCallback();
				currentTrCallback = null;
				fired = true;
			}
			if (currentTerminalReadyInternal != null) {
				TerminalReadyInternal();
				currentTerminalReadyInternal = null;
				fired = true;
			}
			return fired;
		}

		public void SpedReadTrack2() {
			new SpedReadTrack2Background(this, null);
		}

		public void SpedReadTrack2(Language lang) {
			new SpedReadTrack2Background(this, null);
		}

		public void SpedReadTrack2(ReceiptReadyHandler receiptCallback) {
			new SpedReadTrack2Background(this, receiptCallback);
		}

		public void SpedReadTrack2(Language lang, ReceiptReadyHandler receiptCallback) {
			new SpedReadTrack2Background(this, receiptCallback);
		}

		/// <summary>
		/// Code "76" runs the full transaction path with empty strings, so no keyed entry, amount
		/// or ecom is added; any other code goes to the SAF admin helper.
		/// </summary>
		public void SafAdmin(string tcode, string order_id) {
			if (tcode == "76") {
				new TransactionBackground(this, order_id, null, "", "", "", "", TransactionType.Unknown, tcode, "", "", "", "", "", "", null, null, null, null);
			} else {
				new SafAdminBackground(this, tcode, order_id, null);
			}
		}

		public void SafAdmin(string tcode, string order_id, ReceiptReadyHandler receiptCallback) {
			if (tcode == "76") {
				new TransactionBackground(this, order_id, null, "", "", "", "", TransactionType.Unknown, tcode, "", "", "", "", "", "", null, null, null, receiptCallback);
			} else {
				new SafAdminBackground(this, tcode, order_id, receiptCallback);
			}
		}

		/// <summary>
		/// Sets the SAF count from field 2; longer replies also give the last four of field 4, the
		/// amount from the cents in field 6 (1525 gives "15.25"), the auth code in field 7 and the
		/// echo data in field 8 when present.
		/// </summary>
		internal void DoSafAdmin_low(string[] fields, TerminalReceipt termReceipt) {
			if (fields.Length > 2) {
				termReceipt.SafCount = fields[2];
				if(fields.Length > 3) {
					termReceipt.Pan = fields[4].Substring(fields[4].Length-4);
					termReceipt.Amount = Dollarize(int.Parse(fields[6]));
					termReceipt.AuthCode = fields[7];
					if(fields.Length > 8) {
						termReceipt.EchoData = fields[8];
					}
				}
			}
		}

		internal TerminalReceipt DoSafAdmin(string tcode, string order_id, ReceiptReadyHandler receiptCallback) {
			TerminalReceipt termReceipt = new TerminalReceipt();
			termReceipt.TerminalId = TerminalId;
			termReceipt.StoreId = StoreId;
			termReceipt.ApiToken = ApiToken;
			termReceipt.OrderId = order_id;
			termReceipt.Completed = "false";
			termReceipt.TransType = tcode;
			try {
				if (sped == null)
					throw new TerminalException(TerminalException.ErrorCodes.NoSped);
				// The request is the bare code with no other fields.
				string resp = sped.Request(tcode);
				string[] flds = resp.Split(FS);
				DoSafAdmin_low(flds, termReceipt);
				// For "85", a "174" reply sets the count to "000", and the check below still
				// reports it as PospadError.
				if (tcode == "85" && flds[0] == "174")
					termReceipt.SafCount = "000";
				if (flds[0] != "099")
					throw new TerminalException(TerminalException.ErrorCodes.PospadError, flds[0]);
			} catch (Exception e) {
				if (e is SpedNotConnectedException) {
					termReceipt.ErrorCode = TerminalException.ErrorCodes.NoSped;
					termReceipt.ErrorMessage = TerminalException.GetErrorMessage(termReceipt.ErrorCode);
					callReceiptCallback(termReceipt);
					return termReceipt;
				} else
				if (e is TerminalException) {
					termReceipt.ErrorCode = ((TerminalException)e).ErrorCode;
					termReceipt.ErrorMessage = ((TerminalException)e).ErrorMessage;
				} else {
					termReceipt.ErrorCode = TerminalException.ErrorCodes.UnknownError;
					termReceipt.ErrorMessage = e.Message;
				}
			}
			// The callback is set only after the try block, and the ready callbacks are not
			// re-armed here.
			currentReceiptCallback = receiptCallback;
			callReceiptCallback(termReceipt);
			callTerminalReadyCallback();
			return termReceipt;
		}

		public void SpedDisplayApprovedPrompt(Language lang) {
			new SpedDisplayPromptBackground(this, "approved", lang);
		}

		public void SpedDisplayDeclinedPrompt(Language lang) {
			new SpedDisplayPromptBackground(this, "not approved", lang);
		}

		/// <summary>
		/// Rethrows whatever reaches it, though SpedDisplayPrompt below swallows display errors and
		/// does nothing with no pad attached.
		/// </summary>
		internal void DoSpedDisplayPrompt(string msgKey, Language lang) {
			try {
				SpedDisplayPrompt(msgKey, lang);
			} catch (Exception e) {
				throw e;
			}
		}

		private void SpedDisplayPrompt(string msgKey, Language lang) {
			if (sped == null)
				return;
			try {
				sped.Display(msgKey, lang);
			} catch {}
		}

		/// <summary>
		/// Fills the receipt map from a pad reply split on FS. "614" uses the fid fallback values;
		/// other codes set RN, RS and TN by code, add the request snapshot, and read the EMV fields
		/// at positions that differ by device family. Any exception stops filling and keeps the
		/// entries set so far.
		/// </summary>
		internal void FillReceiptMapFromEmvFields(IDictionary receiptMap, string[] fields) {
			try {
				bool ingenico = isIngenicoDevice();
				if (fields[0] == "614") {
					receiptMap["LA"] = fid_U;
					receiptMap["RN"] = TerminalId + fid_h;
					receiptMap["F4"] = GetMaskedPan(fid_q);
					receiptMap["AT"] = fid_D;
					receiptMap["pan_entry"] = panEntry;
					return;
				}

				// RN joins field 11 and field 9.
				receiptMap["RN"] = fields[11] + fields[9];

				if (receiptMap["RS"] == null)
					receiptMap["RS"] = "";
				if (receiptMap["TN"] == null)
					receiptMap["TN"] = "";

				// "607" forces RS "991", and "608" forces RS "990" for a chip reversal or else
				// rebuilds RN from fid h. "616" and "640" take card type and codes from the reply,
				// with host values filling blanks outside reversals.
				if (fields[0] == "607") {
					receiptMap["RS"] = "991";
				} else
				if (fields[0] == "608") {
					if (isChipReversal) {
						receiptMap["RS"] = "990";
					} else
						receiptMap["RN"] = fields[11] + fid_h;
				} else
				if (fields[0] == "616" || fields[0] == "640") {
					receiptMap["CT"] = resCardType;
					receiptMap["IS"] = fields[6];
					receiptMap["RS"] = fields[7];
					if (!isReversal && receiptMap["RS"] == "")
						receiptMap["RS"] = b24ResCode;

					if (!isReversal && receiptMap["IS"] == "")
						receiptMap["IS"] = b24ISOCode;
				}
				if (receiptMap["TN"] == "")
					receiptMap["TN"] = resTxnNumber;
				if (receiptMap["OI"] == null || ((string)receiptMap["OI"]).Trim() == "")
					receiptMap["OI"] = resReceiptId;
				receiptMap["request_tip_amount"] = reqTipAmount;
				receiptMap["request_trans_type"] = reqTransType;
				receiptMap["request_debit_surcharge_amount"] = reqDebitSurchargeAmount;
				receiptMap["request_credit_surcharge_amount"] = reqCreditSurchargeAmount;
				receiptMap["request_cashback_amount"] = reqCashBackAmount;
				receiptMap["AT"] = fields[13];
				receiptMap["LA"] = fields[10];
				receiptMap["F4"] = GetMaskedPan(fields[4]);
				// The EMV keys are blanked first so an index failure further down leaves them
				// empty rather than missing.
				receiptMap["pan_entry"] = "";	// set below, if warranted
				receiptMap["aid"] = "";
				receiptMap["app_label"] = "";
				receiptMap["app_preferred_name"] = "";
				receiptMap["card_plan"] = "";
				receiptMap["arqc"] = "";
				receiptMap["tvr_arqc"] = "";
				receiptMap["tc_acc"] = "";
				receiptMap["tvr_tc_acc"] = "";
				receiptMap["cvm_indicator"] = "";

				if (fields.Length > 5 && fields[5].Length > 4)
					receiptMap["service_code"] = fields[5].Substring(4);
				// Field 2 characters 0 to 5 become the date, with "20" and dashes added, and
				// characters 6 to 11 become the time with colons.
				receiptMap["TD"] = "20" + fields[2].Substring(0,2) + "-" + fields[2].Substring(2,2) + "-" + fields[2].Substring(4,2);
				receiptMap["TI"] = fields[2].Substring(6,2) + ":" + fields[2].Substring(8,2) + ":" + fields[2].Substring(10,2);
				if(fields[3].Trim() != "")
					receiptMap["AM"] = Dollarize(int.Parse(fields[3]));
				receiptMap["pan_entry"] = fields[12];
				// The two layouts place card plan, AID, labels and cryptogram data at different
				// indexes, and the cardholder-verification value is field 15 for one and field 22
				// for the other.
				receiptMap["card_plan"] = ingenico ? fields[17] : fields[14];
				if (!ingenico)
					receiptMap["cvm_indicator"] = fields[15];
				receiptMap["aid"] = ingenico ? fields[14] : fields[17];
				receiptMap["app_label"] = ingenico ? fields[15] : fields[18];
				receiptMap["app_preferred_name"] = ingenico ? fields[16] : fields[19];
				receiptMap["arqc"] = ingenico ? fields[18] : fields[20];
				receiptMap["tvr_arqc"] = ingenico ? fields[19] : fields[21];
				receiptMap["tc_acc"] = ingenico ? fields[20] : fields[22];
				receiptMap["tvr_tc_acc"] = ingenico ? fields[21] : fields[23];
				if (ingenico && fields.Length > 22)
					receiptMap["cvm_indicator"] = fields[22];
				if (fields.Length > 23)
					receiptMap["tsi"] = fields[23];
				if (fields.Length > 25) {
					receiptMap["CT"] = fields[25];
				}
			} catch (Exception) {}
		}

		/// <summary>
		/// Shuttles messages between pad and host until the pad ends the exchange, then assembles a
		/// receipt map from the last host reply, the fid values and the pad's final reply. Sets
		/// isReversal and isEmv as side effects that EndTransaction reads.
		/// </summary>
		private IDictionary SendToHost(string tCode, Transaction txnXml) {
			Receipt res = null;
			IDictionary ret = Receipt.GenReceiptMap();
			string request = txnXml.GetField("spdh");
			txnXml.SetField("is_retry", "false");
			string response = null;
			string postiveResponseToSpedFromHost = null;
			isReversal = false;
			isChipReversal = false;
			Base24SpdhMsg b24Msg = null;
			string messageSubType = null;
			string hostResCode = null;

			// Clears the previous host values; resReceiptId is not reset here and keeps its last
			// value until the next host reply.
			b24ResCode = "";
			b24ISOCode = "";
			resTxnNumber = "";
			resCardType = "";

			// The outer loop repeats until the pad's reply to "99" starts with "099", "307", "051"
			// or "052", or a batch close gets "006" or "007".
			do {
				b24Msg = null;
				// The inner loop sends each pad message to the host and each host reply back to
				// the pad, repeating while the pad's reply starts with the literal text "9.".
				do {
					try {
						b24Msg = new Base24SpdhMsg(request);
						String MT = b24Msg.GetSpdhField("MESSAGE TYPE");
						messageSubType = b24Msg.GetSpdhField("MESSAGE SUBTYPE");
						hostResCode = b24Msg.GetSpdhField("RESPONSE CODE");
						String TRAN_CODE = b24Msg.GetSpdhField("TRANSACTION CODE");
						String TRAN_NO = b24Msg.GetSpdhField("TRANSMISSION NUMBER");
						b24Msg.SetFid("d", merchant_id);
						// Only empty fid values are filled, so the first message that carries each
						// fid decides its value.
						fid_h = (fid_h == null || fid_h == "") ? b24Msg.GetFid("h") : fid_h;
						fid_q = (fid_q == null || fid_q == "") ? b24Msg.GetFid("q") : fid_q;
						fid_U = (fid_U == null || fid_U == "") ? b24Msg.GetFid("U") : fid_U;
						fid_D = (fid_D == null || fid_D == "") ? b24Msg.GetFid("D") : fid_D;
						fid_e = (fid_e == null || fid_e == "") ? b24Msg.GetFid("e") : fid_e;	// PanEntry:  E/C/S/M/?
						request = b24Msg.ToString();
						txnXml.SetField("spdh", request);
						// A reversal subtype is wrapped in the first 75 characters of the last
						// host reply, retyped as "0420", and sent with the transaction number from
						// the previous receipt map.
						if (messageSubType == "R" || messageSubType == "T" || messageSubType == "C" || messageSubType == "I") {
							isReversal = true;
							if (messageSubType == "I")
								isChipReversal = true;
							b24Msg = new Base24SpdhMsg(postiveResponseToSpedFromHost.Substring (0, 75) + request);
							b24Msg.SetMlField("MESSAGE TYPE", "0420");
							b24Msg.SetSpdhField("MESSAGE SUBTYPE", messageSubType);
							txnXml.SetField("spdh", b24Msg.ToString());
							txnXml.SetField("txn_number", (string)ret["TN"]);
						}
						res = HttpsPipe.Send(this, host, store_id, api_token, txnXml);
						ret = HttpsPipe.CreateReceiptMap(res);
						// Takes the merchant id from the host reply's fid "d" for all later
						// requests.
						string merId = new Base24SpdhMsg((string)ret["spdh"]).GetFid("d");
						if (merId != null)
							merchant_id = merId;
						// A "899" response code marks the next send as a resequence carrying the
						// same transaction number; any other code clears the flag.
						if (ret["RS"] != null && (string)ret["RS"] == "899") {
							txnXml.SetField("is_reseq", "true");
							txnXml.SetField("txn_number", (string)ret["TN"]);
						} else {	// reset it for each host transaction
							txnXml.SetField("is_reseq", "false");
						}
					} catch (Exception e) {
						if (res == null)
							res = new Receipt();
						syncTerminalException = null;
						if (e is BadSpdhException) {
							syncTerminalException = new TerminalException(TerminalException.ErrorCodes.BadRequest);
							response = sped.Request("97");
						} else {
							if (e is TerminalException) {
								syncTerminalException = (TerminalException)e;
							}
							response = sped.Request("97");	// POSPAD reset, we want to present the customer with a clean and authoritative message
						}
						ret["SpedResponse"] = response;
						if (!(e is BadSpdhException || e is TerminalException))
							throw new TerminalException(TerminalException.ErrorCodes.UnknownError, e.Message);
						if (e is TerminalException && ((TerminalException)e).ErrorCode == TerminalException.ErrorCodes.CardTypeMismatch) {
							throw new TerminalException(TerminalException.ErrorCodes.CardTypeMismatch, ret);
						}
						if (res.GetComplete() == "true") {
							throw new TerminalException(TerminalException.ErrorCodes.HostError, ret);
						}
						if (e is BadSpdhException) {
							throw new TerminalException(TerminalException.ErrorCodes.BadRequest, ret);
						}
						if (e is TerminalException && ((TerminalException)e).ErrorCode==TerminalException.ErrorCodes.NetworkError) {
							throw new TerminalException(TerminalException.ErrorCodes.NetworkError, ret);
						}
						throw e;
					}
					// Reversals stop after their one host send. Otherwise the first 75 characters
					// are dropped and fid "d" is removed before the host reply goes to the pad.
					postiveResponseToSpedFromHost = (string)ret["spdh"];
					if (isReversal)
						break;
					Base24SpdhMsg resSpdhMsg = new Base24SpdhMsg(postiveResponseToSpedFromHost.Substring(75));
					resSpdhMsg.RemoveFid("d");	// hack to fix merchant_id mismatch error
					b24ResCode = resSpdhMsg.GetSpdhField("RESPONSE CODE");
					b24ISOCode = res.GetISO();
					resTxnNumber = res.GetTxnNumber();
					resReceiptId = res.GetReceiptId();
					resCardType = res.GetCardType();
					response = sped.Request(resSpdhMsg.ToString());
					request = response;
				} while (response.StartsWith("9."));

				if (isReversal)
					break;
				// For a preauth, a pad reply starting "011" keeps everything after its fourth
				// character as completion data.
				if (tCode == "01" && response.StartsWith("011")) {
					ret["EmvCompletionData"] = response.Substring(4);
				}

				response = sped.Request("99");
				bool isRetry = false;
				// A "9." reply becomes the next host request. A retry code first sends "98" and
				// marks the host request as a retry. Because of short-circuiting, a "9." reply
				// never sets isRetry.
				if (response.StartsWith("9.") || (isRetry = isRetryCode(response.Substring(0, 3)))) {
					if (isRetry) {
						response = sped.Request("98");
						txnXml.SetField("is_retry", "true");
					}
					request = response;
				}
				if (tCode == "65" && (response.StartsWith("006") || response.StartsWith("007")))
					break;
			} while (!response.StartsWith("099") && !response.StartsWith("307") && !response.StartsWith("051") && !response.StartsWith("052"));
			// For a reversal the response code is the one read from the pad's message; otherwise
			// it comes from the host receipt.
			ret["SpedResponse"] = response;
			if (isReversal)
				ret["RS"] = hostResCode;
			else
				ret["RS"] = res.GetResponseCode();
			ret["OI"] = res.GetReceiptId();
			ret["AC"] = res.GetAuthCode();
			ret["TN"] = res.GetTxnNumber();
			string cardType = res.GetCardType();
			if (cardType != null)
				cardType = cardType.Trim();
			ret["CT"] = cardType;
			ret["AT"] = fid_D;
			ret["TD"] = res.GetTransDate();
			ret["TI"] = res.GetTransTime();
			ret["RN"] = res.GetReferenceNum();
			ret["IS"] = res.GetISO();
			ret["AM"] = res.GetTransAmount();
			ret["LA"] = fid_U;
			ret["EC"] = fid_e;
			ret["F4"] = GetMaskedPan(fid_q);
			ret["SpedResponse"] = response;
			if (response != null) {
				string[] flds = response.Split(FS);
				if (tCode != "65" && tCode != "90" && flds.Length >= 13) {
					ret["F4"] = GetMaskedPan(flds[4]);
				}
				// The reply counts as EMV if it already was, or if field 12 is "C", "H" or "Q";
				// otherwise field 12 becomes the pan entry and isEmv is cleared, which
				// EndTransaction reads.
				if (tCode != "65" && tCode != "90" && (isEmv || (flds.Length > 12 && (flds[12] == "C" || flds[12] == "H" || flds[12] == "Q")))) {
					isEmv = true;
					if (!isReversal)
						FillReceiptMapFromEmvFields(ret, flds);
				} else {
					if (flds.Length > 12 && tCode != "65" && tCode != "90") {
						if (response.StartsWith("099") || response.StartsWith("052")) {
							ret["F4"] = GetMaskedPan(flds[4]);	// track2 from the response from switch
						}
						ret["pan_entry"] = flds[12];
					}
					isEmv = false;
				}
				// Field 24 holds cash-back in cents, shown as dollars except on preauth, where it
				// is blank.
				if (flds.Length > 24 && flds[24].Trim() != "")
					ret["cashback_amount"] = tCode == "01" ? "" : Dollarize(int.Parse(flds[24]));
				if (flds.Length > 25 && flds[25].Trim() != "") {
					ret["CT"] = flds[25];
				}
			}
			return ret;
		}

		/// <summary>
		/// Pads to at least three digits and inserts a dot before the last two: 5 gives "0.05" and
		/// 1525 gives "15.25".
		/// </summary>
		internal static string Dollarize(int cents) {
			StringBuilder dollar = new StringBuilder(Convert.ToString(cents));
			if (dollar.ToString().Length < 3)
				dollar = new StringBuilder(dollar.ToString().PadLeft(3, '0'));
			dollar.Insert(dollar.Length-2, '.');
			return dollar.ToString();
		}

		/// <summary>
		/// True only for codes "11", "12" and "02".
		/// </summary>
		internal bool RequiresFidC(string tCode) {
			if (tCode == "11" || tCode == "12" || tCode == "02")
				return true;
			return false;
		}

		/// <summary>
		/// Sends "41", the indicator and the entry method. A "099" or "052" reply yields everything
		/// from its ninth character, a "401" reply cancels, and any other reply yields null.
		/// </summary>
		private string DoSpedReadTrack2_low(int indicator, string entryMethod) {
			string track2 = null;
			string resp = sped.Request("41" + FS + "" + indicator + FS + "" + entryMethod);
			if (resp.StartsWith("099") || resp.StartsWith("052")) {
				track2 = resp.Substring(8);
			} else
			if (resp.StartsWith("401")) {
				throw new CancelException("Cancelled");
			}
			return track2;
		}

		/// <summary>
		/// Reads with indicator 2 and entry method "YNY", then appends "?" to the track if it lacks
		/// one; no track gives "".
		/// </summary>
		internal TerminalReceipt DoSpedReadTrack2(ReceiptReadyHandler receiptCallback) {
			currentReceiptCallback = receiptCallback;
			currentTrCallback = trCallback;
			currentTerminalReadyInternal = TerminalReadyInternal;
			string track2 = null;
			TerminalReceipt termReceipt = new TerminalReceipt();
			try {
				if (sped == null)
					throw new TerminalException(TerminalException.ErrorCodes.NoSped);
				track2 = DoSpedReadTrack2_low(2, "YNY");
			} catch (Exception e) {
				if (e is CancelException) {
					termReceipt.ErrorCode = TerminalException.ErrorCodes.Cancelled;
					termReceipt.ErrorMessage = TerminalException.GetErrorMessage(TerminalException.ErrorCodes.Cancelled);
				}
				else
				if (e is SpedNotConnectedException) {
					termReceipt.ErrorCode = TerminalException.ErrorCodes.NoSped;
					termReceipt.ErrorMessage = TerminalException.GetErrorMessage(termReceipt.ErrorCode);
					callReceiptCallback(termReceipt);
					return termReceipt;
				} else
				if (e is TerminalException) {
					termReceipt.ErrorCode = ((TerminalException)e).ErrorCode;
					termReceipt.ErrorMessage = ((TerminalException)e).ErrorMessage;
				} else {
					termReceipt.ErrorCode = TerminalException.ErrorCodes.UnknownError;
					termReceipt.ErrorMessage = e.Message;
				}
			}
			if (track2 != null) {
				termReceipt.track2 = track2 + (track2[track2.Length-1]=='?' ? "" : "?");
			} else {
				termReceipt.track2 = "";
			}
			callReceiptCallback(termReceipt);
			callTerminalReadyCallback();
			return termReceipt;
		}

		internal void DummyReceiptHandler(TerminalReceipt termReceipt) {}

		/// <summary>
		/// Field 4 gives the masked PAN, field 5 the service code after four characters, and field
		/// 12 the pan entry. More than 14 fields sets isEmv and adds the EMV fields, which changes
		/// how EndTransaction fires the ready callbacks.
		/// </summary>
		private IDictionary FillReceiptMapFromSpedResponseFields(string[] fields) {
			ListDictionary receiptMap = new ListDictionary();
			if(fields.Length > 3)
				receiptMap["F4"] = GetMaskedPan(fields[4]);
			if (fields.Length > 5 && fields[5].Length > 4)
				receiptMap["service_code"] = fields[5].Substring(4);
			if (fields.Length >= 13) {
				receiptMap["pan_entry"] = fields[12];
			}
			if (fields.Length > 14) {
				isEmv = true;
				FillReceiptMapFromEmvFields(receiptMap, fields);
			}
			return receiptMap;
		}

		/// <summary>
		/// "add" and "delete" change the list and return null; any other operation returns the
		/// current ranges.
		/// </summary>
		private object binRangeOp(BinRange binRange, BinRanges binRanges, string op) {
			object retobj = null;
			if (op == "add")
				binRanges.add(binRange);
			else
			if (op == "delete")
				binRanges.delete(binRange);
			else
				retobj = binRanges.get();
			return retobj;
		}

		public void AddGiftBinRange(BinRange binRange) {
			binRangeOp (binRange, giftBinRanges, "add");
		}

		public void DeleteGiftBinRange(BinRange binRange) {
			binRangeOp (binRange, giftBinRanges, "delete");
		}

		public BinRange []GetGiftBinRanges() {
			return (BinRange[])binRangeOp (null, giftBinRanges, "get");
		}
		/// <summary>
		/// Created in init and bound to this Terminal.
		/// </summary>
		BinRanges giftBinRanges;
		/// <summary>
		/// Runs bin range commands on the owning Terminal's pad, using its private fields and
		/// callbacks.
		/// </summary>
		internal class BinRanges {
			const char FS = (char)28;
			private Terminal terminal;
			public BinRanges(Terminal terminal) {
				this.terminal = terminal;
			}

			/// <summary>
			/// The NoSped check is outside the try, so that path fires no ready callback. Only a
			/// reply starting with "099" counts as success here. The finally block arms and fires
			/// the ready callbacks after every command.
			/// </summary>
			private object op(BinRange binRange, string op) {
				object retobj = null;
				if (terminal.sped == null)
					throw new TerminalException(TerminalException.ErrorCodes.NoSped);
				string resp = null;
				try {
					terminal.SpedPowerUpEventInternal(this, new EventArgs());
					if (op != "get") {
			  	  // Both prefixes are padded to 11 digits with zeros, so "4111" is sent as
			  	  // "41110000000".
			  	  if ((resp = terminal.sped.Request("77" + FS + op + FS + binRange.LowPrefix.PadRight(11,'0') + FS + binRange.HighPrefix.PadRight(11,'0'))).StartsWith("099")) {}
			  	  else
							throw new TerminalException(TerminalException.ErrorCodes.PospadError, resp);
					} else {
			  		if (!(resp = terminal.sped.Request("78")).StartsWith("099"))
							throw new TerminalException(TerminalException.ErrorCodes.PospadError, resp);
						else {
							// Field 2 holds the range count and the ranges follow as low and high
							// pairs from field 3: a count of 2 reads fields 3 and 4, then 5 and 6.
							string[] binFields = resp.Split(FS);
							int num_bins = int.Parse(binFields[2]);
							int num_nibbles = num_bins * 2;
							BinRange [] res = new BinRange[num_bins];
							retobj = res;
							for (int i=0; i<num_nibbles; i=i+2) {
								BinRange tmp = new BinRange(binFields[i+3], binFields[i+4]);
								res[i/2] = tmp;
							}
						}
					}
				} finally {
					terminal.currentTrCallback = terminal.trCallback;
					terminal.currentTerminalReadyInternal = terminal.TerminalReadyInternal;
					terminal.callTerminalReadyCallback();
				}
				return retobj;
			}

			/// <summary>
			/// Sends the "A" operation through the "77" command.
			/// </summary>
			public void add(BinRange binRange) {
				op (binRange, "A");
			}

			/// <summary>
			/// Sends the "D" operation through the "77" command.
			/// </summary>
			public void delete(BinRange binRange) {
				op (binRange, "D");
			}

			public object get() {
				return op (null, "get");
			}
		}

	}
}
