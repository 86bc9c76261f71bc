/*
 * Delegate for handlers receiving a sender and NewTableCell event data.
 */
namespace AxVIEWPR32Lib
{
    public delegate void _DViewProEvents_NewTableCellEventHandler(object sender, AxVIEWPR32Lib._DViewProEvents_NewTableCellEvent e);
}
