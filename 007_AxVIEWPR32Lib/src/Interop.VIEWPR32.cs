/*
 * Relays callbacks from the COM event interface VIEWPR32Lib._DViewProEvents to the owning
 * AxViewPro wrapper. Each interface method packs its arguments into a matching event-argument
 * object, or a plain EventArgs when it has none. It then passes that object to the parent's
 * corresponding Raise method, with the parent itself as sender. The multicaster keeps no state
 * beyond the parent reference, so every callback depends on the reference given at construction.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AxVIEWPR32Lib
{
    /// <summary>
    /// ClassInterfaceType.None stops a class interface being generated for COM, so COM sees this
    /// object only through the event interface it implements.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxViewProEventMulticaster : VIEWPR32Lib._DViewProEvents
    {
        /// <summary>
        /// Wrapper that receives every relayed event; assigned only in the constructor and not
        /// changed afterwards.
        /// </summary>
        private AxViewPro parent;
        /// <summary>
        /// Stores the given wrapper as is, with no check, so each later callback forwards to
        /// exactly this instance.
        /// </summary>
        public AxViewProEventMulticaster(AxViewPro parent) {
            this.parent = parent;
        }
        /// <summary>
        /// Passes the parent, not this multicaster, as sender, so handlers see the control they
        /// subscribed on rather than the relay object.
        /// </summary>
        public virtual void Error(short number, string description) {
            _DViewProEvents_ErrorEvent e = new _DViewProEvents_ErrorEvent(number, description);
            parent.RaiseOnError(parent, e);
        }
        /// <summary>
        /// Methods are virtual, so a subclass can override one to inspect or suppress a callback
        /// before it reaches the parent.
        /// </summary>
        public virtual void NewParagraphLine(short lineNum, string lineText) {
            _DViewProEvents_NewParagraphLineEvent e = new _DViewProEvents_NewParagraphLineEvent(lineNum, lineText);
            parent.RaiseOnNewParagraphLine(parent, e);
        }
        public virtual void NewTableCellAfter(short row, short col, string cellText) {
            _DViewProEvents_NewTableCellAfterEvent e = new _DViewProEvents_NewTableCellAfterEvent(row, col, cellText);
            parent.RaiseOnNewTableCellAfter(parent, e);
        }
        /// <summary>
        /// NewTableCell and NewTableCellAfter share a parameter list but build different event
        /// types and call different Raise methods, so each keeps its own route.
        /// </summary>
        public virtual void NewTableCell(short row, short col, string cellText) {
            _DViewProEvents_NewTableCellEvent e = new _DViewProEvents_NewTableCellEvent(row, col, cellText);
            parent.RaiseOnNewTableCell(parent, e);
        }
        public virtual void NewPolyPoint(short pointNum, int x, int y) {
            _DViewProEvents_NewPolyPointEvent e = new _DViewProEvents_NewPolyPointEvent(pointNum, x, y);
            parent.RaiseOnNewPolyPoint(parent, e);
        }
        /// <summary>
        /// Callbacks with no arguments pass a fresh EventArgs, keeping every parent Raise call in
        /// the same sender-plus-arguments shape.
        /// </summary>
        public virtual void NewPrintJob() {
            EventArgs e = new EventArgs();
            parent.RaiseOnNewPrintJob(parent, e);
        }
        public virtual void NewPrintJobAfter() {
            EventArgs e = new EventArgs();
            parent.RaiseOnNewPrintJobAfter(parent, e);
        }
        public virtual void NewPrintPage(short pageNum) {
            _DViewProEvents_NewPrintPageEvent e = new _DViewProEvents_NewPrintPageEvent(pageNum);
            parent.RaiseOnNewPrintPage(parent, e);
        }
        public virtual void NewPrintPageAfter(short pageNum) {
            _DViewProEvents_NewPrintPageAfterEvent e = new _DViewProEvents_NewPrintPageAfterEvent(pageNum);
            parent.RaiseOnNewPrintPageAfter(parent, e);
        }
        public virtual void MouseEvent(short eventType, short flag, int x, int y) {
            _DViewProEvents_MouseEventEvent e = new _DViewProEvents_MouseEventEvent(eventType, flag, x, y);
            parent.RaiseOnMouseEvent(parent, e);
        }
        public virtual void NewPageBefore(short pageNum) {
            _DViewProEvents_NewPageBeforeEvent e = new _DViewProEvents_NewPageBeforeEvent(pageNum);
            parent.RaiseOnNewPageBefore(parent, e);
        }
        public virtual void NewPageAfter(short pageNum) {
            _DViewProEvents_NewPageAfterEvent e = new _DViewProEvents_NewPageAfterEvent(pageNum);
            parent.RaiseOnNewPageAfter(parent, e);
        }
        /// <summary>
        /// All six values go into the event object unchanged and in the order received; nothing is
        /// converted or validated here.
        /// </summary>
        public virtual void NewLineRTF(short lineNum, string lineText, int lineWidth, int lineHeight, int y, short pageNumRTF) {
            _DViewProEvents_NewLineRTFEvent e = new _DViewProEvents_NewLineRTFEvent(lineNum, lineText, lineWidth, lineHeight, y, pageNumRTF);
            parent.RaiseOnNewLineRTF(parent, e);
        }
        public virtual void NewTableCellRTF(short row, short col, string cellText, int cellX, int cellY, int cellWidth, int cellHeight, short pageNumRTF) {
            _DViewProEvents_NewTableCellRTFEvent e = new _DViewProEvents_NewTableCellRTFEvent(row, col, cellText, cellX, cellY, cellWidth, cellHeight, pageNumRTF);
            parent.RaiseOnNewTableCellRTF(parent, e);
        }
        public virtual void ScriptMessage(int msgID, string msg) {
            _DViewProEvents_ScriptMessageEvent e = new _DViewProEvents_ScriptMessageEvent(msgID, msg);
            parent.RaiseOnScriptMessage(parent, e);
        }
        public virtual void ObjectPositionAfter(string name, int x, int y, int w, int h) {
            _DViewProEvents_ObjectPositionAfterEvent e = new _DViewProEvents_ObjectPositionAfterEvent(name, x, y, w, h);
            parent.RaiseOnObjectPositionAfter(parent, e);
        }
        public virtual void PrintAbort() {
            EventArgs e = new EventArgs();
            parent.RaiseOnPrintAbort(parent, e);
        }
        public virtual void PrintDialogAfter(string device, string info) {
            _DViewProEvents_PrintDialogAfterEvent e = new _DViewProEvents_PrintDialogAfterEvent(device, info);
            parent.RaiseOnPrintDialogAfter(parent, e);
        }
        /// <summary>
        /// NewObject and NewObjectAfter take identical parameters but map to distinct event types
        /// and Raise methods, so swapping them would misroute the callback.
        /// </summary>
        public virtual void NewObject(string name, short objectType, int x, int y, int w, int h, string data, string fmt) {
            _DViewProEvents_NewObjectEvent e = new _DViewProEvents_NewObjectEvent(name, objectType, x, y, w, h, data, fmt);
            parent.RaiseOnNewObject(parent, e);
        }
        public virtual void NewObjectAfter(string name, short objectType, int x, int y, int w, int h, string data, string fmt) {
            _DViewProEvents_NewObjectAfterEvent e = new _DViewProEvents_NewObjectAfterEvent(name, objectType, x, y, w, h, data, fmt);
            parent.RaiseOnNewObjectAfter(parent, e);
        }
        public virtual void UpdateDocument() {
            EventArgs e = new EventArgs();
            parent.RaiseOnUpdateDocument(parent, e);
        }
        public virtual void DragAndDropMouseUp(short flag, int x, int y) {
            _DViewProEvents_DragAndDropMouseUpEvent e = new _DViewProEvents_DragAndDropMouseUpEvent(flag, x, y);
            parent.RaiseOnDragAndDropMouseUp(parent, e);
        }
        public virtual void NewFont(string fontName) {
            _DViewProEvents_NewFontEvent e = new _DViewProEvents_NewFontEvent(fontName);
            parent.RaiseOnNewFont(parent, e);
        }
        public virtual void ScrollChange() {
            EventArgs e = new EventArgs();
            parent.RaiseOnScrollChange(parent, e);
        }
        /// <summary>
        /// The eight integers are copied straight into the event object in their received order,
        /// with no checks on the values.
        /// </summary>
        public virtual void MouseSelect(int x1, int y1, int w1, int h1, int x2, int y2, int w2, int h2) {
            _DViewProEvents_MouseSelectEvent e = new _DViewProEvents_MouseSelectEvent(x1, y1, w1, h1, x2, y2, w2, h2);
            parent.RaiseOnMouseSelect(parent, e);
        }
        /// <summary>
        /// Each short parameter is forwarded as a short; any interpretation of the values is left
        /// to the event handlers.
        /// </summary>
        public virtual void KeyEvent(short eventType, short keyChar, short flag, short repeatCount) {
            _DViewProEvents_KeyEventEvent e = new _DViewProEvents_KeyEventEvent(eventType, keyChar, flag, repeatCount);
            parent.RaiseOnKeyEvent(parent, e);
        }
    }
}
