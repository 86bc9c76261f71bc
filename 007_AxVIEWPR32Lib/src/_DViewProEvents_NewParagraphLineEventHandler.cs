/*
 * Delegate for handlers receiving a sender and NewParagraphLine event data.
 */
namespace AxVIEWPR32Lib
{
    public delegate void _DViewProEvents_NewParagraphLineEventHandler(object sender, AxVIEWPR32Lib._DViewProEvents_NewParagraphLineEvent e);
}
