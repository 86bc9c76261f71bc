/*
 * Delegate for handlers receiving a sender and ObjectPositionAfter event data.
 */
namespace AxVIEWPR32Lib
{
    public delegate void _DViewProEvents_ObjectPositionAfterEventHandler(object sender, AxVIEWPR32Lib._DViewProEvents_ObjectPositionAfterEvent e);
}
