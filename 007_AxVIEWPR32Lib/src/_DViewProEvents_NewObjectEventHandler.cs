/*
 * Delegate for handlers receiving a sender and NewObject event data.
 */
namespace AxVIEWPR32Lib
{
    public delegate void _DViewProEvents_NewObjectEventHandler(object sender, AxVIEWPR32Lib._DViewProEvents_NewObjectEvent e);
}
