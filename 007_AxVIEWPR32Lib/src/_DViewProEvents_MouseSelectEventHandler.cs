/*
 * Delegate for handlers receiving a sender and MouseSelect event data.
 */
namespace AxVIEWPR32Lib
{
    public delegate void _DViewProEvents_MouseSelectEventHandler(object sender, AxVIEWPR32Lib._DViewProEvents_MouseSelectEvent e);
}
