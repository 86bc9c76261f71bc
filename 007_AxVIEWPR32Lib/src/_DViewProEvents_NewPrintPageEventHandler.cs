/*
 * Delegate signature taking a sender and the NewPrintPage event object.
 */
namespace AxVIEWPR32Lib
{
    public delegate void _DViewProEvents_NewPrintPageEventHandler(object sender, AxVIEWPR32Lib._DViewProEvents_NewPrintPageEvent e);
}
