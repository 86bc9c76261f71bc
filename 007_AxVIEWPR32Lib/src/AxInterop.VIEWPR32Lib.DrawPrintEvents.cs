#pragma warning disable 1591

namespace AxVIEWPR32Lib {
    public partial class AxViewPro : System.Windows.Forms.AxHost {
        /// <summary>
        /// ocx is null before AxHost has attached the control's interfaces, or after
        /// AttachInterfaces failed to set it. In that case this throws
        /// InvalidActiveXStateException, naming EndDoc and MethodInvoke. Otherwise it returns the
        /// control's short result as is. Nothing here checks what that value means, so callers must
        /// read it themselves.
        /// </summary>
        public virtual short EndDoc() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EndDoc", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            short returnValue = this.ocx.EndDoc();
            return returnValue;
        }
        
        /// <summary>
        /// Same guard-then-forward pattern as EndDoc. This method stores no page number or count,
        /// so any page state lives in the control and is changed only by the interop call.
        /// </summary>
        public virtual short NewPage() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NewPage", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            short returnValue = this.ocx.NewPage();
            return returnValue;
        }
        
        /// <summary>
        /// No coordinates are passed, so the position used for the pixel is decided inside the
        /// control rather than by any value given here.
        /// </summary>
        public virtual short DrawPixel() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DrawPixel", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            short returnValue = this.ocx.DrawPixel();
            return returnValue;
        }
        
        /// <summary>
        /// Only one x, y pair is passed, unlike DrawLine2 which passes four values. Any other point
        /// the drawing uses therefore comes from state inside the control.
        /// </summary>
        public virtual short DrawLine(int x, int y) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DrawLine", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            short returnValue = this.ocx.DrawLine(x, y);
            return returnValue;
        }
        
        /// <summary>
        /// All four ints reach the control unchanged and in order. For example, DrawLine2(10, 20,
        /// 110, 20) is sent as 10, 20, 110, 20. No ordering, clipping or range check happens here,
        /// so x2 below x1 is forwarded as given.
        /// </summary>
        public virtual short DrawLine2(int x1, int y1, int x2, int y2) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DrawLine2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            short returnValue = this.ocx.DrawLine2(x1, y1, x2, y2);
            return returnValue;
        }
        
        /// <summary>
        /// Takes one x, y pair, while DrawRectangle2 takes x, y, w and h. The two are separate
        /// interop calls, not one calling the other.
        /// </summary>
        public virtual short DrawRectangle(int x, int y) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DrawRectangle", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            short returnValue = this.ocx.DrawRectangle(x, y);
            return returnValue;
        }
        
        /// <summary>
        /// Like DrawRectangle, only one x, y pair is passed. DrawEllipse2 is the four-value form.
        /// </summary>
        public virtual short DrawEllipse(int x, int y) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DrawEllipse", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            short returnValue = this.ocx.DrawEllipse(x, y);
            return returnValue;
        }
        
        /// <summary>
        /// The parameters are named x2 to y3 but are forwarded positionally as the control's four
        /// arguments. Renaming them here changes nothing the control receives.
        /// </summary>
        public virtual short DrawRoundRect(int x2, int y2, int x3, int y3) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DrawRoundRect", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            short returnValue = this.ocx.DrawRoundRect(x2, y2, x3, y3);
            return returnValue;
        }
        
        /// <summary>
        /// DrawArc, DrawChord and DrawPie share the same six-int signature and differ only in which
        /// interop call they make. Mixing one up with another still compiles, so check the method
        /// name when editing callers.
        /// </summary>
        public virtual short DrawArc(int x2, int y2, int x3, int y3, int x4, int y4) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DrawArc", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            short returnValue = this.ocx.DrawArc(x2, y2, x3, y3, x4, y4);
            return returnValue;
        }
        
        /// <summary>
        /// Same six ints as DrawArc, passed in the same order to the control's DrawChord.
        /// </summary>
        public virtual short DrawChord(int x2, int y2, int x3, int y3, int x4, int y4) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DrawChord", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            short returnValue = this.ocx.DrawChord(x2, y2, x3, y3, x4, y4);
            return returnValue;
        }
        
        /// <summary>
        /// Same six ints as DrawArc and DrawChord, passed unchanged to the control's DrawPie.
        /// </summary>
        public virtual short DrawPie(int x2, int y2, int x3, int y3, int x4, int y4) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DrawPie", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            short returnValue = this.ocx.DrawPie(x2, y2, x3, y3, x4, y4);
            return returnValue;
        }
        
        /// <summary>
        /// radius is not checked here, so zero or a negative value is forwarded as given.
        /// DrawCircle2 is the form that also takes a centre.
        /// </summary>
        public virtual short DrawCircle(int radius) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DrawCircle", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            short returnValue = this.ocx.DrawCircle(radius);
            return returnValue;
        }
        
        /// <summary>
        /// text goes to the control as given, including null or an empty string. The x and y values
        /// are not adjusted.
        /// </summary>
        public virtual short DrawText(int x, int y, string text) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DrawText", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            short returnValue = this.ocx.DrawText(x, y, text);
            return returnValue;
        }
        
        /// <summary>
        /// filename is passed without any existence or format check, so a missing file only shows
        /// up through the short result or an exception from the interop call. x, y, w and h are
        /// forwarded unchanged.
        /// </summary>
        public virtual short DrawPicture(string filename, int x, int y, int w, int h) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DrawPicture", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            short returnValue = this.ocx.DrawPicture(filename, x, y, w, h);
            return returnValue;
        }
        
        /// <summary>
        /// startPage and endPage are shorts, so pages above 32767 cannot be named. No check that
        /// startPage is at most endPage is made here: PrintPages(5, 2) reaches the control as 5, 2.
        /// </summary>
        public virtual short PrintPages(short startPage, short endPage) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PrintPages", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            short returnValue = this.ocx.PrintPages(startPage, endPage);
            return returnValue;
        }
        
        /// <summary>
        /// Returns nothing, so the caller gets no status back. GetScrollPosition reads the value
        /// for the same bar code.
        /// </summary>
        public virtual void SetScrollPosition(short bar, short pos) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetScrollPosition", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetScrollPosition(bar, pos);
        }
        
        /// <summary>
        /// bar is forwarded as given. The wrapper does not restrict it to any set of values.
        /// </summary>
        public virtual short GetScrollPosition(short bar) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetScrollPosition", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            short returnValue = this.ocx.GetScrollPosition(bar);
            return returnValue;
        }
        
        /// <summary>
        /// Returns a bool, while most calls in this class return a short. Callers test true or
        /// false here, but a short from LoadDocument.
        /// </summary>
        public virtual bool SaveDocument(string filePath) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SaveDocument", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.SaveDocument(filePath);
            return returnValue;
        }
        
        /// <summary>
        /// Returns the control's short code unchanged, unlike SaveDocument's bool. filePath is not
        /// checked for null or existence before the call.
        /// </summary>
        public virtual short LoadDocument(string filePath) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LoadDocument", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            short returnValue = this.ocx.LoadDocument(filePath);
            return returnValue;
        }
        
        /// <summary>
        /// page is a short, capping the page that can be named at 32767. Both arguments pass
        /// through unchanged.
        /// </summary>
        public virtual short ExportPage(string filePath, short page) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ExportPage", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            short returnValue = this.ocx.ExportPage(filePath, page);
            return returnValue;
        }
        
        /// <summary>
        /// filePath is forwarded as given. Whatever the control does with the imported page, this
        /// wrapper adds no step.
        /// </summary>
        public virtual short ImportPage(string filePath) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ImportPage", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            short returnValue = this.ocx.ImportPage(filePath);
            return returnValue;
        }
        
        /// <summary>
        /// Passes the centre and radius explicitly, unlike DrawCircle, which passes only a radius.
        /// </summary>
        public virtual short DrawCircle2(int x, int y, int radius) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DrawCircle2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            short returnValue = this.ocx.DrawCircle2(x, y, radius);
            return returnValue;
        }
        
        /// <summary>
        /// Passes x, y, w and h in that order. For example, DrawEllipse2(0, 0, 100, 50) reaches the
        /// control as 0, 0, 100, 50.
        /// </summary>
        public virtual short DrawEllipse2(int x, int y, int w, int h) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DrawEllipse2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            short returnValue = this.ocx.DrawEllipse2(x, y, w, h);
            return returnValue;
        }
        
        /// <summary>
        /// Same four-value x, y, w, h layout as DrawEllipse2, sent to the control's DrawRectangle2.
        /// </summary>
        public virtual short DrawRectangle2(int x, int y, int w, int h) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DrawRectangle2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            short returnValue = this.ocx.DrawRectangle2(x, y, w, h);
            return returnValue;
        }
        
        /// <summary>
        /// Six ints go through in order. The last two, w2 and h2, follow the x, y, w, h group, and
        /// none is range-checked here.
        /// </summary>
        public virtual short DrawRoundRect2(int x, int y, int w, int h, int w2, int h2) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DrawRoundRect2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            short returnValue = this.ocx.DrawRoundRect2(x, y, w, h, w2, h2);
            return returnValue;
        }
        
        /// <summary>
        /// Makes the interop call directly, with no local print-job state to clear. The short
        /// result is the only feedback.
        /// </summary>
        public virtual short KillPrintJob() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("KillPrintJob", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            short returnValue = this.ocx.KillPrintJob();
            return returnValue;
        }
        
        /// <summary>
        /// Void, so a bad filename produces no return code here. Only an exception from the interop
        /// call would reach the caller.
        /// </summary>
        public virtual void SetPalettePicture(string filename) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetPalettePicture", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetPalettePicture(filename);
        }
        
        /// <summary>
        /// w, h and colorBits are shorts, so each is capped at 32767. With a void return, this
        /// wrapper passes back no outcome beyond any exception thrown by the interop call.
        /// </summary>
        public virtual void ConvertWmfToBmp(string inputFile, string outputFile, short w, short h, short colorBits) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ConvertWmfToBmp", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ConvertWmfToBmp(inputFile, outputFile, w, h, colorBits);
        }
        
        /// <summary>
        /// fontName is forwarded as given, and nothing here confirms the font exists.
        /// </summary>
        public virtual void SetCustomFontName(string fontName) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetCustomFontName", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetCustomFontName(fontName);
        }
        
        /// <summary>
        /// x and y are value parameters and the method returns nothing, so this wrapper hands no
        /// converted point back to its caller.
        /// </summary>
        public virtual void PageToClient(int x, int y) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PageToClient", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.PageToClient(x, y);
        }
        
        /// <summary>
        /// Mirrors PageToClient: two ints are passed by value and nothing is returned through this
        /// wrapper.
        /// </summary>
        public virtual void ClientToPage(int x, int y) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ClientToPage", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ClientToPage(x, y);
        }
        
        /// <summary>
        /// page is forwarded as given. This wrapper does not record that an overlay was started, so
        /// any pairing with EndOverlay is kept by the control.
        /// </summary>
        public virtual short StartOverlay(short page) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StartOverlay", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            short returnValue = this.ocx.StartOverlay(page);
            return returnValue;
        }
        
        /// <summary>
        /// Carries no state from StartOverlay. It only makes the interop call and returns its short
        /// result.
        /// </summary>
        public virtual short EndOverlay() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EndOverlay", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            short returnValue = this.ocx.EndOverlay();
            return returnValue;
        }
        
        /// <summary>
        /// flag is passed through unchanged. Its allowed values are decided by the control, not
        /// checked here.
        /// </summary>
        public virtual short CaptureScreen(short flag) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CaptureScreen", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            short returnValue = this.ocx.CaptureScreen(flag);
            return returnValue;
        }
        
        /// <summary>
        /// Returns a short from the control for the given file. filename is not checked here.
        /// </summary>
        public virtual short GetBitmapSize(string filename) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetBitmapSize", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            short returnValue = this.ocx.GetBitmapSize(filename);
            return returnValue;
        }
        
        /// <summary>
        /// Takes no arguments. Any clipboard access happens inside the control.
        /// </summary>
        public virtual short GetClipboardBitmapSize() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetClipboardBitmapSize", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            short returnValue = this.ocx.GetClipboardBitmapSize();
            return returnValue;
        }
        
        /// <summary>
        /// The window handle is taken as an int rather than an IntPtr, so callers convert a handle
        /// before passing it. The value is then forwarded unchanged.
        /// </summary>
        public virtual short GetFormSize(int hWnd) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetFormSize", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            short returnValue = this.ocx.GetFormSize(hWnd);
            return returnValue;
        }
        
        /// <summary>
        /// Same int window-handle parameter as GetFormSize, forwarded to the control's PrintForm.
        /// </summary>
        public virtual short PrintForm(int hWnd) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PrintForm", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            short returnValue = this.ocx.PrintForm(hWnd);
            return returnValue;
        }
        
        /// <summary>
        /// No arguments and no local state. The result is the control's short code.
        /// </summary>
        public virtual short PrintClipboard() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PrintClipboard", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            short returnValue = this.ocx.PrintClipboard();
            return returnValue;
        }
        
        /// <summary>
        /// unit is forwarded as given. Its meaning and valid range are set by the control.
        /// </summary>
        public virtual short SetCustomUnit(short unit) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetCustomUnit", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            short returnValue = this.ocx.SetCustomUnit(unit);
            return returnValue;
        }
        
        /// <summary>
        /// The only method in this class that returns an int. It is passed straight back from the
        /// interop call.
        /// </summary>
        public virtual int GetMetaFileInfo(string filename) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetMetaFileInfo", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnValue = this.ocx.GetMetaFileInfo(filename);
            return returnValue;
        }
        
        /// <summary>
        /// dPI is a short and is not range-checked here, so zero or negative values reach the
        /// control.
        /// </summary>
        public virtual short SetWmfRenderDPI(short dPI) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetWmfRenderDPI", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            short returnValue = this.ocx.SetWmfRenderDPI(dPI);
            return returnValue;
        }
        
        /// <summary>
        /// Pairs with GetPrinter. The count returned here sets how many printer indexes a caller
        /// can try.
        /// </summary>
        public virtual short GetPrinterCount() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetPrinterCount", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            short returnValue = this.ocx.GetPrinterCount();
            return returnValue;
        }
        
        /// <summary>
        /// index is not range-checked against GetPrinterCount here, so whatever the control does
        /// with an out-of-range index decides the result.
        /// </summary>
        public virtual string GetPrinter(short index) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetPrinter", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = this.ocx.GetPrinter(index);
            return returnValue;
        }
        
        /// <summary>
        /// Returns a bool rather than a short code. deviceName is forwarded as given, for example a
        /// name read from GetPrinter.
        /// </summary>
        public virtual bool SetPrinter(string deviceName) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetPrinter", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.SetPrinter(deviceName);
            return returnValue;
        }
        
        /// <summary>
        /// dataString goes to the control unchanged, including null or empty.
        /// </summary>
        public virtual short LPrint(string dataString) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LPrint", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            short returnValue = this.ocx.LPrint(dataString);
            return returnValue;
        }
        
        /// <summary>
        /// path is forwarded as given. Messages from the loaded script can arrive through
        /// RaiseOnScriptMessage when a handler is set.
        /// </summary>
        public virtual short LoadScript(string path) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LoadScript", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            short returnValue = this.ocx.LoadScript(path);
            return returnValue;
        }
        
        /// <summary>
        /// page is a short passed unchanged, with no check against any page count.
        /// </summary>
        public virtual short ShowPage(short page) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ShowPage", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            short returnValue = this.ocx.ShowPage(page);
            return returnValue;
        }
        
        /// <summary>
        /// hide is a short, not a bool, and is forwarded unchanged along with bar.
        /// </summary>
        public virtual void HideScrollBar(short bar, short hide) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("HideScrollBar", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.HideScrollBar(bar, hide);
        }
        
        /// <summary>
        /// Both shorts pass through in order. The method is void, so there is no status to read
        /// back.
        /// </summary>
        public virtual void SetPagePosition(short orient, short pos) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetPagePosition", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetPagePosition(orient, pos);
        }
        
        /// <summary>
        /// Same signature as PrintPages but a separate interop call. The same short page limits
        /// apply, and startPage and endPage are not ordered here.
        /// </summary>
        public virtual short PrintPages2(short startPage, short endPage) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PrintPages2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            short returnValue = this.ocx.PrintPages2(startPage, endPage);
            return returnValue;
        }
        
        /// <summary>
        /// name is forwarded as given. This wrapper keeps no copy.
        /// </summary>
        public virtual void SetDocName(string name) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetDocName", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetDocName(name);
        }
        
        /// <summary>
        /// The three strings are passed in order as caption, message and cancel caption, each as
        /// given.
        /// </summary>
        public virtual void SetAbortText(string dlgCaption, string message, string cancelCaption) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetAbortText", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetAbortText(dlgCaption, message, cancelCaption);
        }
        
        /// <summary>
        /// AxHost calls this to hook up control events. It reads ocx, so it depends on
        /// AttachInterfaces having set it first. Any exception is caught and dropped, which leaves
        /// no event connection and no error for the caller.
        /// </summary>
        protected override void CreateSink() {
            try {
                // The multicaster is built with this host passed to its constructor.
                this.eventMulticaster = new AxViewProEventMulticaster(this);
                // Connects the multicaster to the control's _DViewProEvents connection point. The
                // cookie is stored so that DetachSink can disconnect exactly this connection.
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(VIEWPR32Lib._DViewProEvents));
            }
            catch (System.Exception) {
            }
        }
        
        /// <summary>
        /// Undoes CreateSink by disconnecting the stored cookie. Any failure is caught and dropped,
        /// including a null cookie left by a failed CreateSink.
        /// </summary>
        protected override void DetachSink() {
            try {
                this.cookie.Disconnect();
            }
            catch (System.Exception) {
            }
        }
        
        /// <summary>
        /// AxHost calls this once the underlying control exists. Every public method above guards
        /// on the ocx set here.
        /// </summary>
        protected override void AttachInterfaces() {
            try {
                // The cast fixes ocx to the _DViewPro interface. If GetOcx or the cast throws, the
                // assignment never runs and ocx keeps its earlier value.
                this.ocx = ((VIEWPR32Lib._DViewPro)(this.GetOcx()));
            }
            catch (System.Exception) {
            }
        }
        
        /// <summary>
        /// Invokes b with sender and e only when b is non-null. With nothing set, the call has no
        /// effect and e is discarded.
        /// </summary>
        internal void RaiseOnError(object sender, _DViewProEvents_ErrorEvent e) {
            if ((this.b != null)) {
                this.b(sender, e);
            }
        }
        
        /// <summary>
        /// Invokes c only when it is non-null, passing sender and e through unchanged.
        /// </summary>
        internal void RaiseOnNewParagraphLine(object sender, _DViewProEvents_NewParagraphLineEvent e) {
            if ((this.c != null)) {
                this.c(sender, e);
            }
        }
        
        /// <summary>
        /// Uses its own field, d, separate from the one used by RaiseOnNewTableCell, so each raise
        /// method reaches only its own delegate.
        /// </summary>
        internal void RaiseOnNewTableCellAfter(object sender, _DViewProEvents_NewTableCellAfterEvent e) {
            if ((this.d != null)) {
                this.d(sender, e);
            }
        }
        
        /// <summary>
        /// Invokes f only when it is non-null. The argument type differs from the After variant
        /// even though both carry row, col and cellText.
        /// </summary>
        internal void RaiseOnNewTableCell(object sender, _DViewProEvents_NewTableCellEvent e) {
            if ((this.f != null)) {
                this.f(sender, e);
            }
        }
        
        /// <summary>
        /// Invokes g only when it is non-null, with sender and e unchanged.
        /// </summary>
        internal void RaiseOnNewPolyPoint(object sender, _DViewProEvents_NewPolyPointEvent e) {
            if ((this.g != null)) {
                this.g(sender, e);
            }
        }
        
        /// <summary>
        /// Takes a plain System.EventArgs, so no values travel with it. It invokes i only when i is
        /// non-null.
        /// </summary>
        internal void RaiseOnNewPrintJob(object sender, System.EventArgs e) {
            if ((this.i != null)) {
                this.i(sender, e);
            }
        }
        
        /// <summary>
        /// Like RaiseOnNewPrintJob, it carries only EventArgs and invokes j when j is non-null.
        /// </summary>
        internal void RaiseOnNewPrintJobAfter(object sender, System.EventArgs e) {
            if ((this.j != null)) {
                this.j(sender, e);
            }
        }
        
        /// <summary>
        /// Invokes k only when it is non-null. e carries the page number unchanged.
        /// </summary>
        internal void RaiseOnNewPrintPage(object sender, _DViewProEvents_NewPrintPageEvent e) {
            if ((this.k != null)) {
                this.k(sender, e);
            }
        }
        
        /// <summary>
        /// Invokes l only when it is non-null, passing the page-number argument through.
        /// </summary>
        internal void RaiseOnNewPrintPageAfter(object sender, _DViewProEvents_NewPrintPageAfterEvent e) {
            if ((this.l != null)) {
                this.l(sender, e);
            }
        }
        
        /// <summary>
        /// Invokes m only when it is non-null. e holds the event type, flag and coordinates as
        /// built.
        /// </summary>
        internal void RaiseOnMouseEvent(object sender, _DViewProEvents_MouseEventEvent e) {
            if ((this.m != null)) {
                this.m(sender, e);
            }
        }
        
        /// <summary>
        /// Invokes n only when it is non-null, with sender and e unchanged.
        /// </summary>
        internal void RaiseOnNewPageBefore(object sender, _DViewProEvents_NewPageBeforeEvent e) {
            if ((this.n != null)) {
                this.n(sender, e);
            }
        }
        
        /// <summary>
        /// Invokes o only when it is non-null, with sender and e unchanged.
        /// </summary>
        internal void RaiseOnNewPageAfter(object sender, _DViewProEvents_NewPageAfterEvent e) {
            if ((this.o != null)) {
                this.o(sender, e);
            }
        }
        
        /// <summary>
        /// Invokes p only when it is non-null. e carries six values, including line size and
        /// position.
        /// </summary>
        internal void RaiseOnNewLineRTF(object sender, _DViewProEvents_NewLineRTFEvent e) {
            if ((this.p != null)) {
                this.p(sender, e);
            }
        }
        
        /// <summary>
        /// Invokes q only when it is non-null, passing the cell argument through unchanged.
        /// </summary>
        internal void RaiseOnNewTableCellRTF(object sender, _DViewProEvents_NewTableCellRTFEvent e) {
            if ((this.q != null)) {
                this.q(sender, e);
            }
        }
        
        /// <summary>
        /// Invokes r only when it is non-null. e holds an int id and a message string.
        /// </summary>
        internal void RaiseOnScriptMessage(object sender, _DViewProEvents_ScriptMessageEvent e) {
            if ((this.r != null)) {
                this.r(sender, e);
            }
        }
        
        /// <summary>
        /// Invokes s only when it is non-null, with sender and e unchanged.
        /// </summary>
        internal void RaiseOnObjectPositionAfter(object sender, _DViewProEvents_ObjectPositionAfterEvent e) {
            if ((this.s != null)) {
                this.s(sender, e);
            }
        }
        
        /// <summary>
        /// Carries only EventArgs and invokes t when t is non-null.
        /// </summary>
        internal void RaiseOnPrintAbort(object sender, System.EventArgs e) {
            if ((this.t != null)) {
                this.t(sender, e);
            }
        }
        
        /// <summary>
        /// Invokes u only when it is non-null, with sender and e unchanged.
        /// </summary>
        internal void RaiseOnPrintDialogAfter(object sender, _DViewProEvents_PrintDialogAfterEvent e) {
            if ((this.u != null)) {
                this.u(sender, e);
            }
        }
        
        /// <summary>
        /// Invokes v only when it is non-null. e carries eight values describing the object.
        /// </summary>
        internal void RaiseOnNewObject(object sender, _DViewProEvents_NewObjectEvent e) {
            if ((this.v != null)) {
                this.v(sender, e);
            }
        }
        
        /// <summary>
        /// Invokes z only when it is non-null, passing e through unchanged.
        /// </summary>
        internal void RaiseOnNewObjectAfter(object sender, _DViewProEvents_NewObjectAfterEvent e) {
            if ((this.z != null)) {
                this.z(sender, e);
            }
        }
        
        /// <summary>
        /// Carries only EventArgs and invokes aa when aa is non-null.
        /// </summary>
        internal void RaiseOnUpdateDocument(object sender, System.EventArgs e) {
            if ((this.aa != null)) {
                this.aa(sender, e);
            }
        }
        
        /// <summary>
        /// Invokes ab only when it is non-null, with sender and e unchanged.
        /// </summary>
        internal void RaiseOnDragAndDropMouseUp(object sender, _DViewProEvents_DragAndDropMouseUpEvent e) {
            if ((this.ab != null)) {
                this.ab(sender, e);
            }
        }
        
        /// <summary>
        /// Invokes ac only when it is non-null. e holds a single font-name string.
        /// </summary>
        internal void RaiseOnNewFont(object sender, _DViewProEvents_NewFontEvent e) {
            if ((this.ac != null)) {
                this.ac(sender, e);
            }
        }
        
        /// <summary>
        /// Carries only EventArgs and invokes ad when ad is non-null.
        /// </summary>
        internal void RaiseOnScrollChange(object sender, System.EventArgs e) {
            if ((this.ad != null)) {
                this.ad(sender, e);
            }
        }
        
        /// <summary>
        /// Invokes ae only when it is non-null, passing e through unchanged.
        /// </summary>
        internal void RaiseOnMouseSelect(object sender, _DViewProEvents_MouseSelectEvent e) {
            if ((this.ae != null)) {
                this.ae(sender, e);
            }
        }
        
        /// <summary>
        /// Invokes af only when it is non-null, passing e through unchanged.
        /// </summary>
        internal void RaiseOnKeyEvent(object sender, _DViewProEvents_KeyEventEvent e) {
            if ((this.af != null)) {
                this.af(sender, e);
            }
        }
    }
}

namespace AxVIEWPR32Lib {
    
    /// <summary>
    /// Fields are public and writable. The constructor copies number and description in unchanged,
    /// with no check on either.
    /// </summary>
    public class _DViewProEvents_ErrorEvent {
        public short number;
        public string description;
        public _DViewProEvents_ErrorEvent(short number, string description) {
            this.number = number;
            this.description = description;
        }
    }
    
    /// <summary>
    /// Holds a short line number and the line's text. description-style null checks are not made,
    /// so lineText may be null.
    /// </summary>
    public class _DViewProEvents_NewParagraphLineEvent {
        public short lineNum;
        public string lineText;
        public _DViewProEvents_NewParagraphLineEvent(short lineNum, string lineText) {
            this.lineNum = lineNum;
            this.lineText = lineText;
        }
    }
    
    /// <summary>
    /// Shares its field layout with _DViewProEvents_NewTableCellEvent but is a separate type, so a
    /// handler typed for one cannot take the other.
    /// </summary>
    public class _DViewProEvents_NewTableCellAfterEvent {
        public short row;
        public short col;
        public string cellText;
        public _DViewProEvents_NewTableCellAfterEvent(short row, short col, string cellText) {
            this.row = row;
            this.col = col;
            this.cellText = cellText;
        }
    }
    
    /// <summary>
    /// Same row, col and cellText fields as the After variant. Each is copied from the constructor
    /// argument unchanged.
    /// </summary>
    public class _DViewProEvents_NewTableCellEvent {
        public short row;
        public short col;
        public string cellText;
        public _DViewProEvents_NewTableCellEvent(short row, short col, string cellText) {
            this.row = row;
            this.col = col;
            this.cellText = cellText;
        }
    }
    
    /// <summary>
    /// pointNum is a short, while x and y are ints. Each is stored exactly as passed.
    /// </summary>
    public class _DViewProEvents_NewPolyPointEvent {
        public short pointNum;
        public int x;
        public int y;
        public _DViewProEvents_NewPolyPointEvent(short pointNum, int x, int y) {
            this.pointNum = pointNum;
            this.x = x;
            this.y = y;
        }
    }
    
    /// <summary>
    /// Carries only a short page number. _DViewProEvents_NewPrintPageAfterEvent has the same shape
    /// but is a distinct type.
    /// </summary>
    public class _DViewProEvents_NewPrintPageEvent {
        public short pageNum;
        public _DViewProEvents_NewPrintPageEvent(short pageNum) {
            this.pageNum = pageNum;
        }
    }
    
    /// <summary>
    /// Same single pageNum field as _DViewProEvents_NewPrintPageEvent, kept as a separate type.
    /// </summary>
    public class _DViewProEvents_NewPrintPageAfterEvent {
        public short pageNum;
        public _DViewProEvents_NewPrintPageAfterEvent(short pageNum) {
            this.pageNum = pageNum;
        }
    }
    
    /// <summary>
    /// eventType and flag are shorts, x and y are ints. All four are stored as passed, without
    /// interpretation.
    /// </summary>
    public class _DViewProEvents_MouseEventEvent {
        public short eventType;
        public short flag;
        public int x;
        public int y;
        public _DViewProEvents_MouseEventEvent(short eventType, short flag, int x, int y) {
            this.eventType = eventType;
            this.flag = flag;
            this.x = x;
            this.y = y;
        }
    }
    
    /// <summary>
    /// Holds one page number. It pairs in shape with _DViewProEvents_NewPageAfterEvent.
    /// </summary>
    public class _DViewProEvents_NewPageBeforeEvent {
        public short pageNum;
        public _DViewProEvents_NewPageBeforeEvent(short pageNum) {
            this.pageNum = pageNum;
        }
    }
    
    /// <summary>
    /// Same single short field as _DViewProEvents_NewPageBeforeEvent.
    /// </summary>
    public class _DViewProEvents_NewPageAfterEvent {
        public short pageNum;
        public _DViewProEvents_NewPageAfterEvent(short pageNum) {
            this.pageNum = pageNum;
        }
    }
    
    /// <summary>
    /// Stores six values in constructor order: line number, text, width, height, y and pageNumRTF.
    /// No field is derived from another.
    /// </summary>
    public class _DViewProEvents_NewLineRTFEvent {
        public short lineNum;
        public string lineText;
        public int lineWidth;
        public int lineHeight;
        public int y;
        public short pageNumRTF;
        public _DViewProEvents_NewLineRTFEvent(short lineNum, string lineText, int lineWidth, int lineHeight, int y, short pageNumRTF) {
            this.lineNum = lineNum;
            this.lineText = lineText;
            this.lineWidth = lineWidth;
            this.lineHeight = lineHeight;
            this.y = y;
            this.pageNumRTF = pageNumRTF;
        }
    }
    
    /// <summary>
    /// Eight values are copied in order: row and col as shorts, cellText, then cellX, cellY,
    /// cellWidth and cellHeight as ints, and pageNumRTF as a short.
    /// </summary>
    public class _DViewProEvents_NewTableCellRTFEvent {
        public short row;
        public short col;
        public string cellText;
        public int cellX;
        public int cellY;
        public int cellWidth;
        public int cellHeight;
        public short pageNumRTF;
        public _DViewProEvents_NewTableCellRTFEvent(short row, short col, string cellText, int cellX, int cellY, int cellWidth, int cellHeight, short pageNumRTF) {
            this.row = row;
            this.col = col;
            this.cellText = cellText;
            this.cellX = cellX;
            this.cellY = cellY;
            this.cellWidth = cellWidth;
            this.cellHeight = cellHeight;
            this.pageNumRTF = pageNumRTF;
        }
    }
    
    /// <summary>
    /// msgID is an int rather than a short, unlike most numeric fields here.
    /// </summary>
    public class _DViewProEvents_ScriptMessageEvent {
        public int msgID;
        public string msg;
        public _DViewProEvents_ScriptMessageEvent(int msgID, string msg) {
            this.msgID = msgID;
            this.msg = msg;
        }
    }
    
    /// <summary>
    /// Stores a name plus an x, y, w, h group, each copied as passed.
    /// </summary>
    public class _DViewProEvents_ObjectPositionAfterEvent {
        public string name;
        public int x;
        public int y;
        public int w;
        public int h;
        public _DViewProEvents_ObjectPositionAfterEvent(string name, int x, int y, int w, int h) {
            this.name = name;
            this.x = x;
            this.y = y;
            this.w = w;
            this.h = h;
        }
    }
    
    /// <summary>
    /// Two strings, device and info, stored as passed. Either may be null.
    /// </summary>
    public class _DViewProEvents_PrintDialogAfterEvent {
        public string device;
        public string info;
        public _DViewProEvents_PrintDialogAfterEvent(string device, string info) {
            this.device = device;
            this.info = info;
        }
    }
    
    /// <summary>
    /// Eight fields in constructor order. _DViewProEvents_NewObjectAfterEvent has the identical
    /// layout but is a separate type.
    /// </summary>
    public class _DViewProEvents_NewObjectEvent {
        public string name;
        public short objectType;
        public int x;
        public int y;
        public int w;
        public int h;
        public string data;
        public string fmt;
        public _DViewProEvents_NewObjectEvent(string name, short objectType, int x, int y, int w, int h, string data, string fmt) {
            this.name = name;
            this.objectType = objectType;
            this.x = x;
            this.y = y;
            this.w = w;
            this.h = h;
            this.data = data;
            this.fmt = fmt;
        }
    }
    
    /// <summary>
    /// Same eight fields and order as _DViewProEvents_NewObjectEvent, each copied unchanged.
    /// </summary>
    public class _DViewProEvents_NewObjectAfterEvent {
        public string name;
        public short objectType;
        public int x;
        public int y;
        public int w;
        public int h;
        public string data;
        public string fmt;
        public _DViewProEvents_NewObjectAfterEvent(string name, short objectType, int x, int y, int w, int h, string data, string fmt) {
            this.name = name;
            this.objectType = objectType;
            this.x = x;
            this.y = y;
            this.w = w;
            this.h = h;
            this.data = data;
            this.fmt = fmt;
        }
    }
    
    /// <summary>
    /// flag is a short, and x and y are ints, all stored as passed.
    /// </summary>
    public class _DViewProEvents_DragAndDropMouseUpEvent {
        public short flag;
        public int x;
        public int y;
        public _DViewProEvents_DragAndDropMouseUpEvent(short flag, int x, int y) {
            this.flag = flag;
            this.x = x;
            this.y = y;
        }
    }
    
    /// <summary>
    /// One string field, copied from the constructor without a check.
    /// </summary>
    public class _DViewProEvents_NewFontEvent {
        public string fontName;
        public _DViewProEvents_NewFontEvent(string fontName) {
            this.fontName = fontName;
        }
    }
    
    /// <summary>
    /// Holds two groups of four ints, each group in x, y, w, h order. For example, arguments 1, 2,
    /// 3, 4, 5, 6, 7, 8 give x1=1, h1=4, x2=5 and h2=8.
    /// </summary>
    public class _DViewProEvents_MouseSelectEvent {
        public int x1;
        public int y1;
        public int w1;
        public int h1;
        public int x2;
        public int y2;
        public int w2;
        public int h2;
        public _DViewProEvents_MouseSelectEvent(int x1, int y1, int w1, int h1, int x2, int y2, int w2, int h2) {
            this.x1 = x1;
            this.y1 = y1;
            this.w1 = w1;
            this.h1 = h1;
            this.x2 = x2;
            this.y2 = y2;
            this.w2 = w2;
            this.h2 = h2;
        }
    }
    
    /// <summary>
    /// All four fields are shorts, so keyChar and repeatCount are each limited to 32767. They are
    /// stored exactly as passed.
    /// </summary>
    public class _DViewProEvents_KeyEventEvent {
        public short eventType;
        public short keyChar;
        public short flag;
        public short repeatCount;
        public _DViewProEvents_KeyEventEvent(short eventType, short keyChar, short flag, short repeatCount) {
            this.eventType = eventType;
            this.keyChar = keyChar;
            this.flag = flag;
            this.repeatCount = repeatCount;
        }
    }
}

#pragma warning restore 1591
