/*
 * Wraps an ActiveX control in a Windows Forms AxHost subclass so .NET code can subscribe to the
 * control's events and call its methods. Each event's add and remove accessors apply += or -= to a
 * matching single-letter or two-letter member. Each method first checks that ocx is non-null,
 * throwing AxHost.InvalidActiveXStateException naming the method if it is not. Otherwise it passes
 * its arguments to the same-named call on ocx and returns that call's result unchanged. So ocx
 * must be set before any method here is used, while subscribing to events does not touch ocx at
 * all.
 */
using System;
using System.Windows.Forms;

namespace AxVIEWPR32Lib
{
    public partial class AxViewPro : AxHost
    {
        /// <summary>
        /// The custom accessors route subscription to n instead of a compiler-generated backing
        /// field, so the handler list lives in n.
        /// </summary>
        public event _DViewProEvents_NewPageBeforeEventHandler NewPageBefore
        {
            // Adding the same handler twice applies += twice, so if n holds delegates the handler
            // then runs twice per raise.
            add { n += value; }
            // If n holds delegates, -= drops the last matching occurrence, and removing a handler
            // that was never added leaves n as it was.
            remove { n -= value; }
        }

        public event _DViewProEvents_NewPageAfterEventHandler NewPageAfter
        {
            add { o += value; }
            remove { o -= value; }
        }

        public event _DViewProEvents_NewLineRTFEventHandler NewLineRTF
        {
            add { p += value; }
            remove { p -= value; }
        }

        public event _DViewProEvents_NewTableCellRTFEventHandler NewTableCellRTF
        {
            add { q += value; }
            remove { q -= value; }
        }

        public event _DViewProEvents_ScriptMessageEventHandler ScriptMessage
        {
            add { r += value; }
            remove { r -= value; }
        }

        public event _DViewProEvents_ObjectPositionAfterEventHandler ObjectPositionAfter
        {
            add { s += value; }
            remove { s -= value; }
        }

        /// <summary>
        /// PrintAbort and the other EventHandler-typed events carry only sender and EventArgs,
        /// unlike the events typed with the _DViewProEvents_ delegates.
        /// </summary>
        public event EventHandler PrintAbort
        {
            add { t += value; }
            remove { t -= value; }
        }

        public event _DViewProEvents_PrintDialogAfterEventHandler PrintDialogAfter
        {
            add { u += value; }
            remove { u -= value; }
        }

        public event _DViewProEvents_NewObjectEventHandler NewObject
        {
            add { v += value; }
            remove { v -= value; }
        }

        public event _DViewProEvents_NewObjectAfterEventHandler NewObjectAfter
        {
            add { z += value; }
            remove { z -= value; }
        }

        public event EventHandler UpdateDocument
        {
            add { aa += value; }
            remove { aa -= value; }
        }

        public event _DViewProEvents_DragAndDropMouseUpEventHandler DragAndDropMouseUp
        {
            add { ab += value; }
            remove { ab -= value; }
        }

        public event _DViewProEvents_NewFontEventHandler NewFont
        {
            add { ac += value; }
            remove { ac -= value; }
        }

        public event EventHandler ScrollChange
        {
            add { ad += value; }
            remove { ad -= value; }
        }

        public event _DViewProEvents_MouseSelectEventHandler MouseSelect
        {
            add { ae += value; }
            remove { ae -= value; }
        }

        public event _DViewProEvents_KeyEventEventHandler KeyEvent
        {
            add { af += value; }
            remove { af -= value; }
        }

        /// <summary>
        /// The short result comes straight from ocx.StartSideBySideView, with no check or mapping
        /// in between.
        /// </summary>
        public virtual short StartSideBySideView()
        {
            // The guard is needed because ocx is dereferenced on the next step. The exception's
            // MethodInvoke kind records that a method call, not a property access, hit the invalid
            // state.
            if (ocx==null)
                throw new AxHost.InvalidActiveXStateException("StartSideBySideView",AxHost.ActiveXInvokeKind.MethodInvoke);

            // Being virtual, a subclass override that does not call this base method also skips
            // the null guard above.
            short ret=ocx.StartSideBySideView();
            return ret;
        }

        /// <summary>
        /// pageColCount and pageRowCount are not range-checked here. For example, 2 and 3 reach
        /// ocx.StartSideBySideView2 as 2 and 3, and 0 or negative values pass through the same way.
        /// </summary>
        public virtual short StartSideBySideView2(short pageColCount,short pageRowCount)
        {
            if (ocx==null)
                throw new AxHost.InvalidActiveXStateException("StartSideBySideView2",AxHost.ActiveXInvokeKind.MethodInvoke);

            short ret=ocx.StartSideBySideView2(pageColCount,pageRowCount);
            return ret;
        }

        /// <summary>
        /// The name is forwarded as given, so a null or empty string reaches ocx.GetMemPageIndex
        /// unchanged.
        /// </summary>
        public virtual short GetMemPageIndex(string name)
        {
            if (ocx==null)
                throw new AxHost.InvalidActiveXStateException("GetMemPageIndex",AxHost.ActiveXInvokeKind.MethodInvoke);

            short ret=ocx.GetMemPageIndex(name);
            return ret;
        }

        /// <summary>
        /// No ordering is enforced between startPage and endPage. A call such as (5, 2) is
        /// forwarded as (5, 2) for ocx to handle.
        /// </summary>
        public virtual short PrintMemPages(short startPage,short endPage)
        {
            if (ocx==null)
                throw new AxHost.InvalidActiveXStateException("PrintMemPages",AxHost.ActiveXInvokeKind.MethodInvoke);

            short ret=ocx.PrintMemPages(startPage,endPage);
            return ret;
        }

        /// <summary>
        /// Like the other methods here, this returns whatever short ocx.RemoveDocument produces
        /// without interpreting it.
        /// </summary>
        public virtual short RemoveDocument()
        {
            if (ocx==null)
                throw new AxHost.InvalidActiveXStateException("RemoveDocument",AxHost.ActiveXInvokeKind.MethodInvoke);

            short ret=ocx.RemoveDocument();
            return ret;
        }

        /// <summary>
        /// Takes no arguments, so the call depends only on state already held by ocx.
        /// </summary>
        public virtual short LoadMemDocument()
        {
            if (ocx==null)
                throw new AxHost.InvalidActiveXStateException("LoadMemDocument",AxHost.ActiveXInvokeKind.MethodInvoke);

            short ret=ocx.LoadMemDocument();
            return ret;
        }

        /// <summary>
        /// The name reaches ocx.AddMemPageToDoc as is. Duplicate or unknown names are not screened
        /// at this layer.
        /// </summary>
        public virtual short AddMemPageToDoc(string name)
        {
            if (ocx==null)
                throw new AxHost.InvalidActiveXStateException("AddMemPageToDoc",AxHost.ActiveXInvokeKind.MethodInvoke);

            short ret=ocx.AddMemPageToDoc(name);
            return ret;
        }

        /// <summary>
        /// This method returns nothing, so the caller gets no status from ocx.Preview2. Only the
        /// null-guard exception can surface.
        /// </summary>
        public virtual void Preview2()
        {
            if (ocx==null)
                throw new AxHost.InvalidActiveXStateException("Preview2",AxHost.ActiveXInvokeKind.MethodInvoke);

            ocx.Preview2();
        }

        /// <summary>
        /// Both the data string passed in and the string returned are left untouched. Any
        /// formatting rules for them belong to ocx.
        /// </summary>
        public virtual string GetBoundingRect(string data)
        {
            if (ocx==null)
                throw new AxHost.InvalidActiveXStateException("GetBoundingRect",AxHost.ActiveXInvokeKind.MethodInvoke);

            string ret=ocx.GetBoundingRect(data);
            return ret;
        }

        /// <summary>
        /// The flag is forwarded as a short without validation.
        /// </summary>
        public virtual string GetPolyFlip(string data,short flag)
        {
            if (ocx==null)
                throw new AxHost.InvalidActiveXStateException("GetPolyFlip",AxHost.ActiveXInvokeKind.MethodInvoke);

            string ret=ocx.GetPolyFlip(data,flag);
            return ret;
        }

        /// <summary>
        /// x and y are passed by value and the method returns void, so this call hands no value
        /// back to the caller.
        /// </summary>
        public virtual void PolyPointToPage(int x,int y)
        {
            if (ocx==null)
                throw new AxHost.InvalidActiveXStateException("PolyPointToPage",AxHost.ActiveXInvokeKind.MethodInvoke);

            ocx.PolyPointToPage(x,y);
        }

        /// <summary>
        /// The six arguments go to ocx.DrawPolyObject in the same order they arrive.
        /// </summary>
        public virtual short DrawPolyObject(string data,string subAttrib,int x,int y,int w,int h)
        {
            if (ocx==null)
                throw new AxHost.InvalidActiveXStateException("DrawPolyObject",AxHost.ActiveXInvokeKind.MethodInvoke);

            short ret=ocx.DrawPolyObject(data,subAttrib,x,y,w,h);
            return ret;
        }

        /// <summary>
        /// All twelve arguments are forwarded positionally, so a caller must match this exact
        /// order. For example, a is the seventh argument and nDraw the tenth.
        /// </summary>
        public virtual short DrawPolyObject2(string data,string subAttrib,int x,int y,int w,int h,short a,int xRef,int yRef,short nDraw,int xCalc,int yCalc)
        {
            if (ocx==null)
                throw new AxHost.InvalidActiveXStateException("DrawPolyObject2",AxHost.ActiveXInvokeKind.MethodInvoke);

            short ret=ocx.DrawPolyObject2(data,subAttrib,x,y,w,h,a,xRef,yRef,nDraw,xCalc,yCalc);
            return ret;
        }

        /// <summary>
        /// As with PolyPointToPage, x and y are by-value ints and nothing is returned from this
        /// wrapper.
        /// </summary>
        public virtual void PageToPolyPoint(int x,int y)
        {
            if (ocx==null)
                throw new AxHost.InvalidActiveXStateException("PageToPolyPoint",AxHost.ActiveXInvokeKind.MethodInvoke);

            ocx.PageToPolyPoint(x,y);
        }

        /// <summary>
        /// Adds an info string to the same by-value x and y pair, still with no return value.
        /// </summary>
        public virtual void PageToPolyPoint2(int x,int y,string info)
        {
            if (ocx==null)
                throw new AxHost.InvalidActiveXStateException("PageToPolyPoint2",AxHost.ActiveXInvokeKind.MethodInvoke);

            ocx.PageToPolyPoint2(x,y,info);
        }

        public virtual void SetAttributes(string attrib)
        {
            if (ocx==null)
                throw new AxHost.InvalidActiveXStateException("SetAttributes",AxHost.ActiveXInvokeKind.MethodInvoke);

            ocx.SetAttributes(attrib);
        }

        /// <summary>
        /// The two float scale factors and the int rotation and translation values are forwarded
        /// without conversion, so their units are whatever ocx.TransformPoint expects.
        /// </summary>
        public virtual short TransformPoint(int x,int y,int currentX,int currentY,float scaleObjectHorz,float scaleObjectVert,int objectRotation,int objectTranslationX,int objectTranslationY)
        {
            if (ocx==null)
                throw new AxHost.InvalidActiveXStateException("TransformPoint",AxHost.ActiveXInvokeKind.MethodInvoke);

            short ret=ocx.TransformPoint(x,y,currentX,currentY,scaleObjectHorz,scaleObjectVert,objectRotation,objectTranslationX,objectTranslationY);
            return ret;
        }

        public virtual short RenderObject(string name)
        {
            if (ocx==null)
                throw new AxHost.InvalidActiveXStateException("RenderObject",AxHost.ActiveXInvokeKind.MethodInvoke);

            short ret=ocx.RenderObject(name);
            return ret;
        }

        /// <summary>
        /// Neither attribute string is inspected here. Merging is done entirely by
        /// ocx.MergeAttribString, and its string result is returned directly.
        /// </summary>
        public virtual string MergeAttribString(string attrib1,string attrib2)
        {
            if (ocx==null)
                throw new AxHost.InvalidActiveXStateException("MergeAttribString",AxHost.ActiveXInvokeKind.MethodInvoke);

            string ret=ocx.MergeAttribString(attrib1,attrib2);
            return ret;
        }

        /// <summary>
        /// Forwards attrib and itemName unchanged to ocx.GetAttribItem and returns whatever string
        /// it gives back.
        /// </summary>
        public virtual string GetAttribItem(string attrib,string itemName)
        {
            if (ocx==null)
                throw new AxHost.InvalidActiveXStateException("GetAttribItem",AxHost.ActiveXInvokeKind.MethodInvoke);

            string ret=ocx.GetAttribItem(attrib,itemName);
            return ret;
        }

        public virtual short SetObjectFormat(string name,string fmt)
        {
            if (ocx==null)
                throw new AxHost.InvalidActiveXStateException("SetObjectFormat",AxHost.ActiveXInvokeKind.MethodInvoke);

            short ret=ocx.SetObjectFormat(name,fmt);
            return ret;
        }

        /// <summary>
        /// The window handle arrives as a 32-bit int and is forwarded in that form to
        /// ocx.SetMouseCapture, whose int result is returned.
        /// </summary>
        public virtual int SetMouseCapture(int hWnd)
        {
            if (ocx==null)
                throw new AxHost.InvalidActiveXStateException("SetMouseCapture",AxHost.ActiveXInvokeKind.MethodInvoke);

            int ret=ocx.SetMouseCapture(hWnd);
            return ret;
        }

        public virtual int ReleaseMouseCapture()
        {
            if (ocx==null)
                throw new AxHost.InvalidActiveXStateException("ReleaseMouseCapture",AxHost.ActiveXInvokeKind.MethodInvoke);

            int ret=ocx.ReleaseMouseCapture();
            return ret;
        }

        /// <summary>
        /// Returns an int rather than bool, exactly as ocx.IsMouseInsidePage gives it.
        /// </summary>
        public virtual int IsMouseInsidePage()
        {
            if (ocx==null)
                throw new AxHost.InvalidActiveXStateException("IsMouseInsidePage",AxHost.ActiveXInvokeKind.MethodInvoke);

            int ret=ocx.IsMouseInsidePage();
            return ret;
        }

        /// <summary>
        /// x and y are shorts here, so callers holding int coordinates must cast them into the
        /// range -32768 to 32767 before calling.
        /// </summary>
        public virtual short ShowToolTip(string text,short show,short x,short y,string info)
        {
            if (ocx==null)
                throw new AxHost.InvalidActiveXStateException("ShowToolTip",AxHost.ActiveXInvokeKind.MethodInvoke);

            short ret=ocx.ShowToolTip(text,show,x,y,info);
            return ret;
        }

        public virtual short SetEditBoxInfo(string info)
        {
            if (ocx==null)
                throw new AxHost.InvalidActiveXStateException("SetEditBoxInfo",AxHost.ActiveXInvokeKind.MethodInvoke);

            short ret=ocx.SetEditBoxInfo(info);
            return ret;
        }

        /// <summary>
        /// The count is a short taken directly from ocx.GetSelectedObjectCount.
        /// </summary>
        public virtual short GetSelectedObjectCount()
        {
            if (ocx==null)
                throw new AxHost.InvalidActiveXStateException("GetSelectedObjectCount",AxHost.ActiveXInvokeKind.MethodInvoke);

            short ret=ocx.GetSelectedObjectCount();
            return ret;
        }

        public virtual short SelectAll()
        {
            if (ocx==null)
                throw new AxHost.InvalidActiveXStateException("SelectAll",AxHost.ActiveXInvokeKind.MethodInvoke);

            short ret=ocx.SelectAll();
            return ret;
        }

        public virtual short GetMemObjectCount()
        {
            if (ocx==null)
                throw new AxHost.InvalidActiveXStateException("GetMemObjectCount",AxHost.ActiveXInvokeKind.MethodInvoke);

            short ret=ocx.GetMemObjectCount();
            return ret;
        }

        /// <summary>
        /// The index is not bounds-checked against GetMemObjectCount here. An index outside that
        /// range is still forwarded to ocx.
        /// </summary>
        public virtual string GetMemObjectName(short index)
        {
            if (ocx==null)
                throw new AxHost.InvalidActiveXStateException("GetMemObjectName",AxHost.ActiveXInvokeKind.MethodInvoke);

            string ret=ocx.GetMemObjectName(index);
            return ret;
        }

        /// <summary>
        /// Forwards the name to ocx.RemoveMemObject and returns its short result without
        /// interpretation.
        /// </summary>
        public virtual short RemoveMemObject(string name)
        {
            if (ocx==null)
                throw new AxHost.InvalidActiveXStateException("RemoveMemObject",AxHost.ActiveXInvokeKind.MethodInvoke);

            short ret=ocx.RemoveMemObject(name);
            return ret;
        }

        public virtual short GetMemObjectInfo(string name)
        {
            if (ocx==null)
                throw new AxHost.InvalidActiveXStateException("GetMemObjectInfo",AxHost.ActiveXInvokeKind.MethodInvoke);

            short ret=ocx.GetMemObjectInfo(name);
            return ret;
        }

        public virtual short GetMemObjectIndex(string name)
        {
            if (ocx==null)
                throw new AxHost.InvalidActiveXStateException("GetMemObjectIndex",AxHost.ActiveXInvokeKind.MethodInvoke);

            short ret=ocx.GetMemObjectIndex(name);
            return ret;
        }

        /// <summary>
        /// name1 and name2 are forwarded positionally, so swapping them changes what
        /// ocx.StoreMemObject receives.
        /// </summary>
        public virtual short StoreMemObject(string name1,string name2)
        {
            if (ocx==null)
                throw new AxHost.InvalidActiveXStateException("StoreMemObject",AxHost.ActiveXInvokeKind.MethodInvoke);

            short ret=ocx.StoreMemObject(name1,name2);
            return ret;
        }

        /// <summary>
        /// Like RemoveMemObject, the only validation at this layer is the ocx null guard.
        /// </summary>
        public virtual short RemoveAllMemObjects()
        {
            if (ocx==null)
                throw new AxHost.InvalidActiveXStateException("RemoveAllMemObjects",AxHost.ActiveXInvokeKind.MethodInvoke);

            short ret=ocx.RemoveAllMemObjects();
            return ret;
        }

        /// <summary>
        /// Shares StoreMemObject's two-string shape, and the arguments keep their positional order.
        /// </summary>
        public virtual short LoadMemObject(string name1,string name2)
        {
            if (ocx==null)
                throw new AxHost.InvalidActiveXStateException("LoadMemObject",AxHost.ActiveXInvokeKind.MethodInvoke);

            short ret=ocx.LoadMemObject(name1,name2);
            return ret;
        }

        /// <summary>
        /// dx and dy are forwarded as ints without clamping. For example, negative values such as
        /// (-10, 0) reach ocx.ShiftSelectedObjects unchanged.
        /// </summary>
        public virtual short ShiftSelectedObjects(int dx,int dy)
        {
            if (ocx==null)
                throw new AxHost.InvalidActiveXStateException("ShiftSelectedObjects",AxHost.ActiveXInvokeKind.MethodInvoke);

            short ret=ocx.ShiftSelectedObjects(dx,dy);
            return ret;
        }

        /// <summary>
        /// Forwards dx and dy unchanged to ocx.SetShiftDistance and returns its short result. This
        /// call is separate from ShiftSelectedObjects and does not itself move anything here.
        /// </summary>
        public virtual short SetShiftDistance(int dx,int dy)
        {
            if (ocx==null)
                throw new AxHost.InvalidActiveXStateException("SetShiftDistance",AxHost.ActiveXInvokeKind.MethodInvoke);

            short ret=ocx.SetShiftDistance(dx,dy);
            return ret;
        }
    }
}
