/*
 * Delegate signature taking a sender and the NewPageAfter event object.
 */
namespace AxVIEWPR32Lib
{
    public delegate void _DViewProEvents_NewPageAfterEventHandler(object sender, AxVIEWPR32Lib._DViewProEvents_NewPageAfterEvent e);
}
