// Stand-in for the terminal SDK that Evtedor.Terminal belongs to (outside code, not in the project):
// the delegates, enums, exceptions and small types Terminal.cs uses. Compiled into the Evtedor assembly.
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Evtedor {
	public delegate void SpedDisplayEventHandler(object sender, SpedDisplayEventArgs e);
	public delegate void SpedDisplayHandler(string display);
	public delegate void SpedPowerUpEventHandler(object sender, EventArgs e);
	public delegate void SpedPowerUpHandler();
	public delegate void ReceiptReadyHandler(TerminalReceipt receipt);
	public delegate void TerminalReadyEventHandler(object sender, EventArgs e);
	public delegate void TerminalReadyHandler();
	public delegate void TSSpedRequestHandler(string request);
	internal delegate void PinpadLogHandler(string str);

	public class SpedDisplayEventArgs : EventArgs {
		private string display;
		public SpedDisplayEventArgs(string display) { this.display = display; }
		public string Display { get { return display; } }
	}

	public interface ITerminal {
		void Initialize();
		void Close();
		void Cancel();
	}

	public enum Language { English, French, Spanish }
	// The pad takes the tip mode as a number: 1 is "no tip", TipType + 2 the others.
	public enum TipType { Choice = 0, Percentage = 1 }
	public enum TransactionType { Unknown }
	public enum TransCode { Unknown, Purchase, Preauth, Completion, ForcePost, Refund, Correction, BatchClose, Initialization, SafAdmin }

	public class BinRange {
		private string lowPrefix, highPrefix;
		public BinRange(string lowPrefix, string highPrefix) { this.lowPrefix = lowPrefix; this.highPrefix = highPrefix; }
		public string LowPrefix { get { return lowPrefix; } }
		public string HighPrefix { get { return highPrefix; } }
	}

	public class TerminalException : Exception {
		public enum ErrorCodes { NoError = 0, NoSped, Cancelled, PospadError, BadRequest, NetworkError, HostError, CardTypeMismatch, UnknownError }
		private ErrorCodes errorCode;
		private string errorMessage;
		private IDictionary receiptMap;

		public TerminalException(ErrorCodes code) : this(code, GetErrorMessage(code)) { }
		public TerminalException(ErrorCodes code, string detail) : base(detail) {
			errorCode = code;
			errorMessage = code == ErrorCodes.PospadError ? GetErrorMessage(code) + " (" + detail + ")" : detail;
		}
		public TerminalException(ErrorCodes code, IDictionary receiptMap) : this(code) { this.receiptMap = receiptMap; }

		public ErrorCodes ErrorCode { get { return errorCode; } }
		public string ErrorMessage { get { return errorMessage; } }
		public IDictionary ReceiptMap { get { return receiptMap; } }

		public static string GetErrorMessage(ErrorCodes code) {
			switch (code) {
				case ErrorCodes.NoError: return "No error";
				case ErrorCodes.NoSped: return "Pin pad not connected";
				case ErrorCodes.Cancelled: return "Transaction cancelled";
				case ErrorCodes.PospadError: return "Pin pad error";
				case ErrorCodes.BadRequest: return "Bad request";
				case ErrorCodes.NetworkError: return "Network error";
				case ErrorCodes.HostError: return "Host error";
				case ErrorCodes.CardTypeMismatch: return "Card type mismatch";
				default: return "Unknown error";
			}
		}
	}

	public class CancelException : Exception {
		public CancelException(string message) : base(message) { }
	}

	public class SpedNotConnectedException : Exception {
		public SpedNotConnectedException(string message) : base(message) { }
	}

	public class BadSpdhException : Exception {
		public BadSpdhException(string message) : base(message) { }
	}
}
