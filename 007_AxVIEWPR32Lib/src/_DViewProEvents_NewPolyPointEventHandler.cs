/*
 * Delegate for handlers receiving a sender and NewPolyPoint event data.
 */
namespace AxVIEWPR32Lib
{
    public delegate void _DViewProEvents_NewPolyPointEventHandler(object sender, AxVIEWPR32Lib._DViewProEvents_NewPolyPointEvent e);
}
