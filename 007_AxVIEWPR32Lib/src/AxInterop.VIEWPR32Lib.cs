/*
 * Exposes the hosted control's methods as virtual members of this AxHost subclass, so that forms
 * code calls them like ordinary .NET methods. Each member runs the same two steps: it checks the
 * ocx field and, if that is null, throws InvalidActiveXStateException carrying the member's own
 * name and ActiveXInvokeKind.MethodInvoke; otherwise it passes its arguments to the same-named ocx
 * member in declared order and returns that result unchanged. The ocx field is the only state
 * these members read, and none of them writes to it or keeps anything between calls. Any call made
 * before ocx holds a value throws, and any order or pairing the calls need is left to ocx.
 */
namespace AxVIEWPR32Lib
{
	using System.Windows.Forms;
	
	/// <summary>
	/// Wrapper class used to host the OCX control.
	/// </summary>
	public partial class AxViewPro : System.Windows.Forms.AxHost
	{
		/// <summary>
		/// Invokes _DViewPro.DrawArrow
		/// </summary>
		public virtual short DrawArrow(int x1, int y1, int x2, int y2, int headLength, int headWidth)
		{
			// The null check comes before any use of ocx, so a call made while no control is
			// attached fails with an exception that names the member and the invoke kind, instead
			// of a NullReferenceException. The literal must match the member's name because it is
			// the text the exception reports.
			if (ocx == null) throw new InvalidActiveXStateException("DrawArrow", ActiveXInvokeKind.MethodInvoke);
			// Coordinates and head sizes go through without range or order checks, so negative
			// values or an end point before the start point reach ocx exactly as given, and
			// nothing here catches an exception ocx throws.
			short returnValue = ocx.DrawArrow(x1, y1, x2, y2, headLength, headWidth);
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.PrintPagesDC
		/// </summary>
		public virtual short PrintPagesDC(short startPage, short endPage, int hDC)
		{
			// Both page bounds are short, so a caller holding an int must cast it: an unchecked
			// cast of 40000 yields -25536. Nothing here checks that startPage is not greater than
			// endPage.
			if (ocx == null) throw new InvalidActiveXStateException("PrintPagesDC", ActiveXInvokeKind.MethodInvoke);
			// hDC is an int, so a caller holding an IntPtr must convert it, and IntPtr.ToInt32
			// throws OverflowException in a 64-bit process when the value does not fit. Nothing
			// here releases or deletes the DC, so its lifetime stays with the caller.
			short returnValue = ocx.PrintPagesDC(startPage, endPage, hDC);
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.GetScript
		/// </summary>
		public virtual string GetScript()
		{
			if (ocx == null) throw new InvalidActiveXStateException("GetScript", ActiveXInvokeKind.MethodInvoke);
			// The string from ocx is returned with no null or empty check, so callers must handle
			// whatever value comes back.
			string returnValue = ocx.GetScript();
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.AboutBox
		/// </summary>
		public virtual void AboutBox()
		{
			if (ocx == null) throw new InvalidActiveXStateException("AboutBox", ActiveXInvokeKind.MethodInvoke);
			// The method returns nothing, so a failure inside ocx can reach the caller only as an
			// exception, and none is caught here.
			ocx.AboutBox();
		}
		
		/// <summary>
		/// Invokes _DViewPro.GetCalcZoom
		/// </summary>
		public virtual short GetCalcZoom(short pageWidth)
		{
			if (ocx == null) throw new InvalidActiveXStateException("GetCalcZoom", ActiveXInvokeKind.MethodInvoke);
			// The zoom is computed entirely by ocx; the wrapper only narrows nothing and converts
			// nothing, returning the short as received.
			short returnValue = ocx.GetCalcZoom(pageWidth);
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.SetControlInfo
		/// </summary>
		public virtual void SetControlInfo(short which, string info)
		{
			if (ocx == null) throw new InvalidActiveXStateException("SetControlInfo", ActiveXInvokeKind.MethodInvoke);
			// No copy of info is kept here, so reading the value back means calling
			// GetControlInfo, which crosses into ocx again.
			ocx.SetControlInfo(which, info);
		}
		
		/// <summary>
		/// Invokes _DViewPro.GetControlInfo
		/// </summary>
		public virtual string GetControlInfo(short which)
		{
			if (ocx == null) throw new InvalidActiveXStateException("GetControlInfo", ActiveXInvokeKind.MethodInvoke);
			// Any value of which, including negative ones, is forwarded; the wrapper does not know
			// which codes are valid.
			string returnValue = ocx.GetControlInfo(which);
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.AppendScriptLine
		/// </summary>
		public virtual short AppendScriptLine(string filename, string scriptLine)
		{
			if (ocx == null) throw new InvalidActiveXStateException("AppendScriptLine", ActiveXInvokeKind.MethodInvoke);
			// Both strings are passed as given; the path is not normalised, checked for existence
			// or opened here, so any file access happens behind ocx.
			short returnValue = ocx.AppendScriptLine(filename, scriptLine);
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.SendScriptMessage
		/// </summary>
		public virtual void SendScriptMessage(int msgID, string msg)
		{
			if (ocx == null) throw new InvalidActiveXStateException("SendScriptMessage", ActiveXInvokeKind.MethodInvoke);
			// msgID and msg are forwarded without interpretation, and the call returns nothing to
			// signal success.
			ocx.SendScriptMessage(msgID, msg);
		}
		
		/// <summary>
		/// Invokes _DViewPro.CenterPage
		/// </summary>
		public virtual void CenterPage()
		{
			if (ocx == null) throw new InvalidActiveXStateException("CenterPage", ActiveXInvokeKind.MethodInvoke);
			ocx.CenterPage();
		}
		
		/// <summary>
		/// Invokes _DViewPro.SetCursor
		/// </summary>
		public virtual int SetCursor(int hInst, string cursorName)
		{
			if (ocx == null) throw new InvalidActiveXStateException("SetCursor", ActiveXInvokeKind.MethodInvoke);
			// hInst is an int, with the same IntPtr conversion rule as PrintPagesDC; the int
			// result is returned as received.
			int returnValue = ocx.SetCursor(hInst, cursorName);
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.LPrint2
		/// </summary>
		public virtual short LPrint2(string dataString)
		{
			if (ocx == null) throw new InvalidActiveXStateException("LPrint2", ActiveXInvokeKind.MethodInvoke);
			// dataString is forwarded unchanged and the short status is returned without
			// interpretation.
			short returnValue = ocx.LPrint2(dataString);
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.AddHotspot
		/// </summary>
		public virtual short AddHotspot(string name, int x, int y, int w, int h, string data)
		{
			if (ocx == null) throw new InvalidActiveXStateException("AddHotspot", ActiveXInvokeKind.MethodInvoke);
			// No duplicate check on name happens here; adding a hotspot with an existing name is
			// handled, or not, by ocx.
			short returnValue = ocx.AddHotspot(name, x, y, w, h, data);
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.GetHotspot
		/// </summary>
		public virtual string GetHotspot(short index, int x, int y)
		{
			if (ocx == null) throw new InvalidActiveXStateException("GetHotspot", ActiveXInvokeKind.MethodInvoke);
			// index is not compared with GetHotspotCount before the call, so an out-of-range index
			// reaches ocx.
			string returnValue = ocx.GetHotspot(index, x, y);
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.GetHotspotCount
		/// </summary>
		public virtual short GetHotspotCount()
		{
			if (ocx == null) throw new InvalidActiveXStateException("GetHotspotCount", ActiveXInvokeKind.MethodInvoke);
			// The count is read fresh each time and not cached, so it can go stale if AddHotspot
			// or RemoveHotspot runs before an index taken from it is used.
			short returnValue = ocx.GetHotspotCount();
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.RemoveHotspot
		/// </summary>
		public virtual short RemoveHotspot(short index)
		{
			if (ocx == null) throw new InvalidActiveXStateException("RemoveHotspot", ActiveXInvokeKind.MethodInvoke);
			// As with GetHotspot, index is not bounds-checked before it is forwarded.
			short returnValue = ocx.RemoveHotspot(index);
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.GetPrinterCapabilities
		/// </summary>
		public virtual int GetPrinterCapabilities(string device, short capability, string port)
		{
			if (ocx == null) throw new InvalidActiveXStateException("GetPrinterCapabilities", ActiveXInvokeKind.MethodInvoke);
			// device, capability and port go through unchanged; the int result is returned without
			// checking it.
			int returnValue = ocx.GetPrinterCapabilities(device, capability, port);
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.AbortPrintDialog
		/// </summary>
		public virtual void AbortPrintDialog()
		{
			if (ocx == null) throw new InvalidActiveXStateException("AbortPrintDialog", ActiveXInvokeKind.MethodInvoke);
			// Returns nothing, so whether a dialog was open to abort cannot be seen from this
			// call.
			ocx.AbortPrintDialog();
		}
		
		/// <summary>
		/// Invokes _DViewPro.GetObjectCount
		/// </summary>
		public virtual short GetObjectCount()
		{
			if (ocx == null) throw new InvalidActiveXStateException("GetObjectCount", ActiveXInvokeKind.MethodInvoke);
			// The count comes straight from ocx; a loop that pairs it with GetObjectName makes one
			// crossing per index, and nothing here keeps the two consistent if objects change in
			// between.
			short returnValue = ocx.GetObjectCount();
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.GetObjectName
		/// </summary>
		public virtual string GetObjectName(short index)
		{
			if (ocx == null) throw new InvalidActiveXStateException("GetObjectName", ActiveXInvokeKind.MethodInvoke);
			string returnValue = ocx.GetObjectName(index);
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.RemoveObject
		/// </summary>
		public virtual short RemoveObject(string name)
		{
			if (ocx == null) throw new InvalidActiveXStateException("RemoveObject", ActiveXInvokeKind.MethodInvoke);
			// Objects are addressed by name here, so the string must match what ocx holds; no
			// trimming or case folding is done.
			short returnValue = ocx.RemoveObject(name);
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.GetObjectInfo
		/// </summary>
		public virtual short GetObjectInfo(string name)
		{
			if (ocx == null) throw new InvalidActiveXStateException("GetObjectInfo", ActiveXInvokeKind.MethodInvoke);
			short returnValue = ocx.GetObjectInfo(name);
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.GetObjectIndex
		/// </summary>
		public virtual short GetObjectIndex(string name)
		{
			if (ocx == null) throw new InvalidActiveXStateException("GetObjectIndex", ActiveXInvokeKind.MethodInvoke);
			// The short index comes back unchanged, including whatever value ocx uses when the
			// name is not found.
			short returnValue = ocx.GetObjectIndex(name);
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.GetObjectFromPosition
		/// </summary>
		public virtual string GetObjectFromPosition(int x, int y)
		{
			if (ocx == null) throw new InvalidActiveXStateException("GetObjectFromPosition", ActiveXInvokeKind.MethodInvoke);
			// x and y are forwarded in whatever units the caller holds; no conversion from client
			// or screen coordinates is made.
			string returnValue = ocx.GetObjectFromPosition(x, y);
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.GetSelectedObject
		/// </summary>
		public virtual string GetSelectedObject()
		{
			if (ocx == null) throw new InvalidActiveXStateException("GetSelectedObject", ActiveXInvokeKind.MethodInvoke);
			string returnValue = ocx.GetSelectedObject();
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.UpdateDoc
		/// </summary>
		public virtual void UpdateDoc()
		{
			if (ocx == null) throw new InvalidActiveXStateException("UpdateDoc", ActiveXInvokeKind.MethodInvoke);
			// Returns nothing, so any refresh the call causes is not visible through the wrapper.
			ocx.UpdateDoc();
		}
		
		/// <summary>
		/// Invokes _DViewPro.AddObject
		/// </summary>
		public virtual short AddObject(string name, short objectType, int x, int y, int w, int h, string data, string fmt, string attrib, string attribAfter)
		{
			if (ocx == null) throw new InvalidActiveXStateException("AddObject", ActiveXInvokeKind.MethodInvoke);
			// All ten arguments are positional and several share a type, so swapping data, fmt,
			// attrib or attribAfter still compiles and reaches ocx in the wrong slots.
			short returnValue = ocx.AddObject(name, objectType, x, y, w, h, data, fmt, attrib, attribAfter);
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.SaveObjects
		/// </summary>
		public virtual void SaveObjects(string filename)
		{
			if (ocx == null) throw new InvalidActiveXStateException("SaveObjects", ActiveXInvokeKind.MethodInvoke);
			// filename is passed as given; whether the file is created or overwritten is decided
			// by ocx.
			ocx.SaveObjects(filename);
		}
		
		/// <summary>
		/// Invokes _DViewPro.LoadObjects
		/// </summary>
		public virtual void LoadObjects(string filename)
		{
			if (ocx == null) throw new InvalidActiveXStateException("LoadObjects", ActiveXInvokeKind.MethodInvoke);
			// Returns nothing, so a caller learns of a failed load only through an exception from
			// ocx.
			ocx.LoadObjects(filename);
		}
		
		/// <summary>
		/// Invokes _DViewPro.ModifyObject
		/// </summary>
		public virtual short ModifyObject(string name, int x, int y, int w, int h, string data, string fmt, string attrib, string attribAfter, int modify, int replace)
		{
			if (ocx == null) throw new InvalidActiveXStateException("ModifyObject", ActiveXInvokeKind.MethodInvoke);
			// modify and replace are both int and sit next to each other, so swapping them
			// compiles; both are forwarded without checking.
			short returnValue = ocx.ModifyObject(name, x, y, w, h, data, fmt, attrib, attribAfter, modify, replace);
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.StartDragAndDrop
		/// </summary>
		public virtual int StartDragAndDrop(int hInst, string cursorName)
		{
			if (ocx == null) throw new InvalidActiveXStateException("StartDragAndDrop", ActiveXInvokeKind.MethodInvoke);
			// Same int handle rule as SetCursor; the int result is returned untouched.
			int returnValue = ocx.StartDragAndDrop(hInst, cursorName);
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.DrawBoundGrid2
		/// </summary>
		public virtual void DrawBoundGrid2(short cellNumHorz, short cellNumVert)
		{
			if (ocx == null) throw new InvalidActiveXStateException("DrawBoundGrid2", ActiveXInvokeKind.MethodInvoke);
			// Both cell counts are short and are forwarded without checking for zero or negative
			// values.
			ocx.DrawBoundGrid2(cellNumHorz, cellNumVert);
		}
		
		/// <summary>
		/// Invokes _DViewPro.DrawBoundGrid
		/// </summary>
		public virtual void DrawBoundGrid(short flag)
		{
			if (ocx == null) throw new InvalidActiveXStateException("DrawBoundGrid", ActiveXInvokeKind.MethodInvoke);
			// flag is forwarded as a raw short with no validation of allowed values.
			ocx.DrawBoundGrid(flag);
		}
		
		/// <summary>
		/// Invokes _DViewPro.ShowFileDialog
		/// </summary>
		public virtual short ShowFileDialog(bool open, string ext, string filename, string filter)
		{
			if (ocx == null) throw new InvalidActiveXStateException("ShowFileDialog", ActiveXInvokeKind.MethodInvoke);
			// filename is a by-value string, so this method cannot hand back a chosen path through
			// it; only the short result returns to the caller.
			short returnValue = ocx.ShowFileDialog(open, ext, filename, filter);
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.InsertObject
		/// </summary>
		public virtual short InsertObject(short insertIndex, string name, short objectType, int x, int y, int w, int h, string data, string fmt, string attrib, string attribAfter)
		{
			if (ocx == null) throw new InvalidActiveXStateException("InsertObject", ActiveXInvokeKind.MethodInvoke);
			// Takes the same tail of arguments as AddObject, preceded by insertIndex and name;
			// insertIndex is not checked against GetObjectCount.
			short returnValue = ocx.InsertObject(insertIndex, name, objectType, x, y, w, h, data, fmt, attrib, attribAfter);
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.Undo
		/// </summary>
		public virtual short Undo()
		{
			if (ocx == null) throw new InvalidActiveXStateException("Undo", ActiveXInvokeKind.MethodInvoke);
			// Each call is a separate crossing; no undo history is kept on this side.
			short returnValue = ocx.Undo();
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.ParseStr
		/// </summary>
		public virtual string ParseStr(string str, string token1, string token2)
		{
			if (ocx == null) throw new InvalidActiveXStateException("ParseStr", ActiveXInvokeKind.MethodInvoke);
			// The three strings are forwarded unchanged, and the parsed result is returned without
			// a null check.
			string returnValue = ocx.ParseStr(str, token1, token2);
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.SelectObject
		/// </summary>
		public virtual short SelectObject(string name)
		{
			if (ocx == null) throw new InvalidActiveXStateException("SelectObject", ActiveXInvokeKind.MethodInvoke);
			// Selection state lives behind ocx; GetSelectedObject must be called to read it back.
			short returnValue = ocx.SelectObject(name);
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.SetObjectOrder
		/// </summary>
		public virtual short SetObjectOrder(string name, short index)
		{
			if (ocx == null) throw new InvalidActiveXStateException("SetObjectOrder", ActiveXInvokeKind.MethodInvoke);
			// index is forwarded without range checking against the current object count.
			short returnValue = ocx.SetObjectOrder(name, index);
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.SetCurrentPageObjects
		/// </summary>
		public virtual short SetCurrentPageObjects(short page)
		{
			if (ocx == null) throw new InvalidActiveXStateException("SetCurrentPageObjects", ActiveXInvokeKind.MethodInvoke);
			// page is a short, so an int page number must be cast, and no check against
			// GetObjectPageCount is made.
			short returnValue = ocx.SetCurrentPageObjects(page);
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.GetObjectPageCount
		/// </summary>
		public virtual short GetObjectPageCount()
		{
			if (ocx == null) throw new InvalidActiveXStateException("GetObjectPageCount", ActiveXInvokeKind.MethodInvoke);
			// Read fresh on each call, with no caching on this side.
			short returnValue = ocx.GetObjectPageCount();
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.DrawCurrentPageObjects
		/// </summary>
		public virtual short DrawCurrentPageObjects()
		{
			if (ocx == null) throw new InvalidActiveXStateException("DrawCurrentPageObjects", ActiveXInvokeKind.MethodInvoke);
			// The short status is returned unchanged.
			short returnValue = ocx.DrawCurrentPageObjects();
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.RemoveAllPageObjects
		/// </summary>
		public virtual short RemoveAllPageObjects()
		{
			if (ocx == null) throw new InvalidActiveXStateException("RemoveAllPageObjects", ActiveXInvokeKind.MethodInvoke);
			// Every removal is done by ocx; the wrapper holds no object list to clear.
			short returnValue = ocx.RemoveAllPageObjects();
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.RemoveCurrentPageObjects
		/// </summary>
		public virtual short RemoveCurrentPageObjects()
		{
			if (ocx == null) throw new InvalidActiveXStateException("RemoveCurrentPageObjects", ActiveXInvokeKind.MethodInvoke);
			// Same pattern as RemoveAllPageObjects, with no confirmation or undo here.
			short returnValue = ocx.RemoveCurrentPageObjects();
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.GetObjectPictureHandle
		/// </summary>
		public virtual int GetObjectPictureHandle(string name)
		{
			if (ocx == null) throw new InvalidActiveXStateException("GetObjectPictureHandle", ActiveXInvokeKind.MethodInvoke);
			// The handle is returned as an int; nothing here takes ownership of it or frees it.
			int returnValue = ocx.GetObjectPictureHandle(name);
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.StartAppend
		/// </summary>
		public virtual short StartAppend()
		{
			if (ocx == null) throw new InvalidActiveXStateException("StartAppend", ActiveXInvokeKind.MethodInvoke);
			// No flag is set here, so the wrapper neither enforces nor tracks a matching EndAppend
			// call.
			short returnValue = ocx.StartAppend();
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.EndAppend
		/// </summary>
		public virtual short EndAppend()
		{
			if (ocx == null) throw new InvalidActiveXStateException("EndAppend", ActiveXInvokeKind.MethodInvoke);
			// Can be called without a prior StartAppend as far as this wrapper is concerned; any
			// pairing rule is up to ocx.
			short returnValue = ocx.EndAppend();
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.RemoveObjectPage
		/// </summary>
		public virtual short RemoveObjectPage(short index)
		{
			if (ocx == null) throw new InvalidActiveXStateException("RemoveObjectPage", ActiveXInvokeKind.MethodInvoke);
			// index is forwarded without bounds checking.
			short returnValue = ocx.RemoveObjectPage(index);
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.StoreCurrentPageObjects
		/// </summary>
		public virtual void StoreCurrentPageObjects()
		{
			if (ocx == null) throw new InvalidActiveXStateException("StoreCurrentPageObjects", ActiveXInvokeKind.MethodInvoke);
			// Returns nothing, so success cannot be seen here.
			ocx.StoreCurrentPageObjects();
		}
		
		/// <summary>
		/// Invokes _DViewPro.SaveScript
		/// </summary>
		public virtual short SaveScript(string filename)
		{
			if (ocx == null) throw new InvalidActiveXStateException("SaveScript", ActiveXInvokeKind.MethodInvoke);
			// filename is forwarded as given, and the short status is returned as received.
			short returnValue = ocx.SaveScript(filename);
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.LoadString
		/// </summary>
		public virtual string LoadString(string filename)
		{
			if (ocx == null) throw new InvalidActiveXStateException("LoadString", ActiveXInvokeKind.MethodInvoke);
			// The string returned is passed through untouched, including null or empty values.
			string returnValue = ocx.LoadString(filename);
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.EnumerateFonts
		/// </summary>
		public virtual short EnumerateFonts(int style)
		{
			if (ocx == null) throw new InvalidActiveXStateException("EnumerateFonts", ActiveXInvokeKind.MethodInvoke);
			// style is forwarded as an int without checking which values are allowed.
			short returnValue = ocx.EnumerateFonts(style);
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.ReplaceStr
		/// </summary>
		public virtual string ReplaceStr(string sIn, string sFind, string sReplace)
		{
			if (ocx == null) throw new InvalidActiveXStateException("ReplaceStr", ActiveXInvokeKind.MethodInvoke);
			// All three strings are forwarded, so an empty sFind reaches ocx as is.
			string returnValue = ocx.ReplaceStr(sIn, sFind, sReplace);
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.SaveScript2
		/// </summary>
		public virtual short SaveScript2(string filename)
		{
			if (ocx == null) throw new InvalidActiveXStateException("SaveScript2", ActiveXInvokeKind.MethodInvoke);
			// A separate ocx member from SaveScript; the wrapper does not relate or share anything
			// between the two.
			short returnValue = ocx.SaveScript2(filename);
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.RunScript
		/// </summary>
		public virtual short RunScript(string data)
		{
			if (ocx == null) throw new InvalidActiveXStateException("RunScript", ActiveXInvokeKind.MethodInvoke);
			// data is forwarded as one string with no parsing or validation here.
			short returnValue = ocx.RunScript(data);
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.ClipPage
		/// </summary>
		public virtual short ClipPage(int marginL, int marginR, int marginT, int marginB, short flag)
		{
			if (ocx == null) throw new InvalidActiveXStateException("ClipPage", ActiveXInvokeKind.MethodInvoke);
			// Four int margins and a short flag are forwarded positionally; swapping margins
			// compiles.
			short returnValue = ocx.ClipPage(marginL, marginR, marginT, marginB, flag);
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.SaveAttributes
		/// </summary>
		public virtual void SaveAttributes()
		{
			if (ocx == null) throw new InvalidActiveXStateException("SaveAttributes", ActiveXInvokeKind.MethodInvoke);
			// No attribute stack is kept on this side, so each save is just one forwarded call.
			ocx.SaveAttributes();
		}
		
		/// <summary>
		/// Invokes _DViewPro.RestoreAttributes
		/// </summary>
		public virtual void RestoreAttributes()
		{
			if (ocx == null) throw new InvalidActiveXStateException("RestoreAttributes", ActiveXInvokeKind.MethodInvoke);
			// Can be called without a prior SaveAttributes as far as this wrapper is concerned.
			ocx.RestoreAttributes();
		}
		
		/// <summary>
		/// Invokes _DViewPro.Preview
		/// </summary>
		public virtual void Preview()
		{
			if (ocx == null) throw new InvalidActiveXStateException("Preview", ActiveXInvokeKind.MethodInvoke);
			// Returns nothing; any dialog or window it opens is shown by ocx.
			ocx.Preview();
		}
		
		/// <summary>
		/// Invokes _DViewPro.EraseArea
		/// </summary>
		public virtual void EraseArea(int x, int y, int w, int h)
		{
			if (ocx == null) throw new InvalidActiveXStateException("EraseArea", ActiveXInvokeKind.MethodInvoke);
			// Width and height are forwarded without checking for zero or negative values.
			ocx.EraseArea(x, y, w, h);
		}
		
		/// <summary>
		/// Invokes _DViewPro.SetObjectName
		/// </summary>
		public virtual short SetObjectName(string name1, string name2)
		{
			if (ocx == null) throw new InvalidActiveXStateException("SetObjectName", ActiveXInvokeKind.MethodInvoke);
			// name1 and name2 are both strings and positional, so passing them in the wrong order
			// compiles.
			short returnValue = ocx.SetObjectName(name1, name2);
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.SetObjectX
		/// </summary>
		public virtual short SetObjectX(string name, int x)
		{
			if (ocx == null) throw new InvalidActiveXStateException("SetObjectX", ActiveXInvokeKind.MethodInvoke);
			// Each coordinate setter is its own crossing; moving an object with SetObjectX then
			// SetObjectY takes two calls, and a failure in the second leaves the first applied,
			// since nothing here rolls back.
			short returnValue = ocx.SetObjectX(name, x);
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.SetObjectY
		/// </summary>
		public virtual short SetObjectY(string name, int y)
		{
			if (ocx == null) throw new InvalidActiveXStateException("SetObjectY", ActiveXInvokeKind.MethodInvoke);
			// Same single-field pattern as SetObjectX.
			short returnValue = ocx.SetObjectY(name, y);
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.SetObjectW
		/// </summary>
		public virtual short SetObjectW(string name, int w)
		{
			if (ocx == null) throw new InvalidActiveXStateException("SetObjectW", ActiveXInvokeKind.MethodInvoke);
			// w is forwarded without checking for zero or negative values.
			short returnValue = ocx.SetObjectW(name, w);
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.SetObjectH
		/// </summary>
		public virtual short SetObjectH(string name, int h)
		{
			if (ocx == null) throw new InvalidActiveXStateException("SetObjectH", ActiveXInvokeKind.MethodInvoke);
			// h follows the same rule as w in SetObjectW.
			short returnValue = ocx.SetObjectH(name, h);
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.SetObjectData
		/// </summary>
		public virtual short SetObjectData(string name, string data)
		{
			if (ocx == null) throw new InvalidActiveXStateException("SetObjectData", ActiveXInvokeKind.MethodInvoke);
			// data replaces nothing on this side; the string goes straight to ocx.
			short returnValue = ocx.SetObjectData(name, data);
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.SetObjectAttrib
		/// </summary>
		public virtual short SetObjectAttrib(string name, string attrib, short merge)
		{
			if (ocx == null) throw new InvalidActiveXStateException("SetObjectAttrib", ActiveXInvokeKind.MethodInvoke);
			// merge is a raw short; whether attrib replaces or combines with the existing value is
			// decided by ocx.
			short returnValue = ocx.SetObjectAttrib(name, attrib, merge);
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.GetObjectAttribValue
		/// </summary>
		public virtual int GetObjectAttribValue(string name, string property)
		{
			if (ocx == null) throw new InvalidActiveXStateException("GetObjectAttribValue", ActiveXInvokeKind.MethodInvoke);
			// Returns the numeric form of the attribute; GetObjectAttribString below returns the
			// string form through a separate call.
			int returnValue = ocx.GetObjectAttribValue(name, property);
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.GetObjectAttribString
		/// </summary>
		public virtual string GetObjectAttribString(string name, string property)
		{
			if (ocx == null) throw new InvalidActiveXStateException("GetObjectAttribString", ActiveXInvokeKind.MethodInvoke);
			// The string from ocx is returned without a null check.
			string returnValue = ocx.GetObjectAttribString(name, property);
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.SaveDocumentToRTF
		/// </summary>
		public virtual short SaveDocumentToRTF(string filename)
		{
			if (ocx == null) throw new InvalidActiveXStateException("SaveDocumentToRTF", ActiveXInvokeKind.MethodInvoke);
			// filename is passed as given, with no extension added here.
			short returnValue = ocx.SaveDocumentToRTF(filename);
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.GetTextW
		/// </summary>
		public virtual int GetTextW(string text)
		{
			if (ocx == null) throw new InvalidActiveXStateException("GetTextW", ActiveXInvokeKind.MethodInvoke);
			// The width is measured by ocx for the given text; nothing is cached here.
			int returnValue = ocx.GetTextW(text);
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.GetTextH
		/// </summary>
		public virtual int GetTextH()
		{
			if (ocx == null) throw new InvalidActiveXStateException("GetTextH", ActiveXInvokeKind.MethodInvoke);
			// Takes no text argument, so the result depends only on state held behind ocx.
			int returnValue = ocx.GetTextH();
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.RepeatStr
		/// </summary>
		public virtual string RepeatStr(string data, short count, string token)
		{
			if (ocx == null) throw new InvalidActiveXStateException("RepeatStr", ActiveXInvokeKind.MethodInvoke);
			// count is a short, so a count above 32767 must be cast and would wrap.
			string returnValue = ocx.RepeatStr(data, count, token);
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.DrawArc2
		/// </summary>
		public virtual short DrawArc2(int x1, int y1, int x2, int y2, int x3, int y3, int x4, short y4)
		{
			if (ocx == null) throw new InvalidActiveXStateException("DrawArc2", ActiveXInvokeKind.MethodInvoke);
			// y4 is declared as a short while the other seven coordinates are int, so a caller
			// with an int y4 must cast it, and values beyond 32767 wrap.
			short returnValue = ocx.DrawArc2(x1, y1, x2, y2, x3, y3, x4, y4);
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.DrawChord2
		/// </summary>
		public virtual short DrawChord2(int x1, int y1, int x2, int y2, int x3, int y3, int x4, short y4)
		{
			if (ocx == null) throw new InvalidActiveXStateException("DrawChord2", ActiveXInvokeKind.MethodInvoke);
			// Same parameter types as DrawArc2, including the short y4.
			short returnValue = ocx.DrawChord2(x1, y1, x2, y2, x3, y3, x4, y4);
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.DrawPie2
		/// </summary>
		public virtual short DrawPie2(int x1, int y1, int x2, int y2, int x3, int y3, int x4, int y4)
		{
			if (ocx == null) throw new InvalidActiveXStateException("DrawPie2", ActiveXInvokeKind.MethodInvoke);
			// All eight coordinates are int here and are forwarded in order.
			short returnValue = ocx.DrawPie2(x1, y1, x2, y2, x3, y3, x4, y4);
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.DrawPixel2
		/// </summary>
		public virtual short DrawPixel2(int x, int y)
		{
			if (ocx == null) throw new InvalidActiveXStateException("DrawPixel2", ActiveXInvokeKind.MethodInvoke);
			// x and y are forwarded unchanged and the short result returned as received.
			short returnValue = ocx.DrawPixel2(x, y);
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.StringToArray
		/// </summary>
		public virtual short StringToArray(string data, string token)
		{
			if (ocx == null) throw new InvalidActiveXStateException("StringToArray", ActiveXInvokeKind.MethodInvoke);
			// The wrapper keeps no array, so items filled by this call can be read only through
			// GetArrayItem, which crosses into ocx again.
			short returnValue = ocx.StringToArray(data, token);
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.GetArrayItem
		/// </summary>
		public virtual string GetArrayItem(short index)
		{
			if (ocx == null) throw new InvalidActiveXStateException("GetArrayItem", ActiveXInvokeKind.MethodInvoke);
			// index is not checked against the count StringToArray returned.
			string returnValue = ocx.GetArrayItem(index);
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.GetCharSetType
		/// </summary>
		public virtual int GetCharSetType(string fontName)
		{
			if (ocx == null) throw new InvalidActiveXStateException("GetCharSetType", ActiveXInvokeKind.MethodInvoke);
			// fontName is forwarded as given and the int result returned without interpretation.
			int returnValue = ocx.GetCharSetType(fontName);
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.GetMemPageCount
		/// </summary>
		public virtual short GetMemPageCount()
		{
			if (ocx == null) throw new InvalidActiveXStateException("GetMemPageCount", ActiveXInvokeKind.MethodInvoke);
			// Read fresh on each call; a loop over GetMemPageName should not assume the count
			// stays fixed.
			short returnValue = ocx.GetMemPageCount();
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.GetMemPageName
		/// </summary>
		public virtual string GetMemPageName(short index)
		{
			if (ocx == null) throw new InvalidActiveXStateException("GetMemPageName", ActiveXInvokeKind.MethodInvoke);
			// index is forwarded without bounds checking.
			string returnValue = ocx.GetMemPageName(index);
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.GetMemPageInfo
		/// </summary>
		public virtual string GetMemPageInfo(string name)
		{
			if (ocx == null) throw new InvalidActiveXStateException("GetMemPageInfo", ActiveXInvokeKind.MethodInvoke);
			// name must match what ocx holds; no normalisation is done here.
			string returnValue = ocx.GetMemPageInfo(name);
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.DrawMemPage
		/// </summary>
		public virtual short DrawMemPage(string name, int x, int y, int w, int h)
		{
			if (ocx == null) throw new InvalidActiveXStateException("DrawMemPage", ActiveXInvokeKind.MethodInvoke);
			// Position and size are forwarded without range checks.
			short returnValue = ocx.DrawMemPage(name, x, y, w, h);
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.ImportMemPage
		/// </summary>
		public virtual short ImportMemPage(string name)
		{
			if (ocx == null) throw new InvalidActiveXStateException("ImportMemPage", ActiveXInvokeKind.MethodInvoke);
			// The short status is returned unchanged.
			short returnValue = ocx.ImportMemPage(name);
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.RemoveMemPage
		/// </summary>
		public virtual short RemoveMemPage(string name)
		{
			if (ocx == null) throw new InvalidActiveXStateException("RemoveMemPage", ActiveXInvokeKind.MethodInvoke);
			// Removal is done only by ocx; no list is kept on this side.
			short returnValue = ocx.RemoveMemPage(name);
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.RemoveAllMemPages
		/// </summary>
		public virtual short RemoveAllMemPages()
		{
			if (ocx == null) throw new InvalidActiveXStateException("RemoveAllMemPages", ActiveXInvokeKind.MethodInvoke);
			// The short result is returned as received.
			short returnValue = ocx.RemoveAllMemPages();
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.StoreMemPage
		/// </summary>
		public virtual short StoreMemPage(short page, string name)
		{
			if (ocx == null) throw new InvalidActiveXStateException("StoreMemPage", ActiveXInvokeKind.MethodInvoke);
			// page and name are forwarded positionally, and name is not checked for duplicates.
			short returnValue = ocx.StoreMemPage(page, name);
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.EndSideBySideView
		/// </summary>
		public virtual short EndSideBySideView()
		{
			if (ocx == null) throw new InvalidActiveXStateException("EndSideBySideView", ActiveXInvokeKind.MethodInvoke);
			// No view state is tracked here, so the call is forwarded whatever state the control
			// is in.
			short returnValue = ocx.EndSideBySideView();
			return returnValue;
		}
		
		/// <summary>
		/// Invokes _DViewPro.StartDoc
		/// </summary>
		public virtual short StartDoc()
		{
			if (ocx == null) throw new InvalidActiveXStateException("StartDoc", ActiveXInvokeKind.MethodInvoke);
			// Forwarded like every other member here, with no state set on this side.
			short returnValue = ocx.StartDoc();
			return returnValue;
		}
	}
}
