/*
 * Delegate signature taking a sender and the NewLineRTF event object.
 */
namespace AxVIEWPR32Lib
{
    public delegate void _DViewProEvents_NewLineRTFEventHandler(object sender, AxVIEWPR32Lib._DViewProEvents_NewLineRTFEvent e);
}
