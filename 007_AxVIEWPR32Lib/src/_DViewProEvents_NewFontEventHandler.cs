/*
 * Delegate for handlers receiving a sender and NewFont event data.
 */
namespace AxVIEWPR32Lib
{
    public delegate void _DViewProEvents_NewFontEventHandler(object sender, AxVIEWPR32Lib._DViewProEvents_NewFontEvent e);
}
