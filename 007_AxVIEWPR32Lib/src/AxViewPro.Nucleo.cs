/*
 * Declares the ActiveX host class and ten of the control's events. Each event has explicit add and
 * remove accessors that fold subscribers into its own private multicast delegate field, instead of
 * a compiler-generated backing field. The constructor hands the control's CLSID to AxHost, and the
 * remaining fields are declared here for the rest of the class to use.
 */
using System;
using System.Windows.Forms;

namespace AxVIEWPR32Lib
{
    /// <summary>
    /// The core of the wrapper: the control's CLSID, the fields the other pieces use and the events
    /// they do not declare. The control's own CLSID comes from its registration on Windows; this one
    /// is a local placeholder that the stand-in's CLSID map names.
    /// </summary>
    [AxHost.Clsid("{7e1f0a2c-0000-4000-8000-000000000007}")]
    public partial class AxViewPro : AxHost
    {
        private VIEWPR32Lib._DViewPro ocx;

        private AxViewProEventMulticaster eventMulticaster;

        private AxHost.ConnectionPointCookie cookie;

        /// <summary>
        /// The fields from b to m back the ten events below, one field per event: Error uses b,
        /// NewParagraphLine uses c, and so on up to MouseEvent with m. Each field stays null until
        /// its event gets its first subscriber.
        /// </summary>
        private _DViewProEvents_ErrorEventHandler b;
        private _DViewProEvents_NewParagraphLineEventHandler c;
        private _DViewProEvents_NewTableCellAfterEventHandler d;
        private _DViewProEvents_NewTableCellEventHandler f;
        private _DViewProEvents_NewPolyPointEventHandler g;
        private EventHandler i;
        private EventHandler j;
        private _DViewProEvents_NewPrintPageEventHandler k;
        private _DViewProEvents_NewPrintPageAfterEventHandler l;
        private _DViewProEvents_MouseEventEventHandler m;
        private _DViewProEvents_NewPageBeforeEventHandler n;
        private _DViewProEvents_NewPageAfterEventHandler o;
        private _DViewProEvents_NewLineRTFEventHandler p;
        private _DViewProEvents_NewTableCellRTFEventHandler q;
        private _DViewProEvents_ScriptMessageEventHandler r;
        private _DViewProEvents_ObjectPositionAfterEventHandler s;
        private EventHandler t;
        private _DViewProEvents_PrintDialogAfterEventHandler u;
        private _DViewProEvents_NewObjectEventHandler v;
        private _DViewProEvents_NewObjectAfterEventHandler z;
        private EventHandler aa;
        private _DViewProEvents_DragAndDropMouseUpEventHandler ab;
        private _DViewProEvents_NewFontEventHandler ac;
        private EventHandler ad;
        private _DViewProEvents_MouseSelectEventHandler ae;
        private _DViewProEvents_KeyEventEventHandler af;

        /// <summary>
        /// The string passed to AxHost must name the same CLSID as the attribute on the class. If
        /// only one of them is edited, the two will name different classes.
        /// </summary>
        public AxViewPro() : base("7e1f0a2c-0000-4000-8000-000000000007")
        {
        }

        /// <summary>
        /// Adding combines the handler into the chain in b, and removing takes out the last
        /// matching occurrence. A handler added twice therefore runs twice until it is removed
        /// twice, and removing one that was never added leaves b unchanged.
        /// </summary>
        public event _DViewProEvents_ErrorEventHandler Error
        {
            add { b += value; }
            remove { b -= value; }
        }

        public event _DViewProEvents_NewParagraphLineEventHandler NewParagraphLine
        {
            add { c += value; }
            remove { c -= value; }
        }

        public event _DViewProEvents_NewTableCellAfterEventHandler NewTableCellAfter
        {
            add { d += value; }
            remove { d -= value; }
        }

        public event _DViewProEvents_NewTableCellEventHandler NewTableCell
        {
            add { f += value; }
            remove { f -= value; }
        }

        public event _DViewProEvents_NewPolyPointEventHandler NewPolyPoint
        {
            add { g += value; }
            remove { g -= value; }
        }

        /// <summary>
        /// NewPrintJob and NewPrintJobAfter keep plain EventHandler subscribers in i and j, while
        /// the events around them use their own handler delegate types.
        /// </summary>
        public event EventHandler NewPrintJob
        {
            add { i += value; }
            remove { i -= value; }
        }

        public event EventHandler NewPrintJobAfter
        {
            add { j += value; }
            remove { j -= value; }
        }

        public event _DViewProEvents_NewPrintPageEventHandler NewPrintPage
        {
            add { k += value; }
            remove { k -= value; }
        }

        public event _DViewProEvents_NewPrintPageAfterEventHandler NewPrintPageAfter
        {
            add { l += value; }
            remove { l -= value; }
        }

        /// <summary>
        /// MouseEvent has its own delegate type and field m, so its subscribers are kept apart from
        /// those of the mouse events Control already declares.
        /// </summary>
        public event _DViewProEvents_MouseEventEventHandler MouseEvent
        {
            add { m += value; }
            remove { m -= value; }
        }
    }
}
