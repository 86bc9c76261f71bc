/*
 * Delegate signature taking a sender and the ScriptMessage event object.
 */
namespace AxVIEWPR32Lib
{
    public delegate void _DViewProEvents_ScriptMessageEventHandler(object sender, AxVIEWPR32Lib._DViewProEvents_ScriptMessageEvent e);
}
