/*
 * Delegate for handlers receiving a sender and NewTableCellAfter event data.
 */
namespace AxVIEWPR32Lib
{
    public delegate void _DViewProEvents_NewTableCellAfterEventHandler(object sender, AxVIEWPR32Lib._DViewProEvents_NewTableCellAfterEvent e);
}
