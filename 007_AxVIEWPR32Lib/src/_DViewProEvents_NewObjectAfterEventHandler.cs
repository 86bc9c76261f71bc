/*
 * Delegate for handlers receiving a sender and NewObjectAfter event data.
 */
namespace AxVIEWPR32Lib
{
    public delegate void _DViewProEvents_NewObjectAfterEventHandler(object sender, AxVIEWPR32Lib._DViewProEvents_NewObjectAfterEvent e);
}
