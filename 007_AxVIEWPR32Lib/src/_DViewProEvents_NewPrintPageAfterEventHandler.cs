/*
 * Delegate signature taking a sender and NewPrintPageAfter event object.
 */
namespace AxVIEWPR32Lib
{
    public delegate void _DViewProEvents_NewPrintPageAfterEventHandler(object sender, AxVIEWPR32Lib._DViewProEvents_NewPrintPageAfterEvent e);
}
