/*
 * Delegate for handlers receiving a sender plus Error event data.
 */
namespace AxVIEWPR32Lib
{
    public delegate void _DViewProEvents_ErrorEventHandler(object sender, AxVIEWPR32Lib._DViewProEvents_ErrorEvent e);
}
