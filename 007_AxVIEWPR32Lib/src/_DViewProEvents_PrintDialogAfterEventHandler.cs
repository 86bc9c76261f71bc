/*
 * Delegate for handlers receiving a sender and PrintDialogAfter event data.
 */
namespace AxVIEWPR32Lib
{
    public delegate void _DViewProEvents_PrintDialogAfterEventHandler(object sender, AxVIEWPR32Lib._DViewProEvents_PrintDialogAfterEvent e);
}
